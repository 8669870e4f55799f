/*
 * Turns a list of path commands into a GraphicsPath. Each command reads its entries from
 * Coordinates in order, gets a value for each from the builder, scales it to the target size and
 * adds the offset. A current point links each segment to the end of the one before it.
 */
using System;
namespace PathOutline
{
	using PathCommands;
	internal class PathProgram
	{
		/// <summary>
		/// Read in order: MoveTo and LineTo take two entries, ArcTo and QuadBezierTo four,
		/// CubicBezierTo six, Close none.
		/// </summary>
		internal long[] Coordinates;
		internal PathPointType[] Commands;
		internal long ScaleX;
		internal long ScaleY;
		internal PathFillModes.PathFillKind Origin;
		internal bool MirrorX;
		internal bool MirrorY;
		/// <summary>
		/// The defaults set first are overwritten by the arguments below.
		/// </summary>
		internal PathProgram(PathPointType[] commands, long[] coordinates, long scaleX, long scaleY, PathFillModes.PathFillKind origin, bool mirrorX, bool mirrorY)
		{
			this.Origin = PathFillModes.PathFillKind.Arc;
			this.MirrorX = true;
			this.MirrorY = true;
			this.ScaleX = scaleX;
			this.ScaleY = scaleY;
			this.Commands = commands;
			this.Coordinates = coordinates;
			this.Origin = origin;
			this.MirrorX = mirrorX;
			this.MirrorY = mirrorY;
		}
		public System.Drawing.Drawing2D.GraphicsPath BuildPath(Glyphs.PathBuilder builder, double[] values, PathGuideStates.GuideState[] metrics, float offsetX, float offsetY, float width, float height, out bool closed)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			int index = 0;
			float currentX = 0f;
			float currentY = 0f;
			long scaleX = this.EffectiveScaleX();
			long scaleY = this.EffectiveScaleY();
			float factorX = 1f;
			float factorY = 1f;
			// Width 200 over ScaleX 400 gives a factor of 0.5; without a positive scale the factor
			// stays 1.
			if (this.ScaleX > 0L)
			{
				factorX = width / scaleX;
			}
			if (this.ScaleY > 0L)
			{
				factorY = height / scaleY;
			}
			closed = false;
			foreach (PathPointType command in this.Commands)
			{
				switch (command)
				{
				// Any Close sets closed, which otherwise stays false.
				case PathPointType.Close:
					path.CloseFigure();
					closed = true;
					break;
				// Only moves the current point; no segment is added.
				case PathPointType.MoveTo:
					path.StartFigure();
					currentX = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					currentY = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					break;
				case PathPointType.LineTo:
				{
					float x = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float y = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					path.AddLine(currentX, currentY, x, y);
					currentX = x;
					currentY = y;
					break;
				}
				case PathPointType.ArcTo:
				{
					// Radii are lengths, so they are scaled but not offset.
					float radiusX = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX;
					float radiusY = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY;
					float startAngle = builder.EvaluateDuration(values, metrics, this.Coordinates[index++]);
					float sweepAngle = builder.EvaluateDuration(values, metrics, this.Coordinates[index++]);
					// Near-zero arcs are skipped, though their four entries have already been
					// consumed.
					if (Math.Abs(radiusX) + Math.Abs(radiusY) < 0.005)
					{
						break;
					}
					double startRadians = startAngle / 180f * Math.PI;
					// When the factors differ by more than about 0.01%, both angles are remapped
					// to their direction on the stretched ellipse.
					if (factorX / factorY < 0.9999 || factorX / factorY > 1.0001)
					{
						double endRadians = (startAngle + sweepAngle) / 180f * Math.PI;
						startRadians = Math.Atan2(Math.Sin(startRadians) * factorY, Math.Cos(startRadians) * factorX);
						startAngle = (float)(startRadians * 180.0 / Math.PI);
						endRadians = Math.Atan2(Math.Sin(endRadians) * factorY, Math.Cos(endRadians) * factorX);
						float sweep = (float)(endRadians * 180.0 / Math.PI) - startAngle;
						// The remapped sweep keeps the requested sign: a requested 90 that comes
						// out as -270 becomes 90.
						if (sweepAngle < 0f && sweep > 0f)
						{
							sweepAngle = sweep - 360f;
						}
						else if (sweepAngle > 0f && sweep < 0f)
						{
							sweepAngle = sweep + 360f;
						}
						else
						{
							sweepAngle = sweep;
						}
					}
					double cos = Math.Cos(startRadians);
					double sin = Math.Sin(startRadians);
					// Ellipse radius at the start angle, 1/sqrt(cos²/rx² + sin²/ry²); rx 20 and ry
					// 10 at angle 0 give 20.
					double radius = Math.Sqrt(1.0 / ((cos == 0.0 ? 0.0 : cos * cos / radiusX / radiusX) + (sin == 0.0 ? 0.0 : sin * sin / radiusY / radiusY)));
					// Places the centre so the arc starts at the current point: from (100, 50) at
					// angle 0 with radius 20 the centre is (80, 50).
					float centerX = (float)(currentX - cos * radius);
					float centerY = (float)(currentY - sin * radius);
					path.AddArc(centerX - radiusX, centerY - radiusY, radiusX * 2f, radiusY * 2f, startAngle, sweepAngle);
					// The current point becomes the arc's last point, or the origin if the path
					// has fewer than two points.
					if (path.PointCount < 2)
					{
						currentX = currentY = 0f;
					}
					else
					{
						System.Drawing.PointF last = path.PathPoints[path.PointCount - 1];
						currentX = last.X;
						currentY = last.Y;
					}
					break;
				}
				case PathPointType.QuadBezierTo:
				{
					float controlX = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float controlY = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					float endX = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float endY = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					// Converts the quadratic to a cubic whose controls sit two thirds of the way
					// toward the quadratic control: (0,0) via (3,0) to (3,3) gives (2,0) and
					// (3,1).
					path.AddBezier(currentX, currentY, currentX + (controlX - currentX) * 2f / 3f, currentY + (controlY - currentY) * 2f / 3f, endX + (controlX - endX) * 2f / 3f, endY + (controlY - endY) * 2f / 3f, endX, endY);
					currentX = endX;
					currentY = endY;
					break;
				}
				case PathPointType.CubicBezierTo:
				{
					float control1X = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float control1Y = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					float control2X = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float control2Y = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					float endX = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorX + offsetX;
					float endY = builder.EvaluateScalar(values, metrics, this.Coordinates[index++]) * factorY + offsetY;
					path.AddBezier(currentX, currentY, control1X, control1Y, control2X, control2Y, endX, endY);
					currentX = endX;
					currentY = endY;
					break;
				}
				}
			}
			return path;
		}
		/// <summary>
		/// Returns ScaleX, or 1 when it is zero or negative; EffectiveScaleY does the same for
		/// ScaleY.
		/// </summary>
		internal long EffectiveScaleX()
		{
			long result;
			if (this.ScaleX <= 0L)
			{
				result = 1L;
			}
			else
			{
				result = this.ScaleX;
			}
			return result;
		}
		internal long EffectiveScaleY()
		{
			long result;
			if (this.ScaleY <= 0L)
			{
				result = 1L;
			}
			else
			{
				result = this.ScaleY;
			}
			return result;
		}
	}
}
