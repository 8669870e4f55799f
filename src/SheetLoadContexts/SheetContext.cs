using System.Collections;
using Descriptors;

namespace SheetLoadContexts
{
	/// <summary>
	/// What a loader knows about one sheet part while it reads it.
	/// </summary>
	/// <remarks>
	/// The workbook part gives the sheet's place (SheetIndex), its sheet id (Reference) and the
	/// relationship id of its part (Title); the sheet part gives the relationship ids of its
	/// drawing, legacy (VML) drawing, header/footer drawing, slicer drawing, background picture
	/// and custom properties, which resolve through the sheet's own relationships.
	/// </remarks>
	internal class SheetContext
	{
		private Hashtable relationships;

		private ArrayList oleEntries = new ArrayList();

		internal SheetContext(SheetImportRegistry.WorksheetRegistry registry, Aspose.Cells.Worksheet worksheet)
		{
			this.Registry = registry;
			this.Worksheet = worksheet;
		}

		// ----- the sheet and its loader -----

		internal SheetImportRegistry.WorksheetRegistry Registry { get; set; }

		internal SheetImportRegistry.WorksheetRegistry Xpqj2LBtv
		{
			get { return this.Registry; }
		}

		internal SheetImportRegistry.WorksheetRegistry LoadContext
		{
			get { return this.Registry; }
		}

		internal Aspose.Cells.Worksheet Worksheet { get; set; }

		internal Aspose.Cells.Worksheet VK9oDwATV
		{
			get { return this.Worksheet; }
			set { this.Worksheet = value; }
		}

		internal Aspose.Cells.Worksheet Sheet
		{
			get { return this.Worksheet; }
		}

		// ----- what the workbook part says of the sheet -----

		/// <summary>
		/// The place of the sheet in the workbook part's list.
		/// </summary>
		internal int SheetIndex { get; set; }

		internal int jHfhUkxGp
		{
			get { return this.SheetIndex; }
			set { this.SheetIndex = value; }
		}

		/// <summary>
		/// The sheet id of the workbook part.
		/// </summary>
		internal string Reference { get; set; }

		internal string PIfK4DfVL
		{
			get { return this.Reference; }
			set { this.Reference = value; }
		}

		/// <summary>
		/// The id of the workbook part's relationship to the sheet part.
		/// </summary>
		internal string Title { get; set; }

		internal string dgVM5OxhD
		{
			get { return this.Title; }
			set { this.Title = value; }
		}

		internal string RelationshipId
		{
			get { return this.Title; }
		}

		/// <summary>
		/// The key of the sheet part in the workbook part's relationships: its relationship id.
		/// </summary>
		internal string SheetId
		{
			get { return this.Title; }
		}

		// ----- the sheet part's relationships -----

		/// <summary>
		/// The relationships of the sheet part, by id (ReferenceInfo).
		/// </summary>
		internal Hashtable Relationships
		{
			get { return this.relationships; }
			set { this.relationships = value; }
		}

		internal string DrawingId { get; set; }

		internal string bag
		{
			get { return this.DrawingId; }
			set { this.DrawingId = value; }
		}

		internal string LegacyDrawingId { get; set; }

		internal string qAxiW0pMW
		{
			get { return this.LegacyDrawingId; }
			set { this.LegacyDrawingId = value; }
		}

		internal string HeaderFooterDrawingId { get; set; }

		internal string Bq1GIAFQ1
		{
			get { return this.HeaderFooterDrawingId; }
			set { this.HeaderFooterDrawingId = value; }
		}

		internal string BackgroundId { get; set; }

		internal string Ov64CpJFT
		{
			get { return this.BackgroundId; }
			set { this.BackgroundId = value; }
		}

		internal string SlicerDrawingId { get; set; }

		/// <summary>
		/// The custom properties of the sheet: name to the relationship id of its part; null when
		/// it has none.
		/// </summary>
		internal Hashtable CustomPropertyIds { get; set; }

		/// <summary>
		/// The OLE objects that the sheet part lists.
		/// </summary>
		internal ArrayList n3Rewaxh4
		{
			get { return this.oleEntries; }
		}

		/// <summary>
		/// The relationships of the sheet part to VML drawings.
		/// </summary>
		internal ArrayList VmlRelationships
		{
			get { return RelationshipParsing.MappingParser.FindAllByType(this.relationships, "vmlDrawing"); }
		}

		/// <summary>
		/// The target of the sheet part's relationship of that id, as the relationship gives it;
		/// null for no id or no such relationship.
		/// </summary>
		internal string ResolvePath(string relationshipId)
		{
			if (relationshipId == null || this.relationships == null)
			{
				return null;
			}
			ReferenceInfo reference = (ReferenceInfo)this.relationships[relationshipId];
			return reference == null ? null : reference.Path;
		}

		internal string bah(string relationshipId)
		{
			return this.ResolvePath(relationshipId);
		}

		internal string GetRelationshipTarget(string relationshipId)
		{
			return this.ResolvePath(relationshipId);
		}

		/// <summary>
		/// The package name of the sheet's comments part; null when it has none.
		/// </summary>
		internal string GetCommentsPath()
		{
			return this.GetPartOfType("comments");
		}

		/// <summary>
		/// The package name of the sheet's threaded comments part; null when it has none.
		/// </summary>
		internal string GetThreadedCommentsEntry()
		{
			return this.GetPartOfType("threadedComment");
		}

		private string GetPartOfType(string type)
		{
			ReferenceInfo reference = RelationshipParsing.MappingParser.FindByType(this.relationships, type);
			if (reference == null || reference.Path == null || reference.Path.Length == 0)
			{
				return null;
			}
			return App.CellFormatting.EnumConverters.NormalizePartName(reference.Path);
		}

		/// <summary>
		/// Keeps the sheet part's relationships in the sheet's own table, so that a save writes
		/// those it does not make itself.
		/// </summary>
		internal void ApplyRelationships(Hashtable target)
		{
			if (target == null || this.relationships == null)
			{
				return;
			}
			foreach (DictionaryEntry entry in this.relationships)
			{
				target[entry.Key] = entry.Value;
			}
		}

		internal void ApplyRelationshipScope(Hashtable target)
		{
			this.ApplyRelationships(target);
		}
	}
}
