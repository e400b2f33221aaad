// Stand-in for the ANTLR 2 C# runtime (not served on any registry): tokens and token streams.
// Written from what the generated Lua parsers and their callers use; see the README.
using System.Collections.Generic;

namespace antlr
{
    /// <summary>A token handed from a lexer to a parser.</summary>
    public interface IToken
    {
        int Type { get; set; }
        string getText();
        int getLine();
        int getColumn();
    }

    /// <summary>A token with its type, text and position; Type 1 is the end of the input.</summary>
    public class Token : IToken
    {
        public const int EOF_TYPE = 1;
        protected string text;
        protected int line, col;

        public int Type { get; set; }
        public string getText() { return text; }
        public int getLine() { return line; }
        public int getColumn() { return col; }

        /// <summary>["text",line=L,col=C]: the editors cut the line number out of this form.</summary>
        public override string ToString()
        {
            return "[\"" + text + "\",line=" + line + ",col=" + col + "]";
        }
    }

    public class CommonToken : Token
    {
        public CommonToken(int type = 0, string text = null, int line = 0, int col = 0)
        {
            Type = type;
            this.text = text;
            this.line = line;
            this.col = col;
        }
    }

    /// <summary>Anything that hands out tokens one by one, a lexer or a filter.</summary>
    public interface TokenStream
    {
        IToken nextToken();
    }

    /// <summary>Sits between a lexer and a parser; no caller asks it to drop a token type, so it passes all on.</summary>
    public class TokenStreamBasicFilter : TokenStream
    {
        protected TokenStream input;

        public TokenStreamBasicFilter(TokenStream input)
        {
            this.input = input;
        }

        public IToken nextToken()
        {
            return input.nextToken();
        }
    }

    /// <summary>
    /// Keeps the tokens read ahead, so a parser can look k tokens on and, while it guesses,
    /// mark a position and rewind to it.
    /// </summary>
    public class TokenBuffer
    {
        private readonly TokenStream input;
        private readonly List<IToken> tokens = new List<IToken>();
        private int pos;

        public TokenBuffer(TokenStream input)
        {
            this.input = input;
        }

        public IToken LT(int i)
        {
            while (tokens.Count < pos + i)
            {
                tokens.Add(input.nextToken());
            }
            return tokens[pos + i - 1];
        }

        public int LA(int i)
        {
            return LT(i).Type;
        }

        public void consume()
        {
            LT(1);
            pos++;
        }

        public int mark()
        {
            return pos;
        }

        public void rewind(int mark)
        {
            pos = mark;
        }
    }
}
