namespace Pictures2
{
	/// <summary>
	/// An image placed on a page, such as a cell's picture or a conditional format icon.
	/// </summary>
	internal class IconCellValue : Elements.DiagramElement
	{
		public override void Accept(Fonts2.DiagramVisitor visitor)
		{
			visitor.VisitIconCellValue(this);
		}
	}
}
