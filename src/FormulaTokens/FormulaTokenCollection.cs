using System.Collections;
using System.Text;
using Aspose.Cells;
using ev;
using Encoding2;
using FormulaTokens3;
using FormulaErrorTokens;
using Resources2;
using Runtime3;

namespace FormulaTokens
{
    /// <summary>
    /// Ordered list of formula tokens built while parsing; the last entry is always the token the
    /// next operator or operand is checked against.
    /// </summary>
    internal class FormulaTokenCollection : CollectionBase
    {
        public FormulaTokenCollection()
        {
            Bootstrap.Initialize();
        }

        public FormulaNode this[int index]
        {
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
            if (pendingText.Length > 0)
            {
                FlushPendingText(pendingText);
            }
            else if (base.Count <= 0)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358276));
            }

            // After a flush the last token is the folded literal; with no text the existing last
            // token is used. An empty list with no text throws.
            operand = (FormulaNode)this.InnerList[base.Count - 1];
            if (operand.YwQuN1qEE() == TokenKind.BinaryOperator)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358312));
            }

            // The last token is removed and re-added as the child of a new UnaryOperator node, so
            // that node replaces it at the end of the list.
            this.InnerList.RemoveAt(base.Count - 1);
            operatorNode = new FormulaNode();
            operatorNode.kxPUoDvSH(TokenKind.UnaryOperator);
            operatorNode.method_4(FeatureFlags.IUuZohKNx(358348));
            operatorNode.method_10(ParseErrors.jKcuwmi8H);
            operatorNode.ll6NBAw98(operand);
            InnerList.Add(operatorNode);
            return true;
        }

        internal void AddFunctionName(StringBuilder pendingText, string name, bool isVolatile)
        {
            FormulaNode node = new FormulaNode();
            node.kxPUoDvSH(TokenKind.BinaryOperator);
            node.method_4(name);
            // Level 3 marks the node as pending, the same mark AddOperandToken and the fold loops
            // test for.
            node.dDFRnmUkW = 3;
            if (pendingText.Length > 0)
            {
                FlushPendingText(pendingText);
            }
            if (base.Count <= 0)
            {
                node.kxPUoDvSH(TokenKind.UnaryOperator);
                if (isVolatile)
                {
                    node.method_10(ParseErrors.yiPNpruUd);
                }
                else
                {
                    node.method_10(ParseErrors.cnsZcMBPg);
                }
            }
            else
            {
                FormulaNode last = (FormulaNode)InnerList[base.Count - 1];
                TokenKind lastKind = last.YwQuN1qEE();
                // A sign after a binary operator or after a pending unary operator is a unary
                // operator; otherwise it stays a binary operator, with the volatile flag choosing
                // its data.
                if (lastKind == TokenKind.BinaryOperator || (lastKind == TokenKind.UnaryOperator && last.dDFRnmUkW == 3))
                {
                    node.kxPUoDvSH(TokenKind.UnaryOperator);
                    if (isVolatile)
                    {
                        node.method_10(ParseErrors.yiPNpruUd);
                    }
                    else
                    {
                        node.method_10(ParseErrors.cnsZcMBPg);
                    }
                }
                else if (isVolatile)
                {
                    node.method_10(ParseErrors.RplDdZxkL);
                }
                else
                {
                    node.method_10(ParseErrors.TqnLV8mgd);
                }
            }

            InnerList.Add(node);
        }

        /// <summary>
        /// level is stored in dDFRnmUkW; a value of 3 makes the new operand act as pending for
        /// later folds.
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
                switch (last.YwQuN1qEE())
                {
                    case TokenKind.BinaryOperator:
                        throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358426));
                    case TokenKind.UnaryOperator:
                        // An operand straight after a pending unary operator with no text to flush
                        // is rejected.
                        if (last.dDFRnmUkW == 3)
                        {
                            throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(358390));
                        }

                        break;
                }
            }

            FormulaNode node = new FormulaNode();
            node.method_4(text);
            node.method_10(data);
            node.kxPUoDvSH(TokenKind.BinaryOperator);
            node.dDFRnmUkW = level;
            InnerList.Add(node);
            return true;
        }

        internal void AppendToken(FormulaNode token)
        {
            if (base.Count > 0)
            {
                int index = base.Count - 1;
                // Same folding as FlushPendingText but for a ready-made token and with no numeric
                // merge; each step removes the pending operator and wraps the token in it.
                while (true)
                {
                    int current = index;
                    if (current >= 0)
                    {
                        FormulaNode previous = (FormulaNode)InnerList[current];
                        if (previous.YwQuN1qEE() == TokenKind.UnaryOperator)
                        {
                            if (previous.dDFRnmUkW != 3)
                            {
                                break;
                            }

                            previous.ll6NBAw98(token);
                            token = previous;
                            previous.dDFRnmUkW = 0;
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
            node.method_4(pendingText.ToString());
            // The builder is emptied here so callers never flush the same text twice.
            pendingText.Remove(0, pendingText.Length);
            node.kxPUoDvSH(TokenKind.Literal);
            if (base.Count > 0)
            {
                bool first = true;
                // Walks back over consecutive pending unary operators (UnaryOperator with dDFRnmUkW
                // 3), nesting the new literal inside each; the first non-pending token ends the walk.
                for (int index = base.Count - 1; index >= 0; index--)
                {
                    FormulaNode previous = (FormulaNode)InnerList[index];
                    if (previous.YwQuN1qEE() != TokenKind.UnaryOperator || previous.dDFRnmUkW != 3)
                    {
                        break;
                    }

                    if (first)
                    {
                        // Only the innermost pending operator may merge with a numeric literal; it
                        // then becomes one literal whose text is a prefix plus the number, and its
                        // data is cleared.
                        if (previous.method_3() == FeatureFlags.IUuZohKNx(358462) && NumericText.mJSUNv6uL(node.method_3()))
                        {
                            previous.kxPUoDvSH(TokenKind.Literal);
                            previous.method_4(FeatureFlags.IUuZohKNx(358468) + node.method_3());
                            previous.method_10(null);
                        }
                        else
                        {
                            previous.ll6NBAw98(node);
                        }

                        first = false;
                    }
                    else
                    {
                        previous.ll6NBAw98(node);
                    }

                    // Resetting dDFRnmUkW to 0 marks the operator as no longer pending, so later
                    // passes stop at it.
                    previous.dDFRnmUkW = 0;
                    node = previous;
                    // Removing at index keeps the list ending in the folded node, because every
                    // pending operator above it has already been removed.
                    RemoveAt(index);
                }
            }

            InnerList.Add(node);
        }
    }
}
