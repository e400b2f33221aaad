/*
 * Parses the event-object and dynamic-data statements of the script language into ANTLR abstract
 * syntax trees, one recursive-descent rule per method. Each rule picks its path from the lookahead
 * tokens (LA/LT), consumes tokens with match, and builds its subtree in a local ASTPair. It hands
 * the subtree back through the shared returnAST field, which the caller reads right after the call
 * and grafts into its own pair. Keyword tokens usually become the subtree root through
 * makeASTRoot, while parentheses, commas, semicolons, dots and End are matched without creating
 * nodes, so they leave no trace in the tree. A token that fits no alternative raises
 * NoViableAltException with that token and the file name.
 */
namespace BellaTo.AntlrParser {
using antlr;
using Inherit = antlr.Inherit;
using TokenBuffer = antlr.TokenBuffer;
using TokenStreamException = antlr.TokenStreamException;
using TokenStreamIOException = antlr.TokenStreamIOException;
using ANTLRException = antlr.ANTLRException;
using LLkParser = antlr.LLkParser;
using Token = antlr.Token;
using TokenStream = antlr.TokenStream;
using RecognitionException = antlr.RecognitionException;
using NoViableAltException = antlr.NoViableAltException;
using MismatchedTokenException = antlr.MismatchedTokenException;
using SemanticException = antlr.SemanticException;
using ParserSharedInputState = antlr.ParserSharedInputState;
using BitSet = antlr.collections.impl.BitSet;
using AST	= antlr.collections.AST;

	public partial class LuaParser : antlr.LLkParser {
		/// <summary>
		/// Parses an identifier, optionally followed by a parenthesized argument list. Unlike the
		/// keyword rules, the identifier is a plain first child and both parentheses are kept as
		/// sibling nodes, so f(a) yields the flat chain f, (, a-subtree, ). Without a parenthesis,
		/// f alone is accepted when the next token is in the follow list below.
		/// </summary>
		public void cfuncnode() //throws RecognitionException, TokenStreamException
		{
			// Cleared first so a failed or speculative parse does not leave an earlier rule's
			// subtree behind. Every rule here overwrites this same field, so a caller must read
			// returnAST before calling the next rule.
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST cfuncnode_AST = null;
			AST id_AST = null;
			AST tmp90_AST = null;
			AST tmp91_AST = null;
			
			id_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id_AST);
			match(IDENT);
			{
			switch (LA(1))
			{
			case LPAREN:
			{
				tmp90_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp90_AST);
				match(LPAREN);
				{
				// The argument list is optional: tokens that can start simpleexplist enter it, and
				// RPAREN means an empty call f(). Any other token fails here, before the closing
				// parenthesis is checked.
				switch ( LA(1) )
				{
				case IDENT:
				case MINUS:
				case 44:
				case 45:
				case 54:
				case 55:
				case STRING_LITERAL:
				{
					simpleexplist();
					// Subrule results are grafted only when no syntactic predicate is guessing, so
					// speculative parsing consumes tokens without building the tree. The same
					// check guards every subrule call below.
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case RPAREN:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				tmp91_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp91_AST);
				match(RPAREN);
				break;
			}
			// This list is the set of tokens allowed to follow a bare identifier, and it consumes
			// none of them. A construct that may follow such a node must appear here, or parsing
			// stops with NoViableAltException.
			case SEMI:
			case IDENT:
			case RPAREN:
			case 24:
			case MINUS:
			case 44:
			case 45:
			case 51:
			case 54:
			case 55:
			case STRING_LITERAL:
			case LITERAL__End:
			case 84:
			case 85:
			case 86:
			case LITERAL__Number:
			case LITERAL__String:
			case LITERAL__Int:
			case LITERAL__Meta:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			// The pair started empty, so its root is the identifier node, with any parenthesis
			// nodes as its following siblings.
			cfuncnode_AST = (AST)currentAST.root;
			returnAST = cfuncnode_AST;
		}
		
		/// <summary>
		/// Parses DefineEventObject name AS Input|Output, an optional semicolon, a body and End.
		/// The keyword node is the root; the name, the direction and the body statements are its
		/// children, while AS, the semicolon and End are consumed but left out of the tree.
		/// </summary>
		public void defevt() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST defevt_AST = null;
			AST tmp96_AST = null;
			AST id_AST = null;
			
			id_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, id_AST);
			match(LITERAL__DefineEventObject);
			tmp96_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp96_AST);
			match(IDENT);
			match(LITERAL__AS);
			apiinout();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
			// After the direction, a semicolon, a body keyword or End must follow. The semicolon
			// case jumps into the body case without rechecking the next token. For "; x",
			// evtdefblock finds no statement and returns, and match(LITERAL__End) then fails on x.
			switch (LA(1))
			{
			case SEMI:
			{
				match(SEMI);
				goto case LITERAL__DefFld;
			}
			// End itself is listed, so an event definition with no statements is accepted: the
			// loop in evtdefblock exits at once and only End is matched.
			case LITERAL__End:
			case LITERAL__DefFld:
			case LITERAL__DefKeyField:
			case LITERAL__SetBufferedFlag:
			case LITERAL__SetDataInterval:
			case LITERAL__SetDataType:
			case LITERAL__SetTimeKey:
			{
				evtdefblock();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			defevt_AST = (AST)currentAST.root;
			returnAST = defevt_AST;
		}
		
		/// <summary>
		/// Yields a single node for the Input or Output keyword, which becomes the root because the
		/// pair starts empty. Exactly one token is consumed, or NoViableAltException is raised.
		/// </summary>
		public void apiinout() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST apiinout_AST = null;
			
			switch ( LA(1) )
			{
			case LITERAL__Input:
			{
				AST tmp98_AST = null;
				tmp98_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp98_AST);
				match(LITERAL__Input);
				apiinout_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__Output:
			{
				AST tmp99_AST = null;
				tmp99_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp99_AST);
				match(LITERAL__Output);
				apiinout_AST = (AST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = apiinout_AST;
		}
		
		/// <summary>
		/// Collects zero or more definition statements, in any order and any number of times, each
		/// added as a sibling. The result is the first statement subtree followed by the rest, and
		/// the caller appends that whole chain. The loop never matches End itself: it stops at the
		/// first token that starts no statement and leaves that token for the caller.
		/// </summary>
		public void evtdefblock() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST evtdefblock_AST = null;
			
			{    // ( ... )*
			for (;;)
			{
				switch (LA(1))
				{
				case LITERAL__DefFld:
				{
					deffld();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					// After each statement there may be a semicolon. Otherwise the next token must
					// start another statement or be End. This follow check repeats in every case
					// below, so "DefFld(...) foo" fails here rather than at the caller's End
					// match.
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				case LITERAL__DefKeyField:
				{
					defkfld();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				case LITERAL__SetBufferedFlag:
				{
					setbufflag();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				case LITERAL__SetDataInterval:
				{
					setdatainterval();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				case LITERAL__SetDataType:
				{
					setdatatype();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				case LITERAL__SetTimeKey:
				{
					setkeyvalue();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					switch (LA(1))
					{
					case SEMI:
					{
						match(SEMI);
						break;
					}
					case LITERAL__End:
					case LITERAL__DefFld:
					case LITERAL__DefKeyField:
					case LITERAL__SetBufferedFlag:
					case LITERAL__SetDataInterval:
					case LITERAL__SetDataType:
					case LITERAL__SetTimeKey:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					break;
				}
				// Any other token ends the repetition without being consumed; whether it is
				// acceptable is decided by the caller, defevt, which requires End.
				default:
				{
					goto _loop81;
				}
				}
			}    // ( ... )*
_loop81:;
			}
			evtdefblock_AST = (AST)currentAST.root;
			returnAST = evtdefblock_AST;
		}
		
		/// <summary>
		/// Parses DefFld(name, type, numeric) into the DefFld node with exactly three children in
		/// argument order. For example, DefFld("a", Int, 2) gives DefFld with children "a", Int, 2;
		/// the parentheses and commas are dropped.
		/// </summary>
		public void deffld() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST deffld_AST = null;
			AST tmp110_AST = null;
			
			tmp110_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp110_AST);
			match(LITERAL__DefFld);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			apitype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			deffld_AST = (AST)currentAST.root;
			returnAST = deffld_AST;
		}
		
		/// <summary>
		/// Parses DefKeyField with one string argument; the tree is the keyword with that single
		/// child.
		/// </summary>
		public void defkfld() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST defkfld_AST = null;
			AST tmp117_AST = null;
			
			tmp117_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp117_AST);
			match(LITERAL__DefKeyField);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			defkfld_AST = (AST)currentAST.root;
			returnAST = defkfld_AST;
		}
		
		/// <summary>
		/// Parses SetBufferedFlag with one argument parsed by number(); the tree is the keyword
		/// with that argument as its only child.
		/// </summary>
		public void setbufflag() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setbufflag_AST = null;
			AST tmp123_AST = null;
			
			tmp123_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp123_AST);
			match(LITERAL__SetBufferedFlag);
			match(LPAREN);
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setbufflag_AST = (AST)currentAST.root;
			returnAST = setbufflag_AST;
		}
		
		/// <summary>
		/// Same shape as setbufflag: the SetDataInterval keyword with one number() argument as its
		/// child.
		/// </summary>
		public void setdatainterval() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setdatainterval_AST = null;
			AST tmp128_AST = null;
			
			tmp128_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp128_AST);
			match(LITERAL__SetDataInterval);
			match(LPAREN);
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setdatainterval_AST = (AST)currentAST.root;
			returnAST = setdatainterval_AST;
		}
		
		/// <summary>
		/// The single argument is restricted by apieventtype to one of the six event-type keywords;
		/// any other token fails there.
		/// </summary>
		public void setdatatype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setdatatype_AST = null;
			AST tmp133_AST = null;
			
			tmp133_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp133_AST);
			match(LITERAL__SetDataType);
			match(LPAREN);
			apieventtype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setdatatype_AST = (AST)currentAST.root;
			returnAST = setdatatype_AST;
		}
		
		/// <summary>
		/// Accepts either a quoted string, parsed through lstring, or a bare identifier kept as a
		/// node. Any other argument, such as a number, raises NoViableAltException.
		/// </summary>
		public void setkeyvalue() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setkeyvalue_AST = null;
			AST tmp138_AST = null;
			
			tmp138_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp138_AST);
			match(LITERAL__SetTimeKey);
			match(LPAREN);
			{
			switch ( LA(1) )
			{
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case IDENT:
			{
				AST tmp141_AST = null;
				tmp141_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp141_AST);
				match(IDENT);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			match(RPAREN);
			setkeyvalue_AST = (AST)currentAST.root;
			returnAST = setkeyvalue_AST;
		}
		
		/// <summary>
		/// Accepts exactly one of the four type keywords Int, Number, String or Meta, returned as a
		/// single node. deffld uses it for its second argument.
		/// </summary>
		public void apitype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST apitype_AST = null;
			
			switch ( LA(1) )
			{
			case LITERAL__Int:
			{
				AST tmp143_AST = null;
				tmp143_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp143_AST);
				match(LITERAL__Int);
				apitype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__Number:
			{
				AST tmp144_AST = null;
				tmp144_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp144_AST);
				match(LITERAL__Number);
				apitype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__String:
			{
				AST tmp145_AST = null;
				tmp145_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp145_AST);
				match(LITERAL__String);
				apitype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__Meta:
			{
				AST tmp146_AST = null;
				tmp146_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp146_AST);
				match(LITERAL__Meta);
				apitype_AST = (AST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = apitype_AST;
		}
		
		/// <summary>
		/// Getter with an empty argument list: the result is the lone keyword node, since the
		/// parentheses are dropped. getdatatype, getdatainterval, getkeyvalue, getfiletype and
		/// cleardync follow the same pattern.
		/// </summary>
		public void getbufflag() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getbufflag_AST = null;
			AST tmp147_AST = null;
			
			tmp147_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp147_AST);
			match(LITERAL__GetBufferedFlag);
			match(LPAREN);
			match(RPAREN);
			getbufflag_AST = (AST)currentAST.root;
			returnAST = getbufflag_AST;
		}
		
		/// <summary>
		/// Accepts one of six event-type keywords (year, month, week, day, minute, other) and
		/// returns it as a single node.
		/// </summary>
		public void apieventtype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST apieventtype_AST = null;
			
			switch ( LA(1) )
			{
			case LITERAL__EventYearType:
			{
				AST tmp152_AST = null;
				tmp152_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp152_AST);
				match(LITERAL__EventYearType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__EventMonthType:
			{
				AST tmp153_AST = null;
				tmp153_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp153_AST);
				match(LITERAL__EventMonthType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__EventWeekType:
			{
				AST tmp154_AST = null;
				tmp154_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp154_AST);
				match(LITERAL__EventWeekType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__EventDayType:
			{
				AST tmp155_AST = null;
				tmp155_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp155_AST);
				match(LITERAL__EventDayType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__EventMinuteType:
			{
				AST tmp156_AST = null;
				tmp156_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp156_AST);
				match(LITERAL__EventMinuteType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__EventOtherType:
			{
				AST tmp157_AST = null;
				tmp157_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp157_AST);
				match(LITERAL__EventOtherType);
				apieventtype_AST = (AST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = apieventtype_AST;
		}
		
		/// <summary>
		/// Empty-argument getter for GetDataType, with the same single-node result as getbufflag.
		/// </summary>
		public void getdatatype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getdatatype_AST = null;
			AST tmp158_AST = null;
			
			tmp158_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp158_AST);
			match(LITERAL__GetDataType);
			match(LPAREN);
			match(RPAREN);
			getdatatype_AST = (AST)currentAST.root;
			returnAST = getdatatype_AST;
		}
		
		/// <summary>
		/// Empty-argument getter for GetDataInterval, with the same single-node result as
		/// getbufflag.
		/// </summary>
		public void getdatainterval() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getdatainterval_AST = null;
			AST tmp163_AST = null;
			
			tmp163_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp163_AST);
			match(LITERAL__GetDataInterval);
			match(LPAREN);
			match(RPAREN);
			getdatainterval_AST = (AST)currentAST.root;
			returnAST = getdatainterval_AST;
		}
		
		/// <summary>
		/// Empty-argument getter for GetTimeKey, with the same single-node result as getbufflag.
		/// </summary>
		public void getkeyvalue() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getkeyvalue_AST = null;
			AST tmp168_AST = null;
			
			tmp168_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp168_AST);
			match(LITERAL__GetTimeKey);
			match(LPAREN);
			match(RPAREN);
			getkeyvalue_AST = (AST)currentAST.root;
			returnAST = getkeyvalue_AST;
		}
		
		/// <summary>
		/// Parses CreateEventObject with one string argument into the keyword node with that string
		/// as its only child.
		/// </summary>
		public void createevt() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST createevt_AST = null;
			AST tmp173_AST = null;
			
			tmp173_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp173_AST);
			match(LITERAL__CreateEventObject);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			createevt_AST = (AST)currentAST.root;
			returnAST = createevt_AST;
		}
		
		/// <summary>
		/// Parses SetFld(name, value), where the value is any simple expression from simpleexp. The
		/// tree is the keyword with the name and the value subtree as its two children.
		/// </summary>
		public void setfld() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setfld_AST = null;
			AST tmp179_AST = null;
			
			tmp179_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp179_AST);
			match(LITERAL__SetFld);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			simpleexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setfld_AST = (AST)currentAST.root;
			returnAST = setfld_AST;
		}
		
		/// <summary>
		/// Parses GetFld with one string argument into the keyword node with that string as its
		/// only child.
		/// </summary>
		public void getfld() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getfld_AST = null;
			AST tmp186_AST = null;
			
			tmp186_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp186_AST);
			match(LITERAL__GetFld);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getfld_AST = (AST)currentAST.root;
			returnAST = getfld_AST;
		}
		
		/// <summary>
		/// Dispatches on the first token to one of ten set/get rules. Because this rule's own pair
		/// starts empty, the subrule's tree becomes the result unchanged. During guessing nothing
		/// is grafted, so the root and returnAST stay null. The setters are the same rules used
		/// inside an event definition body, so changing one changes both places.
		/// </summary>
		public void evtcallable() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST evtcallable_AST = null;
			
			switch ( LA(1) )
			{
			case LITERAL__SetBufferedFlag:
			{
				setbufflag();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__GetBufferedFlag:
			{
				getbufflag();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__SetDataInterval:
			{
				setdatainterval();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__GetDataInterval:
			{
				getdatainterval();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__SetDataType:
			{
				setdatatype();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__GetDataType:
			{
				getdatatype();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__SetTimeKey:
			{
				setkeyvalue();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__GetTimeKey:
			{
				getkeyvalue();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__SetFld:
			{
				setfld();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__GetFld:
			{
				getfld();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				evtcallable_AST = (AST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = evtcallable_AST;
		}
		
		/// <summary>
		/// Parses CreateDynamicData(name, datatype, two-token header [, third, fourth]). The
		/// keyword root ends up with four or six children: the name, the data type, the two header
		/// tokens and, if present, the two extra arguments. An optional identifier-dot qualifier
		/// before several arguments is matched and discarded.
		/// </summary>
		public void createdync() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST createdync_AST = null;
			AST tmp201_AST = null;
			
			tmp201_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp201_AST);
			match(LITERAL__CreateDynamicData);
			match(LPAREN);
			{
			// An "identifier ." prefix may precede the name. It is consumed and dropped, and the
			// name that follows is parsed by lstring exactly as an unprefixed name would be.
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(DOT);
				goto case STRING_LITERAL;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			{
			// A prefixed data type, like an unprefixed one, must then be one of the five keywords
			// that apidatatype accepts.
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(DOT);
				goto case LITERAL__DataWeekType;
			}
			case LITERAL__DataWeekType:
			case LITERAL__DataDayType:
			case LITERAL__DataOtherType:
			case LITERAL__DataMonthType:
			case LITERAL__DataYearType:
			{
				apidatatype();
				if (0 == inputState.guessing)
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
			{
			// The third argument is an identifier or a token of type 8, kept as a node, followed
			// directly by a second identifier with no comma between them.
			switch ( LA(1) )
			{
			case IDENT:
			{
				AST tmp210_AST = null;
				tmp210_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp210_AST);
				match(IDENT);
				break;
			}
			case 8:
			{
				AST tmp211_AST = null;
				tmp211_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp211_AST);
				match(8);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			AST tmp212_AST = null;
			tmp212_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp212_AST);
			match(IDENT);
			{
			// RPAREN ends the call with four children. After a comma, both remaining arguments are
			// required, so a call with exactly one extra argument fails.
			switch ( LA(1) )
			{
			case RPAREN:
			{
				break;
			}
			case COMMA:
			{
				match(COMMA);
				{
				// Two-token lookahead separates a qualifier from a value. "t.k," has IDENT then
				// DOT, so t and the dot are dropped and k is read below. "k," or a string followed
				// by a comma consumes nothing here. Anything else, such as "k)", fails, because
				// another argument must follow.
				if ((LA(1)==IDENT) && (LA(2)==DOT))
				{
					match(IDENT);
					match(DOT);
				}
				else if ((LA(1)==IDENT||LA(1)==STRING_LITERAL) && (LA(2)==COMMA))
				{
				}
				else
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				
				}
				{
				switch ( LA(1) )
				{
				case IDENT:
				{
					AST tmp214_AST = null;
					tmp214_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp214_AST);
					match(IDENT);
					break;
				}
				case STRING_LITERAL:
				{
					lstring();
					if (0 == inputState.guessing)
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
				{
				// Same test for the last argument, except that a value without a prefix must be
				// followed by RPAREN.
				if ((LA(1)==IDENT) && (LA(2)==DOT))
				{
					match(IDENT);
					match(DOT);
				}
				else if ((LA(1)==STRING_LITERAL||LA(1)==IDENT) && (LA(2)==RPAREN))
				{
				}
				else
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				
				}
				{
				switch ( LA(1) )
				{
				case IDENT:
				{
					AST tmp218_AST = null;
					tmp218_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp218_AST);
					match(IDENT);
					break;
				}
				case STRING_LITERAL:
				{
					lstring();
					if (0 == inputState.guessing)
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
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			match(RPAREN);
			createdync_AST = (AST)currentAST.root;
			returnAST = createdync_AST;
		}
		
		/// <summary>
		/// Accepts one of five data-type keywords and returns it as a single node. This set is
		/// separate from apieventtype's and has no minute entry.
		/// </summary>
		public void apidatatype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST apidatatype_AST = null;
			
			switch ( LA(1) )
			{
			case LITERAL__DataYearType:
			{
				AST tmp220_AST = null;
				tmp220_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp220_AST);
				match(LITERAL__DataYearType);
				apidatatype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__DataMonthType:
			{
				AST tmp221_AST = null;
				tmp221_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp221_AST);
				match(LITERAL__DataMonthType);
				apidatatype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__DataWeekType:
			{
				AST tmp222_AST = null;
				tmp222_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp222_AST);
				match(LITERAL__DataWeekType);
				apidatatype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__DataDayType:
			{
				AST tmp223_AST = null;
				tmp223_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp223_AST);
				match(LITERAL__DataDayType);
				apidatatype_AST = (AST)currentAST.root;
				break;
			}
			case LITERAL__DataOtherType:
			{
				AST tmp224_AST = null;
				tmp224_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp224_AST);
				match(LITERAL__DataOtherType);
				apidatatype_AST = (AST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = apidatatype_AST;
		}
		
		/// <summary>
		/// Empty-argument getter for GetFileType, with the same single-node result as getbufflag.
		/// </summary>
		public void getfiletype() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getfiletype_AST = null;
			AST tmp225_AST = null;
			
			tmp225_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp225_AST);
			match(LITERAL__GetFileType);
			match(LPAREN);
			match(RPAREN);
			getfiletype_AST = (AST)currentAST.root;
			returnAST = getfiletype_AST;
		}
		
		/// <summary>
		/// Parses SaveData with two arguments, each a bare identifier or a string. No qualifier
		/// prefix is accepted, and the tree is the keyword with two children.
		/// </summary>
		public void savedata() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST savedata_AST = null;
			AST tmp230_AST = null;
			
			tmp230_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp230_AST);
			match(LITERAL__SaveData);
			match(LPAREN);
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				AST tmp235_AST = null;
				tmp235_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp235_AST);
				match(IDENT);
				break;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				AST tmp237_AST = null;
				tmp237_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp237_AST);
				match(IDENT);
				break;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			savedata_AST = (AST)currentAST.root;
			returnAST = savedata_AST;
		}
		
		/// <summary>
		/// Parses GetDynamicData(name, filter). The name may carry a dropped "identifier ." prefix,
		/// and the filter is the two-level subtree built by conditionfilter.
		/// </summary>
		public void getdync() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getdync_AST = null;
			AST tmp239_AST = null;
			
			tmp239_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp239_AST);
			match(LITERAL__GetDynamicData);
			match(LPAREN);
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(DOT);
				goto case STRING_LITERAL;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			conditionfilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getdync_AST = (AST)currentAST.root;
			returnAST = getdync_AST;
		}
		
		/// <summary>
		/// Parses "identifier . value", where the identifier becomes the root and the identifier or
		/// string after the dot is its only child. For example, f.x gives f with child x, and the
		/// dot is dropped.
		/// </summary>
		public void conditionfilter() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST conditionfilter_AST = null;
			AST tmp246_AST = null;
			AST cf_AST = null;
			
			tmp246_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp246_AST);
			match(IDENT);
			match(DOT);
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				cf_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, cf_AST);
				match(IDENT);
				break;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			conditionfilter_AST = (AST)currentAST.root;
			returnAST = conditionfilter_AST;
		}
		
		/// <summary>
		/// Parses OnDynamicData(name, header), then an optional semicolon, a statement block and
		/// End. The keyword root gets the name, the two header tokens (same form as in createdync)
		/// and the block's tree as children, and End is not kept.
		/// </summary>
		public void ondync() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST ondync_AST = null;
			AST tmp250_AST = null;
			
			tmp250_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp250_AST);
			match(LITERAL__OnDynamicData);
			match(LPAREN);
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(DOT);
				goto case STRING_LITERAL;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (0 == inputState.guessing)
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
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				AST tmp257_AST = null;
				tmp257_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp257_AST);
				match(IDENT);
				break;
			}
			case 8:
			{
				AST tmp258_AST = null;
				tmp258_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp258_AST);
				match(8);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			AST tmp259_AST = null;
			tmp259_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp259_AST);
			match(IDENT);
			match(RPAREN);
			{
			// Without a semicolon, the next token must belong to tokenSet_22_; in that case
			// nothing is consumed before block runs. Any other token raises NoViableAltException.
			if ((LA(1)==SEMI))
			{
				match(SEMI);
			}
			else if ((tokenSet_22_.member(LA(1))))
			{
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
			}
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL__End);
			ondync_AST = (AST)currentAST.root;
			returnAST = ondync_AST;
		}
		
		/// <summary>
		/// Parses Clear with an empty argument list; the result is the lone keyword node.
		/// </summary>
		public void cleardync() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST cleardync_AST = null;
			AST tmp260_AST = null;
			
			tmp260_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp260_AST);
			match(LITERAL__Clear);
			match(LPAREN);
			match(RPAREN);
			cleardync_AST = (AST)currentAST.root;
			returnAST = cleardync_AST;
		}
	}
}
