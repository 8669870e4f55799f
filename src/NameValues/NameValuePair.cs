namespace NameValues
{
	/// <summary>
	/// 字典类
	/// </summary>
	internal class NameValuePair   //Dictionary
	{
		//字典名
		private string name;
		//字典值
		private string value;

		/// <summary>
		/// 实例化一个字典类
		/// </summary>
		/// <param name="name">字典名称</param>
		/// <param name="value">字典值</param>
		public NameValuePair(string name, string value)
		{
			// Name and value are set only here; no setters exist.
			this.name = name;
			this.value = value;
		}

		/// <summary>
		/// 字典名称
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// 字典值
		/// </summary>
		public string Value
		{
			get { return value; }
		}
	}
}
