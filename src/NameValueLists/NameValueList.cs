using System;
using System.Collections;
using NameValues;

namespace NameValueLists
{
	/// <summary>
	/// 精简后的字典集合类
	/// </summary>
	[System.Reflection.DefaultMember("Item")]
	internal class NameValueList : NameValuePair
	{
		//字典对象ArrayList
		protected ArrayList items;

		/// <summary>
		/// 实例化一个精简后的字典集合类
		/// </summary>
		public NameValueList() : base("", "")
		{
			// items is never null; the base pair has empty name and value.
			items = new ArrayList();
		}

		/// <summary>
		/// 添加一个元素
		/// </summary>
		/// <param name="value">用于添加的对象</param>
		public void Add(NameValuePair value)
		{
			items.Add(value);
		}

		/// <summary>
		/// 清除ArrayList对象
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		#region 属性

		/// <summary>
		/// 返回集合类
		/// </summary>
		public ArrayList Items
		{
			get { return items; }
		}

		/// <summary>
		/// 取一个元素对象
		/// </summary>
		public NameValuePair GetAt(int index)
		{
			// An index past the end returns null; a negative one reaches the ArrayList indexer and
			// throws ArgumentOutOfRangeException.
			if (index < items.Count)
			{
				return (NameValuePair)items[index];
			}
			return null;
		}

		/// <summary>
		/// 取一个字典值
		/// </summary>
		/// <param name="name">字典名称</param>
		public NameValuePair FindByName(string name)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// Names match case-insensitively via ToUpper; with duplicates the first match
				// wins.
				if (GetAt(i) != null && GetAt(i).Name.ToUpper().Equals(name.ToUpper()))
				{
					return GetAt(i);
				}
			}
			return null;
		}
		#endregion 属性
	}
}
