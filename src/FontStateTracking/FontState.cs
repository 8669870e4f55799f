using System;

namespace FontStateTracking
{
	/// <summary>
	/// Holds font attributes plus a change tracker; only attributes marked changed are copied or
	/// applied, so unset defaults never overwrite a target.
	/// </summary>
	internal class FontState
	{        
        internal bool IsModified;
        internal ChangeTracker Changes = new ChangeTracker();
        private string latinName = null;
        private bool italic = false; 
        private bool bold = false;
        private Aspose.Cells.FontUnderlineType underline = Aspose.Cells.FontUnderlineType.None;
        private string label = null;
        private string tooltip = null;
        private int familyId = -1;
        private string fontName = null;
        private App.Styling.CellColor color = new App.Styling.CellColor(false);
        private int baseline = -1;
        private int scale = 1;
        private bool strikeout = false;
        private bool subscript = false;
        private bool superscript = false;
        private int sizeTwips = -1;

		internal string GetLatinName()
		{
            return latinName; 
		}		
                
		internal void SetLatinName(string a)
		{
			latinName = a;
            Changes.MarkChanged(FontChange.LatinName); 
		}		
                
		internal bool GetItalic()
		{
			return italic;
		}		
                
		internal void SetItalic(bool a)
		{
			italic = a;
            Changes.MarkChanged(FontChange.Italic);
		}		
                
		internal bool GetBold()
		{
			return bold;
		}		
                
		internal void SetBold(bool a)
		{
			bold = a;
            Changes.MarkChanged(FontChange.Bold); 
		}		
                
		internal Aspose.Cells.FontUnderlineType GetUnderline()
		{
			return underline;
		}		
                
		internal void SetUnderline(Aspose.Cells.FontUnderlineType a)
		{
			underline = a;
			Changes.MarkChanged(FontChange.Underline);
		}		
                
		internal string GetLabel()
		{
			return label;
		}		
                
		internal void SetLabel(string a)
		{
			label = a;
		}		
                
		internal string GetTooltip()
		{
			return tooltip;
		}		
                
		internal void SetTooltip(string a)
		{
			tooltip = a;
		}		
                
		internal double GetSize()
		{
			if(sizeTwips==-1)
				return -1;
			// Size is stored in twips, 20 per point; for example 220 twips reads as 11 points, and
			// -1 means unset.
			return sizeTwips/20f; 
		}		
                
		internal void SetSize(double a)
		{
		
			// The cast truncates, so 10.53 points becomes 210 twips and reads back as 10.5.
			SetSizeTwips((int)(a * 20)); 
			Changes.MarkChanged(FontChange.Size); 
		}		
                
		internal int GetFamilyId()
		{
			return familyId;
		}		
                
		internal void SetFamilyId(int a)
		{
			familyId = a;
			Changes.MarkChanged(FontChange.Family);
		}		
                
		internal string GetFontName()
		{
			return fontName;
		}		
                
		internal void SetFontName(string a)
		{
			// An empty name is ignored and leaves the name flag unmarked, so it cannot later be
			// copied or applied.
			if(a=="")        
				return;
				
			fontName = a;
			Changes.MarkChanged(FontChange.Name);
		}		
                
		internal App.Styling.CellColor GetColor()
		{
			return color;
		}		
                
		internal void SetColor(App.Styling.CellColor a)
		{
			color = a;
			Changes.MarkChanged(FontChange.Color);   
		}		
                
		internal int GetBaseline()
		{
			return baseline;
		}		
                
		internal void SetBaseline(int a)
		{
			baseline = a;
		}		
                
		internal void SetScale(int a)
		{
			scale = a;
		}		
                
		internal bool GetStrikeout()
		{
			return strikeout;
		}		
                
		internal void SetStrikeout(bool a)
		{
			strikeout = a;
			Changes.MarkChanged(FontChange.Strikeout);
		}		
                
		internal bool GetSubscript()
		{
			return subscript;
		}		
                
		internal void SetSubscript(bool a)
		{
			subscript = a;
			Changes.MarkChanged(FontChange.Subscript);
		}		
                
		internal bool GetSuperscript()
		{
			return superscript;
		}		
                
		internal void SetSuperscript(bool a)
		{
			superscript = a;
			Changes.MarkChanged(FontChange.Superscript);
		}		
                
		internal int GetSizeTwips()
		{
			return sizeTwips;
		}		
                
		/// <summary>
		/// Marks both Size and SizeTwips, so applying may write the size twice, once as twips and
		/// once as points.
		/// </summary>
		internal void SetSizeTwips(int a)
		{
			sizeTwips = a;
			Changes.MarkChanged(FontChange.Size);
			Changes.MarkChanged(FontChange.SizeTwips);
		}		
                
		/// <summary>
		/// Fills in only attributes the source changed and this font has not, so values set here
		/// win; b scales the twip size, as in 200 * 1.5 = 300.
		/// </summary>
		internal void CopyFrom(FontState a, double b)
        {		
			if(a==null)
				return;
				
            if(a.Changes.IsChanged(FontChange.Color) && !this.Changes.IsChanged(FontChange.Color))
            {
				// Copies into the existing color object instead of calling SetColor, so the Color
				// flag stays unmarked and a later CopyFrom may copy color again.
				this.GetColor().CopyFrom(a.GetColor());
            }		     
            if(a.Changes.IsChanged(FontChange.Family) && !this.Changes.IsChanged(FontChange.Family))
            {
				this.SetFamilyId(a.GetFamilyId());
            }
            if(a.Changes.IsChanged(FontChange.Bold) && !this.Changes.IsChanged(FontChange.Bold))
            {
				this.SetBold(a.GetBold());
            }
            if(a.Changes.IsChanged(FontChange.Italic) && !this.Changes.IsChanged(FontChange.Italic))
            {
				this.SetItalic(a.GetItalic());
            }
            if(a.Changes.IsChanged(FontChange.Underline) && !this.Changes.IsChanged(FontChange.Underline))
            {
				this.SetUnderline(a.GetUnderline());
            }
            if(a.Changes.IsChanged(FontChange.Strikeout) && !this.Changes.IsChanged(FontChange.Strikeout))
            {
				this.SetStrikeout(a.GetStrikeout());
            }
            if(a.Changes.IsChanged(FontChange.Subscript) && !this.Changes.IsChanged(FontChange.Subscript))
            {
				this.SetSubscript(a.GetSubscript());
            }
            if(a.Changes.IsChanged(FontChange.Superscript) && !this.Changes.IsChanged(FontChange.Superscript))
            {
				this.SetSuperscript(a.GetSuperscript());
            }
            if(a.Changes.IsChanged(FontChange.Name) && !this.Changes.IsChanged(FontChange.Name))
            {
				this.SetFontName(a.GetFontName());
            }
            if(a.Changes.IsChanged(FontChange.SizeTwips) && !this.Changes.IsChanged(FontChange.SizeTwips))
            {
				this.SetSizeTwips((int)(a.GetSizeTwips()*b));
            }
            if(a.Changes.IsChanged(FontChange.LatinName) && !this.Changes.IsChanged(FontChange.LatinName))
            {
				this.SetLatinName(a.GetLatinName());
            } 
		}		
                
		/// <summary>
		/// Does nothing when the style has no font.
		/// </summary>
		internal void ApplyToStyle(Aspose.Cells.Style a)
		{
			Aspose.Cells.Font f = a.Font;
			if(f == null)
				return;
			ApplyToFont(f); 	
		}		
                
		/// <summary>
		/// Skips any attribute whose modify flag is already set on the target, so values set
		/// explicitly on the workbook font are kept.
		/// </summary>
		internal void ApplyToFont(Aspose.Cells.Font a)
		{
		    if(a == null)
			    return;

			if(Changes.IsChanged(FontChange.Color))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontColor))        
				{
					a.InternalColor.CopyFrom(this.GetColor());
					a.AddModifyFlag(Aspose.Cells.StyleModifyFlag.FontColor);
				}
			// A family id of -1 means unset; Convert.ToByte throws for ids outside 0 to 255.
			if(GetFamilyId()!=-1)
					if(Changes.IsChanged(FontChange.Family))
						if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontFamily))        
						{
							a.SetFamily(System.Convert.ToByte(GetFamilyId()));
						}                
			if(Changes.IsChanged(FontChange.Bold))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontWeight))        
				{
					a.IsBold = GetBold();
				}                
			if(Changes.IsChanged(FontChange.Italic))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontItalic))        
				{
					a.IsItalic = GetItalic();
				}                
			if(Changes.IsChanged(FontChange.Underline))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontUnderline))        
				{
					a.Underline = GetUnderline();
				}                                            
			if(Changes.IsChanged(FontChange.Strikeout))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontStrike))        
				{
					a.IsStrikeout = GetStrikeout();
				}                
			// Subscript and superscript share the FontScript flag, so one set flag blocks both.
			if(Changes.IsChanged(FontChange.Subscript))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontScript))        
				{
					a.IsSubscript = GetSubscript();
				}   
			if(Changes.IsChanged(FontChange.Superscript))
				if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontScript))        
				{
					a.IsSuperscript = GetSuperscript();
				}                             
			if(GetFontName() != null)
				if(Changes.IsChanged(FontChange.Name))
					if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontName))        
					{
						a.SetNameDirect(GetFontName());
						string name = GetFontName();
						// These two names also force bold or italic, since the face alone carries
						// that look.
						if(name == "黑体" || name == Resources2.FeatureFlags.GetString(659038))
							a.IsBold= true;    
						else if(name == "楷体_GB2312" || name == Resources2.FeatureFlags.GetString(659090))
							a.IsItalic=true;   
					}   
			// This step checks the FontSize flag, so a target with an explicit size keeps its
			// twip size.
			if(GetSizeTwips()!=-1)
				if(Changes.IsChanged(FontChange.SizeTwips))
					if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontSize))        
					{
						a.SetSizeTwips(sizeTwips);
					}             
			// Runs after the twip step and writes the same size in points.
			if(GetSize()!=-1)
				if(Changes.IsChanged(FontChange.Size))
					if(!a.HasModifyFlag(Aspose.Cells.StyleModifyFlag.FontSize))            
					{
						a.DoubleSize= GetSize(); 
					}     
			// The Latin name is applied whenever set, with no change or modify flag check.
			if(GetLatinName() != null)
				a.SetLatinName(GetLatinName());			
		}		
                
		/// <summary>
		/// Same as ApplyToFont but ignores the target's modify flags, overwriting every changed
		/// attribute.
		/// </summary>
		internal void ApplyAllToFont(Aspose.Cells.Font a)
		{
		    if(a == null)
			    return;

			if(Changes.IsChanged(FontChange.Color))
				{
					a.InternalColor.CopyFrom(this.GetColor());
					a.AddModifyFlag(Aspose.Cells.StyleModifyFlag.FontColor);
				}
			if(GetFamilyId()!=-1)
					if(Changes.IsChanged(FontChange.Family))
						{
							a.SetFamily(System.Convert.ToByte(GetFamilyId()));
						}                
			if(Changes.IsChanged(FontChange.Bold))
				{
					a.IsBold = GetBold();
				}                
			if(Changes.IsChanged(FontChange.Italic))
				{
					a.IsItalic = GetItalic();
				}                
			if(Changes.IsChanged(FontChange.Underline))
				{
					a.Underline = GetUnderline();
				}                                            
			if(Changes.IsChanged(FontChange.Strikeout))
				{
					a.IsStrikeout = GetStrikeout();
				}                
			if(Changes.IsChanged(FontChange.Subscript))
				{
					a.IsSubscript = GetSubscript();
				}   
			if(Changes.IsChanged(FontChange.Superscript))
				{
					a.IsSuperscript = GetSuperscript();
				}                             
			if(GetFontName() != null)
				if(Changes.IsChanged(FontChange.Name))
					{
						a.SetNameDirect(GetFontName());
						string name = GetFontName();
						if(name == "黑体" || name == Resources2.FeatureFlags.GetString(659168))
							a.IsBold= true;    
						else if(name == "楷体_GB2312" || name == Resources2.FeatureFlags.GetString(659220))
							a.IsItalic=true;   
					}   
			if(GetSizeTwips()!=-1)
				if(Changes.IsChanged(FontChange.SizeTwips))
					{
						a.SetSizeTwips(sizeTwips);
					}             
			if(GetSize()!=-1)
				if(Changes.IsChanged(FontChange.Size))
					{
						a.DoubleSize= GetSize(); 
					}     
			if(GetLatinName() != null)
				a.SetLatinName(GetLatinName());			
		}
		
		/// <summary>
		/// True when no attribute has been marked changed through the tracker.
		/// </summary>
		internal bool HasNoChanges()
		{
            return Changes.IsChanged(FontChange.All) ? false : true;
		}
	}
}
