namespace DefinedNameEntries
{
	/// <summary>
	/// A defined name or external link entry met while a workbook part is read or written.
	/// </summary>
	internal class DefinedNameEntry
	{
		// The id of the relationship to the entry's part (the binary workbook reader sets it
		// under this name, the loaders read it as RelationshipId).
		internal string M5VupUCZG;

		// The id of the pivot cache that the entry stands for: the workbook part readers set it
		// (as Name or aENNXZB04) and the loaders read it (as CacheId or Target).
		internal string aENNXZB04;

		// The name of the part that the entry was read from.
		internal string ho7Z6qjDO;

		// The number of the entry's part, and the source path of a cache carried over from a
		// loaded file (its part name, such as the definition part with its number).
		internal int Ej88A6iq5;

		internal string TViknTksF;

		internal DefinedNameEntry()
		{
		}

		internal string Name
		{
			get { return aENNXZB04; }
			set { aENNXZB04 = value; }
		}

		internal string CacheId
		{
			get { return aENNXZB04; }
			set { aENNXZB04 = value; }
		}

		internal string SourceId
		{
			get { return aENNXZB04; }
			set { aENNXZB04 = value; }
		}

		internal string FileName
		{
			get { return ho7Z6qjDO; }
			set { ho7Z6qjDO = value; }
		}

		internal int Number
		{
			get { return Ej88A6iq5; }
			set { Ej88A6iq5 = value; }
		}

		internal string SourcePath
		{
			get { return TViknTksF; }
			set { TViknTksF = value; }
		}

		internal string RelationshipId
		{
			get { return M5VupUCZG; }
			set { M5VupUCZG = value; }
		}

		internal string Target
		{
			get { return aENNXZB04; }
			set { aENNXZB04 = value; }
		}

		internal string RelationId
		{
			get { return RelationshipId; }
			set { RelationshipId = value; }
		}
	}
}
