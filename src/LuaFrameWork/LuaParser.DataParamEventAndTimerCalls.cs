/*
 * Recognizes call and handler forms of a script language keyed by tokens such as _DeleteDbData,
 * _GetDynamicData, _OnCommonData, _DefineStrategyParameters and _OnEventTimer, and builds a syntax
 * tree for each with the antlr tree factory. Nearly every rule follows one pattern: it clears the
 * shared returnAST field and builds its subtree in a local ASTPair, usually with the keyword token
 * as root. It then consumes tokens with match, calls sub-rules such as lstring, conditionfilter,
 * dtsfilter or block, attaches what they left in returnAST, and finally stores its own root in
 * returnAST for its caller. Parentheses, commas and some other tokens are matched without creating
 * nodes, so they never appear in the tree. Alternatives are chosen by LA(1), and in regevt also by
 * LA(2); input that fits no alternative raises NoViableAltException.
 */
using antlr;

public partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Accepts the keyword, "(", two comma-separated arguments and ")", where each argument is a
	/// token-7 node or an lstring subtree. The result is the keyword node with exactly two children
	/// in argument order; the parentheses and the comma add no nodes.
	/// </summary>
	public void deleteDbData()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST deleteDbData_AST = null;
		antlr.collections.AST tmp128_AST = null;
		// LT(1) is read before match because match advances the stream; the keyword node becomes
		// the root that every later child hangs under.
		tmp128_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp128_AST);
		match(LITERAL__DeleteDbData);
		match(LPAREN);
		
		{
			// The argument form is chosen by one token of lookahead; any token other than 7 or
			// STRING_LITERAL raises NoViableAltException before anything is consumed.
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp130_AST = null;
				tmp130_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp130_AST);
				match(7);
				break;
			}
			case STRING_LITERAL:
			{
				lstring();
				// Sub-rule results are attached only outside guessing mode, while token nodes
				// created directly in this rule are attached in both modes.
				if (inputState.guessing==0) {
					astFactory.addASTChild( ref currentAST, returnAST );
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
			case 7:
			{
				antlr.collections.AST tmp131_AST = null;
				tmp131_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp131_AST);
				match(7);
				break;
			}
			case STRING_LITERAL:
			{
				lstring();
				if (inputState.guessing==0) {
					astFactory.addASTChild( ref currentAST, returnAST );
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
		deleteDbData_AST = (antlr.collections.AST)currentAST.root;
		returnAST = deleteDbData_AST;
	}
	
	/// <summary>
	/// Produces the _GetDynamicData node with two children: the lstring subtree and the
	/// conditionfilter subtree. Example: keyword ( 7 5 STRING_LITERAL , 7 5 7 ) gives
	/// keyword(lstring, 7(7)); the leading 7 5 pair is consumed without creating any node.
	/// </summary>
	public void getdync()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST getdync_AST = null;
		antlr.collections.AST tmp134_AST = null;
		tmp134_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp134_AST);
		match(LITERAL__GetDynamicData);
		match(LPAREN);
		
		{
			// An optional leading pair, token 7 then token 5, is consumed and discarded. One token
			// of lookahead suffices because the argument itself must start with STRING_LITERAL; if
			// LA(1) is 7 but token 5 does not follow, match throws.
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case STRING_LITERAL:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		// returnAST has to be read right after lstring returns, because the next sub-rule call
		// resets it to null first.
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		conditionfilter();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getdync_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getdync_AST;
	}
	
	/// <summary>
	/// Builds a subtree rooted at the leading token-7 node; the token 5 after it is dropped, and
	/// the value that follows (a token-7 node or an lstring subtree) becomes the only child. No
	/// trailing delimiter is consumed, so callers must match the following comma or ")".
	/// </summary>
	public void conditionfilter()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST conditionfilter_AST = null;
		antlr.collections.AST tmp137_AST = null;
		tmp137_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp137_AST);
		match(7);
		match(5);
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp139_AST = null;
			tmp139_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp139_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		conditionfilter_AST = (antlr.collections.AST)currentAST.root;
		returnAST = conditionfilter_AST;
	}
	
	/// <summary>
	/// Handler form. The keyword root gets four children in order: the lstring subtree, a node for
	/// token 7 or 8, a token-7 node, and the block subtree. The closing _End and any single token 4
	/// after ")" are consumed without adding nodes.
	/// </summary>
	public void ondync()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST ondync_AST = null;
		antlr.collections.AST tmp141_AST = null;
		tmp141_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp141_AST);
		match(LITERAL__OnDynamicData);
		match(LPAREN);
		
		{
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case STRING_LITERAL:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		
		// Unlike the other arguments, this position accepts token 8 as well as 7; both create a
		// node of their own.
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp145_AST = null;
			tmp145_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp145_AST);
			match(7);
			break;
		}
		case 8:
		{
			antlr.collections.AST tmp146_AST = null;
			tmp146_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp146_AST);
			match(8);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		antlr.collections.AST tmp147_AST = null;
		tmp147_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp147_AST);
		match(7);
		match(RPAREN);
		{
			// Token 4 is optional here. When it is absent, LA(1) must be in tokenSet_22_, or
			// NoViableAltException is raised before block runs.
			if ((LA(1)==4))
			{
				match(4);
			}
			else if ((tokenSet_22_.member(LA(1)))) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
		}
		// The block subtree becomes the last child; block must consume everything up to _End, or
		// the following match fails.
		block();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		ondync_AST = (antlr.collections.AST)currentAST.root;
		returnAST = ondync_AST;
	}
		
	/// <summary>
	/// Accepts only keyword, "(" and ")"; the tree is the lone _Clear node with no children.
	/// </summary>
	public void cleardync()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST cleardync_AST = null;
		antlr.collections.AST tmp150_AST = null;
		tmp150_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp150_AST);
		match(LITERAL__Clear);
		match(LPAREN);
		match(RPAREN);
		cleardync_AST = (antlr.collections.AST)currentAST.root;
		returnAST = cleardync_AST;
	}
	
	/// <summary>
	/// Produces three children: lstring, conditionfilter, lstring. Each lstring argument may carry
	/// its own discarded 7 5 prefix, while the conditionfilter between them keeps its leading token
	/// 7 as the root of its subtree.
	/// </summary>
	public void getstatic()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST getstatic_AST = null;
		antlr.collections.AST tmp152_AST = null;
		tmp152_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp152_AST);
		match(LITERAL__GetCommonData);
		match(LPAREN);
		
		{
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case STRING_LITERAL:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		conditionfilter();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		
		{
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case STRING_LITERAL:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getstatic_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getstatic_AST;
	}
	
	/// <summary>
	/// No keyword root is made up front. The token-8 and token-7 nodes are added as siblings, so
	/// the token-8 node becomes a temporary root with the token-7 node beside it. If token 5
	/// follows, it becomes root over both, and one or more comma-separated apiarg subtrees are
	/// appended. Example: 8 7 5 ( a , b ) gives DTS_FILTER(5(8, 7, a, b)), and 8 7 followed by ")"
	/// gives DTS_FILTER(8, 7). The ")" alternative consumes nothing and leaves the token to the
	/// caller.
	/// </summary>
	public void dtsfilter()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST dtsfilter_AST = null;
		antlr.collections.AST tmp155_AST = null;
		tmp155_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp155_AST);
		match(8);
		antlr.collections.AST tmp156_AST = null;
		tmp156_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp156_AST);
		match(7);
		{
			switch ( LA(1) )
			{
			case 5:
			{
				antlr.collections.AST tmp157_AST = null;
				tmp157_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp157_AST);
				match(5);
				match(LPAREN);
				apiarg();
				if (inputState.guessing==0) {
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{ // ( ... )*
				// The list has at least one apiarg and ends at the first token after an argument
				// that is not a comma.
				for (;;)
				{
					if ((LA(1) == COMMA))
					{
						match(COMMA);
						apiarg();
						if (inputState.guessing==0) {
							astFactory.addASTChild(ref currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
				}    // ( ... )*
				match(RPAREN);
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
		if ( inputState.guessing==0 ) {
			dtsfilter_AST = (antlr.collections.AST)currentAST.root;
			// make with a two-element array puts the imaginary DTS_FILTER node on top and hangs
			// the built tree, siblings included, beneath it as its children.
			dtsfilter_AST = (antlr.collections.AST) astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(DTS_FILTER,"dts_filter")).add(dtsfilter_AST));
			currentAST.root = dtsfilter_AST;
			// The child pointer is moved to the wrapper's last child, so any further addASTChild
			// would append after the existing children rather than overwrite them.
			currentAST.child = dtsfilter_AST!=null &&dtsfilter_AST.getFirstChild()!=null ?
				dtsfilter_AST.getFirstChild() : dtsfilter_AST;
			currentAST.advanceChildToEnd();
		}
		// Outside guessing mode this reads the wrapped tree; during guessing it reads the
		// unwrapped one.
		dtsfilter_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dtsfilter_AST;
	}
	
	/// <summary>
	/// Produces a keyword root with lstring, token-8, token-7 and block children. The optional
	/// token 4 and _End are handled as in ondync, but the middle arguments are a fixed 8 then 7
	/// rather than a choice.
	/// </summary>
	public void onstatic()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST onstatic_AST = null;
		antlr.collections.AST tmp161_AST = null;
		tmp161_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp161_AST);
		match(LITERAL__OnCommonData);
		match(LPAREN);
		
		{
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case STRING_LITERAL:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		antlr.collections.AST tmp165_AST = null;
		tmp165_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp165_AST);
		match(8);
		antlr.collections.AST tmp166_AST = null;
		tmp166_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp166_AST);
		match(7);
		match(RPAREN);
		{
			if ((LA(1)==4))
			{
				match(4);
			}
			else if ((tokenSet_22_.member(LA(1)))) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
		}
		block();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onstatic_AST = (antlr.collections.AST)currentAST.root;
		returnAST = onstatic_AST;
	}
		
	/// <summary>
	/// Produces three children: the update-type node from apiupdatetype, the conditionfilter
	/// subtree and the dtsfilter subtree.
	/// </summary>
	public void updatestatic()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST updatestatic_AST = null;
		antlr.collections.AST tmp169_AST = null;
		tmp169_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp169_AST);
		match(LITERAL__UpdateCommonData);
		match(LPAREN);
		
		{
			// The optional 7 5 prefix is recognized here against the three update-type keywords,
			// because the first argument is _Insert, _Modify or _Delete rather than a string.
			switch ( LA(1) )
			{
			case 7:
			{
				match(7);
				match(5);
				break;
			}
			case LITERAL__Insert:
			case LITERAL__Modify:
			case LITERAL__Delete:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		apiupdatetype();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		conditionfilter();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		// dtsfilter leaves ")" unconsumed in both of its alternatives, so the match that follows
		// closes the call.
		dtsfilter();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		updatestatic_AST = (antlr.collections.AST)currentAST.root;
		returnAST = updatestatic_AST;
	}
	
	/// <summary>
	/// Yields a single node for _Insert, _Modify or _Delete. No root is created, so that node alone
	/// is the result; any other token raises NoViableAltException.
	/// </summary>
	public void apiupdatetype()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST apiupdatetype_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__Insert:
		{
			antlr.collections.AST tmp177_AST = null;
			tmp177_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp177_AST);
			match(LITERAL__Insert);
			apiupdatetype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__Modify:
		{
			antlr.collections.AST tmp178_AST = null;
			tmp178_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp178_AST);
			match(LITERAL__Modify);
			apiupdatetype_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL__Delete:
		{
			antlr.collections.AST tmp179_AST = null;
			tmp179_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp179_AST);
			match(LITERAL__Delete);
			apiupdatetype_AST = (antlr.collections.AST)currentAST.root;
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
	/// Produces a keyword root with two children: a token-7 node or an lstring subtree, then, after
	/// the comma, a mandatory token-7 node.
	/// </summary>
	public void gettextdata()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST gettextdata_AST = null;
		antlr.collections.AST tmp180_AST = null;
		tmp180_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp180_AST);
		match(LITERAL__GetTextData);
		match(LPAREN);
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp182_AST = null;
			tmp182_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp182_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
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
		antlr.collections.AST tmp183_AST = null;
		tmp183_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp183_AST);
		match(7);
		match(RPAREN);
		gettextdata_AST = (antlr.collections.AST)currentAST.root;
		returnAST = gettextdata_AST;
	}
	
	/// <summary>
	/// Accepts the keyword, an optional token 4, zero or more paramdef entries while LA(1) is in
	/// tokenSet_23_, and then _End. Each entry's PARAM_DEF subtree becomes a child of the keyword
	/// in source order, so an empty list yields the keyword node alone.
	/// </summary>
	public void defparamevt()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST defparamevt_AST = null;
		antlr.collections.AST tmp185_AST = null;
		tmp185_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp185_AST);
		match(LITERAL__DefineStrategyParameters);
		{
			// Without a leading token 4, only _End or token types 165, 166, 583 and 584 may follow
			// the keyword; any other token raises NoViableAltException.
			switch ( LA(1) )
			{
			case 4:
			{
				match(4);
				break;
			}
			case LITERAL__End:
			case 165:
			case 166:
			case 583:
			case 584:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			{ // ( ... )*
			// The loop stops at the first token outside tokenSet_23_, and _End must come next.
			for (;;)
			{
				if ((tokenSet_23_.member(LA(1))))
				{
					paramdef();
					if (inputState.guessing==0) {
						astFactory.addASTChild(ref currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
				
			}
			}    // ( ... )*
			match(LITERAL__End);
			defparamevt_AST = (antlr.collections.AST)currentAST.root;
			returnAST = defparamevt_AST;
		}
		
	/// <summary>
	/// Parses one entry in this order: an apitype, a token-7 node, an optional token 5 with a
	/// simpleexp, optional _Min, _Max and _Comment clauses, and an optional trailing token 4.
	/// Because apitype's result becomes the temporary root, the token-7 node is added as its
	/// sibling. Example: apitype 7 _Min n gives PARAM_DEF(apitype, 7, Min(n)).
	/// </summary>
	public void paramdef()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST paramdef_AST = null;
		apitype();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		antlr.collections.AST tmp187_AST = null;
		tmp187_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp187_AST);
		match(7);
		{
			// Token 5 becomes root over the apitype and token-7 nodes. The simpleexp subtree and
			// any later Min, Max or Comment subtrees are then appended under it, giving
			// PARAM_DEF(5(apitype, 7, e, ...)).
			switch ( LA(1) )
			{
			case 5:
			{
				antlr.collections.AST tmp188_AST = null;
				tmp188_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp188_AST);
				match(5);
				simpleexp();
				if (inputState.guessing==0) {
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case LITERAL__Min:
			case LITERAL__Max:
			case LITERAL__Comment:
			case LITERAL__End:
			case 165:
			case 166:
			case 583:
			case 584:
			case 4:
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
				// Each later switch no longer lists the clauses already passed, which enforces the
				// order _Min, _Max, _Comment. For example, _Max followed by _Min passes the Max
				// check but fails at the _Comment check.
				switch ( LA(1) )
				{
				case LITERAL__Min:
				{
					parammin();
					if (inputState.guessing==0) {
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case LITERAL__End:
				case LITERAL__Max:
				case LITERAL__Comment:
				case 165:
				case 166:
				case 583:
				case 584:
				case 4:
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
					case LITERAL__Max:
					{
						parammax();
						if (inputState.guessing==0) {
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						break;
					}
					case LITERAL__End:
					case LITERAL__Comment:
					case 165:
					case 166:
					case 583:
					case 584:
					case 4:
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
						case LITERAL__Comment:
						{
							paramcom();
							if (inputState.guessing==0) {
								astFactory.addASTChild(ref currentAST, returnAST);
							}
							break;
						}
						case LITERAL__End:
						case 165:
						case 166:
						case 583:
						case 584:
						case 4:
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
							case 4:
							{
								match(4);
								break;
							}
							case LITERAL__End:
							case 165:
							case 166:
							case 583:
							case 584:
							{
								break;
							}
							default:
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
							 }
							}
							if ( inputState.guessing==0 ) {
								paramdef_AST = (antlr.collections.AST)currentAST.root;
								// In the same way as dtsfilter, the entry is wrapped under an
								// imaginary PARAM_DEF node only outside guessing mode.
								paramdef_AST = (antlr.collections.AST) astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(PARAM_DEF,"param_define")).add(paramdef_AST));
								currentAST.root = paramdef_AST;
								currentAST.child = paramdef_AST!=null &&paramdef_AST.getFirstChild()!=null ?
									paramdef_AST.getFirstChild() : paramdef_AST;
								currentAST.advanceChildToEnd();
							}
							paramdef_AST = (antlr.collections.AST)currentAST.root;
							returnAST = paramdef_AST;
						}
						
	/// <summary>
	/// Produces a _Min root with a number child when the next token type is 54 or 55. With a
	/// leading MINUS, MINUS becomes the root and holds the _Min node and then the number as its
	/// children, so _Min - n gives MINUS(Min, n).
	/// </summary>
	public void parammin()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST parammin_AST = null;
		antlr.collections.AST tmp192_AST = null;
		tmp192_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp192_AST);
		match(LITERAL__Min);
		{
			switch ( LA(1) )
			{
			case 54:
			case 55:
			{
				number();
				if (inputState.guessing==0) {
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case MINUS:
			{
				antlr.collections.AST tmp195_AST = null;
				tmp195_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp195_AST);
				match(MINUS);
				number();
				if (inputState.guessing==0) {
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
			parammin_AST = (antlr.collections.AST)currentAST.root;
			returnAST = parammin_AST;
		}
		
	/// <summary>
	/// Has the same shape as parammin, with _Max in place of _Min: _Max - n gives MINUS(Max, n).
	/// </summary>
	public void parammax()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST parammax_AST = null;
		antlr.collections.AST tmp198_AST = null;
		tmp198_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp198_AST);
		match(LITERAL__Max);
		{
			switch ( LA(1) )
			{
			case 54:
			case 55:
			{
				number();
				if (inputState.guessing==0) {
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case MINUS:
			{
				antlr.collections.AST tmp201_AST = null;
				tmp201_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp201_AST);
				match(MINUS);
				number();
				if (inputState.guessing==0) {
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
			parammax_AST = (antlr.collections.AST)currentAST.root;
			returnAST = parammax_AST;
		}
		
	/// <summary>
	/// Produces a _Comment root with one lstring child; there is no alternative, so anything
	/// lstring rejects fails here.
	/// </summary>
	public void paramcom()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST paramcom_AST = null;
		antlr.collections.AST tmp204_AST = null;
		tmp204_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp204_AST);
		match(LITERAL__Comment);
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		paramcom_AST = (antlr.collections.AST)currentAST.root;
		returnAST = paramcom_AST;
	}
	
	/// <summary>
	/// Produces a keyword root with a token-8 node, a token-7 node and the block subtree as
	/// children, followed by the usual optional token 4 and the closing _End.
	/// </summary>
	public void onparamchanged()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST onparamchanged_AST = null;
		antlr.collections.AST tmp206_AST = null;
		tmp206_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp206_AST);
		match(LITERAL__OnEventParameterChanged);
		match(LPAREN);
		antlr.collections.AST tmp208_AST = null;
		tmp208_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp208_AST);
		match(8);
		antlr.collections.AST tmp209_AST = null;
		tmp209_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp209_AST);
		match(7);
		match(RPAREN);
		{
			if ((LA(1)==4))
			{
				match(4);
			}
			else if ((tokenSet_22_.member(LA(1)))) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
		}
		block();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onparamchanged_AST = (antlr.collections.AST)currentAST.root;
		returnAST = onparamchanged_AST;
	}
		
	/// <summary>
	/// Takes four arguments, each a token-7 node or an lstring subtree, added as children in order.
	/// Each may have a discarded 7 5 prefix, and since a bare argument may also be token 7, two
	/// tokens decide. Token 7 followed by 5 is the prefix; token 7 or a string followed by a comma
	/// (or ")" for the last argument) is a bare argument. Example: 7 5 7 , drops the prefix and
	/// keeps the second 7; 7 7 fails at once.
	/// </summary>
	public void regevt()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST regevt_AST = null;
		antlr.collections.AST tmp211_AST = null;
		tmp211_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp211_AST);
		match(LITERAL__RegisterEventObject);
		match(LPAREN);
		
		// After the prefix is consumed, nothing checks the next token until the switch below,
		// which then requires 7 or STRING_LITERAL.
		if((LA(1)==7) && (LA(2)==5))
		{
			match(7);
			match(5);
		}
		else if ((LA(1)==7 || LA(1)==STRING_LITERAL) && (LA(2)==COMMA)) {
		}
		else {
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp214_AST = null;
			tmp214_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp214_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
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
		
		if((LA(1)==7) && (LA(2)==5))
		{
			match(7);
			match(5);
		}
		else if ((LA(1)==7 || LA(1)==STRING_LITERAL) && (LA(2)==COMMA)) {
		}
		else {
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp218_AST = null;
			tmp218_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp218_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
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
		
		if((LA(1)==7) && (LA(2)==5))
		{
			match(7);
			match(5);
		}
		else if ((LA(1)==7 || LA(1)==STRING_LITERAL) && (LA(2)==COMMA)) {
		}
		else {
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp222_AST = null;
			tmp222_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp222_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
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
		
		// For the fourth argument, a bare value must be followed by ")" instead of a comma.
		if((LA(1)==7) && (LA(2)==5))
		{
			match(7);
			match(5);
		}
		else if ((LA(1)==7 || LA(1)==STRING_LITERAL) && (LA(2)==RPAREN)) {
		}
		else {
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp226_AST = null;
			tmp226_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp226_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		match(RPAREN);
		regevt_AST = (antlr.collections.AST)currentAST.root;
		returnAST = regevt_AST;
	}
	
	/// <summary>
	/// Produces a keyword root with two mandatory token-7 nodes (no comma between them), an
	/// optional third token-7 node after a comma, then ")", the block subtree and _End. Unlike the
	/// other handlers, this rule accepts no token 4 before block.
	/// </summary>
	public void onevt()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST onevt_AST = null;
		antlr.collections.AST tmp229_AST = null;
		tmp229_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp229_AST);
		match(LITERAL__OnEventDefined);
		match(LPAREN);
		antlr.collections.AST tmp231_AST = null;
		tmp231_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp231_AST);
		match(7);
		antlr.collections.AST tmp232_AST = null;
		tmp232_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp232_AST);
		match(7);
		{
			switch ( LA(1) )
			{
			case COMMA:
			{
				match(COMMA);
				antlr.collections.AST tmp234_AST = null;
				tmp234_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp234_AST);
				match(7);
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
			block();
			if (inputState.guessing==0) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL__End);
			onevt_AST = (antlr.collections.AST)currentAST.root;
			returnAST = onevt_AST;
		}
		
	/// <summary>
	/// Produces an _EventName root with one lstring child; the token 5 between them is dropped.
	/// </summary>
	public void evtname()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST evtname_AST = null;
		antlr.collections.AST tmp236_AST = null;
		tmp236_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp236_AST);
		match(LITERAL__EventName);
		match(5);
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		evtname_AST = (antlr.collections.AST)currentAST.root;
		returnAST = evtname_AST;
	}
	
	/// <summary>
	/// Produces an _EventID root; the token 5 is dropped, and the child is either a token-7 node or
	/// an lstring subtree.
	/// </summary>
	public void evtid()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST evtid_AST = null;
		antlr.collections.AST tmp238_AST = null;
		tmp238_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp238_AST);
		match(LITERAL__EventID);
		match(5);
		
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp240_AST = null;
			tmp240_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp240_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (inputState.guessing==0) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		 }
		evtid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = evtid_AST;
	}
	
	/// <summary>
	/// Produces a keyword root with the timename subtree and then the block subtree as children;
	/// timename is required inside the parentheses.
	/// </summary>
	public void ontimer()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST ontimer_AST = null;
		antlr.collections.AST tmp242_AST = null;
		tmp242_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp242_AST);
		match(LITERAL__OnEventTimer);
		match(LPAREN);
		timename();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		{
			if ((LA(1)==4))
			{
				match(4);
			}
			else if ((tokenSet_22_.member(LA(1)))) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
		}
		block();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		ontimer_AST = (antlr.collections.AST)currentAST.root;
		returnAST = ontimer_AST;
	}
		
	/// <summary>
	/// Produces a _TimerName root with one lstring child after a discarded token 5.
	/// </summary>
	public void timename()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST timename_AST = null;
		antlr.collections.AST tmp244_AST = null;
		tmp244_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp244_AST);
		match(LITERAL__TimerName);
		match(5);
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		timename_AST = (antlr.collections.AST)currentAST.root;
		returnAST = timename_AST;
	}
	
	/// <summary>
	/// Produces an _EndTime root with one lstring child after a discarded token 5.
	/// </summary>
	public void endtime()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST endtime_AST = null;
		antlr.collections.AST tmp246_AST = null;
		tmp246_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp246_AST);
		match(LITERAL__EndTime);
		match(5);
		lstring();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		endtime_AST = (antlr.collections.AST)currentAST.root;
		returnAST = endtime_AST;
	}
	
	/// <summary>
	/// Produces an _Interval root whose single child comes from number rather than lstring; the
	/// token 5 before it is dropped.
	/// </summary>
	public void interval()//throws RecognitionException, TokenStreamException 
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST interval_AST = null;
		antlr.collections.AST tmp248_AST = null;
		tmp248_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp248_AST);
		match(LITERAL__Interval);
		match(5);
		number();
		if (inputState.guessing==0) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		interval_AST = (antlr.collections.AST)currentAST.root;
		returnAST = interval_AST;
	}
}
