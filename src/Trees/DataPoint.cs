using CategoryLabelLists;

namespace Trees
{
    internal class DataPoint : Options.IAxisValue
    {
        /// <summary>
        /// A new node starts enabled, hidden and unlocked, with an empty name rather than null. It
        /// gets its own label list built around itself.
        /// </summary>
        internal DataPoint(DataPoint parent, object value)
        {
            this.parent = parent;
            this.value = value;
            labels = new Axis(this);
            enabled = true;
            name = "";
            SetVisible(false);
            SetLocked(false);
        }
        /// <summary>
        /// Set only in the constructor, so a node's value stays fixed for its lifetime.
        /// </summary>
        private object value;
        private bool enabled;
        private string name;
        private Axis labels;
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
            // Returns the parent exactly as passed in, including null.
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

        // The copies number the members in the order of Options.IAxisValue. Their callers show
        // what the slots hold: the name is the number format of the value, enabled tells that the
        // format is linked to the source, visible that the value is a number (a date), locked
        // that it is empty.
        public object imethod_0() { return value; }
        public bool imethod_1() { return enabled; }
        public void imethod_2(bool p0) { enabled = p0; }
        public string imethod_3() { return name; }
        public void imethod_4(string p0) { name = p0; }
        public bool imethod_5() { return visible; }
        public void imethod_6(bool p0) { visible = p0; }
        public bool imethod_7() { return locked; }
        public void imethod_8(bool p0) { locked = p0; }
        public DataPointLabelLists.DataPointList imethod_9() { return labels; }
        public Options.IAxisValue imethod_10() { return parent; }

        internal object GetCategoryValue() { return value; }
        internal object GetXValue() { return value; }
        internal string GetNumberFormat() { return name; }
        internal string GetFormatCode() { return name; }
        internal string Get_IndividualSource() { return name; }
        internal bool IsFormatLinked() { return enabled; }
        internal bool IsSourceLinked() { return enabled; }
        internal bool IsPercentage() { return enabled; }
        internal bool IsPercentageShown() { return enabled; }
        internal bool HasFormatCode() { return enabled; }
        internal bool IsXValue() { return enabled; }
        internal DataPointLabelLists.DataPointList GetChildren() { return labels; }

        public bool IsLocked()
        {
            return locked;
        }
        public void SetLocked(bool value)
        {
            locked = value;
        }
    }
}
