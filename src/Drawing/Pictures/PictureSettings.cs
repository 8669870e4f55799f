/*
 * Stores display options for one picture and copies some of them onto a drawing shape.
 * SetPlacement accepts a value only if it is one of 18 keys in a lookup that is built on first use
 * and kept in a shared cache, and throws otherwise. ApplyToPicture first resizes the picture
 * through ApplySizeSpec, which reads "key:value" pairs separated by semicolons, then sets each
 * crop side whose value is above zero. The constructor's negative crop values leave those sides
 * untouched until a caller sets them.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace Drawing.Pictures
{
	internal class PictureSettings
	{
		private string placement;

		internal string Title;

		internal string SizeSpec;

		internal string AltText;

		internal bool AutoScale;

		internal bool AllowResize;

		internal bool HasBorder;

		internal bool IsHidden;

		internal double TopCrop;

		internal double BottomCrop;

		internal double LeftCrop;

		internal double RightCrop;

		internal double Brightness;

		internal double Contrast;

		internal string GetPlacement()
		{
			return placement;
		}

		internal void SetPlacement(string value)
		{
			string text;
			if ((text = value) != null)
			{
				// The lookup is built once and reused by every later call. Only whether a key is
				// present matters; the mapped numbers are not read here.
				if (Caches.LookupCache.Index2 == null)
				{
					Dictionary<string, int> dictionary = new Dictionary<string, int>(18);
					dictionary.Add(Resources2.FeatureFlags.GetString(424832), 0);
					dictionary.Add(Resources2.FeatureFlags.GetString(424840), 1);
					dictionary.Add(Resources2.FeatureFlags.GetString(424848), 2);
					dictionary.Add(Resources2.FeatureFlags.GetString(424856), 3);
					dictionary.Add(Resources2.FeatureFlags.GetString(424872), 4);
					dictionary.Add(Resources2.FeatureFlags.GetString(424888), 5);
					dictionary.Add(Resources2.FeatureFlags.GetString(424904), 6);
					dictionary.Add(Resources2.FeatureFlags.GetString(424922), 7);
					dictionary.Add(Resources2.FeatureFlags.GetString(424940), 8);
					dictionary.Add(Resources2.FeatureFlags.GetString(424958), 9);
					dictionary.Add(Resources2.FeatureFlags.GetString(424966), 10);
					dictionary.Add(Resources2.FeatureFlags.GetString(424974), 11);
					dictionary.Add(Resources2.FeatureFlags.GetString(424982), 12);
					dictionary.Add(Resources2.FeatureFlags.GetString(424998), 13);
					dictionary.Add(Resources2.FeatureFlags.GetString(425014), 14);
					dictionary.Add(Resources2.FeatureFlags.GetString(425030), 15);
					dictionary.Add(Resources2.FeatureFlags.GetString(425048), 16);
					dictionary.Add(Resources2.FeatureFlags.GetString(425066), 17);
					Caches.LookupCache.Index2 = dictionary;
				}
				int index;
				if (Caches.LookupCache.Index2.TryGetValue(text, out index))
				{
					placement = value;
					return;
				}
			}
			// Reached for a null value or any value not in the lookup, so placement keeps its
			// earlier value.
			throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(425084));
		}

		internal void ApplyToPicture(Picture picture, int option)
		{
			if (SizeSpec != null)
			{
				ApplySizeSpec(SizeSpec, picture, option);
			}
			// Zero and the -1.0 constructor default both fail this test, so only positive crops
			// overwrite the picture's own.
			if (BottomCrop > 0.0)
			{
				picture.FormatPicture.BottomCrop = BottomCrop;
			}
			if (LeftCrop > 0.0)
			{
				picture.FormatPicture.LeftCrop = LeftCrop;
			}
			if (RightCrop > 0.0)
			{
				picture.FormatPicture.RightCrop = RightCrop;
			}
			if (TopCrop > 0.0)
			{
				picture.FormatPicture.TopCrop = TopCrop;
			}
		}

		internal static void ApplySizeSpec(string spec, Shape shape, int option)
		{
			string[] array = spec.Split(';');
			foreach (string text in array)
			{
				// A segment that does not split into exactly two parts is skipped, and unknown
				// keys are ignored. Only the key is trimmed; the value goes to ConvertLength as
				// written. A later pair for the same key overrides an earlier one.
				string[] array2 = text.Split(':');
				if (array2.Length == 2)
				{
					string text2;
					if ((text2 = array2[0].Trim()) != null)
					{
						if (!(text2 == Resources2.FeatureFlags.GetString(425168)))
						{
							if (text2 == Resources2.FeatureFlags.GetString(425182))
							{
								shape.HeightInch = DrawingImport.SpreadsheetDrawingImporter.ConvertLength(array2[1], Resources2.FeatureFlags.GetString(425198), option);
							}
						}
						else
						{
							shape.WidthInch = DrawingImport.SpreadsheetDrawingImporter.ConvertLength(array2[1], Resources2.FeatureFlags.GetString(425206), option);
						}
					}
				}
			}
		}

		public PictureSettings()
		{
			AutoScale = true;
			AllowResize = true;
			TopCrop = -1.0;
			BottomCrop = -1.0;
			LeftCrop = -1.0;
			RightCrop = -1.0;
			Brightness = -1.0;
			Contrast = -1.0;
		}
	}
}
