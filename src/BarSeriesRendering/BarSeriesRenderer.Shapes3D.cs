using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using ChartDataPoints;

namespace BarSeriesRendering
{
	internal partial struct BarSeriesRenderer
	{
		/// <summary>
		/// Draws one box bar from eight projected corners. Points 0-3 are the front outline and 4-7
		/// the same corners shifted by depth, so corner k joins corner k+4. All edges are stroked
		/// first, then the visible side faces and the end cap are filled over them. The pen created
		/// here is disposed at the end.
		/// </summary>
		internal static void DrawPrism(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, DataPoint dataPoint, PointF[] points, float depth)
		{
			// When this flag is on, nothing is drawn.
			bool skip = Resources2.FeatureFlags.IsEnabled(10792);
			if (skip) return;
			DataPointFormatting.DataPointFormat diffuse = dataPoint.GetFillFormat();
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddPolygon(points);
			Pen pen = dataPoint.GetBorderFormat().CreatePen(graphicsPath);
			context.DrawLine(pen, points[0], points[1]);
			context.DrawLine(pen, points[1], points[2]);
			context.DrawLine(pen, points[2], points[3]);
			context.DrawLine(pen, points[0], points[3]);
			// The back outline and the four connecting edges exist only when the bar has depth.
			// With zero depth, points 4-7 are never read.
			if (depth != 0f)
			{
				context.DrawLine(pen, points[4], points[5]);
				context.DrawLine(pen, points[5], points[6]);
				context.DrawLine(pen, points[6], points[7]);
				context.DrawLine(pen, points[4], points[7]);
				context.DrawLine(pen, points[0], points[4]);
				context.DrawLine(pen, points[1], points[5]);
				context.DrawLine(pen, points[2], points[6]);
				context.DrawLine(pen, points[3], points[7]);
			}
			if (depth != 0f)
			{
				// The rotation range picks which two side faces show. The first face gets the
				// plain brush and the second gets half shade (0.5). A rotation of 45 or less, or
				// exactly 360, uses the default pair in the else branch. A value above 360 matches
				// no range and fills no side face.
				if (chartArea.Rotation > 45 && chartArea.Rotation != 360)
				{
					if (chartArea.Rotation > 45 && chartArea.Rotation <= 90)
					{
						GraphicsPath graphicsPath2 = new GraphicsPath();
						graphicsPath2.AddPolygon(new PointF[]
						{
							points[1],
							points[2],
							points[6],
							points[5]
						});
						Brush brush2 = diffuse.CreateBrush(graphicsPath2);

						GraphicsPath graphicsPath3;

						// With a transparent border, a line in the face's own brush is drawn along
						// the shared edge so the two filled faces meet without a visible seam. A
						// visible border covers that edge instead.
						if (pen.Color.A == 0)
						{
							using (Pen pen2 = new Pen(brush2))
							{
								context.DrawLine(pen2, points[1].X, points[1].Y, points[5].X, points[5].Y);
							}
						}
						context.FillPath(brush2, graphicsPath2);
						brush2.Dispose();
						graphicsPath3 = new GraphicsPath();
						graphicsPath3.AddPolygon(new PointF[]
						{
							points[0],
							points[1],
							points[5],
							points[4]
						});
						Brush brush3 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
						context.FillPath(brush3, graphicsPath3);
						brush3.Dispose();
						// Face outlines are redrawn after both fills because the fills paint over
						// the edges stroked earlier.
						if (pen.Color.A != 0)
						{
							context.DrawPath(pen, graphicsPath2);
							context.DrawPath(pen, graphicsPath3);
						}
					}
					else
					{
						if (chartArea.Rotation > 90 && chartArea.Rotation <= 135)
						{
							GraphicsPath graphicsPath2 = new GraphicsPath();
							graphicsPath2.AddPolygon(new PointF[]
							{
							points[1],
							points[2],
							points[6],
							points[5]
							});
							Brush brush4 = diffuse.CreateBrush(graphicsPath2);
							if (pen.Color.A == 0)
							{
								using (Pen pen3 = new Pen(brush4))
								{
									context.DrawLine(pen3, points[2].X, points[2].Y, points[6].X, points[6].Y);
								}
							}
							context.FillPath(brush4, graphicsPath2);
							brush4.Dispose();
							GraphicsPath graphicsPath3 = new GraphicsPath();
							graphicsPath3.AddPolygon(new PointF[]
							{
							points[2],
							points[3],
							points[7],
							points[6]
							});
							Brush brush5 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
							context.FillPath(brush5, graphicsPath3);
							brush5.Dispose();
							if (pen.Color.A != 0)
							{
								context.DrawPath(pen, graphicsPath2);
								context.DrawPath(pen, graphicsPath3);
							}
						}
						else
						{
							if (chartArea.Rotation > 135 && chartArea.Rotation <= 180)
							{
								GraphicsPath graphicsPath2 = new GraphicsPath();
								graphicsPath2.AddPolygon(new PointF[]
								{
								points[2],
								points[3],
								points[7],
								points[6]
								});
								Brush brush6 = diffuse.CreateBrush(graphicsPath2);
								if (pen.Color.A == 0)
								{
									using (Pen pen4 = new Pen(brush6))
									{
										context.DrawLine(pen4, points[2].X, points[2].Y, points[6].X, points[6].Y);
									}
								}
								context.FillPath(brush6, graphicsPath2);
								brush6.Dispose();
								GraphicsPath graphicsPath3 = new GraphicsPath();
								graphicsPath3.AddPolygon(new PointF[]
								{
								points[1],
								points[2],
								points[6],
								points[5]
								});
								Brush brush7 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
								context.FillPath(brush7, graphicsPath3);
								brush7.Dispose();
								if (pen.Color.A != 0)
								{
									context.DrawPath(pen, graphicsPath2);
									context.DrawPath(pen, graphicsPath3);
								}
							}
							else
							{
								if (chartArea.Rotation > 180 && chartArea.Rotation <= 225)
								{
									GraphicsPath graphicsPath2 = new GraphicsPath();
									graphicsPath2.AddPolygon(new PointF[]
									{
									points[2],
									points[3],
									points[7],
									points[6]
									});
									Brush brush8 = diffuse.CreateBrush(graphicsPath2);
									if (pen.Color.A == 0)
									{
										using (Pen pen5 = new Pen(brush8))
										{
											context.DrawLine(pen5, points[3].X, points[3].Y, points[7].X, points[7].Y);
										}
									}
									context.FillPath(brush8, graphicsPath2);
									brush8.Dispose();
									GraphicsPath graphicsPath3 = new GraphicsPath();
									graphicsPath3.AddPolygon(new PointF[]
									{
									points[3],
									points[0],
									points[4],
									points[7]
									});
									Brush brush9 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
									context.FillPath(brush9, graphicsPath3);
									brush9.Dispose();
									if (pen.Color.A != 0)
									{
										context.DrawPath(pen, graphicsPath2);
										context.DrawPath(pen, graphicsPath3);
									}
								}
								else
								{
									if (chartArea.Rotation > 225 && chartArea.Rotation <= 270)
									{
										GraphicsPath graphicsPath2 = new GraphicsPath();
										graphicsPath2.AddPolygon(new PointF[]
										{
										points[3],
										points[0],
										points[4],
										points[7]
										});
										Brush brush10 = diffuse.CreateBrush(graphicsPath2);
										if (pen.Color.A == 0)
										{
											using (Pen pen6 = new Pen(brush10))
											{
												context.DrawLine(pen6, points[3].X, points[3].Y, points[7].X, points[7].Y);
											}
										}
										context.FillPath(brush10, graphicsPath2);
										brush10.Dispose();
										GraphicsPath graphicsPath3 = new GraphicsPath();
										graphicsPath3.AddPolygon(new PointF[]
										{
										points[2],
										points[3],
										points[7],
										points[6]
										});
										Brush brush11 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
										context.FillPath(brush11, graphicsPath3);
										brush11.Dispose();
										if (pen.Color.A != 0)
										{
											context.DrawPath(pen, graphicsPath2);
											context.DrawPath(pen, graphicsPath3);
										}
									}
									else
									{
										if (chartArea.Rotation > 270 && chartArea.Rotation <= 315)
										{
											GraphicsPath graphicsPath2 = new GraphicsPath();
											graphicsPath2.AddPolygon(new PointF[]
											{
											points[3],
											points[0],
											points[4],
											points[7]
											});
											Brush brush12 = diffuse.CreateBrush(graphicsPath2);
											if (pen.Color.A == 0)
											{
												using (Pen pen7 = new Pen(brush12))
												{
													context.DrawLine(pen7, points[0].X, points[0].Y, points[4].X, points[4].Y);
												}
											}
											context.FillPath(brush12, graphicsPath2);
											brush12.Dispose();
											GraphicsPath graphicsPath3 = new GraphicsPath();
											graphicsPath3.AddPolygon(new PointF[]
											{
											points[0],
											points[1],
											points[5],
											points[4]
											});
											Brush brush13 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
											context.FillPath(brush13, graphicsPath3);
											brush13.Dispose();
											if (pen.Color.A != 0)
											{
												context.DrawPath(pen, graphicsPath2);
												context.DrawPath(pen, graphicsPath3);
											}
										}
										else
										{
											if (chartArea.Rotation > 315)
											{
												if (chartArea.Rotation < 360)
												{
													GraphicsPath graphicsPath2 = new GraphicsPath();
													graphicsPath2.AddPolygon(new PointF[]
													{
													points[0],
													points[1],
													points[5],
													points[4]
													});
													Brush brush14 = diffuse.CreateBrush(graphicsPath2);
													if (pen.Color.A == 0)
													{
														using (Pen pen8 = new Pen(brush14))
														{
															context.DrawLine(pen8, points[0].X, points[0].Y, points[4].X, points[4].Y);
														}
													}
													context.FillPath(brush14, graphicsPath2);
													brush14.Dispose();
													GraphicsPath graphicsPath3 = new GraphicsPath();
													graphicsPath3.AddPolygon(new PointF[]
													{
													points[3],
													points[0],
													points[4],
													points[7]
													});
													Brush brush15 = diffuse.CreateBrushForPath(graphicsPath3, 0.5f);
													context.FillPath(brush15, graphicsPath3);
													brush15.Dispose();
													if (pen.Color.A != 0)
													{
														context.DrawPath(pen, graphicsPath2);
														context.DrawPath(pen, graphicsPath3);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// This default pair is faces 0-1-5-4 and 1-2-6-5, with the darker brush on the
					// second.
					GraphicsPath graphicsPath4 = new GraphicsPath();
					graphicsPath4.AddPolygon(new PointF[]
					{
						points[0],
						points[1],
						points[5],
						points[4]
					});
					Brush brush16 = diffuse.CreateBrush(graphicsPath4);
					if (pen.Color.A == 0)
					{
						using (Pen pen9 = new Pen(brush16))
						{
							context.DrawLine(pen9, points[1].X, points[1].Y, points[5].X, points[5].Y);
						}
					}
					context.FillPath(brush16, graphicsPath4);
					brush16.Dispose();
					GraphicsPath graphicsPath5 = new GraphicsPath();
					graphicsPath5.AddPolygon(new PointF[]
					{
						points[1],
						points[2],
						points[6],
						points[5]
					});
					Brush brush17 = diffuse.CreateBrushForPath(graphicsPath5, 0.5f);
					context.FillPath(brush17, graphicsPath5);
					brush17.Dispose();
					if (pen.Color.A != 0)
					{
						context.DrawPath(pen, graphicsPath4);
						context.DrawPath(pen, graphicsPath5);
					}
				}
				// The end cap shows only when the elevation is not zero. Positive elevation fills
				// at 2/3 shade and negative at 1/3. The sign of depth decides whether the front
				// (0-3) or the shifted (4-7) quad is the visible end. At zero elevation no cap is
				// drawn.
				if (chartArea.Elevation > 0)
				{
					if (depth <= 0f)
					{
						GraphicsPath graphicsPath6 = new GraphicsPath();
						graphicsPath6.AddPolygon(new PointF[]
						{
							points[4],
							points[5],
							points[6],
							points[7]
						});
						diffuse.FillPath(graphicsPath6, 0.6666667f);
						dataPoint.GetBorderFormat().DrawOutline(graphicsPath6);
					}
					else
					{
						GraphicsPath graphicsPath7 = new GraphicsPath();
						graphicsPath7.AddPolygon(new PointF[]
						{
							points[0],
							points[1],
							points[2],
							points[3]
						});
						diffuse.FillPath(graphicsPath7, 0.6666667f);
						dataPoint.GetBorderFormat().DrawOutline(graphicsPath7);
					}
				}
				else
				{
					if (chartArea.Elevation < 0)
					{
						if (depth <= 0f)
						{
							GraphicsPath graphicsPath8 = new GraphicsPath();
							graphicsPath8.AddPolygon(new PointF[]
							{
								points[0],
								points[1],
								points[2],
								points[3]
							});
							diffuse.FillPath(graphicsPath8, 0.33333334f);
							dataPoint.GetBorderFormat().DrawOutline(graphicsPath8);
						}
						else
						{
							GraphicsPath graphicsPath9 = new GraphicsPath();
							graphicsPath9.AddPolygon(new PointF[]
							{
								points[4],
								points[5],
								points[6],
								points[7]
							});
							diffuse.FillPath(graphicsPath9, 0.33333334f);
							dataPoint.GetBorderFormat().DrawOutline(graphicsPath9);
						}
					}
				}
			}
			else
			{
				// A flat bar fills only its front quad. Zero elevation falls to the 1/3 shade
				// along with negative elevation.
				GraphicsPath graphicsPath10 = new GraphicsPath();
				graphicsPath10.AddPolygon(new PointF[]
				{
					points[0],
					points[1],
					points[2],
					points[3]
				});
				if (chartArea.Elevation > 0)
				{
					diffuse.FillPath(graphicsPath10, 0.6666667f);
				}
				else
				{
					diffuse.FillPath(graphicsPath10, 0.33333334f);
				}
				dataPoint.GetBorderFormat().DrawOutline(graphicsPath10);
			}
			// Owned by this method, so it is released here after every drawing path has used it.
			if (pen != null)
			{
				pen.Dispose();
			}
		}

		/// <summary>
		/// Builds the outline of both cylinder ends as projected points keyed by whole degrees 0 to
		/// 360, then hands them to DrawPieSurface. Each end is sampled once per degree over half a
		/// turn and mirrored: key i and key 360-i share a height. Back points are the front ones
		/// scaled by backScale instead of frontScale and moved down by depth.
		/// </summary>
		private static void DrawCylinder(RenderTargets.RenderContext context, DataPoint dataPoint, ChartRenderModels.ChartModel chartArea, float top, float height, float radius, float position, float depth, float backScale, float frontScale)
		{
			bool skip = Resources2.FeatureFlags.IsEnabled(10796);
			if (skip) return;
			float centerY = chartArea.GetPlotArea().GetCenterY();
			Hashtable hashtable = new Hashtable();
			Hashtable hashtable2 = new Hashtable();
			float middle = top + height / 2f;
			// i runs 0..180 inclusive. At i = 180 both keys are 180, and at i = 0 the keys are 0
			// and 360, so each table ends with 361 entries. The ContainsKey checks stop the
			// duplicate 180 from throwing.
			for (int i = 0; i <= 180; i++)
			{
				double angle = (double)i * 3.1415926535897931 / 180.0;
				// Half width follows sin and vertical offset follows cos. At i = 90 the width is
				// the full radius and y is the middle. At i = 0 and 180 the width is zero and y is
				// at the extremes.
				float halfWidth = (float)((double)radius * Math.Sin(angle));
				float y = (float)(middle + height * frontScale / 2f * Math.Cos(angle));
				if (y <= centerY)
				{
					// The distance passed on is twice the gap to the plot centre line. The last
					// argument (0-3) picks a quadrant by which side of that line y falls and which
					// mirrored half the key belongs to.
					float distance = 2f * (centerY - y);
					if (!hashtable.ContainsKey(360 - i))
					{
						hashtable.Add(360 - i, ProjectPoint(chartArea, position, distance, halfWidth * frontScale, 0));
					}
					if (!hashtable.ContainsKey(i))
					{
						hashtable.Add(i, ProjectPoint(chartArea, position, distance, halfWidth * frontScale, 3));
					}
				}
				else
				{
					float distance2 = 2f * (y - centerY);
					if (!hashtable.ContainsKey(360 - i))
					{
						hashtable.Add(360 - i, ProjectPoint(chartArea, position, distance2, halfWidth * frontScale, 1));
					}
					if (!hashtable.ContainsKey(i))
					{
						hashtable.Add(i, ProjectPoint(chartArea, position, distance2, halfWidth * frontScale, 2));
					}
				}
				y = (float)(middle + height * backScale / 2f * Math.Cos(angle));
				if (y <= centerY)
				{
					float distance3 = 2f * (centerY - y);
					if (!hashtable2.ContainsKey(360 - i))
					{
						PointF pointF = ProjectPoint(chartArea, position, distance3, halfWidth * backScale, 0);
						// Depth is added after projection, so the back end is offset in screen Y
						// only.
						pointF.Y += depth;
						hashtable2.Add(360 - i, pointF);
					}
					if (!hashtable2.ContainsKey(i))
					{
						PointF pointF2 = ProjectPoint(chartArea, position, distance3, halfWidth * backScale, 3);
						pointF2.Y += depth;
						hashtable2.Add(i, pointF2);
					}
				}
				else
				{
					float distance4 = 2f * (y - centerY);
					if (!hashtable2.ContainsKey(360 - i))
					{
						PointF pointF3 = ProjectPoint(chartArea, position, distance4, halfWidth * backScale, 1);
						pointF3.Y += depth;
						hashtable2.Add(360 - i, pointF3);
					}
					if (!hashtable2.ContainsKey(i))
					{
						PointF pointF4 = ProjectPoint(chartArea, position, distance4, halfWidth * backScale, 2);
						pointF4.Y += depth;
						hashtable2.Add(i, pointF4);
					}
				}
			}
			DrawPieSurface(context, dataPoint, hashtable, hashtable2, depth);
		}

		/// <summary>
		/// A point of a cylinder's end ellipse: distance is twice the gap between the point and the
		/// plot's centre line and halfWidth its offset from the bar's position; the quadrant says
		/// on which side of each it lies (0: above and before, 1: below and before, 2: below and
		/// after, 3: above and after the position).
		/// </summary>
		private static PointF ProjectPoint(ChartRenderModels.ChartModel chartArea, float position, float distance, float halfWidth, int quadrant)
		{
			float centerY = chartArea.GetPlotArea().GetCenterY();
			float x = quadrant == 0 || quadrant == 1 ? position - halfWidth : position + halfWidth;
			float y = quadrant == 0 || quadrant == 3 ? centerY - distance / 2f : centerY + distance / 2f;
			return new PointF(x, y);
		}

		/// <summary>
		/// Fills the cylinder side as shaded strips, then the visible end cap and its outlines.
		/// frontPoints and backPoints must hold every key 0..360, as DrawCylinder builds them, or
		/// the casts and array copy fail.
		/// </summary>
		private static void DrawPieSurface(RenderTargets.RenderContext context, DataPoint dataPoint, Hashtable frontPoints, Hashtable backPoints, float depth)
		{
			bool enabled = Resources2.FeatureFlags.IsEnabled(10800);
			if (enabled)
			{
				// The result of this call is discarded.
				dataPoint.GetFillFormat().GetFillKind();
				ChartRenderModels.ChartModel chartArea = dataPoint.GetChartArea();
				DataPointFormatting.DataPointFormat fill = dataPoint.GetFillFormat();
				int rotation = chartArea.Rotation;
				PointF pointF;
				PointF pointF2;
				int rightIndex;
				int leftIndex;
				// The leftmost and rightmost projected points are the silhouette edges. They bound
				// the side band and anchor the straight side lines drawn last.
				FindExtremePoints(frontPoints, out pointF, out pointF2, out rightIndex, out leftIndex);
				PointF pointF3;
				PointF pointF4;
				int backRightIndex;
				int backLeftIndex;
				FindExtremePoints(backPoints, out pointF3, out pointF4, out backRightIndex, out backLeftIndex);
				if (depth != 0f)
				{
					int startAngle = 180;
					int endAngle = 360;
					float shade = 0.5f;
					float step = 7.5f;
					// The band spans half a turn from 180 + rotation to 360 + rotation. Keys wrap
					// with % 360 and are truncated to whole degrees.
					float angle = (float)(startAngle + rotation);
					while (angle <= (float)(endAngle + rotation))
					{
						int index = (int)(angle % 360f);
						PointF pointF5 = (PointF)frontPoints[index];
						PointF pointF6 = (PointF)backPoints[index];
						// The first strip starts exactly at the silhouette point rather than at a
						// sampled degree.
						if (angle == (float)(startAngle + rotation))
						{
							pointF5 = pointF2;
							pointF6 = pointF4;
						}
						float sweep = step;
						// At these offsets the strip is doubled to 15 degrees. Some offsets apply
						// only in certain rotation ranges. Offsets are measured from 180, so they
						// still include the rotation.
						if ((angle - (float)startAngle == 45f && rotation <= 30) || (angle - (float)startAngle == 135f && rotation > 30) || angle - (float)startAngle == 90f || angle - (float)startAngle == 180f || (angle - (float)startAngle == 225f && rotation > 120) || angle - (float)startAngle == 270f || (angle - (float)startAngle == 315f && rotation > 210) || angle - (float)startAngle == 360f || (angle - (float)startAngle == 405f && rotation > 300) || angle - (float)startAngle == 450f)
						{
							sweep = 2f * step;
						}
						if (angle == (float)(startAngle + rotation))
						{
							// The first strip is shortened so later strips land on the 7.5-degree
							// grid. For example, rotation 10 gives 7.5 - 2.5 = 5, so the strips
							// start at 190 and then 195.
							sweep = step - rotation % step;
						}
						int nextIndex = angle + sweep > (float)(endAngle + rotation) ? (endAngle + rotation) % 360 : (int)((angle + sweep) % 360f);
						PointF pointF7 = (PointF)frontPoints[nextIndex];
						PointF pointF8 = (PointF)backPoints[nextIndex];
						// The final strip is clipped to end on the opposite silhouette point.
						if (angle + sweep >= (float)endAngle + (float)rotation)
						{
							pointF7 = pointF;
							pointF8 = pointF3;
						}
						GraphicsPath graphicsPath = new GraphicsPath();
						graphicsPath.AddLine(pointF5, pointF7);
						graphicsPath.AddLine(pointF7, pointF8);
						graphicsPath.AddLine(pointF8, pointF6);
						graphicsPath.AddLine(pointF6, pointF5);
						// Shade rises linearly to a peak and then falls, with the peak position
						// moving with the rotation range. For rotation 0-30: offset 0 gives 0.75,
						// and offset 45 gives 1.125 - 0.125 = 1.0. Rotation outside 0..360 keeps
						// the previous strip's shade.
						if (rotation >= 0 && rotation <= 30)
						{
							if (angle - (float)startAngle < 45f)
							{
								shade = 0.75f + 0.5f * ((angle - (float)startAngle) / 90f);
							}
							else
							{
								shade = 1.125f - 0.5f * ((angle - (float)startAngle) / 180f);
							}
						}
						else
						{
							if (rotation > 30 && rotation <= 120)
							{
								if (angle - (float)startAngle < 135f)
								{
									shade = 0.625f + 0.5f * ((angle - (float)startAngle) / 180f);
								}
								else
								{
									shade = 1.375f - 0.5f * ((angle - (float)startAngle) / 180f);
								}
							}
							else
							{
								if (rotation > 120 && rotation <= 210)
								{
									if (angle - (float)startAngle < 225f)
									{
										shade = 0.625f + 0.5f * ((angle - (float)startAngle - 90f) / 180f);
									}
									else
									{
										shade = 1.375f - 0.5f * ((angle - (float)startAngle - 90f) / 180f);
									}
								}
								else
								{
									if (rotation > 210 && rotation <= 300)
									{
										if (angle - (float)startAngle < 315f)
										{
											shade = 0.625f + 0.5f * ((angle - (float)startAngle - 180f) / 180f);
										}
										else
										{
											shade = 1.375f - 0.5f * ((angle - (float)startAngle - 180f) / 180f);
										}
									}
									else
									{
										if (rotation > 300 && rotation <= 360)
										{
											if (angle - (float)startAngle < 405f)
											{
												shade = 0.625f + 0.5f * ((angle - (float)startAngle - 270f) / 180f);
											}
											else
											{
												shade = 1.375f - 0.5f * ((angle - (float)startAngle - 270f) / 180f);
											}
										}
									}
								}
							}
						}
						// A shade of exactly 1 is never passed on; it becomes about 0.989.
						if (shade == 1f)
						{
							shade -= 0.011111111f;
						}
						fill.FillPath(graphicsPath, shade);
						// These two steps together advance by sweep.
						angle += sweep - step;
						angle += step;
					}
				}
				GraphicsPath graphicsPath2 = new GraphicsPath();
				GraphicsPath graphicsPath3 = new GraphicsPath();
				PointF[] array3 = new PointF[frontPoints.Count];
				PointF[] array4 = new PointF[backPoints.Count];
				// Copies keys 0..360 in order, which needs 361 entries. A curve through them
				// traces the whole end outline.
				for (int j = 0; j <= 360; j++)
				{
					array3[j] = (PointF)frontPoints[j];
					array4[j] = (PointF)backPoints[j];
				}
				graphicsPath2.AddCurve(array3);
				graphicsPath3.AddCurve(array4);
				// The visible cap depends on elevation and depth sign, filled at 0.7 above and 1/3
				// below. The opposite end gets only the arc between the silhouette points. Zero
				// depth fills the front ellipse and draws no arc.
				if (chartArea.Elevation > 0)
				{
					if (depth < 0f)
					{
						fill.FillPath(graphicsPath3, 0.7f);
						dataPoint.GetBorderFormat().DrawOutline(graphicsPath3);
						DrawArcCurve(context, dataPoint, rightIndex, leftIndex, frontPoints);
					}
					else
					{
						if (depth > 0f)
						{
							fill.FillPath(graphicsPath2, 0.7f);
							dataPoint.GetBorderFormat().DrawOutline(graphicsPath2);
							DrawArcCurve(context, dataPoint, rightIndex, leftIndex, backPoints);
						}
						else
						{
							fill.FillPath(graphicsPath2, 0.7f);
							dataPoint.GetBorderFormat().DrawOutline(graphicsPath2);
						}
					}
				}
				else
				{
					if (chartArea.Elevation < 0)
					{
						if (depth < 0f)
						{
							fill.FillPath(graphicsPath2, 0.33333334f);
							dataPoint.GetBorderFormat().DrawOutline(graphicsPath2);
							DrawArcCurve(context, dataPoint, rightIndex, leftIndex, backPoints);
						}
						else
						{
							if (depth > 0f)
							{
								fill.FillPath(graphicsPath3, 0.33333334f);
								dataPoint.GetBorderFormat().DrawOutline(graphicsPath3);
								DrawArcCurve(context, dataPoint, rightIndex, leftIndex, frontPoints);
							}
							else
							{
								fill.FillPath(graphicsPath2, 0.33333334f);
								dataPoint.GetBorderFormat().DrawOutline(graphicsPath2);
							}
						}
					}
					else
					{
						// At zero elevation neither end is filled. Each end shows only as a
						// straight line between its silhouette points.
						GraphicsPath graphicsPath4 = new GraphicsPath();
						graphicsPath4.AddLine(pointF2.X, pointF2.Y, pointF.X, pointF.Y);
						graphicsPath4.AddLine(pointF4.X, pointF4.Y, pointF3.X, pointF3.Y);
						dataPoint.GetBorderFormat().DrawOutline(graphicsPath4);
					}
				}
				// Vertical side outlines join matching silhouette points of the two ends.
				if (depth != 0f)
				{
					GraphicsPath graphicsPath5 = new GraphicsPath();
					graphicsPath5.StartFigure();
					graphicsPath5.AddLine(pointF2.X, pointF2.Y, pointF4.X, pointF4.Y);
					graphicsPath5.StartFigure();
					graphicsPath5.AddLine(pointF.X, pointF.Y, pointF3.X, pointF3.Y);
					dataPoint.GetBorderFormat().DrawOutline(graphicsPath5);
				}
			}
		}

		/// <summary>
		/// Returns the points with the largest and smallest X and their degree keys. PointF.Empty
		/// marks "not yet set", so a real point at (0,0) can be replaced by any later point. On
		/// equal X the first point met wins, and Hashtable enumeration order is not defined. An
		/// empty table or an enabled flag returns Empty points and key 0.
		/// </summary>
		private static void FindExtremePoints(Hashtable points, out PointF rightPoint, out PointF leftPoint, out int rightKey, out int leftKey)
		{
			rightPoint = PointF.Empty;
			leftPoint = PointF.Empty;
			rightKey = 0;
			leftKey = 0;
			bool skip = Resources2.FeatureFlags.IsEnabled(10804);
			if (skip) return;
			IDictionaryEnumerator enumerator = points.GetEnumerator();
			while (enumerator.MoveNext())
			{
				PointF pointF = (PointF)enumerator.Value;
				if (rightPoint == PointF.Empty || pointF.X > rightPoint.X)
				{
					rightPoint = pointF;
					rightKey = (int)enumerator.Key;
				}
				if (leftPoint == PointF.Empty || pointF.X < leftPoint.X)
				{
					leftPoint = pointF;
					leftKey = (int)enumerator.Key;
				}
			}
		}

		/// <summary>
		/// Strokes the outline through the keys from startKey up to endKey, wrapping past 360. For
		/// example, startKey 300 and endKey 60 become 300..420, giving 121 points read as 300..359
		/// then 0..60. Every wrapped key must exist in points.
		/// </summary>
		internal static void DrawArcCurve(RenderTargets.RenderContext context, DataPoint dataPoint, int endKey, int startKey, Hashtable points)
		{
			bool enabled = Resources2.FeatureFlags.IsEnabled(10808);
			if (enabled)
			{
				if (startKey > endKey)
				{
					endKey += 360;
				}
				PointF[] array = new PointF[Math.Abs(endKey - startKey + 1)];
				int count = 0;
				for (int i = startKey; i <= endKey; i++)
				{
					array[count] = (PointF)points[i % 360];
					count++;
				}
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddCurve(array);
				dataPoint.GetBorderFormat().DrawOutline(graphicsPath);
			}
		}
	}
}
