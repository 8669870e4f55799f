/*
 * Builds a flat, left-to-right list of formula tokens and nests each operand into the prefix
 * operators waiting for it. Callers collect operand text in a shared StringBuilder, and each
 * adding method first turns that text into a Literal node through FlushPendingText, which empties
 * the builder. A UnaryOperator node with OperatorLevel 3 is pending: FlushPendingText and
 * AppendToken fold the next operand into every pending node before it and set their level to 0.
 * TryAppendOperator and AddOperandToken throw CellsException when no finished operand comes before
 * them.
 */
using System.Collections;
using System.Text;
using Aspose.Cells;
using FormulaNodeKinds;
using NumericTextParsing;
using FormulaTokens3;
using FormulaErrorTokens;
using Resources2;
using Runtime3;

namespace FormulaTokens
{
    internal class FormulaTokenCollection : CollectionBase
    {
        public FormulaTokenCollection()
        {
            Bootstrap.Initialize();
        }

        public FormulaNode this[int index]
        {
            // The cast is unchecked, and an index outside 0 to Count-1 makes the inner ArrayList
            // throw.
            get { return (FormulaNode)this.InnerList[index]; }
        }

        internal FormulaNode GetToken(int index)
        {
            return this[index];
        }

        internal bool TryAppendOperator(StringBuilder pendingText)
        {
            FormulaNode operand;
            FormulaNode operatorNode;
            // A flush always adds a token, so the empty-list check only matters when no text is
            // pending.
            if (pendingText.Length > 0)
            {
                FlushPendingText(pendingText);
            }
            else if (base.Count <= 0)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358276));
            }

            operand = (FormulaNode)this.InnerList[base.Count - 1];
            // A trailing BinaryOperator node still lacks its right operand, so there is nothing
            // finished to wrap.
            if (operand.GetState() == TokenKind.BinaryOperator)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358312));
            }

            // The last token is removed and re-added as the child of a new UnaryOperator node, so
            // that node replaces it at the end of the list.
            this.InnerList.RemoveAt(base.Count - 1);
            operatorNode = new FormulaNode();
            operatorNode.SetState(TokenKind.UnaryOperator);
            operatorNode.SetText(FeatureFlags.IUuZohKNx(358348));
            operatorNode.SetRawData(ParseErrors.jKcuwmi8H);
            operatorNode.AddChild(operand);
            InnerList.Add(operatorNode);
            // Returns true on every path that does not throw.
            return true;
        }

        internal void AddFunctionName(StringBuilder pendingText, string name, bool isVolatile)
        {
            FormulaNode node = new FormulaNode();
            node.SetState(TokenKind.BinaryOperator);
            node.SetText(name);
            // Level 3 matters once the node becomes a UnaryOperator, because that makes it
            // pending, and the next flushed literal or appended token is nested into it.
            node.OperatorLevel = 3;
            if (pendingText.Length > 0)
            {
                FlushPendingText(pendingText);
            }
            // With no earlier token, the node can only act as a prefix.
            if (base.Count <= 0)
            {
                node.SetState(TokenKind.UnaryOperator);
                if (isVolatile)
                {
                    node.SetRawData(ParseErrors.yiPNpruUd);
                }
                else
                {
                    node.SetRawData(ParseErrors.cnsZcMBPg);
                }
            }
            else
            {
                FormulaNode last = (FormulaNode)InnerList[base.Count - 1];
                TokenKind lastKind = last.GetState();
                // A sign after a binary operator or after a pending unary operator is a unary
                // operator; otherwise it stays a binary operator, with the volatile flag choosing
                // its data.
                if (lastKind == TokenKind.BinaryOperator || (lastKind == TokenKind.UnaryOperator && last.OperatorLevel == 3))
                {
                    node.SetState(TokenKind.UnaryOperator);
                    if (isVolatile)
                    {
                        node.SetRawData(ParseErrors.yiPNpruUd);
                    }
                    else
                    {
                        node.SetRawData(ParseErrors.cnsZcMBPg);
                    }
                }
                else if (isVolatile)
                {
                    node.SetRawData(ParseErrors.RplDdZxkL);
                }
                else
                {
                    node.SetRawData(ParseErrors.TqnLV8mgd);
                }
            }

            InnerList.Add(node);
        }

        /// <summary>
        /// Despite taking an operand's text, this adds a BinaryOperator node with the given level
        /// and data, and it needs a finished operand before it.
        /// </summary>
        internal bool AddOperandToken(StringBuilder pendingText, string text, int level, byte[] data)
        {
            if (pendingText.Length > 0)
            {
                FlushPendingText(pendingText);
            }
            else if (base.Count <= 0)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358354));
            }

            {
                FormulaNode last = (FormulaNode)InnerList[base.Count - 1];
                switch (last.GetState())
                {
                    // Two BinaryOperator nodes in a row would leave the first without a right
                    // operand.
                    case TokenKind.BinaryOperator:
                        throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358426));
                    case TokenKind.UnaryOperator:
                        // A pending prefix also lacks its operand, while a UnaryOperator at any
                        // other level is already complete and is accepted.
                        if (last.OperatorLevel == 3)
                        {
                            throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358390));
                        }

                        break;
                }
            }

            FormulaNode node = new FormulaNode();
            node.SetText(text);
            node.SetRawData(data);
            node.SetState(TokenKind.BinaryOperator);
            node.OperatorLevel = level;
            InnerList.Add(node);
            return true;
        }

        /// <summary>
        /// Example: with [A, U1, U2] where U1 and U2 are pending, appending T gives U2(T), then
        /// U1(U2(T)), both at level 0, and the list ends as [A, U1].
        /// </summary>
        internal void AppendToken(FormulaNode token)
        {
            if (base.Count > 0)
            {
                int index = base.Count - 1;
                while (true)
                {
                    int current = index;
                    if (current >= 0)
                    {
                        FormulaNode previous = (FormulaNode)InnerList[current];
                        if (previous.GetState() == TokenKind.UnaryOperator)
                        {
                            // A UnaryOperator at another level already holds its operand, so the
                            // walk stops there.
                            if (previous.OperatorLevel != 3)
                            {
                                break;
                            }

                            previous.AddChild(token);
                            token = previous;
                            // Level 0 marks the node complete, so later walks stop on it instead
                            // of nesting into it again.
                            previous.OperatorLevel = 0;
                            // This goes through CollectionBase.RemoveAt and its removal hooks,
                            // unlike the direct InnerList calls elsewhere.
                            RemoveAt(current);
                            index += -1;
                            continue;
                        }

                        break;
                    }

                    break;
                }
            }

            InnerList.Add(token);
        }

        internal void FlushPendingText(StringBuilder pendingText)
        {
            FormulaNode node = new FormulaNode();
            node.SetText(pendingText.ToString());
            // The builder is emptied here, so callers can keep reusing the same instance.
            pendingText.Remove(0, pendingText.Length);
            node.SetState(TokenKind.Literal);
            if (base.Count > 0)
            {
                bool first = true;
                // Walks back over consecutive pending unary operators (UnaryOperator with dDFRnmUkW
                // 3), nesting the new literal inside each; the first non-pending token ends the walk.
                for (int index = base.Count - 1; index >= 0; index--)
                {
                    FormulaNode previous = (FormulaNode)InnerList[index];
                    if (previous.GetState() != TokenKind.UnaryOperator || previous.OperatorLevel != 3)
                    {
                        break;
                    }

                    if (first)
                    {
                        // Only the pending operator nearest the literal can merge with it. If its
                        // text equals one fixed string and NumericText.mJSUNv6uL accepts the
                        // literal's text, the operator itself becomes a Literal with no raw data.
                        // Its text is a fixed prefix followed by that literal text. The separate
                        // literal node is then dropped rather than nested.
                        if (previous.GetText() == FeatureFlags.IUuZohKNx(358462) && NumericText.mJSUNv6uL(node.GetText()))
                        {
                            previous.SetState(TokenKind.Literal);
                            previous.SetText(FeatureFlags.IUuZohKNx(358468) + node.GetText());
                            previous.SetRawData(null);
                        }
                        else
                        {
                            previous.AddChild(node);
                        }

                        first = false;
                    }
                    else
                    {
                        // Operators further back wrap whatever node has been built so far, so the
                        // operator nearest the literal ends up innermost.
                        previous.AddChild(node);
                    }

                    previous.OperatorLevel = 0;
                    node = previous;
                    // Removing at the current index is safe because every node after it has
                    // already been removed, so the loop's next index still points at the new last
                    // node.
                    RemoveAt(index);
                }
            }

            InnerList.Add(node);
        }
    }
}
