/*
 * Holds one tree node: an untyped value, a parent link, a label list built around the node itself,
 * and flags plus a name set through paired getters and setters. The internal accessors are aliases
 * over these same fields, so one change shows through several of them.
 */
using CategoryLabelLists;

namespace Trees
{
    internal class DataPoint : Options.IAxisValue
    {
        internal DataPoint(DataPoint parent, object value)
        {
            this.parent = parent;
            this.value = value;
            // The list is given this node when it is built, so each node gets its own fresh list
            // before any flag is set.
            labels = new CategoryLabelList(this);
            enabled = true;
            name = "";
            // Uses the setters rather than the fields, so a new node starts hidden, unlocked and
            // enabled.
            SetVisible(false);
            SetLocked(false);
        }
        private object value;
        private bool enabled;
        private string name;
        private CategoryLabelList labels;
        private DataPoint parent;
        private bool visible;
        private bool locked;

        public object GetValue()
        {
            return value;
        }

        public bool IsEnabled()
        {
            return enabled;
        }
        public void SetEnabled(bool value)
        {
            enabled = value;
        }

        public string GetName()
        {
            return name;
        }
        public void SetName(string value)
        {
            name = value;
        }

        public DataPointLabelLists.DataPointList GetLabels()
        {
            return labels;
        }
        /// <summary>
        /// 父节点
        /// </summary>
        public Options.IAxisValue GetParent()
        {
            // There is no null check, so this returns exactly the parent passed to the
            // constructor, which may be null.
            return parent;
        }

        public bool IsVisible()
        {
            return visible;
        }
        public void SetVisible(bool value)
        {
            visible = value;
        }

        // The callers of Options.IAxisValue show what its slots hold: the name is the number
        // format of the value, enabled tells that the format is linked to the source, visible
        // that the value is a number (a date), locked that it is empty.
        internal object GetCategoryValue() { return value; }
        internal object GetXValue() { return value; }
        /// <summary>
        /// Each name-based accessor here returns the one name field, so SetName changes all of them
        /// at once.
        /// </summary>
        internal string GetNumberFormat() { return name; }
        internal string GetFormatCode() { return name; }
        internal string Get_IndividualSource() { return name; }
        /// <summary>
        /// Every boolean accessor here reads enabled, so SetEnabled(false) makes each of them
        /// return false together.
        /// </summary>
        internal bool IsFormatLinked() { return enabled; }
        internal bool IsSourceLinked() { return enabled; }
        internal bool IsPercentage() { return enabled; }
        internal bool IsPercentageShown() { return enabled; }
        internal bool HasFormatCode() { return enabled; }
        internal bool IsXValue() { return enabled; }
        /// <summary>
        /// This is the same list object that GetLabels returns.
        /// </summary>
        internal DataPointLabelLists.DataPointList GetChildren() { return labels; }

        public bool IsLocked()
        {
            return locked;
        }
        /// <summary>
        /// No method in this class checks locked before changing other fields.
        /// </summary>
        public void SetLocked(bool value)
        {
            locked = value;
        }
    }
}
