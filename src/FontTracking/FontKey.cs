using System;

namespace FontTracking
{
	/// <summary>
	/// Used to keep track of which fonts we need
	/// </summary>
	internal class FontKey
	{
		private string fontName;		
		private string spareKeyA;		
		private string spareKeyB;

		internal string GetFontName ()
		{return fontName; }
						
		internal string  GetSpareKeyA()
		{return spareKeyA; }
						
		internal string GetSpareKeyB( )
		{return spareKeyB; }

        internal FontKey(Aspose.Cells.Font font) 
		{
			// Only the name is stored; the two spare keys stay null.
			fontName = font.Name;	
		}

        /// <summary>
        /// Tells if the Font being referred to is found
        /// </summary>
        internal bool MatchesFont(Aspose.Cells.Font font) 
		{
			// The comparison is case-sensitive and uses the name only, so the same face at another
			// size or weight counts as a match.
			if(font.Name.Equals(fontName)) return true;
			return false;
		}
	}
}
