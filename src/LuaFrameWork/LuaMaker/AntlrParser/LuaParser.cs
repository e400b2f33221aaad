/*
 * Turns the token stream of the extended Lua dialect into an antlr AST, starting from gstart. stat
 * chooses a statement form from LA(1) and LA(2). Where two tokens cannot tell forms apart, a trial
 * parse marks the input, raises inputState.guessing, and rewinds, so assignment, typed declaration
 * and numeric for are tried before the remaining forms. Expressions descend through exp,
 * logicalExpression, relationalExpression, arithmeticExpression, unaryExpression,
 * postfixExpression and primaryExpression, and each operator token becomes the root over what was
 * parsed before it. Imaginary node types such as CHUNK, VARLIST and FUNCBODY wrap most rule
 * results, and apiexp sends each platform API keyword to its own rule with a fixed argument count.
 */
namespace LuaMaker.AntlrParser
{
/// <summary>
/// Recursive-descent parser for the extended Lua dialect. Each rule method leaves the tree it built
/// in returnAST, and its caller attaches that tree as a child.
/// </summary>
public class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Token display names. The position of each entry must equal the token-type constant below, so
	/// entry 1 is EOF and entry 58 is STRING_LITERAL. Inserting or removing an entry shifts every
	/// error message after it.
	/// </summary>
	public static readonly string[] tokenNames_ = new string[] {
		"\"<0>\"",
		"\"EOF\"",
		"\"<2>\"",
		"\"NULL_TREE_LOOKAHEAD\"",
		"\"SEMI\"",
		"\"ASSIGN\"",
		"\"local\"",
		"\"IDENT\"",
		"\"DTSIDENT\"",
		"\"do\"",
		"\"end\"",
		"\"while\"",
		"\"repeat\"",
		"\"until\"",
		"\"if\"",
		"\"then\"",
		"\"for\"",
		"\"in\"",
		"\"function\"",
		"\"require\"",
		"\"LPAREN\"",
		"\"RPAREN\"",
		"\"elseif\"",
		"\"else\"",
		"\"COMMA\"",
		"\"return\"",
		"\"break\"",
		"\"DOT\"",
		"\"COLON\"",
		"\"and\"",
		"\"or\"",
		"\"LT_\"",
		"\"LE\"",
		"\"GT\"",
		"\"GE\"",
		"\"EQUAL\"",
		"\"NE\"",
		"\"PLUS\"",
		"\"MINUS\"",
		"\"STAR\"",
		"\"DIV\"",
		"\"EXP\"",
		"\"MOD\"",
		"\"STR_CONCAT\"",
		"\"not\"",
		"\"TABLE_SIZE\"",
		"\"nil\"",
		"\"false\"",
		"\"true\"",
		"\"HUGE_VAL\"",
		"\"VAR_ARG\"",
		"\"SYSIDENT\"",
		"\"LBRACK\"",
		"\"RBRACK\"",
		"\"LCURLY\"",
		"\"RCURLY\"",
		"\"NUM_LITERAL\"",
		"\"HEX_LITERAL\"",
		"\"STRING_LITERAL\"",
		"\"_GetStrategyConfigDataPath\"",
		"\"_SendToUI\"",
		"\"_GetData\"",
		"\"_RegisterData\"",
		"\"_StartPrice\"",
		"\"_StopPrice\"",
		"\"_DisposeLuaTable\"",
		"\"_RegisterTimerByName\"",
		"\"_UnRegisterData\"",
		"\"_StopTimerByName\"",
		"\"_SendToUIWithCond\"",
		"\"_WriteAplLog\"",
		"\"_LuaDebugger\"",
		"\"_GetStrategyGUID\"",
		"\"_DealInEvent\"",
		"\"_SendToUIScript\"",
		"\"_RegistOutEvent\"",
		"\"_ControlSS\"",
		"\"loadstring\"",
		"\"_Boolean\"",
		"\"_Int\"",
		"\"_Decimal\"",
		"\"_BigInteger\"",
		"\"_String\"",
		"\"_Double\"",
		"\"CHUNK\"",
		"\"FUNC_CALL\"",
		"\"VAR\"",
		"\"FOR\"",
		"\"GENERIC_FOR\"",
		"\"LOCAL_FUNC\"",
		"\"LOCAL_VAR\"",
		"\"VARLIST\"",
		"\"NAMELIST\"",
		"\"EXPLIST\"",
		"\"LEXP\"",
		"\"CALL_APIFUNC\"",
		"\"POSTFIXEXP\"",
		"\"EXP_IN_PAREN\"",
		"\"EXP_IN_BRACK\"",
		"\"SUB_FUNC_CALL\"",
		"\"TABLE_MEMBER\"",
		"\"MATRIX_SIZE\"",
		"\"ARGS\"",
		"\"FUNCBODY\"",
		"\"PARLIST\"",
		"\"TABLE_CONSTRUCTOR\"",
		"\"TABLE_FIELD\"",
		"\"API_ARG\"",
		"\"PARAM_DEF\"",
		"\"API_ASSIGN\"",
		"\"FOREXP\"",
		"\"DTS_FILTER\"",
		"\"DTSITEM\"",
		"\"PRICE_FILTER\"",
		"\"C_FUNC\"",
		"\"SIMPLE_EXP_LIST\"",
		"\"SIMPLE_ARG\"",
		"\"WS\"",
		"\"SL_ML_COMMENT\"",
		"\"ESC\"",
		"\"HEX_DIGIT\"",
		"\"NUM_INT_CONCAT_VA\"",
		"\"EXPONENT\""
	};
	/// <summary>
	/// Token-type constants shared with the lexer. The numbering must match the lexer's, and the
	/// bit sets and the range test in arithmeticExpression depend on these exact values.
	/// </summary>
	public const int EOF = 1;
	public const int NULL_TREE_LOOKAHEAD = 3;
	public const int SEMI = 4;
	public const int ASSIGN = 5;
	/// <summary>
	/// The LITERAL_ prefix marks the constants LuaLexer turns into keywords. The lexer reads the
	/// spelling from tokenNames_ at the same index, so entry 6 must stay "local" for this constant.
	/// </summary>
	public const int LITERAL_local = 6;
	public const int IDENT = 7;
	public const int DTSIDENT = 8;
	public const int LITERAL_do = 9;
	public const int LITERAL_end = 10;
	public const int LITERAL_while = 11;
	public const int LITERAL_repeat = 12;
	public const int LITERAL_until = 13;
	public const int LITERAL_if = 14;
	public const int LITERAL_then = 15;
	public const int LITERAL_for = 16;
	public const int LITERAL_in = 17;
	public const int LITERAL_function = 18;
	public const int LITERAL_require = 19;
	public const int LPAREN = 20;
	public const int RPAREN = 21;
	public const int LITERAL_elseif = 22;
	public const int LITERAL_else = 23;
	public const int COMMA = 24;
	public const int LITERAL_return = 25;
	public const int LITERAL_break = 26;
	public const int DOT = 27;
	public const int COLON = 28;
	public const int LITERAL_and = 29;
	public const int LITERAL_or = 30;
	public const int LT_ = 31;
	public const int LE = 32;
	public const int GT = 33;
	public const int GE = 34;
	public const int EQUAL = 35;
	public const int NE = 36;
	public const int PLUS = 37;
	public const int MINUS = 38;
	public const int STAR = 39;
	public const int DIV = 40;
	public const int EXP = 41;
	public const int MOD = 42;
	public const int STR_CONCAT = 43;
	public const int LITERAL_not = 44;
	public const int TABLE_SIZE = 45;
	public const int LITERAL_nil = 46;
	public const int LITERAL_false = 47;
	public const int LITERAL_true = 48;
	public const int LITERAL_HUGE_VAL = 49;
	public const int VAR_ARG = 50;
	public const int SYSIDENT = 51;
	public const int LBRACK = 52;
	public const int RBRACK = 53;
	public const int LCURLY = 54;
	public const int RCURLY = 55;
	public const int NUM_LITERAL = 56;
	public const int HEX_LITERAL = 57;
	public const int STRING_LITERAL = 58;
	/// <summary>
	/// Types 59 to 77 are the platform API keywords. stat, exp and apiexp all switch on this same
	/// group, so a new API call needs a case in each of them.
	/// </summary>
	public const int LITERAL__GetStrategyConfigDataPath = 59;
	public const int LITERAL__SendToUI = 60;
	public const int LITERAL__GetData = 61;
	public const int LITERAL__RegisterData = 62;
	public const int LITERAL__StartPrice = 63;
	public const int LITERAL__StopPrice = 64;
	public const int LITERAL__DisposeLuaTable = 65;
	public const int LITERAL__RegisterTimerByName = 66;
	public const int LITERAL__UnRegisterData = 67;
	public const int LITERAL__StopTimerByName = 68;
	public const int LITERAL__SendToUIWithCond = 69;
	public const int LITERAL__WriteAplLog = 70;
	public const int LITERAL__LuaDebugger = 71;
	public const int LITERAL__GetStrategyGUID = 72;
	public const int LITERAL__DealInEvent = 73;
	public const int LITERAL__SendToUIScript = 74;
	public const int LITERAL__RegistOutEvent = 75;
	public const int LITERAL__ControlSS = 76;
	public const int LITERAL_loadstring = 77;
	/// <summary>
	/// Types 78 to 83 are the type keywords accepted in front of a typed declaration (see transtype
	/// and apiassign).
	/// </summary>
	public const int LITERAL__Boolean = 78;
	public const int LITERAL__Int = 79;
	public const int LITERAL__Decimal = 80;
	public const int LITERAL__BigInteger = 81;
	public const int LITERAL__String = 82;
	public const int LITERAL__Double = 83;
	/// <summary>
	/// Types 84 and up are imaginary node types. The parser creates them only as tree roots and
	/// never matches them as input.
	/// </summary>
	public const int CHUNK = 84;
	public const int FUNC_CALL = 85;
	public const int VAR = 86;
	public const int FOR = 87;
	public const int GENERIC_FOR = 88;
	public const int LOCAL_FUNC = 89;
	public const int LOCAL_VAR = 90;
	public const int VARLIST = 91;
	public const int NAMELIST = 92;
	public const int EXPLIST = 93;
	public const int LEXP = 94;
	public const int CALL_APIFUNC = 95;
	public const int POSTFIXEXP = 96;
	public const int EXP_IN_PAREN = 97;
	public const int EXP_IN_BRACK = 98;
	public const int SUB_FUNC_CALL = 99;
	public const int TABLE_MEMBER = 100;
	public const int MATRIX_SIZE = 101;
	public const int ARGS = 102;
	public const int FUNCBODY = 103;
	public const int PARLIST = 104;
	public const int TABLE_CONSTRUCTOR = 105;
	public const int TABLE_FIELD = 106;
	public const int API_ARG = 107;
	public const int PARAM_DEF = 108;
	public const int API_ASSIGN = 109;
	public const int FOREXP = 110;
	public const int DTS_FILTER = 111;
	public const int DTSITEM = 112;
	public const int PRICE_FILTER = 113;
	public const int C_FUNC = 114;
	public const int SIMPLE_EXP_LIST = 115;
	public const int SIMPLE_ARG = 116;
	public const int WS = 117;
	public const int SL_ML_COMMENT = 118;
	public const int ESC = 119;
	public const int HEX_DIGIT = 120;
	public const int NUM_INT_CONCAT_VA = 121;
	public const int EXPONENT = 122;

	/// <summary>
	/// Shared by every constructor. It installs the name table for error messages and makes sure an
	/// AST factory exists before any rule runs.
	/// </summary>
	protected void initialize()
	{
		tokenNames = tokenNames_;
		initializeFactory();
	}
	
	
	/// <summary>
	/// k is the lookahead depth. The public constructors fix it at 2, and several decisions below
	/// test LA(2), so a smaller k would make them choose wrongly.
	/// </summary>
	protected LuaParser(antlr.TokenBuffer tokenBuf, int k) : base(tokenBuf,k)
	{
		initialize();
	}
	
	public LuaParser(antlr.TokenBuffer tokenBuf) : this(tokenBuf,2)
	{
	}
	
	protected LuaParser(antlr.TokenStream lexer, int k) : base(lexer,k)
	{
		initialize();
	}
	
	/// <summary>
	/// LuaLexer implements TokenStream, so this is the constructor that takes the lexer directly.
	/// The base class buffers its tokens for LA and LT, with the lookahead depth fixed at 2.
	/// </summary>
	public LuaParser(antlr.TokenStream lexer) : this(lexer,2)
	{
	}
	
	/// <summary>
	/// Joins an existing shared input state, which holds the token buffer and the guessing level,
	/// again with k fixed at 2. It does not chain to the protected constructors, so it calls
	/// initialize itself.
	/// </summary>
	public LuaParser(antlr.ParserSharedInputState state) : base(state,2)
	{
		initialize();
	}
	
	/// <summary>
	/// Entry rule: one chunk, then end of input. Text left over after the last statement makes
	/// match(EOF) throw.
	/// </summary>
	public void gstart() //throws RecognitionException, TokenStreamException
{
		
		// Every rule opens this way: returnAST is cleared and a fresh ASTPair is started, so the
		// rule's tree holds only what the rule matched itself.
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST gstart_AST = null;
		
		// The whole input is one chunk. A token that chunk treats as a block terminator, such as a
		// stray end in "x = 1 end", stops the chunk, and the match on EOF below then throws.
		chunk();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The EOF token becomes a node and is appended as the last child, so consumers of the tree
		// see it after the CHUNK node.
		antlr.collections.AST tmp4_AST = null;
		tmp4_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp4_AST);
		match(antlr.Token.EOF_TYPE);
		gstart_AST = (antlr.collections.AST)currentAST.root;
		returnAST = gstart_AST;
	}
	
	/**lua语法报文部分 */
	public void chunk() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST chunk_AST = null;
		
		{ // ( ... )*
			// Separators are optional, so "a = 1 b = 2" parses as two statements, just as "a = 1;
			// b = 2" does.
			for (;;)
			{
				// tokenSet_0_ holds the tokens that can start a statement. Any other token ends
				// the statement loop, and the laststat switch below then decides whether that is
				// valid.
				if ((tokenSet_0_.member(LA(1))))
				{
					// The statement trees pile up as siblings in currentAST. The CHUNK wrapper at
					// the end of the rule puts them under one root.
					stat();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					// After a statement only a semicolon or a token that may legally follow one is
					// accepted. Anything else throws here rather than being left to the next
					// iteration.
					switch ( LA(1) )
					{
					case SEMI:
					{
						// The semicolon is consumed but no node is made for it, so separators
						// leave no trace in the tree.
						match(SEMI);
						break;
					}
					case EOF:
					case IDENT:
					case DTSIDENT:
					case LITERAL_do:
					case LITERAL_end:
					case LITERAL_while:
					case LITERAL_repeat:
					case LITERAL_until:
					case LITERAL_if:
					case LITERAL_for:
					case LITERAL_function:
					case LITERAL_require:
					case LITERAL_local:
					case SYSIDENT:
					case LITERAL_elseif:
					case LITERAL_else:
					case LITERAL_return:
					case LITERAL_break:
					case LITERAL__GetStrategyConfigDataPath:
					case LITERAL__SendToUI:
					case LITERAL__GetData:
					case LITERAL__RegisterData:
					case LITERAL__StartPrice:
					case LITERAL__StopPrice:
					case LITERAL__DisposeLuaTable:
					case LITERAL__RegisterTimerByName:
					case LITERAL__UnRegisterData:
					case LITERAL__StopTimerByName:
					case LITERAL__SendToUIWithCond:
					case LITERAL__WriteAplLog:
					case LITERAL__LuaDebugger:
					case LITERAL__GetStrategyGUID:
					case LITERAL__DealInEvent:
					case LITERAL__SendToUIScript:
					case LITERAL__RegistOutEvent:
					case LITERAL__ControlSS:
					case LITERAL_loadstring:
					case LITERAL__Boolean:
					case LITERAL__Int:
					case LITERAL__Decimal:
					case LITERAL__BigInteger:
					case LITERAL__String:
					case LITERAL__Double:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
				}
				else
				{
					goto _loop7_breakloop;
				}
				
			}
_loop7_breakloop:			;
		}    // ( ... )*
		{
			// These tokens close a block, so the chunk may end here without a return or break. Any
			// other token at this point is a syntax error.
			switch ( LA(1) )
			{
			// Example: in "while c do x = 1 end" the body's loop stops at end, takes this case,
			// and leaves end for stat to match. EOF is accepted here even inside a body, so a
			// missing end is reported by that later match.
			case EOF:
			case LITERAL_end:
			case LITERAL_until:
			case LITERAL_elseif:
			case LITERAL_else:
			{
				break;
			}
			// return and break are accepted only as the final statement. After them only a
			// semicolon or a block terminator may follow.
			case LITERAL_return:
			case LITERAL_break:
			{
				// laststat is reached only from this switch. In "return 1 x = 2", the name after
				// the return list is neither a semicolon nor a terminator, so the inner switch
				// throws.
				laststat();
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
					case EOF:
					case LITERAL_end:
					case LITERAL_until:
					case LITERAL_elseif:
					case LITERAL_else:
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
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		// Tree construction happens only when guessing is 0. Inside a syntactic predicate nothing
		// is built, and the parse is rewound afterwards.
		if (0 == inputState.guessing)
		{
			chunk_AST = (antlr.collections.AST)currentAST.root;
			// Wraps every statement under a CHUNK root, so an empty chunk still yields one CHUNK
			// node with no children.
			chunk_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(CHUNK,"Lua_Chunk")).add(chunk_AST));
			currentAST.root = chunk_AST;
			// The child cursor is moved to the last sibling so that later addASTChild calls append
			// after the existing statements instead of overwriting them.
			currentAST.child = chunk_AST != null &&(object) chunk_AST.getFirstChild() != null ?
				chunk_AST.getFirstChild() : chunk_AST;
			currentAST.advanceChildToEnd();
		}
		chunk_AST = (antlr.collections.AST)currentAST.root;
		returnAST = chunk_AST;
	}
	
	/**
	 * stat
	 * lua statament
	 */
	public void stat() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stat_AST = null;
		
		switch ( LA(1) )
		{
		// A statement that starts with an API keyword is parsed as a bare API call.
		case LITERAL__GetStrategyConfigDataPath:
		case LITERAL__SendToUI:
		case LITERAL__GetData:
		case LITERAL__RegisterData:
		case LITERAL__StartPrice:
		case LITERAL__StopPrice:
		case LITERAL__DisposeLuaTable:
		case LITERAL__RegisterTimerByName:
		case LITERAL__UnRegisterData:
		case LITERAL__StopTimerByName:
		case LITERAL__SendToUIWithCond:
		case LITERAL__WriteAplLog:
		case LITERAL__LuaDebugger:
		case LITERAL__GetStrategyGUID:
		case LITERAL__DealInEvent:
		case LITERAL__SendToUIScript:
		case LITERAL__RegistOutEvent:
		case LITERAL__ControlSS:
		case LITERAL_loadstring:
		{
			// The API call's own tree, the keyword node with its arguments, is the statement;
			// apistat adds no wrapper.
			apistat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// For do, while, repeat and if, the keyword token becomes the root of the subtree. The end
		// keyword is matched but not kept in the tree.
		case LITERAL_do:
		{
			// do ... end gives do(CHUNK). block returns the CHUNK that chunk built for the body,
			// and end leaves no node.
			antlr.collections.AST tmp25_AST = null;
			tmp25_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp25_AST);
			match(LITERAL_do);
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_end);
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_while:
		{
			antlr.collections.AST tmp27_AST = null;
			tmp27_AST = astFactory.create(LT(1));
			// while becomes the root, so the tree is while(condition, CHUNK). The do keyword
			// between them is matched and dropped.
			astFactory.makeASTRoot(ref currentAST, tmp27_AST);
			match(LITERAL_while);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_do);
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_end);
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// In repeat the condition follows the body, so the children are body first, then
		// condition.
		case LITERAL_repeat:
		{
			antlr.collections.AST tmp28_AST = null;
			tmp28_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp28_AST);
			match(LITERAL_repeat);
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_until);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_if:
		{
			antlr.collections.AST tmp30_AST = null;
			tmp30_AST = astFactory.create(LT(1));
			// if becomes the root. The then keyword is dropped, and the children are the
			// condition, the body CHUNK, each elseif subtree, then an optional else subtree.
			astFactory.makeASTRoot(ref currentAST, tmp30_AST);
			match(LITERAL_if);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_then);
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{ // ( ... )*
				// Zero or more elseif parts are attached as further children of the if node, in
				// source order, before an optional else.
				for (;;)
				{
					if ((LA(1)==LITERAL_elseif))
					{
						elseifthen();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
					}
					else
					{
						goto _loop12_breakloop;
					}
					
				}
_loop12_breakloop:				;
			}    // ( ... )*
			{
				switch ( LA(1) )
				{
				case LITERAL_end:
				{
					break;
				}
				case LITERAL_else:
				{
					// els supplies else(CHUNK) as the last child of the if node.
					els();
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
			// One end closes the if together with all its elseif and else parts. Those rules leave
			// end unmatched, so it is matched here.
			match(LITERAL_end);
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// Named function: children are the dotted or colon name pieces followed by the FUNCBODY
		// node.
		case LITERAL_function:
		{
			antlr.collections.AST tmp34_AST = null;
			tmp34_AST = astFactory.create(LT(1));
			// function becomes the root, and funcname's nodes come back as a sibling chain.
			// "function a.b:c() end" therefore gives function(a, ., b, :, c, FUNCBODY).
			astFactory.makeASTRoot(ref currentAST, tmp34_AST);
			match(LITERAL_function);
			funcname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			funcbody();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			stat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
			// Assignment is tried first. The speculative parse runs varlist1 then '=' with
			// guessing raised, and the token position is rewound afterwards whether it matched or
			// not.
			bool synPredMatched17 = false;
			// tokenSet_1_ limits the predicate to names whose next token could continue a variable
			// list, which avoids running the trial parse for plain calls.
			if (((LA(1) == IDENT) && (tokenSet_1_.member(LA(2)))))
			{
				// mark records the buffer position. With guessing above zero, the rules below make
				// the same matches but skip the steps guarded by guessing == 0.
				int _m17 = mark();
				synPredMatched17 = true;
				inputState.guessing++;
				try {
					{
						// Example: for "a.b = 1", varlist1 consumes a.b and ASSIGN matches, so the
						// flag stays true. For "f(x)", var stops at the parenthesis and
						// match(ASSIGN) throws, clearing the flag in the catch.
						varlist1();
						match(ASSIGN);
					}
				}
				catch (antlr.RecognitionException)
				{
					// A failed trial parse only clears the flag. The exception is not passed on,
					// and the next alternative is tried.
					synPredMatched17 = false;
				}
				// Rewinding on success as well puts the stream back before varlist1, so the real
				// parse below starts from the same name.
				rewind(_m17);
				inputState.guessing--;
			}
			if ( synPredMatched17 )
			{
				// The same varlist1 runs again with guessing back at its previous level, and this
				// time it builds the tree.
				varlist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				antlr.collections.AST tmp37_AST = null;
				tmp37_AST = astFactory.create(LT(1));
				// '=' becomes the root, so an assignment tree is ASSIGN(varlist, explist).
				astFactory.makeASTRoot(ref currentAST, tmp37_AST);
				match(ASSIGN);
				// Targets and values pair only by position, and their counts are not compared, so
				// "a, b = 1" parses into ASSIGN(VARLIST(a, b), EXPLIST(1)).
				explist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				stat_AST = (antlr.collections.AST)currentAST.root;
			}
			else
			{
				// Second trial: an optional local, a type keyword or IDENT or DTSIDENT, then
				// another IDENT. It needs two names in a row, which is what separates a
				// declaration such as "_Int x" from an ordinary assignment or call.
				bool synPredMatched21 = false;
				if (((tokenSet_2_.member(LA(1))) && (tokenSet_3_.member(LA(2)))))
				{
					int _m21 = mark();
					synPredMatched21 = true;
					inputState.guessing++;
					try {
						{
							switch ( LA(1) )
							{
							case LITERAL_local:
							{
								match(LITERAL_local);
								break;
							}
							case IDENT:
							case DTSIDENT:
							case LITERAL__Boolean:
							case LITERAL__Int:
							case LITERAL__Decimal:
							case LITERAL__BigInteger:
							case LITERAL__String:
							case LITERAL__Double:
							{
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							 }
							{
								switch ( LA(1) )
								{
								case LITERAL__Boolean:
								case LITERAL__Int:
								case LITERAL__Decimal:
								case LITERAL__BigInteger:
								case LITERAL__String:
								case LITERAL__Double:
								{
									transtype();
									break;
								}
								case IDENT:
								{
									match(IDENT);
									break;
								}
								case DTSIDENT:
								{
									match(DTSIDENT);
									break;
								}
								default:
								{
									throw new antlr.NoViableAltException(LT(1), getFilename());
								}
								 }
							}
							// The second name is required. "local x" alone fails this predicate
							// and falls through to the local-variable branch below.
							match(IDENT);
						}
					}
					catch (antlr.RecognitionException)
					{
						// Example: in "local x = 1", local and x are matched, then the required
						// second name meets '=' and throws, so the statement moves on to the local
						// branch. "local _Int x = 1" passes and goes to apiassign.
						synPredMatched21 = false;
					}
					rewind(_m21);
					inputState.guessing--;
				}
				if ( synPredMatched21 )
				{
					// apiassign repeats the matches of the trial parse and then builds the
					// API_ASSIGN tree.
					apiassign();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					stat_AST = (antlr.collections.AST)currentAST.root;
				}
				else {
					// The trial parses run in order, and a statement that passes an earlier one
					// never reaches a later one. A name statement that is an assignment is never
					// tried as a declaration.
					bool synPredMatched23 = false;
					// A numeric for is recognised by "for NAME =". Without the '=' the statement
					// is parsed as the generic for.
					if (((LA(1) == LITERAL_for) && (LA(2) == IDENT)))
					{
						int _m23 = mark();
						synPredMatched23 = true;
						inputState.guessing++;
						try {
							{
								match(LITERAL_for);
								match(IDENT);
								match(ASSIGN);
							}
						}
						catch (antlr.RecognitionException)
						{
							synPredMatched23 = false;
						}
						rewind(_m23);
						inputState.guessing--;
					}
					if ( synPredMatched23 )
					{
						// for is matched without a node, so the FOR root comes only from the
						// wrapper made after end.
						match(LITERAL_for);
						// forexp consumes the control variable and its bounds. The for keyword
						// itself is not kept. The FOR wrapper is added after end is matched.
						forexp();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(LITERAL_do);
						block();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(LITERAL_end);
						{
							// Unlike the other wrappers, this one also checks that inputState is
							// not null before rebuilding the tree.
							if ( (null != inputState && 0 == inputState.guessing) )
							{
								stat_AST = (antlr.collections.AST)currentAST.root;
								// Result: FOR(FOREXP, CHUNK). "for i = 1, 10 do end" gives
								// FOR(FOREXP(=(i, 1), 10), CHUNK), with each bound an LEXP tree
								// and the body an empty CHUNK.
								stat_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(FOR,"for..do")).add(stat_AST));
								currentAST.root = stat_AST;
								currentAST.child = stat_AST != null &&(object) stat_AST.getFirstChild() != null ?
									stat_AST.getFirstChild() : stat_AST;
								currentAST.advanceChildToEnd();
							}
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_for) && (LA(2) == IDENT)) {
						match(LITERAL_for);
						namelist();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(LITERAL_in);
						explist1();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(LITERAL_do);
						block();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(LITERAL_end);
						{
							if ( (null != inputState && 0 == inputState.guessing) )
							{
								stat_AST = (antlr.collections.AST)currentAST.root;
								// GENERIC_FOR(NAMELIST, EXPLIST, CHUNK), with for, in, do and end
								// dropped. "for k, v in pairs(t) do end" gives NAMELIST(k, v) as
								// the first child.
								stat_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(GENERIC_FOR,"generic_for")).add(stat_AST));
								currentAST.root = stat_AST;
								currentAST.child = stat_AST != null &&(object) stat_AST.getFirstChild() != null ?
									stat_AST.getFirstChild() : stat_AST;
								currentAST.advanceChildToEnd();
							}
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_local) && (LA(2) == LITERAL_function)) {
						// Both keywords are dropped. LOCAL_FUNC(name, FUNCBODY) is what remains,
						// with the name as a plain IDENT leaf.
						match(LITERAL_local);
						match(LITERAL_function);
						antlr.collections.AST tmp53_AST = null;
						tmp53_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp53_AST);
						match(IDENT);
						funcbody();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						{
							if ( (null != inputState && 0 == inputState.guessing) )
							{
								stat_AST = (antlr.collections.AST)currentAST.root;
								stat_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(LOCAL_FUNC,"local_func")).add(stat_AST));
								currentAST.root = stat_AST;
								currentAST.child = stat_AST != null &&(object) stat_AST.getFirstChild() != null ?
									stat_AST.getFirstChild() : stat_AST;
								currentAST.advanceChildToEnd();
							}
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_local) && (LA(2) == IDENT)) {
						// Reached by "local NAME" when the typed-declaration trial failed. "local
						// a, b = 1, 2" gives LOCAL_VAR(=(NAMELIST(a, b), EXPLIST(...))), and
						// unlike API_ASSIGN the local keyword leaves no node.
						match(LITERAL_local);
						namelist();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						{
							// An initializer is optional. With one, '=' becomes the root under
							// LOCAL_VAR. Without one, LOCAL_VAR holds only the NAMELIST.
							switch ( LA(1) )
							{
							case ASSIGN:
							{
								antlr.collections.AST tmp57_AST = null;
								tmp57_AST = astFactory.create(LT(1));
								astFactory.makeASTRoot(ref currentAST, tmp57_AST);
								match(ASSIGN);
								explist1();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(ref currentAST, returnAST);
								}
								break;
							}
							// These are the tokens that may end a local declaration that has no
							// initializer. Anything else throws.
							case EOF:
							case SEMI:
							case IDENT:
							case DTSIDENT:
							case LITERAL_do:
							case LITERAL_end:
							case LITERAL_while:
							case LITERAL_repeat:
							case LITERAL_until:
							case LITERAL_if:
							case LITERAL_for:
							case LITERAL_function:
							case LITERAL_require:
							case LITERAL_local:
							case SYSIDENT:
							case LITERAL_elseif:
							case LITERAL_else:
							case LITERAL_return:
							case LITERAL_break:
							case LITERAL__GetStrategyConfigDataPath:
							case LITERAL__SendToUI:
							case LITERAL__GetData:
							case LITERAL__RegisterData:
							case LITERAL__StartPrice:
							case LITERAL__StopPrice:
							case LITERAL__DisposeLuaTable:
							case LITERAL__RegisterTimerByName:
							case LITERAL__UnRegisterData:
							case LITERAL__StopTimerByName:
							case LITERAL__SendToUIWithCond:
							case LITERAL__WriteAplLog:
							case LITERAL__LuaDebugger:
							case LITERAL__GetStrategyGUID:
							case LITERAL__DealInEvent:
							case LITERAL__SendToUIScript:
							case LITERAL__RegistOutEvent:
							case LITERAL__ControlSS:
							case LITERAL_loadstring:
							case LITERAL__Boolean:
							case LITERAL__Int:
							case LITERAL__Decimal:
							case LITERAL__BigInteger:
							case LITERAL__String:
							case LITERAL__Double:
							{
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							 }
						}
						{
							if ( (null != inputState && 0 == inputState.guessing) )
							{
								stat_AST = (antlr.collections.AST)currentAST.root;
								stat_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(LOCAL_VAR,"local_var")).add(stat_AST));
								currentAST.root = stat_AST;
								currentAST.child = stat_AST != null &&(object) stat_AST.getFirstChild() != null ?
									stat_AST.getFirstChild() : stat_AST;
								currentAST.advanceChildToEnd();
							}
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if (((LA(1) == IDENT || LA(1) == SYSIDENT) && (tokenSet_4_.member(LA(2))))) {
						// func_call needs at least one suffix or an API call after the name, so a
						// name standing alone cannot form a statement.
						func_call();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_require) && (LA(2) == LPAREN)) {
						antlr.collections.AST tmp61_AST = null;
						tmp61_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp61_AST);
						// require(...) and require "..." give the same tree, require(string leaf),
						// because the parentheses are matched without nodes.
						match(LITERAL_require);
						match(LPAREN);
						lstring();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						match(RPAREN);
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_require) && (LA(2) == STRING_LITERAL)) {
						antlr.collections.AST tmp64_AST = null;
						tmp64_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp64_AST);
						match(LITERAL_require);
						lstring();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						stat_AST = (antlr.collections.AST)currentAST.root;
					}
					else
					{
						// Anything else, such as a statement that starts with a number or a
						// parenthesis, is a syntax error here.
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
				}}break; }
			returnAST = stat_AST;
		}
		
	/// <summary>
	/// Last statement of a block. return may carry an expression list or nothing. break is kept as
	/// a single leaf node.
	/// </summary>
	public void laststat() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST laststat_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL_return:
		{
			antlr.collections.AST tmp65_AST = null;
			tmp65_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp65_AST);
			// return becomes the root. "return a, b" gives return(EXPLIST(LEXP, LEXP)), and a
			// plain "return" is a single leaf.
			match(LITERAL_return);
			{
				switch ( LA(1) )
				{
				// Tokens that can start an expression. When the next token is one of these, the
				// return values are parsed as an EXPLIST child.
				case IDENT:
				case LITERAL_function:
				case LITERAL_require:
				case LPAREN:
				case MINUS:
				case LITERAL_not:
				case TABLE_SIZE:
				case LITERAL_nil:
				case LITERAL_false:
				case LITERAL_true:
				case LITERAL_HUGE_VAL:
				case VAR_ARG:
				case SYSIDENT:
				case LCURLY:
				case NUM_LITERAL:
				case HEX_LITERAL:
				case STRING_LITERAL:
				case LITERAL__GetStrategyConfigDataPath:
				case LITERAL__SendToUI:
				case LITERAL__GetData:
				case LITERAL__RegisterData:
				case LITERAL__StartPrice:
				case LITERAL__StopPrice:
				case LITERAL__DisposeLuaTable:
				case LITERAL__RegisterTimerByName:
				case LITERAL__UnRegisterData:
				case LITERAL__StopTimerByName:
				case LITERAL__SendToUIWithCond:
				case LITERAL__WriteAplLog:
				case LITERAL__LuaDebugger:
				case LITERAL__GetStrategyGUID:
				case LITERAL__DealInEvent:
				case LITERAL__SendToUIScript:
				case LITERAL__RegistOutEvent:
				case LITERAL__ControlSS:
				case LITERAL_loadstring:
				{
					explist1();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				// An empty return is accepted only before a semicolon or a block terminator.
				// "return x" never lands here, because x starts an expression.
				case EOF:
				case SEMI:
				case LITERAL_end:
				case LITERAL_until:
				case LITERAL_elseif:
				case LITERAL_else:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			laststat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_break:
		{
			antlr.collections.AST tmp68_AST = null;
			tmp68_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp68_AST);
			match(LITERAL_break);
			laststat_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = laststat_AST;
	}
	
	/**
	 * block
	 * 	lua block
	 */
	public void block() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST block_AST = null;
		
		// block adds nothing of its own. Its result is the CHUNK node from chunk, which is why
		// every loop, if and function body appears in the tree as a CHUNK child.
		chunk();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		block_AST = (antlr.collections.AST)currentAST.root;
		returnAST = block_AST;
	}
	
	/// <summary>
	/// One or more comma-separated variables under a VARLIST root. Commas are not kept.
	/// </summary>
	public void varlist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST varlist1_AST = null;
		
		// Example: "a, t[i] = 1, 2" gives VARLIST(VAR(a), VAR(t, EXP_IN_BRACK(...))). The comma
		// between the targets is dropped.
		var();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					var();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop32_breakloop;
				}
				
			}
_loop32_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			varlist1_AST = (antlr.collections.AST)currentAST.root;
			varlist1_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(VARLIST,"varlist")).add(varlist1_AST));
			currentAST.root = varlist1_AST;
			currentAST.child = varlist1_AST != null &&(object) varlist1_AST.getFirstChild() != null ?
				varlist1_AST.getFirstChild() : varlist1_AST;
			currentAST.advanceChildToEnd();
		}
		varlist1_AST = (antlr.collections.AST)currentAST.root;
		returnAST = varlist1_AST;
	}
	
	/// <summary>
	/// One or more comma-separated expressions under an EXPLIST root. An empty list is not accepted
	/// here; callers check for it before calling.
	/// </summary>
	public void explist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST explist1_AST = null;
		
		// Items are full exp trees, so an API call or an anonymous function may stand in a list
		// even though it cannot be an operand of an operator.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					exp();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop35_breakloop;
				}
				
			}
_loop35_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			explist1_AST = (antlr.collections.AST)currentAST.root;
			explist1_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(EXPLIST,"explist")).add(explist1_AST));
			currentAST.root = explist1_AST;
			currentAST.child = explist1_AST != null &&(object) explist1_AST.getFirstChild() != null ?
				explist1_AST.getFirstChild() : explist1_AST;
			currentAST.advanceChildToEnd();
		}
		explist1_AST = (antlr.collections.AST)currentAST.root;
		returnAST = explist1_AST;
	}
	
	/**
	 * apistat
	 * api call statament
	 */
	public void apistat() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apistat_AST = null;
		
		apiexp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		apistat_AST = (antlr.collections.AST)currentAST.root;
		returnAST = apistat_AST;
	}
	
	/// <summary>
	/// Exactly one of the six type keywords, kept as a leaf node.
	/// </summary>
	public void transtype() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST transtype_AST = null;
		
		// Only stat's trial parse and apiassign call this rule. The IDENT and DTSIDENT forms of a
		// type are matched in those rules directly, not here.
		switch ( LA(1) )
		{
		case LITERAL__Boolean:
		{
			antlr.collections.AST tmp69_AST = null;
			tmp69_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp69_AST);
			match(LITERAL__Boolean);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__Int:
		{
			antlr.collections.AST tmp70_AST = null;
			tmp70_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp70_AST);
			match(LITERAL__Int);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__Decimal:
		{
			antlr.collections.AST tmp71_AST = null;
			tmp71_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp71_AST);
			match(LITERAL__Decimal);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__BigInteger:
		{
			antlr.collections.AST tmp72_AST = null;
			tmp72_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp72_AST);
			match(LITERAL__BigInteger);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__String:
		{
			antlr.collections.AST tmp73_AST = null;
			tmp73_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp73_AST);
			match(LITERAL__String);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__Double:
		{
			antlr.collections.AST tmp74_AST = null;
			tmp74_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp74_AST);
			match(LITERAL__Double);
			transtype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = transtype_AST;
	}
	
	/// <summary>
	/// Typed declaration: optional local, a type (type keyword, IDENT or DTSIDENT), the declared
	/// name, and an optional '= exp'. The result is wrapped in API_ASSIGN.
	/// </summary>
	public void apiassign() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apiassign_AST = null;
		
		switch ( LA(1) )
		{
		// Unlike the LOCAL_VAR form, the local keyword is kept here as a node, ahead of the type
		// and the name.
		case LITERAL_local:
		{
			antlr.collections.AST tmp75_AST = null;
			tmp75_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp75_AST);
			match(LITERAL_local);
			break;
		}
		case IDENT:
		case DTSIDENT:
		case LITERAL__Boolean:
		case LITERAL__Int:
		case LITERAL__Decimal:
		case LITERAL__BigInteger:
		case LITERAL__String:
		case LITERAL__Double:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		{
			switch ( LA(1) )
			{
			case LITERAL__Boolean:
			case LITERAL__Int:
			case LITERAL__Decimal:
			case LITERAL__BigInteger:
			case LITERAL__String:
			case LITERAL__Double:
			{
				transtype();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case IDENT:
			{
				antlr.collections.AST tmp78_AST = null;
				tmp78_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp78_AST);
				match(IDENT);
				break;
			}
			case DTSIDENT:
			{
				antlr.collections.AST tmp79_AST = null;
				tmp79_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp79_AST);
				match(DTSIDENT);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		antlr.collections.AST tmp80_AST = null;
		tmp80_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp80_AST);
		// The declared name. The type node before it is its sibling, not its parent.
		match(IDENT);
		{
			switch ( LA(1) )
			{
			case ASSIGN:
			{
				antlr.collections.AST tmp81_AST = null;
				tmp81_AST = astFactory.create(LT(1));
				// When an initializer is present, '=' becomes the root, so the type node and the
				// name node become its first children.
				astFactory.makeASTRoot(ref currentAST, tmp81_AST);
				match(ASSIGN);
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			// Tokens that may follow a declaration that has no initializer.
			case EOF:
			case SEMI:
			case IDENT:
			case DTSIDENT:
			case LITERAL_do:
			case LITERAL_end:
			case LITERAL_while:
			case LITERAL_repeat:
			case LITERAL_until:
			case LITERAL_if:
			case LITERAL_for:
			case LITERAL_function:
			case LITERAL_require:
			case LITERAL_local:
			case SYSIDENT:
			case LITERAL_elseif:
			case LITERAL_else:
			case LITERAL_return:
			case LITERAL_break:
			case LITERAL__GetStrategyConfigDataPath:
			case LITERAL__SendToUI:
			case LITERAL__GetData:
			case LITERAL__RegisterData:
			case LITERAL__StartPrice:
			case LITERAL__StopPrice:
			case LITERAL__DisposeLuaTable:
			case LITERAL__RegisterTimerByName:
			case LITERAL__UnRegisterData:
			case LITERAL__StopTimerByName:
			case LITERAL__SendToUIWithCond:
			case LITERAL__WriteAplLog:
			case LITERAL__LuaDebugger:
			case LITERAL__GetStrategyGUID:
			case LITERAL__DealInEvent:
			case LITERAL__SendToUIScript:
			case LITERAL__RegistOutEvent:
			case LITERAL__ControlSS:
			case LITERAL_loadstring:
			case LITERAL__Boolean:
			case LITERAL__Int:
			case LITERAL__Decimal:
			case LITERAL__BigInteger:
			case LITERAL__String:
			case LITERAL__Double:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		{
			if ( (null != inputState && 0 == inputState.guessing) )
			{
				apiassign_AST = (antlr.collections.AST)currentAST.root;
				// Results: "_Int n" gives API_ASSIGN(_Int, n), and "local _Int n = 5" gives
				// API_ASSIGN(=(local, _Int, n, LEXP)).
				apiassign_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(API_ASSIGN,"api_declare")).add(apiassign_AST));
				currentAST.root = apiassign_AST;
				currentAST.child = apiassign_AST != null &&(object) apiassign_AST.getFirstChild() != null ?
					apiassign_AST.getFirstChild() : apiassign_AST;
				currentAST.advanceChildToEnd();
			}
		}
		apiassign_AST = (antlr.collections.AST)currentAST.root;
		returnAST = apiassign_AST;
	}
	
	/// <summary>
	/// Chooses the expression form from its first token. API calls, require and anonymous functions
	/// cannot be operands inside a larger expression, because they do not pass through
	/// logicalExpression.
	/// </summary>
	public void exp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST exp_AST = null;
		
		switch ( LA(1) )
		{
		// Ordinary operands start here. Outside a trial parse, the result of this branch is an
		// LEXP node.
		case IDENT:
		case MINUS:
		case LITERAL_not:
		case TABLE_SIZE:
		case LITERAL_nil:
		case LITERAL_false:
		case LITERAL_true:
		case LITERAL_HUGE_VAL:
		case VAR_ARG:
		case SYSIDENT:
		case LPAREN:
		case LCURLY:
		case NUM_LITERAL:
		case HEX_LITERAL:
		case STRING_LITERAL:
		{
			logicalExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__GetStrategyConfigDataPath:
		case LITERAL__SendToUI:
		case LITERAL__GetData:
		case LITERAL__RegisterData:
		case LITERAL__StartPrice:
		case LITERAL__StopPrice:
		case LITERAL__DisposeLuaTable:
		case LITERAL__RegisterTimerByName:
		case LITERAL__UnRegisterData:
		case LITERAL__StopTimerByName:
		case LITERAL__SendToUIWithCond:
		case LITERAL__WriteAplLog:
		case LITERAL__LuaDebugger:
		case LITERAL__GetStrategyGUID:
		case LITERAL__DealInEvent:
		case LITERAL__SendToUIScript:
		case LITERAL__RegistOutEvent:
		case LITERAL__ControlSS:
		case LITERAL_loadstring:
		{
			// The API keyword node itself is the value, with no LEXP around it, so it can be an
			// argument or an initializer but not the operand of an operator.
			apiexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_require:
		{
			// requireexp takes the same two spellings as the require statement and builds the same
			// require(string) tree.
			requireexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_function:
		{
			// For an anonymous function the function keyword is dropped, and only the FUNCBODY
			// subtree stands for the expression.
			match(LITERAL_function);
			funcbody();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = exp_AST;
	}
	
	/**
	 * elseifthen
	 *	lua statament elseif then
	 */
	public void elseifthen() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST elseifthen_AST = null;
		antlr.collections.AST tmp89_AST = null;
		tmp89_AST = astFactory.create(LT(1));
		// elseif becomes the root over its condition and body, and stat attaches it to the if node
		// as a child. then is dropped.
		astFactory.makeASTRoot(ref currentAST, tmp89_AST);
		match(LITERAL_elseif);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL_then);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		elseifthen_AST = (antlr.collections.AST)currentAST.root;
		returnAST = elseifthen_AST;
	}
	
	/**
	 * els
	 *	lua statament else
	 */
	public void els() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST els_AST = null;
		antlr.collections.AST tmp92_AST = null;
		tmp92_AST = astFactory.create(LT(1));
		// else becomes the root over its body CHUNK, and end is left for stat to match.
		astFactory.makeASTRoot(ref currentAST, tmp92_AST);
		match(LITERAL_else);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		els_AST = (antlr.collections.AST)currentAST.root;
		returnAST = els_AST;
	}
	
	/**
	 * forexp
	 *	lua exp for
	 */
	public void forexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST forexp_AST = null;
		
		// The start value comes first as =(name, exp), built by simpleeqv.
		simpleeqv();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The limit is required, so "for i = 1 do" fails at this comma match.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
			switch ( LA(1) )
			{
			case LITERAL_do:
			{
				break;
			}
			// An optional step becomes the third child. Only do or a comma is accepted after the
			// limit, and do is left for stat to match.
			case COMMA:
			{
				match(COMMA);
				exp();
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
		if (0 == inputState.guessing)
		{
			forexp_AST = (antlr.collections.AST)currentAST.root;
			// Example: "i = 1, n, 2" gives FOREXP(=(i, LEXP), LEXP, LEXP), and without a step
			// FOREXP has two children.
			forexp_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(FOREXP,"for_exp")).add(forexp_AST));
			currentAST.root = forexp_AST;
			currentAST.child = forexp_AST != null &&(object) forexp_AST.getFirstChild() != null ?
				forexp_AST.getFirstChild() : forexp_AST;
			currentAST.advanceChildToEnd();
		}
		forexp_AST = (antlr.collections.AST)currentAST.root;
		returnAST = forexp_AST;
	}
	
	/// <summary>
	/// One or more names under NAMELIST. Only plain IDENT tokens are accepted, and commas are
	/// dropped.
	/// </summary>
	public void namelist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST namelist_AST = null;
		
		antlr.collections.AST tmp93_AST = null;
		tmp93_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp93_AST);
		// Used by local declarations and the generic for. Each comma must be followed by another
		// name, so "local a," fails at the next match.
		match(IDENT);
		{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					antlr.collections.AST tmp95_AST = null;
					tmp95_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp95_AST);
					match(IDENT);
				}
				else
				{
					goto _loop48_breakloop;
				}
				
			}
_loop48_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			namelist_AST = (antlr.collections.AST)currentAST.root;
			namelist_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(NAMELIST,"namelist")).add(namelist_AST));
			currentAST.root = namelist_AST;
			currentAST.child = namelist_AST != null &&(object) namelist_AST.getFirstChild() != null ?
				namelist_AST.getFirstChild() : namelist_AST;
			currentAST.advanceChildToEnd();
		}
		namelist_AST = (antlr.collections.AST)currentAST.root;
		returnAST = namelist_AST;
	}
	
	/// <summary>
	/// Function name: a dotted path with an optional single ":method" at the end. Dots and the
	/// colon are kept as nodes. The next token must be '(' or this throws.
	/// </summary>
	public void funcname() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST funcname_AST = null;
		
		antlr.collections.AST tmp98_AST = null;
		tmp98_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp98_AST);
		match(IDENT);
		{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == DOT))
				{
					antlr.collections.AST tmp99_AST = null;
					tmp99_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp99_AST);
					match(DOT);
					antlr.collections.AST tmp100_AST = null;
					tmp100_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp100_AST);
					match(IDENT);
				}
				else
				{
					goto _loop51_breakloop;
				}
				
			}
_loop51_breakloop:			;
		}    // ( ... )*
		{
			switch ( LA(1) )
			{
			// A parenthesis ends the name without being consumed, because funcbody matches it
			// next.
			case LPAREN:
			{
				break;
			}
			// At most one colon part is taken, and nothing but a parenthesis may follow it, so
			// "a:b.c" fails at funcbody's match.
			case COLON:
			{
				antlr.collections.AST tmp101_AST = null;
				tmp101_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp101_AST);
				match(COLON);
				antlr.collections.AST tmp102_AST = null;
				tmp102_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp102_AST);
				match(IDENT);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		funcname_AST = (antlr.collections.AST)currentAST.root;
		returnAST = funcname_AST;
	}
	
	/**
	 * funcbody
	 *	parameters list and block
	 */
	public void funcbody() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST funcbody_AST = null;
		
		// The parentheses are matched without nodes. PARLIST is added only when there are
		// parameters, so "function() end" gives FUNCBODY(CHUNK).
		match(LPAREN);
		{
			switch ( LA(1) )
			{
			case IDENT:
			case VAR_ARG:
			{
				parlist1();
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
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		match(RPAREN);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Named, local and anonymous functions all reach this match, so end closes each of their
		// bodies here.
		match(LITERAL_end);
		{
			if ( (null != inputState && 0 == inputState.guessing) )
			{
				funcbody_AST = (antlr.collections.AST)currentAST.root;
				funcbody_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(FUNCBODY,"funcbody")).add(funcbody_AST));
				currentAST.root = funcbody_AST;
				currentAST.child = funcbody_AST != null &&(object) funcbody_AST.getFirstChild() != null ?
					funcbody_AST.getFirstChild() : funcbody_AST;
				currentAST.advanceChildToEnd();
			}
		}
		funcbody_AST = (antlr.collections.AST)currentAST.root;
		returnAST = funcbody_AST;
	}
	
	/**
	 * func_call
	 * function call
	 */
	public void func_call() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST func_call_AST = null;
		
		{
			// The leading name becomes the first child of FUNC_CALL or CALL_APIFUNC.
			switch ( LA(1) )
			{
			case IDENT:
			{
				antlr.collections.AST tmp103_AST = null;
				tmp103_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp103_AST);
				match(IDENT);
				break;
			}
			case SYSIDENT:
			{
				antlr.collections.AST tmp104_AST = null;
				tmp104_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp104_AST);
				match(SYSIDENT);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		{
			// What follows the name picks the form: a suffix token starts a FUNC_CALL, an API
			// keyword starts a CALL_APIFUNC, and anything else throws.
			switch ( LA(1) )
			{
			case LPAREN:
			case DOT:
			case COLON:
			case LBRACK:
			case LCURLY:
			case STRING_LITERAL:
			{
				{ // ( ... )+
					// Counts the suffixes. The first unknown token ends the loop only if at least
					// one suffix has been consumed; otherwise it is a syntax error.
					int _cnt58=0;
					for (;;)
					{
						switch ( LA(1) )
						{
						case LPAREN:
						case LCURLY:
						case STRING_LITERAL:
						{
							// Each suffix becomes its own child in source order. "print("x")"
							// gives FUNC_CALL(print, ARGS(EXPLIST(LEXP(...)))).
							args();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
							break;
						}
						case DOT:
						{
							dotident();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
							break;
						}
						case COLON:
						{
							colonident();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
							break;
						}
						case LBRACK:
						{
							expinbrack();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
							break;
						}
						default:
						{
							if (_cnt58 >= 1) { goto _loop58_breakloop; } else { throw new antlr.NoViableAltException(LT(1), getFilename()); }
						}
						 }
						_cnt58++;
					}
_loop58_breakloop:					;
				}    // ( ... )+
				if (0 == inputState.guessing)
				{
					func_call_AST = (antlr.collections.AST)currentAST.root;
					func_call_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(FUNC_CALL,"func_call")).add(func_call_AST));
					currentAST.root = func_call_AST;
					currentAST.child = func_call_AST != null &&(object) func_call_AST.getFirstChild() != null ?
						func_call_AST.getFirstChild() : func_call_AST;
					currentAST.advanceChildToEnd();
				}
				break;
			}
			case LITERAL__GetStrategyConfigDataPath:
			case LITERAL__SendToUI:
			case LITERAL__GetData:
			case LITERAL__RegisterData:
			case LITERAL__StartPrice:
			case LITERAL__StopPrice:
			case LITERAL__DisposeLuaTable:
			case LITERAL__RegisterTimerByName:
			case LITERAL__UnRegisterData:
			case LITERAL__StopTimerByName:
			case LITERAL__SendToUIWithCond:
			case LITERAL__WriteAplLog:
			case LITERAL__LuaDebugger:
			case LITERAL__GetStrategyGUID:
			case LITERAL__DealInEvent:
			case LITERAL__SendToUIScript:
			case LITERAL__RegistOutEvent:
			case LITERAL__ControlSS:
			case LITERAL_loadstring:
			{
				// A name followed directly by an API keyword: the API call is parsed in the place
				// of a suffix, and the pair is wrapped as CALL_APIFUNC(name, API node).
				apiexp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{
					if ( (null != inputState && 0 == inputState.guessing) )
					{
						func_call_AST = (antlr.collections.AST)currentAST.root;
						func_call_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(CALL_APIFUNC,"call_api_function")).add(func_call_AST));
						currentAST.root = func_call_AST;
						currentAST.child = func_call_AST != null &&(object) func_call_AST.getFirstChild() != null ?
							func_call_AST.getFirstChild() : func_call_AST;
						currentAST.advanceChildToEnd();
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
		func_call_AST = (antlr.collections.AST)currentAST.root;
		returnAST = func_call_AST;
	}
	
	/// <summary>
	/// The leaf keeps the token text as LuaLexer produced it, quotes or long brackets included.
	/// </summary>
	public void lstring() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST lstring_AST = null;
		
		antlr.collections.AST tmp106_AST = null;
		tmp106_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp106_AST);
		match(STRING_LITERAL);
		lstring_AST = (antlr.collections.AST)currentAST.root;
		returnAST = lstring_AST;
	}
	
	/// <summary>
	/// "name = exp" with '=' as the root. forexp uses it for the loop variable and its start value.
	/// </summary>
	public void simpleeqv() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST simpleeqv_AST = null;
		
		antlr.collections.AST tmp107_AST = null;
		tmp107_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp107_AST);
		match(IDENT);
		antlr.collections.AST tmp108_AST = null;
		tmp108_AST = astFactory.create(LT(1));
		// Making '=' the root turns the name added just before it into its first child.
		astFactory.makeASTRoot(ref currentAST, tmp108_AST);
		match(ASSIGN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		simpleeqv_AST = (antlr.collections.AST)currentAST.root;
		returnAST = simpleeqv_AST;
	}
	
	/**
	 * var
	 *	variable
	 */
	public void var() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST var_AST = null;
		
		antlr.collections.AST tmp110_AST = null;
		tmp110_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp110_AST);
		// A variable must start with a plain IDENT, so a SYSIDENT or a parenthesised prefix is not
		// accepted as an assignment target.
		match(IDENT);
		{ // ( ... )*
			for (;;)
			{
				// Dot and bracket suffixes repeat in any order. Any other token, such as a colon
				// or a parenthesis, ends the variable.
				switch ( LA(1) )
				{
				case DOT:
				{
					dotident();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case LBRACK:
				{
					expinbrack();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				default:
				{
					goto _loop74_breakloop;
				}
				 }
			}
_loop74_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			var_AST = (antlr.collections.AST)currentAST.root;
			var_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(VAR,"var")).add(var_AST));
			currentAST.root = var_AST;
			currentAST.child = var_AST != null &&(object) var_AST.getFirstChild() != null ?
				var_AST.getFirstChild() : var_AST;
			currentAST.advanceChildToEnd();
		}
		var_AST = (antlr.collections.AST)currentAST.root;
		returnAST = var_AST;
	}
	
	/**
	 * logicalExpression
	 *	lua statament exp
	 */
	public void logicalExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST logicalExpression_AST = null;
		
		relationalExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				// and and or share one level and group left to right, so "a or b and c" gives
				// and(or(a, b), c).
				if ((LA(1) == LITERAL_and || LA(1) == LITERAL_or))
				{
					{
						switch ( LA(1) )
						{
						case LITERAL_and:
						{
							antlr.collections.AST tmp111_AST = null;
							tmp111_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp111_AST);
							match(LITERAL_and);
							break;
						}
						case LITERAL_or:
						{
							antlr.collections.AST tmp112_AST = null;
							tmp112_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp112_AST);
							match(LITERAL_or);
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
					}
					relationalExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop78_breakloop;
				}
				
			}
_loop78_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			logicalExpression_AST = (antlr.collections.AST)currentAST.root;
			// LEXP wraps the whole chain. Relational and arithmetic results inside it get no
			// wrapper of their own.
			logicalExpression_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(LEXP,"lua_expression")).add(logicalExpression_AST));
			currentAST.root = logicalExpression_AST;
			currentAST.child = logicalExpression_AST != null &&(object) logicalExpression_AST.getFirstChild() != null ?
				logicalExpression_AST.getFirstChild() : logicalExpression_AST;
			currentAST.advanceChildToEnd();
		}
		logicalExpression_AST = (antlr.collections.AST)currentAST.root;
		returnAST = logicalExpression_AST;
	}
	
	/// <summary>
	/// Dispatch to the per-API rules. Each rule fixes how many arguments its call takes.
	/// </summary>
	public void apiexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apiexp_AST = null;
		
		// Each branch returns the API rule's tree unchanged: the keyword node as the root and the
		// arguments as its children.
		switch ( LA(1) )
		{
		case LITERAL__GetStrategyConfigDataPath:
		{
			getstrategyconfigdatapath();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__SendToUI:
		{
			sendtoui();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__GetData:
		{
			getdata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__RegisterData:
		{
			registerdata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__StartPrice:
		{
			startprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__StopPrice:
		{
			stopprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__DisposeLuaTable:
		{
			disposeluatable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__RegisterTimerByName:
		{
			registertimerbyname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__UnRegisterData:
		{
			unregisterdata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__StopTimerByName:
		{
			stoptimerbyname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__SendToUIWithCond:
		{
			sendtouiwithcond();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__WriteAplLog:
		{
			writeapllog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__LuaDebugger:
		{
			luadebugger();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__GetStrategyGUID:
		{
			getstrategyguid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__DealInEvent:
		{
			dealinevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__SendToUIScript:
		{
			sendtouiscript();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__RegistOutEvent:
		{
			registoutevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__ControlSS:
		{
			cntrolss();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_loadstring:
		{
			loadstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = apiexp_AST;
	}
	
	/// <summary>
	/// require as an expression. The same two spellings as the statement form are accepted.
	/// </summary>
	public void requireexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST requireexp_AST = null;
		
		// As in the statement form, LA(2) must be a parenthesis or a string, or the else branch
		// throws.
		if ((LA(1) == LITERAL_require) && (LA(2) == LPAREN))
		{
			antlr.collections.AST tmp117_AST = null;
			tmp117_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp117_AST);
			match(LITERAL_require);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			requireexp_AST = (antlr.collections.AST)currentAST.root;
		}
		else if ((LA(1) == LITERAL_require) && (LA(2) == STRING_LITERAL)) {
			antlr.collections.AST tmp120_AST = null;
			tmp120_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp120_AST);
			match(LITERAL_require);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			requireexp_AST = (antlr.collections.AST)currentAST.root;
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		returnAST = requireexp_AST;
	}
	
	/**
	 * relationalExpression
	 *	lua where expression
	 */
	public void relationalExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST relationalExpression_AST = null;
		
		// At most one comparison is taken. "a < b < c" consumes "a < b" and leaves the second '<'
		// to the caller, which then fails to match it.
		arithmeticExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
			switch ( LA(1) )
			{
			// These tokens end an operand that has no comparison. Any token not listed here and
			// not a comparison operator throws.
			case EOF:
			case SEMI:
			case LITERAL_local:
			case IDENT:
			case DTSIDENT:
			case LITERAL_do:
			case LITERAL_end:
			case LITERAL_while:
			case LITERAL_repeat:
			case LITERAL_until:
			case LITERAL_if:
			case LITERAL_then:
			case LITERAL_for:
			case LITERAL_function:
			case LITERAL_require:
			case RPAREN:
			case LITERAL_elseif:
			case LITERAL_else:
			case COMMA:
			case LITERAL_return:
			case LITERAL_break:
			case LITERAL_and:
			case LITERAL_or:
			case RBRACK:
			case RCURLY:
			case SYSIDENT:
			case LITERAL__GetStrategyConfigDataPath:
			case LITERAL__SendToUI:
			case LITERAL__GetData:
			case LITERAL__RegisterData:
			case LITERAL__StartPrice:
			case LITERAL__StopPrice:
			case LITERAL__DisposeLuaTable:
			case LITERAL__RegisterTimerByName:
			case LITERAL__UnRegisterData:
			case LITERAL__StopTimerByName:
			case LITERAL__SendToUIWithCond:
			case LITERAL__WriteAplLog:
			case LITERAL__LuaDebugger:
			case LITERAL__GetStrategyGUID:
			case LITERAL__DealInEvent:
			case LITERAL__SendToUIScript:
			case LITERAL__RegistOutEvent:
			case LITERAL__ControlSS:
			case LITERAL_loadstring:
			case LITERAL__Boolean:
			case LITERAL__Int:
			case LITERAL__Decimal:
			case LITERAL__BigInteger:
			case LITERAL__String:
			case LITERAL__Double:
			{
				relationalExpression_AST = (antlr.collections.AST)currentAST.root;
				break;
			}
			case LT_:
			case LE:
			case GT:
			case GE:
			case EQUAL:
			case NE:
			{
				{
					switch ( LA(1) )
					{
					case LT_:
					{
						antlr.collections.AST tmp123_AST = null;
						tmp123_AST = astFactory.create(LT(1));
						// The comparison token becomes the root over the left operand, giving
						// LT_(left, right), and the right side is attached below.
						astFactory.makeASTRoot(ref currentAST, tmp123_AST);
						match(LT_);
						break;
					}
					case LE:
					{
						antlr.collections.AST tmp124_AST = null;
						tmp124_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp124_AST);
						match(LE);
						break;
					}
					case GT:
					{
						antlr.collections.AST tmp125_AST = null;
						tmp125_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp125_AST);
						match(GT);
						break;
					}
					case GE:
					{
						antlr.collections.AST tmp126_AST = null;
						tmp126_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp126_AST);
						match(GE);
						break;
					}
					case EQUAL:
					{
						antlr.collections.AST tmp127_AST = null;
						tmp127_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp127_AST);
						match(EQUAL);
						break;
					}
					case NE:
					{
						antlr.collections.AST tmp128_AST = null;
						tmp128_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(ref currentAST, tmp128_AST);
						match(NE);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
				}
				arithmeticExpression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				relationalExpression_AST = (antlr.collections.AST)currentAST.root;
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		returnAST = relationalExpression_AST;
	}
	
	/**
	 * arithmeticExpression
	 *	lua arithmeticExpression
	 */
	public void arithmeticExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST arithmeticExpression_AST = null;
		
		// All seven binary operators share one level and group left to right, with no precedence
		// between them. "1 + 2 * 3" gives STAR(PLUS(1, 2), 3), and "2 ^ 3 ^ 2" gives EXP(EXP(2,
		// 3), 2).
		unaryExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				// The range test relies on the constants PLUS through STR_CONCAT (37 to 43) being
				// contiguous. Renumbering them would change which tokens count as operators.
				if (((LA(1) >= PLUS && LA(1) <= STR_CONCAT)))
				{
					{
						switch ( LA(1) )
						{
						case PLUS:
						{
							antlr.collections.AST tmp129_AST = null;
							tmp129_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp129_AST);
							match(PLUS);
							break;
						}
						case MINUS:
						{
							antlr.collections.AST tmp130_AST = null;
							tmp130_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp130_AST);
							match(MINUS);
							break;
						}
						case STAR:
						{
							antlr.collections.AST tmp131_AST = null;
							tmp131_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp131_AST);
							match(STAR);
							break;
						}
						case DIV:
						{
							antlr.collections.AST tmp132_AST = null;
							tmp132_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp132_AST);
							match(DIV);
							break;
						}
						case EXP:
						{
							antlr.collections.AST tmp133_AST = null;
							tmp133_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp133_AST);
							match(EXP);
							break;
						}
						case MOD:
						{
							antlr.collections.AST tmp134_AST = null;
							tmp134_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp134_AST);
							match(MOD);
							break;
						}
						case STR_CONCAT:
						{
							antlr.collections.AST tmp135_AST = null;
							tmp135_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp135_AST);
							match(STR_CONCAT);
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
					}
					// Each right operand is a unaryExpression, so "a - -b" parses as MINUS(a,
					// MINUS(b)).
					unaryExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop98_breakloop;
				}
				
			}
_loop98_breakloop:			;
		}    // ( ... )*
		arithmeticExpression_AST = (antlr.collections.AST)currentAST.root;
		returnAST = arithmeticExpression_AST;
	}
	
	/// <summary>
	/// Prefix operators recurse, so "- - x" nests as MINUS(MINUS(x)).
	/// </summary>
	public void unaryExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST unaryExpression_AST = null;
		
		switch ( LA(1) )
		{
		case MINUS:
		case LITERAL_not:
		case TABLE_SIZE:
		{
			{
				switch ( LA(1) )
				{
				case MINUS:
				{
					antlr.collections.AST tmp140_AST = null;
					tmp140_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp140_AST);
					match(MINUS);
					break;
				}
				case LITERAL_not:
				{
					antlr.collections.AST tmp141_AST = null;
					tmp141_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp141_AST);
					match(LITERAL_not);
					break;
				}
				case TABLE_SIZE:
				{
					antlr.collections.AST tmp142_AST = null;
					tmp142_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp142_AST);
					match(TABLE_SIZE);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			// The operand is another unaryExpression, so a prefix binds tighter than any binary
			// operator. "-x ^ 2" gives EXP(MINUS(x), 2), and "not a == b" gives EQUAL(not(a), b).
			unaryExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			unaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case IDENT:
		case LITERAL_nil:
		case LITERAL_false:
		case LITERAL_true:
		case LITERAL_HUGE_VAL:
		case VAR_ARG:
		case SYSIDENT:
		case LPAREN:
		case LCURLY:
		case NUM_LITERAL:
		case HEX_LITERAL:
		case STRING_LITERAL:
		{
			// Every operand without a prefix operator goes through postfixExpression, so even a
			// literal 2 comes back as POSTFIXEXP(2).
			postfixExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			unaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = unaryExpression_AST;
	}
	
	/// <summary>
	/// Primary value followed by any number of .name, [exp] or :name suffixes. The whole chain is
	/// wrapped in POSTFIXEXP.
	/// </summary>
	public void postfixExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST postfixExpression_AST = null;
		
		primaryExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				switch ( LA(1) )
				{
				case DOT:
				{
					dotident();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case LBRACK:
				{
					// Index suffixes stack as siblings after the primary, so "t[1][2]" gives
					// POSTFIXEXP(t, EXP_IN_BRACK, EXP_IN_BRACK).
					expinbrack();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					{
						switch ( LA(1) )
						{
						// After an index in brackets, a parenthesised parameter list is also
						// accepted, and any names in it are kept as a PARLIST child.
						case LPAREN:
						{
							// The parentheses are dropped. "t[k](a, b)" adds PARLIST(a, b) after
							// EXP_IN_BRACK, and "t[k]()" adds nothing.
							match(LPAREN);
							{
								switch ( LA(1) )
								{
								case VAR_ARG:
								case IDENT:
								{
									parlist1();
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
									throw new antlr.NoViableAltException(LT(1), getFilename());
								}
								 }
							}
							match(RPAREN);
							break;
						}
						// Tokens that may follow an index with no parentheses after it. Any other
						// token throws here rather than ending the loop.
						case MINUS:
						case STAR:
						case COMMA:
						case NE:
						case DOT:
						case COLON:
						case EOF:
						case SEMI:
						case IDENT:
						case DTSIDENT:
						case LITERAL_do:
						case LITERAL_end:
						case LITERAL_while:
						case LITERAL_repeat:
						case LITERAL_until:
						case LITERAL_if:
						case LITERAL_then:
						case LITERAL_for:
						case LITERAL_function:
						case LITERAL_require:
						case RPAREN:
						case LITERAL_local:
						case LT_:
						case LE:
						case GT:
						case GE:
						case EQUAL:
						case PLUS:
						case DIV:
						case EXP:
						case MOD:
						case STR_CONCAT:
						case LBRACK:
						case RBRACK:
						case SYSIDENT:
						case LITERAL_elseif:
						case LITERAL_else:
						case LITERAL_return:
						case LITERAL_break:
						case LITERAL_and:
						case LITERAL_or:
						case RCURLY:
						case LITERAL__GetStrategyConfigDataPath:
						case LITERAL__SendToUI:
						case LITERAL__GetData:
						case LITERAL__RegisterData:
						case LITERAL__StartPrice:
						case LITERAL__StopPrice:
						case LITERAL__DisposeLuaTable:
						case LITERAL__RegisterTimerByName:
						case LITERAL__UnRegisterData:
						case LITERAL__StopTimerByName:
						case LITERAL__SendToUIWithCond:
						case LITERAL__WriteAplLog:
						case LITERAL__LuaDebugger:
						case LITERAL__GetStrategyGUID:
						case LITERAL__DealInEvent:
						case LITERAL__SendToUIScript:
						case LITERAL__RegistOutEvent:
						case LITERAL__ControlSS:
						case LITERAL_loadstring:
						case LITERAL__Boolean:
						case LITERAL__Int:
						case LITERAL__Decimal:
						case LITERAL__BigInteger:
						case LITERAL__String:
						case LITERAL__Double:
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
				case COLON:
				{
					// colonident decides between a method call and a bare ":name" and returns the
					// wrapped node.
					colonident();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				default:
				{
					// Any other token ends the chain. A parenthesis right after a name has already
					// been taken by primaryExpression as a call.
					goto _loop104_breakloop;
				}
				 }
			}
_loop104_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			postfixExpression_AST = (antlr.collections.AST)currentAST.root;
			postfixExpression_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(POSTFIXEXP,"postfixexpression")).add(postfixExpression_AST));
			currentAST.root = postfixExpression_AST;
			currentAST.child = postfixExpression_AST != null &&(object) postfixExpression_AST.getFirstChild() != null ?
				postfixExpression_AST.getFirstChild() : postfixExpression_AST;
			currentAST.advanceChildToEnd();
		}
		postfixExpression_AST = (antlr.collections.AST)currentAST.root;
		returnAST = postfixExpression_AST;
	}
	
	/// <summary>
	/// Literals, table constructors, names and parenthesised expressions. A name followed directly
	/// by arguments becomes FUNC_CALL here; later suffixes are handled by postfixExpression.
	/// </summary>
	public void primaryExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST primaryExpression_AST = null;
		
		switch ( LA(1) )
		{
		// nil, false, true and HUGE_VAL stay single keyword leaves with no wrapper.
		case LITERAL_nil:
		{
			antlr.collections.AST tmp156_AST = null;
			tmp156_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp156_AST);
			match(LITERAL_nil);
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_false:
		{
			antlr.collections.AST tmp157_AST = null;
			tmp157_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp157_AST);
			match(LITERAL_false);
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_true:
		{
			antlr.collections.AST tmp158_AST = null;
			tmp158_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp158_AST);
			match(LITERAL_true);
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_HUGE_VAL:
		{
			antlr.collections.AST tmp159_AST = null;
			tmp159_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp159_AST);
			match(LITERAL_HUGE_VAL);
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case NUM_LITERAL:
		case HEX_LITERAL:
		{
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case VAR_ARG:
		{
			antlr.collections.AST tmp161_AST = null;
			tmp161_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp161_AST);
			match(VAR_ARG);
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LCURLY:
		{
			tableconstructor();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case IDENT:
		case SYSIDENT:
		{
			// IDENT and SYSIDENT take the same path. Only the leaf's token type differs.
			switch ( LA(1) )
			{
			case IDENT:
			{
				antlr.collections.AST tmp162_AST = null;
				tmp162_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp162_AST);
				match(IDENT);
				break;
			}
			case SYSIDENT:
			{
				antlr.collections.AST tmp163_AST = null;
				tmp163_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp163_AST);
				match(SYSIDENT);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			{
				switch ( LA(1) )
				{
				case LPAREN:
				case LCURLY:
				case STRING_LITERAL:
				{
					// Example: "f(1)" gives FUNC_CALL(f, ARGS(EXPLIST(...))). The name is the
					// first child because it was added before the wrapper was made.
					args();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					if (0 == inputState.guessing)
					{
						primaryExpression_AST = (antlr.collections.AST)currentAST.root;
						primaryExpression_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(FUNC_CALL,"func_call")).add(primaryExpression_AST));
						currentAST.root = primaryExpression_AST;
						currentAST.child = primaryExpression_AST != null &&(object) primaryExpression_AST.getFirstChild() != null ?
							primaryExpression_AST.getFirstChild() : primaryExpression_AST;
						currentAST.advanceChildToEnd();
					}
					primaryExpression_AST = (antlr.collections.AST)currentAST.root;
					break;
				}
				// A name with no arguments stays a bare leaf, so "x" is just the IDENT node inside
				// the POSTFIXEXP built by the caller.
				case EOF:
				case SEMI:
				case MINUS:
				case IDENT:
				case DTSIDENT:
				case LITERAL_do:
				case LITERAL_end:
				case LITERAL_while:
				case LITERAL_repeat:
				case LITERAL_until:
				case LITERAL_if:
				case LITERAL_then:
				case LITERAL_for:
				case LITERAL_function:
				case LITERAL_require:
				case RPAREN:
				case LITERAL_local:
				case DOT:
				case COLON:
				case LT_:
				case LE:
				case GT:
				case GE:
				case EQUAL:
				case NE:
				case PLUS:
				case STAR:
				case DIV:
				case EXP:
				case MOD:
				case STR_CONCAT:
				case LBRACK:
				case SYSIDENT:
				case LITERAL_elseif:
				case LITERAL_else:
				case COMMA:
				case LITERAL_return:
				case LITERAL_break:
				case LITERAL_and:
				case LITERAL_or:
				case RBRACK:
				case RCURLY:
				case LITERAL__GetStrategyConfigDataPath:
				case LITERAL__SendToUI:
				case LITERAL__GetData:
				case LITERAL__RegisterData:
				case LITERAL__StartPrice:
				case LITERAL__StopPrice:
				case LITERAL__DisposeLuaTable:
				case LITERAL__RegisterTimerByName:
				case LITERAL__UnRegisterData:
				case LITERAL__StopTimerByName:
				case LITERAL__SendToUIWithCond:
				case LITERAL__WriteAplLog:
				case LITERAL__LuaDebugger:
				case LITERAL__GetStrategyGUID:
				case LITERAL__DealInEvent:
				case LITERAL__SendToUIScript:
				case LITERAL__RegistOutEvent:
				case LITERAL__ControlSS:
				case LITERAL_loadstring:
				case LITERAL__Boolean:
				case LITERAL__Int:
				case LITERAL__Decimal:
				case LITERAL__BigInteger:
				case LITERAL__String:
				case LITERAL__Double:
				{
					primaryExpression_AST = (antlr.collections.AST)currentAST.root;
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
		// Both parentheses are kept as child nodes under EXP_IN_PAREN. Only a logicalExpression is
		// allowed inside, so an API call cannot be parenthesised.
		case LPAREN:
		{
			antlr.collections.AST tmp166_AST = null;
			tmp166_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp166_AST);
			match(LPAREN);
			logicalExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			antlr.collections.AST tmp167_AST = null;
			tmp167_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp167_AST);
			match(RPAREN);
			if (0 == inputState.guessing)
			{
				primaryExpression_AST = (antlr.collections.AST)currentAST.root;
				primaryExpression_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(EXP_IN_PAREN,"(exp)")).add(primaryExpression_AST));
				currentAST.root = primaryExpression_AST;
				currentAST.child = primaryExpression_AST != null &&(object) primaryExpression_AST.getFirstChild() != null ?
					primaryExpression_AST.getFirstChild() : primaryExpression_AST;
				currentAST.advanceChildToEnd();
			}
			primaryExpression_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = primaryExpression_AST;
	}
	
	/// <summary>
	/// ".name" suffix. With an argument list it becomes SUB_FUNC_CALL, and without one it becomes
	/// TABLE_MEMBER.
	/// </summary>
	public void dotident() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dotident_AST = null;
		bool lisfunc = false;
		
		// The dot is dropped. Only the member name is kept as a node.
		match(DOT);
		antlr.collections.AST tmp168_AST = null;
		tmp168_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp168_AST);
		match(IDENT);
		{
			// tokenSet_5_ checks that the token after '(' can start an argument list or close it.
			// tokenSet_6_ and tokenSet_7_ give the tokens that may follow a member access that is
			// not a call.
			if ((LA(1) == LPAREN) && (tokenSet_5_.member(LA(2))))
			{
				// Only a parenthesised list counts as a call here. A table or string argument
				// after the name does not take this branch.
				simpleargs();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				if (0 == inputState.guessing)
				{
					// The flag is set only when not guessing, so a trial parse always takes the
					// TABLE_MEMBER path. That is harmless, because no tree is built during a trial
					// parse.
					lisfunc = true;
				}
			}
			else if ((tokenSet_6_.member(LA(1))) && (tokenSet_7_.member(LA(2)))) {
			}
			else
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
		}
		if (0 == inputState.guessing)
		{
			dotident_AST = (antlr.collections.AST)currentAST.root;
			if(lisfunc)
			{
			// Results: "t.f(1)" gives SUB_FUNC_CALL(f, SIMPLE_ARG(...)), and "t.x" gives
			// TABLE_MEMBER(x).
			dotident_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(SUB_FUNC_CALL,".func_call")).add(dotident_AST));
			}
			else
			{
			dotident_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(TABLE_MEMBER,"table_member")).add(dotident_AST));
			}
			currentAST.root = dotident_AST;
			currentAST.child = dotident_AST != null &&(object) dotident_AST.getFirstChild() != null ?
				dotident_AST.getFirstChild() : dotident_AST;
			currentAST.advanceChildToEnd();
		}
		dotident_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dotident_AST;
	}
	
	/**
	 * expinbrack
	 *	lua statament exp in bracket
	 */
	public void expinbrack() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST expinbrack_AST = null;
		
		// The brackets are dropped, so EXP_IN_BRACK holds only the single index expression.
		match(LBRACK);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RBRACK);
		{
			if ( (null != inputState && 0 == inputState.guessing) )
			{
				expinbrack_AST = (antlr.collections.AST)currentAST.root;
				expinbrack_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(EXP_IN_BRACK,"[exp]")).add(expinbrack_AST));
				currentAST.root = expinbrack_AST;
				currentAST.child = expinbrack_AST != null &&(object) expinbrack_AST.getFirstChild() != null ?
					expinbrack_AST.getFirstChild() : expinbrack_AST;
				currentAST.advanceChildToEnd();
			}
		}
		expinbrack_AST = (antlr.collections.AST)currentAST.root;
		returnAST = expinbrack_AST;
	}
	
	/**
	 * parlist1
	 *	parameters list
	 */
	public void parlist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST parlist1_AST = null;
		
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp174_AST = null;
			tmp174_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp174_AST);
			// Example: "(a, b, ...)" gives PARLIST(a, b, ...). The commas are matched without
			// nodes.
			match(IDENT);
			{ // ( ... )*
				for (;;)
				{
					if ((LA(1) == COMMA))
					{
						match(COMMA);
						// A name counts as a plain parameter only when a closing parenthesis or
						// another comma comes after it.
						if ((LA(1) == IDENT) && (LA(2) == RPAREN || LA(2) == COMMA))
						{
							antlr.collections.AST tmp176_AST = null;
							tmp176_AST = astFactory.create(LT(1));
							astFactory.addASTChild(ref currentAST, tmp176_AST);
							match(IDENT);
						}
						else if ((LA(1) == VAR_ARG) && (LA(2) == RPAREN || LA(2) == COMMA))
						{
							antlr.collections.AST tmp178_AST = null;
							tmp178_AST = astFactory.create(LT(1));
							astFactory.addASTChild(ref currentAST, tmp178_AST);
							match(VAR_ARG);
						}
						else if ((tokenSet_8_.member(LA(1))) && (tokenSet_9_.member(LA(2))))
						{
							// A later item that is not a plain name or "..." is parsed as a
							// primary expression and kept in PARLIST as that subtree.
							primaryExpression();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
						}
						else
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
					}
					else
					{
						goto _loop70_breakloop;
					}
					
				}
_loop70_breakloop:				;
			}    // ( ... )*
			break;
		}
		// A leading "..." takes no loop, so in "(..., x)" the caller's match on the closing
		// parenthesis meets the comma and throws.
		case VAR_ARG:
		{
			antlr.collections.AST tmp180_AST = null;
			tmp180_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp180_AST);
			match(VAR_ARG);
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		if (0 == inputState.guessing)
		{
			parlist1_AST = (antlr.collections.AST)currentAST.root;
			parlist1_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(PARLIST,"paramlist")).add(parlist1_AST));
			currentAST.root = parlist1_AST;
			currentAST.child = parlist1_AST != null &&(object) parlist1_AST.getFirstChild() != null ?
				parlist1_AST.getFirstChild() : parlist1_AST;
			currentAST.advanceChildToEnd();
		}
		parlist1_AST = (antlr.collections.AST)currentAST.root;
		returnAST = parlist1_AST;
	}
	
	/// <summary>
	/// ":name" suffix. It becomes SUB_FUNC_CALL when followed by an argument list and MATRIX_SIZE
	/// otherwise.
	/// </summary>
	public void colonident() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST colonident_AST = null;
		bool lisfunc=false;
		
		// The colon is dropped, so only the name is left under MATRIX_SIZE or SUB_FUNC_CALL.
		match(COLON);
		antlr.collections.AST tmp181_AST = null;
		tmp181_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp181_AST);
		match(IDENT);
		{
			if ((LA(1) == LPAREN) && (tokenSet_5_.member(LA(2))))
			{
				simpleargs();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				if (0 == inputState.guessing)
				{
					lisfunc = true;
				}
			}
			else if ((tokenSet_10_.member(LA(1))) && (tokenSet_7_.member(LA(2)))) {
			}
			else
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
		}
		if (0 == inputState.guessing)
		{
			colonident_AST = (antlr.collections.AST)currentAST.root;
			if(lisfunc)
			{
			colonident_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(SUB_FUNC_CALL,".func_call")).add(colonident_AST));
			}
			else
			{
			colonident_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(MATRIX_SIZE,"matrix_size")).add(colonident_AST));
			}
			currentAST.root = colonident_AST;
			currentAST.child = colonident_AST != null &&(object) colonident_AST.getFirstChild() != null ?
				colonident_AST.getFirstChild() : colonident_AST;
			currentAST.advanceChildToEnd();
		}
		colonident_AST = (antlr.collections.AST)currentAST.root;
		returnAST = colonident_AST;
	}
	
	/// <summary>
	/// Decimal and hexadecimal literals stay leaves of their own token type, and the text is not
	/// converted to a value here.
	/// </summary>
	public void number() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST number_AST = null;
		
		switch ( LA(1) )
		{
		case NUM_LITERAL:
		{
			antlr.collections.AST tmp182_AST = null;
			tmp182_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp182_AST);
			match(NUM_LITERAL);
			number_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case HEX_LITERAL:
		{
			antlr.collections.AST tmp183_AST = null;
			tmp183_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp183_AST);
			match(HEX_LITERAL);
			number_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = number_AST;
	}
	
	/**
	 *	tableconstructor
	 *	Left curly braces and contents.
	 */
	public void tableconstructor() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST tableconstructor_AST = null;
		
		// The braces are dropped. "{}" gives TABLE_CONSTRUCTOR with no children. Otherwise the
		// TABLE_FIELD nodes from fieldlist become its children.
		match(LCURLY);
		{
			switch ( LA(1) )
			{
			case IDENT:
			case LITERAL_function:
			case LITERAL_require:
			case MINUS:
			case LITERAL_not:
			case LBRACK:
			case TABLE_SIZE:
			case LITERAL_nil:
			case LITERAL_false:
			case LITERAL_true:
			case LITERAL_HUGE_VAL:
			case VAR_ARG:
			case SYSIDENT:
			case LPAREN:
			case LCURLY:
			case NUM_LITERAL:
			case HEX_LITERAL:
			case STRING_LITERAL:
			case LITERAL__GetStrategyConfigDataPath:
			case LITERAL__SendToUI:
			case LITERAL__GetData:
			case LITERAL__RegisterData:
			case LITERAL__StartPrice:
			case LITERAL__StopPrice:
			case LITERAL__DisposeLuaTable:
			case LITERAL__RegisterTimerByName:
			case LITERAL__UnRegisterData:
			case LITERAL__StopTimerByName:
			case LITERAL__SendToUIWithCond:
			case LITERAL__WriteAplLog:
			case LITERAL__LuaDebugger:
			case LITERAL__GetStrategyGUID:
			case LITERAL__DealInEvent:
			case LITERAL__SendToUIScript:
			case LITERAL__RegistOutEvent:
			case LITERAL__ControlSS:
			case LITERAL_loadstring:
			{
				fieldlist();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case RCURLY:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		match(RCURLY);
		{
			if ( (null != inputState && 0 == inputState.guessing) )
			{
				tableconstructor_AST = (antlr.collections.AST)currentAST.root;
				tableconstructor_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(TABLE_CONSTRUCTOR,"{}")).add(tableconstructor_AST));
				currentAST.root = tableconstructor_AST;
				currentAST.child = tableconstructor_AST != null &&(object) tableconstructor_AST.getFirstChild() != null ?
					tableconstructor_AST.getFirstChild() : tableconstructor_AST;
				currentAST.advanceChildToEnd();
			}
		}
		tableconstructor_AST = (antlr.collections.AST)currentAST.root;
		returnAST = tableconstructor_AST;
	}
	
	/**args
	 *	Function arguments. String(s) and Table are a function calls.
	 */
	public void args() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST args_AST = null;
		
		switch ( LA(1) )
		{
		case LPAREN:
		{
			// The parentheses are dropped. "f()" gives ARGS with no children, and "f(a, b)" gives
			// ARGS(EXPLIST(a, b)).
			match(LPAREN);
			{
				switch ( LA(1) )
				{
				case IDENT:
				case LITERAL_function:
				case LITERAL_require:
				case MINUS:
				case LITERAL_not:
				case TABLE_SIZE:
				case LITERAL_nil:
				case LITERAL_false:
				case LITERAL_true:
				case LITERAL_HUGE_VAL:
				case VAR_ARG:
				case SYSIDENT:
				case LPAREN:
				case LCURLY:
				case NUM_LITERAL:
				case HEX_LITERAL:
				case STRING_LITERAL:
				case LITERAL__GetStrategyConfigDataPath:
				case LITERAL__SendToUI:
				case LITERAL__GetData:
				case LITERAL__RegisterData:
				case LITERAL__StartPrice:
				case LITERAL__StopPrice:
				case LITERAL__DisposeLuaTable:
				case LITERAL__RegisterTimerByName:
				case LITERAL__UnRegisterData:
				case LITERAL__StopTimerByName:
				case LITERAL__SendToUIWithCond:
				case LITERAL__WriteAplLog:
				case LITERAL__LuaDebugger:
				case LITERAL__GetStrategyGUID:
				case LITERAL__DealInEvent:
				case LITERAL__SendToUIScript:
				case LITERAL__RegistOutEvent:
				case LITERAL__ControlSS:
				case LITERAL_loadstring:
				{
					explist1();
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
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			match(RPAREN);
			break;
		}
		case LCURLY:
		{
			// f{...} and f"s" take a single table or string as the whole argument list, placed
			// directly under ARGS with no EXPLIST.
			tableconstructor();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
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
		if (0 == inputState.guessing)
		{
			args_AST = (antlr.collections.AST)currentAST.root;
			args_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(ARGS,"arguments")).add(args_AST));
			currentAST.root = args_AST;
			currentAST.child = args_AST != null &&(object) args_AST.getFirstChild() != null ?
				args_AST.getFirstChild() : args_AST;
			currentAST.advanceChildToEnd();
		}
		args_AST = (antlr.collections.AST)currentAST.root;
		returnAST = args_AST;
	}
	
	/**
	 * simpleargs
	 *	just(,) for dotident colonident
	 */
	public void simpleargs() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST simpleargs_AST = null;
		
		// Unlike args, the expressions sit directly under SIMPLE_ARG with no EXPLIST, and only the
		// parenthesised form is accepted.
		match(LPAREN);
		{
			switch ( LA(1) )
			{
			case IDENT:
			case LITERAL_function:
			case LITERAL_require:
			case MINUS:
			case LITERAL_not:
			case TABLE_SIZE:
			case LITERAL_nil:
			case LITERAL_false:
			case LITERAL_true:
			case LITERAL_HUGE_VAL:
			case VAR_ARG:
			case SYSIDENT:
			case LPAREN:
			case LCURLY:
			case NUM_LITERAL:
			case HEX_LITERAL:
			case STRING_LITERAL:
			case LITERAL__GetStrategyConfigDataPath:
			case LITERAL__SendToUI:
			case LITERAL__GetData:
			case LITERAL__RegisterData:
			case LITERAL__StartPrice:
			case LITERAL__StopPrice:
			case LITERAL__DisposeLuaTable:
			case LITERAL__RegisterTimerByName:
			case LITERAL__UnRegisterData:
			case LITERAL__StopTimerByName:
			case LITERAL__SendToUIWithCond:
			case LITERAL__WriteAplLog:
			case LITERAL__LuaDebugger:
			case LITERAL__GetStrategyGUID:
			case LITERAL__DealInEvent:
			case LITERAL__SendToUIScript:
			case LITERAL__RegistOutEvent:
			case LITERAL__ControlSS:
			case LITERAL_loadstring:
			{
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{ // ( ... )*
					for (;;)
					{
						if ((LA(1) == COMMA))
						{
							match(COMMA);
							exp();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
						}
						else
						{
							goto _loop136_breakloop;
						}
						
					}
_loop136_breakloop:					;
				}    // ( ... )*
				break;
			}
			case RPAREN:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		match(RPAREN);
		if (0 == inputState.guessing)
		{
			simpleargs_AST = (antlr.collections.AST)currentAST.root;
			simpleargs_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(SIMPLE_ARG,"simple_arg")).add(simpleargs_AST));
			currentAST.root = simpleargs_AST;
			currentAST.child = simpleargs_AST != null &&(object) simpleargs_AST.getFirstChild() != null ?
				simpleargs_AST.getFirstChild() : simpleargs_AST;
			currentAST.advanceChildToEnd();
		}
		simpleargs_AST = (antlr.collections.AST)currentAST.root;
		returnAST = simpleargs_AST;
	}
	
	/**
	 * singleexp
	 *	single value
	 */
	public void singleexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST singleexp_AST = null;
		
		// One leaf only: false, true, a number, a string or a plain name. nil and a leading minus
		// are not accepted.
		switch ( LA(1) )
		{
		case LITERAL_false:
		{
			antlr.collections.AST tmp188_AST = null;
			tmp188_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp188_AST);
			match(LITERAL_false);
			singleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_true:
		{
			antlr.collections.AST tmp189_AST = null;
			tmp189_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp189_AST);
			match(LITERAL_true);
			singleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case NUM_LITERAL:
		case HEX_LITERAL:
		{
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			singleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			singleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case IDENT:
		{
			antlr.collections.AST tmp190_AST = null;
			tmp190_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp190_AST);
			match(IDENT);
			singleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = singleexp_AST;
	}
	
	/**
	 * fieldlist
	 * table fieldlist
	 */
	public void fieldlist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST fieldlist_AST = null;
		
		field();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				if (((LA(1) == SEMI || LA(1) == COMMA)))
				{
					// fieldsep's node is never attached, so the separators vanish. "{1; 2}" and
					// "{1, 2}" give the same tree.
					fieldsep();
					field();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop144_breakloop;
				}
				
			}
_loop144_breakloop:			;
		}    // ( ... )*
		fieldlist_AST = (antlr.collections.AST)currentAST.root;
		returnAST = fieldlist_AST;
	}
	
	/**
	 * field
	 * 	table field
	 */
	public void field() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST field_AST = null;
		
		// A '[' on its own picks the keyed form, because no expression starts with '['.
		if ((LA(1) == LBRACK))
		{
			match(LBRACK);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RBRACK);
			antlr.collections.AST tmp194_AST = null;
			tmp194_AST = astFactory.create(LT(1));
			// For keyed fields '=' is the root. Every field is then wrapped in TABLE_FIELD.
			astFactory.makeASTRoot(ref currentAST, tmp194_AST);
			match(ASSIGN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((LA(1) == IDENT) && (LA(2) == ASSIGN)) {
			antlr.collections.AST tmp195_AST = null;
			tmp195_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp195_AST);
			// This branch needs LA(2) to tell "k = v" from a positional field that starts with a
			// name, such as {x}.
			match(IDENT);
			antlr.collections.AST tmp196_AST = null;
			tmp196_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp196_AST);
			match(ASSIGN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((tokenSet_11_.member(LA(1))) && (tokenSet_12_.member(LA(2)))) {
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		if (0 == inputState.guessing)
		{
			field_AST = (antlr.collections.AST)currentAST.root;
			// Results: "[1] = a" gives TABLE_FIELD(=(LEXP, LEXP)), "k = a" gives TABLE_FIELD(=(k,
			// LEXP)), and "a" gives TABLE_FIELD(LEXP).
			field_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(TABLE_FIELD,"field")).add(field_AST));
			currentAST.root = field_AST;
			currentAST.child = field_AST != null &&(object) field_AST.getFirstChild() != null ?
				field_AST.getFirstChild() : field_AST;
			currentAST.advanceChildToEnd();
		}
		field_AST = (antlr.collections.AST)currentAST.root;
		returnAST = field_AST;
	}
	
	/// <summary>
	/// Builds a COMMA or SEMI leaf and returns it in returnAST. fieldlist consumes the token but
	/// does not attach this node.
	/// </summary>
	public void fieldsep() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST fieldsep_AST = null;
		
		switch ( LA(1) )
		{
		case COMMA:
		{
			antlr.collections.AST tmp199_AST = null;
			tmp199_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp199_AST);
			match(COMMA);
			fieldsep_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case SEMI:
		{
			antlr.collections.AST tmp200_AST = null;
			tmp200_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp200_AST);
			match(SEMI);
			fieldsep_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = fieldsep_AST;
	}
	
	/// <summary>
	/// "name = value", where the value must be a boolean, a number, a string or a name. Both the
	/// name and '=' are kept as plain children under API_ARG.
	/// </summary>
	public void apiarg() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apiarg_AST = null;
		
		antlr.collections.AST tmp201_AST = null;
		tmp201_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp201_AST);
		match(IDENT);
		antlr.collections.AST tmp202_AST = null;
		tmp202_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp202_AST);
		match(ASSIGN);
		{
			switch ( LA(1) )
			{
			case LITERAL_false:
			{
				antlr.collections.AST tmp203_AST = null;
				tmp203_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp203_AST);
				match(LITERAL_false);
				break;
			}
			case LITERAL_true:
			{
				antlr.collections.AST tmp204_AST = null;
				tmp204_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp204_AST);
				match(LITERAL_true);
				break;
			}
			// Numbers go through number(), so decimal and hexadecimal literals are both allowed,
			// but a minus before a number is not.
			case NUM_LITERAL:
			case HEX_LITERAL:
			{
				number();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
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
			case IDENT:
			{
				antlr.collections.AST tmp205_AST = null;
				tmp205_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp205_AST);
				match(IDENT);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		if (0 == inputState.guessing)
		{
			apiarg_AST = (antlr.collections.AST)currentAST.root;
			apiarg_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(API_ARG,"api_argument")).add(apiarg_AST));
			currentAST.root = apiarg_AST;
			currentAST.child = apiarg_AST != null &&(object) apiarg_AST.getFirstChild() != null ?
				apiarg_AST.getFirstChild() : apiarg_AST;
			currentAST.advanceChildToEnd();
		}
		apiarg_AST = (antlr.collections.AST)currentAST.root;
		returnAST = apiarg_AST;
	}
	
	/** 
	 * simpleexp
	 *	simple expression
	 */
	public void simpleexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST simpleexp_AST = null;
		
		// Unlike apiarg's value, this also accepts a minus before a number and a dotted C-function
		// path.
		switch ( LA(1) )
		{
		case LITERAL_false:
		{
			antlr.collections.AST tmp206_AST = null;
			tmp206_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp206_AST);
			match(LITERAL_false);
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_true:
		{
			antlr.collections.AST tmp207_AST = null;
			tmp207_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp207_AST);
			match(LITERAL_true);
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case NUM_LITERAL:
		case HEX_LITERAL:
		{
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// A minus is allowed only directly before a numeric literal, and it becomes the root over
		// that number.
		case MINUS:
		{
			antlr.collections.AST tmp208_AST = null;
			tmp208_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp208_AST);
			match(MINUS);
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// A name here is parsed as a dotted C-function path.
		case IDENT:
		{
			cfunc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = simpleexp_AST;
	}
	
	/// <summary>
	/// One or more cfuncnode items joined by dots, with the dots kept, wrapped in C_FUNC.
	/// </summary>
	public void cfunc() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST cfunc_AST = null;
		
		// Example: "a.b()" gives C_FUNC(a, ., b, (, )). The dot and both parentheses stay as
		// nodes.
		cfuncnode();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == DOT))
				{
					antlr.collections.AST tmp209_AST = null;
					tmp209_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp209_AST);
					match(DOT);
					cfuncnode();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop159_breakloop;
				}
				
			}
_loop159_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			cfunc_AST = (antlr.collections.AST)currentAST.root;
			cfunc_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(C_FUNC,"c_function")).add(cfunc_AST));
			currentAST.root = cfunc_AST;
			currentAST.child = cfunc_AST != null &&(object) cfunc_AST.getFirstChild() != null ?
				cfunc_AST.getFirstChild() : cfunc_AST;
			currentAST.advanceChildToEnd();
		}
		cfunc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = cfunc_AST;
	}
	
	/// <summary>
	/// The first item must be followed by a comma. Later items are read one after another with no
	/// separators until a token outside tokenSet_13_ is reached.
	/// </summary>
	public void simpleexplist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST simpleexplist_AST = null;
		
		// Items are simpleexp, so a name inside the list starts another nested C_FUNC path.
		simpleexp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		{ // ( ... )*
			for (;;)
			{
				if ((tokenSet_13_.member(LA(1))))
				{
					simpleexp();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop163_breakloop;
				}
				
			}
_loop163_breakloop:			;
		}    // ( ... )*
		if (0 == inputState.guessing)
		{
			simpleexplist_AST = (antlr.collections.AST)currentAST.root;
			simpleexplist_AST = (antlr.collections.AST)astFactory.make((new antlr.ASTFactory.ASTArray(2)).add(astFactory.create(SIMPLE_EXP_LIST,"simple_exp_list")).add(simpleexplist_AST));
			currentAST.root = simpleexplist_AST;
			currentAST.child = simpleexplist_AST != null &&(object) simpleexplist_AST.getFirstChild() != null ?
				simpleexplist_AST.getFirstChild() : simpleexplist_AST;
			currentAST.advanceChildToEnd();
		}
		simpleexplist_AST = (antlr.collections.AST)currentAST.root;
		returnAST = simpleexplist_AST;
	}
	
	/// <summary>
	/// A name with an optional parenthesised list. Unlike elsewhere, both parentheses are kept as
	/// nodes.
	/// </summary>
	public void cfuncnode() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST cfuncnode_AST = null;
		
		antlr.collections.AST tmp210_AST = null;
		tmp210_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp210_AST);
		match(IDENT);
		{
			switch ( LA(1) )
			{
			// With parentheses, the sibling chain is name, '(', an optional SIMPLE_EXP_LIST, then
			// ')'. Without them, it is just the name.
			case LPAREN:
			{
				antlr.collections.AST tmp211_AST = null;
				tmp211_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp211_AST);
				match(LPAREN);
				{
					switch ( LA(1) )
					{
					case IDENT:
					case MINUS:
					case LITERAL_false:
					case LITERAL_true:
					case NUM_LITERAL:
					case HEX_LITERAL:
					case STRING_LITERAL:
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
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
				}
				antlr.collections.AST tmp213_AST = null;
				tmp213_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp213_AST);
				match(RPAREN);
				break;
			}
			// Tokens that may follow a node that has no parentheses. Any other token throws.
			case IDENT:
			case DOT:
			case COMMA:
			case RPAREN:
			case MINUS:
			case LITERAL_false:
			case LITERAL_true:
			case NUM_LITERAL:
			case HEX_LITERAL:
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
		cfuncnode_AST = (antlr.collections.AST)currentAST.root;
		returnAST = cfuncnode_AST;
	}
	
	/**
	 * getstrategyconfigdatapath
	 *	get the strategy config data path
	 */
	public void getstrategyconfigdatapath() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getstrategyconfigdatapath_AST = null;
		
		antlr.collections.AST tmp214_AST = null;
		tmp214_AST = astFactory.create(LT(1));
		// Takes no arguments, so "_GetStrategyConfigDataPath()" gives a single keyword node with
		// the empty parentheses dropped.
		astFactory.makeASTRoot(ref currentAST, tmp214_AST);
		match(LITERAL__GetStrategyConfigDataPath);
		match(LPAREN);
		match(RPAREN);
		getstrategyconfigdatapath_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getstrategyconfigdatapath_AST;
	}
	
	/**
	 * sendtoui
	 *	send block/textbox/instrument to ui
	 */
	public void sendtoui() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendtoui_AST = null;
		
		antlr.collections.AST tmp217_AST = null;
		tmp217_AST = astFactory.create(LT(1));
		// Exactly two arguments, each a full exp, giving _SendToUI(arg1, arg2). The parentheses
		// and the comma are dropped.
		astFactory.makeASTRoot(ref currentAST, tmp217_AST);
		match(LITERAL__SendToUI);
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
		match(RPAREN);
		sendtoui_AST = (antlr.collections.AST)currentAST.root;
		returnAST = sendtoui_AST;
	}
	
	/**
	 * getdata
	 *	get data
	 */
	public void getdata() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getdata_AST = null;
		
		antlr.collections.AST tmp221_AST = null;
		tmp221_AST = astFactory.create(LT(1));
		// One argument: "_GetData(k)" gives _GetData(LEXP). A second argument makes the
		// closing-parenthesis match throw at the comma.
		astFactory.makeASTRoot(ref currentAST, tmp221_AST);
		match(LITERAL__GetData);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getdata_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getdata_AST;
	}
	
	/**
	 * registerdata
	 *	register data
	 */
	public void registerdata() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST registerdata_AST = null;
		
		antlr.collections.AST tmp223_AST = null;
		tmp223_AST = astFactory.create(LT(1));
		// Exactly two arguments, giving _RegisterData(arg1, arg2) in source order.
		astFactory.makeASTRoot(ref currentAST, tmp223_AST);
		match(LITERAL__RegisterData);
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
		match(RPAREN);
		registerdata_AST = (antlr.collections.AST)currentAST.root;
		returnAST = registerdata_AST;
	}
	
	/**
	 * startprice
	 *	start the price of instrument
	 */
	public void startprice() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST startprice_AST = null;
		
		antlr.collections.AST tmp226_AST = null;
		tmp226_AST = astFactory.create(LT(1));
		// One argument, giving _StartPrice(arg).
		astFactory.makeASTRoot(ref currentAST, tmp226_AST);
		match(LITERAL__StartPrice);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		startprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = startprice_AST;
	}
	
	/**
	 * stopprice
	 *	stop the price of instrument
	 */
	public void stopprice() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stopprice_AST = null;
		
		antlr.collections.AST tmp229_AST = null;
		tmp229_AST = astFactory.create(LT(1));
		// One argument, giving _StopPrice(arg).
		astFactory.makeASTRoot(ref currentAST, tmp229_AST);
		match(LITERAL__StopPrice);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		stopprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stopprice_AST;
	}
	
	/**
	 * disposeluatable
	 *	dispose the lua table memory space
	 */
	public void disposeluatable() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST disposeluatable_AST = null;
		
		antlr.collections.AST tmp232_AST = null;
		tmp232_AST = astFactory.create(LT(1));
		// One argument, giving _DisposeLuaTable(arg).
		astFactory.makeASTRoot(ref currentAST, tmp232_AST);
		match(LITERAL__DisposeLuaTable);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		disposeluatable_AST = (antlr.collections.AST)currentAST.root;
		returnAST = disposeluatable_AST;
	}
	
	/**
	 * registertimerbyname
	 *	register timer by name
	 */
	public void registertimerbyname() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST registertimerbyname_AST = null;
		
		antlr.collections.AST tmp235_AST = null;
		tmp235_AST = astFactory.create(LT(1));
		// Exactly three arguments, giving _RegisterTimerByName(arg1, arg2, arg3). A missing one
		// fails at a comma match.
		astFactory.makeASTRoot(ref currentAST, tmp235_AST);
		match(LITERAL__RegisterTimerByName);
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
		match(RPAREN);
		registertimerbyname_AST = (antlr.collections.AST)currentAST.root;
		returnAST = registertimerbyname_AST;
	}
	
	/**
	 * unregisterdata
	 *	unregister data
	 */
	public void unregisterdata() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST unregisterdata_AST = null;
		
		antlr.collections.AST tmp240_AST = null;
		tmp240_AST = astFactory.create(LT(1));
		// One argument, giving _UnRegisterData(arg).
		astFactory.makeASTRoot(ref currentAST, tmp240_AST);
		match(LITERAL__UnRegisterData);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		unregisterdata_AST = (antlr.collections.AST)currentAST.root;
		returnAST = unregisterdata_AST;
	}
	
	/**
	 * stoptimerbyname
	 *	stop timer by name
	 */
	public void stoptimerbyname() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stoptimerbyname_AST = null;
		
		antlr.collections.AST tmp243_AST = null;
		tmp243_AST = astFactory.create(LT(1));
		// One argument, giving _StopTimerByName(arg).
		astFactory.makeASTRoot(ref currentAST, tmp243_AST);
		match(LITERAL__StopTimerByName);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		stoptimerbyname_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stoptimerbyname_AST;
	}
	
	/**
	 * sendtouiwithcond
	 *	send to ui whith conditions
	 */
	public void sendtouiwithcond() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendtouiwithcond_AST = null;
		
		antlr.collections.AST tmp246_AST = null;
		tmp246_AST = astFactory.create(LT(1));
		// Exactly three arguments, giving _SendToUIWithCond(arg1, arg2, arg3).
		astFactory.makeASTRoot(ref currentAST, tmp246_AST);
		match(LITERAL__SendToUIWithCond);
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
		match(RPAREN);
		sendtouiwithcond_AST = (antlr.collections.AST)currentAST.root;
		returnAST = sendtouiwithcond_AST;
	}
	
	/**
	 * writeapllog
	 *	write log for debug
	 */
	public void writeapllog() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST writeapllog_AST = null;
		
		antlr.collections.AST tmp252_AST = null;
		tmp252_AST = astFactory.create(LT(1));
		// One argument, giving _WriteAplLog(arg).
		astFactory.makeASTRoot(ref currentAST, tmp252_AST);
		match(LITERAL__WriteAplLog);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		writeapllog_AST = (antlr.collections.AST)currentAST.root;
		returnAST = writeapllog_AST;
	}
	
	/**
	 * luadebugger
	 *	switch lua debugger or not 
	 */
	public void luadebugger() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST luadebugger_AST = null;
		
		antlr.collections.AST tmp255_AST = null;
		tmp255_AST = astFactory.create(LT(1));
		// Takes no arguments. The result is the bare _LuaDebugger node.
		astFactory.makeASTRoot(ref currentAST, tmp255_AST);
		match(LITERAL__LuaDebugger);
		match(LPAREN);
		match(RPAREN);
		luadebugger_AST = (antlr.collections.AST)currentAST.root;
		returnAST = luadebugger_AST;
	}
	
	/**
	 * getstrategyguid
	 *	get the guid of strategy
	 */
	public void getstrategyguid() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getstrategyguid_AST = null;
		
		antlr.collections.AST tmp258_AST = null;
		tmp258_AST = astFactory.create(LT(1));
		// Takes no arguments. The result is the bare _GetStrategyGUID node.
		astFactory.makeASTRoot(ref currentAST, tmp258_AST);
		match(LITERAL__GetStrategyGUID);
		match(LPAREN);
		match(RPAREN);
		getstrategyguid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getstrategyguid_AST;
	}
	
	/**
	 * dealinevent
	 *	deal in event of strategy
	 */
	public void dealinevent() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dealinevent_AST = null;
		
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = astFactory.create(LT(1));
		// Exactly five arguments, each a full exp, giving _DealInEvent(arg1, ..., arg5) in source
		// order.
		astFactory.makeASTRoot(ref currentAST, tmp261_AST);
		match(LITERAL__DealInEvent);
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
		match(RPAREN);
		dealinevent_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dealinevent_AST;
	}
	
	/**
	 * sendtouiscript
	 *	send to ui whith condition scripts
	 */
	public void sendtouiscript() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendtouiscript_AST = null;
		
		antlr.collections.AST tmp270_AST = null;
		tmp270_AST = astFactory.create(LT(1));
		// Exactly two arguments, giving _SendToUIScript(arg1, arg2).
		astFactory.makeASTRoot(ref currentAST, tmp270_AST);
		match(LITERAL__SendToUIScript);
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
		match(RPAREN);
		sendtouiscript_AST = (antlr.collections.AST)currentAST.root;
		returnAST = sendtouiscript_AST;
	}
	
	/**
	 * registoutevent
	 *	regist out event of strategy
	 */
	public void registoutevent() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST registoutevent_AST = null;
		
		antlr.collections.AST tmp273_AST = null;
		tmp273_AST = astFactory.create(LT(1));
		// Exactly three arguments, giving _RegistOutEvent(arg1, arg2, arg3).
		astFactory.makeASTRoot(ref currentAST, tmp273_AST);
		match(LITERAL__RegistOutEvent);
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
		match(RPAREN);
		registoutevent_AST = (antlr.collections.AST)currentAST.root;
		returnAST = registoutevent_AST;
	}
	
	/// <summary>
	/// Exactly six arguments.
	/// </summary>
	public void cntrolss() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST cntrolss_AST = null;
		
		antlr.collections.AST tmp276_AST = null;
		tmp276_AST = astFactory.create(LT(1));
		// The keyword node gets the arguments as children in order. apiexp is the only caller.
		astFactory.makeASTRoot(ref currentAST, tmp276_AST);
		match(LITERAL__ControlSS);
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
		match(RPAREN);
		cntrolss_AST = (antlr.collections.AST)currentAST.root;
		returnAST = cntrolss_AST;
	}
	
	/**
	 * loadstring
	 *	eval string
	 */
	public void loadstring() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST loadstring_AST = null;
		
		antlr.collections.AST tmp284_AST = null;
		tmp284_AST = astFactory.create(LT(1));
		// The tree is loadstring(arg), with one argument in the first pair of parentheses.
		astFactory.makeASTRoot(ref currentAST, tmp284_AST);
		match(LITERAL_loadstring);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		// A second, empty pair of parentheses is required and leaves no node, so "loadstring(s)"
		// alone throws here.
		match(LPAREN);
		match(RPAREN);
		loadstring_AST = (antlr.collections.AST)currentAST.root;
		returnAST = loadstring_AST;
	}
	
	/// <summary>
	/// The leading "loadstring(" is optional. The list may end either at ')' or at end of input.
	/// </summary>
	public void loadstring1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST loadstring1_AST = null;
		
		// With the prefix, the loadstring node is the root over EXPLIST. Without it, the result is
		// EXPLIST alone.
		if ((LA(1) == LITERAL_loadstring) && (LA(2) == LPAREN))
		{
			antlr.collections.AST tmp291_AST = null;
			tmp291_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp291_AST);
			match(LITERAL_loadstring);
			match(LPAREN);
		}
		else if ((tokenSet_11_.member(LA(1))) && (tokenSet_14_.member(LA(2)))) {
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		explist1();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
			switch ( LA(1) )
			{
			// EOF ends the list without a closing parenthesis, so a bare list such as "a, b" is
			// accepted when it is the rest of the input.
			case EOF:
			{
				break;
			}
			case RPAREN:
			{
				match(RPAREN);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		loadstring1_AST = (antlr.collections.AST)currentAST.root;
		returnAST = loadstring1_AST;
	}
	
	/// <summary>
	/// Generated lookahead bit sets, one bit per token type, read through member(). They must be
	/// regenerated together with the grammar and the token constants.
	/// </summary>
	private static long[] mk_tokenSet_0_()
	{
		long[] data = { -574208952488862784L, 1048575L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// Statement-start test for chunk's loop.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_0_ = new antlr.collections.impl.BitSet(mk_tokenSet_0_());
	private static long[] mk_tokenSet_1_()
	{
		long[] data = { 4503599778365472L, 0L};
		return data;
	}
	/// <summary>
	/// LA(2) test that guards the assignment trial parse in stat.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_1_ = new antlr.collections.impl.BitSet(mk_tokenSet_1_());
	private static long[] mk_tokenSet_2_()
	{
		long[] data = { 448L, 1032192L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// tokenSet_2_ and tokenSet_3_ guard the typed-declaration trial parse on LA(1) and LA(2).
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_2_ = new antlr.collections.impl.BitSet(mk_tokenSet_2_());
	private static long[] mk_tokenSet_3_()
	{
		long[] data = { 384L, 1032192L, 0L, 0L};
		return data;
	}
	public static readonly antlr.collections.impl.BitSet tokenSet_3_ = new antlr.collections.impl.BitSet(mk_tokenSet_3_());
	private static long[] mk_tokenSet_4_()
	{
		long[] data = { -265712377611157504L, 16383L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(2) test for the call-statement branch of stat.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_4_ = new antlr.collections.impl.BitSet(mk_tokenSet_4_());
	private static long[] mk_tokenSet_5_()
	{
		long[] data = { -49556913205280640L, 16383L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// Used by dotident and colonident on the token after the parenthesis before treating the
	/// suffix as a call.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_5_ = new antlr.collections.impl.BitSet(mk_tokenSet_5_());
	private static long[] mk_tokenSet_6_()
	{
		long[] data = { -218406989741555726L, 1048575L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(1) test for a dot member that is not a call.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_6_ = new antlr.collections.impl.BitSet(mk_tokenSet_6_());
	private static long[] mk_tokenSet_7_()
	{
		long[] data = { -131086L, 1048575L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(2) test shared by the non-call branches of dotident and colonident.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_7_ = new antlr.collections.impl.BitSet(mk_tokenSet_7_());
	private static long[] mk_tokenSet_8_()
	{
		long[] data = { 526850787659219072L, 0L};
		return data;
	}
	/// <summary>
	/// tokenSet_8_ and tokenSet_9_ pick the primaryExpression item in parlist1 on LA(1) and LA(2).
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_8_ = new antlr.collections.impl.BitSet(mk_tokenSet_8_());
	private static long[] mk_tokenSet_9_()
	{
		long[] data = { -9024516542168960L, 16383L, 0L, 0L};
		return data;
	}
	public static readonly antlr.collections.impl.BitSet tokenSet_9_ = new antlr.collections.impl.BitSet(mk_tokenSet_9_());
	private static long[] mk_tokenSet_10_()
	{
		long[] data = { -218406989741555758L, 1048575L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(1) test for a colon suffix that is not a call, paired with tokenSet_7_ on LA(2).
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_10_ = new antlr.collections.impl.BitSet(mk_tokenSet_10_());
	private static long[] mk_tokenSet_11_()
	{
		long[] data = { -49556913207377792L, 16383L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(1) test for a positional field in field and for the no-prefix form in loadstring1.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_11_ = new antlr.collections.impl.BitSet(mk_tokenSet_11_());
	private static long[] mk_tokenSet_12_()
	{
		long[] data = { -9007199370346352L, 16383L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(2) test for a positional field.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_12_ = new antlr.collections.impl.BitSet(mk_tokenSet_12_());
	private static long[] mk_tokenSet_13_()
	{
		long[] data = { 504825645608468608L, 0L};
		return data;
	}
	/// <summary>
	/// Loop test in simpleexplist: while LA(1) is in this set, another item is read.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_13_ = new antlr.collections.impl.BitSet(mk_tokenSet_13_());
	private static long[] mk_tokenSet_14_()
	{
		long[] data = { -9007199368249214L, 16383L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// LA(2) test for loadstring1 without its prefix.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_14_ = new antlr.collections.impl.BitSet(mk_tokenSet_14_());
	
	/// <summary>
	/// An existing factory is kept. Only a missing one is created before the node-type limit is
	/// set.
	/// </summary>
	private void initializeFactory()
	{
		if (astFactory == null)
			astFactory = new antlr.ASTFactory();
		initializeASTFactory( astFactory );
	}
	/// <summary>
	/// Being public and static, this can set the node-type limit on any factory, not only the one
	/// this parser creates.
	/// </summary>
	static public void initializeASTFactory( antlr.ASTFactory factory )
	{
		// 122 is the highest token type (EXPONENT). It must be raised whenever a token or node
		// type is added.
		factory.setMaxNodeType(122);
	}
}
}
