using Aspose.Cells;
using System;
using System.Collections;
using ev;

namespace FormulaTokens3
{
	/// <summary>
	/// Tree node for parsed formula data. Its child list can hold both single nodes and node
	/// groups.
	/// </summary>
	internal class FormulaNode
	{
		/// <summary>
		/// Only the first byte is tested. A non-null but empty array throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal bool HasMarker()
		{
			if(this.rawData != null)
				return this.rawData[0]==0x16;
			
			return false;
		}

		private WorksheetCollection worksheets;
		internal int Index;

		private string sheetName;

		internal string Label;

		private FormulaNode parent;

		private ArrayList children;

		private byte[] rawData;

		private ev.TokenKind state;

		internal FormulaNode ()
		{
			this.state = ev.TokenKind.Default;
		}

		internal FormulaNode(WorksheetCollection sheets)
		{
			this.state = ev.TokenKind.Default;
			this.worksheets = sheets;
		}
		
		/// <summary>
		/// Creates the list on first use and links the child back to this node.
		/// </summary>
		internal void AddChild(FormulaNode child)
		{
			if(children == null) this.children = new ArrayList();
			this.children.Add(child);

			child.parent = this;
		}

		/// <summary>
		/// The whole group is stored as one FormulaNode[][] entry, and its nodes get no parent
		/// link. Readers of GetChildren must therefore test each entry's type.
		/// </summary>
		internal void AddChildGroup(FormulaNode[][] group)
		{
			if(children == null) this.children = new ArrayList();
			this.children.Add(group);
		}

		internal string GetSheetName()
		{
			return this.sheetName;
		}

		internal void SetSheetName(string value)
		{
			this.sheetName = value;
		}

		internal FormulaNode GetParent()
		{
			return this.parent;
		}

		internal void SetParent(FormulaNode value)
		{
			this.parent = value;
		}

		internal ArrayList GetChildren()
		{
			return this.children;
		}

		internal void SetChildren(ArrayList value)
		{
			this.children = value;
		}

		internal byte[] GetRawData()
		{
			return this.rawData;
		}

		internal void SetRawData(byte[] value)
		{
			this.rawData = value;
		}

		internal ev.TokenKind GetState()
		{
			return this.state;
		}

		internal void SetState(ev.TokenKind value)
		{
			this.state = value;
		}
	}
}
