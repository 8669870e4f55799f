using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Aspose.Cells;
using FormulaTokens;
using FormulaNodeKinds;
using FormulaErrorTokens;

namespace FormulaTextParsing
{
    /// <summary>
    /// 公式解析器。
    /// </summary>
    internal class FormulaParser
    {
        private WorksheetCollection worksheets;
        private static string unexpectedEndMessage;

        internal FormulaParser(WorksheetCollection worksheets)
        {
            this.worksheets = worksheets;
        }

        internal FormulaTokens3.FormulaNode Parse(string formula, int position)
        {
            FormulaTokenCollection tokens = new FormulaTokenCollection();
            char[] chars = formula.ToCharArray();
            StringBuilder pending = new StringBuilder();
            while (position < chars.Length)
            {
                char ch = chars[position];
                switch (ch)
                {
                    case ' ':
                        {
                            int next = position + 1;
                            while (next < chars.Length && chars[next] == ' ')
                            {
                                next++;
                            }
                            // A space acts as the intersection operator (precedence 15) only when
                            // operands stand on both sides. Spaces at the start or end, and spaces
                            // next to another operator, are dropped, so "A1 + B1" stays an
                            // addition while "A1:A5 B2:C3" becomes an intersection.
                            bool separated = position == 0 || IsOperatorOrSpace(chars[position - 1]);
                            if (!separated)
                            {
                                separated = next == chars.Length;
                            }
                            if (!separated)
                            {
                                separated = IsOperatorOrSpace(chars[next]);
                            }
                            if (!separated)
                            {
                                tokens.AddOperandToken(pending, " ", 15, null);
                            }
                            // The position moves to the last space in the run; the increment at
                            // the end of the loop then steps onto the next character.
                            position = next - 1;
                            break;
                        }
                    case '"':
                        position = this.ReadStringLiteral(chars, pending, position);
                        break;
                    case '#':
                        // '#' opens an error literal only at the start of an operand; in the
                        // middle of text it is copied as an ordinary character.
                        if (pending.Length == 0)
                        {
                            position = this.ReadErrorValue(pending, chars, position);
                        }
                        else
                        {
                            pending.Append(chars[position]);
                        }
                        break;
                    case '%':
                        // '%' must attach to the operand just collected; when the collection
                        // refuses it, the formula is treated as malformed.
                        if (!tokens.TryAppendOperator(pending))
                        {
                            throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
                        }
                        break;
                    case '&':
                        tokens.AddOperandToken(pending, "&", 2, ParseErrors.ConcatToken);
                        break;
                    case '\'':
                        position = this.ReadSingleQuoted(chars, pending, position);
                        break;
                    case '(':
                        {
                            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode();
                            position = this.ParseParenthesized(node, pending, chars, position);
                            tokens.AppendToken(node);
                            break;
                        }
                    case '*':
                        tokens.AddOperandToken(pending, "*", 4, ParseErrors.MultiplyToken);
                        break;
                    case '+':
                        // An exponent '+' is dropped without being appended, so "1E+5" collects as
                        // "1E5". An exponent '-' is kept.
                        if (!IsExponentSign(chars, position))
                        {
                            tokens.AddFunctionName(pending, "+", true);
                        }
                        break;
                    case ',':
                        tokens.AddOperandToken(pending, ",", 9, null);
                        break;
                    case '-':
                        if (IsExponentSign(chars, position))
                        {
                            pending.Append(chars[position]);
                        }
                        else
                        {
                            tokens.AddFunctionName(pending, "-", false);
                        }
                        break;
                    case '/':
                        tokens.AddOperandToken(pending, "/", 4, ParseErrors.DivideToken);
                        break;
                    // A colon becomes the range operator (precedence 17) only when there is no
                    // pending text or the text is a plain reference. Otherwise it stays part of
                    // the name, which lets sheet-qualified forms such as "Sheet1:Sheet3!A1" pass
                    // through as one operand.
                    case ':':
                        if (pending.Length != 0 && !this.IsPlainReference(chars, position, pending))
                        {
                            pending.Append(chars[position]);
                            break;
                        }
                        tokens.AddOperandToken(pending, ":", 17, null);
                        break;
                    case '<':
                        // A '<' as the last character produces no token and is silently ignored.
                        if (position + 1 != chars.Length)
                        {
                            switch (chars[position + 1])
                            {
                                case '=':
                                    tokens.AddOperandToken(pending, "<=", 1, ParseErrors.LessOrEqualToken);
                                    position++;
                                    break;
                                case '>':
                                    tokens.AddOperandToken(pending, "<>", 1, ParseErrors.NotEqualToken);
                                    position++;
                                    break;
                                default:
                                    tokens.AddOperandToken(pending, "<", 1, ParseErrors.LessThanToken);
                                    break;
                            }
                        }
                        break;
                    case '=':
                        tokens.AddOperandToken(pending, "=", 1, ParseErrors.EqualToken);
                        break;
                    case '>':
                        if (position + 1 != chars.Length && chars[position + 1] == '=')
                        {
                            tokens.AddOperandToken(pending, ">=", 1, ParseErrors.GreaterOrEqualToken);
                            position++;
                        }
                        else
                        {
                            tokens.AddOperandToken(pending, ">", 1, ParseErrors.GreaterThanToken);
                        }
                        break;
                    case '\n':
                    case '\r':
                        break;
                    case '{':
                        {
                            // An array constant cannot follow name text directly, so "X{1}" is
                            // rejected.
                            if (pending.Length != 0)
                            {
                                throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
                            }
                            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode();
                            position = this.ParseArrayConstant(node, chars, position);
                            tokens.AppendToken(node);
                            break;
                        }
                    case '^':
                        tokens.AddOperandToken(pending, "^", 5, ParseErrors.PowerToken);
                        break;
                    case '[':
                        position = this.ReadBracketed(pending, chars, position);
                        break;
                    default:
                        pending.Append(chars[position]);
                        break;
                }
                position++;
            }
            if (pending.Length != 0)
            {
                tokens.FlushPendingText(pending);
            }
            // Zero tokens give null, and one token is returned as it stands. The tree is built
            // only when operators are present, starting from precedence 1, the comparison level.
            switch (tokens.Count)
            {
                default:
                    {
                        FormulaTokens3.FormulaNode[] array = new FormulaTokens3.FormulaNode[tokens.Count];
                        for (int j = 0; j < array.Length; j++)
                        {
                            array[j] = tokens.GetToken(j);
                        }
                        return this.BuildOperatorTree(array, 0, array.Length - 1, 1);
                    }
                // An empty formula, or one made only of spaces and line breaks, gives null.
                case 0:
                    return null;
                case 1:
                    return tokens.GetToken(0);
            }
        }

        private static bool IsOperatorOrSpace(char ch)
        {
            switch (ch)
            {
                case ' ':
                case '%':
                case '&':
                case '(':
                case ')':
                case '*':
                case '+':
                case ',':
                case '-':
                case '/':
                case ':':
                case '<':
                case '=':
                case '>':
                case '^':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// '+' or '-' counts as an exponent sign only after 'E' or 'e' that follows a digit, as in
        /// "1E+5", so the number stays one piece of text. Position 1 or lower returns false, which
        /// keeps chars[position - 2] in range.
        /// </summary>
        private static bool IsExponentSign(char[] chars, int position)
        {
            if (position - 1 <= 0)
            {
                return false;
            }
            if (chars[position - 1] != 'E' && chars[position - 1] != 'e')
            {
                return false;
            }
            return char.IsDigit(chars[position - 2]);
        }

        private int ReadBracketed(StringBuilder builder, char[] chars, int position)
        {
            int depth = 1;
            builder.Append(chars[position]);
            position++;
            while (position < chars.Length)
            {
                switch (chars[position])
                {
                    // At depth zero this returns the closing ']' index, which the caller's loop
                    // steps past; nested brackets raise depth so the first inner ']' does not end
                    // the reference. Quoted and string text inside is copied whole, so a ']'
                    // within quotes never closes the bracket.
                    case '[':
                        builder.Append(chars[position]);
                        depth++;
                        break;
                    case ']':
                        builder.Append(chars[position]);
                        depth--;
                        if (depth == 0)
                        {
                            return position;
                        }
                        break;
                    case '\'':
                        position = this.ReadSingleQuoted(chars, builder, position);
                        break;
                    case '"':
                        position = this.ReadStringLiteral(chars, builder, position);
                        break;
                    default:
                        builder.Append(chars[position]);
                        break;
                }
                position++;
            }
            return position;
        }

        /// <summary>
        /// Only the seven standard error values are recognised; anything else throws. The returned
        /// index is the last character of the literal. The characters are padded for the
        /// lookaheads, so an error value cut short at the end of the formula throws the formula
        /// error.
        /// </summary>
        private int ReadErrorValue(StringBuilder builder, char[] chars, int position)
        {
            if (chars.Length < position + 7)
            {
                char[] padded = new char[position + 7];
                Array.Copy(chars, padded, chars.Length);
                chars = padded;
            }
            switch (chars[position + 1])
            {
                case 'D':
                    if (chars[position + 2] == 'I' && chars[position + 3] == 'V' && chars[position + 4] == '/' && chars[position + 5] == '0' && chars[position + 6] == '!')
                    {
                        builder.Append("#DIV/0!");
                        return position + 6;
                    }
                    break;
                case 'N':
                    switch (chars[position + 2])
                    {
                        case 'U':
                            if (chars[position + 3] == 'L' && chars[position + 4] == 'L' && chars[position + 5] == '!')
                            {
                                builder.Append("#NULL!");
                                return position + 5;
                            }
                            if (chars[position + 3] == 'M' && chars[position + 4] == '!')
                            {
                                builder.Append("#NUM!");
                                return position + 4;
                            }
                            break;
                        case 'A':
                            if (chars[position + 3] == 'M' && chars[position + 4] == 'E' && chars[position + 5] == '?')
                            {
                                builder.Append("#NAME?");
                                return position + 5;
                            }
                            break;
                        case '/':
                            if (chars[position + 3] == 'A')
                            {
                                builder.Append("#N/A");
                                return position + 3;
                            }
                            break;
                    }
                    break;
                case 'V':
                    if (chars[position + 2] == 'A' && chars[position + 3] == 'L' && chars[position + 4] == 'U' && chars[position + 5] == 'E' && chars[position + 6] == '!')
                    {
                        builder.Append("#VALUE!");
                        return position + 6;
                    }
                    break;
                case 'R':
                    if (chars[position + 2] == 'E' && chars[position + 3] == 'F' && chars[position + 4] == '!')
                    {
                        builder.Append("#REF!");
                        return position + 4;
                    }
                    break;
            }
            throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
        }

        private int ParseArrayConstant(FormulaTokens3.FormulaNode node, char[] chars, int position)
        {
            ArrayList rows = new ArrayList();
            position = this.ReadArrayRows(rows, chars, position);
            int columnCount = -1;
            // Every row must hold the same number of items as the first; "{1,2;3}" throws. Element
            // text is kept raw, quotes included, and is not trimmed.
            for (int i = 0; i < rows.Count; i++)
            {
                ArrayList row = (ArrayList)rows[i];
                if (columnCount == -1)
                {
                    columnCount = row.Count;
                }
                else if (row.Count != columnCount)
                {
                    throw new CellsException(ExceptionType.Formula, "All rows in an array constant must have the same number of elements!");
                }
            }
            node.SetText("{}");
            node.SetKind(TokenKind.ArrayConstant);
            FormulaTokens3.FormulaNode[][] values = new FormulaTokens3.FormulaNode[rows.Count][];
            for (int j = 0; j < values.Length; j++)
            {
                ArrayList row = (ArrayList)rows[j];
                values[j] = new FormulaTokens3.FormulaNode[row.Count];
                for (int k = 0; k < row.Count; k++)
                {
                    string text = (string)row[k];
                    FormulaTokens3.FormulaNode element = new FormulaTokens3.FormulaNode();
                    element.SetParent(node);
                    element.SetText(text);
                    element.SetKind(TokenKind.Operand);
                    values[j][k] = element;
                }
            }
            node.SetArrayValues(values);
            return position;
        }

        private int ReadArrayRows(ArrayList rows, char[] chars, int position)
        {
            ArrayList row = new ArrayList();
            rows.Add(row);
            StringBuilder builder = new StringBuilder();
            position++;
            while (position < chars.Length)
            {
                switch (chars[position])
                {
                    case '\n':
                    case '\r':
                        break;
                    case '"':
                        position = this.ReadStringLiteral(chars, builder, position);
                        break;
                    case '\'':
                        position = this.ReadSingleQuoted(chars, builder, position);
                        break;
                    case ',':
                        row.Add(builder.ToString());
                        builder.Remove(0, builder.Length);
                        break;
                    // ';' ends the current row and ',' ends an item. The closing '}' also stores
                    // the last item, so "{}" gives one row holding one empty string.
                    case ';':
                        row.Add(builder.ToString());
                        builder.Remove(0, builder.Length);
                        row = new ArrayList();
                        rows.Add(row);
                        break;
                    // The '}' index is returned and the caller's increment steps past it. A
                    // missing '}' returns chars.Length without any error.
                    case '}':
                        row.Add(builder.ToString());
                        builder.Remove(0, builder.Length);
                        return position;
                    default:
                        builder.Append(chars[position]);
                        break;
                }
                position++;
            }
            return position;
        }

        /// <summary>
        /// Text gathered just before '(' becomes an upper-cased function name, with the spelling as
        /// typed kept in OriginalName, and the buffer is cleared so the name does not leak into the
        /// first argument. Empty text means a grouping parenthesis. The returned value is the ')'
        /// index, or chars.Length when the parenthesis is never closed.
        /// </summary>
        private int ParseParenthesized(FormulaTokens3.FormulaNode node, StringBuilder name, char[] chars, int position)
        {
            if (name.Length == 0)
            {
                node.SetText("(");
                node.SetKind(TokenKind.Parenthesis);
            }
            else
            {
                node.SetKind(TokenKind.Function);
                node.SetText(name.ToString().ToUpper());
                node.OriginalName = name.ToString();
                name.Remove(0, name.Length);
            }
            FormulaTokenCollection tokens = new FormulaTokenCollection();
            StringBuilder pending = new StringBuilder();
            int skipped = 0;
            int lastSeparator = position;
            position++;
            while (position < chars.Length)
            {
                char ch = chars[position];
                switch (ch)
                {
                    case ' ':
                        {
                            int spaceStart = position;
                            int index = position - 1;
                            // Line breaks just before the space move position back so they are
                            // counted in skipped. Without this, "F(1,\r\n ,2)" would not be seen
                            // as an empty argument.
                            while (index >= 0 && (chars[index] == '\r' || chars[index] == '\n'))
                            {
                                position--;
                                index--;
                            }
                            index = spaceStart + 1;
                            while (index < chars.Length && (chars[index] == ' ' || chars[index] == '\r' || chars[index] == '\n'))
                            {
                                index++;
                            }
                            // skipped builds up across every run of whitespace since the last
                            // comma or the opening parenthesis, and it resets only at a comma.
                            skipped += index - position;
                            bool separated = position == 0 || IsOperatorOrSpace(chars[position - 1]);
                            if (!separated)
                            {
                                separated = index == chars.Length;
                            }
                            if (!separated)
                            {
                                separated = IsOperatorOrSpace(chars[index]);
                            }
                            if (!separated)
                            {
                                tokens.AddOperandToken(pending, " ", 15, null);
                            }
                            position = index - 1;
                            break;
                        }
                    case '"':
                        position = this.ReadStringLiteral(chars, pending, position);
                        break;
                    case '#':
                        if (pending.Length == 0)
                        {
                            position = this.ReadErrorValue(pending, chars, position);
                        }
                        else
                        {
                            pending.Append(chars[position]);
                        }
                        break;
                    case '%':
                        if (!tokens.TryAppendOperator(pending))
                        {
                            throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
                        }
                        break;
                    case '&':
                        tokens.AddOperandToken(pending, "&", 2, ParseErrors.ConcatToken);
                        break;
                    case '\'':
                        position = this.ReadSingleQuoted(chars, pending, position);
                        break;
                    case '(':
                        {
                            FormulaTokens3.FormulaNode inner = new FormulaTokens3.FormulaNode();
                            position = this.ParseParenthesized(inner, pending, chars, position);
                            tokens.AppendToken(inner);
                            break;
                        }
                    case '*':
                        tokens.AddOperandToken(pending, "*", 4, ParseErrors.MultiplyToken);
                        break;
                    case '+':
                        if (!IsExponentSign(chars, position))
                        {
                            tokens.AddFunctionName(pending, "+", true);
                        }
                        break;
                    case ',':
                        if (pending.Length == 0)
                        {
                            // Two commas with nothing but spaces between them, as in "F(1, ,2)",
                            // form an empty argument. skipped counts the whitespace crossed since
                            // the last separator, so lastSeparator + skipped + 1 equals the
                            // current index only when nothing else was read.
                            if (lastSeparator + skipped + 1 == position)
                            {
                                FormulaTokens3.FormulaNode emptyArgument = new FormulaTokens3.FormulaNode();
                                emptyArgument.SetKind(TokenKind.Operand);
                                node.AddChild(emptyArgument);
                                lastSeparator = position;
                                skipped = 0;
                                break;
                            }
                        }
                        else
                        {
                            tokens.FlushPendingText(pending);
                        }
                        lastSeparator = position;
                        skipped = 0;
                        if (tokens.Count != 0)
                        {
                            // Each comma reduces the tokens gathered so far into a single argument
                            // child and clears them for the next argument.
                            node.AddChild(this.ReduceTokens(tokens));
                            tokens.Clear();
                        }
                        break;
                    case '-':
                        if (IsExponentSign(chars, position))
                        {
                            pending.Append(chars[position]);
                        }
                        else
                        {
                            tokens.AddFunctionName(pending, "-", false);
                        }
                        break;
                    case '/':
                        tokens.AddOperandToken(pending, "/", 4, ParseErrors.DivideToken);
                        break;
                    case ':':
                        if (pending.Length != 0 && !this.IsPlainReference(chars, position, pending))
                        {
                            pending.Append(chars[position]);
                        }
                        else
                        {
                            tokens.AddOperandToken(pending, ":", 17, null);
                        }
                        break;
                    case '<':
                        if (position + 1 != chars.Length)
                        {
                            switch (chars[position + 1])
                            {
                                case '=':
                                    tokens.AddOperandToken(pending, "<=", 1, ParseErrors.LessOrEqualToken);
                                    position++;
                                    break;
                                case '>':
                                    tokens.AddOperandToken(pending, "<>", 1, ParseErrors.NotEqualToken);
                                    position++;
                                    break;
                                default:
                                    tokens.AddOperandToken(pending, "<", 1, ParseErrors.LessThanToken);
                                    break;
                            }
                        }
                        break;
                    case '=':
                        tokens.AddOperandToken(pending, "=", 1, ParseErrors.EqualToken);
                        break;
                    case '>':
                        if (position + 1 != chars.Length && chars[position + 1] == '=')
                        {
                            tokens.AddOperandToken(pending, ">=", 1, ParseErrors.GreaterOrEqualToken);
                            position++;
                        }
                        else
                        {
                            tokens.AddOperandToken(pending, ">", 1, ParseErrors.GreaterThanToken);
                        }
                        break;
                    case '\n':
                    case '\r':
                        break;
                    case ')':
                        if (pending.Length != 0)
                        {
                            tokens.FlushPendingText(pending);
                        }
                        else if (lastSeparator + skipped + 1 == position && chars[lastSeparator] == ',')
                        {
                            FormulaTokens3.FormulaNode emptyArgument = new FormulaTokens3.FormulaNode();
                            emptyArgument.SetKind(TokenKind.Operand);
                            node.AddChild(emptyArgument);
                            // A grouping parenthesis that holds a single expression is marked as
                            // an operand, so the operator tree treats "(1+2)" as one value and not
                            // as an operator.
                            if (node.GetKind() == TokenKind.Parenthesis && node.GetChildren().Count == 1)
                            {
                                node.SetKind(TokenKind.Operand);
                            }
                            return position;
                        }
                        if (tokens.Count != 0)
                        {
                            node.AddChild(this.ReduceTokens(tokens));
                        }
                        if (node.GetKind() == TokenKind.Parenthesis && node.GetChildren().Count == 1)
                        {
                            node.SetKind(TokenKind.Operand);
                        }
                        return position;
                    case '{':
                        {
                            if (pending.Length != 0)
                            {
                                throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
                            }
                            FormulaTokens3.FormulaNode arrayNode = new FormulaTokens3.FormulaNode();
                            position = this.ParseArrayConstant(arrayNode, chars, position);
                            tokens.AppendToken(arrayNode);
                            break;
                        }
                    case '^':
                        tokens.AddOperandToken(pending, "^", 5, ParseErrors.PowerToken);
                        break;
                    case '[':
                        position = this.ReadBracketed(pending, chars, position);
                        break;
                    default:
                        pending.Append(chars[position]);
                        break;
                }
                position++;
            }
            // Reached only when the text ends before ')'; the partly built node is returned
            // without an error, and tokens still pending are not added.
            if (node.GetKind() == TokenKind.Parenthesis && node.GetChildren().Count == 1)
            {
                node.SetKind(TokenKind.Operand);
            }
            return position;
        }

        /// <summary>
        /// This looks ahead from the colon to the first significant character. '!' or a quote
        /// returns true only when the upper-cased pending text is in the workbook's name table;
        /// '"', '(' and ':' return true; operators, braces and spaces return false, and so does
        /// reaching the end.
        /// </summary>
        internal bool IsPlainReference(char[] chars, int position, StringBuilder pending)
        {
            for (position++; position < chars.Length; position++)
            {
                switch (chars[position])
                {
                    case '!':
                    case '\'':
                        return this.worksheets.GetNameTable()[pending.ToString().ToUpper()] != null;
                    case '"':
                    case '(':
                    case ':':
                        return true;
                    case ' ':
                    case '%':
                    case '&':
                    case ')':
                    case '*':
                    case '+':
                    case ',':
                    case '-':
                    case '/':
                    case '<':
                    case '=':
                    case '>':
                    case '^':
                    case '{':
                    case '}':
                        return false;
                }
            }
            return false;
        }

        internal int ReadSingleQuoted(char[] chars, StringBuilder builder, int position)
        {
            builder.Append(chars[position]);
            position++;
            while (position < chars.Length)
            {
                builder.Append(chars[position]);
                if (chars[position] == '\'')
                {
                    // A doubled quote is an escaped quote: both characters are copied and the scan
                    // goes on. An unclosed single quote simply runs to the end of the text without
                    // an error.
                    if (position + 1 == chars.Length || chars[position + 1] != '\'')
                    {
                        return position;
                    }
                    position++;
                }
                position++;
            }
            return position;
        }

        internal int ReadStringLiteral(char[] chars, StringBuilder builder, int position)
        {
            builder.Append(chars[position]);
            position++;
            while (position < chars.Length)
            {
                builder.Append(chars[position]);
                if (chars[position] == '"')
                {
                    if (position + 1 == chars.Length || chars[position + 1] != '"')
                    {
                        break;
                    }
                    position++;
                }
                position++;
            }
            // Reaching the end means no closing quote was found, so the formula is rejected. A
            // closing quote as the last character leaves position one short of the length and
            // passes.
            if (position == chars.Length)
            {
                throw new CellsException(ExceptionType.Formula, FormulaParser.unexpectedEndMessage);
            }
            return position;
        }

        internal FormulaTokens3.FormulaNode ReduceTokens(FormulaTokenCollection tokens)
        {
            switch (tokens.Count)
            {
                default:
                    {
                        FormulaTokens3.FormulaNode[] array = new FormulaTokens3.FormulaNode[tokens.Count];
                        for (int i = 0; i < array.Length; i++)
                        {
                            array[i] = tokens.GetToken(i);
                        }
                        return this.BuildOperatorTree(array, 0, array.Length - 1, 1);
                    }
                case 0:
                    return null;
                case 1:
                    return tokens.GetToken(0);
            }
        }

        internal FormulaTokens3.FormulaNode BuildOperatorTree(FormulaTokens3.FormulaNode[] nodes, int first, int last, int precedence)
        {
            int lowest = 255;
            int splitIndex = -1;
            // The scan runs right to left and stops at the first operator whose precedence equals
            // the requested level, so among equal operators the rightmost becomes the root. For
            // "1-2-3" the root is the second '-', its left subtree is "1-2" and its right child is
            // 3, which gives left-to-right grouping.
            for (int i = last; i >= first; i--)
            {
                FormulaTokens3.FormulaNode candidate = nodes[i];
                if (candidate.GetKind() == TokenKind.MathOperator)
                {
                    if (candidate.Precedence == precedence)
                    {
                        lowest = precedence;
                        splitIndex = i;
                        break;
                    }
                    // When no operator matches the requested level exactly, the loosest-binding
                    // operator (lowest number) becomes the split point; with ties only the
                    // rightmost one is kept because the comparison is strict. The 255 start value
                    // is above every precedence used here (1 to 17).
                    if (candidate.Precedence < lowest)
                    {
                        lowest = candidate.Precedence;
                        splitIndex = i;
                    }
                }
            }
            if (splitIndex != -1)
            {
                FormulaTokens3.FormulaNode operatorNode = nodes[splitIndex];
                // A one-node side is attached directly, without recursing. An operator at either
                // end of the range would index outside [first, last].
                if (splitIndex - 1 == first)
                {
                    operatorNode.AddChild(nodes[splitIndex - 1]);
                }
                else
                {
                    // The left part recurses with the chosen precedence, so later splits first
                    // look for operators at the same level. Example: in "1=2&3", '=' (1) is the
                    // root and "2&3" is built as a subtree under it.
                    operatorNode.AddChild(this.BuildOperatorTree(nodes, first, splitIndex - 1, lowest));
                }
                if (splitIndex + 1 == last)
                {
                    operatorNode.AddChild(nodes[splitIndex + 1]);
                }
                else
                {
                    operatorNode.AddChild(this.BuildOperatorTree(nodes, splitIndex + 1, last, lowest));
                }
                return operatorNode;
            }
            // With no operator in range, only the first node is returned and any others in the
            // range are dropped.
            return nodes[first];
        }

        static FormulaParser()
        {
            FormulaParser.unexpectedEndMessage = "Unexpected end of formula.";
        }
    }
}
