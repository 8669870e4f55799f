using System.Drawing;
using System.Runtime.CompilerServices;
using ArrowheadStyles;
using ArrowheadSizes;
using PanelBorders;
using Styling4;
using ColorChannelTests;
using PanelAlignmentModes;
using LineCompoundTypes;
using ArrowheadLengths;

namespace LineFormatting
{
	/// <summary>
	/// Style holder for one element; every getter and setter only reads or writes its own field,
	/// with no validation or change notification.
	/// </summary>
	internal class ShapeLineFormat
	{
		internal ShapeLineFormat(ShapeStyle shape)
		{
			this.shape = shape;
		}

		public bool IsLineHidden
		{
			get
			{
				// Active when set explicitly, or implicitly when the fore colour counts as empty and
				// there is no border. The default fore colour is black, so a new instance is active
				// only once that colour is cleared or IsLineHidden is set.
				return (ColorUtil.IsEmptyColor(this.foreColor) && this.Border == PanelBorderStyle.None) || this.isLineHidden;
			}
			set
			{
				this.isLineHidden = value;
			}
		}

		public CompoundType CompoundType
		{
			get
			{
				return this.compoundType;
			}
			set
			{
				this.compoundType = value;
			}
		}

		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				this.foreColor = value;
			}
		}

		public AlignmentMode Alignment
		{
			get
			{
				return this.alignment;
			}
			set
			{
				this.alignment = value;
			}
		}

		/// <summary>
		/// Border has no setter here, so it stays at the enum's default value unless assigned
		/// inside this class.
		/// </summary>
		public PanelBorderStyle Border
		{
			get
			{
				return this.border;
			}
		}

		public float Weight
		{
			get
			{
				return this.weight;
			}
			set
			{
				this.weight = value;
			}
		}

		public ArrowheadStyle BeginArrowhead
		{
			get
			{
				return this.beginArrowhead;
			}
			set
			{
				this.beginArrowhead = value;
			}
		}

		public ArrowheadSize BeginArrowheadWidth
		{
			get
			{
				return this.beginArrowheadWidth;
			}
			set
			{
				this.beginArrowheadWidth = value;
			}
		}

		public CapLength BeginArrowheadLength
		{
			get
			{
				return this.beginArrowheadLength;
			}
			set
			{
				this.beginArrowheadLength = value;
			}
		}

		public ArrowheadStyle EndArrowhead
		{
			get
			{
				return this.endArrowhead;
			}
			set
			{
				this.endArrowhead = value;
			}
		}

		public ArrowheadSize EndArrowheadWidth
		{
			get
			{
				return this.endArrowheadWidth;
			}
			set
			{
				this.endArrowheadWidth = value;
			}
		}

		public CapLength EndArrowheadLength
		{
			get
			{
				return this.endArrowheadLength;
			}
			set
			{
				this.endArrowheadLength = value;
			}
		}

		/// <summary>
		/// True when no line is drawn (IsLineHidden).
		/// </summary>
		internal bool HasNoLine() { return this.IsLineHidden; }

		/// <summary>
		/// The line width (Weight).
		/// </summary>
		internal float GetLineWidth() { return this.Weight; }

		/// <summary>
		/// The head at the start of the line (BeginArrowhead).
		/// </summary>
		internal ArrowheadStyle GetStartHead() { return this.BeginArrowhead; }

		internal void SetStartHead(ArrowheadStyle value) { this.BeginArrowhead = value; }

		/// <summary>
		/// The head at the end of the line (EndArrowhead).
		/// </summary>
		internal ArrowheadStyle GetEndHead() { return this.EndArrowhead; }

		internal void SetEndHead(ArrowheadStyle value) { this.EndArrowhead = value; }

		private ShapeStyle shape;

		private bool isLineHidden;

		private CompoundType compoundType;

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

		private PanelBorderStyle border;

		private float weight;

		private ArrowheadStyle beginArrowhead;

		private ArrowheadSize beginArrowheadWidth;

		private CapLength beginArrowheadLength;

		private ArrowheadStyle endArrowhead;

		private ArrowheadSize endArrowheadWidth;

		private CapLength endArrowheadLength;
	}
}
