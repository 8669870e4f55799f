/*
 * Keeps an ordered list of color modifiers, each a kind paired with an integer value, and applies
 * them to a System.Drawing color. Items enter through Add or Append, which return the new index,
 * or through SetValue, which rewrites the first item of a kind and appends only when none exists.
 * GetValue and FindEntry read only the first item of a kind, so later duplicates are invisible to
 * them. ApplyTransforms walks the list in insertion order and scales each value into a fraction
 * before handing it to ColorMath, so reordering items can change the resulting color.
 */
namespace Gradients
{
    using ColorModifiers;
    using Runtime3;
    using ColorTransformMath;
    using Resources2;
    using System;
    using System.Collections;
    using System.Drawing;
    using YAaPrt7HJYCj3kk9LP2;

    /// <summary>
    /// Items live in CollectionBase's InnerList and are cast back to ColorModifierItem by the
    /// indexer on every read.
    /// </summary>
    internal class ColorTransformCollection : CollectionBase
    {
        /// <summary>
        /// Items are only ever appended, so the new item is at Count - 1; the first Add on an empty
        /// collection returns 0.
        /// </summary>
        public int Add(ColorModifierItem a)
        {
            this.InnerList.Add(a);
            return this.Count - 1;
        }

        public ColorModifierItem this[int a] => 
            ((ColorModifierItem) this.InnerList[a]);

        /// <summary>
        /// Same as the indexer; an index outside 0 to Count - 1 throws from the underlying list.
        /// </summary>
        internal ColorModifierItem ItemAt(int a)
        {
            return this[a];
        }

        /// <summary>
        /// Appends even when the kind is already present, unlike SetValue, so duplicate kinds can
        /// arise here.
        /// </summary>
        internal int Append(ColorModifierKind a, int b)
        {
            ColorModifierItem value = new ColorModifierItem(a, b);
            this.InnerList.Add(value);
            return this.Count - 1;
        }

        /// <summary>
        /// Scans for the first item of the kind and overwrites its value; only when the scan
        /// reaches Count with no match is a new item appended.
        /// </summary>
        internal void SetValue(ColorModifierKind a, int b)
        {
            int num = 0;
            while (true)
            {
                if (num < this.Count)
                {
                    if (this[num].hkkNedql1 != a)
                    {
                        num++;
                        continue;
                    }
                    this[num].dyc = b;
                }
                else
                {
                    ColorModifierItem value = new ColorModifierItem(a, b);
                    this.InnerList.Add(value);
                }
                return;
            }
        }

        /// <summary>
        /// Linear search for the first item of the kind; an absent kind yields 0, which callers
        /// cannot tell apart from a stored 0.
        /// </summary>
        internal int GetValue(ColorModifierKind a)
        {
            int num = 0;
            while (true)
            {
                if (num >= this.Count)
                {
                    return 0;
                }
                if (this[num].hkkNedql1 == a)
                {
                    break;
                }
                num++;
            }
            return this[num].dyc;
        }

        /// <summary>
        /// Each modifier receives the color produced by the previous one.
        /// </summary>
        internal Color ApplyTransforms(Color a, bool b)
        {
            int num2 = 0;
            // When this check passes, the loop starts at index 1, so the first item is never
            // applied and b is ignored.
            if (FeatureFlags.iew(0x3934))
            {
                num2 = 1;
            }
            else if (!b)
            {
                // With the flag check failing and b false, only the alpha value is used and every
                // other item is skipped; for example, a stored Alpha of 50000 passes 0.5 to
                // AsyuylQO8, and a missing Alpha passes 0.0.
                int num3 = this.GetValue(ColorModifierKind.Alpha);
                return ColorMath.AsyuylQO8(a, ((double) num3) / 100000.0);
            }
            while (num2 < this.Count)
            {
                ColorModifierItem item = this[num2];
                switch (item.hkkNedql1)
                {
                    case ColorModifierKind.Alpha:
                        // Stored integers become fractions by dividing by 100000.0; for example,
                        // 25000 becomes 0.25.
                        a = ColorMath.eto(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Blue:
                        a = ColorMath.Y4YZ5blTX(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.BlueMod:
                        a = ColorMath.u0imgeo8l(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.BlueOff:
                        a = ColorMath.SSy8q56Ox(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Green:
                        a = ColorMath.R9MQg874s(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.GreenMod:
                        a = ColorMath.etp(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.GreenOff:
                        a = ColorMath.etq(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Red:
                        a = ColorMath.yJQIPsUbJ(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.RedMod:
                        a = ColorMath.jCOX8St0s(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.RedOff:
                        a = ColorMath.etr(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Shade:
                        a = ColorMath.RLmabuTuC(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Tint:
                        a = ColorMath.IZKxUjQl2(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Hue:
                        a = ColorMath.vbuRuPrpM(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.HueMod:
                        a = ColorMath.bYofv53GD(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Sat:
                        // Sat and SatOff divide by 60000.0 instead, so 30000 becomes 0.5 rather
                        // than 0.3.
                        a = ColorMath.y3be8jFjD(a, item.dyc / 60000.0);
                        break;

                    case ColorModifierKind.SatMod:
                        a = ColorMath.ets(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.SatOff:
                        a = ColorMath.ett(a, item.dyc / 60000.0);
                        break;

                    case ColorModifierKind.Lum:
                        a = ColorMath.etu(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.LumMod:
                        a = ColorMath.cDrjhjYv0(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.LumOff:
                        a = ColorMath.Isq24Agfb(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Gamma:
                        a = ColorMath.jxX1uqEvb(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Comp:
                        a = ColorMath.etv(a, item.dyc / 100000.0);
                        break;

                    case ColorModifierKind.Inv:
                        a = ColorMath.b2oO9XCdy(a, item.dyc / 100000.0);
                        break;

                    // From this case on, the kinds pass only the color; the item's stored value is
                    // not read.
                    case ColorModifierKind.Gray:
                        a = ColorMath.pYbTjhONy(a);
                        break;

                    case ColorModifierKind.InvGamma:
                        a = ColorMath.IGIgTGOZf(a);
                        break;

                    case ColorModifierKind.Complement:
                        a = ColorMath.d0b79XB28(a);
                        break;

                    case ColorModifierKind.Negative:
                        a = ColorMath.CkVGefwk9(a);
                        break;

                    case ColorModifierKind.Lighten:
                        a = ColorMath.PEbFofWO2(a);
                        break;
                }
                // Kinds with no case leave the color unchanged.
                num2++;
            }
            return a;
        }

        /// <summary>
        /// Appends a copy of each of a's kinds and values in order after the existing items,
        /// without clearing first, so copying into a non-empty collection can duplicate kinds.
        /// </summary>
        internal void CopyFrom(ColorTransformCollection a)
        {
            int num = 0;
            while (true)
            {
                if (num >= a.Count)
                {
                    return;
                }
                ColorModifierItem item = a[num];
                this.Append(item.hkkNedql1, item.dyc);
                num++;
            }
        }

        /// <summary>
        /// True when the counts match and every item's value equals a.GetValue for its kind,
        /// regardless of order; for example, [Alpha 50000, Lum 20000] matches [Lum 20000, Alpha
        /// 50000].
        /// </summary>
        internal bool IsSameAs(ColorTransformCollection a)
        {
            if (this.Count != a.Count)
            {
                return false;
            }
            int num = 0;
            while (true)
            {
                if (num < this.Count)
                {
                    // Duplicate kinds in this collection are each compared against the first
                    // matching item in a.
                    if (this[num].dyc != a.GetValue(this[num].hkkNedql1))
                    {
                        break;
                    }
                    num++;
                    continue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first item of the kind, or null when none exists, which lets callers tell
        /// absence apart from a stored zero.
        /// </summary>
        internal ColorModifierItem FindEntry(ColorModifierKind a)
        {
            int index = 0;
            while (true)
            {
                if (index >= this.Count)
                {
                    return null;
                }
                if (this[index].hkkNedql1 == a)
                {
                    break;
                }
                index++;
            }
            return this[index];
        }

        public ColorTransformCollection()
        {
            Bootstrap.Initialize();
        }
    }
}
