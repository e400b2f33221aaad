/*
 * Recognizes built-in call forms of the scripting language and turns each into a small syntax
 * tree. Every call form is a keyword token followed by a parenthesized argument list. The keyword
 * node is the tree's root and the arguments are its children, in source order. Every method clears
 * returnAST, starts a fresh ASTPair and makes a node from the current lookahead token the root. It
 * then matches the keyword and '(' and walks a fixed argument pattern. Parentheses, commas and the
 * Then/End words are matched but never put in the tree. Argument subtrees come from lstring, exp,
 * explist1 and block, which leave their result in the shared returnAST field, so it must be read
 * right after each call before another rule overwrites it.
 */
namespace BellaTo.AntlrParser {
using Stream                          = System.IO.Stream;
using TextReader                      = System.IO.TextReader;
using Hashtable                       = System.Collections.Hashtable;
using Comparer                        = System.Collections.Comparer;
using TokenStreamException            = antlr.TokenStreamException;
using TokenStreamIOException          = antlr.TokenStreamIOException;
using TokenStreamRecognitionException = antlr.TokenStreamRecognitionException;
using CharStreamException             = antlr.CharStreamException;
using CharStreamIOException           = antlr.CharStreamIOException;
using ANTLRException                  = antlr.ANTLRException;
using LLkParser                       = antlr.LLkParser;
using Token                           = antlr.Token;
using TokenStream                     = antlr.TokenStream;
using TokenBuffer                     = antlr.TokenBuffer;
using ParserSharedInputState          = antlr.ParserSharedInputState;
using BitSet                          = antlr.collections.impl.BitSet;
using AST                             = antlr.collections.AST;
using ASTPair                         = antlr.ASTPair;
using ASTFactory                      = antlr.ASTFactory;
using ASTArray                        = antlr.collections.impl.ASTArray;



    public partial class LuaParser : antlr.LLkParser    {
        /// <summary>
        /// Parses a LITERAL__WriteErrorLog call with exactly one argument, which is either a string
        /// literal or a bare identifier. For example, the keyword followed by (msg) yields the
        /// keyword as root with a single IDENT child whose text is msg.
        /// </summary>
        public void errlog() //throws RecognitionException, TokenStreamException
        {
            
            // Cleared first so the field holds no subtree left over from an earlier rule while
            // this one runs; the nested lstring call reuses the same field.
            returnAST = null;
            // currentAST tracks the root and the last child of the tree being built; makeASTRoot
            // and addASTChild update it through ref, so children are appended in the order they
            // are parsed.
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST errlog_AST = null;
            antlr.collections.AST tmp484_AST = null;
            // The node is created from LT(1) before match checks the token type, so it takes the
            // keyword token's text. If the token is not the keyword, match throws and this node is
            // dropped with the rest of the partial tree.
            tmp484_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp484_AST);
            match(LITERAL__WriteErrorLog);
            match(LPAREN);
            // A single token of lookahead picks the argument form: STRING_LITERAL goes through
            // lstring, and IDENT becomes a leaf node here.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    // lstring has left its tree in returnAST, and that tree is attached only when
                    // guessing is 0. During a syntactic predicate, inputState.guessing is nonzero
                    // and the parser only checks whether the input fits.
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp485_AST = null;
                // Unlike the lstring branch, this leaf is attached whether or not the parser is
                // guessing, because the token node is built and added directly.
                tmp485_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp485_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // Any other token, including an immediate ')', lands here, so a call with no
                // argument is rejected rather than producing a childless root.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            // The closing parenthesis is only checked. If a second argument follows, the ','
            // reaches this match and it throws.
            match(RPAREN);
            // root is the keyword node from makeASTRoot, with the one argument as its only child.
            errlog_AST = (antlr.collections.AST)currentAST.root;
            // Storing the finished tree in returnAST is the only way the calling rule receives it,
            // since the method returns void.
            returnAST = errlog_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__WriteCatchAplLog call with the same one-argument shape as errlog: a
        /// string literal or identifier between parentheses, nothing more and nothing less.
        /// </summary>
        public void writeCatchAplLog() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST writeCatchAplLog_AST = null;
            antlr.collections.AST tmp486_AST = null;
            tmp486_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp486_AST);
            match(LITERAL__WriteCatchAplLog);
            match(LPAREN);
            // The argument form is chosen by LA(1) alone. A number or a parenthesized expression
            // does not match either case and is rejected.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    // The subtree from lstring is added only outside predicate guessing; the IDENT
                    // branch below adds its leaf unconditionally.
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp487_AST = null;
                tmp487_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp487_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // Reached for an empty argument list or any token that is neither STRING_LITERAL
                // nor IDENT; getFilename lets the exception report where the input came from.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            writeCatchAplLog_AST = (antlr.collections.AST)currentAST.root;
            // The result is the keyword root with exactly one child.
            returnAST = writeCatchAplLog_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__WriteCatchErrorLog call taking one string-literal or identifier
        /// argument, building a keyword root with that argument as its only child.
        /// </summary>
        public void writeCatchErrorLog() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST writeCatchErrorLog_AST = null;
            antlr.collections.AST tmp488_AST = null;
            tmp488_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp488_AST);
            match(LITERAL__WriteCatchErrorLog);
            match(LPAREN);
            // Same two-way choice on LA(1) as the other one-argument log calls; a second token
            // type would need a new case here.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp489_AST = null;
                tmp489_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp489_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // Any argument form other than the two accepted ones, or a missing argument, ends
                // parsing with NoViableAltException.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            writeCatchErrorLog_AST = (antlr.collections.AST)currentAST.root;
            // The finished tree goes to returnAST for the calling rule to pick up.
            returnAST = writeCatchErrorLog_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__RegAccount call with exactly two arguments, each independently a
        /// string literal or an identifier. For example, (a, "b") gives the keyword root with an
        /// IDENT leaf a followed by the tree lstring builds for "b".
        /// </summary>
        public void getAccount() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getAccount_AST = null;
            antlr.collections.AST tmp490_AST = null;
            tmp490_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp490_AST);
            match(LITERAL__RegAccount);
            match(LPAREN);
            {
                // The first slot decides its own form from LA(1); the choice made here does not
                // constrain the second slot.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            // Attached only when guessing is 0, so during a predicate the root may
                            // carry fewer children than in a real parse.
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp491_AST = null;
                    tmp491_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp491_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    // A missing first argument, such as a call starting with ',' or ')', is
                    // rejected here.
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // The comma is required and leaves no node, so the two arguments sit side by side
            // under the root. A call with only one argument fails here, because match finds ')'
            // where it expects ','.
            match(COMMA);
            {
                // The second slot repeats the same two-way choice on the token after the comma.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp492_AST = null;
                    tmp492_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp492_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    // Rejects a trailing comma with no second argument, since ')' is neither
                    // STRING_LITERAL nor IDENT.
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // A third argument is rejected here, because the ',' after the second slot does not
            // match RPAREN.
            match(RPAREN);
            // root is the keyword node with two children in source order.
            getAccount_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getAccount_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetInvestorID call with the same two-slot shape as getAccount: two
        /// arguments, each a string literal or identifier, separated by one comma.
        /// </summary>
        public void getInvestorID() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getInvestorID_AST = null;
            antlr.collections.AST tmp495_AST = null;
            tmp495_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp495_AST);
            match(LITERAL__GetInvestorID);
            match(LPAREN);
            {
                // The first argument's form is picked from one token of lookahead.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp496_AST = null;
                    tmp496_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp496_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // The comma separating the slots is consumed without producing a node.
            match(COMMA);
            {
                // The second argument is chosen independently, so an identifier followed by a
                // string literal is accepted, as is the reverse.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp497_AST = null;
                    tmp497_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp497_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // Exactly two arguments are allowed; a third makes this match throw.
            match(RPAREN);
            getInvestorID_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getInvestorID_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetInvestorPWD call with exactly one argument, either a string literal
        /// or an identifier. This is unlike getInvestorID, which requires two arguments.
        /// </summary>
        public void getInvestorPWD() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getInvestorPWD_AST = null;
            antlr.collections.AST tmp498_AST = null;
            tmp498_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp498_AST);
            match(LITERAL__GetInvestorPWD);
            match(LPAREN);
            // LA(1) selects between the lstring path and the IDENT leaf.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp499_AST = null;
                tmp499_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp499_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // An empty argument list or any other argument kind is rejected.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            getInvestorPWD_AST = (antlr.collections.AST)currentAST.root;
            // The result is the keyword root with one child.
            returnAST = getInvestorPWD_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__ExecPerl call with one argument that must be a string literal or an
        /// identifier. An expression such as a concatenation is not accepted here.
        /// </summary>
        public void execperl() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST execperl_AST = null;
            antlr.collections.AST tmp500_AST = null;
            tmp500_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp500_AST);
            match(LITERAL__ExecPerl);
            match(LPAREN);
            // Because only STRING_LITERAL and IDENT have cases, the argument cannot be built from
            // an expression inside this call.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp501_AST = null;
                tmp501_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp501_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // Rejects empty parentheses and every argument form other than the two listed.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            execperl_AST = (antlr.collections.AST)currentAST.root;
            // Returns the keyword root with its single argument child through returnAST.
            returnAST = execperl_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetNowTime call that takes no arguments. The resulting tree is the
        /// keyword node alone, with no children.
        /// </summary>
        public void getnow() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getnow_AST = null;
            antlr.collections.AST tmp502_AST = null;
            tmp502_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp502_AST);
            match(LITERAL__GetNowTime);
            // The parentheses must be adjacent. Any token between them makes match(RPAREN) throw a
            // mismatched-token error instead of a NoViableAltException.
            match(LPAREN);
            match(RPAREN);
            getnow_AST = (antlr.collections.AST)currentAST.root;
            // returnAST receives a childless root.
            returnAST = getnow_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetNowDate call with an empty argument list, yielding a lone keyword
        /// node.
        /// </summary>
        public void getnowdate() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getnowdate_AST = null;
            antlr.collections.AST tmp503_AST = null;
            tmp503_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp503_AST);
            match(LITERAL__GetNowDate);
            match(LPAREN);
            // An argument inside the parentheses is not allowed, so match(RPAREN) throws on the
            // first token that is not ')'.
            match(RPAREN);
            getnowdate_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getnowdate_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__onSubmitStatusChange handler: a fixed typed parameter list, an
        /// optional LITERAL__Then, a body parsed by block, and a closing LITERAL__End. The tree
        /// gets ten parameter leaves followed by the body's tree, all under the keyword root.
        /// </summary>
        public void onsubmitstatus() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST onsubmitstatus_AST = null;
            antlr.collections.AST tmp504_AST = null;
            tmp504_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp504_AST);
            match(LITERAL__onSubmitStatusChange);
            match(LPAREN);
            {
                // The parameter list is fixed and cannot be reordered or shortened. It has five
                // pairs in this order: LITERAL__Boolean, LITERAL__Number, then LITERAL__String
                // three times, each followed by an IDENT name. Both the type word and the name
                // become children, so the root gains ten leaves that alternate between type and
                // name.
                antlr.collections.AST tmp505_AST = null;
                tmp505_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp505_AST);
                match(LITERAL__Boolean);
                antlr.collections.AST tmp506_AST = null;
                tmp506_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp506_AST);
                match(IDENT);
                // Commas between pairs are required and leave no node. A missing pair makes a
                // later match fail, for example when ')' appears where LITERAL__String is
                // expected.
                match(COMMA);
                antlr.collections.AST tmp508_AST = null;
                tmp508_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp508_AST);
                match(LITERAL__Number);
                antlr.collections.AST tmp509_AST = null;
                tmp509_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp509_AST);
                match(IDENT);
                match(COMMA);
                antlr.collections.AST tmp511_AST = null;
                tmp511_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp511_AST);
                match(LITERAL__String);
                antlr.collections.AST tmp512_AST = null;
                tmp512_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp512_AST);
                match(IDENT);
                match(COMMA);
                antlr.collections.AST tmp514_AST = null;
                tmp514_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp514_AST);
                // The fourth pair repeats the LITERAL__String type; the leaves for the three
                // String pairs differ only in their IDENT names.
                match(LITERAL__String);
                antlr.collections.AST tmp515_AST = null;
                tmp515_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp515_AST);
                match(IDENT);
                match(COMMA);
                antlr.collections.AST tmp517_AST = null;
                tmp517_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp517_AST);
                match(LITERAL__String);
                antlr.collections.AST tmp518_AST = null;
                tmp518_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp518_AST);
                match(IDENT);
            }
            // After the fifth name the list must close, so a sixth pair is rejected here.
            match(RPAREN);
            {
                // LITERAL__Then is optional. When present it is consumed without adding a node, so
                // the tree looks the same with or without it.
                if ((LA(1)==LITERAL__Then))
                {
                    match(LITERAL__Then);
                }
                else if ((tokenSet_22_.member(LA(1)))) {
                }
                else
                {
                    // Without LITERAL__Then, the next token must belong to tokenSet_22_, otherwise
                    // the handler cannot start its body and parsing stops with
                    // NoViableAltException.
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                
            }
            // block parses the handler body; its tree becomes the eleventh child, after the ten
            // parameter leaves.
            block();
            if (0 == inputState.guessing)
            {
                // During guessing the body is skipped, so a predicate sees only the ten leaves.
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // LITERAL__End is required to close the body and, like Then, is matched without a
            // node.
            match(LITERAL__End);
            onsubmitstatus_AST = (antlr.collections.AST)currentAST.root;
            returnAST = onsubmitstatus_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__UseOrderSmartPrice call with no arguments, giving a single keyword
        /// node.
        /// </summary>
        public void usesmartprice() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST usesmartprice_AST = null;
            antlr.collections.AST tmp520_AST = null;
            tmp520_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp520_AST);
            match(LITERAL__UseOrderSmartPrice);
            match(LPAREN);
            // Only an immediately following ')' is accepted.
            match(RPAREN);
            usesmartprice_AST = (antlr.collections.AST)currentAST.root;
            returnAST = usesmartprice_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__WriteLogToClient call whose arguments come from explist1 rather than a
        /// single literal. Unlike the other log calls, the argument list may be empty.
        /// </summary>
        public void writeclientlog() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST writeclientlog_AST = null;
            antlr.collections.AST tmp521_AST = null;
            tmp521_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp521_AST);
            match(LITERAL__WriteLogToClient);
            match(LPAREN);
            {
                // The argument list is entered only when LA(1) is in tokenSet_8_. Its tree then
                // becomes the root's only child, so the individual expressions sit beneath that
                // subtree rather than directly under the keyword.
                if ((tokenSet_8_.member(LA(1))))
                {
                    explist1();
                    if (0 == inputState.guessing)
                    {
                        // The explist1 tree is attached only outside predicate guessing.
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                else if ((LA(1)==RPAREN)) {
                }
                else
                {
                    // The empty branch covers a bare '()', which leaves the root childless. Any
                    // token that is neither in tokenSet_8_ nor ')' is rejected here.
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                
            }
            match(RPAREN);
            writeclientlog_AST = (antlr.collections.AST)currentAST.root;
            // The result is either a lone keyword node or a keyword node with one explist1
            // subtree.
            returnAST = writeclientlog_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetSSMode call with an empty argument list, producing a childless
        /// keyword node.
        /// </summary>
        public void getssmode() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getssmode_AST = null;
            antlr.collections.AST tmp522_AST = null;
            tmp522_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp522_AST);
            match(LITERAL__GetSSMode);
            match(LPAREN);
            // Any argument between the parentheses fails this match.
            match(RPAREN);
            getssmode_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getssmode_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__SetHeartBeatField call with exactly two arguments. Each argument is
        /// parsed by exp, so unlike the string-or-identifier calls, whatever exp accepts is allowed
        /// in either position.
        /// </summary>
        public void sethbfield() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST sethbfield_AST = null;
            antlr.collections.AST tmp523_AST = null;
            tmp523_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp523_AST);
            match(LITERAL__SetHeartBeatField);
            match(LPAREN);
            // exp leaves its tree in returnAST, which is read immediately, before the second exp
            // call overwrites it.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A single-argument call fails here, because ')' does not match COMMA.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A third argument fails here, because ',' does not match RPAREN.
            match(RPAREN);
            sethbfield_AST = (antlr.collections.AST)currentAST.root;
            // The result is the keyword root with two expression subtrees in source order.
            returnAST = sethbfield_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__CreateInternalExecution call with no arguments into a lone keyword
        /// node.
        /// </summary>
        public void createinternalexec() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST createinternalexec_AST = null;
            antlr.collections.AST tmp526_AST = null;
            tmp526_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp526_AST);
            match(LITERAL__CreateInternalExecution);
            match(LPAREN);
            // Arguments are not accepted; the first token after '(' must be ')'.
            match(RPAREN);
            createinternalexec_AST = (antlr.collections.AST)currentAST.root;
            returnAST = createinternalexec_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__GetNowMicroTime call with an empty argument list into a single keyword
        /// node.
        /// </summary>
        public void getnowmicro() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getnowmicro_AST = null;
            antlr.collections.AST tmp527_AST = null;
            tmp527_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp527_AST);
            match(LITERAL__GetNowMicroTime);
            match(LPAREN);
            // Any token other than ')' here raises a mismatched-token error.
            match(RPAREN);
            getnowmicro_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getnowmicro_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__RegistPricePrefix call with two arguments, each a string literal or an
        /// identifier chosen independently.
        /// </summary>
        public void regpriceprefix() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST regpriceprefix_AST = null;
            antlr.collections.AST tmp528_AST = null;
            tmp528_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp528_AST);
            match(LITERAL__RegistPricePrefix);
            match(LPAREN);
            {
                // The first argument's form is decided from one token of lookahead.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp529_AST = null;
                    tmp529_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp529_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // The separating comma is required and produces no node.
            match(COMMA);
            {
                // The second slot makes its own choice, so (a, "b"), ("a", b) and the two uniform
                // mixes are all accepted.
                switch ( LA(1) )
                {
                case STRING_LITERAL:
                {
                    {
                        lstring();
                        if (0 == inputState.guessing)
                        {
                            astFactory.addASTChild(ref currentAST, returnAST);
                        }
                    }
                    break;
                }
                case IDENT:
                {
                    antlr.collections.AST tmp530_AST = null;
                    tmp530_AST = astFactory.create(LT(1));
                    astFactory.addASTChild(ref currentAST, tmp530_AST);
                    match(IDENT);
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
            // The call must close after the second argument.
            match(RPAREN);
            regpriceprefix_AST = (antlr.collections.AST)currentAST.root;
            returnAST = regpriceprefix_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__SimpleEncrypt call with one argument, either a string literal or an
        /// identifier.
        /// </summary>
        public void simpleec() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST simpleec_AST = null;
            antlr.collections.AST tmp533_AST = null;
            tmp533_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp533_AST);
            match(LITERAL__SimpleEncrypt);
            match(LPAREN);
            // Only the two listed token types start a valid argument; expressions are not parsed
            // here.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp534_AST = null;
                tmp534_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp534_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // An empty argument list or another argument kind is rejected.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            simpleec_AST = (antlr.collections.AST)currentAST.root;
            returnAST = simpleec_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL__SimpleDecrypt call with the same one-argument, string-or-identifier
        /// shape as simpleec.
        /// </summary>
        public void simpledc() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST simpledc_AST = null;
            antlr.collections.AST tmp535_AST = null;
            tmp535_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp535_AST);
            match(LITERAL__SimpleDecrypt);
            match(LPAREN);
            // LA(1) decides between the lstring subtree and an IDENT leaf.
            switch ( LA(1) )
            {
            case STRING_LITERAL:
            {
                {
                    lstring();
                    if (0 == inputState.guessing)
                    {
                        astFactory.addASTChild(ref currentAST, returnAST);
                    }
                }
                break;
            }
            case IDENT:
            {
                antlr.collections.AST tmp536_AST = null;
                tmp536_AST = astFactory.create(LT(1));
                astFactory.addASTChild(ref currentAST, tmp536_AST);
                match(IDENT);
                break;
            }
            default:
            {
                // Rejects any argument that does not begin with STRING_LITERAL or IDENT.
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }
            match(RPAREN);
            simpledc_AST = (antlr.collections.AST)currentAST.root;
            returnAST = simpledc_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_GetProperty call with exactly two exp arguments, which become the
        /// root's two children in order.
        /// </summary>
        public void getproperty() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getproperty_AST = null;
            antlr.collections.AST tmp537_AST = null;
            tmp537_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp537_AST);
            match(LITERAL_GetProperty);
            match(LPAREN);
            // The first argument's tree is taken from returnAST right after exp returns.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Fewer than two arguments fail at this comma match.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // More than two arguments fail at this closing match.
            match(RPAREN);
            getproperty_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getproperty_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetProperty call with exactly three exp arguments. For example, (a, b,
        /// c) gives the keyword root with three children in that order. (a, b) fails at the second
        /// comma, and (a, b, c, d) fails at ')'.
        /// </summary>
        public void setproperty() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setproperty_AST = null;
            antlr.collections.AST tmp540_AST = null;
            tmp540_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp540_AST);
            match(LITERAL_SetProperty);
            match(LPAREN);
            // Each exp result is picked up from returnAST immediately after the call, since the
            // next exp replaces it.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The second comma is where a two-argument call is rejected.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fourth argument of a longer list is rejected here.
            match(RPAREN);
            setproperty_AST = (antlr.collections.AST)currentAST.root;
            returnAST = setproperty_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetPropertyByFlag call with exactly four exp arguments, one more than
        /// setproperty, kept under the root in source order.
        /// </summary>
        public void setpropertybyflag() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setpropertybyflag_AST = null;
            antlr.collections.AST tmp543_AST = null;
            tmp543_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp543_AST);
            match(LITERAL_SetPropertyByFlag);
            match(LPAREN);
            // All four slots use exp, so literals, names and whatever other forms exp accepts are
            // allowed in any position.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The third comma is required; a three-argument call stops here because match finds
            // ')'.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            setpropertybyflag_AST = (antlr.collections.AST)currentAST.root;
            // The result is the keyword root with four expression subtrees.
            returnAST = setpropertybyflag_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_GetPropertyByFlag call with exactly three exp arguments, one more than
        /// getproperty.
        /// </summary>
        public void getpropertybyflag() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getpropertybyflag_AST = null;
            antlr.collections.AST tmp547_AST = null;
            tmp547_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp547_AST);
            match(LITERAL_GetPropertyByFlag);
            match(LPAREN);
            // Subtrees are attached only outside guessing, so a predicate run leaves the root
            // childless.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument is rejected at this match.
            match(RPAREN);
            getpropertybyflag_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getpropertybyflag_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_ShowTabPageByName call with exactly two exp arguments placed under the
        /// keyword root.
        /// </summary>
        public void showtabpagebyname() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST showtabpagebyname_AST = null;
            antlr.collections.AST tmp550_AST = null;
            tmp550_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp550_AST);
            match(LITERAL_ShowTabPageByName);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A call with only one argument fails at this comma.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Only two arguments are accepted before ')'.
            match(RPAREN);
            showtabpagebyname_AST = (antlr.collections.AST)currentAST.root;
            returnAST = showtabpagebyname_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_ShowTabPageByIndex call with the same two-expression shape as
        /// showtabpagebyname. Both arguments go through exp, so neither position is limited to a
        /// particular literal kind by this rule.
        /// </summary>
        public void showtabpagebyindex() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST showtabpagebyindex_AST = null;
            antlr.collections.AST tmp553_AST = null;
            tmp553_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp553_AST);
            match(LITERAL_ShowTabPageByIndex);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The comma separating the two expressions produces no node.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A third argument makes this match throw.
            match(RPAREN);
            showtabpagebyindex_AST = (antlr.collections.AST)currentAST.root;
            returnAST = showtabpagebyindex_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetDataSourceFromTable call with exactly five exp arguments, the
        /// longest fixed list in this part of the parser. The root gets five children in source
        /// order.
        /// </summary>
        public void setdatasourcefromtable() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setdatasourcefromtable_AST = null;
            antlr.collections.AST tmp556_AST = null;
            tmp556_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp556_AST);
            match(LITERAL_SetDataSourceFromTable);
            match(LPAREN);
            // The first of five expressions; each must be followed by a comma except the last.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fourth comma is the last separator, so a four-argument call is rejected here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A sixth argument is rejected here.
            match(RPAREN);
            setdatasourcefromtable_AST = (antlr.collections.AST)currentAST.root;
            returnAST = setdatasourcefromtable_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_AddDataSourceRow call with exactly three exp arguments under the
        /// keyword root.
        /// </summary>
        public void adddatasourcerow() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST adddatasourcerow_AST = null;
            antlr.collections.AST tmp561_AST = null;
            tmp561_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp561_AST);
            match(LITERAL_AddDataSourceRow);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The second comma is required, so a two-argument call stops here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The call closes after the third argument.
            match(RPAREN);
            adddatasourcerow_AST = (antlr.collections.AST)currentAST.root;
            returnAST = adddatasourcerow_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_RemoveDataSourceRow call with exactly three exp arguments, the same
        /// shape as adddatasourcerow.
        /// </summary>
        public void removedatasourcerow() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST removedatasourcerow_AST = null;
            antlr.collections.AST tmp564_AST = null;
            tmp564_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp564_AST);
            match(LITERAL_RemoveDataSourceRow);
            match(LPAREN);
            // The expression tree is read from returnAST before the next exp call.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Exactly three arguments; any more fail at this match.
            match(RPAREN);
            removedatasourcerow_AST = (antlr.collections.AST)currentAST.root;
            returnAST = removedatasourcerow_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_GetValueFromTable call with exactly three exp arguments, kept in source
        /// order as the root's children.
        /// </summary>
        public void getvaluefromtable() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST getvaluefromtable_AST = null;
            antlr.collections.AST tmp567_AST = null;
            tmp567_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp567_AST);
            match(LITERAL_GetValueFromTable);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A two-argument call is rejected at this comma.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument is rejected at ')'.
            match(RPAREN);
            getvaluefromtable_AST = (antlr.collections.AST)currentAST.root;
            returnAST = getvaluefromtable_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetValueToTable call with exactly four exp arguments. This is one more
        /// than getvaluefromtable, and the extra argument becomes the fourth child.
        /// </summary>
        public void setvaluetotable() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setvaluetotable_AST = null;
            antlr.collections.AST tmp570_AST = null;
            tmp570_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp570_AST);
            match(LITERAL_SetValueToTable);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The third comma is required, so a three-argument call fails here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The call must close after the fourth expression.
            match(RPAREN);
            setvaluetotable_AST = (antlr.collections.AST)currentAST.root;
            returnAST = setvaluetotable_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SelectAllCheckBoxOfTable call with exactly five exp arguments under the
        /// keyword root.
        /// </summary>
        public void selectallcheckboxoftable() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST selectallcheckboxoftable_AST = null;
            antlr.collections.AST tmp574_AST = null;
            tmp574_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp574_AST);
            match(LITERAL_SelectAllCheckBoxOfTable);
            match(LPAREN);
            // All five positions are parsed by exp and attached only outside guessing.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fourth comma is where a four-argument call is rejected.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A sixth argument fails here.
            match(RPAREN);
            selectallcheckboxoftable_AST = (antlr.collections.AST)currentAST.root;
            returnAST = selectallcheckboxoftable_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SelectInvertCheckBoxOfTable call with exactly four exp arguments. This
        /// is one fewer than selectallcheckboxoftable, so the two calls are not interchangeable.
        /// </summary>
        public void selectinvertcheckboxoftable() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST selectinvertcheckboxoftable_AST = null;
            antlr.collections.AST tmp579_AST = null;
            tmp579_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp579_AST);
            match(LITERAL_SelectInvertCheckBoxOfTable);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The third comma is required; passing only three arguments fails here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fifth argument is rejected at this match.
            match(RPAREN);
            selectinvertcheckboxoftable_AST = (antlr.collections.AST)currentAST.root;
            returnAST = selectinvertcheckboxoftable_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_ExpandOrCollapseAll call with exactly two exp arguments.
        /// </summary>
        public void expandorcollapseall() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST expandorcollapseall_AST = null;
            antlr.collections.AST tmp584_AST = null;
            tmp584_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp584_AST);
            match(LITERAL_ExpandOrCollapseAll);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A single-argument call fails at this comma.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The call must close after the second expression.
            match(RPAREN);
            expandorcollapseall_AST = (antlr.collections.AST)currentAST.root;
            returnAST = expandorcollapseall_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_ReadLocalFileByFilter call with exactly one exp argument, so the root
        /// has a single child. There is no comma match, so a second argument fails at ')'.
        /// </summary>
        public void readlocalfilebyfilter() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST readlocalfilebyfilter_AST = null;
            antlr.collections.AST tmp587_AST = null;
            tmp587_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp587_AST);
            match(LITERAL_ReadLocalFileByFilter);
            match(LPAREN);
            // Any form exp accepts can be the argument, unlike the one-argument calls that allow
            // only a string literal or identifier.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Empty parentheses fail earlier, inside exp, because no expression starts with ')'.
            match(RPAREN);
            readlocalfilebyfilter_AST = (antlr.collections.AST)currentAST.root;
            returnAST = readlocalfilebyfilter_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetParentFormProperty call with exactly three exp arguments, the same
        /// count as setproperty.
        /// </summary>
        public void setparentformproperty() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setparentformproperty_AST = null;
            antlr.collections.AST tmp590_AST = null;
            tmp590_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp590_AST);
            match(LITERAL_SetParentFormProperty);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The second comma is required; two arguments alone are rejected here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument makes this match throw.
            match(RPAREN);
            setparentformproperty_AST = (antlr.collections.AST)currentAST.root;
            returnAST = setparentformproperty_AST;
        }
        
        /// <summary>
        /// Parses a LITERAL_SetParentFormPropertyByFlag call with exactly four exp arguments,
        /// matching setpropertybyflag in count and order.
        /// </summary>
        public void setparentformpropertybyflag() //throws RecognitionException, TokenStreamException
        {
            
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST setparentformpropertybyflag_AST = null;
            antlr.collections.AST tmp593_AST = null;
            tmp593_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp593_AST);
            match(LITERAL_SetParentFormPropertyByFlag);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The third comma is required, so a three-argument call stops here.
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The call closes after the fourth expression.
            match(RPAREN);
            setparentformpropertybyflag_AST = (antlr.collections.AST)currentAST.root;
            // The keyword root with its four expression children is handed back to the caller
            // through returnAST.
            returnAST = setparentformpropertybyflag_AST;
        }
    }
}
