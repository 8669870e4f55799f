/*
 * Serializes form-control and plain shapes into one binary object record: a 4-byte prefix carrying
 * the ID and length, then a body built from tagged sections. Each writer first adds up every
 * section size with SetRecordLength, then allocates the bzz buffer once from GetRecordLength, then
 * fills it front to back with a running offset. WriteObjectHeader always opens the body, and the
 * helpers it calls return how many bytes they used. WriteShape picks the writer from the shape's
 * MsoDrawingType and its stored object record. List items that do not fit spill into separate
 * continuation buffers, which WriteRecordTo writes after the main record.
 */
namespace Excel.ShapeRecords
{
	using System;
	using System.Text;
	using Aspose.Cells;
	using Aspose.Cells.Drawing;
	using Aspose.Cells.Pivot;
	using BiffRecordBase;
	using BiffStreams;
	using LinkModel;
	using NameModels;
	using Runtime3;
	using Resources2;
	using TextCodec;
	using System.Collections;

	/// <summary>
	/// Builds the body bytes in the inherited bzz buffer and keeps any overflow list-item buffers
	/// in continueRecords.
	/// </summary>
	internal class ShapeRecordWriter : BiffRecord
	{
		/// <summary>
		/// Runs Bootstrap.Initialize before fixing the record ID that WriteRecordTo later puts in
		/// the first two bytes.
		/// </summary>
		internal ShapeRecordWriter()
		{
			Bootstrap.Initialize();
			base.SetRecordId(93);
		}

		/// <summary>
		/// Writes a fixed 70-byte drop-down record on the first call, while bzz is still null, and
		/// only patches the object ID on later calls. On the first call the body is a 22-byte
		/// header, a 24-byte scroll section (max 100, page 10) and one 20-byte table, 66 bytes in
		/// all. The last 4 bytes stay zero. When FeatureFlags.iew(25804) is true, nothing is
		/// written.
		/// </summary>
		internal void WriteShapeRecord(Shape shape, int objectId)
		{
			if (FeatureFlags.iew(25804))
			{
				return;
			}
			if (this.bzz == null)
			{
				base.SetRecordLength(70);
				this.bzz = new byte[(int)base.GetRecordLength()];
				int offset = this.WriteObjectHeader(shape);
				// Bytes 8 and 9 are the header's flag bytes (header offset 4 plus 4 and 5). This
				// overwrites them: 1 keeps only the lock bit, and 33 sets bits 1 and 32.
				this.bzz[8] = 1;
				this.bzz[9] = 33;
				offset += this.WriteDropDownScrollData(offset, 100, 10);
				MsoDrawingType drawingType = shape.MsoDrawingType;
				if (drawingType == MsoDrawingType.ComboBox)
				{
					// The table is chosen by the type of the object method_69 returns. If the
					// source is none of the three types, or the shape is not a ComboBox, the last
					// 24 bytes of the buffer stay zero.
					object source = ((ComboBox)shape).method_69();
					if (source is AutoFilter)
					{
						byte[] autoFilterData = new byte[]
						{
							19,
							0,
							238,
							31,
							0,
							0,
							0,
							0,
							4,
							0,
							1,
							3,
							0,
							0,
							2,
							0,
							8,
							0,
							108,
							0
						};
						Array.Copy(autoFilterData, 0, this.bzz, offset, autoFilterData.Length);
						return;
					}
					if (source is ValidationCollection)
					{
						byte[] validationData = new byte[]
						{
							19,
							0,
							238,
							31,
							0,
							0,
							0,
							0,
							1,
							0,
							1,
							6,
							0,
							0,
							2,
							0,
							8,
							0,
							64,
							0
						};
						Array.Copy(validationData, 0, this.bzz, offset, validationData.Length);
						return;
					}
					if (source is PivotTable)
					{
						byte[] pivotData = new byte[]
						{
							19,
							0,
							238,
							31,
							0,
							0,
							0,
							0,
							0,
							0,
							1,
							1,
							0,
							0,
							2,
							0,
							8,
							0,
							0,
							0
						};
						Array.Copy(pivotData, 0, this.bzz, offset, pivotData.Length);
						return;
					}
				}
			}
			else
			{
				// Offset 6 is where WriteObjectHeader put the object ID (header offset 4 plus 2),
				// so a reused buffer gets the new ID without being rebuilt.
				Array.Copy(BitConverter.GetBytes((ushort)objectId), 0, this.bzz, 6, 2);
			}
		}

		/// <summary>
		/// Dispatches by drawing type, and writes only when FeatureFlags.iew(25808) is true. List
		/// boxes, check boxes, radio buttons, most combo boxes and OLE objects for which method_82
		/// is true go straight to their own writers. Other shapes that carry extra byte blocks go
		/// to WriteShapeWithExtras. Everything else starts from a 26-byte length and goes through
		/// the second switch.
		/// </summary>
		internal void WriteShape(Shape shape)
		{
			if (FeatureFlags.iew(25808))
			{
				MsoDrawingType drawingType = shape.MsoDrawingType;
				switch (drawingType)
				{
					case MsoDrawingType.ListBox:
						this.WriteListBox((ListBox)shape);
						return;
					case MsoDrawingType.GroupBox:
						break;
					case MsoDrawingType.ComboBox:
						// A combo box is written as a full control only when method_0 on its child
						// placement is false. Otherwise its stored extra blocks are copied as they
						// are.
						if (!shape.GetAnchorData().GetChildPlacement().method_0())
						{
							this.WriteComboBox((ComboBox)shape);
							return;
						}
						this.WriteShapeWithExtras(shape);
						return;
					case MsoDrawingType.CheckBox:
						this.WriteCheckBox((CheckBox)shape);
						return;
					case MsoDrawingType.RadioButton:
						this.WriteRadioButton((RadioButton)shape);
						return;
					default:
						if (drawingType == MsoDrawingType.OleObject && ((OleObject)shape).method_82())
						{
							this.WriteOleObject((OleObject)shape);
							return;
						}
						break;
				}
				// R7EKYcb4F holds raw byte blocks. If any exist, they replace every type-specific
				// body below, so even group boxes and groups are written as header plus blocks.
				if (shape.GetObjectRecord().R7EKYcb4F != null && shape.GetObjectRecord().R7EKYcb4F.Count != 0)
				{
					this.WriteShapeWithExtras(shape);
					return;
				}
				// 26 is the 22-byte header plus 4 bytes left zero at the end. Each writer in the
				// second switch grows this value instead of setting its own.
				base.SetRecordLength(26);
				drawingType = shape.MsoDrawingType;
				switch (drawingType)
				{
					case MsoDrawingType.Spinner:
					case MsoDrawingType.ScrollBar:
						this.WriteSpinnerOrScrollBar(shape);
						return;
					case MsoDrawingType.ListBox:
						break;
					case MsoDrawingType.GroupBox:
						this.WriteGroupBox((GroupBox)shape);
						return;
					case MsoDrawingType.Group:
						this.WriteGroup((GroupShape)shape);
						return;
					default:
						if (drawingType == MsoDrawingType.OleObject)
						{
							this.WriteOleObject((OleObject)shape);
							return;
						}
						break;
				}
				// For shapes without a dedicated writer, the stored bytes in cjdH5Lj7b follow the
				// header. With none, the body is just the header and 4 zero bytes.
				byte[] rawData = shape.GetObjectRecord().cjdH5Lj7b;
				if (rawData != null)
				{
					// Every size must be added before the buffer is allocated, because the buffer
					// is sized from GetRecordLength() exactly once.
					base.SetRecordLength((short)(base.GetRecordLength() + (short)rawData.Length));
				}
				this.bzz = new byte[(int)base.GetRecordLength()];
				int offset = this.WriteObjectHeader(shape);
				if (rawData != null)
				{
					Array.Copy(rawData, 0, this.bzz, offset, rawData.Length);
					offset += rawData.Length;
				}
			}
		}

		/// <summary>
		/// Totals the lengths of all R7EKYcb4F blocks, each cast to short first. It returns 0 when
		/// the list is null or empty, and WriteOleObject uses that 0 to skip the copy loop.
		/// </summary>
		internal int GetExtraDataLength(Shape shape)
		{
			int length = 0;
			if (shape.GetObjectRecord().R7EKYcb4F != null && shape.GetObjectRecord().R7EKYcb4F.Count != 0)
			{
				foreach (byte[] extra in shape.GetObjectRecord().R7EKYcb4F)
				{
					length += (int)((short)extra.Length);
				}
			}
			return length;
		}

		/// <summary>
		/// Writes a 22-byte header followed by every extra block in list order, with no trailing
		/// zero bytes. The same list is walked twice, once for the size and once for the copy, so
		/// it must not change between the two passes.
		/// </summary>
		internal void WriteShapeWithExtras(Shape shape)
		{
			if (FeatureFlags.iew(25812))
			{
				return;
			}
			base.SetRecordLength(22);
			if (shape.GetObjectRecord().R7EKYcb4F != null && shape.GetObjectRecord().R7EKYcb4F.Count != 0)
			{
				foreach (byte[] extra in shape.GetObjectRecord().R7EKYcb4F)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)extra.Length));
				}
			}
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(shape);
			if (shape.GetObjectRecord().R7EKYcb4F != null && shape.GetObjectRecord().R7EKYcb4F.Count != 0)
			{
				foreach (byte[] extra in shape.GetObjectRecord().R7EKYcb4F)
				{
					Array.Copy(extra, 0, this.bzz, offset, extra.Length);
					offset += (int)((short)extra.Length);
				}
			}
		}

		/// <summary>
		/// Adds a 10-byte section (tag 15, size 6) to the 26 set by WriteShape. For example, 26 +
		/// 10 = 36 bytes: a 22-byte header, the section and 4 zero bytes.
		/// </summary>
		internal void WriteGroupBox(GroupBox groupBox)
		{
			base.SetRecordLength((short)(base.GetRecordLength() + 10));
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(groupBox);
			this.bzz[offset] = 15;
			this.bzz[offset + 2] = 6;
			offset += 4;
			// The flag byte sits 4 bytes into the section's 6-byte payload, and it is set only for
			// a group box without a shadow.
			if (!groupBox.Shadow)
			{
				this.bzz[offset + 4] = 1;
			}
			offset += 6;
		}

		/// <summary>
		/// Adds a 6-byte section (tag 6, payload size 2) after the header. The length grows 26 to
		/// 32, so 4 zero bytes remain at the end.
		/// </summary>
		internal void WriteGroup(GroupShape groupShape)
		{
			base.SetRecordLength((short)(base.GetRecordLength() + 6));
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(groupShape);
			this.bzz[offset] = 6;
			this.bzz[offset + 2] = 2;
			offset += 6;
		}

		/// <summary>
		/// Builds a radio button record only when FeatureFlags.iew(25816) is true. Sections: header
		/// 22, tag 10 (16 bytes), tag 11 (10), tag 18 (12), tag 17 (8). That is 68 bytes, plus 4
		/// zero bytes, giving 72. A linked cell adds a formula section of 11 plus the formula
		/// length, and the extra blocks are appended last.
		/// </summary>
		internal void WriteRadioButton(RadioButton radioButton)
		{
			if (FeatureFlags.iew(25816))
			{
				base.SetRecordLength(72);
				byte[] linkedCell = radioButton.GetLinkedCellName();
				if (linkedCell != null)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)(11 + linkedCell.Length)));
				}
				if (radioButton.GetObjectRecord().R7EKYcb4F != null && radioButton.GetObjectRecord().R7EKYcb4F.Count > 0)
				{
					foreach (byte[] extra in radioButton.GetObjectRecord().R7EKYcb4F)
					{
						base.SetRecordLength((short)(base.GetRecordLength() + (short)extra.Length));
					}
				}
				this.bzz = new byte[(int)base.GetRecordLength()];
				int offset = this.WriteObjectHeader(radioButton);
				this.bzz[offset] = 10;
				this.bzz[offset + 2] = 12;
				offset += 4;
				// The checked state is written in three places: the tag 10 payload, the pair of
				// values in the tag 11 payload, and the tag 18 payload.
				if (radioButton.IsChecked)
				{
					this.bzz[offset] = 1;
				}
				if (linkedCell != null)
				{
					this.bzz[offset + 2] = 12;
					this.bzz[offset + 4] = 108;
					this.bzz[offset + 5] = 1;
				}
				// The tag 10 payload is 12 bytes. The linked-cell values are set only when a
				// formula section will actually follow.
				this.bzz[offset + 10] = 3;
				offset += 12;
				this.bzz[offset] = 11;
				this.bzz[offset + 2] = 6;
				offset += 4;
				if (radioButton.IsChecked)
				{
					this.bzz[offset] = 88;
					this.bzz[offset + 1] = 14;
				}
				else
				{
					this.bzz[offset] = 240;
					this.bzz[offset + 1] = 37;
				}
				this.bzz[offset + 2] = 202;
				this.bzz[offset + 3] = 1;
				this.bzz[offset + 4] = 1;
				offset += 6;
				// The formula goes between the tag 11 and tag 18 sections, matching the 11 +
				// formula length counted before allocation.
				if (linkedCell != null)
				{
					offset += this.WriteCheckLinkFormula(offset, linkedCell);
				}
				this.bzz[offset] = 18;
				this.bzz[offset + 2] = 8;
				offset += 4;
				if (radioButton.IsChecked)
				{
					this.bzz[offset] = 1;
				}
				if (radioButton.Shadow)
				{
					this.bzz[offset + 6] = 2;
				}
				else
				{
					this.bzz[offset + 6] = 3;
				}
				offset += 8;
				this.bzz[offset] = 17;
				this.bzz[offset + 2] = 4;
				offset += 4;
				this.bzz[offset + 2] = 1;
				offset += 4;
				if (radioButton.GetObjectRecord().R7EKYcb4F != null && radioButton.GetObjectRecord().R7EKYcb4F.Count > 0)
				{
					foreach (byte[] extra in radioButton.GetObjectRecord().R7EKYcb4F)
					{
						Array.Copy(extra, 0, this.bzz, offset, extra.Length);
						offset += (int)((short)extra.Length);
					}
				}
			}
		}

		/// <summary>
		/// Grows whatever length is set on entry by 54, plus the linked-cell formula and all extra
		/// blocks, so the value present on entry is part of the buffer size. When
		/// FeatureFlags.iew(25820) is true, it returns without writing.
		/// </summary>
		internal void WriteCheckBox(CheckBox checkBox)
		{
			if (FeatureFlags.iew(25820))
			{
				return;
			}
			base.SetRecordLength((short)(base.GetRecordLength() + 54));
			CheckValueType checkValueType = checkBox.dkg();
			byte[] linkedCell = checkBox.GetLinkedCellName();
			if (linkedCell != null)
			{
				base.SetRecordLength((short)(base.GetRecordLength() + (short)(11 + linkedCell.Length)));
			}
			if (checkBox.GetObjectRecord().R7EKYcb4F != null && checkBox.GetObjectRecord().R7EKYcb4F.Count > 0)
			{
				foreach (byte[] extra in checkBox.GetObjectRecord().R7EKYcb4F)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)extra.Length));
				}
			}
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(checkBox);
			this.bzz[offset] = 10;
			this.bzz[offset + 2] = 12;
			offset += 4;
			// dkg's value is cast to a byte and stored both here and in the tag 18 section, so
			// both carry the same check state.
			this.bzz[offset] = (byte)checkValueType;
			if (linkedCell != null)
			{
				this.bzz[offset + 2] = 12;
				this.bzz[offset + 4] = 201;
				this.bzz[offset + 5] = 1;
			}
			offset += 12;
			if (linkedCell != null)
			{
				offset += this.WriteCheckLinkFormula(offset, linkedCell);
			}
			// Only the first extra block starting with bytes 4, 0 is placed before the tag 18
			// section. The whole list was counted in the length, so any further blocks leave zero
			// bytes at the end.
			if (checkBox.GetObjectRecord().R7EKYcb4F != null && checkBox.GetObjectRecord().R7EKYcb4F.Count > 0)
			{
				foreach (byte[] extra in checkBox.GetObjectRecord().R7EKYcb4F)
				{
					if (extra[0] == 4 && extra[1] == 0)
					{
						Array.Copy(extra, 0, this.bzz, offset, extra.Length);
						offset += (int)((short)extra.Length);
						break;
					}
				}
			}
			this.bzz[offset] = 18;
			this.bzz[offset + 2] = 8;
			offset += 4;
			this.bzz[offset] = (byte)checkValueType;
			if (checkBox.Shadow)
			{
				this.bzz[offset + 6] = 2;
			}
			else
			{
				this.bzz[offset + 6] = 3;
			}
			offset += 8;
			// After the tag 18 section, only the first block that does not start with 4, 0 is
			// copied. A check box therefore writes at most two extra blocks.
			if (checkBox.GetObjectRecord().R7EKYcb4F != null && checkBox.GetObjectRecord().R7EKYcb4F.Count > 0)
			{
				foreach (byte[] extra in checkBox.GetObjectRecord().R7EKYcb4F)
				{
					if (extra[0] != 4 || extra[1] != 0)
					{
						Array.Copy(extra, 0, this.bzz, offset, extra.Length);
						offset += (int)((short)extra.Length);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Builds a combo box record only when FeatureFlags.iew(25824) is true. It starts at 70 and
		/// adds the extra blocks, the linked-cell formula, 7 plus the input-range length, and each
		/// list item that fits. The body then goes header, drop-down scroll data, first block
		/// starting with 4, formula, first other block, list data.
		/// </summary>
		internal void WriteComboBox(ComboBox comboBox)
		{
			if (FeatureFlags.iew(25824))
			{
				base.SetRecordLength(70);
				if (comboBox.GetObjectRecord().R7EKYcb4F != null && comboBox.GetObjectRecord().R7EKYcb4F.Count > 0)
				{
					foreach (byte[] extra in comboBox.GetObjectRecord().R7EKYcb4F)
					{
						base.SetRecordLength((short)(base.GetRecordLength() + (short)extra.Length));
					}
				}
				byte[] linkedCell = comboBox.GetLinkedCellName();
				if (linkedCell != null)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)(11 + linkedCell.Length)));
				}
				int itemCount = 0;
				byte[] inputRange = comboBox.method_70();
				if (inputRange != null)
				{
					itemCount = comboBox.method_72();
					base.SetRecordLength((short)(base.GetRecordLength() + (short)(7 + inputRange.Length)));
				}
				short itemSize = 0;
				// Each item takes 3 + 2 × chars bytes: a 2-byte count, a flag byte and UTF-16
				// text. Counting stops at the first item that would push the length past 8224,
				// even if later items are smaller.
				if (comboBox.ooVKiv6k6 != null)
				{
					for (int i = 0; i < comboBox.ooVKiv6k6.Length; i++)
					{
						itemSize = (short)(3 + comboBox.ooVKiv6k6[i].Length * 2);
						// For example, at length 8200 an item of 12 characters needs 27 bytes.
						// 8227 is over 8224, so it and all later items are left out of the buffer
						// size, and WriteListData moves them to continuation buffers.
						if (base.GetRecordLength() + itemSize > 8224)
						{
							break;
						}
						base.SetRecordLength((short)(base.GetRecordLength() + itemSize));
					}
				}
				this.bzz = new byte[(int)base.GetRecordLength()];
				int offset = this.WriteObjectHeader(comboBox);
				offset += this.WriteDropDownScrollData(offset, 0, 8);
				if (comboBox.GetObjectRecord().R7EKYcb4F != null && comboBox.GetObjectRecord().R7EKYcb4F.Count > 0)
				{
					foreach (byte[] extra in comboBox.GetObjectRecord().R7EKYcb4F)
					{
						if (extra[0] == 4)
						{
							Array.Copy(extra, 0, this.bzz, offset, extra.Length);
							offset += (int)((short)extra.Length);
							break;
						}
					}
				}
				if (linkedCell != null)
				{
					offset += this.WriteLinkedCellFormula(offset, linkedCell);
				}
				if (comboBox.GetObjectRecord().R7EKYcb4F != null && comboBox.GetObjectRecord().R7EKYcb4F.Count > 0)
				{
					foreach (byte[] extra in comboBox.GetObjectRecord().R7EKYcb4F)
					{
						if (extra[0] != 4)
						{
							Array.Copy(extra, 0, this.bzz, offset, extra.Length);
							offset += (int)((short)extra.Length);
							break;
						}
					}
				}
				// Passes -1 for selection type 0's selected list and the real DropDownLines, so
				// WriteListData writes the extra 6-byte drop-down part. The item strings come from
				// ooVKiv6k6.
				offset += this.WriteListData(offset, inputRange, itemCount, comboBox.SelectedIndex, comboBox.Shadow, 0, comboBox.DropDownLines, null, comboBox.ooVKiv6k6);
			}
		}

		/// <summary>
		/// Writes a list box record, returning early when FeatureFlags.iew(25828) is true. The base
		/// 60 is the 22-byte header, the 24-byte scroll section and the 14 fixed bytes of the list
		/// section, which has no drop-down part. Extras are counted here but never copied, so their
		/// bytes stay zero at the end.
		/// </summary>
		internal void WriteListBox(ListBox listBox)
		{
			if (FeatureFlags.iew(25828))
			{
				return;
			}
			base.SetRecordLength(60);
			if (listBox.GetObjectRecord().R7EKYcb4F != null && listBox.GetObjectRecord().R7EKYcb4F.Count > 0)
			{
				foreach (byte[] extra in listBox.GetObjectRecord().R7EKYcb4F)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)extra.Length));
				}
			}
			byte[] linkedCell = listBox.GetLinkedCellName();
			if (linkedCell != null)
			{
				base.SetRecordLength((short)(base.GetRecordLength() + (short)(11 + linkedCell.Length)));
			}
			int itemCount = 0;
			byte[] inputRange = listBox.method_69();
			if (inputRange != null)
			{
				itemCount = listBox.ItemCount;
				base.SetRecordLength((short)(base.GetRecordLength() + (short)(7 + inputRange.Length)));
				// For any selection type other than Single, one byte per item is reserved.
				// WriteListData sets a byte to 1 for each selected index.
				if (listBox.SelectionType != SelectionType.Single)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)itemCount));
				}
			}
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(listBox);
			// The current value, minimum, maximum and increment come from method_74, method_76,
			// method_78 and dkk, in that order.
			offset += this.WriteListScrollData(offset, listBox.method_74(), listBox.method_76(), listBox.method_78(), listBox.dkk(), listBox.PageChange, listBox.Shadow);
			if (linkedCell != null)
			{
				offset += this.WriteLinkedCellFormula(offset, linkedCell);
			}
			offset += this.WriteListData(offset, inputRange, itemCount, listBox.SelectedIndex, listBox.Shadow, (byte)listBox.SelectionType, -1, listBox.method_72(), null);
		}

		/// <summary>
		/// Adds 24 bytes of scroll data, plus an optional linked-cell formula, to the 26 set by
		/// WriteShape. Writes only when FeatureFlags.iew(25832) is true. Without a link, 26 + 24 =
		/// 50 bytes, and the last 4 are zero.
		/// </summary>
		internal void WriteSpinnerOrScrollBar(Shape shape)
		{
			if (FeatureFlags.iew(25832))
			{
				base.SetRecordLength((short)(base.GetRecordLength() + 24));
				byte[] linkedCell = null;
				if (shape.MsoDrawingType == MsoDrawingType.ScrollBar)
				{
					linkedCell = ((ScrollBar)shape).GetLinkedCellName();
				}
				else
				{
					linkedCell = ((Spinner)shape).GetLinkedCellName();
				}
				if (linkedCell != null)
				{
					base.SetRecordLength((short)(base.GetRecordLength() + (short)(11 + linkedCell.Length)));
				}
				this.bzz = new byte[(int)base.GetRecordLength()];
				int offset = this.WriteObjectHeader(shape);
				if (shape.MsoDrawingType == MsoDrawingType.ScrollBar)
				{
					offset += this.WriteScrollBarData(offset, (ScrollBar)shape);
				}
				else
				{
					offset += this.WriteSpinnerData(offset, (Spinner)shape);
				}
				if (linkedCell != null)
				{
					offset += this.WriteLinkedCellFormula(offset, linkedCell);
				}
			}
		}

		/// <summary>
		/// Fills the 24-byte tag 12 section (payload size 20) with the spinner's value, minimum,
		/// maximum, increment and HjAGRvPwN's value, each as an unsigned 16-bit little-endian
		/// number. It always returns 24, so the caller's offset is right whichever branch runs.
		/// </summary>
		private int WriteSpinnerData(int offset, Spinner spinner)
		{
			if (!FeatureFlags.iew(25836))
			{
				this.bzz[offset] = 12;
				this.bzz[offset + 2] = 20;
				offset += 4;
				offset += 4;
				Array.Copy(BitConverter.GetBytes((ushort)spinner.CurrentValue), 0, this.bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)spinner.Min), 0, this.bzz, offset + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)spinner.Max), 0, this.bzz, offset + 4, 2);
			}
			Array.Copy(BitConverter.GetBytes((ushort)spinner.IncrementalChange), 0, this.bzz, offset + 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)spinner.HjAGRvPwN()), 0, this.bzz, offset + 8, 2);
			// The fixed 16 and the shadow byte (1 with a shadow, 9 without) are written the same
			// way by the other scroll writers.
			this.bzz[offset + 12] = 16;
			if (spinner.Shadow)
			{
				this.bzz[offset + 14] = 1;
			}
			else
			{
				this.bzz[offset + 14] = 9;
			}
			return 24;
		}

		/// <summary>
		/// Same 24-byte layout as WriteSpinnerData, except offset + 8 holds PageChange and offset +
		/// 10 holds 1 for a horizontal bar.
		/// </summary>
		private int WriteScrollBarData(int offset, ScrollBar scrollBar)
		{
			if (!FeatureFlags.iew(25840))
			{
				this.bzz[offset] = 12;
				this.bzz[offset + 2] = 20;
				offset += 4;
				offset += 4;
				Array.Copy(BitConverter.GetBytes((ushort)scrollBar.CurrentValue), 0, this.bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)scrollBar.Min), 0, this.bzz, offset + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)scrollBar.Max), 0, this.bzz, offset + 4, 2);
				Array.Copy(BitConverter.GetBytes((ushort)scrollBar.IncrementalChange), 0, this.bzz, offset + 6, 2);
			}
			Array.Copy(BitConverter.GetBytes((ushort)scrollBar.PageChange), 0, this.bzz, offset + 8, 2);
			if (scrollBar.IsHorizontal)
			{
				this.bzz[offset + 10] = 1;
			}
			this.bzz[offset + 12] = 16;
			if (scrollBar.Shadow)
			{
				this.bzz[offset + 14] = 1;
			}
			else
			{
				this.bzz[offset + 14] = 9;
			}
			return 24;
		}

		/// <summary>
		/// Writes the 24-byte scroll section for drop-downs: maxValue goes at payload offset 8, 1
		/// at offset 10, and pageChange at offset 12. WriteShapeRecord passes 100 and 10, and
		/// WriteComboBox passes 0 and 8.
		/// </summary>
		private int WriteDropDownScrollData(int offset, int maxValue, int pageChange)
		{
			if (!FeatureFlags.iew(25844))
			{
				this.bzz[offset] = 12;
				this.bzz[offset + 2] = 20;
				offset += 4;
				Array.Copy(BitConverter.GetBytes((ushort)maxValue), 0, this.bzz, offset + 8, 2);
				this.bzz[offset + 10] = 1;
			}
			Array.Copy(BitConverter.GetBytes((ushort)pageChange), 0, this.bzz, offset + 12, 2);
			this.bzz[offset + 16] = 16;
			this.bzz[offset + 18] = 1;
			return 24;
		}

		/// <summary>
		/// Takes its values as arguments instead of reading a shape, so WriteListBox can pass
		/// values computed by its own methods. Otherwise it uses the same layout and 24-byte return
		/// value as the spinner writer.
		/// </summary>
		private int WriteListScrollData(int offset, int currentValue, int minValue, int maxValue, int incrementalChange, int pageChange, bool shadow)
		{
			if (!FeatureFlags.iew(25848))
			{
				this.bzz[offset] = 12;
				this.bzz[offset + 2] = 20;
				offset += 4;
				offset += 4;
				Array.Copy(BitConverter.GetBytes((ushort)currentValue), 0, this.bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)minValue), 0, this.bzz, offset + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)maxValue), 0, this.bzz, offset + 4, 2);
			}
			Array.Copy(BitConverter.GetBytes((ushort)incrementalChange), 0, this.bzz, offset + 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)pageChange), 0, this.bzz, offset + 8, 2);
			this.bzz[offset + 12] = 16;
			if (shadow)
			{
				this.bzz[offset + 14] = 1;
			}
			else
			{
				this.bzz[offset + 14] = 9;
			}
			return 24;
		}

		/// <summary>
		/// Writes a tag 14 section whose size is 7 + the formula length. Inside, the formula length
		/// and fixed bytes are followed by the formula itself. The return value of 11 + length
		/// matches what every caller added to the record length; a 7-byte formula, for example,
		/// takes 18 bytes.
		/// </summary>
		private int WriteLinkedCellFormula(int offset, byte[] formula)
		{
			if (!FeatureFlags.iew(25852))
			{
				this.bzz[offset] = 14;
				this.bzz[offset + 2] = (byte)(7 + formula.Length);
				offset += 4;
				this.bzz[offset] = (byte)formula.Length;
				this.bzz[offset + 2] = 104;
			}
			this.bzz[offset + 3] = 42;
			this.bzz[offset + 4] = 202;
			this.bzz[offset + 5] = 1;
			Array.Copy(formula, 0, this.bzz, offset + 6, formula.Length);
			return 11 + formula.Length;
		}

		/// <summary>
		/// Writes the tag 19 list section and returns the bytes it used. Its parts are an optional
		/// input-range formula, the selected index and a flag byte, an optional drop-down part,
		/// inline items and per-item selection bytes. When the items run past the allocated length,
		/// the rest go to 8228-byte continuation buffers instead.
		/// </summary>
		private int WriteListData(int offset, byte[] inputRange, int itemCount, int selectedIndex, bool shadow, byte selectionType, int dropDownLines, ArrayList selectedItems, string[] items)
		{
			int start = offset;
			this.bzz[offset] = 19;
			this.bzz[offset + 2] = 238;
			this.bzz[offset + 3] = 31;
			offset += 4;
			if (inputRange != null)
			{
				// The range part's size is range length + 7: a 4-byte prefix, 2 + 4 fixed bytes,
				// the range and 1 closing byte. The item count follows only if it is nonzero.
				Array.Copy(BitConverter.GetBytes((ushort)(inputRange.Length + 7)), 0, this.bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)inputRange.Length), 0, this.bzz, offset + 2, 2);
				offset += 4;
				this.bzz[offset++] = 104;
				this.bzz[offset++] = 42;
				this.bzz[offset++] = 192;
				this.bzz[offset++] = 1;
				Array.Copy(inputRange, 0, this.bzz, offset, inputRange.Length);
				offset += inputRange.Length;
				this.bzz[offset++] = 240;
				if (itemCount != 0)
				{
					Array.Copy(BitConverter.GetBytes((ushort)itemCount), 0, this.bzz, offset, 2);
				}
				offset += 2;
			}
			else
			{
				if (items != null)
				{
					Array.Copy(BitConverter.GetBytes((ushort)items.Length), 0, this.bzz, offset + 2, 2);
				}
				offset += 4;
			}
			// The index is stored one-based, so index 2 becomes 3. A value of -1, or any nonzero
			// selection type, leaves the field zero.
			if (selectionType == 0 && selectedIndex != -1)
			{
				Array.Copy(BitConverter.GetBytes((ushort)(selectedIndex + 1)), 0, this.bzz, offset, 2);
			}
			// For example, selection type 1 with inline items, no range and no shadow gives 0x10 |
			// 2 | 8 = 26.
			byte flags = (byte)(selectionType << 4);
			if (items != null && inputRange == null)
			{
				flags |= 2;
			}
			if (!shadow)
			{
				flags |= 8;
			}
			this.bzz[offset + 2] = flags;
			offset += 6;
			if (dropDownLines != -1)
			{
				Array.Copy(BitConverter.GetBytes((ushort)dropDownLines), 0, this.bzz, offset + 2, 2);
				offset += 6;
			}
			// Inline items are written after a 4-byte gap. Once the offset reaches the allocated
			// length, every remaining item is handled by the inner while loop, which leaves i at
			// items.Length and so also ends the for loop.
			if (items != null)
			{
				offset += 4;
				for (int i = 0; i < items.Length; i++)
				{
					if (offset >= (int)base.GetRecordLength())
					{
						// The main record's section size is rewritten to cover only the bytes that
						// fit. For a length of 8224 and a list section starting at 46, that is
						// 8224 − 50 − 1 = 8173.
						int length = (int)base.GetRecordLength() - (start + 4) - 1;
						Array.Copy(BitConverter.GetBytes(length), 0, this.bzz, start + 2, 2);
						this.continueRecords = new ArrayList();
						byte[] record = new byte[8228];
						record[0] = 60;
						this.continueRecords.Add(record);
						int position = 4;
						// Each continuation buffer has 60 in its first byte, its data length in
						// bytes 2 and 3, and items packed from byte 4. The length is filled in
						// only when the buffer is closed, or after the loop if it holds anything.
						while (i < items.Length)
						{
							// A new buffer starts when the next item would pass the 8228-byte end.
							// An item is never split across two buffers.
							if (position + 3 + 2 * items[i].Length > record.Length)
							{
								Array.Copy(BitConverter.GetBytes(position - 4), 0, record, 2, 2);
								record = new byte[8228];
								record[0] = 60;
								this.continueRecords.Add(record);
								position = 4;
							}
							Array.Copy(BitConverter.GetBytes((ushort)items[i].Length), 0, record, position, 2);
							record[position + 2] = 1;
							Array.Copy(Encoding.Unicode.GetBytes(items[i]), 0, record, position + 3, items[i].Length * 2);
							position += 3 + items[i].Length * 2;
							i++;
						}
						if (position > 4)
						{
							Array.Copy(BitConverter.GetBytes(position - 4), 0, record, 2, 2);
						}
					}
					else
					{
						Array.Copy(BitConverter.GetBytes((ushort)items[i].Length), 0, this.bzz, offset, 2);
						this.bzz[offset + 2] = 1;
						Array.Copy(Encoding.Unicode.GetBytes(items[i]), 0, this.bzz, offset + 3, items[i].Length * 2);
						offset += 3 + items[i].Length * 2;
					}
				}
			}
			// Selection bytes are indexed from the current offset by each item index in
			// selectedItems. The offset then moves past itemCount bytes, matching the itemCount
			// bytes WriteListBox reserved.
			if (selectionType != 0 && selectedItems != null && selectedItems.Count != 0)
			{
				foreach (ushort index in selectedItems)
				{
					this.bzz[offset + (int)index] = 1;
				}
				offset += itemCount;
			}
			return offset - start;
		}

		/// <summary>
		/// Same shape as WriteLinkedCellFormula, but uses tag 20 and different fixed bytes. It is
		/// the variant used by check boxes and radio buttons.
		/// </summary>
		private int WriteCheckLinkFormula(int offset, byte[] formula)
		{
			if (!FeatureFlags.iew(25856))
			{
				this.bzz[offset] = 20;
				this.bzz[offset + 2] = (byte)(7 + formula.Length);
				offset += 4;
				this.bzz[offset] = (byte)formula.Length;
				this.bzz[offset + 2] = 184;
			}
			this.bzz[offset + 3] = 44;
			this.bzz[offset + 4] = 202;
			this.bzz[offset + 5] = 1;
			Array.Copy(formula, 0, this.bzz, offset + 6, formula.Length);
			return 11 + formula.Length;
		}

		/// <summary>
		/// Writes an OLE object as a 22-byte header, two 6-byte sections (tags 7 and 8), a link or
		/// embedded section, then any extra blocks. Returns early when FeatureFlags.iew(25860) is
		/// true. The length formula 26 + 12 + dataLength + 4 + extras counts 4 bytes left zero at
		/// the end.
		/// </summary>
		internal void WriteOleObject(OleObject oleObject)
		{
			if (FeatureFlags.iew(25860))
			{
				return;
			}
			base.SetRecordLength(26);
			int dataLength = 0;
			byte[] progIdBytes = null;
			bool padded = false;
			byte[] linkData = null;
			bool isLink = oleObject.IsLink;
			if (isLink)
			{
				linkData = new byte[]
				{
					9,
					0,
					16,
					0,
					14,
					0,
					7,
					0,
					232,
					72,
					230,
					4,
					57,
					0,
					0,
					0,
					0,
					0,
					0,
					0
				};
				// A linked object becomes a link only if method_89 gives an index and a 1-based
				// name whose method_3 equals the object ID exists. Otherwise isLink is cleared and
				// the embedded form is used.
				int linkIndex = oleObject.method_89();
				if (linkIndex != -1)
				{
					LinkTarget linkTarget = oleObject.GetParentSheet().GetExternalLinks().Gi0KQbSth(linkIndex);
					int nameIndex = -1;
					for (int i = 0; i < linkTarget.Names().Count; i++)
					{
						if (((LinkedExternalName)linkTarget.Names()[i]).method_3() == oleObject.GetObjectId())
						{
							nameIndex = i + 1;
							break;
						}
					}
					// The link index and name index are patched into the copied table at bytes 13
					// and 15. dataLength is then 16, the table minus its 4-byte section prefix.
					if (nameIndex != -1)
					{
						Array.Copy(BitConverter.GetBytes(linkIndex), 0, linkData, 13, 2);
						Array.Copy(BitConverter.GetBytes(nameIndex), 0, linkData, 15, 2);
						dataLength = linkData.Length - 4;
					}
					else
					{
						isLink = false;
					}
				}
				else
				{
					isLink = false;
				}
			}
			if (!isLink)
			{
				// For example, an 8-byte ProgID gives 21 + 8 = 29. That is odd, so it is padded to
				// 30: 2 size bytes, 12 fixed bytes, 3 count and flag bytes, 8 ProgID bytes, 1 pad
				// byte and a 4-byte object ID.
				progIdBytes = ByteStringDecoder.Encode(oleObject.ProgID);
				dataLength = 21 + progIdBytes.Length;
				if (padded = (dataLength % 2 != 0))
				{
					dataLength++;
				}
			}
			base.SetRecordLength((short)(base.GetRecordLength() + (short)(12 + dataLength + 4)));
			int extraLength = this.GetExtraDataLength(oleObject);
			base.SetRecordLength((short)(base.GetRecordLength() + (short)extraLength));
			this.bzz = new byte[(int)base.GetRecordLength()];
			int offset = this.WriteObjectHeader(oleObject);
			this.bzz[offset] = 7;
			this.bzz[offset + 2] = 2;
			this.bzz[offset + 4] = 2;
			offset += 6;
			this.bzz[offset] = 8;
			this.bzz[offset + 2] = 2;
			this.bzz[offset + 4] = oleObject.method_71();
			offset += 6;
			if (isLink)
			{
				Array.Copy(linkData, 0, this.bzz, offset, linkData.Length);
				offset += linkData.Length;
			}
			else
			{
				this.bzz[offset] = 9;
				Array.Copy(BitConverter.GetBytes((ushort)dataLength), 0, this.bzz, offset + 2, 2);
				offset += 4;
				Array.Copy(BitConverter.GetBytes((ushort)(dataLength - 6)), 0, this.bzz, offset, 2);
				offset += 2;
				byte[] embedHeader = new byte[]
				{
					5,
					0,
					148,
					14,
					202,
					1,
					2,
					220,
					19,
					168,
					1,
					3
				};
				Array.Copy(embedHeader, 0, this.bzz, offset, embedHeader.Length);
				offset += embedHeader.Length;
				Array.Copy(BitConverter.GetBytes((ushort)oleObject.ProgID.Length), 0, this.bzz, offset, 2);
				// The flag is 0 when the encoded ProgID has one byte per character and 1
				// otherwise.
				this.bzz[offset + 2] = (byte)((progIdBytes.Length == oleObject.ProgID.Length) ? 0 : 1);
				offset += 3;
				Array.Copy(progIdBytes, 0, this.bzz, offset, progIdBytes.Length);
				offset += progIdBytes.Length;
				if (padded)
				{
					offset++;
				}
				Array.Copy(BitConverter.GetBytes(oleObject.GetObjectId()), 0, this.bzz, offset, 4);
				offset += 4;
			}
			if (extraLength != 0)
			{
				foreach (byte[] extra in oleObject.GetObjectRecord().R7EKYcb4F)
				{
					Array.Copy(extra, 0, this.bzz, offset, extra.Length);
					offset += extra.Length;
				}
			}
		}

		/// <summary>
		/// Writes the 22-byte header: tag 21, size 18 and an 18-byte body. The body holds the
		/// drawing type, with OLE objects written as 8, then a 16-bit object ID and two flag bytes:
		/// lock 1 and print 16, then 1, 32 and 64 from method_6, method_2 and method_4. When
		/// FeatureFlags.iew(25864) is true, only the flag bits are OR-ed in, at offsets counted
		/// from 0 instead of 4.
		/// </summary>
		internal int WriteObjectHeader(Shape shape)
		{
			int offset = 0;
			if (!FeatureFlags.iew(25864))
			{
				this.bzz[0] = 21;
				this.bzz[2] = 18;
				offset = 4;
				MsoDrawingType drawingType = shape.MsoDrawingType;
				if (drawingType == MsoDrawingType.OleObject)
				{
					this.bzz[offset] = 8;
				}
				else
				{
					this.bzz[offset] = (byte)shape.MsoDrawingType;
				}
				Array.Copy(BitConverter.GetBytes(shape.GetObjectId()), 0, this.bzz, offset + 2, 2);
				if (shape.IsLocked)
				{
					this.bzz[offset + 4] |= 1;
				}
			}
			if (shape.IsPrintable)
			{
				this.bzz[offset + 4] |= 16;
			}
			if (shape.GetObjectRecord().method_6())
			{
				this.bzz[offset + 5] |= 1;
			}
			if (shape.GetObjectRecord().method_2())
			{
				this.bzz[offset + 5] |= 32;
			}
			if (shape.GetObjectRecord().method_4())
			{
				this.bzz[offset + 5] |= 64;
			}
			offset += 18;
			return offset;
		}

		/// <summary>
		/// Writes the 4-byte prefix (record ID, then length) and the body, then each continuation
		/// buffer. Only the first length + 4 bytes of each continuation buffer are written, where
		/// length is read from its bytes 2 and 3, so unused space is not written. bzz must already
		/// have been built by one of the writers.
		/// </summary>
		internal void WriteRecordTo(LittleEndianWriter writer)
		{
			if (FeatureFlags.iew(25868))
			{
				return;
			}
			byte[] record = new byte[this.bzz.Length + 4];
			Array.Copy(BitConverter.GetBytes(this.GetRecordId()), 0, record, 0, 2);
			Array.Copy(BitConverter.GetBytes(this.GetRecordLength()), 0, record, 2, 2);
			Array.Copy(this.bzz, 0, record, 4, this.bzz.Length);
			writer.WriteAllBytes(record);
			if (this.continueRecords != null)
			{
				for (int i = 0; i < this.continueRecords.Count; i++)
				{
					byte[] continueRecord = (byte[])this.continueRecords[i];
					int length = (int)BitConverter.ToInt16(continueRecord, 2);
					writer.WriteBytes(continueRecord, length + 4);
				}
			}
		}

		/// <summary>
		/// Stays null unless WriteListData ran out of room in the main buffer. It then holds every
		/// continuation buffer, in order, for WriteRecordTo.
		/// </summary>
		private ArrayList continueRecords;
	}
}
