/*
 * Builds four table styles from theme colors; each factory method takes the workbook's worksheet
 * collection and returns a new named TableStyle. Every method follows the same three steps: create
 * a fixed-size array of Style objects bound to that collection, configure each entry through font,
 * pattern, GfdTZA9gU and mwjY4uMHN calls, then construct the TableStyle against wc.TableStyles and
 * attach the styles to element types through t8kuVhJqd. The array is filled from index 0 upward
 * but attached from the highest index down, so the last style built lands on the first element
 * listed. The methods share no state; each call produces fresh Style and TableStyle instances.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using System.Management;
using System.Net.Mail;

namespace TableStyles
{
	internal partial class TableStyleFactory
	{
		/// <summary>
		/// Builds a style whose colors all come from theme index 4 or theme index 1; it is the only
		/// accent method here that assigns a WholeTable element, and it has no FirstSubtotalColumn
		/// element.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle4(Aspose.Cells.WorksheetCollection wc)
		{
			Aspose.Cells.Style st = null;
			// Eleven slots, one per t8kuVhJqd call below. Adding an element means enlarging this
			// array and keeping the index-to-element pairing at the end in step, or an
			// IndexOutOfRangeException is thrown.
			Aspose.Cells.Style[] stleList = new Aspose.Cells.Style[11];
			st = new Aspose.Cells.Style(wc);
			stleList[0] = st;
			// Slot 0, which ends up on PageFieldValues, gets mwjY4uMHN calls with first arguments
			// 5 and 0, both in theme color 4 with a last argument of zero. Slot 1 repeats the same
			// pair for PageFieldLabels.
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728592), Aspose.Cells.ColorType.Theme, 4, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728604), Aspose.Cells.ColorType.Theme, 4, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[1] = st;
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728616), Aspose.Cells.ColorType.Theme, 4, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728628), Aspose.Cells.ColorType.Theme, 4, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[2] = st;
			// GfdTZA9gU with first argument 0 and no bold setting; slot 4 repeats this for
			// SecondSubtotalRow, while this slot goes to SecondRowSubheading.
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[3] = st;
			// Bold text paired with GfdTZA9gU(0, theme 1) is the recurring pattern for subheading
			// and subtotal rows. Slot 3 goes to FirstRowSubheading and slot 5 to FirstSubtotalRow.
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[4] = st;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[5] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[6] = st;
			// Setting Pattern to Solid comes with GfdTZA9gU calls on first arguments 1 and 2
			// carrying the same theme color and value. This holds for every solid entry in this
			// file.
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			// Six mwjY4uMHN calls (first arguments 3, 4, 5, 0, 8, 7) all use theme 4 with
			// 0.5999938962981048. This slot becomes FirstColumnStripe, while slot 7 keeps only
			// arguments 5 and 0 for FirstRowStripe.
			st.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(728640), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(728652), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728664), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728676), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(728688), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(728700), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st = new Aspose.Cells.Style(wc);
			stleList[7] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728712), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728724), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
			// Slot 8 becomes GrandTotalRow: bold theme-1 text on a solid theme-0 pattern, plus
			// mwjY4uMHN on 5 and 0 in theme 4.
			st = new Aspose.Cells.Style(wc);
			stleList[8] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, 0d);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, 0d);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728736), Aspose.Cells.ColorType.Theme, 4, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728748), Aspose.Cells.ColorType.Theme, 4, 0d);
			// Slot 9 becomes HeaderRow. It matches slot 8 except that it has no solid pattern.
			st = new Aspose.Cells.Style(wc);
			stleList[9] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728760), Aspose.Cells.ColorType.Theme, 4, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728772), Aspose.Cells.ColorType.Theme, 4, 0d);
			// Slot 10 becomes WholeTable: GfdTZA9gU(0, theme 1) and a single mwjY4uMHN call with
			// first argument 7, theme 4 and 0.7999816888943144.
			st = new Aspose.Cells.Style(wc);
			stleList[10] = st;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(728784), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			// The TableStyle is created against the collection's TableStyles with a name from
			// IUuZohKNx. Only the created object is returned here; nothing in this method adds it
			// to that collection.
			Aspose.Cells.Tables.TableStyle ts = new Aspose.Cells.Tables.TableStyle(wc.TableStyles, Resources2.FeatureFlags.IUuZohKNx(728796));
			// Each call passes 1 as its middle argument and a slot taken in descending order, 10
			// down to 0. Swapping two indices silently moves a look from one table element to
			// another without any error.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, stleList[10]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, stleList[9]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, stleList[8]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, stleList[7]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, stleList[6]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, stleList[5]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, stleList[4]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, stleList[3]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, stleList[2]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, stleList[1]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, stleList[0]);
			// The caller receives the fully populated style; every slot was assigned before this
			// point, so no element receives a null Style.
			return ts;
		}
		
		/// <summary>
		/// Same layout as the Accent6 method, but with theme index 8 wherever Accent6 uses 9. It
		/// uses FirstSubtotalColumn in place of WholeTable.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent5TableStyle(Aspose.Cells.WorksheetCollection wc)
		{
			Aspose.Cells.Style st = null;
			Aspose.Cells.Style[] stleList = new Aspose.Cells.Style[11];
			st = new Aspose.Cells.Style(wc);
			stleList[0] = st;
			// Slots 0 and 1 (PageFieldValues and PageFieldLabels) are identical: a solid theme-8
			// pattern at 0.7999816888943144, plus mwjY4uMHN on first argument 0 in theme 8 at
			// 0.3999755851924192.
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728832), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[1] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728844), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[2] = st;
			// Slots 2 to 5 all use bold theme-1 text. Slot 3 (FirstRowSubheading) adds mwjY4uMHN
			// 0, and slot 5 (FirstSubtotalRow) adds 5 and 0 with a zero last argument; slots 2 and
			// 4 have nothing extra.
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[3] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728856), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[4] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[5] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728868), Aspose.Cells.ColorType.Theme, 8, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728880), Aspose.Cells.ColorType.Theme, 8, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[6] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			// Slots 6 to 8 share a solid theme-0 pattern with a negative value,
			// -0.1499984740745262. Slot 7 (FirstColumnStripe) alone adds mwjY4uMHN 3 and 4 at
			// -0.249977111117893. Slots 6 and 8 are identical and go to FirstSubtotalColumn and
			// FirstRowStripe.
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[7] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(728892), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
			st.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(728904), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
			st = new Aspose.Cells.Style(wc);
			stleList[8] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			// Slots 9 and 10 both combine bold theme-1 text with a solid theme-8 pattern.
			// GrandTotalRow (slot 9) takes mwjY4uMHN 5 and HeaderRow (slot 10) takes mwjY4uMHN 0.
			st = new Aspose.Cells.Style(wc);
			stleList[9] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728916), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[10] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728928), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
			// The name comes from its own IUuZohKNx argument, distinct from the other methods'.
			Aspose.Cells.Tables.TableStyle ts = new Aspose.Cells.Tables.TableStyle(wc.TableStyles, Resources2.FeatureFlags.IUuZohKNx(728940));
			// Starts at HeaderRow, not WholeTable. This method leaves WholeTable without a style,
			// so the table body uses whatever the TableStyle holds by default.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, stleList[10]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, stleList[9]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, stleList[8]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, stleList[7]);
			// Unlike Accent1, slot 6 goes to FirstSubtotalColumn, giving it the same solid fill as
			// the row stripe.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, stleList[6]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, stleList[5]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, stleList[4]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, stleList[3]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, stleList[2]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, stleList[1]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, stleList[0]);
			return ts;
		}
		
		/// <summary>
		/// Line-for-line the same structure and values as the Accent5 method, with theme color
		/// index 9 replacing 8. A change to one of these two usually needs mirroring in the other
		/// to keep them consistent.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent6TableStyle(Aspose.Cells.WorksheetCollection wc)
		{
			Aspose.Cells.Style st = null;
			Aspose.Cells.Style[] stleList = new Aspose.Cells.Style[11];
			st = new Aspose.Cells.Style(wc);
			stleList[0] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			// Slots 0 and 1 carry the theme-9 solid pattern and the theme-9 mwjY4uMHN call at
			// first argument 0. They end up on PageFieldValues and PageFieldLabels.
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728978), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[1] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728990), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[2] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[3] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729002), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[4] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[5] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(729014), Aspose.Cells.ColorType.Theme, 9, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729026), Aspose.Cells.ColorType.Theme, 9, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[6] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			// Stripe and subtotal-column fills use theme 0 at -0.1499984740745262, the same values
			// as in Accent5, so these elements do not change with the accent.
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[7] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			// Only the FirstColumnStripe slot adds mwjY4uMHN 3 and 4, using theme 0 at
			// -0.249977111117893.
			st.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(729038), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
			st.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(729050), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
			st = new Aspose.Cells.Style(wc);
			stleList[8] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[9] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(729062), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
			st = new Aspose.Cells.Style(wc);
			stleList[10] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729074), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
			// Each factory method draws its name from a separate IUuZohKNx argument.
			Aspose.Cells.Tables.TableStyle ts = new Aspose.Cells.Tables.TableStyle(wc.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729086));
			// The mapping order matches Accent5 exactly: HeaderRow through PageFieldValues over
			// slots 10 down to 0.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, stleList[10]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, stleList[9]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, stleList[8]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, stleList[7]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, stleList[6]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, stleList[5]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, stleList[4]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, stleList[3]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, stleList[2]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, stleList[1]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, stleList[0]);
			return ts;
		}
		
		/// <summary>
		/// Uses only theme indices 0 and 1, with no accent color. It has ten slots, covers
		/// FirstColumn and WholeTable, and leaves out the subheading rows and PageFieldValues.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateNeutralTableStyle2(Aspose.Cells.WorksheetCollection wc)
		{
			Aspose.Cells.Style st = null;
			// Ten slots against ten t8kuVhJqd calls. The size must match the highest index used
			// below plus one.
			Aspose.Cells.Style[] stleList = new Aspose.Cells.Style[10];
			st = new Aspose.Cells.Style(wc);
			stleList[0] = st;
			// Slots 0, 1, 2 and 6 are plain bold theme-1 text. They go to PageFieldLabels,
			// SecondSubtotalRow, FirstSubtotalRow and FirstColumn respectively.
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[1] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[2] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[3] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			// FirstSubtotalColumn (slot 3) adds mwjY4uMHN 3 and 4 in theme 0 at
			// -0.3499862666707358.
			st.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(729124), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
			st.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(729136), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
			st = new Aspose.Cells.Style(wc);
			stleList[4] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			// Slot 4 (FirstColumnStripe) is only a solid theme-0 fill. Slot 5 (FirstRowStripe)
			// repeats the fill and adds mwjY4uMHN 5 and 0 in theme 1 at 0.499984740745262.
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[5] = st;
			st.Pattern = Aspose.Cells.BackgroundType.Solid;
			st.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(729148), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729160), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[6] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st = new Aspose.Cells.Style(wc);
			stleList[7] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			// GrandTotalRow (slot 7) takes mwjY4uMHN 5 and HeaderRow (slot 8) takes mwjY4uMHN 0,
			// both in theme 1 at 0.499984740745262.
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(729172), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st = new Aspose.Cells.Style(wc);
			stleList[8] = st;
			st.Font.IsBold = true;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729184), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			// Slot 9 becomes WholeTable. It has theme-1 color without bold, and five mwjY4uMHN
			// calls (3, 4, 5, 0, 8) share theme 1 at 0.499984740745262.
			st = new Aspose.Cells.Style(wc);
			stleList[9] = st;
			st.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
			st.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(729196), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(729208), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(729220), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(729232), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			st.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(729244), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
			Aspose.Cells.Tables.TableStyle ts = new Aspose.Cells.Tables.TableStyle(wc.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729256));
			// WholeTable takes the highest slot, 9, and the order continues down to slot 0 on
			// PageFieldLabels.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, stleList[9]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, stleList[8]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, stleList[7]);
			// FirstColumn appears only in this method; none of the accent methods assign it.
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, stleList[6]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, stleList[5]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, stleList[4]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, stleList[3]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, stleList[2]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, stleList[1]);
			ts.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, stleList[0]);
			// The TableStyle goes back without being added to wc.TableStyles here. Registering it,
			// if needed, is up to the caller.
			return ts;
		}
	}
}
