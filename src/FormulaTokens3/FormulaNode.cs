/*
 * A node in a parsed formula tree, holding a text label, a token kind, raw token bytes, a parent
 * link and a child list. Most members are aliases: every text accessor reads or writes Label,
 * every byte accessor reads or writes rawData, and every kind accessor reads or writes state.
 * Trees are built through AddChild, which links the parent. Array values go in through
 * AddChildGroup, which does not.
 */
using Aspose.Cells;
using System;
using System.Collections;
using FormulaNodeKinds;

namespace FormulaTokens3
{
	internal class FormulaNode
	{
		/// <summary>
		/// Compares the first raw byte with a fixed value. It returns false when no bytes are set,
		/// and throws if the array is empty.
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

		/// <summary>
		/// Stays null until the first add, so a leaf returns null from every child accessor. It can
		/// hold both FormulaNode and FormulaNode[][] entries, so readers must check each entry's
		/// type.
		/// </summary>
		private ArrayList children;

		private byte[] rawData;

		private FormulaNodeKinds.TokenKind state;

		/// <summary>
		/// Both constructors start the node in TokenKind.Default.
		/// </summary>
		internal FormulaNode ()
		{
			this.state = FormulaNodeKinds.TokenKind.Default;
		}

		internal FormulaNode(WorksheetCollection sheets)
		{
			this.state = FormulaNodeKinds.TokenKind.Default;
			this.worksheets = sheets;
		}
		
		/// <summary>
		/// Also sets the child's parent link, so GetParent works upward from any node added here.
		/// </summary>
		internal void AddChild(FormulaNode child)
		{
			if(children == null) this.children = new ArrayList();
			this.children.Add(child);

			child.parent = this;
		}

		/// <summary>
		/// Stores the whole jagged array as one list entry. Its nodes get no parent link.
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

		internal FormulaNodeKinds.TokenKind GetState()
		{
			return this.state;
		}

		internal void SetState(FormulaNodeKinds.TokenKind value)
		{
			this.state = value;
		}

		/// <summary>
		/// The operator level the parser stores on a token; 3 marks a pending unary operator.
		/// </summary>
		internal int OperatorLevel;

		/// <summary>
		/// The function name as typed, before it was upper-cased into the node's text.
		/// </summary>
		internal string OriginalName;

		/// <summary>
		/// Shares storage with OperatorLevel, so a write through either is seen by both.
		/// </summary>
		internal int Precedence
		{
			get { return this.OperatorLevel; }
			set { this.OperatorLevel = value; }
		}

		/// <summary>
		/// Read-only; the name is set through OriginalName.
		/// </summary>
		internal string TypedName
		{
			get { return this.OriginalName; }
		}

		/// <summary>
		/// True when the node is the missing-argument token.
		/// </summary>
		internal bool IsMissingArgument()
		{
			return this.HasMarker();
		}

		/// <summary>
		/// Returns the same list as GetChildren.
		/// </summary>
		internal ArrayList method_7()
		{
			return this.children;
		}

		/// <summary>
		/// Returns the same array as GetRawData.
		/// </summary>
		internal byte[] method_9()
		{
			return this.rawData;
		}

		internal void AddArgument(FormulaNode child)
		{
			this.AddChild(child);
		}

		internal void SetArrayValues(FormulaNode[][] values)
		{
			this.AddChildGroup(values);
		}

		internal string Text
		{
			get { return this.Label; }
		}

		internal string FunctionName
		{
			get { return this.Label; }
		}

		internal string GetName()
		{
			return this.Label;
		}

		/// <summary>
		/// The node's text: a function or operator name, an operand's source text, or the message
		/// an evaluator left on it.
		/// </summary>
		internal string GetText()
		{
			return this.Label;
		}

		internal string GetFunctionName()
		{
			return this.Label;
		}

		internal void SetText(string value)
		{
			this.Label = value;
		}

		/// <summary>
		/// Overwrites Label, the same text returned by GetText and FunctionName.
		/// </summary>
		internal void SetTag(string value)
		{
			this.Label = value;
		}

		internal ArrayList FunctionOperandsData
		{
			get { return this.children; }
		}

		internal ArrayList GetArguments()
		{
			return this.children;
		}

		internal ArrayList get_ChildNodes()
		{
			return this.children;
		}

		/// <summary>
		/// All three kind getters return state, which SetKind and SetState both replace.
		/// </summary>
		internal FormulaNodeKinds.TokenKind GetKind()
		{
			return this.state;
		}

		internal FormulaNodeKinds.TokenKind GetTokenKind()
		{
			return this.state;
		}

		internal FormulaNodeKinds.TokenKind get_NodeType()
		{
			return this.state;
		}

		internal void SetKind(FormulaNodeKinds.TokenKind value)
		{
			this.state = value;
		}

		internal byte[] OperandData
		{
			get { return this.rawData; }
		}

		internal byte[] GetData()
		{
			return this.rawData;
		}

		internal byte[] GetTokenBytes()
		{
			return this.rawData;
		}

		internal byte[] GetTokenData()
		{
			return this.rawData;
		}

		internal byte[] GetToken()
		{
			return this.rawData;
		}

		internal byte[] GetTokens()
		{
			return this.rawData;
		}

		internal byte[] GetCode()
		{
			return this.rawData;
		}

		internal byte[] GetFlags()
		{
			return this.rawData;
		}

		internal byte[] GetOperatorCodes()
		{
			return this.rawData;
		}

		internal byte[] get_Value()
		{
			return this.rawData;
		}

		/// <summary>
		/// Replaces the array returned by all the byte getters, which changes what HasMarker tests.
		/// </summary>
		internal void SetData(byte[] value)
		{
			this.rawData = value;
		}

		internal void SetTokenBytes(byte[] value)
		{
			this.rawData = value;
		}
	}
}
