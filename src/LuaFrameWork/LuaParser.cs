/*
 * Parses a Lua-style token stream into a syntax tree using two tokens of lookahead. gstart is the
 * entry point: it calls chunk, which repeatedly calls stat and then optionally laststat. The loop
 * bodies of while, do, if and for recurse into chunk through block. Each rule builds its subtree
 * in a local ASTPair and hands it to its caller through the shared returnAST field, which the
 * caller must read right after the call returns. While inputState.guessing is above zero, a
 * syntactic predicate is trial-parsing ahead: tree attachment is skipped and the input is rewound
 * afterwards.
 */
using TokenBuffer              = antlr.TokenBuffer;
using TokenStreamException       = antlr.TokenStreamException;
using TokenStreamIOException     = antlr.TokenStreamIOException;
using ANTLRException           = antlr.ANTLRException;
using LLkParser                = antlr.LLkParser;
using Token                    = antlr.Token;
using IToken                   = antlr.IToken;
using TokenStream              = antlr.TokenStream;
using RecognitionException     = antlr.RecognitionException;
using NoViableAltException     = antlr.NoViableAltException;
using MismatchedTokenException   = antlr.MismatchedTokenException;
using SemanticException        = antlr.SemanticException;
using ParserSharedInputState   = antlr.ParserSharedInputState;
using BitSet                   = antlr.collections.impl.BitSet;
using AST                      = antlr.collections.AST;
using ASTPair                  = antlr.ASTPair;
using ASTFactory               = antlr.ASTFactory;
using ASTArray                 = antlr.collections.impl.ASTArray;

public 	partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Token type codes compared against LA(1) and passed to match; the token stream must deliver
	/// these same codes for the rules to recognize its tokens.
	/// </summary>
	private const int SEMI = 4;
	private const int ASSIGN = 5;
	private const int LITERAL_local = 6;
	private const int NAME = 7;
	private const int DOT = 8;
	private const int LITERAL_do = 9;
	
	/// <summary>
	/// Shared by every constructor that passes an explicit lookahead depth, so each parser gets the
	/// token name table and an AST factory before any rule runs.
	/// </summary>
	protected void initialize()
	{
		tokenNames = tokenNames_;
		initializeFactory();
	}
	
	
	protected LuaParser(TokenBuffer tokenBuf, int k) : base(tokenBuf,k)
	{
		initialize();
	}
	
	/// <summary>
	/// The public constructors fix the lookahead depth at 2, which the rules depend on when they
	/// test both LA(1) and LA(2).
	/// </summary>
	public LuaParser(TokenBuffer tokenBuf) : this(tokenBuf,2)
	{
	}
	
	protected LuaParser(TokenStream lexer, int k) : base(lexer,k)
	{
		initialize();
	}
	
	public LuaParser(TokenStream lexer) : this(lexer,2)
	{
	}
	
	public LuaParser(ParserSharedInputState state) : base(state,2)
	{
		initialize();
	}
	
	/// <summary>
	/// Parses one whole input: a chunk followed by end of input. The EOF token is added as a
	/// sibling after the chunk tree, so input left over after the chunk raises a mismatch here.
	/// </summary>
	public void gstart() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST gstart_AST = null;
		
		chunk();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		AST tmp1_AST = null;
		// The EOF node is created before match consumes it, because LT(1) must still point at that
		// token.
		tmp1_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp1_AST);
		match(Token.EOF_TYPE);
		gstart_AST = (AST)currentAST.root;
		returnAST = gstart_AST;
	}
	
	public void chunk() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST chunk_AST = null;
		
		{ // ( ... )*
		for (;;)
		{
			// Statements are taken as long as the next token can start one. A statement ending
			// with no semicolon is accepted only when the next token is in the set that may follow
			// a statement; otherwise parsing stops with an error.
			if ((tokenSet_0_.member(LA(1))))
			{
				stat();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				if (LA(1) == SEMI)
				{
					// Semicolons are consumed but never added to the tree.
					match(SEMI);
				}
				else if (!(tokenSet_1_.member(LA(1))))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			else
			{
				goto _loop4_breakloop;
			}
		}
	_loop4_breakloop:			;
		}    // ( ... )*
		{
		// After the statements, the chunk either ends at a closing token or takes one return or
		// break. For example, in "a = 1; return a" the assignment comes from the loop and "return
		// a" from laststat.
		switch ( LA(1) )
		{
		case Token.EOF_TYPE:
		case LITERAL_end:
		case LITERAL_until:
		case LITERAL_elseif:
		case LITERAL_else:
		case 59:
		{
			break;
		}
		case LITERAL_return:
		case LITERAL_break:
		{
			laststat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
			// A return or break may be followed by at most one semicolon, and then it must be the
			// end of the chunk. A statement after it raises NoViableAltException.
			switch ( LA(1) )
			{
			case Token.EOF_TYPE:
			case LITERAL_end:
			case LITERAL_until:
			case LITERAL_elseif:
			case LITERAL_else:
			case 59:
			{
				break;
			}
			case SEMI:
			{
				match(SEMI);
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
		// Wraps everything collected so far under a new CHUNK node, so the chunk is one subtree
		// even when it is empty. Pointing child at the last of the new root's children lets later
		// additions append after them.
		if ( 0==inputState.guessing )
		{
			chunk_AST = (AST)currentAST.root;
			chunk_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(CHUNK,"Lua_Chunk")).add(chunk_AST));
			currentAST.root = chunk_AST;
			if ( (null != ((AST)chunk_AST)) && (null != ((AST)chunk_AST).getFirstChild()) )
				currentAST.child = ((AST)chunk_AST).getFirstChild();
			else
				currentAST.child = chunk_AST;
			currentAST.advanceChildToEnd();
		}
		chunk_AST = (AST)currentAST.root;
		returnAST = chunk_AST;
	}
	
	public void stat() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST stat_AST = null;
		
		// Keyword-led statements are chosen from LA(1) alone. Every other form falls to the
		// default branch, where lookahead and trial parses decide the form. For every keyword
		// form, the keyword token becomes the root, and closing keywords such as end, then, until
		// and the parentheses are matched but left out of the tree.
		switch ( LA(1) )
		{
		case LITERAL_do:
		{
			AST tmp2_AST = null;
			tmp2_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp2_AST);
			match(LITERAL_do);
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL_end);
			stat_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_while:
		{
			AST tmp4_AST = null;
			tmp4_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp4_AST);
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
			stat_AST = (AST)currentAST.root;
			break;
		}
		// Unlike while, the children here come in source order: block first, then the until
		// condition.
		case LITERAL_repeat:
		{
			AST tmp7_AST = null;
			tmp7_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp7_AST);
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
			stat_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_if:
		{
			AST tmp10_AST = null;
			tmp10_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp10_AST);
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
			// Any number of elseif parts are added as children in order, and then an optional else
			// part, before the closing end.
			for (;;)
			{
				if ((LA(1) == LITERAL_elseif))
				{
					elseifthen();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					goto _loop11_breakloop;
				}
				
			}
		_loop11_breakloop:			;
			}    // ( ... )*
			switch ( LA(1) )
			{
			case LITERAL_end:
			{
				break;
			}
			case LITERAL_else:
			{
				els();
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
			match(LITERAL_end);
			stat_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_function:
		{
			AST tmp14_AST = null;
			tmp14_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp14_AST);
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
			stat_AST = (AST)currentAST.root;
			break;
		}
		// Accepts only the parenthesized form require(string); the string literal becomes the
		// single child of the require node.
		case LITERAL_require:
		{
			AST tmp16_AST = null;
			tmp16_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp16_AST);
			match(LITERAL_require);
			match(LPAREN);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			stat_AST = (AST)currentAST.root;
			break;
		}
		default:
			bool synPredMatched44 = false;
			// Assignment is tried first. The predicate parses a variable list followed by '='
			// without building nodes, and a RecognitionException just means this is not an
			// assignment. mark and rewind return the input to where it started, so the real parse
			// below sees the same tokens.
			if (((LA(1) == NAME) && (tokenSet_2_.member(LA(2)))))
			{
				int _m44 = mark();
				synPredMatched44 = true;
				inputState.guessing++;
				try {
					{
					varlist1();
					match(ASSIGN);
					}
				}
				catch (RecognitionException)
				{
					synPredMatched44 = false;
				}
				rewind(_m44);
				inputState.guessing--;
			}
			if ( synPredMatched44 )
			{
				varlist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				AST tmp19_AST = null;
				tmp19_AST = astFactory.create(LT(1));
				// ASSIGN is made root after the variable list was already added, so the list
				// becomes its first child. "x, y = 1, 2" yields ASSIGN with children VARLIST and
				// EXPLIST.
				astFactory.makeASTRoot(ref currentAST, tmp19_AST);
				match(ASSIGN);
				explist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				stat_AST = (AST)currentAST.root;
			}
			else if ((tokenSet_3_.member(LA(1)))) {
				apistat();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				stat_AST = (AST)currentAST.root;
			}
			else {
				bool synPredMatched46 = false;
				// Trial-parses an optional 'local', then a type token, a NAME or a DOT, then a
				// NAME. If that prefix matches, the statement goes to apiassign.
				if (((tokenSet_4_.member(LA(1))) && (tokenSet_5_.member(LA(2)))))
				{
					int _m46 = mark();
					synPredMatched46 = true;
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
						case NAME:
						case DOT:
						case 164:
						case LITERAL__String:
						case 583:
						case 601:
						case 602:
						case 603:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						 }
						}
						{
						switch ( LA(1) )
						{
						case 164:
						case LITERAL__String:
						case 583:
						case 601:
						case 602:
						case 603:
						{
							transtype();
							break;
						}
						case NAME:
						{
							match(NAME);
							break;
						}
						case DOT:
						{
							match(DOT);
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						 }
						}
						match(NAME);
					}
					catch (RecognitionException)
					{
						synPredMatched46 = false;
					}
					rewind(_m46);
					inputState.guessing--;
				}
				if ( synPredMatched46 )
				{
					apiassign();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					stat_AST = (AST)currentAST.root;
				}
				else {
					bool synPredMatched48 = false;
					// Both for forms begin with "for NAME", so two tokens of lookahead cannot tell
					// them apart. The predicate looks for '=' as the third token to pick the
					// numeric form.
					if (((LA(1) == LITERAL_for) && (LA(2) == NAME)))
					{
						int _m48 = mark();
						synPredMatched48 = true;
						inputState.guessing++;
						try {
							{
							match(LITERAL_for);
							match(NAME);
							match(ASSIGN);
							}
						}
						catch (RecognitionException)
						{
							synPredMatched48 = false;
						}
						rewind(_m48);
						inputState.guessing--;
					}
					if ( synPredMatched48 )
					{
						// The 'for' keyword is left out of the tree. The FOR node made below
						// becomes the root over the forexp and block subtrees instead.
						match(LITERAL_for);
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
						if ( 0==inputState.guessing )
						{
							stat_AST = (AST)currentAST.root;
							stat_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(FOR,"for..do")).add(stat_AST));
							currentAST.root = stat_AST;
							if ( (null != ((AST)stat_AST)) && (null != ((AST)stat_AST).getFirstChild()) )
								currentAST.child = ((AST)stat_AST).getFirstChild();
							else
								currentAST.child = stat_AST;
							currentAST.advanceChildToEnd();
						}
						stat_AST = (AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_for) && (LA(2) == NAME)) {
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
						if ( 0==inputState.guessing )
						{
							stat_AST = (AST)currentAST.root;
							stat_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(GENERIC_FOR,"generic_for")).add(stat_AST));
							currentAST.root = stat_AST;
							if ( (null != ((AST)stat_AST)) && (null != ((AST)stat_AST).getFirstChild()) )
								currentAST.child = ((AST)stat_AST).getFirstChild();
							else
								currentAST.child = stat_AST;
							currentAST.advanceChildToEnd();
						}
						stat_AST = (AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_local) && (LA(2) == LITERAL_function))
					{
						match(LITERAL_local);
						match(LITERAL_function);
						AST tmp33_AST = null;
						tmp33_AST = astFactory.create(LT(1));
						// The function name token becomes the first child of the LOCAL_FUNC node,
						// followed by the funcbody subtree. The 'local' and 'function' keywords
						// are dropped.
						astFactory.addASTChild(ref currentAST, tmp33_AST);
						match(NAME);
						funcbody();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						if ( 0==inputState.guessing )
						{
							stat_AST = (AST)currentAST.root;
							stat_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(LOCAL_FUNC,"local_func")).add(stat_AST));
							currentAST.root = stat_AST;
							if ( (null != ((AST)stat_AST)) && (null != ((AST)stat_AST).getFirstChild()) )
								currentAST.child = ((AST)stat_AST).getFirstChild();
							else
								currentAST.child = stat_AST;
							currentAST.advanceChildToEnd();
						}
						stat_AST = (AST)currentAST.root;
					}
					else if ((LA(1) == LITERAL_local) && (LA(2) == NAME)) {
						match(LITERAL_local);
						namelist();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						// With an initializer, ASSIGN becomes the root over the name list and the
						// expression list, and the whole is then wrapped in LOCAL_VAR. Without
						// one, LOCAL_VAR holds the name list directly, and the next token must be
						// able to follow a statement.
						if (LA(1) == ASSIGN)
						{
							AST tmp36_AST = null;
							tmp36_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref currentAST, tmp36_AST);
							match(ASSIGN);
							explist1();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(ref currentAST, returnAST);
							}
						}
						else if (!(tokenSet_6_.member(LA(1))))
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						if ( 0==inputState.guessing )
						{
							stat_AST = (AST)currentAST.root;
							stat_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(LOCAL_VAR,"local_var")).add(stat_AST));
							currentAST.root = stat_AST;
							if ( (null != ((AST)stat_AST)) && (null != ((AST)stat_AST).getFirstChild()) )
								currentAST.child = ((AST)stat_AST).getFirstChild();
							else
								currentAST.child = stat_AST;
							currentAST.advanceChildToEnd();
						}
						stat_AST = (AST)currentAST.root;
					}
					else if (((LA(1) == NAME || LA(1) == SYSIDENT)) && (tokenSet_7_.member(LA(2)))) {
						func_call();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						stat_AST = (AST)currentAST.root;
					}
					else
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			break;
		}
		// Assigned after the switch because most branches only set stat_AST and break.
		returnAST = stat_AST;
	}
	
	public void laststat() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST laststat_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL_return:
		{
			AST tmp46_AST = null;
			tmp46_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp46_AST);
			match(LITERAL_return);
			// return takes an expression list only if the next token can start one. Otherwise the
			// token must be one that can follow the statement, so "return" alone produces a bare
			// return node.
			if ((tokenSet_8_.member(LA(1))))
			{
				explist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else if (!(tokenSet_9_.member(LA(1))))
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			laststat_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_break:
		{
			AST tmp48_AST = null;
			tmp48_AST = astFactory.create(LT(1));
			// break is added as a plain child rather than a root, so it comes back as a single
			// leaf node.
			astFactory.addASTChild(ref currentAST, tmp48_AST);
			match(LITERAL_break);
			laststat_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		returnAST = laststat_AST;
	}
	
	/// <summary>
	/// Adds no node of its own. The result is the CHUNK tree that chunk builds, which is why every
	/// loop and branch body appears as a CHUNK subtree.
	/// </summary>
	public void block() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST block_AST = null;
		
		chunk();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		block_AST = (AST)currentAST.root;
		returnAST = block_AST;
	}
	
	public void varlist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST varlist1_AST = null;
		
		var();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
		// Commas separate the variables and are consumed without producing nodes. The loop stops
		// at the first token that is not a comma, which for an assignment must then be '='.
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
				goto _loop79_breakloop;
			}
			
		}
	_loop79_breakloop:		;
		}    // ( ... )*
		// Gathers the variables under one VARLIST node, so a single target such as "x = 1" still
		// gives ASSIGN a list child.
		if ( 0==inputState.guessing )
		{
			varlist1_AST = (AST)currentAST.root;
			varlist1_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(VARLIST,"varlist")).add(varlist1_AST));
			currentAST.root = varlist1_AST;
			if ( (null != ((AST)varlist1_AST)) && (null != ((AST)varlist1_AST).getFirstChild()) )
				currentAST.child = ((AST)varlist1_AST).getFirstChild();
			else
				currentAST.child = varlist1_AST;
			currentAST.advanceChildToEnd();
		}
		varlist1_AST = (AST)currentAST.root;
		returnAST = varlist1_AST;
	}
	
	public void explist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST explist1_AST = null;
		
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
		// Parses at least one expression, then one more after each comma. "1, 2, 3" yields three
		// expression subtrees.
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
				goto _loop90_breakloop;
			}
			
		}
	_loop90_breakloop:		;
		}    // ( ... )*
		// Puts the expressions under one EXPLIST node. Callers such as assignment, return and the
		// generic for receive a single list subtree no matter how many values were written.
		if ( 0==inputState.guessing )
		{
			explist1_AST = (AST)currentAST.root;
			explist1_AST = (AST) astFactory.make( (new ASTArray(2)).add(astFactory.create(EXPLIST,"explist")).add(explist1_AST));
			currentAST.root = explist1_AST;
			if ( (null != ((AST)explist1_AST)) && (null != ((AST)explist1_AST).getFirstChild()) )
				currentAST.child = ((AST)explist1_AST).getFirstChild();
			else
				currentAST.child = explist1_AST;
			currentAST.advanceChildToEnd();
		}
		explist1_AST = (AST)currentAST.root;
		returnAST = explist1_AST;
	}
}
