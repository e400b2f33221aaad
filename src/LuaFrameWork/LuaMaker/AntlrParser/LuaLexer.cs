/*
 * Splits Lua source text into antlr tokens for LuaParser. The constructor reads the whole input at
 * once, then uses reflection over the vocabulary type's public int constants to map token names to
 * types and LITERAL_ spellings to keywords. nextToken skips blanks and comments, then picks the
 * token kind from the first character: name or keyword, number, quoted string, long-bracket
 * string, or an entry in the operator table. Every scanning step goes through Advance, which keeps
 * line and column in step with pos. Once a scan error is stored, every later call throws it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using antlr;

namespace LuaMaker.AntlrParser
{
    /// <summary>
    /// Lua lexer for the parser's vocabulary: keywords are the parser's LITERAL_ token types, spelt
    /// as in its tokenNames_ table; names, numbers, strings and operators get the types of the
    /// same names (IDENT, NUM_LITERAL, HEX_LITERAL, STRING_LITERAL, SEMI, ...). Blanks and
    /// comments are skipped; a string keeps its quotes.
    /// </summary>
    public class LuaLexer : TokenStream
    {
        /// <summary>
        /// Tried in order, and the first prefix match wins, so a longer spelling must come before
        /// its own prefixes: "..." before ".." before ".", "==" before "=", "&lt;=" before "&lt;".
        /// A lone "~" matches no entry and fails.
        /// </summary>
        private static readonly string[] Operators =
        {
            "...", "..", "==", "~=", "<=", ">=", ";", "=", "(", ")", ",", ".", ":", "<", ">",
            "+", "-", "*", "/", "^", "%", "#", "[", "]", "{", "}"
        };
        /// <summary>
        /// Parallel to Operators: entry i is the constant name for Operators[i]. Each name must be
        /// a public int constant of the vocabulary, or the types lookup at the end of nextToken
        /// throws.
        /// </summary>
        private static readonly string[] OperatorNames =
        {
            "VAR_ARG", "STR_CONCAT", "EQUAL", "NE", "LE", "GE", "SEMI", "ASSIGN", "LPAREN", "RPAREN", "COMMA", "DOT", "COLON", "LT_", "GT",
            "PLUS", "MINUS", "STAR", "DIV", "EXP", "MOD", "TABLE_SIZE", "LBRACK", "RBRACK", "LCURLY", "RCURLY"
        };

        private readonly string text;
        /// <summary>
        /// Constant name to token type for every public const int of the vocabulary, so with
        /// LuaParser "SEMI" maps to 4.
        /// </summary>
        private readonly Dictionary<string, int> types = new Dictionary<string, int>();
        /// <summary>
        /// Keyword spelling to type. Only LITERAL_ constants land here, so "local", "HUGE_VAL", the
        /// API names such as "_GetData" and type names such as "_Int" all lex as keywords.
        /// </summary>
        private readonly Dictionary<string, int> keywords = new Dictionary<string, int>();
        /// <summary>
        /// pos indexes text. line and col start at 1 and give the position of the character at pos.
        /// </summary>
        private int pos, line = 1, col = 1;
        private RecognitionException error;

        public LuaLexer(Stream input) : this(new StreamReader(input, Encoding.Default), typeof(LuaParser))
        {
        }

        protected LuaLexer(TextReader input, Type vocabulary)
        {
            // The whole input is read up front, and every token's text is a slice of this one
            // string.
            text = input.ReadToEnd();
            string[] names = (string[])vocabulary.GetField("tokenNames_").GetValue(null);
            foreach (FieldInfo f in vocabulary.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!f.IsLiteral || f.FieldType != typeof(int)) continue;
                int type = (int)f.GetValue(null);
                types[f.Name] = type;
                // The length check skips a LITERAL_ constant whose value has no entry in the name
                // table.
                if (f.Name.StartsWith("LITERAL_") && type < names.Length)
                {
                    // The table entry for LITERAL_local is "local" in quotes; trimming the quotes
                    // gives the key local. Names such as IDENT never get here, because only
                    // LITERAL_ fields pass the check above.
                    keywords[names[type].Trim('"')] = type;
                }
            }
        }

        /// <summary>The next token; at the end, EOF tokens with empty text. A bad character stops the lexer for good.</summary>
        public IToken nextToken()
        {
            if (error != null) throw error;
            SkipBlanksAndComments();
            int start = pos, startLine = line, startCol = col;
            string type;
            if (pos >= text.Length)
            {
                // pos does not move here, so every call after the end returns another EOF token.
                return new CommonToken(Token.EOF_TYPE, "", line, col);
            }
            char c = text[pos];
            // An underscore counts as a letter, which is how _GetData starts. The whole word is
            // read before the keyword lookup, so "localx" stays an IDENT.
            if (char.IsLetter(c) || c == '_')
            {
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_')) Advance();
                string word = text.Substring(start, pos - start);
                int keyword;
                if (keywords.TryGetValue(word, out keyword))
                {
                    return new CommonToken(keyword, word, startLine, startCol);
                }
                type = "IDENT";
            }
            else if (char.IsDigit(c) || (c == '.' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
            {
                type = Number();
            }
            else if (c == '"' || c == '\'')
            {
                QuotedString(c);
                type = "STRING_LITERAL";
            }
            else if (c == '[' && LongBracketLevel() >= 0)
            {
                LongBracket();
                type = "STRING_LITERAL";
            }
            else
            {
                // CompareOrdinal compares only o.Length characters, so a shorter entry also
                // matches at the start of a longer operator; this is why the table order matters.
                int i = Array.FindIndex(Operators, o => string.CompareOrdinal(text, pos, o, 0, o.Length) == 0);
                if (i < 0)
                {
                    Fail(new NoViableAltForCharException("unexpected char: '" + c + "',line=" + line + ",col=" + col, line, col));
                }
                for (int n = 0; n < Operators[i].Length; n++) Advance();
                type = OperatorNames[i];
            }
            // Keywords have already returned above. Every other kind maps its constant name
            // through types. The text is the raw slice, so strings keep their quotes or brackets.
            return new CommonToken(types[type], text.Substring(start, pos - start), startLine, startCol);
        }

        private void Advance()
        {
            // At a newline col is set to 0 and then raised by the increment below, so the first
            // character of the next line is column 1.
            if (text[pos] == '\n')
            {
                line++;
                col = 0;
            }
            pos++;
            col++;
        }

        private void Fail(RecognitionException e)
        {
            error = e;
            throw e;
        }

        private void SkipBlanksAndComments()
        {
            while (pos < text.Length)
            {
                if (char.IsWhiteSpace(text[pos]))
                {
                    Advance();
                }
                else if (string.CompareOrdinal(text, pos, "--", 0, 2) == 0)
                {
                    Advance();
                    Advance();
                    // Two dashes and a long bracket form a block comment that may span lines.
                    // Otherwise the comment ends before the newline, and the whitespace branch
                    // consumes that newline on the next pass.
                    if (pos < text.Length && text[pos] == '[' && LongBracketLevel() >= 0)
                    {
                        LongBracket();
                    }
                    else
                    {
                        while (pos < text.Length && text[pos] != '\n') Advance();
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private string Number()
        {
            // The hex branch reads no fraction or exponent, so "0x1F" ends after F.
            if (text[pos] == '0' && pos + 1 < text.Length && (text[pos + 1] == 'x' || text[pos + 1] == 'X'))
            {
                Advance();
                Advance();
                while (pos < text.Length && Uri.IsHexDigit(text[pos])) Advance();
                return "HEX_LITERAL";
            }
            while (pos < text.Length && char.IsDigit(text[pos])) Advance();
            // A dot counts as a decimal point only if another character follows and it is not a
            // dot. "1..2" lexes as 1, STR_CONCAT, 2; a "1." at the very end leaves the dot as DOT.
            if (pos + 1 < text.Length && text[pos] == '.' && text[pos + 1] != '.')
            {
                Advance();
                while (pos < text.Length && char.IsDigit(text[pos])) Advance();
            }
            if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
            {
                Advance();
                if (pos < text.Length && (text[pos] == '+' || text[pos] == '-')) Advance();
                while (pos < text.Length && char.IsDigit(text[pos])) Advance();
            }
            return "NUM_LITERAL";
        }

        private void QuotedString(char quote)
        {
            int startLine = line, startCol = col;
            Advance();
            while (pos < text.Length && text[pos] != quote && text[pos] != '\n')
            {
                // A backslash takes the next character with it, so \" does not close the string,
                // and a backslash before a newline carries the string onto the next line.
                if (text[pos] == '\\' && pos + 1 < text.Length) Advance();
                Advance();
            }
            // An unescaped newline or the end of text before the closing quote fails, and the
            // message names the line where the string opened.
            if (pos >= text.Length || text[pos] != quote)
            {
                Fail(new MismatchedCharException("expecting " + quote + " to close the string opened at line " + startLine + ",line=" + line + ",col=" + col, line, col));
            }
            Advance();
        }

        /// <summary>n for a "[", n "=" and "[" at the current position, else -1.</summary>
        private int LongBracketLevel()
        {
            int n = 0;
            while (pos + 1 + n < text.Length && text[pos + 1 + n] == '=') n++;
            // For "[==[" this returns 2, for "[[" it returns 0, and for "[=x" it returns -1.
            return pos + 1 + n < text.Length && text[pos + 1 + n] == '[' ? n : -1;
        }

        /// <summary>Skips [==[ ... ]==], as long strings and long comments are written.</summary>
        private void LongBracket()
        {
            int level = LongBracketLevel(), startLine = line;
            // With level 2 the closer is "]==]", so a "]]" inside such a string does not end it.
            string close = "]" + new string('=', level) + "]";
            // Steps past the opening "[", the level's "=" signs and the second "[".
            for (int n = 0; n < level + 2; n++) Advance();
            while (pos < text.Length && string.CompareOrdinal(text, pos, close, 0, close.Length) != 0) Advance();
            if (pos >= text.Length)
            {
                Fail(new MismatchedCharException("expecting " + close + " to close the text opened at line " + startLine + ",line=" + line + ",col=" + col, line, col));
            }
            for (int n = 0; n < close.Length; n++) Advance();
        }
    }
}
