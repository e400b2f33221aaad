/*
 * Recognizes Lua-style expressions and builds their syntax trees, using ANTLR's LL(k) parser
 * support. Rules call each other from the loosest level down to the tightest:
 * relationalExpression, then arithmeticExpression, unaryExpression, postfixExpression and
 * primaryExpression, with helper rules for arguments, tables, fields and API calls. Each rule
 * reads token types ahead with LA/LT and consumes tokens with match. It builds its subtree in a
 * local ASTPair and leaves the finished tree in the shared returnAST field, which the caller must
 * attach right after the call, before another rule overwrites it. While inputState.guessing is
 * above zero, during the trial parse in postfixExpression, subtrees are not attached and wrapper
 * nodes are not built. A token that no alternative accepts raises NoViableAltException.
 */
namespace BellaTo.AntlrParser {
using antlr;
using antlr.collections.impl;
using Token = antlr.Token;
using IToken = antlr.IToken;
using TokenBuffer = antlr.TokenBuffer;
using TokenStreamException = antlr.TokenStreamException;
using TokenStreamIOException = antlr.TokenStreamIOException;
using ANTLRException = antlr.ANTLRException;
using ASTFactory = antlr.ASTFactory;
using SemanticException = antlr.SemanticException;
using BitSet = antlr.collections.impl.BitSet;
using AST = antlr.collections.AST;
using ASTPair = antlr.ASTPair;
using ASTArray = antlr.collections.impl.ASTArray;

public partial class LuaParser : antlr.LLkParser
 {
	/// <summary>
	/// Parses an arithmetic expression, optionally followed by exactly one relational operator and
	/// a second arithmetic expression; there is no loop, so a second relational operator is left
	/// unconsumed for the caller.
	/// </summary>
	public void relationalExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalExpression_AST = null;
		
		arithmeticExpression();
		// Subtrees are attached only outside a trial parse; while guessing, returnAST is ignored
		// and the nodes built are thrown away when the input is rewound.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// The range test assumes the six relational token types are numbered consecutively from
		// LT_ to NE; a token type inside that range that is not one of the six reaches the default
		// case and throws.
		if (((LA(1) >= LT_ && LA(1) <= NE)))
		{
			{
			switch ( LA(1) )
			{
			case LT_:
			{
				AST tmp3_AST = null;
				tmp3_AST = astFactory.create(LT(1));
				// makeASTRoot makes the operator node the new root and moves the left operand
				// under it, so a < b becomes LT_(a, b) once the right operand is added as a second
				// child.
				astFactory.makeASTRoot(ref currentAST, tmp3_AST);
				match(LT_);
				break;
			}
			case LE:
			{
				AST tmp4_AST = null;
				tmp4_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp4_AST);
				match(LE);
				break;
			}
			case GT:
			{
				AST tmp5_AST = null;
				tmp5_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp5_AST);
				match(GT);
				break;
			}
			case GE:
			{
				AST tmp6_AST = null;
				tmp6_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp6_AST);
				match(GE);
				break;
			}
			case EQUAL:
			{
				AST tmp7_AST = null;
				tmp7_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp7_AST);
				match(EQUAL);
				break;
			}
			case NE:
			{
				AST tmp8_AST = null;
				tmp8_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp8_AST);
				match(NE);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			arithmeticExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((tokenSet_14_.member(LA(1)))) {
		}
		else
		{
			// The next token is neither a relational operator nor in tokenSet_14_, which holds the
			// tokens allowed to follow an expression, so the input cannot be parsed here.
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		// The root is the operator node if one was matched; otherwise it is the left operand's
		// tree unchanged.
		relationalExpression_AST = (AST)currentAST.root;
		returnAST = relationalExpression_AST;
	}
	
	/// <summary>
	/// Parses unary operands joined by any of seven binary operators, all at one precedence level
	/// and grouped left to right. For a + b * c, PLUS first becomes the root over a, b is added to
	/// make PLUS(a, b), then STAR takes PLUS(a, b) as its first child and c as its second, giving
	/// STAR(PLUS(a, b), c).
	/// </summary>
	public void arithmeticExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST arithmeticExpression_AST = null;
		
		unaryExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			// The range test assumes the operator token types PLUS through STR_CONCAT are numbered
			// consecutively; any other type in that range reaches the default case and throws.
			if (((LA(1) >= PLUS && LA(1) <= STR_CONCAT)))
			{
				{
				switch ( LA(1) )
				{
				case PLUS:
				{
					AST tmp9_AST = null;
					tmp9_AST = astFactory.create(LT(1));
					// Each operator matched here is made root over everything built so far, which
					// is what groups the operators to the left.
					astFactory.makeASTRoot(ref currentAST, tmp9_AST);
					match(PLUS);
					break;
				}
				case MINUS:
				{
					AST tmp10_AST = null;
					tmp10_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp10_AST);
					match(MINUS);
					break;
				}
				case STAR:
				{
					AST tmp11_AST = null;
					tmp11_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp11_AST);
					match(STAR);
					break;
				}
				case DIV:
				{
					AST tmp12_AST = null;
					tmp12_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp12_AST);
					match(DIV);
					break;
				}
				case EXP:
				{
					AST tmp13_AST = null;
					tmp13_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp13_AST);
					match(EXP);
					break;
				}
				case MOD:
				{
					AST tmp14_AST = null;
					tmp14_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp14_AST);
					match(MOD);
					break;
				}
				case STR_CONCAT:
				{
					AST tmp15_AST = null;
					tmp15_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(ref currentAST, tmp15_AST);
					match(STR_CONCAT);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				// Operands are unary expressions, so a prefix operator binds tighter than any
				// binary one: -a + b becomes PLUS(MINUS(a), b).
				unaryExpression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else
			{
				// The first token that is not an operator ends the loop without being consumed;
				// with no operator at all, the single operand's tree is returned as it is.
				break;
			}
			
		}
		} // ( ... )*
		arithmeticExpression_AST = (AST)currentAST.root;
		returnAST = arithmeticExpression_AST;
	}
	
	/// <summary>
	/// Parses a chain of prefix minus and not operators ending in a postfix expression; any other
	/// leading token throws.
	/// </summary>
	public void unaryExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST unaryExpression_AST = null;
		
		switch ( LA(1) )
		{
		case MINUS:
		case LITERAL_not:
		{
			{
			switch ( LA(1) )
			{
			case MINUS:
			{
				AST tmp17_AST = null;
				tmp17_AST = astFactory.create(LT(1));
				// The prefix operator becomes the root, and the recursive call below supplies its
				// only child.
				astFactory.makeASTRoot(ref currentAST, tmp17_AST);
				match(MINUS);
				break;
			}
			case LITERAL_not:
			{
				AST tmp18_AST = null;
				tmp18_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp18_AST);
				match(LITERAL_not);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// The recursion allows stacked prefixes: - not x becomes MINUS(not(x)). Because the
			// operand is another unary expression, a MINUS in this position is always read as a
			// prefix, never as a binary operator.
			unaryExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			returnAST = unaryExpression_AST;
			break;
		}
		case LPAREN:
		case LITERAL_nil:
		case LITERAL_false:
		case LITERAL_true:
		case LITERAL_HUGE_VAL:
		case VAR_ARG:
		case SYSIDENT:
		// These twelve cases list the same tokens as primaryExpression's switch, so a token added
		// there must also be added here, or it is rejected before primaryExpression is reached.
		case 7:
		case LCURLY:
		case NUM_LITERAL:
		case HEX_LITERAL:
		case 56:
		{
			postfixExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			returnAST = unaryExpression_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses a primary expression followed either by one API call introduced by a dot, or by any
	/// number of .name and [exp] suffixes, and wraps the result in a CALL_APIFUNC or POSTFIXEXP
	/// node.
	/// </summary>
	public void postfixExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST postfixExpression_AST = null;
		
		primaryExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		
		bool synPredMatched57 = false;
		// A dot followed by a token in tokenSet_13_ might start an API call, but it might also
		// start a plain .name suffix, so a trial parse decides between them.
		if (((LA(1) == DOT) && (tokenSet_13_.member(LA(2)))))
		{
			// mark records the input position and raising guessing turns off tree building, so
			// apifunccall only checks whether the tokens fit.
			int _m57 = mark();
			synPredMatched57 = true;
			inputState.guessing++;
			try {
				{
				apifunccall();
				}
			}
			catch (RecognitionException)
			{
				// Any recognition error in the trial means the input is not an API call; the
				// dotident and expinbrack branch is tried instead.
				synPredMatched57 = false;
			}
			// The input is rewound whether or not the trial succeeded, so the real parse below
			// starts again at the dot.
			rewind(_m57);
			inputState.guessing--;
		}
		if ( synPredMatched57 )
		{
			// The second, real call to apifunccall builds the tree. After an API call no further
			// dot or bracket suffixes are read here.
			apifunccall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			if ( inputState.guessing==0 ) {
				postfixExpression_AST = (AST)currentAST.root;
				// make builds a new tree with the CALL_APIFUNC node as root and the primary and
				// API-call subtrees, linked as siblings, as its children: CALL_APIFUNC(primary,
				// call).
				postfixExpression_AST = 
					(AST)astFactory.make( (new antlr.ASTArray(2))
								.add(astFactory.create(CALL_APIFUNC,"call_api_function"))
								.add(postfixExpression_AST));
						// The pair is pointed at the new root and its last child, so any later
						// addASTChild appends after the existing children rather than replacing
						// them.
						currentAST.root = postfixExpression_AST;
						if ( (null != postfixExpression_AST) &&
						   (null != postfixExpression_AST.getFirstChild()) )
							currentAST.child = postfixExpression_AST.getFirstChild();
						else
							currentAST.child = postfixExpression_AST;
						currentAST.advanceChildToEnd();
			}
		}
		else if ((tokenSet_15_.member(LA(1))) && (tokenSet_16_.member(LA(2)))) {
			{ // ( ... )*
			// Suffixes are read left to right and attached as siblings of the primary, so t.x[1]
			// becomes POSTFIXEXP(t, TABLE_MEMBER(x), EXP_IN_BRACK(1)).
			for (;;)
			{
				if (LA(1) == DOT)
				{
					dotident();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else if (LA(1) == LBRACK)
				{
					expinbrack();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
			}
			} // ( ... )*
			if ( inputState.guessing==0 ) {
				postfixExpression_AST = (AST)currentAST.root;
				// The wrapper is built even when no suffix follows, so a bare literal such as 5
				// still comes back as POSTFIXEXP(5).
				postfixExpression_AST = 
					(AST)astFactory.make( (new antlr.ASTArray(2))
								.add(astFactory.create(POSTFIXEXP,"postfixexpression"))
								.add(postfixExpression_AST));
						currentAST.root = postfixExpression_AST;
						if ( (null != postfixExpression_AST) &&
						   (null != postfixExpression_AST.getFirstChild()) )
							currentAST.child = postfixExpression_AST.getFirstChild();
						else
							currentAST.child = postfixExpression_AST;
						currentAST.advanceChildToEnd();
			}
		}
		else
		{
			// This branch is reached when the first token is not in tokenSet_15_ or the second is
			// not in tokenSet_16_.
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		// currentAST.root is read again because the wrapper step above replaced it.
		postfixExpression_AST = (AST)currentAST.root;
		returnAST = postfixExpression_AST;
	}
	
	/// <summary>
	/// Parses one primary operand: a keyword or literal leaf, a number, a string, varargs, a table
	/// constructor, a name with optional call arguments, or a parenthesized expression.
	/// </summary>
	public void primaryExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST primaryExpression_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL_nil:
		{
			AST tmp19_AST = null;
			tmp19_AST = astFactory.create(LT(1));
			// Keyword literals become single leaf nodes built from the current token.
			astFactory.addASTChild(ref currentAST, tmp19_AST);
			match(LITERAL_nil);
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case LITERAL_false:
		{
			AST tmp20_AST = null;
			tmp20_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp20_AST);
			match(LITERAL_false);
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case LITERAL_true:
		{
			AST tmp21_AST = null;
			tmp21_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp21_AST);
			match(LITERAL_true);
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case LITERAL_HUGE_VAL:
		{
			AST tmp22_AST = null;
			tmp22_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp22_AST);
			match(LITERAL_HUGE_VAL);
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case NUM_LITERAL:
		case HEX_LITERAL:
		{
			// Numbers and strings come from their own rules, which return leaf trees.
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case 56:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case VAR_ARG:
		{
			AST tmp23_AST = null;
			tmp23_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp23_AST);
			match(VAR_ARG);
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case LCURLY:
		{
			tableconstructor();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case 7:
		case SYSIDENT:
		{
			// The outer case has already narrowed the token to 7 or SYSIDENT; this inner switch
			// only picks which token type to match.
			switch ( LA(1) )
			{
			case 7:
			{
				AST tmp24_AST = null;
				tmp24_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp24_AST);
				match(7);
				break;
			}
			case SYSIDENT:
			{
				AST tmp25_AST = null;
				tmp25_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp25_AST);
				match(SYSIDENT);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
			// A name is treated as a call only when the next token is in tokenSet_17_, the tokens
			// that args accepts; a token in tokenSet_15_ means a plain name.
			if ((tokenSet_17_.member(LA(1))))
			{
				args();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				if ( inputState.guessing==0 ) {
					primaryExpression_AST = (AST)currentAST.root;
					// A call becomes FUNC_CALL(name, ARGS(...)), where the name leaf and the ARGS
					// subtree are siblings under the new root.
					primaryExpression_AST = 
						(AST)astFactory.make( (new antlr.ASTArray(2))
									.add(astFactory.create(FUNC_CALL,"func_call"))
									.add(primaryExpression_AST));
							currentAST.root = primaryExpression_AST;
							if ( (null != primaryExpression_AST) &&
							   (null != primaryExpression_AST.getFirstChild()) )
								currentAST.child = primaryExpression_AST.getFirstChild();
							else
								currentAST.child = primaryExpression_AST;
							currentAST.advanceChildToEnd();
				}
			}
			else if ((tokenSet_15_.member(LA(1)))) {
			}
			else
			{
				// The name is followed by a token that neither starts arguments nor may follow a
				// primary expression.
				throw new NoViableAltException(LT(1), getFilename());
			}
			
			
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		case LPAREN:
		{
			AST tmp26_AST = null;
			tmp26_AST = astFactory.create(LT(1));
			// The parenthesis tokens are kept as leaves, so (a) becomes EXP_IN_PAREN(LPAREN, a,
			// RPAREN) with three children.
			astFactory.addASTChild(ref currentAST, tmp26_AST);
			match(LPAREN);
			// Inside parentheses the full logicalExpression rule is used, which reaches back up
			// above relationalExpression.
			logicalExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			AST tmp27_AST = null;
			tmp27_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp27_AST);
			match(RPAREN);
			if ( inputState.guessing==0 ) {
				primaryExpression_AST = (AST)currentAST.root;
				primaryExpression_AST = 
					(AST)astFactory.make( (new antlr.ASTArray(2))
								.add(astFactory.create(EXP_IN_PAREN,"(exp)"))
								.add(primaryExpression_AST));
						currentAST.root = primaryExpression_AST;
						if ( (null != primaryExpression_AST) &&
						   (null != primaryExpression_AST.getFirstChild()) )
							currentAST.child = primaryExpression_AST.getFirstChild();
						else
							currentAST.child = primaryExpression_AST;
						currentAST.advanceChildToEnd();
			}
			primaryExpression_AST = (AST)currentAST.root;
			returnAST = primaryExpression_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses a dot followed by one of several API forms chosen by token type, and returns that
	/// form's subtree without a wrapper; postfixExpression adds the CALL_APIFUNC root.
	/// </summary>
	public void apifunccall() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST apifunccall_AST = null;
		
		// The dot is matched but never added to the tree.
		match(DOT);
		{
		// Token types 62 to 69, 71 and 72 all go to evtcallable; types 74, 75, 76 and 78 each have
		// their own rule; any other type throws.
		switch ( LA(1) )
		{
		case 62:
		case 63:
		case 64:
		case 65:
		case 66:
		case 67:
		case 68:
		case 69:
		case 71:
		case 72:
		{
			evtcallable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 78:
		{
			cleardync();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 74:
		{
			getfiletype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 75:
		{
			savedata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 76:
		{
			getdync();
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
		apifunccall_AST = (AST)currentAST.root;
		returnAST = apifunccall_AST;
	}
	
	/// <summary>
	/// Parses a .name suffix, which becomes TABLE_MEMBER(name), or a .name(args) call with simple
	/// arguments, which becomes SUB_FUNC_CALL(name, SIMPLE_ARG(...)).
	/// </summary>
	public void dotident() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dotident_AST = null;
		
		bool isFunction = false;
		
		// The dot is consumed but left out of the tree; only the name leaf is kept.
		match(DOT);
		AST tmp28_AST = null;
		tmp28_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp28_AST);
		match(7);
		{
		// Two tokens of lookahead are needed: an opening parenthesis counts as arguments only if
		// the token after it is in tokenSet_18_.
		if ((LA(1) == LPAREN) && (tokenSet_18_.member(LA(2))))
		{
			simpleargs();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			if ( inputState.guessing==0 ) {
				// The flag is set only outside a trial parse, which is enough because it is read
				// only in the wrapper step, which also runs only outside a trial parse.
				isFunction = true;
			}
		}
		else if ((tokenSet_19_.member(LA(1))) && (tokenSet_16_.member(LA(2)))) {
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		}
		if ( inputState.guessing==0 ) {
			dotident_AST = (AST)currentAST.root;
			
			// The choice of root node depends only on whether argument parentheses were parsed.
			if (isFunction)
			dotident_AST = (AST)astFactory.make((new ASTArray(2)).add(astFactory.create(SUB_FUNC_CALL,".func_call")).add(dotident_AST));
			else
			dotident_AST = (AST)astFactory.make((new ASTArray(2)).add(astFactory.create(TABLE_MEMBER,"table_member")).add(dotident_AST));
			
			currentAST.root = dotident_AST;
			if ( (null != dotident_AST) &&
				(null != dotident_AST.getFirstChild()) )
					currentAST.child = dotident_AST.getFirstChild();
			else
				currentAST.child = dotident_AST;
			currentAST.advanceChildToEnd();
		}
		dotident_AST = (AST)currentAST.root;
		returnAST = dotident_AST;
	}
	
	/// <summary>
	/// Parses [exp] and returns EXP_IN_BRACK(exp); the bracket tokens are matched but left out of
	/// the tree.
	/// </summary>
	public void expinbrack() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expinbrack_AST = null;
		
		match(LBRACK);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RBRACK);
		if ( inputState.guessing==0 ) {
			expinbrack_AST = (AST)currentAST.root;
			expinbrack_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(EXP_IN_BRACK,"[exp]"))
							.add(expinbrack_AST));
					currentAST.root = expinbrack_AST;
					if ( (null != expinbrack_AST) &&
					   (null != expinbrack_AST.getFirstChild()) )
						currentAST.child = expinbrack_AST.getFirstChild();
					else
						currentAST.child = expinbrack_AST;
					currentAST.advanceChildToEnd();
		}
		expinbrack_AST = (AST)currentAST.root;
		returnAST = expinbrack_AST;
	}
	
	/// <summary>
	/// Accepts a decimal or hex literal token and returns it as a single leaf node; any other token
	/// throws.
	/// </summary>
	public void number() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST number_AST = null;
		
		switch ( LA(1) )
		{
		case NUM_LITERAL:
		{
			AST tmp29_AST = null;
			tmp29_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp29_AST);
			match(NUM_LITERAL);
			number_AST = (AST)currentAST.root;
			returnAST = number_AST;
			break;
		}
		case HEX_LITERAL:
		{
			AST tmp30_AST = null;
			tmp30_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp30_AST);
			match(HEX_LITERAL);
			number_AST = (AST)currentAST.root;
			returnAST = number_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses a braced list of fields and wraps them in TABLE_CONSTRUCTOR; the braces are left out
	/// of the tree.
	/// </summary>
	public void tableconstructor() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST tableconstructor_AST = null;
		
		match(LCURLY);
		{
		// An empty table {} skips fieldlist, and since make drops null entries, the result is a
		// TABLE_CONSTRUCTOR node with no children.
		if ((tokenSet_8_.member(LA(1))))
		{
			fieldlist();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((LA(1) == RCURLY)) {
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		match(RCURLY);
		if ( inputState.guessing==0 ) {
			tableconstructor_AST = (AST)currentAST.root;
			tableconstructor_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(TABLE_CONSTRUCTOR,"{}"))
							.add(tableconstructor_AST));
					currentAST.root = tableconstructor_AST;
					if ( (null != tableconstructor_AST) &&
					   (null != tableconstructor_AST.getFirstChild()) )
						currentAST.child = tableconstructor_AST.getFirstChild();
					else
						currentAST.child = tableconstructor_AST;
					currentAST.advanceChildToEnd();
		}
		tableconstructor_AST = (AST)currentAST.root;
		returnAST = tableconstructor_AST;
	}
	
	/// <summary>
	/// Parses call arguments in one of three forms, a parenthesized expression list, a single table
	/// constructor or a single string, and wraps them in an ARGS node.
	/// </summary>
	public void args() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST args_AST = null;
		
		switch ( LA(1) )
		{
		case LPAREN:
		{
			// The parentheses are not kept; an empty () yields an ARGS node with no children.
			match(LPAREN);
			{
			if ((tokenSet_8_.member(LA(1))))
			{
				explist1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else if ((LA(1) == RPAREN)) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			match(RPAREN);
			break;
		}
		case LCURLY:
		{
			// A table constructor or string written directly after a name is taken as the only
			// argument, so f{...} and f followed by a string both become calls.
			tableconstructor();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 56:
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
		if ( inputState.guessing==0 ) {
			args_AST = (AST)currentAST.root;
			args_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(ARGS,"arguments"))
							.add(args_AST));
					currentAST.root = args_AST;
					if ( (null != args_AST) &&
					   (null != args_AST.getFirstChild()) )
						currentAST.child = args_AST.getFirstChild();
					else
						currentAST.child = args_AST;
					currentAST.advanceChildToEnd();
		}
		args_AST = (AST)currentAST.root;
		returnAST = args_AST;
	}
	
	/// <summary>
	/// Parses a parenthesized, comma-separated list of zero or more singleexp items and wraps them
	/// in SIMPLE_ARG; the parentheses and commas are left out of the tree.
	/// </summary>
	public void simpleargs() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpleargs_AST = null;
		
		match(LPAREN);
		{
		// The list may start only with the tokens singleexp accepts; a closing parenthesis here
		// means an empty list.
		switch ( LA(1) )
		{
		case LITERAL_false:
		case LITERAL_true:
		case 7:
		case NUM_LITERAL:
		case HEX_LITERAL:
		case 56:
		{
			singleexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					// Every comma must be followed by another item, so a trailing comma before the
					// closing parenthesis throws inside singleexp.
					match(COMMA);
					singleexp();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
				
			}
			} // ( ... )*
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
		match(RPAREN);
		if ( inputState.guessing==0 ) {
			simpleargs_AST = (AST)currentAST.root;
			simpleargs_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(SIMPLE_ARG,"simple_arg"))
							.add(simpleargs_AST));
					currentAST.root = simpleargs_AST;
					if ( (null != simpleargs_AST) &&
					   (null != simpleargs_AST.getFirstChild()) )
						currentAST.child = simpleargs_AST.getFirstChild();
					else
						currentAST.child = simpleargs_AST;
					currentAST.advanceChildToEnd();
		}
		simpleargs_AST = (AST)currentAST.root;
		returnAST = simpleargs_AST;
	}
	
	/// <summary>
	/// Accepts exactly one leaf-level value, false, true, a number, a string or a token of type 7,
	/// with no operators or nesting.
	/// </summary>
	public void singleexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST singleexp_AST = null;
		// tmp44_AST is declared at method scope only because the token 7 case assigns it without
		// its own declaration.
		AST tmp44_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL_false:
		{
			AST tmp42_AST = null;
			tmp42_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp42_AST);
			match(LITERAL_false);
			singleexp_AST = (AST)currentAST.root;
			returnAST = singleexp_AST;
			break;
		}
		case LITERAL_true:
		{
			AST tmp43_AST = null;
			tmp43_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp43_AST);
			match(LITERAL_true);
			singleexp_AST = (AST)currentAST.root;
			returnAST = singleexp_AST;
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
			singleexp_AST = (AST)currentAST.root;
			returnAST = singleexp_AST;
			break;
		}
		case 56:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			singleexp_AST = (AST)currentAST.root;
			returnAST = singleexp_AST;
			break;
		}
		case 7:
		{
			tmp44_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp44_AST);
			match(7);
			singleexp_AST = (AST)currentAST.root;
			returnAST = singleexp_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses a parameter list of a token of type 7 followed by comma-separated type 7 or VAR_ARG
	/// tokens, or a lone VAR_ARG, and wraps the leaves, without commas, in PARLIST.
	/// </summary>
	public void parlist1() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST parlist1_AST = null;
		
		switch ( LA(1) )
		{
		case 7:
		{
			AST tmp45_AST = null;
			tmp45_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp45_AST);
			match(7);
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					{
					switch ( LA(1) )
					{
					case 7:
					{
						AST tmp46_AST = null;
						tmp46_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp46_AST);
						match(7);
						break;
					}
					case VAR_ARG:
					{
						AST tmp47_AST = null;
						tmp47_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp47_AST);
						match(VAR_ARG);
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					 }
					}
				}
				else
				{
					break;
				}
				
			}
			} // ( ... )*
			break;
		}
		case VAR_ARG:
		{
			AST tmp48_AST = null;
			tmp48_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp48_AST);
			match(VAR_ARG);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		if ( inputState.guessing==0 ) {
			parlist1_AST = (AST)currentAST.root;
			parlist1_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(PARLIST,"paramlist"))
							.add(parlist1_AST));
					currentAST.root = parlist1_AST;
					if ( (null != parlist1_AST) &&
					   (null != parlist1_AST.getFirstChild()) )
						currentAST.child = parlist1_AST.getFirstChild();
					else
						currentAST.child = parlist1_AST;
					currentAST.advanceChildToEnd();
		}
		parlist1_AST = (AST)currentAST.root;
		returnAST = parlist1_AST;
	}
	
	/// <summary>
	/// Parses one or more fields separated by commas or token type 4, and returns the fields as a
	/// sibling list with no wrapper, so they become direct children of TABLE_CONSTRUCTOR.
	/// </summary>
	public void fieldlist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST fieldlist_AST = null;
		
		field();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == 4 || LA(1) == COMMA))
			{
				// The separator's tree is never attached, so separators do not appear in the
				// result; each separator must be followed by another field.
				fieldsep();
				field();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else
			{
				break;
			}
			
		}
		} // ( ... )*
		fieldlist_AST = (AST)currentAST.root;
		returnAST = fieldlist_AST;
	}
	
	/// <summary>
	/// Parses one table field, either a name followed by token type 5 and an expression, or a bare
	/// expression, and wraps it in TABLE_FIELD.
	/// </summary>
	public void field() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST field_AST = null;
		
		{
		// Looking two tokens ahead tells a name used as a key apart from a name that only begins
		// an expression.
		if ((LA(1) == 7) && (LA(2) == 5))
		{
			AST tmp53_AST = null;
			tmp53_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp53_AST);
			match(7);
			AST tmp54_AST = null;
			tmp54_AST = astFactory.create(LT(1));
			// The type 5 token becomes the root over the name, and the expression is added as its
			// second child: TABLE_FIELD(T5(name, exp)).
			astFactory.makeASTRoot(ref currentAST, tmp54_AST);
			match(5);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((tokenSet_8_.member(LA(1))) && (tokenSet_20_.member(LA(2)))) {
			// A bare expression is taken only if the second token is in tokenSet_20_, so a field
			// that matches neither form throws.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		if ( inputState.guessing==0 ) {
			field_AST = (AST)currentAST.root;
			field_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(TABLE_FIELD,"field"))
							.add(field_AST));
					currentAST.root = field_AST;
					if ( (null != field_AST) &&
					   (null != field_AST.getFirstChild()) )
						currentAST.child = field_AST.getFirstChild();
					else
						currentAST.child = field_AST;
					currentAST.advanceChildToEnd();
		}
		field_AST = (AST)currentAST.root;
		returnAST = field_AST;
	}
	
	/// <summary>
	/// Matches one field separator, a comma or token type 4, and returns it as a leaf; fieldlist
	/// discards that tree.
	/// </summary>
	public void fieldsep() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST fieldsep_AST = null;
		AST tmp57_AST = null;
		
		switch ( LA(1) )
		{
		case COMMA:
		{
			AST tmp55_AST = null;
			tmp55_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp55_AST);
			match(COMMA);
			fieldsep_AST = (AST)currentAST.root;
			returnAST = fieldsep_AST;
			break;
		}
		case 4:
		{
			tmp57_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp57_AST);
			match(4);
			fieldsep_AST = (AST)currentAST.root;
			returnAST = fieldsep_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses a name, a type 5 token and one simple value, keeping all three as siblings under
	/// API_ARG. Unlike field, the type 5 token is not made a root here.
	/// </summary>
	public void apiarg() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST apiarg_AST = null;
		AST tmp58_AST = null;
		tmp58_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp58_AST);
		match(7);
		AST tmp59_AST = null;
		tmp59_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp59_AST);
		match(5);
		{
		// The value may be false, true, a number, a string or another type 7 token; anything else
		// throws.
		switch ( LA(1) )
		{
		case LITERAL_false:
		{
			AST tmp60_AST = null;
			tmp60_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp60_AST);
			match(LITERAL_false);
			break;
		}
		case LITERAL_true:
		{
			AST tmp61_AST = null;
			tmp61_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp61_AST);
			match(LITERAL_true);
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
			break;
		}
		case 56:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case 7:
		{
			AST tmp62_AST = null;
			tmp62_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp62_AST);
			match(7);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		if ( inputState.guessing==0 ) {
			apiarg_AST = (AST)currentAST.root;
			apiarg_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(API_ARG,"api_argument"))
							.add(apiarg_AST));
					currentAST.root = apiarg_AST;
					if ( (null != apiarg_AST) &&
					   (null != apiarg_AST.getFirstChild()) )
						currentAST.child = apiarg_AST.getFirstChild();
					else
						currentAST.child = apiarg_AST;
					currentAST.advanceChildToEnd();
		}
		apiarg_AST = (AST)currentAST.root;
		returnAST = apiarg_AST;
	}
	
	/// <summary>
	/// Parses one constant-like item, a dotted name through cfunc, a negative number, false, true,
	/// a number or a string, and returns it without a wrapper.
	/// </summary>
	public void simpleexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpleexp_AST = null;
		
		switch ( LA(1) )
		{
		case 7:
		{
			cfunc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
			break;
		}
		case MINUS:
		{
			AST tmp67_AST = null;
			tmp67_AST = astFactory.create(LT(1));
			// Minus is accepted here only before a number, and becomes the root over it: -5
			// becomes MINUS(5).
			astFactory.makeASTRoot(ref currentAST, tmp67_AST);
			match(MINUS);
			number();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
			break;
		}
		case LITERAL_false:
		{
			AST tmp68_AST = null;
			tmp68_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp68_AST);
			match(LITERAL_false);
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
			break;
		}
		case LITERAL_true:
		{
			AST tmp69_AST = null;
			tmp69_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp69_AST);
			match(LITERAL_true);
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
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
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
			break;
		}
		case 56:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			simpleexp_AST = (AST)currentAST.root;
			returnAST = simpleexp_AST;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
	}
	
	/// <summary>
	/// Parses one or more cfuncnode parts joined by dots and wraps them in C_FUNC. The dot tokens
	/// are kept as leaves, so a.b.c gives C_FUNC(a, DOT, b, DOT, c) with five children.
	/// </summary>
	public void cfunc() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST cfunc_AST = null;
		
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
				AST tmp70_AST = null;
				tmp70_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp70_AST);
				match(DOT);
				cfuncnode();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else
			{
				break;
			}
			
		}
		} // ( ... )*
		if ( inputState.guessing==0 ) {
			cfunc_AST = (AST)currentAST.root;
			cfunc_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(C_FUNC,"c_function"))
							.add(cfunc_AST));
					currentAST.root = cfunc_AST;
					if ( (null != cfunc_AST) &&
					   (null != cfunc_AST.getFirstChild()) )
						currentAST.child = cfunc_AST.getFirstChild();
					else
						currentAST.child = cfunc_AST;
					currentAST.advanceChildToEnd();
		}
		cfunc_AST = (AST)currentAST.root;
		returnAST = cfunc_AST;
	}
	
	/// <summary>
	/// Parses a first simpleexp, a required comma, then zero or more further simpleexp items, and
	/// wraps all of them in SIMPLE_EXP_LIST.
	/// </summary>
	public void simpleexplist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpleexplist_AST = null;
		
		simpleexp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The comma is matched but not kept, and the method throws if the first item is not
		// followed by one.
		match(COMMA);
		{ // ( ... )*
		for (;;)
		{
			// Further items are read while the next token is in tokenSet_21_; no separator is
			// consumed between them.
			if ((tokenSet_21_.member(LA(1))))
			{
				simpleexp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
			}
			else
			{
				break;
			}
			
		}
		} // ( ... )*
		if ( inputState.guessing==0 ) {
			simpleexplist_AST = (AST)currentAST.root;
			simpleexplist_AST = 
				(AST)astFactory.make( (new antlr.ASTArray(2))
							.add(astFactory.create(SIMPLE_EXP_LIST,"simple_exp_list"))
							.add(simpleexplist_AST));
					currentAST.root = simpleexplist_AST;
					if ( (null != simpleexplist_AST) &&
					   (null != simpleexplist_AST.getFirstChild()) )
						currentAST.child = simpleexplist_AST.getFirstChild();
					else
						currentAST.child = simpleexplist_AST;
					currentAST.advanceChildToEnd();
		}
		simpleexplist_AST = (AST)currentAST.root;
		returnAST = simpleexplist_AST;
	}
	
}
}
