/*
 * Writes the comments of one sheet part as an XML document through an XmlTextWriter. The
 * constructor scans the sheet's comments once and gives each distinct author a position string.
 * WriteComments then writes a root element, the authors in that first-seen order, and one element
 * per comment through WriteComment. WriteComment splits the comment text into font runs and writes
 * each run through AddFont. The author table built at construction is read again while writing, so
 * the comments should not change in between.
 */
using System.Collections;
using System.Xml;
using Aspose.Cells;

namespace CommentExport
{
    internal class CommentsWriter
	{
		PackageSheetParts.PackageSheetPart worksheet;
		/// <summary>
		/// Maps an author to its position in sheet_Names as text. A null author is stored under the
		/// empty string, so null and empty authors share one entry.
		/// </summary>
		Hashtable authors;
		System.Collections.ArrayList sheet_Names;

		/// <summary>
		/// A writer of the comments part of a sheet part: the authors of its comments are listed
		/// once each, in the order they first occur, and each comment refers to its author's
		/// position there.
		/// </summary>
		internal CommentsWriter(PackageSheetParts.PackageSheetPart sheet)
		{
			worksheet = sheet;
			authors = new Hashtable();
			sheet_Names = new ArrayList();
			CommentCollection comments = sheet.B4rsHC2m0.Comments;
			for (int i = 0; i < comments.Count; i++)
			{
				string author = comments[i].Author ?? "";
				if (!authors.ContainsKey(author))
				{
					// The position is read before the Add, so the first author gets IntToString(0)
					// and the second IntToString(1), while later repeats of a name keep their
					// first position.
					authors.Add(author, App.CellFormatting.EnumConverters.IntToString(sheet_Names.Count));
					sheet_Names.Add(author);
				}
			}
		}

        [Attributes.Marker(true)]
        internal void WriteComments(XmlTextWriter xtw)
		{
			xtw.WriteStartDocument(true);
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664678));
            // Exactly one of two root attributes is written, and a global flag chooses which.
            if (App.CellFormatting.EnumConverters.UseLegacyNameEncoding)
				xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664698), App.CellFormatting.EnumConverters.PlaceholderText1);
			else
                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664712), App.CellFormatting.EnumConverters.PlaceholderText2);

            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664726));
			for( int k = 0; k < sheet_Names.Count; k++)
			{
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664744));
                xtw.WriteString( (string)sheet_Names[k]);
                xtw.WriteEndElement();
			}
			xtw.WriteEndElement();

            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664760));
			for( int k = 0; k < worksheet.B4rsHC2m0.Comments.Count; k++)
			{
				Comment comment = worksheet.B4rsHC2m0.Comments[k];
				WriteComment(xtw,comment);
			}
			xtw.WriteEndElement();

			xtw.WriteEndElement();

			xtw.WriteEndDocument();
			xtw.Flush();
		}


        [Attributes.Marker(true)]
		private void WriteComment(XmlTextWriter xtw,Comment comment)
		{
            // The reference is the column name plus the 1-based row, e.g. Column 2 and Row 4 give
            // "C5". The author lookup uses the same null-to-empty key as the constructor, so it
            // only finds authors collected there.
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664786));
            //Write the reference
			string refer = CellsHelper.ColumnIndexToName( comment.Column) + (comment.Row + 1);
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664804), refer);

			//Write authorID
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664814), (string) authors[comment.Author ?? ""]);

            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664834));
		
			// This is the comment's default font, used for the whole text when there are no runs
			// and for any run whose own Font is null.
			Font xlFont = comment.RinRDDIue();

			if( comment.GetTextBody().GetFontSettingList() != null && comment.GetTextBody().GetFontSettingList().Count != 0)
			{
				int fonst_len = comment.GetTextBody().GetFontSettingList().Count;
				for( int j = 0; j < fonst_len; j++)
				{
					FontSetting fs = (FontSetting)comment.GetTextBody().GetFontSettingList()[j];
					
					Font curFont = fs.Font;
					if( curFont == null)
						curFont = xlFont;

					// Each run covers Length characters from StartIndex, e.g. StartIndex 3 and
					// Length 4 take characters 3 to 6 of the body text.
					string fontText = comment.GetTextBody().GetBodyText().Substring(fs.StartIndex, fs.Length);
					
					AddFont(xtw,curFont,fontText);
				}
			}
			else
			{
				AddFont(xtw,xlFont,comment.GetTextBody().GetBodyText());
			}
			
			xtw.WriteEndElement();
			xtw.WriteEndElement();
		}

        [Attributes.Marker(true)]
		private void AddFont(XmlTextWriter xtw, Font font, string text)
		{
			//Font Attributes
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664846));

			// Without a font, the run element holds only the text element.
			if( font != null)
			{
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664852));
                
				StylesPartExport.WorkbookXmlWriter.WriteFont(font, xtw, Resources2.FeatureFlags.IUuZohKNx(664862));
				xtw.WriteEndElement();
			}

            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664876));
			// The extra attribute is added only when IsWhitespaceEdged reports true, and a null
			// text skips the check.
			if( text != null && App.CellFormatting.EnumConverters.IsWhitespaceEdged(text) )
				xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664882),null,Resources2.FeatureFlags.IUuZohKNx(664904));

			string txt = App.CellFormatting.EnumConverters.EncodeElementName(text);
			xtw.WriteString( txt );

			xtw.WriteEndElement();

			xtw.WriteEndElement();
		}
	}
}
