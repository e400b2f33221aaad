// Stand-in for the ANTLR 2 C# runtime (not served on any registry): the base of the generated
// LL(k) parsers: lookahead, matching, guessing and the tree they build.
using antlr.collections;

namespace antlr
{
    /// <summary>Input shared by a parser and its guesses: the token buffer and the guess depth.</summary>
    public class ParserSharedInputState
    {
        public TokenBuffer input;
        public int guessing;
        public string filename;

        public ParserSharedInputState(TokenBuffer input)
        {
            this.input = input;
        }
    }

    public abstract class Parser
    {
        public ParserSharedInputState inputState;
        protected AST returnAST;
        protected ASTFactory astFactory;
        protected string[] tokenNames;

        protected Parser(ParserSharedInputState state)
        {
            inputState = state;
        }

        public IToken LT(int i)
        {
            return inputState.input.LT(i);
        }

        public int LA(int i)
        {
            return inputState.input.LA(i);
        }

        public void consume()
        {
            inputState.input.consume();
        }

        /// <summary>Consumes the next token if it has type t, else throws naming what was expected.</summary>
        public void match(int t)
        {
            if (LA(1) != t)
            {
                throw new MismatchedTokenException(tokenNames, LT(1), t, getFilename());
            }
            consume();
        }

        public int mark()
        {
            return inputState.input.mark();
        }

        public void rewind(int pos)
        {
            inputState.input.rewind(pos);
        }

        public string getFilename()
        {
            return inputState.filename;
        }

        /// <summary>The tree the last rule built.</summary>
        public AST getAST()
        {
            return returnAST;
        }
    }

    /// <summary>A parser looking up to k tokens ahead; the buffer reads as far as a rule asks.</summary>
    public class LLkParser : Parser
    {
        protected int k;

        protected LLkParser(ParserSharedInputState state, int k) : base(state)
        {
            this.k = k;
        }

        protected LLkParser(TokenBuffer tokenBuf, int k) : this(new ParserSharedInputState(tokenBuf), k) { }

        protected LLkParser(TokenStream lexer, int k) : this(new TokenBuffer(lexer), k) { }
    }
}
