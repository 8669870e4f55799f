/*
 * Inspects and clears stored content on a workbook. HasCleanableContent checks the compound-file
 * storage first; without that storage, it falls back to a settings check and then to the package's
 * custom properties. When its flag check passes, ResetTransientState resets a settings value. Only
 * if compound-file storage exists does it also remove two entries, clear a worksheet-collection
 * list, turn off sharing and clear every worksheet's custom view records.
 */
using System;
using Aspose.Cells;
namespace WorkbookSanitizer
{
	internal class WorkbookSanitizerHelper
	{
		internal Workbook workbook;
		internal WorkbookSanitizerHelper(Workbook workbook)
		{
			this.workbook = workbook;
		}
		internal bool HasCleanableContent()
		{
			CompoundFiles.CompoundFileHolder holder = workbook.Worksheets.GetCompoundFile();
			// When a holder is present, the answer rests on this single key lookup, and the later
			// checks are skipped.
			if(holder != null)
				return holder.method_9().ContainsKey(Resources2.FeatureFlags.IUuZohKNx(556156));
			if(!workbook.Settings.method_7())
				return false;
			if(workbook.Worksheets.GetCompoundFile() != null)
				return workbook.Worksheets.GetCompoundFile().method_9().GetStream(Resources2.FeatureFlags.IUuZohKNx(556184)) != null;
			if(workbook.ati != null)
			foreach(PackageCustomProperties.PackageCustomProperty property in workbook.ati.CTA6OEGO5)
			{
				// Either of the two property names counts, and the first match returns true.
				if(property.DjLqU7rJG.Equals(Resources2.FeatureFlags.IUuZohKNx(556212)) || property.DjLqU7rJG.Equals(Resources2.FeatureFlags.IUuZohKNx(556374)))
					return true;
			}
			return false;
		}
		internal void ResetTransientState()
		{
			if(Resources2.FeatureFlags.iew(21980))
			{
				workbook.Settings.method_8(false);
				CompoundFiles.CompoundFileHolder holder = workbook.Worksheets.GetCompoundFile();
				if(holder != null)
				{
					holder.method_9().Remove(Resources2.FeatureFlags.IUuZohKNx(556458));
					holder.method_9().Remove(Resources2.FeatureFlags.IUuZohKNx(556486));
					workbook.Worksheets.method_21().Clear();
					workbook.Worksheets.method_15(false);
					workbook.Settings.Shared = false;
					for(int i = 0; i < workbook.Worksheets.Count; i++)
					{
						Worksheet worksheet = workbook.Worksheets[i];
						worksheet.GetCustomViewRecords().Clear();
					}
				}
			}
		}
	}
}
