using System.Drawing;
using System.Runtime.CompilerServices;
using AIa3kIZzfFJDrO4G14N;
using cn;
using f5YdVvY4Jv0AaD2ZW9e;
using Styling4;
using O8ckMcKXa8sRVaDJCME;
using QAWsk5YLvXmCPIrqLEi;
using UAgufUYpAjwZvpNZ4G0;
using wnkvWDYuk2VrUjPdFSc;

namespace StyledControls
{
	/// <summary>
	/// Style holder for one element; every getter and setter only reads or writes its own field,
	/// with no validation or change notification.
	/// </summary>
	internal class StyledPanel
	{
		internal StyledPanel(ShapeStyle shape)
		{
			this.shape = shape;
		}

		[SpecialName]
		public bool get_IsActive()
		{
			// Active when set explicitly, or implicitly when the fore colour counts as empty and
			// there is no border. The default fore colour is black, so a new instance is active
			// only once that colour is cleared or IsActive is set.
			return (ColorUtil.IsEmptyColor(this.foreColor) && this.get_Border() == BorderStyle2.None) || this.isActive;
		}

		[SpecialName]
		public void set_IsActive(bool value)
		{
			this.isActive = value;
		}

		[SpecialName]
		public CompoundType get_Padding()
		{
			return this.padding;
		}

		[SpecialName]
		public void set_Padding(CompoundType value)
		{
			this.padding = value;
		}

		[SpecialName]
		public Color get_ForeColor()
		{
			return this.foreColor;
		}

		[SpecialName]
		public void set_ForeColor(Color value)
		{
			this.foreColor = value;
		}

		[SpecialName]
		public AlignmentMode get_Alignment()
		{
			return this.alignment;
		}

		[SpecialName]
		public void set_Alignment(AlignmentMode value)
		{
			this.alignment = value;
		}

		/// <summary>
		/// Border has no setter here, so it stays at the enum's default value unless assigned
		/// inside this class.
		/// </summary>
		[SpecialName]
		public BorderStyle2 get_Border()
		{
			return this.border;
		}

		[SpecialName]
		public float get_Spacing()
		{
			return this.spacing;
		}

		[SpecialName]
		public void set_Spacing(float value)
		{
			this.spacing = value;
		}

		[SpecialName]
		public BorderCorners get_Icon()
		{
			return this.icon;
		}

		[SpecialName]
		public void set_Icon(BorderCorners value)
		{
			this.icon = value;
		}

		[SpecialName]
		public BadgeInfo get_Badge()
		{
			return this.badge;
		}

		[SpecialName]
		public void set_Badge(BadgeInfo value)
		{
			this.badge = value;
		}

		[SpecialName]
		public CapLength get_Header()
		{
			return this.header;
		}

		[SpecialName]
		public void set_Header(CapLength value)
		{
			this.header = value;
		}

		[SpecialName]
		public BorderCorners get_Footer()
		{
			return this.footer;
		}

		[SpecialName]
		public void set_Footer(BorderCorners value)
		{
			this.footer = value;
		}

		[SpecialName]
		public BadgeInfo get_Overlay()
		{
			return this.overlay;
		}

		[SpecialName]
		public void set_Overlay(BadgeInfo value)
		{
			this.overlay = value;
		}

		[SpecialName]
		public CapLength get_Caption()
		{
			return this.caption;
		}

		[SpecialName]
		public void set_Caption(CapLength value)
		{
			this.caption = value;
		}

		private ShapeStyle shape;

		private bool isActive;

		private CompoundType padding;

		/// <summary>
		/// New panels start bottom-left aligned with black on white.
		/// </summary>
		private AlignmentMode alignment = AlignmentMode.BottomLeft;

		private Color foreColor = Color.Black;

		/// <summary>
		/// No member shown reads backColor, so changing it has no visible effect through this
		/// class.
		/// </summary>
		private Color backColor = Color.White;

		private BorderStyle2 border;

		private float spacing;

		private BorderCorners icon;

		private BadgeInfo badge;

		private CapLength header;

		private BorderCorners footer;

		private BadgeInfo overlay;

		private CapLength caption;
	}
}
