using RenderTargets;
using TextElements;
using TextStyling;
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using Resources2;
using ChartGraphics;
using abP5DMqoUqSuy3n8qnU;
namespace AlignedTextLayout
{
	/// <summary>
	/// 按对齐方式排版并绘制文本块。
	/// </summary>
	internal class TextBlockLayout
	{
		private RenderContext renderContext;
		private RectangleF layoutRect;
		private TextFormatSettings formatSettings;
		private Font baseFont;
		private float lineHeight;
		private float scaleX;
		private float scaleY;
		private ArrayList labelList;

		public TextBlockLayout(RectangleF rect, TextFormatSettings format, ArrayList labels, Font font):this(rect,format,labels,font,1,1)
		{
		}
		public TextBlockLayout(RectangleF rect, TextFormatSettings format, ArrayList labels, Font font, float xScale, float yScale)
		{
			layoutRect=rect;
			formatSettings=format;
			labelList=labels;
			baseFont=font;
			scaleX=xScale;
			scaleY=yScale;
		}
		//高度必须保证
		public void Draw(RenderContext context)
		{
			if(!IsValid()){return;}
			renderContext=context;
			// Line height comes from measuring a fixed string in the base font, scaled vertically;
			// empty lines and wrapped Ascii pieces advance by this amount.
			lineHeight=renderContext.MeasureString(FeatureFlags.IUuZohKNx(258488),baseFont).Height*scaleY;
			if(labelList!=null && labelList.Count>0)
			{
				// Splitting must come first because every alignment step reads the sizes and
				// bounds it produces.
				SplitAndMeasure(labelList);
				if(formatSettings.VerticalAlignment==StringAlignment.Near)
				{
					//左
					if(formatSettings.HorizontalAlignment==StringAlignment.Near)
					{
						LayoutLines(labelList);
						// Baselines are aligned last, so the per-line vertical offsets are added
						// after the whole block has been placed.
						AlignBaselines(labelList);
					}
					else if(formatSettings.HorizontalAlignment==StringAlignment.Center)
					{
						LayoutLines(labelList);
						AlignHorizontally(labelList,true);
						AlignBaselines(labelList);
					}
					else
					{
						LayoutLines(labelList);
						AlignHorizontally(labelList,false);
						AlignBaselines(labelList);
					}
				}
				else if(formatSettings.VerticalAlignment==StringAlignment.Far)
				{
					//左
					if(formatSettings.HorizontalAlignment==StringAlignment.Near)
					{
						LayoutLines(labelList);
						AlignVertically(labelList,false);
						AlignBaselines(labelList);
					}
					else if(formatSettings.HorizontalAlignment==StringAlignment.Center)
					{
						LayoutLines(labelList);
						AlignHorizontally(labelList,true);
						AlignVertically(labelList,false);
						AlignBaselines(labelList);
					}
					else
					{
						LayoutLines(labelList);
						AlignHorizontally(labelList,false);
						AlignVertically(labelList,false);
						AlignBaselines(labelList);
					}
				}
				else//垂直居中
				{
					//左
					if(formatSettings.HorizontalAlignment==StringAlignment.Near)
					{
						LayoutLines(labelList);
						AlignVertically(labelList,true);
						AlignBaselines(labelList);
					}
					else if(formatSettings.HorizontalAlignment==StringAlignment.Center)
					{

						LayoutLines(labelList);
						AlignHorizontally(labelList,true);
						AlignVertically(labelList,true);
						AlignBaselines(labelList);
					}
					else
					{
						LayoutLines(labelList);
						AlignHorizontally(labelList,false);
						AlignVertically(labelList,true);
						AlignBaselines(labelList);
					}
				}

				foreach(TextLabel q in labelList)
				{
					
					// Only Raw pieces are drawn; NewLine pieces and Ascii pieces are used for
					// layout and width only.
					if(q.Overflow==OverflowMode.Raw)
					{
						Font pwd=q.Font;
						// Font metrics are in design units; scaling by pixel height over em height
						// gives pixels. Example: height 20, ascent 1854, em 2048 gives about 18.1.
						float ascent=GetFontHeight(pwd)*pwd.FontFamily.GetCellAscent(pwd.Style)/pwd.FontFamily.GetEmHeight(pwd.Style);
						float descent=GetFontHeight(pwd)*pwd.FontFamily.GetCellDescent(pwd.Style)/pwd.FontFamily.GetEmHeight(pwd.Style);
						float lineSpacing=GetFontHeight(pwd)*pwd.FontFamily.GetLineSpacing(pwd.Style)/pwd.FontFamily.GetEmHeight(pwd.Style);
						//(LineSpacing-ascend-descent)
						q.Bounds.X-=(lineSpacing-ascent-descent);
						StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
						renderContext.DrawString(
							q.Text,
							q.Font, 
							new SolidBrush(q.Color), 
							q.Bounds.Location,
							sf
							);

					}
				}
			}
		}
		//个合法性验证
		private bool IsValid()
		{
			if(layoutRect.Width>0 && layoutRect.Height>0)
			{
				return true;
			}
			return false;
		}
		//拆分是否等于“\n”分开的两段都加到arraylist里面去.
		private void SplitAndMeasure(ArrayList list)
		{
			Regex rg=new Regex(FeatureFlags.IUuZohKNx(258494));
			for(int index=0;index<list.Count;index++)
			{
				TextLabel q=list[index]as TextLabel;
				string[] parts=rg.Split(q.Text);
				if(parts.Length>1)
				{
					for(int sd=0;sd<parts.Length;sd++)
					{
						if(parts[sd]!="")
						{
							TextLabel rt=new TextLabel(parts[sd],q.Font,q.Color,OverflowMode.Raw);
							// Pieces go in before the original label, and index moves past each
							// one, so the original always stays at list[index] and is removed once
							// its parts are placed.
							list.Insert(index,rt);
							index++;
						}
						else
						{
							// An empty trailing part ends the loop without adding a line break, so
							// text ending in the split pattern gets no extra blank line.
							if(parts[sd]==""&&sd==parts.Length-1)
							{
								break;
							}
						}
						if(sd!=parts.Length-1)
						{
							TextLabel lineBreak=new TextLabel("",q.Font,q.Color,OverflowMode.NewLine);
							list.Insert(index,lineBreak);
							index++;
						}
					}
					// The label that was split is removed here; index-- balances the loop's
					// index++ so the next unread label is not skipped.
					list.RemoveAt(index);
					index--;
				}
			}
			Regex rg2 = new Regex(FeatureFlags.IUuZohKNx(258502));
			for(int index=0;index<list.Count;index++)
			{
				TextLabel q=list[index]as TextLabel;
				MatchCollection mac=rg2.Matches(q.Text);
				if(mac.Count>0)
				{
					int last=0;
					for(int m=0;m<mac.Count;m++)
					{
						if(mac[m].Index > last)
						{
							string before=q.Text.Substring(last,mac[m].Index-last);
							TextLabel beforeLabel=new TextLabel(before,q.Font,q.Color,OverflowMode.Raw);
							list.Insert(index,beforeLabel);
							index++;
						}
						TextLabel matchLabel=new
							TextLabel(mac[m].Value,q.Font,q.Color,OverflowMode.Ascii);
						list.Insert(index,matchLabel);
						index++;
						last=mac[m].Index+mac[m].Value.Length;
						// Text after the last match becomes its own Raw piece only when at least
						// one character is left.
						if(m==mac.Count-1 && last<=q.Text.Length-1)
						{

							string rest=q.Text.Substring(last,q.Text.Length-last);
							TextLabel restLabel=new TextLabel(rest,q.Font,q.Color,OverflowMode.Raw);
							list.Insert(index,restLabel);
							index++;
						}
					}
					list.RemoveAt(index);
					index--;
				}
			}

			for(int index=0;index<list.Count;index++)
			{
				TextLabel q=list[index]as TextLabel;
				if(q.Overflow!=OverflowMode.NewLine)
				{
					SizeF size=MeasureText(q.Text,q.Font);
					size.Width*=scaleX;
					size.Height*=scaleY;
					q.Size=size;
				}
				else
				{
					// NewLine pieces have no text of their own, so they are measured with a fixed
					// string to give them a height.
					SizeF s=MeasureText(FeatureFlags.IUuZohKNx(258522),q.Font);
					s.Width*=scaleX;
					s.Height*=scaleY;
					q.Size=s;
				}
			}
		}
		//按字符串宽度截取
		private string[] SplitByWidth(string text,float maxWidth,Font font)
		{
			if(text==null || text.Length<1)
			{
				// Empty or null text always gives two empty strings, so callers can read st[0] and
				// st[1] safely.
				return new string[] {"",""};
			}
			string[] f=new string[2];
			if(text.Length==1)
			{
				return new string[] {text,""};
			}
			int i=1;
			while(i<=text.Length)
			{
				string tr=text.Substring(0,i);
				if(MeasureText(tr,font).Width*scaleX<=maxWidth)
				{
					i++;
				}
				else
				{
					f[0]=text.Substring(0,i-1);
					// The tail starts at the cut, so each character shows up in only one half.
					f[1]=text.Substring(i-1);
					return f;
				}
			}
			return f;
		}
		private SizeF MeasureText(string text, Font font) => GraphicsHelper.MeasureText(renderContext, text, font, new SizeF(2147483647,2147483647));
		//0.19版对于换行的计算已经处理了对于本身为raw的是否为多行也考虑了，如果引出raw则先判断是不是在其后的ASCII这样就不用判断raw前的ASCII了。
		private void LayoutLines(ArrayList list)
		{
			PointF point=layoutRect.Location;
			// float.MinValue means no piece on the current line has set a height yet, and the line
			// advance then falls back to lineHeight or the piece height.
			float gSpace=float.MinValue;
			
			for(int i=0;i<list.Count;i++)
			{
				TextLabel q=list[i] as TextLabel;
				float width=layoutRect.Right-point.X;
				//如果是换行
				if(q.Overflow==OverflowMode.NewLine)
				{
					//过滤
					q.Bounds=new RectangleF(layoutRect.X,point.Y,layoutRect.Width,q.Size.Height);
					point.X=layoutRect.Location.X;
					// A line break advances by the tallest piece on the line, or by the break's
					// own height when the line was empty.
					point.Y+=gSpace==float.MinValue?q.Size.Height:gSpace;

					gSpace=float.MinValue;
					continue;
				}
				else if(q.Overflow==OverflowMode.Ascii)//ASCII
				{
					if(q.Size.Width<width)
					{
						q.Bounds.Location=point;
						q.Bounds.Size=q.Size;
						point.X+=q.Size.Width;
					}
					else
					{
						// An Ascii piece that does not fit is clipped to the remaining width and
						// ends the line.
						q.Size.Width=width;
						q.Bounds.Location=point;
						q.Bounds.Size=q.Size;
						point.X=layoutRect.X;
						point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

						gSpace=float.MinValue;
					}
				}
				else if(q.Overflow==OverflowMode.Raw)//RAW
				{
					//前面有ASCII就需要从ascii后判断。
					TextLabel pre=null,next=null;
					if(i>0)
						pre=list[i-1]as TextLabel;
					if(i+1<list.Count)
						next=list[i+1]as TextLabel;
					// A Raw piece right after an Ascii piece is kept together with the Raw pieces
					// after it, up to the first Chinese-leading piece, so the run wraps as one
					// word.
					if(pre!=null && pre.Overflow==OverflowMode.Ascii)
					{
						if(q.Size.Width<=width)
						{
							float runWidth = q.Size.Width;
							int end;
							for(end=i+1;end<list.Count;end++)
							{
								
								if(next.Overflow!=OverflowMode.Raw)
								{
									break;
								}
								next=list[end] as TextLabel;
								if(next.Overflow!=OverflowMode.Raw
									|| IsChinese(next.Text))
								{
									break;
								}
								runWidth+=next.Size.Width;
								if(runWidth>width)
								{
									break;
								}
							}
							// The run fits, so every piece in it is placed in turn; i-- undoes the
							// last loop step so the outer loop goes on at the first piece after
							// the run.
							if(runWidth<width)
							{
								for(;i<end;i++)
								{
									next=list[i] as TextLabel;
									next.Bounds.Location=point;
									next.Bounds.Size=next.Size;
									if(gSpace<next.Size.Height)
										gSpace=next.Size.Height;
									point.X+=next.Size.Width;
								}
								i--;
							}
							else if(runWidth==width)
							{
								for(;i<end;i++)
								{
									next=list[i] as TextLabel;
									next.Bounds.Location=point;
									next.Bounds.Size=next.Size;
									if(gSpace<next.Size.Height)
										gSpace=next.Size.Height;
									point.X+=next.Size.Width;
								}
								i--;
							}
							else
							{
								//当第一个部分就放不下去时
								if(point.X==layoutRect.X)
								{
									for(;i<end;i++)
									{
										next=list[i] as TextLabel;
										width-=next.Size.Width;
										//第二个搬到下一个行里
										if(width<0)
										{
											if(point.X!=layoutRect.X)
											{
												point.X=layoutRect.X;
												point.Y+=gSpace==float.MinValue?lineHeight:gSpace;
												gSpace=float.MinValue;
												break;
											}
											string[] st=SplitByWidth(next.Text,layoutRect.Width,
												next.Font);
											TextLabel head=new TextLabel(st[0],next.Font,next.Color,OverflowMode.Raw);
											head.Bounds=new RectangleF(point,new SizeF(width,next.Size.Height));
											head.Size=head.Bounds.Size;
											list.Insert(i,head);
											next.Text=st[1];
											next.Size=MeasureText(next.Text,next.Font);
											next.Size.Width*=scaleX;
											next.Size.Height*=scaleY;
											if(gSpace<next.Size.Height)
												gSpace=next.Size.Height;
											point.X=layoutRect.X;
											point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

											gSpace=float.MinValue;

										}
										next.Bounds.Location=point;
										next.Bounds.Size=next.Size;
										if(gSpace<next.Size.Height)
											gSpace=next.Size.Height;
										point.X+=next.Size.Width;
									}
									i--;
									continue;
								}
								else
								{
									// The run does not fit but the line already has content; move
									// to a new line and retry this same piece (i--).
									point.X=layoutRect.X;
									point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

									gSpace=float.MinValue;
									i--;
									continue;
								}
							}
						}
						else
						{
							point.X=layoutRect.X;
							point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

							// The piece opens the new line, so its height becomes the line's
							// starting height.
							gSpace=q.Size.Height;
							width=layoutRect.Right-point.X;
							if(q.Size.Width<width)
							{
								q.Bounds.Location=point;
								q.Bounds.Size=q.Size;
								point.X+=q.Size.Width;
							}
							else if(q.Size.Width==width)
							{
								q.Bounds.Location=point;
								q.Bounds.Size=q.Size;
								point.X=layoutRect.X;
								point.Y+=gSpace==float.MinValue?lineHeight:gSpace;
								gSpace=float.MinValue;
							}
							else
							{
								q.Bounds.Location=point;
								q.Bounds.Size=q.Size;
								point.X=layoutRect.X;
								point.Y+=gSpace==float.MinValue?lineHeight:gSpace;
								gSpace=float.MinValue;
							}
						}
						continue;
					}

					if(q.Size.Width<width)
					{
						//没到边界
						q.Bounds.Location=point;
						q.Bounds.Size=q.Size;
						if(gSpace<q.Size.Height)
							gSpace=q.Size.Height;
						point.X+=q.Size.Width;
					}
					else if(q.Size.Width==width)
					{
						q.Bounds.Location=point;
						q.Bounds.Size=q.Size;
						if(gSpace<q.Size.Height)
							gSpace=q.Size.Height;
						point.X=layoutRect.X;
						point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

						gSpace=float.MinValue;
					}
					else
					{
						// A plain Raw piece that overflows is cut: the head fills the rest of this
						// line and the tail stays in q, laid out again on the next pass.
						string[] st=SplitByWidth(q.Text,width,q.Font);
						if(st[0]=="" && point.X==layoutRect.X)
							st=new string[] {q.Text.Substring(0,1),q.Text.Substring(1)};
						TextLabel head=new TextLabel(st[0],q.Font,q.Color,OverflowMode.Raw);
						head.Bounds=new RectangleF(point,new SizeF(width,q.Size.Height));
						head.Size=head.Bounds.Size;
						// Inserting at i moves q to i+1, so the loop goes on to the tail next.
						list.Insert(i,head);

						q.Text=st[1];
						q.Size=MeasureText(q.Text,q.Font);
						q.Size.Width*=scaleX;
						q.Size.Height*=scaleY;
						if(gSpace<q.Size.Height)
							gSpace=q.Size.Height;
						point.X=layoutRect.X;
						point.Y+=gSpace==float.MinValue?lineHeight:gSpace;

						gSpace=float.MinValue;

					}
				}
			}
		}
		private bool IsChinese(string text)
		{
			// Only the first character is checked; it counts as Chinese when its code point is
			// strictly between 19968 and 40869. Empty text would throw here.
			if(text[0]>19968 && text[0]<40869)
				return true;
			return false;
		}
		//判断和放置
		//第一个search 0 直到下一行次开始处
		private void AlignHorizontally(ArrayList list,bool center)
		{
			int start=0;
			float y=float.MaxValue;
			float width=0;
			for(int i=0;i<list.Count;i++)
			{
				TextLabel q=list[i] as TextLabel;
				if(q.Overflow!=OverflowMode.NewLine)
				{
					// A larger Y than the last piece means a new line has started; the line just
					// ended is then shifted.
					if(q.Bounds.Y>y)
					{
						// Trailing non-Raw pieces at the end of a line are taken out of the width,
						// so the line is aligned by its Raw content.
						for(int d=i-1;d>start;d--)
						{
							TextLabel d1=list[d] as TextLabel;
							if(d1.Overflow==OverflowMode.Raw)
							{
								break;
							}
							if(d1.Overflow==OverflowMode.Ascii)
								width-=d1.Size.Width;
						}
						float fish=0;
						// Example: rect width 200 and line width 120 give offset 40 when centered,
						// 80 when right-aligned.
						if(center)
							fish=(layoutRect.Width-width)/2.0f;
						else
							fish=layoutRect.Width-width;
						for(int j=start;j<i;j++)
						{
							TextLabel q1=list[j] as TextLabel;
							if(q1.Overflow==OverflowMode.Raw)
								q1.Bounds.X+=fish;
						}
						width=0;
						start=i;
					}
					width+=q.Size.Width;
					y=q.Bounds.Y;
				}
			}
			// The last line has no later line to end it, so it is shifted after the loop.
			for(int d=list.Count-1;d>start;d--)
			{
				TextLabel d1=list[d] as TextLabel;
				if(d1.Overflow==OverflowMode.Raw)
				{
					break;
				}
				if(d1.Overflow==OverflowMode.Ascii)
					width-=d1.Size.Width;
			}
			float headStart=0;
			if(center)
				headStart=(layoutRect.Width-width)/2.0f;
			else
				headStart=layoutRect.Width-width;

			for(int j=start;j<list.Count;j++)
			{
				TextLabel q1=list[j] as TextLabel;
				if(q1.Overflow==OverflowMode.Raw)
					q1.Bounds.X+=headStart;
			}
		}
		//基线对齐
		private void AlignBaselines(ArrayList list)
		{
			int begin=0;
			float low=float.MaxValue;
			float high=float.MinValue;
			float beginy=float.MaxValue;
			TextLabel largest=null;

			for(int i=0;i<list.Count;i++)
			{
				TextLabel q=list[i] as TextLabel;
				if(q.Overflow==OverflowMode.Raw)
				{
					//当比较完一行进行调整
					if(q.Bounds.Y>beginy)
					{
						//当且仅当有一个不一样时才处理
						
						if(low!=high)
						{
								
							Font bigFont=largest.Font;
							float ascent=GetFontHeight(bigFont)*bigFont.FontFamily.GetCellAscent(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
							float descent=GetFontHeight(bigFont)*bigFont.FontFamily.GetCellDescent(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
							float lineSpacing=GetFontHeight(bigFont)*bigFont.FontFamily.GetLineSpacing(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
							float gap=lineSpacing-ascent-descent;
							for(int sf=begin;sf<i;sf++)
							{
								TextLabel sff=list[sf] as TextLabel;
								if(sff.Overflow!=OverflowMode.Raw || sff==largest)
									continue;
								Font smallFont=sff.Font;
								float height=GetFontHeight(smallFont);
								float smallAscent=height*smallFont.FontFamily.GetCellAscent(smallFont.Style)/smallFont.FontFamily.GetEmHeight(smallFont.Style);

								// Smaller pieces move down by the ascent gap so their baselines
								// meet that of the tallest piece. Example: ascent 18, small ascent
								// 12, gap 0 moves them down 6 units.
								sff.Bounds.Y+=(ascent-smallAscent-gap)*scaleY;
							}
						}
						begin=i;
						low=float.MaxValue;
						high=float.MinValue;
					}
					beginy=q.Bounds.Y;

					if(q.Size.Height<low)
						low=q.Size.Height;
					if(q.Size.Height>high)
					{
						high=q.Size.Height;
						largest=q;
					}
				}
			}
			//对于最后一行

			if(low!=high && low!=float.MaxValue && high!=float.MinValue && largest!=null)
			{
				Font bigFont=largest.Font;
				float bigHeight=GetFontHeight(bigFont);
				float ascent=bigHeight*bigFont.FontFamily.GetCellAscent(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
				float descent=bigHeight*bigFont.FontFamily.GetCellDescent(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
				float lineSpacing=bigHeight*bigFont.FontFamily.GetLineSpacing(bigFont.Style)/bigFont.FontFamily.GetEmHeight(bigFont.Style);
				float gap=lineSpacing-ascent-descent;
				for(int sf=begin;sf<list.Count;sf++)
				{
					TextLabel sff=list[sf] as TextLabel;
					if(sff.Overflow!=OverflowMode.Raw || sff==largest)
						continue;
					Font smallFont=sff.Font;
					float height=GetFontHeight(smallFont);
					float smallAscent=height*smallFont.FontFamily.GetCellAscent(smallFont.Style)/smallFont.FontFamily.GetEmHeight(smallFont.Style);
					sff.Bounds.Y+=(ascent-smallAscent-gap)*scaleY;
				}
			}
		}
		//y向位置
		private void AlignVertically(ArrayList list,bool center)
		{
			float low=float.MinValue;//换行检查
			float high=float.MinValue;//换行内上下容错
			float width=0;//换行后计算偏移量
			// Walks backward to add up total text height: each line adds its tallest Raw piece,
			// and empty lines add lineHeight.
			for(int i=list.Count-1;i>=0;i--)
			{
				TextLabel q=list[i] as TextLabel;
				if(q.Overflow==OverflowMode.NewLine)
				{
					if(i<list.Count-1)
						if(((TextLabel)list[i+1]).Overflow==OverflowMode.Raw)
						{
							width+=low;
						}
						else
						{
							width+=lineHeight;
						}
					low=float.MinValue;
					high=float.MinValue;
					continue;
				}
				else if(q.Overflow==OverflowMode.Raw)
				{
					// A smaller Y while walking backward means an earlier line was reached, so the
					// finished line's height is added.
					if(q.Bounds.Y<high)
					{
						width+=low;
						low=float.MinValue;
					}
					high=q.Bounds.Y;
					if(q.Size.Height>low)
						low=q.Size.Height;
				}
			}
			if(low!=float.MinValue)
				width+=low;
			float of;
			if(center)
			{
				// Example: rect height 100 and text height 40 give offset 30 when centered, 60 at
				// the bottom.
				of=(layoutRect.Height-width)/2.0f;
			}
			else
			{
				of=layoutRect.Height-width;
			}
			for(int i=list.Count-1;i>=0;i--)
			{
				TextLabel q=list[i] as TextLabel;
				if(q.Overflow==OverflowMode.Raw)
				{
					q.Bounds.Y+=of;
				}
			}
		}
		/// <summary>
		/// The height is rounded up to a whole number, so metrics based on it match the pixel grid.
		/// </summary>
		private float GetFontHeight(Font font) => GraphicsHelper.CeilToInt(renderContext.GetMeasurer().GetFontHeight(font));
	}
}
