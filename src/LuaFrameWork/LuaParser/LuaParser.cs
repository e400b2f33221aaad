/*
 * Parses argument lists, bare or called identifiers, and a block of event-object and data-object
 * statements with their typed arguments, using the ANTLR 2 LL(k) runtime. Each rule picks a branch
 * from the lookahead token type, consumes tokens with match, and builds its subtree in a local
 * ASTPair. A call-site keyword usually becomes the root, and most punctuation such as commas,
 * semicolons, AS and End is consumed but left out of the tree; cfuncnode is the exception and
 * keeps its parentheses. Rules hand results to their caller only through the shared returnAST
 * field, so a caller must read it right after each call, before the next rule overwrites it. A
 * token outside a rule's expected set stops parsing with NoViableAltException or
 * MismatchedTokenException.
 */
namespace LuaParser {
using Token			= antlr.Token;
using IToken		= antlr.IToken;
using TokenBuffer	= antlr.TokenBuffer;
using TokenStreamException		= antlr.TokenStreamException;
using TokenStreamIOException	= antlr.TokenStreamIOException;
using ANTLRException			= antlr.ANTLRException;
using LLkParser		= antlr.LLkParser;
using TokenStream	= antlr.TokenStream;
using RecognitionException		= antlr.RecognitionException;
using NoViableAltException		= antlr.NoViableAltException;
using MismatchedTokenException	= antlr.MismatchedTokenException;
using SemanticException			= antlr.SemanticException;
using ParserSharedInputState	= antlr.ParserSharedInputState;
using BitSet		= antlr.collections.impl.BitSet;

public 	partial class LuaParser : antlr.LLkParser
 {
	/// <summary>
	/// Parses one simple expression, a required comma, then any further expressions, and wraps them
	/// all under an imaginary SIMPLE_EXP_LIST node.
	/// </summary>
	public void simpleexplist() //throws RecognitionException, TokenStreamException
{
		
		// Every rule here clears returnAST on entry and sets it again as its last step; that final
		// value is what the caller reads.
		returnAST = null;
		// currentAST tracks the root and the last child of the tree this rule is building.
		// addASTChild appends after that child, and makeASTRoot puts the new node on top of what
		// has been built so far.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST simpleexplist_AST = null;
		
		simpleexp();
		// A non-zero guessing level means a syntactic predicate is trying this rule. Tokens are
		// still consumed, but the subrule's tree is not linked in.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Exactly one comma is matched. Expressions taken by the loop below follow one another
		// with no separator matched between them.
		match(COMMA);
		{ // ( ... )*
		// tokenSet_21_ is a bit set of token types. The loop keeps calling simpleexp while the
		// next token's type is in it and ends quietly at the first token that is not.
		while (tokenSet_21_.member(LA(1)))
		{
			simpleexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		}  // ( ... )*
		if ( 0==inputState.guessing )
		{
			simpleexplist_AST = currentAST.root;
			// Builds a new SIMPLE_EXP_LIST node whose first child is the collected sibling chain.
			// For input a , b, the chain a→b becomes SIMPLE_EXP_LIST with children a and b.
			simpleexplist_AST = (antlr.collections.AST)astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(SIMPLE_EXP_LIST,"simple_exp_list")).add(simpleexplist_AST));
			currentAST.root = simpleexplist_AST;
			// Moves the child cursor onto the new root's children and then past the last one. Any
			// later addASTChild therefore appends after the final expression instead of beside the
			// root.
			if ( (null != simpleexplist_AST) && (null != simpleexplist_AST.getFirstChild()) )
				currentAST.child = simpleexplist_AST.getFirstChild();
			else
				currentAST.child = simpleexplist_AST;
			currentAST.advanceChildToEnd();
		}
		// This sits outside the guessing test, so during a guess the rule returns the unwrapped
		// root, which stays null because no children were linked.
		simpleexplist_AST = currentAST.root;
		returnAST = simpleexplist_AST;
	}
	
	/// <summary>
	/// Parses an identifier, optionally followed by a parenthesised argument list. There is no root
	/// node: the ID, LPAREN, the argument list and RPAREN are kept as siblings in a flat chain.
	/// </summary>
	public void cfuncnode() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST cfuncnode_AST = null;
		antlr.collections.AST id_AST = null;
		
		// The node is created from LT(1) before match, because match advances the stream and LT(1)
		// would then be the following token.
		id_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, id_AST);
		match(ID);
		{
		switch ( LA(1) )
		{
		case LPAREN:
		{
			antlr.collections.AST tmp73_AST = null;
			tmp73_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp73_AST);
			match(LPAREN);
			{
			// Empty parentheses go straight to RPAREN. The listed start tokens lead into
			// simpleexplist, which requires a comma after its first expression, so a non-empty
			// argument list must contain one.
			switch ( LA(1) )
			{
			case ID:  case MINUS:  case 44:  case 45:
			case 54:  case 55:  case STRING_LITERAL:
			{
				simpleexplist();
				if (0 == inputState.guessing)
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
				// Any other token after LPAREN is neither an argument start nor a closing
				// parenthesis, so the rule fails here.
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			antlr.collections.AST tmp74_AST = null;
			tmp74_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp74_AST);
			match(RPAREN);
			break;
		}
		// With no parenthesis, the ID stands alone. These are the tokens allowed to follow a bare
		// ID; any other token is rejected here rather than being left for the caller to report.
		case SEMI:
		case ID:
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
		case 87:
		case 88:
		case 89:
		case LITERAL__Number:
		case LITERAL__String:
		case LITERAL__Int:
		case LITERAL__Meta:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		cfuncnode_AST = currentAST.root;
		returnAST = cfuncnode_AST;
	}
	
	/// <summary>
	/// Parses DefineEventObject ID AS Input|Output, then an optional semicolon, a statement block
	/// and End. The tree is rooted at the DefineEventObject token, with children in order: the ID,
	/// the direction keyword and each block statement.
	/// </summary>
	public void defevt() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST defevt_AST = null;
		antlr.collections.AST evt_AST = null;
		antlr.collections.AST id_AST = null;
		
		evt_AST = (antlr.collections.AST)astFactory.create(LT(1));
		// makeASTRoot makes the keyword the parent, so every later addASTChild in this rule hangs
		// its node beneath it.
		astFactory.makeASTRoot(ref currentAST, evt_AST);
		match(LITERAL__DefineEventObject);
		id_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, id_AST);
		match(ID);
		// AS is required but is not kept in the tree.
		match(LITERAL__AS);
		apiinout();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// A semicolon here is consumed and dropped. The other cases are the tokens that can start
		// the block or end it; checking them now makes a stray token fail at this point.
		switch ( LA(1) )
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
		case LITERAL__SetDataType:
		case LITERAL__SetDataInterval:
		case LITERAL__SetTimeKey:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// The block's statements come back as a sibling chain, so each becomes a direct child of
		// the DefineEventObject root.
		evtdefblock();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// End is required even when the block is empty, and it is not kept in the tree.
		match(LITERAL__End);
		defevt_AST = currentAST.root;
		returnAST = defevt_AST;
	}
	
	/// <summary>
	/// Accepts exactly one of Input or Output and returns it as a single leaf node. The two
	/// branches differ only in which keyword is matched.
	/// </summary>
	public void apiinout() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apiinout_AST = null;
		antlr.collections.AST in_AST = null;
		antlr.collections.AST out_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__Input:
		{
			in_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, in_AST);
			match(LITERAL__Input);
			// apiinout_AST is assigned only inside a matched branch; the default branch throws
			// before returnAST is set.
			apiinout_AST = currentAST.root;
			break;
		}
		case LITERAL__Output:
		{
			out_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, out_AST);
			match(LITERAL__Output);
			apiinout_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = apiinout_AST;
	}
	
	/// <summary>
	/// Parses zero or more definition statements of six kinds: DefFld, DefKeyField,
	/// SetBufferedFlag, SetDataInterval, SetDataType and SetTimeKey. Their trees are collected as a
	/// sibling chain, with no root of its own.
	/// </summary>
	public void evtdefblock() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST evtdefblock_AST = null;
		
		{ // ( ... )*
		// Any token that does not start one of the six statements ends the loop without an error;
		// the caller then checks for End. An empty block leaves returnAST null.
		bool loopDone = false;
		while (!loopDone)
		{
			switch ( LA(1) )
			{
			case LITERAL__DefFld:
			{
				deffld();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{
				// After each statement the next token must be a semicolon, another block statement
				// or End. For example, a GetFld call placed in the block is rejected here instead
				// of quietly ending the loop.
				switch ( LA(1) )
				{
				case SEMI:
				{
					// The semicolon is optional, and it is dropped from the tree when present.
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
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
				{
				switch ( LA(1) )
				{
				case SEMI:
				{
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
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
				{
				switch ( LA(1) )
				{
				case SEMI:
				{
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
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
				{
				switch ( LA(1) )
				{
				case SEMI:
				{
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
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
				{
				switch ( LA(1) )
				{
				case SEMI:
				{
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				break;
			}
			case LITERAL__SetTimeKey:
			{
				// SetTimeKey statements are parsed by setkeyvalue, which also accepts a bare
				// identifier as its argument.
				setkeyvalue();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{
				switch ( LA(1) )
				{
				case SEMI:
				{
					match(SEMI);
					break;
				}
				case LITERAL__End:
				case LITERAL__DefKeyField:
				case LITERAL__DefFld:
				case LITERAL__SetBufferedFlag:
				case LITERAL__SetDataInterval:
				case LITERAL__SetDataType:
				case LITERAL__SetTimeKey:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				break;
			}
			default:
			{
				// Leaving here does not consume the token, so End or anything unexpected is still
				// the next token for defevt.
				loopDone = true;
				break;
			}
			 }
		}
		}  // ( ... )*
		evtdefblock_AST = currentAST.root;
		returnAST = evtdefblock_AST;
	}
	
	/// <summary>
	/// Parses DefFld ( name , type , number ). For DefFld(s, Number, n), the tree is a DefFld root
	/// with children s, Number and n in that order.
	/// </summary>
	public void deffld() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST deffld_AST = null;
		antlr.collections.AST fld_AST = null;
		
		fld_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, fld_AST);
		match(LITERAL__DefFld);
		// Parentheses and commas are matched but kept out of the tree, so a consumer sees only the
		// three arguments as children.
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
		deffld_AST = currentAST.root;
		returnAST = deffld_AST;
	}
	
	/// <summary>
	/// Parses DefKeyField ( string ) into a DefKeyField root with the string subtree as its only
	/// child.
	/// </summary>
	public void defkfld() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST defkfld_AST = null;
		antlr.collections.AST kfld_AST = null;
		
		kfld_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, kfld_AST);
		match(LITERAL__DefKeyField);
		match(LPAREN);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		defkfld_AST = currentAST.root;
		returnAST = defkfld_AST;
	}
	
	/// <summary>
	/// Parses SetBufferedFlag ( number ) into a root with one number child. It is used both inside
	/// the definition block and through evtcallable.
	/// </summary>
	public void setbufflag() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST setbufflag_AST = null;
		antlr.collections.AST buffer_AST = null;
		
		buffer_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, buffer_AST);
		match(LITERAL__SetBufferedFlag);
		match(LPAREN);
		number();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		setbufflag_AST = currentAST.root;
		returnAST = setbufflag_AST;
	}
	
	/// <summary>
	/// Parses SetDataInterval ( number ) in the same shape as setbufflag: a keyword root with a
	/// single number child.
	/// </summary>
	public void setdatainterval() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST setdatainterval_AST = null;
		antlr.collections.AST setinterval_AST = null;
		
		setinterval_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, setinterval_AST);
		match(LITERAL__SetDataInterval);
		match(LPAREN);
		number();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		setdatainterval_AST = currentAST.root;
		returnAST = setdatainterval_AST;
	}
	
	/// <summary>
	/// Parses SetDataType ( kind ), where the kind must be one of the event-type keywords accepted
	/// by apieventtype.
	/// </summary>
	public void setdatatype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST setdatatype_AST = null;
		antlr.collections.AST dtype_AST = null;
		
		dtype_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, dtype_AST);
		match(LITERAL__SetDataType);
		match(LPAREN);
		apieventtype();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		setdatatype_AST = currentAST.root;
		returnAST = setdatatype_AST;
	}
	
	/// <summary>
	/// Parses SetTimeKey ( ID or string ). Either form becomes the only child, so a consumer must
	/// check the child's token type to tell an identifier from a literal.
	/// </summary>
	public void setkeyvalue() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST setkeyvalue_AST = null;
		antlr.collections.AST settimekey_AST = null;
		antlr.collections.AST id_AST = null;
		
		settimekey_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, settimekey_AST);
		match(LITERAL__SetTimeKey);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		setkeyvalue_AST = currentAST.root;
		returnAST = setkeyvalue_AST;
	}
	
	/// <summary>
	/// Accepts exactly one of the Int, Number, String or Meta keywords and returns it as a single
	/// leaf. Any other token fails in the default branch.
	/// </summary>
	public void apitype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apitype_AST = null;
		antlr.collections.AST Int_AST = null;
		antlr.collections.AST Number_AST = null;
		antlr.collections.AST String_AST = null;
		antlr.collections.AST Meta_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__Int:
		{
			Int_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, Int_AST);
			match(LITERAL__Int);
			apitype_AST = currentAST.root;
			break;
		}
		case LITERAL__Number:
		{
			Number_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, Number_AST);
			match(LITERAL__Number);
			apitype_AST = currentAST.root;
			break;
		}
		case LITERAL__String:
		{
			String_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, String_AST);
			match(LITERAL__String);
			apitype_AST = currentAST.root;
			break;
		}
		case LITERAL__Meta:
		{
			Meta_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, Meta_AST);
			match(LITERAL__Meta);
			apitype_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = apitype_AST;
	}
	
	/// <summary>
	/// Getter form: the keyword followed by empty parentheses, returned as a childless root node.
	/// Anything between the parentheses fails at match(RPAREN).
	/// </summary>
	public void getbufflag() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getbufflag_AST = null;
		antlr.collections.AST getbuffer_AST = null;
		
		getbuffer_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, getbuffer_AST);
		match(LITERAL__GetBufferedFlag);
		match(LPAREN);
		match(RPAREN);
		getbufflag_AST = currentAST.root;
		returnAST = getbufflag_AST;
	}
	
	/// <summary>
	/// Accepts one of six event-type keywords as a single leaf. Unlike apidatatype, this set
	/// includes a minute type.
	/// </summary>
	public void apieventtype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apieventtype_AST = null;
		antlr.collections.AST kyear_AST = null;
		antlr.collections.AST kmonth_AST = null;
		antlr.collections.AST kweek_AST = null;
		antlr.collections.AST kday_AST = null;
		antlr.collections.AST kmin_AST = null;
		antlr.collections.AST kother_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__EventYearType:
		{
			kyear_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kyear_AST);
			match(LITERAL__EventYearType);
			apieventtype_AST = currentAST.root;
			break;
		}
		case LITERAL__EventMonthType:
		{
			kmonth_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kmonth_AST);
			match(LITERAL__EventMonthType);
			apieventtype_AST = currentAST.root;
			break;
		}
		case LITERAL__EventWeekType:
		{
			kweek_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kweek_AST);
			match(LITERAL__EventWeekType);
			apieventtype_AST = currentAST.root;
			break;
		}
		case LITERAL__EventDayType:
		{
			kday_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kday_AST);
			match(LITERAL__EventDayType);
			apieventtype_AST = currentAST.root;
			break;
		}
		case LITERAL__EventMinuteType:
		{
			kmin_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kmin_AST);
			match(LITERAL__EventMinuteType);
			apieventtype_AST = currentAST.root;
			break;
		}
		case LITERAL__EventOtherType:
		{
			kother_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kother_AST);
			match(LITERAL__EventOtherType);
			apieventtype_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = apieventtype_AST;
	}
	
	/// <summary>
	/// Same getter shape as getbufflag: GetDataType ( ) becomes a lone keyword node.
	/// </summary>
	public void getdatatype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getdatatype_AST = null;
		antlr.collections.AST gettype_AST = null;
		
		gettype_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, gettype_AST);
		match(LITERAL__GetDataType);
		match(LPAREN);
		match(RPAREN);
		getdatatype_AST = currentAST.root;
		returnAST = getdatatype_AST;
	}
	
	/// <summary>
	/// GetDataInterval ( ) becomes a lone keyword node, with no arguments allowed.
	/// </summary>
	public void getdatainterval() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getdatainterval_AST = null;
		antlr.collections.AST getinterval_AST = null;
		
		getinterval_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, getinterval_AST);
		match(LITERAL__GetDataInterval);
		match(LPAREN);
		match(RPAREN);
		getdatainterval_AST = currentAST.root;
		returnAST = getdatainterval_AST;
	}
	
	/// <summary>
	/// GetTimeKey ( ) becomes a lone keyword node. Its setter counterpart is setkeyvalue.
	/// </summary>
	public void getkeyvalue() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getkeyvalue_AST = null;
		antlr.collections.AST getkey_AST = null;
		
		getkey_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, getkey_AST);
		match(LITERAL__GetTimeKey);
		match(LPAREN);
		match(RPAREN);
		getkeyvalue_AST = currentAST.root;
		returnAST = getkeyvalue_AST;
	}
	
	/// <summary>
	/// Parses CreateEventObject ( string ) into a root with the string subtree as its only child.
	/// </summary>
	public void createevt() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createevt_AST = null;
		antlr.collections.AST evt_AST = null;
		
		evt_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, evt_AST);
		match(LITERAL__CreateEventObject);
		match(LPAREN);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		createevt_AST = currentAST.root;
		returnAST = createevt_AST;
	}
	
	/// <summary>
	/// Parses SetFld ( name , value ). The value may be any simple expression, which becomes the
	/// second child after the name.
	/// </summary>
	public void setfld() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST setfld_AST = null;
		antlr.collections.AST sfld_AST = null;
		
		sfld_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, sfld_AST);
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
		setfld_AST = currentAST.root;
		returnAST = setfld_AST;
	}
	
	/// <summary>
	/// Parses GetFld ( name ) into a root with the name subtree as its only child.
	/// </summary>
	public void getfld() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getfld_AST = null;
		antlr.collections.AST gfld_AST = null;
		
		gfld_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, gfld_AST);
		match(LITERAL__GetFld);
		match(LPAREN);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getfld_AST = currentAST.root;
		returnAST = getfld_AST;
	}
	
	/// <summary>
	/// Chooses one of ten accessor rules from the first token and returns that rule's tree
	/// unchanged. Because it is the only child added to an empty pair, it becomes the root.
	/// </summary>
	public void evtcallable() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST evtcallable_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__SetBufferedFlag:
		{
			setbufflag();
			if (0 == inputState.guessing)
			{
				// The accessor's tree is linked only when not guessing. During a guess,
				// evtcallable_AST stays null.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__GetBufferedFlag:
		{
			getbufflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__SetDataInterval:
		{
			setdatainterval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__GetDataInterval:
		{
			getdatainterval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__SetDataType:
		{
			setdatatype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__GetDataType:
		{
			getdatatype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__SetTimeKey:
		{
			setkeyvalue();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__GetTimeKey:
		{
			getkeyvalue();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__SetFld:
		{
			setfld();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		case LITERAL__GetFld:
		{
			getfld();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			evtcallable_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = evtcallable_AST;
	}
	
	/// <summary>
	/// Parses CreateDynamicData ( name , datatype , ID-or-type-8 ID [ , arg , arg ] ). Each of the
	/// first two arguments and each trailing argument may be preceded by an ID and a type-5 token,
	/// which are consumed and dropped. The children, in order, are the name, the data type, the
	/// ID-or-type-8 token, the second ID, and then the two optional arguments.
	/// </summary>
	public void createdync() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createdync_AST = null;
		antlr.collections.AST dync_AST = null;
		antlr.collections.AST sn_AST = null;
		antlr.collections.AST flag_AST = null;
		antlr.collections.AST s6_AST = null;
		antlr.collections.AST t1_AST = null;
		antlr.collections.AST t2_AST = null;
		
		dync_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, dync_AST);
		match(LITERAL__CreateDynamicData);
		match(LPAREN);
		{
		// An optional prefix may come before the name. A leading ID here is always taken as that
		// prefix, because only a STRING_LITERAL may go straight on to lstring.
		switch ( LA(1) )
		{
		case ID:
		{
			match(ID);
			match(5);
			break;
		}
		case STRING_LITERAL:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		{
		// The same optional prefix may come before the data type. The listed keywords are the five
		// that apidatatype accepts.
		switch ( LA(1) )
		{
		case ID:
		{
			match(ID);
			match(5);
			break;
		}
		case LITERAL__DataYearType:
		case LITERAL__DataMonthType:
		case LITERAL__DataWeekType:
		case LITERAL__DataDayType:
		case LITERAL__DataOtherType:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		apidatatype();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		{
		// The third argument is an ID or a type-8 token, and either is kept as a child. It is
		// followed directly by a second ID, with no comma matched between them.
		switch ( LA(1) )
		{
		case ID:
		{
			sn_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, sn_AST);
			match(ID);
			break;
		}
		case 8:
		{
			flag_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, flag_AST);
			match(8);
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// This second identifier is mandatory in every form of the call and becomes the fourth
		// child.
		s6_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, s6_AST);
		match(ID);
		{
		// The trailing pair is all or nothing: either RPAREN follows at once, or a comma brings
		// exactly two more arguments.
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
			// Two tokens of lookahead decide whether an ID is the optional prefix. An ID followed
			// by a type-5 token is the prefix; an ID or string followed by COMMA is the argument
			// itself, so it is left for the switch below.
			if (((LA(1) == ID) && (LA(2) == 5)))
			{
				match(ID);
				match(5);
			}
			else if (((LA(1) == ID || LA(1) == STRING_LITERAL) && (LA(2) == COMMA))) {
				//nothing to do
			}
			else
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
			}
			{
			// The argument is kept either as an ID leaf or as the lstring subtree.
			switch ( LA(1) )
			{
			case ID:
			{
				t1_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, t1_AST);
				match(ID);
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
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// This comma between the two trailing arguments is required and is not kept in the
			// tree.
			match(COMMA);
			{
			// Same prefix test for the last argument, except that the argument itself must be
			// followed by RPAREN.
			if (((LA(1) == ID) && (LA(2) == 5))&&(true)&&(true))
			{
				match(ID);
				match(5);
			}
			else if (((LA(1) == ID || LA(1) == STRING_LITERAL) && (LA(2) == RPAREN))) {
				//nothing to do
			}
			else
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
			}
			{
			switch ( LA(1) )
			{
			case ID:
			{
				t2_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, t2_AST);
				match(ID);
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
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// The closing parenthesis is matched on both paths and is not kept in the tree.
		match(RPAREN);
		createdync_AST = currentAST.root;
		returnAST = createdync_AST;
	}
	
	/// <summary>
	/// Accepts one of five data-type keywords as a single leaf. createdync relies on this same set
	/// in its lookahead check before calling this rule.
	/// </summary>
	public void apidatatype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apidatatype_AST = null;
		antlr.collections.AST kyear_AST = null;
		antlr.collections.AST kmonth_AST = null;
		antlr.collections.AST kweek_AST = null;
		antlr.collections.AST kday_AST = null;
		antlr.collections.AST kother_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__DataYearType:
		{
			kyear_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kyear_AST);
			match(LITERAL__DataYearType);
			apidatatype_AST = currentAST.root;
			break;
		}
		case LITERAL__DataMonthType:
		{
			kmonth_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kmonth_AST);
			match(LITERAL__DataMonthType);
			apidatatype_AST = currentAST.root;
			break;
		}
		case LITERAL__DataWeekType:
		{
			kweek_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kweek_AST);
			match(LITERAL__DataWeekType);
			apidatatype_AST = currentAST.root;
			break;
		}
		case LITERAL__DataDayType:
		{
			kday_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kday_AST);
			match(LITERAL__DataDayType);
			apidatatype_AST = currentAST.root;
			break;
		}
		case LITERAL__DataOtherType:
		{
			kother_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, kother_AST);
			match(LITERAL__DataOtherType);
			apidatatype_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = apidatatype_AST;
	}
	
	/// <summary>
	/// GetFileType ( ) becomes a lone keyword node, in the same getter shape as the other Get
	/// rules.
	/// </summary>
	public void getfiletype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getfiletype_AST = null;
		antlr.collections.AST gettype_AST = null;
		
		gettype_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, gettype_AST);
		match(LITERAL__GetFileType);
		match(LPAREN);
		match(RPAREN);
		getfiletype_AST = currentAST.root;
		returnAST = getfiletype_AST;
	}
	
	/// <summary>
	/// Parses SaveData ( a , b ), where each argument is independently an ID leaf or an lstring
	/// subtree. The two become children in order, so a mix such as an identifier followed by a
	/// string literal is accepted.
	/// </summary>
	public void savedata() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST savedata_AST = null;
		antlr.collections.AST save_AST = null;
		antlr.collections.AST id_AST = null;
		antlr.collections.AST id2_AST = null;
		
		save_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, save_AST);
		match(LITERAL__SaveData);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// The single comma between the two arguments is required and is dropped from the tree.
		match(COMMA);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id2_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id2_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		savedata_AST = currentAST.root;
		returnAST = savedata_AST;
	}
	
	/// <summary>
	/// Same two-argument shape as savedata, rooted at the InsertDbData keyword.
	/// </summary>
	public void insertDbData() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST insertDbData_AST = null;
		antlr.collections.AST insert_AST = null;
		antlr.collections.AST id_AST = null;
		antlr.collections.AST id2_AST = null;
		
		insert_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, insert_AST);
		match(LITERAL__InsertDbData);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(COMMA);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id2_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id2_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		insertDbData_AST = currentAST.root;
		returnAST = insertDbData_AST;
	}
	
	/// <summary>
	/// Same two-argument shape as savedata and insertDbData, rooted at the UpdateDbData keyword.
	/// </summary>
	public void updateDbData() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST updateDbData_AST = null;
		antlr.collections.AST insert_AST = null;
		antlr.collections.AST id_AST = null;
		antlr.collections.AST id2_AST = null;
		
		insert_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, insert_AST);
		match(LITERAL__UpdateDbData);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(COMMA);
		{
		switch ( LA(1) )
		{
		case ID:
		{
			id2_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, id2_AST);
			match(ID);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		updateDbData_AST = currentAST.root;
		returnAST = updateDbData_AST;
	}
	
}
}
