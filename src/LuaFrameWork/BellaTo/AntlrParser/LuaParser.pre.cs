/*
 * Parses a family of keyword-led calls and `End`-terminated handler blocks and builds an ANTLR
 * tree for each. The keyword token usually becomes the tree root, and the parsed arguments,
 * clauses and block become its children. Each method is a recursive-descent rule on
 * `antlr.LLkParser`. It picks an alternative by looking at `LA`/`LT`, consumes tokens with
 * `match`, and throws `NoViableAltException` when no alternative fits. A rule hands its tree to
 * the caller through the shared `returnAST` field, so the caller attaches it with `addASTChild`
 * right after the call and before calling any other rule. Subtrees are attached, and imaginary
 * wrapper nodes such as `DTS_FILTER`, `PARAM_DEF`, `PRICE_FILTER` and `DTSITEM` are added, only
 * when `inputState.guessing` is zero.
 */
using BellaTo.AntlrParser;


using antlr.collections.impl;

using Token = antlr.Token;
using TokenBuffer = antlr.TokenBuffer;
using TokenStreamException = antlr.TokenStreamException;
using TokenStreamIOException = antlr.TokenStreamIOException;
using ANTLRException = antlr.ANTLRException;
using LLkParser = antlr.LLkParser;
using TokenStream = antlr.TokenStream;
using RecognitionException = antlr.RecognitionException;
using NoViableAltException = antlr.NoViableAltException;
using MismatchedTokenException = antlr.MismatchedTokenException;
using SemanticException = antlr.SemanticException;
using ParserSharedInputState = antlr.ParserSharedInputState;
using BitSet = antlr.collections.impl.BitSet;
using AST = antlr.collections.AST;
using ASTPair = antlr.ASTPair;
using ASTFactory = antlr.ASTFactory;
using ASTArray = antlr.collections.impl.ASTArray;

namespace BellaTo.AntlrParser
{
    public partial class LuaParser : antlr.LLkParser
    {
        /// <summary>
        /// Parses a common-data read call: keyword, "(", three comma-separated arguments, ")". The
        /// keyword node is the root and the arguments become its children in order: a string, the
        /// `conditionfilter` subtree, then a second string. For example, keyword ( "a" , filter ,
        /// "b" ) yields keyword("a", filter, "b"). Punctuation produces no nodes.
        /// </summary>
        public void getstatic() //throws RecognitionException, TokenStreamException
        {

            // `returnAST` is the single return channel shared by every rule and is cleared on
            // entry. A caller must read it immediately after the call, because the next rule
            // invocation overwrites it.
            returnAST = null;
            // The pair tracks the root of the tree under construction and its last child.
            // `addASTChild` links a new node after `child` (or makes it the root when the pair is
            // empty), and `makeASTRoot` pushes a node above the current root.
            var currentAST = new ASTPair();
            AST getstatic_AST = null;

            AST tmp287_AST = null;
            // The node is made from `LT(1)` before `match` consumes the token. Once matched,
            // `LT(1)` refers to the following token instead.
            tmp287_AST = astFactory.create(LT(1));
            // On an empty pair `makeASTRoot` simply installs this node as root, so every argument
            // attached below hangs under the keyword.
            astFactory.makeASTRoot(ref currentAST, tmp287_AST);
            // `match` throws `MismatchedTokenException` if the current token is of another type.
            // The "(" after it is consumed without a node, so it never appears in the tree.
            match(LITERAL__GetCommonData);
            match(LPAREN);
            // One token of lookahead decides the first argument. A string literal is the argument
            // itself, while token type 7 starts the longer form "type 7, type 5, string".
            switch (LA(1))
            {
                case STRING_LITERAL:
                    {
                        lstring();
                        // A nonzero `guessing` means the parser is only testing whether an
                        // alternative fits. Subtrees are attached on the real pass only, so
                        // speculative parsing leaves the tree untouched.
                        if (inputState.guessing == 0)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                        break;
                    }
                case 7:
                    {
                        // Both prefix tokens are consumed without creating nodes, so this form
                        // yields the same single string child as the bare-string form; the prefix
                        // is discarded.
                        match(7);
                        match(5);
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            // This `break` sits inside a nested block but still leaves the
                            // enclosing `switch`.
                            break;
                        }
                    }
                default:
                    {
                        // Any other token, including end of input, is reported at the current
                        // token with the current file name.
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            // `conditionfilter` must come between the two commas. Its tree arrives in `returnAST`
            // and becomes the second child.
            match(COMMA);
            conditionfilter();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            // The third argument allows the same two forms as the first, and the "type 7, type 5"
            // prefix is again dropped from the tree.
            switch (LA(1))
            {
                case STRING_LITERAL:
                    {
                        lstring();
                        if (inputState.guessing == 0)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                        break;
                    }
                case 7:
                    {
                        match(7);
                        match(5);
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            match(RPAREN);
            // After ")" the root still holds the keyword node with all three arguments beneath it,
            // and that whole subtree is returned.
            getstatic_AST = currentAST.root;
            returnAST = getstatic_AST;
        }

        /// <summary>
        /// Parses a filter made of a type-8 token and a type-7 token, optionally followed by a
        /// type-5 token and a parenthesized, comma-separated `apiarg` list. The result is wrapped
        /// under an imaginary `DTS_FILTER` node.
        /// </summary>
        public void dtsfilter() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST dtsfilter_AST = null;

            AST tmp290_AST = null;
            tmp290_AST = astFactory.create(LT(1));
            // With the pair still empty, this node becomes the root. The type-7 node added next
            // becomes its sibling, not its child, until the wrapping step gathers both.
            astFactory.addASTChild(ref currentAST, tmp290_AST);
            match(8);
            AST tmp291_AST = null;
            tmp291_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp291_AST);
            match(7);
            {
                // Token type 5 opens the argument list. Token type 21 ends the filter here and is
                // only inspected, not consumed, so the caller must match it. Anything else fails.
                switch (LA(1))
                {
                    case 5:
                        {
                            AST tmp292_AST = null;
                            tmp292_AST = astFactory.create(LT(1));
                            // `makeASTRoot` lifts the type-5 node above the existing sibling
                            // chain, so it gets the type-8 and type-7 nodes as its first children.
                            // Each `apiarg` is then appended after them, so 8 7 5 ( a , b ) yields
                            // 5(8, 7, a, b).
                            astFactory.makeASTRoot(ref currentAST, tmp292_AST);
                            match(5);
                            match(LPAREN);
                            // `apiarg` is called once before the loop, so as far as this rule goes
                            // the list needs at least one argument.
                            apiarg();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            {
                                // The loop continues only while a comma follows. Whatever token
                                // ends the loop must be ")", or `match` throws.
                                while (LA(1) == COMMA)
                                {
                                    match(COMMA);
                                    apiarg();
                                    if (inputState.guessing == 0)
                                    {
                                        astFactory.addASTChild(ref currentAST, returnAST);
                                    }
                                }
                            }
                            match(RPAREN);
                            break;
                        }
                    case 21:
                        {
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            // Wrapping happens only on the real pass. During guessing the unwrapped root, or the
            // bare sibling chain, is what `returnAST` receives.
            if (inputState.guessing == 0)
            {
                dtsfilter_AST = currentAST.root;
                // `make` uses its first element as the root and links the second as the first
                // child, together with that node's following siblings. Without the type-5 branch,
                // `DTS_FILTER` gets two children: the type-8 and type-7 nodes. With it,
                // `DTS_FILTER` gets one child: the type-5 subtree.
                dtsfilter_AST = astFactory.make(new AST[] { astFactory.create(DTS_FILTER, "dts_filter"), dtsfilter_AST });
                currentAST.root = dtsfilter_AST;
                // The child pointer is moved to the new root's first child and then advanced to
                // its last sibling. This keeps the pair consistent, with `root` as the wrapper and
                // `child` as its final child. If the wrapper had no children, the pointer falls
                // back to the wrapper itself.
                if (!(dtsfilter_AST == null) &&
                 !(dtsfilter_AST.getFirstChild() == null)
             )
                    currentAST.child = dtsfilter_AST.getFirstChild();
                else
                    currentAST.child = dtsfilter_AST;
                currentAST.advanceChildToEnd();
            }
            dtsfilter_AST = currentAST.root;
            returnAST = dtsfilter_AST;
        }

        /// <summary>
        /// Parses a common-data handler: keyword root, "(", a string argument with an optional
        /// "type 7, type 5" prefix that is dropped, ",", a type-8 and a type-7 token, ")", an
        /// optional type-4 token, a `block`, then `End`.
        /// </summary>
        public void onstatic() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST onstatic_AST = null;

            AST tmp294_AST = null;
            tmp294_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp294_AST);
            match(LITERAL__OnCommonData);
            match(LPAREN);
            switch (LA(1))
            {
                case STRING_LITERAL:
                    {
                        lstring();
                        if (inputState.guessing == 0)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                        break;
                    }
                case 7:
                    {
                        match(7);
                        match(5);
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            match(COMMA);
            AST tmp296_AST = null;
            tmp296_AST = astFactory.create(LT(1));
            // Unlike the dropped prefix tokens of the first argument, these two tokens are kept.
            // They become the second and third children of the keyword, after the string.
            astFactory.addASTChild(ref currentAST, tmp296_AST);
            match(8);
            AST tmp297_AST = null;
            tmp297_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp297_AST);
            match(7);
            match(RPAREN);
            // After ")", a type-4 token is consumed and discarded. Otherwise the lookahead must
            // belong to `tokenSet_22_`, which is checked without consuming anything, or
            // `NoViableAltException` is thrown here.
            if ((LA(1) == 4))
            {
                match(4);
            }
            else if ((tokenSet_22_.member(LA(1))))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }

            // `block` returns its subtree through `returnAST`, and it becomes the last child. The
            // closing `End` is matched but gets no node.
            block();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(LITERAL__End);
            onstatic_AST = currentAST.root;
            returnAST = onstatic_AST;
        }

        /// <summary>
        /// Parses a common-data update call. The keyword is the root, and three comma-separated
        /// arguments inside parentheses become its children: an operation kind from `apiupdatetype`
        /// (optionally preceded by a dropped "type 7, type 5" prefix), the `conditionfilter`
        /// subtree, and the `DTS_FILTER` subtree from `dtsfilter`.
        /// </summary>
        public void updatestatic() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST updatestatic_AST = null;

            AST tmp299_AST = null;
            tmp299_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp299_AST);
            match(LITERAL__UpdateCommonData);
            match(LPAREN);
            switch (LA(1))
            {
                // These three keywords are exactly the ones `apiupdatetype` accepts. Listing them
                // here lets any other token fail at this point with the token that caused it.
                case LITERAL__Insert:
                case LITERAL__Modify:
                case LITERAL__Delete:
                    {
                        apiupdatetype();
                        if (inputState.guessing == 0)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                        break;
                    }
                case 7:
                    {
                        match(7);
                        // As in the read call, the prefix tokens are matched without nodes, so the
                        // only child from this argument is the operation-kind node.
                        match(5);
                        {
                            apiupdatetype();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            match(COMMA);
            conditionfilter();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            // `dtsfilter` always hands back a single `DTS_FILTER` subtree on the real pass, so
            // this adds exactly one child.
            dtsfilter();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            updatestatic_AST = currentAST.root;
            returnAST = updatestatic_AST;
        }

        /// <summary>
        /// Produces a one-node tree holding whichever of the three operation keywords comes next.
        /// For example, the `Modify` keyword yields a single `Modify` node with no children.
        /// </summary>
        public void apiupdatetype() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST apiupdatetype_AST = null;

            switch (LA(1))
            {
                case LITERAL__Insert:
                    {
                        AST tmp301_AST = null;
                        tmp301_AST = astFactory.create(LT(1));
                        astFactory.addASTChild(ref currentAST, tmp301_AST);
                        match(LITERAL__Insert);
                        // Each successful case assigns the root here. The only other path is the
                        // `default` branch, which throws, so a normal return always carries a
                        // node.
                        apiupdatetype_AST = currentAST.root;
                        break;
                    }
                case LITERAL__Modify:
                    {
                        AST tmp302_AST = null;
                        tmp302_AST = astFactory.create(LT(1));
                        astFactory.addASTChild(ref currentAST, tmp302_AST);
                        match(LITERAL__Modify);
                        apiupdatetype_AST = currentAST.root;
                        break;
                    }
                case LITERAL__Delete:
                    {
                        AST tmp303_AST = null;
                        tmp303_AST = astFactory.create(LT(1));
                        astFactory.addASTChild(ref currentAST, tmp303_AST);
                        match(LITERAL__Delete);
                        apiupdatetype_AST = currentAST.root;
                        break;
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            returnAST = apiupdatetype_AST;
        }

        /// <summary>
        /// Parses a text-data call: keyword root, "(", a first argument that is either a type-7
        /// token kept as a node or a string subtree, ",", a second argument that must be a type-7
        /// token, then ")". The result is a keyword with exactly two children.
        /// </summary>
        public void gettextdata() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST gettextdata_AST = null;

            AST tmp304_AST = null;
            tmp304_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp304_AST);
            match(LITERAL__GetTextData);
            match(LPAREN);
            // Unlike the common-data calls, a type-7 first argument is kept as a node itself
            // rather than read as a prefix to a string.
            switch (LA(1))
            {
                case 7:
                    {
                        AST tmp305_AST = null;
                        tmp305_AST = astFactory.create(LT(1));
                        astFactory.addASTChild(ref currentAST, tmp305_AST);
                        match(7);
                        break;
                    }
                case STRING_LITERAL:
                    {
                        lstring();
                        if (inputState.guessing == 0)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                        break;
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }
            match(COMMA);
            AST tmp306_AST = null;
            tmp306_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp306_AST);
            match(7);
            match(RPAREN);
            gettextdata_AST = currentAST.root;
            returnAST = gettextdata_AST;
        }

        /// <summary>
        /// Parses a parameter-definition section: keyword root, an optional type-4 token, zero or
        /// more `paramdef` entries, then `End`. Each entry's `PARAM_DEF` subtree becomes a child of
        /// the keyword, in source order.
        /// </summary>
        public void defparamevt() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST defparamevt_AST = null;

            AST tmp307_AST = null;
            tmp307_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp307_AST);
            match(LITERAL__DefineStrategyParameters);
            // This switch only validates and does not build nodes. Types 153, 154, 640, 641 and
            // `End` are left in place, type 4 is consumed and dropped, and any other token fails
            // before the loop starts.
            switch (LA(1))
            {
                case 153:
                case 154:
                case 640:
                case 641:
                    {
                        break;
                    }
                case 4:
                    {
                        match(4);
                        break;
                    }
                case LITERAL__End:
                    {
                        break;
                    }
                default:
                    {
                        throw new NoViableAltException(LT(1), getFilename());
                    }
            }

            {
                // Entries are parsed as long as the lookahead is in `tokenSet_23_`. When the loop
                // never runs, the returned tree is the keyword node alone.
                while (tokenSet_23_.member(LA(1)))
                {
                    paramdef();
                    if (inputState.guessing == 0)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
            }
            // `End` closes the section and produces no node.
            match(LITERAL__End);
            defparamevt_AST = currentAST.root;
            returnAST = defparamevt_AST;
        }

        /// <summary>
        /// Parses one parameter entry: an `apitype`, a type-7 name token, an optional type-5 clause
        /// with a `simpleexp`, optional `Min`, `Max` and `Comment` clauses in that fixed order, and
        /// an optional trailing type-4 token. The result is wrapped under `PARAM_DEF`.
        /// </summary>
        public void paramdef() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST paramdef_AST = null;

            // With the pair empty, the `apitype` subtree becomes the root. The name node added
            // next is linked as its sibling.
            apitype();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            AST tmp308_AST = null;
            tmp308_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp308_AST);
            match(7);
            {
                // Each of the following switches accepts, without consuming, exactly the tokens
                // that may follow the clause it decides. Each list drops the clause just passed,
                // which fixes the order. For example, "Max 10 Min 0" takes `Max` at the third
                // switch, then fails at the fourth because `Min` is not listed there.
                switch (LA(1))
                {
                    case 4:
                    case LITERAL__Min:
                    case LITERAL__Max:
                    case LITERAL__Comment:
                    case 153:
                    case 154:
                    case 640:
                    case 641:
                    case LITERAL__End:
                        {
                            break;
                        }
                    case 5:
                        {
                            AST tmp309_AST = null;
                            tmp309_AST = astFactory.create(LT(1));
                            // The type-5 node is lifted above the sibling chain, so it gets the
                            // `apitype` tree and the name as its first children. Because `child`
                            // now points at the name, `simpleexp` and any later `Min`, `Max` or
                            // `Comment` trees also become children of this type-5 node.
                            astFactory.makeASTRoot(ref currentAST, tmp309_AST);
                            match(5);
                            simpleexp();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            {
                switch (LA(1))
                {
                    case 4:
                    case LITERAL__Max:
                    case LITERAL__Comment:
                    case 153:
                    case 154:
                    case 640:
                    case 641:
                    case LITERAL__End:
                        {
                            break;
                        }
                    case LITERAL__Min:
                        {
                            // `parammin` returns a `Min`-rooted tree, or a `MINUS`-rooted one for
                            // negative values. It is linked after the previous node at the same
                            // level.
                            parammin();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            {
                switch (LA(1))
                {
                    case 4:
                    case LITERAL__Comment:
                    case 153:
                    case 154:
                    case 640:
                    case 641:
                    case LITERAL__End:
                        {
                            break;
                        }
                    case LITERAL__Max:
                        {
                            // Parsed only after the `Min` decision, so `Max` can never precede
                            // `Min` within one entry.
                            parammax();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            {
                switch (LA(1))
                {
                    case 4:
                    case 153:
                    case 154:
                    case 640:
                    case 641:
                    case LITERAL__End:
                        {
                            break;
                        }
                    case LITERAL__Comment:
                        {
                            // `Comment` is the last clause. After it, only the optional type-4
                            // token or the start of the next entry or `End` may follow.
                            paramcom();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            {
                switch (LA(1))
                {
                    case 4:
                        {
                            // The trailing type-4 token is consumed and produces no node.
                            match(4);
                            break;
                        }
                    case 153:
                    case 154:
                    case 640:
                    case 641:
                    case LITERAL__End:
                        {
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            if (inputState.guessing == 0)
            {
                paramdef_AST = currentAST.root;
                // The wrapper's children depend on which clauses appeared. Without the type-5
                // clause, `PARAM_DEF` receives the whole sibling chain: `apitype`, the name, then
                // the `Min`, `Max` and `Comment` trees. With the type-5 clause, `PARAM_DEF` gets
                // the single type-5 subtree, which holds all of them.
                paramdef_AST = astFactory.make(new AST[] { astFactory.create(PARAM_DEF, "param_define"), paramdef_AST });
                currentAST.root = paramdef_AST;
                // The child pointer is reset to the end of the wrapper's children, the same way
                // `dtsfilter` keeps the pair consistent after wrapping.
                if (!(paramdef_AST == null) &&
                 !(paramdef_AST.getFirstChild() == null)
             )
                    currentAST.child = paramdef_AST.getFirstChild();
                else
                    currentAST.child = paramdef_AST;
                currentAST.advanceChildToEnd();
            }
            paramdef_AST = currentAST.root;
            returnAST = paramdef_AST;
        }

        /// <summary>
        /// Parses a `Min` clause, which is the keyword followed by a number or by `MINUS` and a
        /// number. A number must start with token type 54 or 55.
        /// </summary>
        public void parammin() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST parammin_AST = null;

            AST tmp312_AST = null;
            tmp312_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp312_AST);
            match(LITERAL__Min);
            {
                switch (LA(1))
                {
                    case 54:
                    case 55:
                        {
                            number();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    case MINUS:
                        {
                            AST tmp313_AST = null;
                            tmp313_AST = astFactory.create(LT(1));
                            // `MINUS` is pushed above the `Min` node, and the number becomes
                            // `MINUS`'s second child. So "Min - 3" yields MINUS(Min, 3), while
                            // "Min 3" yields Min(3).
                            astFactory.makeASTRoot(ref currentAST, tmp313_AST);
                            match(MINUS);
                            number();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            parammin_AST = currentAST.root;
            returnAST = parammin_AST;
        }

        /// <summary>
        /// Parses a `Max` clause with the same two shapes as `parammin`. For example, "Max - 5"
        /// yields MINUS(Max, 5) and "Max 5" yields Max(5).
        /// </summary>
        public void parammax() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST parammax_AST = null;

            AST tmp314_AST = null;
            tmp314_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp314_AST);
            match(LITERAL__Max);
            {
                switch (LA(1))
                {
                    case 54:
                    case 55:
                        {
                            number();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    case MINUS:
                        {
                            AST tmp315_AST = null;
                            tmp315_AST = astFactory.create(LT(1));
                            astFactory.makeASTRoot(ref currentAST, tmp315_AST);
                            match(MINUS);
                            number();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            parammax_AST = currentAST.root;
            returnAST = parammax_AST;
        }

        /// <summary>
        /// Parses a `Comment` clause: the keyword becomes the root and a single string subtree
        /// becomes its only child.
        /// </summary>
        public void paramcom() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST paramcom_AST = null;

            AST tmp316_AST = null;
            tmp316_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp316_AST);
            match(LITERAL__Comment);
            lstring();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            paramcom_AST = currentAST.root;
            returnAST = paramcom_AST;
        }

        /// <summary>
        /// Parses a parameter-change handler. The keyword is the root, "(" type-8 type-7 ")"
        /// supplies two kept token nodes, an optional type-4 token may follow, then a `block` and
        /// `End`. The children are the two tokens and the block, in that order.
        /// </summary>
        public void onparamchanged() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST onparamchanged_AST = null;

            AST tmp317_AST = null;
            tmp317_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp317_AST);
            match(LITERAL__OnEventParameterChanged);
            match(LPAREN);
            AST tmp318_AST = null;
            tmp318_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp318_AST);
            match(8);
            AST tmp319_AST = null;
            tmp319_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp319_AST);
            match(7);
            match(RPAREN);
            // As in the other handlers, type 4 is consumed and dropped. Otherwise the lookahead
            // must be in `tokenSet_22_`, or the rule fails before `block` is called.
            if ((LA(1) == 4))
            {
                match(4);
            }
            else if ((tokenSet_22_.member(LA(1))))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }

            block();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(LITERAL__End);
            onparamchanged_AST = currentAST.root;
            returnAST = onparamchanged_AST;
        }

        /// <summary>
        /// Parses an event-registration call with exactly four comma-separated arguments in
        /// parentheses. Each argument is a type-7 token kept as a node or a string subtree, and
        /// each may be preceded by a "type 7, type 5" prefix that is consumed and dropped. The
        /// keyword root therefore ends with exactly four children.
        /// </summary>
        public void regevt() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST regevt_AST = null;

            AST tmp321_AST = null;
            tmp321_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp321_AST);
            match(LITERAL__RegisterEventObject);
            match(LPAREN);
            // Two tokens of lookahead are needed because both the prefix and a bare type-7
            // argument start with type 7. For "7 5 "x" ,", the first branch consumes 7 and 5, then
            // the switch reads the string. For "7 ,", the second branch consumes nothing and the
            // switch takes 7 as the argument node.
            if ((LA(1) == 7) && (LA(2) == 5))
            {
                match(7);
                match(5);
            }
            else if (((LA(1) == 7) || (LA(1) == STRING_LITERAL)) && (LA(2) == COMMA))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }
            {
                // Runs after either branch. It is the only place a node is created for this
                // argument, whether it is a type-7 token or a string.
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp323_AST = null;
                            tmp323_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp323_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            match(COMMA);
            // The second argument is checked the same way. Its bare form must again be followed by
            // a comma.
            if ((LA(1) == 7) && (LA(2) == 5))
            {
                match(7);
                match(5);
            }
            else if (((LA(1) == 7) || (LA(1) == STRING_LITERAL)) && (LA(2) == COMMA))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp325_AST = null;
                            tmp325_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp325_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            match(COMMA);
            // The third argument follows the same rule: a type-7 prefix is recognised only when
            // type 5 comes right after it.
            if ((LA(1) == 7) && (LA(2) == 5))
            {
                match(7);
                match(5);
            }
            else if (((LA(1) == 7) || (LA(1) == STRING_LITERAL)) && (LA(2) == COMMA))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp327_AST = null;
                            tmp327_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp327_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }

            match(COMMA);
            // For the last argument, the bare form must be followed by ")" instead of a comma. A
            // fifth argument therefore fails at this point.
            if ((LA(1) == 7) && (LA(2) == 5))
            {
                match(7);
                match(5);
            }
            else if (((LA(1) == 7) || (LA(1) == STRING_LITERAL)) && (LA(2) == RPAREN))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp329_AST = null;
                            tmp329_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp329_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }

            match(RPAREN);
            regevt_AST = currentAST.root;
            returnAST = regevt_AST;
        }

        /// <summary>
        /// Parses a defined-event handler. The keyword is the root, then "(" and two type-7 tokens
        /// back to back with no comma between them. An optional ", type-7" third token may follow,
        /// then ")", a `block` and `End`. Every type-7 token and the block become children in
        /// order. Unlike the other handlers, no optional type-4 token is accepted before the block.
        /// </summary>
        public void onevt() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST onevt_AST = null;

            AST tmp330_AST = null;
            tmp330_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp330_AST);
            match(LITERAL__OnEventDefined);
            match(LPAREN);
            AST tmp331_AST = null;
            tmp331_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp331_AST);
            match(7);
            AST tmp332_AST = null;
            tmp332_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp332_AST);
            match(7);
            {
                // ")" ends the argument list after two tokens. A comma adds exactly one more
                // type-7 node, and any other token fails.
                switch (LA(1))
                {
                    case RPAREN:
                        {
                            break;
                        }
                    case COMMA:
                        {
                            match(COMMA);
                            AST tmp333_AST = null;
                            tmp333_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp333_AST);
                            match(7);
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            match(RPAREN);

            block();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(LITERAL__End);
            onevt_AST = currentAST.root;
            returnAST = onevt_AST;
        }

        /// <summary>
        /// Parses an event-name clause. The keyword is the root, the type-5 token after it is
        /// dropped, and a single string subtree is the only child.
        /// </summary>
        public void evtname() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST evtname_AST = null;

            AST tmp335_AST = null;
            tmp335_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp335_AST);
            match(LITERAL__EventName);
            match(5);
            lstring();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            evtname_AST = currentAST.root;
            returnAST = evtname_AST;
        }

        /// <summary>
        /// Parses an event-id clause. The keyword is the root, the type-5 token after it is
        /// dropped, and the value is either a type-7 token kept as a node or a string subtree.
        /// </summary>
        public void evtid() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST evtid_AST = null;

            AST tmp336_AST = null;
            tmp336_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp336_AST);
            match(LITERAL__EventID);
            match(5);
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp337_AST = null;
                            tmp337_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp337_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            evtid_AST = currentAST.root;
            returnAST = evtid_AST;
        }

        /// <summary>
        /// Parses a timer handler. The keyword is the root, and its children are the `timename`
        /// subtree from inside the parentheses and then the `block`. For example, keyword (
        /// TimerName 5 "t" ) block End yields keyword(TimerName("t"), block).
        /// </summary>
        public void ontimer() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST ontimer_AST = null;

            AST tmp338_AST = null;
            tmp338_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp338_AST);
            match(LITERAL__OnEventTimer);
            match(LPAREN);
            timename();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            // An optional type-4 token after ")" is consumed and dropped. Otherwise the lookahead
            // must be in `tokenSet_22_`.
            if ((LA(1) == 4))
            {
                match(4);
            }
            else if ((tokenSet_22_.member(LA(1))))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }

            block();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(LITERAL__End);
            ontimer_AST = currentAST.root;
            returnAST = ontimer_AST;
        }

        /// <summary>
        /// Parses a timer-name clause. The keyword is the root, the type-5 token is dropped, and
        /// one string subtree is the child.
        /// </summary>
        public void timename() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST timename_AST = null;

            AST tmp340_AST = null;
            tmp340_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp340_AST);
            match(LITERAL__TimerName);
            match(5);
            lstring();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            timename_AST = currentAST.root;
            returnAST = timename_AST;
        }

        /// <summary>
        /// Parses an end-time clause with the same shape as `timename`: the keyword root with a
        /// single string child, and the type-5 token dropped.
        /// </summary>
        public void endtime() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST endtime_AST = null;

            AST tmp341_AST = null;
            tmp341_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp341_AST);
            match(LITERAL__EndTime);
            match(5);
            lstring();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            endtime_AST = currentAST.root;
            returnAST = endtime_AST;
        }

        /// <summary>
        /// Parses an interval clause. The keyword is the root, the type-5 token is dropped, and the
        /// single child comes from `number` rather than a string.
        /// </summary>
        public void interval() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST interval_AST = null;

            AST tmp342_AST = null;
            tmp342_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp342_AST);
            match(LITERAL__Interval);
            match(5);
            number();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            interval_AST = currentAST.root;
            returnAST = interval_AST;
        }

        /// <summary>
        /// Parses a price handler. The keyword is the root, and inside the parentheses come an
        /// optional `PriceName` clause plus a comma, a brace-delimited `pricefilter`, a comma, and
        /// a type-8 and a type-7 token. After ")" come an optional type-4 token, a `block` and
        /// `End`. Children appear in that source order.
        /// </summary>
        public void onprice() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST onprice_AST = null;

            AST tmp343_AST = null;
            tmp343_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp343_AST);
            match(LITERAL__OnEventPrice);
            match(LPAREN);
            {
                switch (LA(1))
                {
                    // "{" is only inspected here, because `pricefilter` matches it itself. In this
                    // case the `PRICE_FILTER` subtree becomes the first child.
                    case LCURLY:
                        {
                            break;
                        }
                    case LITERAL__PriceName:
                        {
                            pricename();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            // The comma after the `PriceName` clause is required. Without it, the
                            // next `match` expecting "{" inside `pricefilter` throws.
                            match(COMMA);
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            pricefilter();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            AST tmp344_AST = null;
            tmp344_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp344_AST);
            // These two tokens become children after the `PRICE_FILTER` subtree, as in `onstatic`.
            match(8);
            AST tmp345_AST = null;
            tmp345_AST = astFactory.create(LT(1));
            astFactory.addASTChild(ref currentAST, tmp345_AST);
            match(7);
            match(RPAREN);
            if ((LA(1) == 4))
            {
                match(4);
            }
            else if ((tokenSet_22_.member(LA(1))))
            {
            }
            else
            {
                throw new NoViableAltException(LT(1), getFilename());
            }

            block();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(LITERAL__End);
            onprice_AST = currentAST.root;
            returnAST = onprice_AST;
        }

        public void pricename() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST pricename_AST = null;

            AST tmp347_AST = null;
            tmp347_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp347_AST);
            match(LITERAL__PriceName);
            match(5);
            lstring();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            pricename_AST = currentAST.root;
            returnAST = pricename_AST;
        }

        /// <summary>
        /// Parses a brace-delimited, comma-separated list of zero or more `dtsitem` groups. The
        /// braces produce no nodes, and the items are wrapped under `PRICE_FILTER` on the real
        /// pass. For example, { (a) , (b, c) } yields PRICE_FILTER(DTSITEM(a), DTSITEM(b, c)).
        /// </summary>
        public void pricefilter() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST pricefilter_AST = null;

            match(LCURLY);
            {
                switch (LA(1))
                {
                    case LPAREN:
                        {
                            dtsitem();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            // Each comma must be followed by another item. A trailing comma before
                            // "}" makes `dtsitem` fail at its opening "(".
                            while (LA(1) == COMMA)
                            {
                                match(COMMA);
                                dtsitem();
                                if (inputState.guessing == 0)
                                {
                                    astFactory.addASTChild(ref currentAST, returnAST);
                                }
                            }
                            break;
                        }
                    case RCURLY:
                        {
                            // "}" right after "{" means an empty list. It is matched just below.
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            match(RCURLY);
            if (inputState.guessing == 0)
            {
                pricefilter_AST = currentAST.root;
                // For "{}" the current root is null, so `make` returns the `PRICE_FILTER` node
                // with no children. Because of this, the caller always gets one wrapper node, even
                // for an empty filter.
                pricefilter_AST = astFactory.make(new AST[] { astFactory.create(PRICE_FILTER, "pricefilter"), pricefilter_AST });
                currentAST.root = pricefilter_AST;
                // With no first child, the pointer falls back to the wrapper node itself, which
                // keeps the pair valid for the empty case.
                if (!(pricefilter_AST == null) &&
                 !(pricefilter_AST.getFirstChild() == null)
             )
                    currentAST.child = pricefilter_AST.getFirstChild();
                else
                    currentAST.child = pricefilter_AST;
                currentAST.advanceChildToEnd();
            }
            pricefilter_AST = currentAST.root;
            returnAST = pricefilter_AST;
        }

        /// <summary>
        /// Parses an issue-code clause. The keyword is the root, the type-5 token is dropped, and
        /// the value is a type-7 token kept as a node or a string subtree.
        /// </summary>
        public void issue() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST issue_AST = null;

            AST tmp348_AST = null;
            tmp348_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp348_AST);
            match(LITERAL__IssueCode);
            match(5);
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp349_AST = null;
                            tmp349_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp349_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            issue_AST = currentAST.root;
            returnAST = issue_AST;
        }

        /// <summary>
        /// Parses a market-code clause with the same shape as `issue`: the keyword root, the type-5
        /// token dropped, and one child that is either a type-7 token or a string subtree.
        /// </summary>
        public void market() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST market_AST = null;

            AST tmp350_AST = null;
            tmp350_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp350_AST);
            match(LITERAL__MarketCode);
            match(5);
            {
                switch (LA(1))
                {
                    case 7:
                        {
                            AST tmp351_AST = null;
                            tmp351_AST = astFactory.create(LT(1));
                            astFactory.addASTChild(ref currentAST, tmp351_AST);
                            match(7);
                            break;
                        }
                    case STRING_LITERAL:
                        {
                            lstring();
                            if (inputState.guessing == 0)
                            {
                                astFactory.addASTChild(ref currentAST, returnAST);
                            }
                            break;
                        }
                    default:
                        {
                            throw new NoViableAltException(LT(1), getFilename());
                        }
                }
            }
            market_AST = currentAST.root;
            returnAST = market_AST;
        }

        /// <summary>
        /// Parses one parenthesized group of one or more comma-separated `apiarg` values. The
        /// parentheses produce no nodes, and on the real pass the arguments are wrapped under a
        /// `DTSITEM` node with text "item". For example, ( a , b ) yields DTSITEM(a, b).
        /// </summary>
        public void dtsitem() //throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            var currentAST = new ASTPair();
            AST dtsitem_AST = null;

            match(LPAREN);
            // The first argument becomes the pair's root. Later arguments are linked as its
            // siblings until the wrapping step turns the chain into the wrapper's children.
            apiarg();
            if (inputState.guessing == 0)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            {
                while (LA(1) == COMMA)
                {
                    match(COMMA);
                    apiarg();
                    if (inputState.guessing == 0)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
            }
            match(RPAREN);
            if (inputState.guessing == 0)
            {
                dtsitem_AST = currentAST.root;
                // `make` places the whole sibling chain of arguments under the new `DTSITEM` node,
                // keeping their order.
                dtsitem_AST = astFactory.make(new AST[] { astFactory.create(DTSITEM, "item"), dtsitem_AST });
                currentAST.root = dtsitem_AST;
                if (!(dtsitem_AST == null) &&
                 !(dtsitem_AST.getFirstChild() == null)
             )
                    currentAST.child = dtsitem_AST.getFirstChild();
                else
                    currentAST.child = dtsitem_AST;
                currentAST.advanceChildToEnd();
            }
            dtsitem_AST = currentAST.root;
            returnAST = dtsitem_AST;
        }
    }


}
