/*
 * Recognises the call forms of a set of built-in script functions in a token stream and turns each
 * call into a small syntax tree. The root of the tree is the function's keyword token and its
 * children are the argument trees. Every method follows the same path: clear the shared returnAST
 * field, build a node from the current lookahead token, make it the root of a local ASTPair,
 * consume the keyword and its punctuation with match, then append each argument as a child.
 * Arguments parsed by another rule (lstring, number, timename and the like) hand their tree back
 * through returnAST, so the caller reads it immediately, and such a tree is attached only when
 * inputState.guessing is zero. A token that no alternative accepts ends the rule with
 * NoViableAltException, and on success the finished tree is left in returnAST for the caller.
 */
namespace LuaFrameWork {
    using antlr;


    public 	partial class LuaParser	: antlr.LLkParser
 {
        /// <summary>
        /// Parses a timer start call: a required timer name, then up to three optional keyword
        /// clauses (StartTime, Interval, MaxNumber) in that fixed order, then an optional trailing
        /// endtime clause, then the closing parenthesis. The resulting tree has the keyword as root
        /// and one child per clause present, in the order they were read.
        /// </summary>
        public void starttimer()//throws RecognitionException, TokenStreamException
{
		
		// Cleared first so the field holds nothing from this rule until the last step stores the
		// finished tree; a nested rule called below may overwrite it in between.
		returnAST = null;
		// The pair tracks the tree's root and its last child, so each addASTChild call appends
		// after the previous one and children keep source order.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST starttimer_AST = null;
		antlr.collections.AST tmp173_AST = null;
		// The node is built from LT(1) before match consumes that token, so it carries the keyword
		// token itself.
		tmp173_AST = astFactory.create(LT(1));
		// Making the keyword the root means every argument added afterwards hangs beneath it
		// rather than beside it.
		astFactory.makeASTRoot(ref currentAST, tmp173_AST);
		match(LITERAL__StartTimer);
		match(LPAREN);
		// timename reports its subtree through returnAST, and the next step reads it before any
		// other rule call can replace it.
		timename();
		// While the parser is only guessing (guessing above zero), tokens are still consumed but
		// no tree is assembled.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// Every optional clause and endtime begins with a comma, so one token of lookahead can't
		// choose; the second token, the clause keyword, decides. For example, with input ",
		// _StartTime ..." LA(1) is COMMA and LA(2) is LITERAL__StartTime, so this branch runs.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__StartTime))
		{
			match(COMMA);
			starttime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN || LA(1) == COMMA)) && (tokenSet_24_.member(LA(2)))) {
		}
		else
		{
			// Reached when the next token is neither a comma followed by the StartTime keyword nor
			// a comma or closing parenthesis followed by a member of tokenSet_24_. For example, a
			// bare identifier where ")" was expected ends here.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// Same two-token test for the Interval clause. Because the blocks run in a fixed order, an
		// Interval clause written before a StartTime clause is consumed here, and the later
		// StartTime clause is then no longer recognised as one.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__Interval))
		{
			match(COMMA);
			interval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN || LA(1) == COMMA)) && (tokenSet_25_.member(LA(2)))) {
		}
		else
		{
			// Thrown when the token pair after the previous clause fits neither an Interval clause
			// nor the empty choice allowed by tokenSet_25_.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// Third optional clause; its empty choice is allowed only when LA(2) belongs to
		// tokenSet_26_.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__MaxNumber))
		{
			match(COMMA);
			maxnumber();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN || LA(1) == COMMA)) && (tokenSet_26_.member(LA(2)))) {
		}
		else
		{
			// Thrown when the token pair fits neither a MaxNumber clause nor the empty choice.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		// After the three optional clauses only ")" or a comma may follow; nothing else is
		// accepted at this point.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		// Any comma left here is taken as the start of endtime without checking the token after
		// it. For example, "( t , _StartTime ... , _Interval ... , x )" reaches this case with the
		// third comma and passes "x" to endtime.
		case COMMA:
		{
			{
			match(COMMA);
			endtime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		// The closing parenthesis is consumed but not added to the tree.
		match(RPAREN);
		// The root is still the keyword node set by makeASTRoot; the clause subtrees are its
		// children.
		starttimer_AST = currentAST.root;
		returnAST = starttimer_AST;
	}
	
	/// <summary>
	/// Parses a StartTime clause: the keyword, a token of type 5, then a string via lstring. The
	/// tree is the keyword with the string's subtree as its only child.
	/// </summary>
	public void starttime()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST starttime_AST = null;
		antlr.collections.AST tmp174_AST = null;
		tmp174_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp174_AST);
		match(LITERAL__StartTime);
		// Token type 5 is required between the keyword and the value, but it is consumed without
		// becoming a node.
		match(5);
		// lstring leaves the string's tree in returnAST, and the following step attaches it under
		// the keyword.
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		starttime_AST = currentAST.root;
		returnAST = starttime_AST;
	}
	
	/// <summary>
	/// Parses a MaxNumber clause with the same shape as starttime, except that its value is read by
	/// number instead of lstring.
	/// </summary>
	public void maxnumber()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST maxnumber_AST = null;
		antlr.collections.AST tmp175_AST = null;
		tmp175_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp175_AST);
		match(LITERAL__MaxNumber);
		match(5);
		// number's tree becomes the clause's only child when not guessing.
		number();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		maxnumber_AST = currentAST.root;
		returnAST = maxnumber_AST;
	}
	
	/// <summary>
	/// Parses a stop call that takes exactly one timer name and produces a keyword root with that
	/// name's subtree as its single child.
	/// </summary>
	public void stoptimer()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stoptimer_AST = null;
		antlr.collections.AST tmp176_AST = null;
		tmp176_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp176_AST);
		match(LITERAL__StopTimer);
		match(LPAREN);
		timename();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// A second argument here fails, because a comma does not match RPAREN.
		match(RPAREN);
		stoptimer_AST = currentAST.root;
		returnAST = stoptimer_AST;
	}
	
	/// <summary>
	/// Parses a call with empty parentheses. The tree is the keyword node alone, since the
	/// parentheses are matched but never added.
	/// </summary>
	public void createportforders() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createportforders_AST = null;
		antlr.collections.AST tmp177_AST = null;
		tmp177_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp177_AST);
		// Any token other than "(" then ")" after this keyword raises a mismatch from match, so
		// arguments are rejected.
		match(LITERAL__CreatePortfolioOrders);
		match(LPAREN);
		match(RPAREN);
		createportforders_AST = currentAST.root;
		returnAST = createportforders_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly one argument, which must be a token of type 7. That token becomes
	/// the single child.
	/// </summary>
	public void sendorders()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendorders_AST = null;
		antlr.collections.AST tmp178_AST = null;
		tmp178_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp178_AST);
		match(LITERAL__SendOrders);
		match(LPAREN);
		// The argument node is built straight from LT(1) and added as a child, rather than coming
		// back from another rule through returnAST.
		antlr.collections.AST tmp179_AST = null;
		tmp179_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp179_AST);
		// match is called after the node is made, so the child holds the token that was just
		// checked. A string literal in this place is rejected.
		match(7);
		match(RPAREN);
		sendorders_AST = currentAST.root;
		returnAST = sendorders_AST;
	}
	
	/// <summary>
	/// Empty-argument form like createportforders, keyed on LITERAL__GetPortfolioID.
	/// </summary>
	public void getportfid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportfid_AST = null;
		antlr.collections.AST tmp180_AST = null;
		tmp180_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp180_AST);
		match(LITERAL__GetPortfolioID);
		match(LPAREN);
		match(RPAREN);
		getportfid_AST = currentAST.root;
		returnAST = getportfid_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetStrategyVersion; its tree is a lone root node.
	/// </summary>
	public void getssversion()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssversion_AST = null;
		antlr.collections.AST tmp181_AST = null;
		tmp181_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp181_AST);
		match(LITERAL__GetStrategyVersion);
		match(LPAREN);
		match(RPAREN);
		getssversion_AST = currentAST.root;
		returnAST = getssversion_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetStrategyID.
	/// </summary>
	public void getssid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssid_AST = null;
		antlr.collections.AST tmp182_AST = null;
		tmp182_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp182_AST);
		match(LITERAL__GetStrategyID);
		match(LPAREN);
		match(RPAREN);
		getssid_AST = currentAST.root;
		returnAST = getssid_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetPortfolio.
	/// </summary>
	public void getportf()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportf_AST = null;
		antlr.collections.AST tmp183_AST = null;
		tmp183_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp183_AST);
		match(LITERAL__GetPortfolio);
		match(LPAREN);
		match(RPAREN);
		getportf_AST = currentAST.root;
		returnAST = getportf_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetDealerID.
	/// </summary>
	public void getdealerid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getdealerid_AST = null;
		antlr.collections.AST tmp184_AST = null;
		tmp184_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp184_AST);
		match(LITERAL__GetDealerID);
		match(LPAREN);
		match(RPAREN);
		getdealerid_AST = currentAST.root;
		returnAST = getdealerid_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetPortfolioContent.
	/// </summary>
	public void getportfcontent()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportfcontent_AST = null;
		antlr.collections.AST tmp185_AST = null;
		tmp185_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp185_AST);
		match(LITERAL__GetPortfolioContent);
		match(LPAREN);
		match(RPAREN);
		getportfcontent_AST = currentAST.root;
		returnAST = getportfcontent_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetFileRoot.
	/// </summary>
	public void getfileroot()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getfileroot_AST = null;
		antlr.collections.AST tmp186_AST = null;
		tmp186_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp186_AST);
		match(LITERAL__GetFileRoot);
		match(LPAREN);
		match(RPAREN);
		getfileroot_AST = currentAST.root;
		returnAST = getfileroot_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetHostname.
	/// </summary>
	public void gethostname()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST gethostname_AST = null;
		antlr.collections.AST tmp187_AST = null;
		tmp187_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp187_AST);
		match(LITERAL__GetHostname);
		match(LPAREN);
		match(RPAREN);
		gethostname_AST = currentAST.root;
		returnAST = gethostname_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetServicePort.
	/// </summary>
	public void getssport()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssport_AST = null;
		antlr.collections.AST tmp188_AST = null;
		tmp188_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp188_AST);
		match(LITERAL__GetServicePort);
		match(LPAREN);
		match(RPAREN);
		getssport_AST = currentAST.root;
		returnAST = getssport_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetProcessID.
	/// </summary>
	public void getprocessid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getprocessid_AST = null;
		antlr.collections.AST tmp189_AST = null;
		tmp189_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp189_AST);
		match(LITERAL__GetProcessID);
		match(LPAREN);
		match(RPAREN);
		getprocessid_AST = currentAST.root;
		returnAST = getprocessid_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetWorkstationNo.
	/// </summary>
	public void getwsno()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getwsno_AST = null;
		antlr.collections.AST tmp190_AST = null;
		tmp190_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp190_AST);
		match(LITERAL__GetWorkstationNo);
		match(LPAREN);
		match(RPAREN);
		getwsno_AST = currentAST.root;
		returnAST = getwsno_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetStartTime.
	/// </summary>
	public void getstarttime()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getstarttime_AST = null;
		antlr.collections.AST tmp191_AST = null;
		tmp191_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp191_AST);
		match(LITERAL__GetStartTime);
		match(LPAREN);
		match(RPAREN);
		getstarttime_AST = currentAST.root;
		returnAST = getstarttime_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__CreateBasket; the result is a single keyword node.
	/// </summary>
	public void createbskt()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssport_AST = null;
		antlr.collections.AST tmp192_AST = null;
		tmp192_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp192_AST);
		match(LITERAL__CreateBasket);
		match(LPAREN);
		match(RPAREN);
		getssport_AST = currentAST.root;
		returnAST = getssport_AST;
	}
	
	/// <summary>
	/// Parses a call with one required argument and an optional second, each either a type 7 token
	/// or a string literal. The tree gets one or two children in source order.
	/// </summary>
	public void createbasketcancelbskt() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createbasketcancelbskt_AST = null;
		antlr.collections.AST tmp193_AST = null;
		tmp193_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp193_AST);
		match(LITERAL__CreateBasketCancelBasket);
		match(LPAREN);
		// The first argument form is picked by LA(1) alone: type 7 becomes a plain token node,
		// while STRING_LITERAL goes through lstring.
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp194_AST = null;
			tmp194_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp194_AST);
			match(7);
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
			// Thrown for an empty argument list, since ")" is neither form.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		{
		// ")" ends the call with one child; a comma introduces the second argument.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		case COMMA:
		{
			{
			match(COMMA);
			{
			// The second argument accepts the same two forms as the first.
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp195_AST = null;
				tmp195_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp195_AST);
				match(7);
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
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// A third argument fails here. For example, "( a , b , c )" reaches this match with a
		// comma as LA(1).
		match(RPAREN);
		createbasketcancelbskt_AST = currentAST.root;
		returnAST = createbasketcancelbskt_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__CreateNewOrder.
	/// </summary>
	public void createneworder()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createneworder_AST = null;
		antlr.collections.AST tmp196_AST = null;
		tmp196_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp196_AST);
		match(LITERAL__CreateNewOrder);
		match(LPAREN);
		match(RPAREN);
		createneworder_AST = currentAST.root;
		returnAST = createneworder_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__CreateCancelOrder.
	/// </summary>
	public void createcancelodr()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createcancelodr_AST = null;
		antlr.collections.AST tmp197_AST = null;
		tmp197_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp197_AST);
		match(LITERAL__CreateCancelOrder);
		match(LPAREN);
		match(RPAREN);
		createcancelodr_AST = currentAST.root;
		returnAST = createcancelodr_AST;
	}
	
	/// <summary>
	/// Parses a call that takes either no arguments or exactly two, each a type 7 token or a string
	/// literal.
	/// </summary>
	public void createmanualnewaccept() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createmanualnewaccept_AST = null;
		antlr.collections.AST tmp198_AST = null;
		tmp198_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp198_AST);
		match(LITERAL__CreateManualNewAccept);
		match(LPAREN);
		{
		// A type 7 token or string literal in first place commits to the two-argument form, while
		// ")" selects the empty form.
		switch ( LA(1) )
		{
		case 7:
		case STRING_LITERAL:
		{
			{
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp199_AST = null;
				tmp199_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp199_AST);
				match(7);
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
			// The comma is required once the first argument is read. For example, "( a )" fails
			// here because LA(1) is RPAREN.
			match(COMMA);
			{
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp200_AST = null;
				tmp200_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp200_AST);
				match(7);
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
		case RPAREN:
		{
			break;
		}
		// Any other first token, such as a comma right after "(", is rejected.
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		createmanualnewaccept_AST = currentAST.root;
		returnAST = createmanualnewaccept_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly one argument, either a type 7 token or a string literal, stored
	/// as the single child.
	/// </summary>
	public void createmanualnewreject() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createmanualnewreject_AST = null;
		antlr.collections.AST tmp201_AST = null;
		tmp201_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp201_AST);
		match(LITERAL__CreateManualNewReject);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp202_AST = null;
			tmp202_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp202_AST);
			match(7);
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
		// A second argument makes this match fail, because the comma does not match RPAREN.
		match(RPAREN);
		createmanualnewreject_AST = currentAST.root;
		returnAST = createmanualnewreject_AST;
	}
	
	/// <summary>
	/// Parses a call that takes either no arguments or exactly five, each a type 7 token or a
	/// string literal. The tree has zero or five children in source order.
	/// </summary>
	public void createmanualexecution() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createmanualexecution_AST = null;
		antlr.collections.AST tmp204_AST = null;
		tmp204_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp204_AST);
		match(LITERAL__CreateManualExecution);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		// A first argument commits to all five. For example, "( a , b , c )" reads three arguments
		// and then fails at the comma expected before the fourth.
		case 7:
		case STRING_LITERAL:
		{
			{
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp205_AST = null;
				tmp205_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp205_AST);
				match(7);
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
			// Each of the four commas in the five-argument form is required; none of the later
			// arguments can be omitted.
			match(COMMA);
			{
			switch ( LA(1) )
			{
			case 7:
			{
				antlr.collections.AST tmp206_AST = null;
				tmp206_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp206_AST);
				match(7);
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
			case 7:
			{
				antlr.collections.AST tmp207_AST = null;
				tmp207_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp207_AST);
				match(7);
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
			case 7:
			{
				antlr.collections.AST tmp208_AST = null;
				tmp208_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp208_AST);
				match(7);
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
			case 7:
			{
				antlr.collections.AST tmp209_AST = null;
				tmp209_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp209_AST);
				match(7);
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
			// The fifth argument accepts the same two forms as the others; only its extra braces
			// differ.
			match(COMMA);
			{
			switch ( LA(1) )
			{
			case 7:
			{
				{
				antlr.collections.AST tmp210_AST = null;
				tmp210_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp210_AST);
				match(7);
				}
				break;
			}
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
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			break;
		}
		// ")" right after "(" takes the empty form and leaves the keyword node with no children.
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
		createmanualexecution_AST = currentAST.root;
		returnAST = createmanualexecution_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly two arguments, each a type 7 token or a string literal. Neither
	/// argument is optional, so the tree always has two children.
	/// </summary>
	public void createcancelexecution() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createcancelexecution_AST = null;
		antlr.collections.AST tmp211_AST = null;
		tmp211_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp211_AST);
		match(LITERAL__CreateCancelExecution);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp212_AST = null;
			tmp212_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp212_AST);
			match(7);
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
		// The comma between the two arguments is mandatory, so a single argument fails here.
		match(COMMA);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp213_AST = null;
			tmp213_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp213_AST);
			match(7);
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
		match(RPAREN);
		createcancelexecution_AST = currentAST.root;
		returnAST = createcancelexecution_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly one type 7 token argument, built the same way as in sendorders.
	/// </summary>
	public void destroybskt() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST destroybskt_AST = null;
		antlr.collections.AST tmp215_AST = null;
		tmp215_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp215_AST);
		match(LITERAL__DestroyBasket);
		match(LPAREN);
		antlr.collections.AST tmp216_AST = null;
		tmp216_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp216_AST);
		match(7);
		match(RPAREN);
		destroybskt_AST = currentAST.root;
		returnAST = destroybskt_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly one argument, either a type 7 token or a string literal.
	/// </summary>
	public void apilog() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apilog_AST = null;
		antlr.collections.AST tmp217_AST = null;
		tmp217_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp217_AST);
		match(LITERAL__WriteAplLog);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp218_AST = null;
			tmp218_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp218_AST);
			match(7);
			break;
		}
		case STRING_LITERAL:
		{
			// A string argument arrives as lstring's tree, while a type 7 argument is a single
			// token node; a consumer of the tree sees either shape as the one child.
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
		match(RPAREN);
		apilog_AST = currentAST.root;
		returnAST = apilog_AST;
	}
	
	/// <summary>
	/// One-argument form like apilog, keyed on LITERAL__WriteErrorLog.
	/// </summary>
	public void errlog() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST errlog_AST = null;
		antlr.collections.AST tmp219_AST = null;
		tmp219_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp219_AST);
		match(LITERAL__WriteErrorLog);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp220_AST = null;
			tmp220_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp220_AST);
			match(7);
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
		match(RPAREN);
		errlog_AST = currentAST.root;
		returnAST = errlog_AST;
	}
	
	/// <summary>
	/// One-argument form keyed on LITERAL__WriteCatchAplLog.
	/// </summary>
	public void writeCatchAplLog() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST writeCatchAplLog_AST = null;
		antlr.collections.AST tmp221_AST = null;
		tmp221_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp221_AST);
		match(LITERAL__WriteCatchAplLog);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp222_AST = null;
			tmp222_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp222_AST);
			match(7);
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
		match(RPAREN);
		writeCatchAplLog_AST = currentAST.root;
		returnAST = writeCatchAplLog_AST;
	}
	
	/// <summary>
	/// One-argument form keyed on LITERAL__WriteCatchErrorLog.
	/// </summary>
	public void writeCatchErrorLog() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST writeCatchErrorLog_AST = null;
		antlr.collections.AST tmp223_AST = null;
		tmp223_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp223_AST);
		match(LITERAL__WriteCatchErrorLog);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp224_AST = null;
			tmp224_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp224_AST);
			match(7);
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
		match(RPAREN);
		writeCatchErrorLog_AST = currentAST.root;
		returnAST = writeCatchErrorLog_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly two arguments, each a type 7 token or a string literal. The two
	/// children appear in the order written.
	/// </summary>
	public void getAccount() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getAccount_AST = null;
		antlr.collections.AST tmp225_AST = null;
		tmp225_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp225_AST);
		match(LITERAL__RegAccount);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp226_AST = null;
			tmp226_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp226_AST);
			match(7);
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
		// Without this comma the call is rejected; there is no one-argument form.
		match(COMMA);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp227_AST = null;
			tmp227_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp227_AST);
			match(7);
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
		match(RPAREN);
		getAccount_AST = currentAST.root;
		returnAST = getAccount_AST;
	}
	
	/// <summary>
	/// Two-argument form with the same layout as getAccount, keyed on LITERAL__GetInvestorID.
	/// </summary>
	public void getInvestorID() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getInvestorID_AST = null;
		antlr.collections.AST tmp228_AST = null;
		tmp228_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp228_AST);
		match(LITERAL__GetInvestorID);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp229_AST = null;
			tmp229_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp229_AST);
			match(7);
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
		match(COMMA);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp230_AST = null;
			tmp230_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp230_AST);
			match(7);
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
		match(RPAREN);
		getInvestorID_AST = currentAST.root;
		returnAST = getInvestorID_AST;
	}
	
	/// <summary>
	/// Parses a call with exactly one argument, a type 7 token or a string literal. The extra
	/// braces around the branches don't change the tree.
	/// </summary>
	public void getInvestorPWD() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getInvestorPWD_AST = null;
		antlr.collections.AST tmp231_AST = null;
		tmp231_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp231_AST);
		match(LITERAL__GetInvestorPWD);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp232_AST = null;
			tmp232_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp232_AST);
			match(7);
			break;
		}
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
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// A second argument fails here, since only ")" may follow the single argument.
		match(RPAREN);
		getInvestorPWD_AST = currentAST.root;
		returnAST = getInvestorPWD_AST;
	}
	
	/// <summary>
	/// One-argument form keyed on LITERAL__ExecPerl; the argument is kept as the single child.
	/// </summary>
	public void execperl()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST execperl_AST = null;
		antlr.collections.AST tmp233_AST = null;
		tmp233_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp233_AST);
		match(LITERAL__ExecPerl);
		match(LPAREN);
		switch ( LA(1) )
		{
		case 7:
		{
			antlr.collections.AST tmp234_AST = null;
			tmp234_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp234_AST);
			match(7);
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
		match(RPAREN);
		execperl_AST = currentAST.root;
		returnAST = execperl_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetNowTime.
	/// </summary>
	public void getnow()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getnow_AST = null;
		antlr.collections.AST tmp235_AST = null;
		tmp235_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp235_AST);
		match(LITERAL__GetNowTime);
		match(LPAREN);
		match(RPAREN);
		getnow_AST = currentAST.root;
		returnAST = getnow_AST;
	}
	
	/// <summary>
	/// Empty-argument form keyed on LITERAL__GetNowDate; like the other empty forms, its tree is
	/// just the keyword node.
	/// </summary>
	public void getnowdate()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getnowdate_AST = null;
		antlr.collections.AST tmp236_AST = null;
		tmp236_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp236_AST);
		match(LITERAL__GetNowDate);
		match(LPAREN);
		match(RPAREN);
		getnowdate_AST = currentAST.root;
		returnAST = getnowdate_AST;
	}
	 }
	
}
