/*
 * Builds a tree of FormulaNode objects from spreadsheet formula text, then checks that tree for
 * syntax, function argument counts, and cell, range and sheet references. Parse handles each piece
 * of text in one of three ways: it splits it at a chosen operator into an operator node with up to
 * two children, splits a call's argument list at top-level commas into a function node with one
 * child per argument, or stores it as an uppercased operand token. FindOperator and its helpers
 * pick the split point so that, for example, an addition after a product becomes the root and the
 * product its left child. Validate must run after Parse. It walks the tree children-first and
 * checks each token against a lazily built, shared table of function names and argument counts, or
 * as a number, literal, range or reference against the worksheets given to the constructor. Each
 * node keeps its own IsValid flag, and errors found while parsing stay on their node until
 * Validate carries them up to the root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Cells;
using Aspose.Cells.Tables;
using FormulaNodeKinds;
using System.Text.RegularExpressions;



namespace Sheet.Formulas
{
	/// <summary>
	/// A node is an operand, an operator or a function call, according to kind. Operator and
	/// function nodes hold their operands or arguments in children, in source order. The token
	/// holds the operand text, the operator symbol or the uppercased function name.
	/// </summary>
	internal class FormulaNode
	{
		/// <summary>
		/// Every node starts valid and as an operand, and Parse may turn it into an operator or
		/// function node. The same worksheet collection is handed to each child so that
		/// sheet-qualified references anywhere in the tree can be checked.
		/// </summary>
		internal FormulaNode(WorksheetCollection worksheets)
		{
			this.IsValid = true;
			this.kind = TokenKind.Operand;
			this.worksheets = worksheets;
		}

		/// <summary>
		/// Creates the list on first use, so a node with no children keeps it null; the count
		/// checks in CheckFunction treat null as zero children.
		/// </summary>
		private void AddChild(FormulaNode child)
		{
			if (this.children == null)
			{
				this.children = new ArrayList();
			}
			this.children.Add(child);
		}

		/// <summary>
		/// Fills this node and, recursively, its children from the text. A syntax error sets
		/// IsValid on the node where it is found and stops that branch, and a parent does not see a
		/// child's failure until Validate runs. Calling it again on a node that has just become a
		/// function parses the text between the call's parentheses as its argument list.
		/// </summary>
		internal void Parse(string formula)
		{
			if (!this.IsValid)
			{
				return;
			}
			// Reached only through the self-call made after a node becomes a function, with the
			// text inside the parentheses. Empty text, as in a call with no arguments, adds no
			// children and keeps the function name as the token.
			if (this.kind == TokenKind.Function)
			{
				if (formula != null && formula != "")
				{
					string[] arguments = this.SplitArguments(formula);
					for (int i = 0; i < arguments.Length; i++)
					{
						// An argument without a double quote is parsed as one child.
						if (arguments[i].IndexOf('"') == -1)
						{
							FormulaNode node = new FormulaNode(this.worksheets);
							this.AddChild(node);
							node.Parse(arguments[i]);
						}
						else if (arguments[i].IndexOf('"') == arguments[i].LastIndexOf('"'))
						{
							// Exactly one double quote means SplitArguments cut a string literal
							// at a comma inside it. A literal holding one comma arrives as two
							// parts, the first with only the opening quote and the second with
							// only the closing one, and they are glued back with a comma. Parts
							// are already trimmed, so spaces next to those commas are not
							// restored.
							string joined = arguments[i] + ',';
							// An opening quote in the last argument cannot be closed by any later
							// part.
							if (i > arguments.Length - 2)
							{
								this.IsValid = false;
								return;
							}
							bool closed = false;
							for (int j = i + 1; j < arguments.Length; j++)
							{
								joined += arguments[j];
								if (arguments[j].IndexOf('"') != -1)
								{
									closed = true;
									// Skips the consumed parts so the outer loop resumes after the
									// one that closed the literal.
									i = j;
									break;
								}
								joined += ',';
							}
							// No later part contained a quote, so the literal is unterminated.
							if (!closed)
							{
								this.IsValid = false;
								return;
							}
							FormulaNode quotedNode = new FormulaNode(this.worksheets);
							this.AddChild(quotedNode);
							quotedNode.Parse(joined);
						}
						else
						{
							// Two or more quotes, such as a complete literal, are parsed as one
							// child.
							FormulaNode argumentNode = new FormulaNode(this.worksheets);
							this.AddChild(argumentNode);
							argumentNode.Parse(arguments[i]);
						}
					}
					return;
				}
			}
			else if (formula != null && formula != "")
			{
				// A whole quoted literal is kept verbatim, without uppercasing, and CheckOperand
				// later accepts it as it is.
				if (formula[0] == '"' && formula[formula.Length - 1] == '"')
				{
					this.token = formula;
					return;
				}
				int open = formula.IndexOf('(');
				if (open == -1)
				{
					if (!this.IsValid)
					{
						return;
					}
					// With no parentheses, the text is split at the operator FindOperator picks. A
					// result of -1 means either no operator or an error, and the IsValid test
					// tells the two apart.
					int position = this.FindOperator(formula, 0, formula.Length);
					if (position == -1)
					{
						if (!this.IsValid)
						{
							return;
						}
						// A trailing '%' becomes a one-child operator node with '%' as its token,
						// because SplitAtOperator adds no right child for the empty text after it.
						if (formula[formula.Length - 1] == '%')
						{
							this.SplitAtOperator(formula, formula.Length - 1);
							return;
						}
						// A plain operand is uppercased so that the later function-name,
						// sheet-name and column checks compare uppercase text.
						this.token = formula.ToUpper();
					}
					else
					{
						this.SplitAtOperator(formula, position);
					}
					return;
				}
				else
				{
					// Finds the ')' that matches the first '(' by counting nested pairs; depth
					// left above zero means some parenthesis was never closed.
					int close = -1;
					int depth = 0;
					for (int j = open + 1; j < formula.Length; j++)
					{
						if (formula[j] == '(')
						{
							depth++;
						}
						if (formula[j] == ')')
						{
							if (depth == 0)
							{
								close = j;
								break;
							}
							depth--;
						}
					}
					if (depth != 0)
					{
						this.IsValid = false;
						return;
					}
					if (open == 0)
					{
						// The whole text is one parenthesised group. The node becomes an operator
						// whose token comes from a resource string, with a single child for the
						// inner text.
						if (close == formula.Length - 1)
						{
							formula = formula.Substring(1, formula.Length - 2);
							this.token = Resources2.FeatureFlags.GetString(555062);
							this.kind = TokenKind.Operator;
							FormulaNode node = new FormulaNode(this.worksheets);
							this.AddChild(node);
							node.Parse(formula);
							return;
						}
						// A group followed by more text must have an operator after the group, or
						// the text is rejected. For (A1)*2 the search from index 4 finds '*',
						// giving the children (A1) and 2.
						int position = this.FindOperator(formula, close + 1, formula.Length);
						if (position == -1)
						{
							this.IsValid = false;
							return;
						}
						this.SplitAtOperator(formula, position);
						return;
					}
					else
					{
						// The text before the first '(' is taken either as a function name or as
						// an expression that ends in a call.
						string name = formula.Substring(0, open);
						int position;
						// An operator is searched for only when that prefix contains a character
						// from the resource set, and then only inside the prefix; a hit splits the
						// whole formula there.
						if (name.IndexOfAny(Resources2.FeatureFlags.GetString(555070).ToCharArray()) != -1)
						{
							position = this.FindOperator(formula, 0, open);
						}
						else
						{
							position = -1;
						}
						if (position != -1)
						{
							this.SplitAtOperator(formula, position);
							return;
						}
						// The call's ')' ends the text, so the whole text is one call. The node
						// records the uppercased name, switches to Function and reparses the inner
						// text as its argument list, so SUM(A1,B1) gets the token SUM and the
						// children A1 and B1.
						if (close == formula.Length - 1)
						{
							this.token = name.ToUpper();
							this.kind = TokenKind.Function;
							this.Parse(formula.Substring(open + 1, close - open - 1));
							return;
						}
						// At most one character follows the call's ')', which is too few for an
						// operator plus a right operand. For SUM(A1)+ the length is 8 and close is
						// 6, so 6 >= 6 rejects it.
						if (close >= formula.Length - 2)
						{
							this.IsValid = false;
							return;
						}
						// Otherwise an operator must follow the call. For SUM(A1)+2 the search
						// starts at index 7 and finds '+', giving the children SUM(A1) and 2.
						position = this.FindOperator(formula, close + 1, formula.Length);
						if (position == -1)
						{
							this.IsValid = false;
							return;
						}
						this.SplitAtOperator(formula, position);
						return;
					}
				}
			}
			else
			{
				// Empty text leaves an empty token, which CheckFunction skips, so an empty
				// argument such as the middle one in a,,b passes validation.
				this.token = "";
			}
		}

		/// <summary>
		/// Returns the index in [start, end) to split at, or -1 for none. On a malformed operator
		/// sequence it also returns -1, through Invalidate, so callers must check IsValid. Text
		/// between single quotes is skipped. The scan stops at the first operator character, and
		/// the branch for that character decides whether a later operator should be the split point
		/// instead.
		/// </summary>
		private int FindOperator(string formula, int start, int end)
		{
			if (!this.IsValid)
			{
				return -1;
			}
			for (int i = start; i < end; i++)
			{
				char ch = formula[i];
				// An unmatched single quote makes the text invalid.
				if (ch == '\'')
				{
					int quoteEnd = formula.IndexOf('\'', i + 1);
					if (quoteEnd == -1)
					{
						return this.Invalidate();
					}
					i = quoteEnd;
				}
				else if (ch == '<' || ch == '>' || ch == '=' || ch == '&')
				{
					// Comparison operators and '&' split at their first occurrence.
					return i;
				}
				else if (ch == '+' || ch == '-')
				{
					// Two arithmetic signs in a row, such as +* or --, are rejected, and so is a
					// sign at the very end.
					if (i < formula.Length - 1 && FormulaNode.IsArithmetic(formula[i + 1]))
					{
						return this.Invalidate();
					}
					if (i == formula.Length - 1)
					{
						return this.Invalidate();
					}
					// A sign directly before '(' splits right here.
					if (formula[i + 1] == '(')
					{
						return i;
					}
					// Otherwise the scan runs back from the end, down to i+2, for the last +, - or
					// comparison, and splits there, so chains group to the left. In A1-B1+C1 the
					// '-' at index 2 is found first, the scan meets '+' at index 5, and the
					// children are A1-B1 and C1. A two-character <=, >= or <> is reported at its
					// first character.
					for (int j = end - 1; j > i + 1; j--)
					{
						if (formula[j] == '+' || formula[j] == '-' || formula[j] == '<')
						{
							return j;
						}
						if (formula[j] == '=')
						{
							if (formula[j - 1] == '<' || formula[j - 1] == '>')
							{
								return j - 1;
							}
							return j;
						}
						if (formula[j] == '>')
						{
							if (formula[j - 1] == '<')
							{
								return j - 1;
							}
							return j;
						}
					}
					// With no later candidate, the split is at this sign; for -A1 that gives an
					// operator with the single child A1.
					return i;
				}
				else if (ch == '*' || ch == '/')
				{
					// A product or quotient splits at itself unless FindAfterProduct finds a later
					// '+' or '-', so A1*B1+C1 gives the children A1*B1 and C1.
					if (i < formula.Length - 1 && FormulaNode.IsArithmetic(formula[i + 1]))
					{
						return this.Invalidate();
					}
					return this.FindAfterProduct(formula, i, end);
				}
				else if (ch == '^')
				{
					// A power is handled the same way, except that a later '*' or '/' also
					// outranks it. For A1^2*B1 the '*' at index 4 is chosen, giving the children
					// A1^2 and B1.
					if (i < formula.Length - 1 && FormulaNode.IsArithmetic(formula[i + 1]))
					{
						return this.Invalidate();
					}
					for (int j = i + 2; j < end; j++)
					{
						if (formula[j] == '+')
						{
							// Each later operator must be followed by an operand, or the text is
							// invalid.
							if (FormulaNode.OperandFollows(formula, j, end))
							{
								return j;
							}
							return this.Invalidate();
						}
						if (formula[j] == '-')
						{
							if (FormulaNode.OperandFollows(formula, j, end))
							{
								return this.FindLastAdditive(formula, j, end);
							}
							return this.Invalidate();
						}
						if (formula[j] == '*' || formula[j] == '/')
						{
							if (FormulaNode.OperandFollows(formula, j, end))
							{
								return this.FindAfterProduct(formula, j, end);
							}
							return this.Invalidate();
						}
					}
					// Nothing after it outranks the power, so the split is at the '^'.
					return i;
				}
			}
			// No operator character lies in the range.
			return -1;
		}

		/// <summary>
		/// Looks from position+2 to end for an addition or subtraction that outranks the product at
		/// position. The first '+' is used directly, while a '-' hands off to FindLastAdditive, so
		/// A1*B1-C1+D1 splits at the '+' at index 8. It returns position when nothing is found, so
		/// A1*B1*C1 splits at the first '*' into A1 and B1*C1.
		/// </summary>
		private int FindAfterProduct(string formula, int position, int end)
		{
			for (int j = position + 2; j < end; j++)
			{
				if (formula[j] == '+')
				{
					if (FormulaNode.OperandFollows(formula, j, end))
					{
						return j;
					}
					return this.Invalidate();
				}
				if (formula[j] == '-')
				{
					if (FormulaNode.OperandFollows(formula, j, end))
					{
						return this.FindLastAdditive(formula, j, end);
					}
					return this.Invalidate();
				}
			}
			return position;
		}

		/// <summary>
		/// Scans backward from end down to position+2 and returns the last '+' or '-' it finds, or
		/// position if there is none. A sign with no operand after it invalidates the text.
		/// </summary>
		private int FindLastAdditive(string formula, int position, int end)
		{
			for (int j = end - 1; j > position + 1; j--)
			{
				if (formula[j] == '+' || formula[j] == '-')
				{
					if (FormulaNode.OperandFollows(formula, j, end))
					{
						return j;
					}
					return this.Invalidate();
				}
			}
			return position;
		}

		/// <summary>
		/// True when a character follows before end and it is not another arithmetic sign.
		/// </summary>
		private static bool OperandFollows(string formula, int position, int end)
		{
			return position + 1 < end && !FormulaNode.IsArithmetic(formula[position + 1]);
		}

		/// <summary>
		/// These four signs may not appear twice in a row.
		/// </summary>
		private static bool IsArithmetic(char ch)
		{
			return ch == '+' || ch == '-' || ch == '*' || ch == '/';
		}

		/// <summary>
		/// Marks the node invalid and returns -1, so FindOperator and its helpers can report an
		/// error in one statement; callers tell it apart from no operator by checking IsValid.
		/// </summary>
		private int Invalidate()
		{
			this.IsValid = false;
			return -1;
		}

		/// <summary>
		/// Splits an argument list at commas outside nested parentheses and trims each part. Commas
		/// inside double-quoted literals still split, and Parse rejoins those parts. There is
		/// always at least one part, and a,,b yields an empty middle part. For the inner text of
		/// SUM(A1,MAX(B1,C1)) the parts are A1 and MAX(B1,C1).
		/// </summary>
		private string[] SplitArguments(string formula)
		{
			ArrayList parts = new ArrayList();
			int depth = 0;
			int partStart = 0;
			int i = 0;
			while (i < formula.Length)
			{
				if (formula[i] == ',')
				{
					if (depth == 0)
					{
						parts.Add(formula.Substring(partStart, i - partStart));
						partStart = i + 1;
					}
				}
				else if (formula[i] == '(')
				{
					depth++;
				}
				else if (formula[i] == ')')
				{
					depth--;
				}
				i++;
			}
			parts.Add(formula.Substring(partStart));
			string[] result = new string[parts.Count];
			for (int j = 0; j < result.Length; j++)
			{
				result[j] = ((string)parts[j]).Trim();
			}
			return result;
		}

		/// <summary>
		/// Makes this node an operator on formula[position] and parses the trimmed text on each
		/// side as a child, left first. The pairs &lt;&gt;, &lt;= and &gt;= take two characters as
		/// the token. A '&lt;' or '&gt;' at the last index is rejected first, so reading position+1
		/// stays inside the string.
		/// </summary>
		private void SplitAtOperator(string formula, int position)
		{
			if ((formula[position] == '<' || formula[position] == '>') && position == formula.Length - 1)
			{
				this.IsValid = false;
				return;
			}
			string left;
			string right;
			if (formula[position] == '<')
			{
				if (formula[position + 1] == '>' || formula[position + 1] == '=')
				{
					this.token = formula.Substring(position, 2);
					this.kind = TokenKind.Operator;
					left = formula.Substring(0, position).Trim();
					right = formula.Substring(position + 2, formula.Length - position - 2).Trim();
				}
				else
				{
					this.token = formula[position].ToString();
					this.kind = TokenKind.Operator;
					left = formula.Substring(0, position).Trim();
					right = formula.Substring(position + 1, formula.Length - position - 1).Trim();
				}
			}
			else if (formula[position] == '>')
			{
				if (formula[position + 1] == '=')
				{
					this.token = formula.Substring(position, 2);
					this.kind = TokenKind.Operator;
					left = formula.Substring(0, position).Trim();
					right = formula.Substring(position + 2, formula.Length - position - 2).Trim();
				}
				else
				{
					this.token = formula[position].ToString();
					this.kind = TokenKind.Operator;
					left = formula.Substring(0, position).Trim();
					right = formula.Substring(position + 1, formula.Length - position - 1).Trim();
				}
			}
			else
			{
				this.token = formula[position].ToString();
				this.kind = TokenKind.Operator;
				left = formula.Substring(0, position).Trim();
				right = formula.Substring(position + 1, formula.Length - position - 1).Trim();
			}
			// Only non-empty sides become children, so a leading sign or a trailing '%' yields a
			// single child.
			if (left != null && left != "")
			{
				FormulaNode leftNode = new FormulaNode(this.worksheets);
				this.AddChild(leftNode);
				leftNode.Parse(left);
			}
			if (right != null && right != "")
			{
				FormulaNode rightNode = new FormulaNode(this.worksheets);
				this.AddChild(rightNode);
				rightNode.Parse(right);
			}
		}

		/// <summary>
		/// Checks the tree built by Parse in post-order. Each child is validated before this node,
		/// and the first invalid child marks this node invalid and ends the loop, so the root's
		/// IsValid reports the whole tree. A node already invalid from Parse returns at once
		/// without visiting its children.
		/// </summary>
		internal void Validate()
		{
			if (!this.IsValid)
			{
				return;
			}
			if (this.children != null && this.children.Count != 0)
			{
				for (int i = 0; i < this.children.Count; i++)
				{
					FormulaNode child = (FormulaNode)this.children[i];
					child.Validate();
					if (!child.IsValid)
					{
						this.IsValid = false;
						break;
					}
				}
			}
			if (!this.IsValid)
			{
				return;
			}
			// The node's own token is checked only after every child has passed.
			this.CheckFunction();
		}

		/// <summary>
		/// A name found in the function table must have an allowed number of children, and any
		/// other non-empty token goes to CheckOperand. Operator tokens set by SplitAtOperator go
		/// through the same lookup.
		/// </summary>
		private void CheckFunction()
		{
			if (this.token != null && this.token != "")
			{
				string name;
				if ((name = this.token) != null)
				{
					// Built once, on first use, and shared by all nodes. Its 81 names come from
					// resource strings, and each maps to the index that the switch below groups by
					// argument count. Dictionary.Add throws if two of those strings are equal.
					if (FormulaNode.functionTable == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(81);
						dictionary.Add(Resources2.FeatureFlags.GetString(555088), 0);
						dictionary.Add(Resources2.FeatureFlags.GetString(555094), 1);
						dictionary.Add(Resources2.FeatureFlags.GetString(555100), 2);
						dictionary.Add(Resources2.FeatureFlags.GetString(555106), 3);
						dictionary.Add(Resources2.FeatureFlags.GetString(555112), 4);
						dictionary.Add(Resources2.FeatureFlags.GetString(555118), 5);
						dictionary.Add(Resources2.FeatureFlags.GetString(555124), 6);
						dictionary.Add(Resources2.FeatureFlags.GetString(555130), 7);
						dictionary.Add(Resources2.FeatureFlags.GetString(555136), 8);
						dictionary.Add(Resources2.FeatureFlags.GetString(555144), 9);
						dictionary.Add(Resources2.FeatureFlags.GetString(555150), 10);
						dictionary.Add(Resources2.FeatureFlags.GetString(555158), 11);
						dictionary.Add(Resources2.FeatureFlags.GetString(555166), 12);
						dictionary.Add(Resources2.FeatureFlags.GetString(555184), 13);
						dictionary.Add(Resources2.FeatureFlags.GetString(555198), 14);
						dictionary.Add(Resources2.FeatureFlags.GetString(555208), 15);
						dictionary.Add(Resources2.FeatureFlags.GetString(555222), 16);
						dictionary.Add(Resources2.FeatureFlags.GetString(555234), 17);
						dictionary.Add(Resources2.FeatureFlags.GetString(555242), 18);
						dictionary.Add(Resources2.FeatureFlags.GetString(555248), 19);
						dictionary.Add(Resources2.FeatureFlags.GetString(555258), 20);
						dictionary.Add(Resources2.FeatureFlags.GetString(555276), 21);
						dictionary.Add(Resources2.FeatureFlags.GetString(555286), 22);
						dictionary.Add(Resources2.FeatureFlags.GetString(555296), 23);
						dictionary.Add(Resources2.FeatureFlags.GetString(555308), 24);
						dictionary.Add(Resources2.FeatureFlags.GetString(555318), 25);
						dictionary.Add(Resources2.FeatureFlags.GetString(555336), 26);
						dictionary.Add(Resources2.FeatureFlags.GetString(555356), 27);
						dictionary.Add(Resources2.FeatureFlags.GetString(555366), 28);
						dictionary.Add(Resources2.FeatureFlags.GetString(555382), 29);
						dictionary.Add(Resources2.FeatureFlags.GetString(555396), 30);
						dictionary.Add(Resources2.FeatureFlags.GetString(555406), 31);
						dictionary.Add(Resources2.FeatureFlags.GetString(555418), 32);
						dictionary.Add(Resources2.FeatureFlags.GetString(555434), 33);
						dictionary.Add(Resources2.FeatureFlags.GetString(555448), 34);
						dictionary.Add(Resources2.FeatureFlags.GetString(555460), 35);
						dictionary.Add(Resources2.FeatureFlags.GetString(555470), 36);
						dictionary.Add(Resources2.FeatureFlags.GetString(555484), 37);
						dictionary.Add(Resources2.FeatureFlags.GetString(555500), 38);
						dictionary.Add(Resources2.FeatureFlags.GetString(555510), 39);
						dictionary.Add(Resources2.FeatureFlags.GetString(555526), 40);
						dictionary.Add(Resources2.FeatureFlags.GetString(555536), 41);
						dictionary.Add(Resources2.FeatureFlags.GetString(555544), 42);
						dictionary.Add(Resources2.FeatureFlags.GetString(555558), 43);
						dictionary.Add(Resources2.FeatureFlags.GetString(555574), 44);
						dictionary.Add(Resources2.FeatureFlags.GetString(555584), 45);
						dictionary.Add(Resources2.FeatureFlags.GetString(555602), 46);
						dictionary.Add(Resources2.FeatureFlags.GetString(555628), 47);
						dictionary.Add(Resources2.FeatureFlags.GetString(555644), 48);
						dictionary.Add(Resources2.FeatureFlags.GetString(555654), 49);
						dictionary.Add(Resources2.FeatureFlags.GetString(555666), 50);
						dictionary.Add(Resources2.FeatureFlags.GetString(555686), 51);
						dictionary.Add(Resources2.FeatureFlags.GetString(555702), 52);
						dictionary.Add(Resources2.FeatureFlags.GetString(555720), 53);
						dictionary.Add(Resources2.FeatureFlags.GetString(555732), 54);
						dictionary.Add(Resources2.FeatureFlags.GetString(555744), 55);
						dictionary.Add(Resources2.FeatureFlags.GetString(555756), 56);
						dictionary.Add(Resources2.FeatureFlags.GetString(555776), 57);
						dictionary.Add(Resources2.FeatureFlags.GetString(555792), 58);
						dictionary.Add(Resources2.FeatureFlags.GetString(555810), 59);
						dictionary.Add(Resources2.FeatureFlags.GetString(555822), 60);
						dictionary.Add(Resources2.FeatureFlags.GetString(555834), 61);
						dictionary.Add(Resources2.FeatureFlags.GetString(555848), 62);
						dictionary.Add(Resources2.FeatureFlags.GetString(555858), 63);
						dictionary.Add(Resources2.FeatureFlags.GetString(555870), 64);
						dictionary.Add(Resources2.FeatureFlags.GetString(555884), 65);
						dictionary.Add(Resources2.FeatureFlags.GetString(555894), 66);
						dictionary.Add(Resources2.FeatureFlags.GetString(555908), 67);
						dictionary.Add(Resources2.FeatureFlags.GetString(555920), 68);
						dictionary.Add(Resources2.FeatureFlags.GetString(555928), 69);
						dictionary.Add(Resources2.FeatureFlags.GetString(555938), 70);
						dictionary.Add(Resources2.FeatureFlags.GetString(555946), 71);
						dictionary.Add(Resources2.FeatureFlags.GetString(555962), 72);
						dictionary.Add(Resources2.FeatureFlags.GetString(555980), 73);
						dictionary.Add(Resources2.FeatureFlags.GetString(555998), 74);
						dictionary.Add(Resources2.FeatureFlags.GetString(556006), 75);
						dictionary.Add(Resources2.FeatureFlags.GetString(556022), 76);
						dictionary.Add(Resources2.FeatureFlags.GetString(556036), 77);
						dictionary.Add(Resources2.FeatureFlags.GetString(556046), 78);
						dictionary.Add(Resources2.FeatureFlags.GetString(556066), 79);
						dictionary.Add(Resources2.FeatureFlags.GetString(556084), 80);
						FormulaNode.functionTable = dictionary;
					}
					int index;
					// The lookup is exact and case-sensitive, and Parse uppercases function names
					// and operands before it; a quoted literal is never uppercased.
					if (FormulaNode.functionTable.TryGetValue(name, out index))
					{
						// Each case group sets the allowed child counts, with null children
						// counted as zero. For example, indices 17 and 18 accept any count, 2 to
						// 16 need exactly two, 19 to 34 exactly one, 35 to 44 from one to thirty,
						// 47 and 48 at most one, and 64 to 67 none.
						switch (index)
						{
						case 17:
						case 18:
							break;
						case 0:
						case 1:
							if (this.children == null || this.children.Count == 0 || this.children.Count > 2)
							{
								this.IsValid = false;
							}
							break;
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
							if (this.children == null || this.children.Count != 2)
							{
								this.IsValid = false;
							}
							break;
						case 19:
						case 20:
						case 21:
						case 22:
						case 23:
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 30:
						case 31:
						case 32:
						case 33:
						case 34:
							if (this.children == null || this.children.Count != 1)
							{
								this.IsValid = false;
							}
							break;
						case 35:
						case 36:
						case 37:
						case 38:
						case 39:
						case 40:
						case 41:
						case 42:
						case 43:
						case 44:
							if (this.children == null || this.children.Count == 0 || this.children.Count > 30)
							{
								this.IsValid = false;
							}
							break;
						case 45:
						case 46:
							if (this.children == null || this.children.Count == 0)
							{
								this.IsValid = false;
							}
							break;
						case 47:
						case 48:
							if (this.children != null && this.children.Count > 1)
							{
								this.IsValid = false;
							}
							break;
						case 49:
						case 50:
						case 51:
						case 52:
						case 53:
						case 54:
						case 55:
						case 56:
						case 57:
						case 58:
						case 59:
						case 60:
						case 61:
						case 62:
						case 63:
							if (this.children == null || this.children.Count != 3)
							{
								this.IsValid = false;
							}
							break;
						case 64:
						case 65:
						case 66:
						case 67:
							if (this.children != null && this.children.Count != 0)
							{
								this.IsValid = false;
							}
							break;
						case 68:
						case 69:
						case 70:
						case 71:
							if (this.children == null || this.children.Count < 3 || this.children.Count > 5)
							{
								this.IsValid = false;
							}
							break;
						case 72:
						case 73:
							if (this.children == null || this.children.Count < 3 || this.children.Count > 4)
							{
								this.IsValid = false;
							}
							break;
						case 74:
						case 75:
						case 76:
							if (this.children == null || (this.children.Count != 2 && this.children.Count != 3))
							{
								this.IsValid = false;
							}
							break;
						case 77:
						case 78:
							if (this.children == null || this.children.Count < 2 || this.children.Count > 30)
							{
								this.IsValid = false;
							}
							break;
						case 79:
							if (this.children == null || this.children.Count != 4)
							{
								this.IsValid = false;
							}
							break;
						case 80:
							if (this.children == null || (this.children.Count != 1 && this.children.Count != 2))
							{
								this.IsValid = false;
							}
							break;
						}
						// A name found in the table is never also checked as an operand.
						return;
					}
				}
				// A token that is not a known name is validated as a number, literal, range or
				// reference.
				this.CheckOperand();
			}
		}

		/// <summary>
		/// Accepts a double-quoted literal as it is, and a token of digits with at most one dot as
		/// a number, so 12.5 passes and 1.2.3 fails. Any other token is treated as a range if it
		/// contains ':' and as a single reference otherwise. The token is non-empty here because
		/// CheckFunction calls this only for non-empty tokens.
		/// </summary>
		private void CheckOperand()
		{
			if (!this.IsValid)
			{
				return;
			}
			if (this.token[0] == '"' && this.token[this.token.Length - 1] == '"')
			{
				return;
			}
			bool isNumber = true;
			int dots = 0;
			int i = 0;
			// The scan stops at the first character that is neither a digit nor a dot, and a
			// second dot before that point fails at once.
			while (i < this.token.Length)
			{
				if (this.token[i] < '0' || this.token[i] > '9')
				{
					if (this.token[i] != '.')
					{
						isNumber = false;
						break;
					}
					dots++;
					if (dots > 1)
					{
						this.IsValid = false;
						return;
					}
				}
				i++;
			}
			if (!isNumber)
			{
				if (this.token.IndexOf(':') != -1)
				{
					this.CheckRange();
					return;
				}
				this.CheckReference(this.token);
			}
		}

		/// <summary>
		/// A range must contain exactly one ':'. Both ends are checked as references, the second
		/// only if the first passed. Because the range split comes first, SHEET1!A1:B2 has the ends
		/// SHEET1!A1 and B2.
		/// </summary>
		private void CheckRange()
		{
			if (!this.IsValid)
			{
				return;
			}
			string[] bounds = this.token.Split(new char[]
			{
				':'
			});
			if (bounds.Length != 2)
			{
				this.IsValid = false;
				return;
			}
			this.CheckReference(bounds[0]);
			if (this.IsValid)
			{
				this.CheckReference(bounds[1]);
			}
		}

		/// <summary>
		/// Without a '!' the text is checked as a cell. With one '!', the sheet name, stripped of
		/// surrounding single quotes, must equal some worksheet name in uppercase, and then the
		/// cell part is checked. More than one '!' is invalid. Since the token is uppercased too,
		/// data!A1 matches a sheet named Data.
		/// </summary>
		private void CheckReference(string reference)
		{
			if (!this.IsValid)
			{
				return;
			}
			string[] parts = reference.Split(new char[]
			{
				'!'
			});
			if (parts.Length == 1)
			{
				this.CheckCell(reference);
				return;
			}
			if (parts.Length == 2)
			{
				bool sheetFound = false;
				string sheetName = parts[0];
				if (sheetName.Length >= 2 && sheetName[0] == '\'' && sheetName[sheetName.Length - 1] == '\'')
				{
					sheetName = sheetName.Substring(1, sheetName.Length - 2);
				}
				for (int i = 0; i < this.worksheets.Count; i++)
				{
					if (sheetName == this.worksheets[i].Name.ToUpper())
					{
						sheetFound = true;
						break;
					}
				}
				if (sheetFound)
				{
					this.CheckCell(parts[1]);
					return;
				}
				this.IsValid = false;
				return;
			}
			else
			{
				this.IsValid = false;
			}
		}

		/// <summary>
		/// A cell part made only of digits and at most one dot is accepted as a number, which lets
		/// a range like 1:5 pass; anything else is checked as a cell address.
		/// </summary>
		private void CheckCell(string cell)
		{
			bool isNumber = true;
			int dots = 0;
			int i = 0;
			while (i < cell.Length)
			{
				if (cell[i] < '0' || cell[i] > '9')
				{
					if (cell[i] != '.')
					{
						isNumber = false;
						break;
					}
					dots++;
					if (dots > 1)
					{
						this.IsValid = false;
						return;
					}
				}
				i++;
			}
			if (!isNumber)
			{
				this.CheckCellAddress(cell);
			}
		}

		/// <summary>
		/// Accepts an uppercased address of one or two column letters, optionally followed by a row
		/// from 1 to 65536. One letter alone or two letters alone count as a column.
		/// </summary>
		private void CheckCellAddress(string address)
		{
			if (!this.IsValid)
			{
				return;
			}
			// When the address contains the resource marker, it must match the resource pattern,
			// ignoring case, and the marker is then removed before the remaining checks.
			if (address.IndexOf(Resources2.FeatureFlags.GetString(556102)) != -1)
			{
				Match match = Regex.Match(address, Resources2.FeatureFlags.GetString(556108), RegexOptions.IgnoreCase);
				if (match.Success)
				{
					address = address.Replace(Resources2.FeatureFlags.GetString(556150), null);
				}
				else
				{
					this.IsValid = false;
					return;
				}
			}
			// The first character must be a letter.
			if (!char.IsLetter(address[0]))
			{
				this.IsValid = false;
				return;
			}
			if (address.Length == 1 && char.IsLetter(address[0]))
			{
				return;
			}
			// After two leading letters, everything else must be digits.
			if (char.IsLetter(address, 1))
			{
				if (address.Length == 2)
				{
					return;
				}
				for (int i = 2; i < address.Length; i++)
				{
					if (!char.IsDigit(address, i))
					{
						this.IsValid = false;
						return;
					}
				}
				// '@' is the character just before 'A', so the first letter counts from 1 and the
				// second from 0. AA gives 1*26+0 = 26 and IV gives 9*26+21 = 255, the largest
				// accepted; IW gives 256 and fails.
				uint column = ((uint)(address[0] - '@') * 26u) + (uint)(address[1] - 'A');
				if (column != 0u && column <= 255u)
				{
					try
					{
						// The row must parse and lie in 1 to 65536, so AB70000 fails the range
						// test. A row too long for int throws, and the exception is caught as
						// invalid.
						int row = int.Parse(address.Substring(2));
						if (row >= 1 && row <= 65536)
						{
							return;
						}
						this.IsValid = false;
						return;
					}
					catch
					{
						this.IsValid = false;
						return;
					}
				}
				this.IsValid = false;
				return;
			}
			else
			{
				// With one letter, the second character must be a digit and the row runs from
				// there, so A0 fails the range test and A1B fails to parse.
				if (!char.IsDigit(address, 1))
				{
					this.IsValid = false;
					return;
				}
				// The letter's distance from 'A' must not exceed 255.
				uint column = (uint)(address[0] - 'A');
				if (column > 255u)
				{
					this.IsValid = false;
					return;
				}
				try
				{
					int row = int.Parse(address.Substring(1));
					if (row >= 1 && row <= 65536)
					{
						return;
					}
					this.IsValid = false;
					return;
				}
				catch
				{
					this.IsValid = false;
					return;
				}
			}
		}

		/// <summary>
		/// Cleared by Parse, the check methods and Validate, and set true only in the constructor;
		/// most methods return early once it is false.
		/// </summary>
		internal bool IsValid;

		/// <summary>
		/// Shared by every node and filled on the first CheckFunction call that has a non-empty
		/// token.
		/// </summary>
		private static Dictionary<string, int> functionTable;

		/// <summary>
		/// Used only to match sheet names in CheckReference.
		/// </summary>
		private WorksheetCollection worksheets;

		/// <summary>
		/// Starts as Operand; Parse sets Operator or Function, and Function changes how the next
		/// Parse call reads its text.
		/// </summary>
		private TokenKind kind;

		/// <summary>
		/// Null until the first child is added.
		/// </summary>
		private ArrayList children;

		/// <summary>
		/// Holds operand text, an operator symbol or an uppercased function name, and is empty for
		/// empty operand text.
		/// </summary>
		private string token;
	}
}
