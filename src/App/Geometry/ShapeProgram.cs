/*
 * Holds one shape program's points, index list, guide formulas, flags, bounds, size, anchor points
 * and annotations, and evaluates its guide formulas into numbers. The constructors store the
 * arrays as given, but a null bounds or anchors argument is replaced with a shared static default.
 * Evaluate reads one entry of Elements and resolves each of its three arguments from one of
 * several sources: a literal, another element evaluated recursively, the shape's edges (0, Width
 * or Height), or the caller's adjustment array. It then applies the operation selected by the low
 * byte of the entry's operation. While doing so it sets bits in the caller's usedEdges byte for
 * each edge it reads.
 */
namespace App.Geometry
{
	internal sealed class ShapeProgram
	{
		/// <summary>
		/// Fallback used for Bounds: a single rectangle from (0,0) to (21600,21600), shared by
		/// reference by every program built with null bounds.
		/// </summary>
		private static global::App.Geometry.Points.PointPair[] DefaultBounds;

		public global::System.Drawing.Point[] Points;

		public ushort[] Indices;

		public global::App.Geometry.Guides.GeometryGuide[] Elements;

		public int[] Flags;

		public global::App.Geometry.Points.PointPair[] Bounds;

		/// <summary>
		/// Evaluate returns Width for argument code 322 and Height for 323.
		/// </summary>
		public int Width;

		public int Height;

		public global::System.Drawing.Point[] Anchors;

		public global::ConnectionSiteDirections.Annotation[] Annotations;

		private static readonly int[] Constant0;

		private static readonly int[] Constant1400;

		private static readonly int[] Constant1800;

		private static readonly int[] Constant2500;

		private static readonly int[] Constant2700;

		private static readonly int[] Constant3600;

		private static readonly int[] Constant3700;

		private static readonly int[] Constant5400;

		private static readonly int[] Constant8100;

		private static readonly int[] Center;

		private static readonly int[] Constant16200And5400;

		private static readonly int[] Constant17694720And0;

		private static readonly global::System.Drawing.Point[] DefaultAnchors;

		static ShapeProgram()
		{
			global::App.Geometry.ShapeProgram.DefaultBounds = new global::App.Geometry.Points.PointPair[1];
			global::App.Geometry.ShapeProgram.DefaultBounds[0] = new global::App.Geometry.Points.PointPair(0, 0, 21600, 21600);
			global::App.Geometry.ShapeProgram.Constant0 = new int[1];
			global::App.Geometry.ShapeProgram.Constant1400 = new int[1] { 1400 };
			global::App.Geometry.ShapeProgram.Constant1800 = new int[1] { 1800 };
			global::App.Geometry.ShapeProgram.Constant2500 = new int[1] { 2500 };
			global::App.Geometry.ShapeProgram.Constant2700 = new int[1] { 2700 };
			global::App.Geometry.ShapeProgram.Constant3600 = new int[1] { 3600 };
			global::App.Geometry.ShapeProgram.Constant3700 = new int[1] { 3700 };
			global::App.Geometry.ShapeProgram.Constant5400 = new int[1] { 5400 };
			global::App.Geometry.ShapeProgram.Constant8100 = new int[1] { 8100 };
			// Half of 21600; the rotation cases 129 and 130 use this one value as both the x and
			// the y of the pivot.
			global::App.Geometry.ShapeProgram.Center = new int[1] { 10800 };
			global::App.Geometry.ShapeProgram.Constant16200And5400 = new int[2] { 16200, 5400 };
			global::App.Geometry.ShapeProgram.Constant17694720And0 = new int[2] { 17694720, 0 };
			// Midpoints of the top, left, bottom and right edges of the 0..21600 square, in that
			// order.
			global::App.Geometry.ShapeProgram.DefaultAnchors = new global::System.Drawing.Point[4]
			{
				new global::System.Drawing.Point(10800, 0),
				new global::System.Drawing.Point(0, 10800),
				new global::System.Drawing.Point(10800, 21600),
				new global::System.Drawing.Point(21600, 10800)
			};
		}

		internal ShapeProgram(global::System.Drawing.Point[] points, ushort[] indices, global::App.Geometry.Guides.GeometryGuide[] elements, int[] flags, global::App.Geometry.Points.PointPair[] bounds, int width, int height, int reserved1, int reserved2, global::System.Drawing.Point[] anchors)
			: this(points, indices, elements, flags, bounds, width, height, reserved1, reserved2, anchors, null)
		{
		}

		internal ShapeProgram(global::System.Drawing.Point[] points, ushort[] indices, global::App.Geometry.Guides.GeometryGuide[] elements, int[] flags, global::App.Geometry.Points.PointPair[] bounds, int width, int height, int reserved1, int reserved2, global::System.Drawing.Point[] anchors, global::ConnectionSiteDirections.Annotation[] annotations)
		{
			this.Points = points;
			this.Indices = indices;
			this.Elements = elements;
			this.Flags = flags;
			// Stores the shared static array itself, not a copy, so all programs built with null
			// bounds share it.
			if (bounds == null)
			{
				bounds = global::App.Geometry.ShapeProgram.DefaultBounds;
			}
			this.Bounds = bounds;
			this.Width = width;
			this.Height = height;
			if (anchors != null)
			{
				this.Anchors = anchors;
			}
			else
			{
				this.Anchors = global::App.Geometry.ShapeProgram.DefaultAnchors;
			}
			this.Annotations = annotations;
		}

		/// <summary>
		/// Computes the value of element index, recursing into other elements as its arguments
		/// require. The adjustments array supplies the values for argument codes 327..336. Bits are
		/// ORed into usedEdges as edges are read: 1 for code 320, 4 for 321, 2 for 322 and 8 for
		/// 323. Existing bits are never cleared, so one byte can collect edges across many calls.
		/// </summary>
		internal float Evaluate(short index, int[] adjustments, ref byte usedEdges)
		{
			if (this.Elements == null)
			{
				throw new global::System.ApplicationException(global::Resources2.FeatureFlags.IUuZohKNx(0x6626));
			}
			int operation = this.Elements[(int)index].operation;
			// Integer copies of the arguments, read as codes; values below starts with the same
			// arguments as literals.
			int[] argumentCodes = new int[3]
			{
				(int)this.Elements[(int)index].arg1,
				(int)this.Elements[(int)index].arg2,
				(int)this.Elements[(int)index].arg3
			};
			double[] values = new double[3]
			{
				this.Elements[(int)index].arg1,
				this.Elements[(int)index].arg2,
				this.Elements[(int)index].arg3
			};
			for (int i = 0; i < 3; i++)
			{
				// Bit 13 + i of the operation (8192, 16384, 32768) marks argument i as a code.
				// With the bit clear, the literal in values is used unchanged.
				if ((operation & (8192 << i)) != 0)
				{
					// When code bit 0x400 is set, the low byte names another element. For example,
					// 0x405 evaluates element 5 and uses its result.
					if ((argumentCodes[i] & 0x400) != 0)
					{
						values[i] = Evaluate((short)(argumentCodes[i] & 0xFF), adjustments, ref usedEdges);
						continue;
					}
					switch (argumentCodes[i])
					{
					// Codes 320 and 321 both give 0 but set different edge bits, so a caller can
					// tell which edge was referenced.
					case 320:
						values[i] = 0.0;
						usedEdges = (byte)(usedEdges | 1);
						break;
					case 321:
						values[i] = 0.0;
						usedEdges = (byte)(usedEdges | 4);
						break;
					case 322:
						values[i] = this.Width;
						usedEdges = (byte)(usedEdges | 2);
						break;
					case 323:
						values[i] = this.Height;
						usedEdges = (byte)(usedEdges | 8);
						break;
					// Any code not listed here, including 324 to 326, resolves to 0.
					default:
						values[i] = 0.0;
						break;
					case 327:
					case 328:
					case 329:
					case 330:
					case 331:
					case 332:
					case 333:
					case 334:
					case 335:
					case 336:
					{
						// An out-of-range index is swallowed, so values[i] keeps the raw code.
						// With a two-entry array, code 330 yields 330.
						try
						{
							values[i] = adjustments[argumentCodes[i] - 327];
						}
						catch (global::System.IndexOutOfRangeException)
						{
						}
						break;
					}
					}
				}
			}
			switch (operation & 0xFF)
			{
			// When c is 0, the result is sqrt(a²+b²), so (3,4,0) gives 5. Otherwise it is
			// sqrt(c²−a²), using b in place of a when a is 0.
			case 128:
				if (values[2] == 0.0)
				{
					values[0] = global::System.Math.Sqrt(values[0] * values[0] + values[1] * values[1]);
				}
				else
				{
					if (values[0] == 0.0)
					{
						values[0] = values[1];
					}
					values[0] = global::System.Math.Sqrt(values[2] * values[2] - values[0] * values[0]);
				}
				break;
			case 129:
				// Multiplies c by π/1800, so 900 becomes π/2.
				values[2] *= 0.0017453292519943296;
				// This gives the x of point (a,b) rotated about (10800,10800). With c = 900 it
				// returns b.
				values[0] = (double)global::App.Geometry.ShapeProgram.Center[0] + global::System.Math.Cos(values[2]) * (values[0] - (double)global::App.Geometry.ShapeProgram.Center[0]) + global::System.Math.Sin(values[2]) * (values[1] - (double)global::App.Geometry.ShapeProgram.Center[0]);
				break;
			case 130:
				values[2] *= 0.0017453292519943296;
				// This gives the matching y of the same rotation as case 129.
				values[0] = (double)global::App.Geometry.ShapeProgram.Center[0] - global::System.Math.Sin(values[2]) * (values[0] - (double)global::App.Geometry.ShapeProgram.Center[0]) + global::System.Math.Cos(values[2]) * (values[1] - (double)global::App.Geometry.ShapeProgram.Center[0]);
				break;
			case 0:
				// Computes a + b − c, for example 100 + 50 − 30 = 120.
				values[0] += values[1] - values[2];
				break;
			case 1:
				// A zero b skips the multiply and a zero c skips the divide, so (10,0,0) returns
				// 10 instead of 0 or infinity.
				if (values[1] != 0.0)
				{
					values[0] *= values[1];
				}
				if (values[2] != 0.0)
				{
					values[0] /= values[2];
				}
				break;
			case 2:
				values[0] = (values[0] + values[1]) / 2.0;
				break;
			case 3:
				values[0] = global::System.Math.Abs(values[0]);
				break;
			case 4:
				if (values[0] > values[1])
				{
					values[0] = values[1];
				}
				break;
			case 5:
				if (values[0] < values[1])
				{
					values[0] = values[1];
				}
				break;
			case 6:
				// Selects b when a is positive and c otherwise; zero counts as not positive.
				if (values[0] > 0.0)
				{
					values[0] = values[1];
				}
				else
				{
					values[0] = values[2];
				}
				break;
			case 7:
				values[0] = global::System.Math.Sqrt(values[0] * values[0] + values[1] * values[1] + values[2] * values[2]);
				break;
			case 8:
				// Scales the angle by 65536. Input (0,1) gives 90 × 65536 = 5898240.
				values[0] = global::Angles.AngleMath.RadiansToDegrees(global::System.Math.Atan2(values[1], values[0])) * 65536.0;
				break;
			case 9:
				// The division by 65536 undoes the scaling used in case 8.
				values[0] *= global::System.Math.Sin(global::Angles.AngleMath.DegreesToRadians(values[1]) / 65536.0);
				break;
			case 10:
				values[0] *= global::System.Math.Cos(global::Angles.AngleMath.DegreesToRadians(values[1]) / 65536.0);
				break;
			case 11:
				values[0] *= global::System.Math.Cos(global::System.Math.Atan2(values[2], values[1]));
				break;
			case 12:
				values[0] *= global::System.Math.Sin(global::System.Math.Atan2(values[2], values[1]));
				break;
			case 13:
				values[0] = global::System.Math.Sqrt(values[0]);
				break;
			case 14:
				values[0] += (values[1] - values[2]) * 65536.0;
				break;
			case 15:
				// A zero b leaves a unchanged; otherwise the result is c·sqrt(1 − (a/b)²).
				if (values[1] != 0.0)
				{
					values[0] /= values[1];
					values[0] = values[2] * global::System.Math.Sqrt(1.0 - values[0] * values[0]);
				}
				break;
			case 16:
				// b goes straight into Math.Tan, so it is read as radians with no scaling.
				values[0] *= global::System.Math.Tan(values[1]);
				break;
			}
			// Any operation not listed here returns a unchanged, after its arguments have been
			// resolved.
			return (float)values[0];
		}
	}
}
