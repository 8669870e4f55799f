using System;
using BinaryPartRecords;
using RecordFieldCoding;

namespace App.ValidationWriting
{
    /// <summary>
    /// Builds the data validation record payload; the record id set in the constructor is 64.
    /// </summary>
    internal class ValidationWriter : RecordBase
    {
        internal ValidationWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 64;
        }

        internal void WriteValidation(Aspose.Cells.Validation validation)
        {
            if (Resources2.FeatureFlags.iew(18224)) return;
            int size = 20;
            // Fixed part is 20 bytes, plus 16 bytes per area and a 4-byte area count. With two
            // areas that is 20 + 36 = 56 before strings and formulas.
            size = 20 + (validation.AreaList.Count * 16 + 4);
            // Each title or message adds two bytes per UTF-16 character; null strings add nothing
            // here.
            if (validation.ErrorTitle != null) size += validation.ErrorTitle.Length * 2;
            if (validation.ErrorMessage != null) size += validation.ErrorMessage.Length * 2;
            if (validation.InputTitle != null) size += validation.InputTitle.Length * 2;
            if (validation.InputMessage != null) size += validation.InputMessage.Length * 2;
            byte[] formula1 = validation.method_7();
            // A present formula adds its bytes plus two 4-byte fields; an absent one still
            // reserves 8 bytes, so the layout keeps a fixed shape.
            if (formula1 != null) size += formula1.Length + 4 + 4; else size += 8;
            byte[] formula2 = validation.method_9();
            if (formula2 != null) size += formula2.Length + 4 + 4; else size += 8;
            aRHKwoGEL = new byte[size];
            uint flags = 0U;
            uint part = 0U;
            // The validation type fills the low bits 0 to 2; types outside these cases leave it 0,
            // the same as AnyValue.
            switch (validation.Type)
            {
                case Aspose.Cells.ValidationType.AnyValue:
                    part = 0U;
                    break;
                case Aspose.Cells.ValidationType.WholeNumber:
                    part = 1U;
                    break;
                case Aspose.Cells.ValidationType.Decimal:
                    part = 2U;
                    break;
                case Aspose.Cells.ValidationType.List:
                    part = 3U;
                    break;
                case Aspose.Cells.ValidationType.Date:
                    part = 4U;
                    break;
                case Aspose.Cells.ValidationType.Time:
                    part = 5U;
                    break;
                case Aspose.Cells.ValidationType.TextLength:
                    part = 6U;
                    break;
                case Aspose.Cells.ValidationType.Custom:
                    part = 7U;
                    break;
            }
            flags |= part;
            part = 0U;
            // Alert style goes into bits 4 and 5; Stop is 0, so it sets no bit.
            switch (validation.AlertStyle)
            {
                case Aspose.Cells.ValidationAlertType.Information:
                    part = 32U;
                    break;
                case Aspose.Cells.ValidationAlertType.Stop:
                    part = 0U;
                    break;
                case Aspose.Cells.ValidationAlertType.Warning:
                    part = 16U;
                    break;
            }
            flags |= part;
            if (validation.IgnoreBlank) flags |= 256U;
            // The bit is set when the in-cell drop-down is off, so its meaning is inverted.
            if (!validation.InCellDropDown) flags |= 512U;
            part = 0U;
            switch (validation.method_5())
            {
                default:
                    part = 0U;
                    break;
                case (ValidationHost.ValidationFlag)0:
                    part = 0U;
                    break;
                case (ValidationHost.ValidationFlag)1:
                    part = 1U;
                    break;
                case (ValidationHost.ValidationFlag)2:
                    part = 2U;
                    break;
            }
            // This two-bit value sits at bit 10; unknown values fall to 0.
            flags |= part << 10;
            if (validation.ShowInput) flags |= 262144U;
            if (validation.ShowError) flags |= 524288U;
            part = 0U;
            // The operator codes are not in enum order: LessThan is 5 and GreaterOrEqual is 6, so
            // they must stay as mapped and not be renumbered.
            switch (validation.Operator)
            {
                case Aspose.Cells.OperatorType.Between:
                    part = 0U;
                    break;
                case Aspose.Cells.OperatorType.Equal:
                    part = 2U;
                    break;
                case Aspose.Cells.OperatorType.GreaterThan:
                    part = 4U;
                    break;
                case Aspose.Cells.OperatorType.GreaterOrEqual:
                    part = 6U;
                    break;
                case Aspose.Cells.OperatorType.LessThan:
                    part = 5U;
                    break;
                case Aspose.Cells.OperatorType.LessOrEqual:
                    part = 7U;
                    break;
                case Aspose.Cells.OperatorType.NotBetween:
                    part = 1U;
                    break;
                case Aspose.Cells.OperatorType.NotEqual:
                    part = 3U;
                    break;
            }
            // The operator occupies bits 20 and up, above the ShowInput (bit 18) and ShowError
            // (bit 19) flags.
            flags |= part << 20;
            Array.Copy(BitConverter.GetBytes(flags), 0, aRHKwoGEL, 0, 4);
            RecordFieldCodec.mMPl8pnSq(validation.AreaList, aRHKwoGEL, 4);
            // Strings start after the flags, the area count and 16 bytes per area, plus 4 more
            // bytes. This must match the size sum above or later writes overrun the buffer.
            int offset = validation.AreaList.Count * 16 + 4 + 4;
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, validation.ErrorTitle);
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, validation.ErrorMessage);
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, validation.InputTitle);
            RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, validation.InputMessage);
            if (formula1 != null)
            {
                Array.Copy(BitConverter.GetBytes(formula1.Length), 0, aRHKwoGEL, offset, 4);
                offset += 4;
                Array.Copy(formula1, 0, aRHKwoGEL, offset, formula1.Length);
                // The extra 4 bytes skip the second reserved field counted in the size, which
                // keeps formula2 aligned with the reserved space.
                offset += formula1.Length + 4;
            }
            else offset += 8;
            if (formula2 != null)
            {
                Array.Copy(BitConverter.GetBytes(formula2.Length), 0, aRHKwoGEL, offset, 4);
                offset += 4;
                Array.Copy(formula2, 0, aRHKwoGEL, offset, formula2.Length);
            }
        }
    }
}
