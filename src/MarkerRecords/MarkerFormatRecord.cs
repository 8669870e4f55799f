/*
 * Fills a 20-byte marker format record with id 4105 from a Marker: foreground RGB in bytes 0–2,
 * background RGB in 4–6, marker type in byte 8, flag bits in byte 10, palette indexes in bytes 12
 * and 14 and size in bytes 16–17. The ColorPalette passed in turns custom colors into indexes, and
 * the constructor's defaults stay when WriteMarker returns early.
 */
using System;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using BiffRecordBase;
using Palette;

namespace MarkerRecords
{
	internal class MarkerFormatRecord : BiffRecord
	{
		internal MarkerFormatRecord(FileFormatType a, ColorPalette b)
		{
			Runtime3.Bootstrap.Initialize();
			base.SetRecordId(4105);
			this.TargetFormat = a;
			this.palette = b;
			base.SetRecordLength(20);
			this.bzz = new byte[20];
			this.bzz[10] = 1;
			this.bzz[12] = 77;
			this.bzz[14] = 77;
			this.bzz[16] = 60;
		}

		internal void WriteMarker(Marker a, int b)
		{
			if (Resources2.FeatureFlags.iew(21772))
			{
				return;
			}
			if (Convert.ToInt32(a.MarkerStyle) == 0)
			{
				return;
			}
			this.bzz[10] &= 254;
			switch (a.h3cnPAq0I())
			{
			case FormattingType.Automatic:
				// Automatic colors are derived from b: b = 0 gives 32, and b = 30 gives 62 % 56 =
				// 6.
				this.bzz[12] = (byte)((32 + b) % 56);
				break;
			case FormattingType.None:
				this.bzz[10] |= 32;
				break;
			case FormattingType.Custom:
				// A color for which O2ONKxWjY returns true leaves bytes 0–2 and 12 at their
				// defaults.
				if (!ColorChannelTests.ColorUtil.O2ONKxWjY(a.QeWO0WSMG()))
				{
					int k = this.palette.FindColorIndex(a.QeWO0WSMG());
					this.SetForeColor(a.QeWO0WSMG(), k);
				}
				break;
			}
			switch (a.rhblnHHfE())
			{
			case FormattingType.Automatic:
				this.bzz[14] = (byte)((32 + b) % 56);
				break;
			case FormattingType.None:
				this.bzz[10] |= 16;
				break;
			case FormattingType.Custom:
				if (!ColorChannelTests.ColorUtil.O2ONKxWjY(a.bts()))
				{
					int k = this.palette.FindColorIndex(a.bts());
					this.SetBackColor(a.bts(), k);
				}
				break;
			}
			this.SetMarkerType(a.MarkerStyle);
			this.SetSize(a.MarkerSize);
		}

		private void SetForeColor(Color a, int b)
		{
			// When FindColorIndex gave -1, the index comes from FindNearestIndex on the RGB values
			// instead.
			if (b == -1)
			{
				b = this.palette.FindNearestIndex(a.R, a.G, a.B);
			}
			this.bzz[0] = a.R;
			this.bzz[1] = a.G;
			this.bzz[2] = a.B;
			this.bzz[12] = (byte)b;
		}

		private void SetBackColor(Color a, int b)
		{
			if (b == -1)
			{
				b = this.palette.FindNearestIndex(a.R, a.G, a.B);
			}
			this.bzz[4] = a.R;
			this.bzz[5] = a.G;
			this.bzz[6] = a.B;
			this.bzz[14] = (byte)b;
		}

		private void SetSize(int a)
		{
			// Size is stored in twentieths: size 7 writes 140, replacing the default 60, and only
			// the low 16 bits of the product are kept.
			Array.Copy(BitConverter.GetBytes(a * 20), 0, this.bzz, 16, 2);
		}

		private void SetMarkerType(ChartMarkerType a)
		{
			// Byte 8 is written only when this check is true; Automatic and Diamond both give 2,
			// and unlisted types leave byte 8 unchanged.
			if (Resources2.FeatureFlags.iew(21776))
			{
				switch (a)
				{
				case ChartMarkerType.Automatic:
				case ChartMarkerType.Diamond:
					this.bzz[8] = 2;
					return;
				case ChartMarkerType.Square:
					this.bzz[8] = 1;
					return;
				case ChartMarkerType.Triangle:
					this.bzz[8] = 3;
					return;
				case ChartMarkerType.Circle:
					this.bzz[8] = 8;
					return;
				case ChartMarkerType.Dash:
					this.bzz[8] = 7;
					return;
				case ChartMarkerType.Dot:
					this.bzz[8] = 6;
					return;
				case ChartMarkerType.None:
					this.bzz[8] = 0;
					return;
				case ChartMarkerType.SquareStar:
					this.bzz[8] = 5;
					return;
				case ChartMarkerType.SquarePlus:
					this.bzz[8] = 9;
					return;
				case ChartMarkerType.SquareX:
					this.bzz[8] = 4;
					return;
				default:
					return;
				}
			}
		}

		private ColorPalette palette;
	}
}
