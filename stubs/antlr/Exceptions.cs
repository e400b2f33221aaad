// Stand-in for the ANTLR 2 C# runtime (not served on any registry): the errors a lexer or
// parser throws. A parser's messages carry the token as ["text",line=L,col=C].
using System;

namespace antlr
{
    public class ANTLRException : Exception
    {
        public ANTLRException(string message = null) : base(message) { }
    }

    public class RecognitionException : ANTLRException
    {
        public string fileName;
        public int line;
        public int column;

        public RecognitionException(string message = null, string fileName = null, int line = -1, int column = -1) : base(message)
        {
            this.fileName = fileName;
            this.line = line;
            this.column = column;
        }
    }

    /// <summary>The next token is not the one a rule needs at this point.</summary>
    public class MismatchedTokenException : RecognitionException
    {
        public IToken token;
        public int expecting;

        public MismatchedTokenException(string[] tokenNames, IToken token, int expecting, string fileName)
            : base("expecting " + (tokenNames != null && expecting < tokenNames.Length ? tokenNames[expecting] : "<" + expecting + ">")
                   + ", found '" + token.getText() + "'", fileName, token.getLine(), token.getColumn())
        {
            this.token = token;
            this.expecting = expecting;
        }
    }

    /// <summary>The next character is not the one a lexer rule needs.</summary>
    public class MismatchedCharException : RecognitionException
    {
        public MismatchedCharException(string message, int line, int column) : base(message, null, line, column) { }
    }

    /// <summary>No token starts with the next character.</summary>
    public class NoViableAltForCharException : RecognitionException
    {
        public NoViableAltForCharException(string message, int line, int column) : base(message, null, line, column) { }
    }

    /// <summary>No alternative of a rule starts with the next token.</summary>
    public class NoViableAltException : RecognitionException
    {
        public IToken token;

        public NoViableAltException(IToken token, string fileName)
            : base("unexpected token: " + token, fileName, token.getLine(), token.getColumn())
        {
            this.token = token;
        }
    }
}
