/*
 * Recursive-descent rules for statements and chunks that build an ANTLR tree with a lookahead of
 * two tokens. Each rule starts its own ASTPair, calls the sub-rules it needs, and leaves its
 * finished tree in returnAST. The caller must pick that tree up with Child right away, before the
 * next rule call overwrites it. Root, Wrap and Child shape the trees. Guess tries an alternative
 * while inputState.guessing is raised, so no trees are attached, and then rewinds the input so the
 * chosen rule can parse the same tokens again for real.
 */
namespace BellaTo.AntlrParser
{
    using antlr;
    using antlr.collections;

    /// <summary>
    /// The parser's constructors and its statement rules: gstart, chunk, block, stat, laststat,
    /// varlist1 and explist1, built like the studio parser's rules of the same names, with this
    /// vocabulary's lookahead sets: tokenSet_0_ starts a statement, tokenSet_1_ may follow one,
    /// tokenSet_2_ follows a name in an assignment, tokenSet_3_ starts an API statement,
    /// tokenSet_4_/tokenSet_5_ start a typed declaration and tokenSet_9_ may follow a return.
    /// </summary>
    public partial class LuaParser
    {
        /// <summary>Keywords of other versions of this grammar; this vocabulary has no text for them.</summary>
        public const int LITERAL_var = 701;
        public const int LITERAL__Then = 702;

        protected void initialize()
        {
            // Token names and the AST factory must be set before any rule runs, so every
            // constructor calls this method.
            tokenNames = tokenNames_;
            initializeFactory();
        }

        protected LuaParser(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
        {
            initialize();
        }

        /// <summary>
        /// A lookahead depth of 2 is needed, because stat and its guards test LA(2), for example to
        /// tell a numeric for from a generic for.
        /// </summary>
        public LuaParser(TokenBuffer tokenBuf) : this(tokenBuf, 2)
        {
        }

        protected LuaParser(TokenStream lexer, int k) : base(lexer, k)
        {
            initialize();
        }

        public LuaParser(TokenStream lexer) : this(lexer, 2)
        {
        }

        public LuaParser(ParserSharedInputState state) : base(state, 2)
        {
            initialize();
        }

        /// <summary>One chunk, then the end of the input, which is added after it.</summary>
        public void gstart()
        {
            ASTPair currentAST = new ASTPair();
            chunk();
            Child(ref currentAST);
            // The EOF node is created from LT(1) before match consumes it, so the finished tree
            // ends with an end-of-input node after the chunk.
            astFactory.addASTChild(ref currentAST, astFactory.create(LT(1)));
            match(Token.EOF_TYPE);
            returnAST = currentAST.root;
        }

        /// <summary>Statements, each with an optional ';', then an optional return or break: a CHUNK tree.</summary>
        public void chunk()
        {
            ASTPair currentAST = new ASTPair();
            // Parsing continues as long as the next token can start a statement, so an empty input
            // yields a chunk with no statements.
            while (tokenSet_0_.member(LA(1)))
            {
                stat();
                Child(ref currentAST);
                if (LA(1) == SEMI)
                {
                    match(SEMI);
                }
                else if (!tokenSet_1_.member(LA(1)))
                {
                    // A statement followed by a token that is neither ';' nor a valid follower is
                    // an error here, rather than the end of the loop.
                    throw new NoViableAltException(LT(1), getFilename());
                }
            }
            if (LA(1) == LITERAL_return || LA(1) == LITERAL_break)
            {
                laststat();
                Child(ref currentAST);
                if (LA(1) == SEMI)
                {
                    match(SEMI);
                }
            }
            // This check rejects anything left after a return or break that cannot end a block,
            // such as a further statement after "return x".
            if (!tokenSet_9_.member(LA(1)))
            {
                throw new NoViableAltException(LT(1), getFilename());
            }
            // Every statement node added above becomes a child of one CHUNK node. With no
            // statements, ANTLR's make yields a CHUNK node with no children.
            Wrap(ref currentAST, CHUNK, "Lua_Chunk");
        }

        public void block()
        {
            // The tree chunk leaves in returnAST passes through unchanged, so a block is just a
            // CHUNK tree.
            chunk();
        }

        public void stat()
        {
            ASTPair currentAST = new ASTPair();
            switch (LA(1))
            {
                case LITERAL_do:
                    Root(ref currentAST, LITERAL_do);
                    block();
                    Child(ref currentAST);
                    match(LITERAL_end);
                    break;
                case LITERAL_while:
                    Root(ref currentAST, LITERAL_while);
                    exp();
                    Child(ref currentAST);
                    match(LITERAL_do);
                    block();
                    Child(ref currentAST);
                    match(LITERAL_end);
                    break;
                case LITERAL_repeat:
                    Root(ref currentAST, LITERAL_repeat);
                    block();
                    Child(ref currentAST);
                    match(LITERAL_until);
                    exp();
                    Child(ref currentAST);
                    break;
                case LITERAL_if:
                    Root(ref currentAST, LITERAL_if);
                    exp();
                    Child(ref currentAST);
                    match(LITERAL_then);
                    block();
                    Child(ref currentAST);
                    while (LA(1) == LITERAL_elseif)
                    {
                        elseifthen();
                        Child(ref currentAST);
                    }
                    if (LA(1) == LITERAL_else)
                    {
                        els();
                        Child(ref currentAST);
                    }
                    match(LITERAL_end);
                    break;
                case LITERAL_function:
                    Root(ref currentAST, LITERAL_function);
                    funcname();
                    Child(ref currentAST);
                    funcbody();
                    Child(ref currentAST);
                    break;
                case LITERAL_for:
                    // The for keyword itself gets no node. After it is matched, LA(1) is the first
                    // name, and LA(2) decides the form: "for i = 1, 10 do" has ASSIGN second,
                    // while "for k, v in t do" has a comma or in.
                    match(LITERAL_for);
                    if (LA(2) == ASSIGN)
                    {
                        forexp();
                        Child(ref currentAST);
                        match(LITERAL_do);
                        block();
                        Child(ref currentAST);
                        match(LITERAL_end);
                        // The forexp and block trees become children of a FOR node, and the for,
                        // do and end tokens are not kept.
                        Wrap(ref currentAST, FOR, "for..do");
                    }
                    else
                    {
                        namelist();
                        Child(ref currentAST);
                        match(LITERAL_in);
                        explist1();
                        Child(ref currentAST);
                        match(LITERAL_do);
                        block();
                        Child(ref currentAST);
                        match(LITERAL_end);
                        Wrap(ref currentAST, GENERIC_FOR, "generic_for");
                    }
                    break;
                case LITERAL_require:
                    Root(ref currentAST, LITERAL_require);
                    // Both require("m") and require "m" are accepted. The parentheses are matched
                    // only when the opening one is present, and they never appear in the tree.
                    bool inParens = LA(1) == LPAREN;
                    if (inParens) match(LPAREN);
                    lstring();
                    Child(ref currentAST);
                    if (inParens) match(RPAREN);
                    break;
                default:
                    // The alternatives are tried in this order, so an API statement wins over an
                    // assignment, and an assignment wins over a typed declaration and a call.
                    if (tokenSet_3_.member(LA(1)))
                    {
                        apistat();
                        Child(ref currentAST);
                    }
                    else if (LA(1) == IDENT && tokenSet_2_.member(LA(2)) && Guess(() => { varlist1(); match(ASSIGN); }))
                    {
                        // Guess has rewound the input, so varlist1 parses the same tokens again,
                        // this time attaching its tree.
                        varlist1();
                        Child(ref currentAST);
                        // Root makes the '=' token the root above the VARLIST, and EXPLIST then
                        // joins as its second child, giving ASSIGN(VARLIST, EXPLIST).
                        Root(ref currentAST, ASSIGN);
                        explist1();
                        Child(ref currentAST);
                    }
                    else if (tokenSet_4_.member(LA(1)) && tokenSet_5_.member(LA(2)) && Guess(() => { if (LA(1) == LITERAL_local) match(LITERAL_local); if (LA(1) == IDENT) match(IDENT); else if (LA(1) == DTSIDENT) match(DTSIDENT); else transtype(); match(IDENT); }))
                    {
                        // The guard above accepts an optional local, then a type written as IDENT,
                        // DTSIDENT or transtype, and then a name; only then does apiassign parse
                        // the declaration.
                        apiassign();
                        Child(ref currentAST);
                    }
                    else if (LA(1) == LITERAL_local && LA(2) == LITERAL_function)
                    {
                        match(LITERAL_local);
                        match(LITERAL_function);
                        // The function name becomes a leaf created before match consumes it, and
                        // funcbody's tree follows as its sibling under LOCAL_FUNC.
                        astFactory.addASTChild(ref currentAST, astFactory.create(LT(1)));
                        match(IDENT);
                        funcbody();
                        Child(ref currentAST);
                        Wrap(ref currentAST, LOCAL_FUNC, "local_func");
                    }
                    else if (LA(1) == LITERAL_local)
                    {
                        match(LITERAL_local);
                        namelist();
                        Child(ref currentAST);
                        if (LA(1) == ASSIGN)
                        {
                            // With an initializer, '=' becomes the root over the namelist, so
                            // LOCAL_VAR wraps either ASSIGN(names, values) or the bare name list.
                            Root(ref currentAST, ASSIGN);
                            explist1();
                            Child(ref currentAST);
                        }
                        Wrap(ref currentAST, LOCAL_VAR, "local_var");
                    }
                    else if (LA(1) == IDENT || LA(1) == SYSIDENT)
                    {
                        // A statement starting with a name that is neither an assignment nor a
                        // declaration is taken as a call. Any other token falls to the error
                        // below.
                        func_call();
                        Child(ref currentAST);
                    }
                    else
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
                    break;
            }
            // In the for branches, Wrap has already set returnAST to this same root, so the
            // assignment leaves it unchanged.
            returnAST = currentAST.root;
        }

        /// <summary>return with its optional values, or break.</summary>
        public void laststat()
        {
            ASTPair currentAST = new ASTPair();
            if (LA(1) == LITERAL_break)
            {
                astFactory.addASTChild(ref currentAST, astFactory.create(LT(1)));
                match(LITERAL_break);
            }
            else
            {
                Root(ref currentAST, LITERAL_return);
                // A follower token right after return means there are no values, so "return end"
                // yields a bare return node.
                if (!tokenSet_9_.member(LA(1)))
                {
                    explist1();
                    Child(ref currentAST);
                }
            }
            returnAST = currentAST.root;
        }

        public void varlist1()
        {
            CommaList(var, VARLIST, "varlist");
        }

        public void explist1()
        {
            CommaList(exp, EXPLIST, "explist");
        }

        /// <summary>One or more items apart by commas, under a node of the given type.</summary>
        private void CommaList(System.Action item, int type, string text)
        {
            ASTPair currentAST = new ASTPair();
            // The first item is required, so an empty list fails inside item rather than producing
            // an empty node.
            item();
            Child(ref currentAST);
            while (LA(1) == COMMA)
            {
                match(COMMA);
                item();
                Child(ref currentAST);
            }
            // Items parsed from "a, b" become sibling children of a single node, and the commas
            // are dropped.
            Wrap(ref currentAST, type, text);
        }

        /// <summary>Adds the tree the last rule built, unless guessing.</summary>
        private void Child(ref ASTPair currentAST)
        {
            // During a Guess, the sub-rule's tree is discarded rather than attached.
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
        }

        /// <summary>Makes the next token, of type t, the root of the tree being built.</summary>
        private void Root(ref ASTPair currentAST, int t)
        {
            // The node is created from LT(1) before match consumes that token. If the pair already
            // has a root, makeASTRoot places the new node above it, which is how ASSIGN ends up
            // over the VARLIST.
            astFactory.makeASTRoot(ref currentAST, astFactory.create(LT(1)));
            match(t);
        }

        /// <summary>Puts the tree built so far under a new node of the given type; this is the rule's result.</summary>
        private void Wrap(ref ASTPair currentAST, int type, string text)
        {
            if (0 == inputState.guessing)
            {
                // When guessing, the pair is left as is and returnAST still gets its current root,
                // so callers always find a value.
                currentAST.root = astFactory.make(astFactory.create(type, text), currentAST.root);
            }
            returnAST = currentAST.root;
        }

        /// <summary>Whether the input ahead matches the given steps; the input is rewound either way.</summary>
        private bool Guess(System.Action steps)
        {
            int start = mark();
            // The guessing counter is incremented rather than set, so guesses may nest and tree
            // building resumes only when the outermost guess ends.
            inputState.guessing++;
            try
            {
                steps();
                return true;
            }
            catch (RecognitionException)
            {
                // Only recognition failures count as "does not match". Other exceptions still
                // propagate, after finally has rewound the input and restored the counter.
                return false;
            }
            finally
            {
                rewind(start);
                inputState.guessing--;
            }
        }
    }
}
