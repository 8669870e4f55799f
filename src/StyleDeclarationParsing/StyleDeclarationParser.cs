using System.Collections;
using System.Text;
using NameValueLists;
using NameValues;

namespace StyleDeclarationParsing
{
	/// <summary>
	/// Splits the text of an HTML style attribute into name and value pairs.
	/// </summary>
	internal class StyleDeclarationParser
	{
		private NameValueList pairs = new NameValueList();

		/// <summary>
		/// Reads declarations such as "color:red; font-size:11pt" in place of the ones read
		/// before: names in lower case, names and values trimmed; a ';' inside quotes or
		/// brackets does not end a declaration, and one without ':' is skipped.
		/// </summary>
		internal void ParseDeclarations(string declarations)
		{
			pairs.Clear();
			if (declarations == null)
				return;
			StringBuilder current = new StringBuilder();
			char quote = '\0';
			int depth = 0;
			foreach (char c in declarations)
			{
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
				}
				else if (c == '"' || c == '\'')
					quote = c;
				else if (c == '(')
					depth++;
				else if (c == ')' && depth > 0)
					depth--;
				else if (c == ';' && depth == 0)
				{
					AddDeclaration(current.ToString());
					current.Length = 0;
					continue;
				}
				current.Append(c);
			}
			AddDeclaration(current.ToString());
		}

		private void AddDeclaration(string declaration)
		{
			int colon = declaration.IndexOf(':');
			if (colon <= 0)
				return;
			string name = declaration.Substring(0, colon).Trim().ToLowerInvariant();
			if (name.Length == 0)
				return;
			pairs.Add(new NameValuePair(name, declaration.Substring(colon + 1).Trim()));
		}

		/// <summary>
		/// The pairs read last, in their order in the text.
		/// </summary>
		internal ArrayList GetPairs()
		{
			return pairs.Items;
		}
	}
}
