/*
 * Recognizes the trading, market-data, timer and session calls and event-handler definitions of a
 * script grammar, one recursive-descent rule method per construct, and builds a tree for each.
 * Every rule makes its keyword token the root node and attaches argument subtrees and selected
 * tokens as children in source order. Punctuation such as parentheses, commas, equals signs,
 * optional semicolons and the closing LITERAL__End is consumed but not kept. Results pass through
 * the shared returnAST field: each rule clears it on entry and sets it to its finished root on
 * success, so a caller must read it right after a subrule returns and before the next call
 * overwrites it. Alternatives are chosen by peeking at LA(1), or at LA(2) where a comma alone is
 * ambiguous, and an unexpected token raises NoViableAltException.
 */
namespace	BellaTo.AntlrParser {


	
	public 	partial class LuaParser : antlr.LLkParser
	 {
	/// <summary>
	/// Parses an OnEventPosition handler: keyword, a parenthesized header, an optional semicolon, a
	/// block, then LITERAL__End. The leading filter group (string, pricefilter) may be left out, in
	/// which case the header starts directly with DTSIDENT. With the group the root gets five
	/// children in order (lstring, pricefilter, DTSIDENT, IDENT, block); without it, three
	/// (DTSIDENT, IDENT, block).
	/// </summary>
	public void onpos()//throws RecognitionException, TokenStreamException
{
		
		// Cleared on entry so a failure before any subrule completes leaves null rather than an
		// earlier rule's tree; each subrule call overwrites it again as it finishes, so on failure
		// it holds whatever the last completed subrule left.
		returnAST = null;
		// Local builder holding the root and the last child added; makeASTRoot and addASTChild
		// update it through ref, and its root becomes the rule's result at the end.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST onpos_AST = null;
		antlr.collections.AST tmp139_AST = null;
		// The node is built from the lookahead token before match confirms it is the keyword; if
		// match throws, the node is lost with the local builder.
		tmp139_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, (antlr.collections.AST) tmp139_AST);
		match(LITERAL__OnEventPosition);
		// match consumes the expected token or throws; tokens matched without a create call, like
		// this LPAREN, never appear in the tree.
		match(LPAREN);
		{
		// IDENT or STRING_LITERAL opens the optional filter group, DTSIDENT means the group is
		// absent, and any other token is a syntax error here.
		switch ( LA(1) )
		{
		case IDENT:
		case STRING_LITERAL:
		{
			{
			// Optional 'IDENT =' prefix naming the string argument; both tokens are consumed but
			// not kept, so 'name = "x"' and '"x"' reach lstring the same way and give the same
			// children.
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(EQUAL);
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
			// Subtrees returned by subrules are attached only when inputState.guessing is 0, that
			// is, outside syntactic-predicate guessing, where only whether the input is accepted
			// matters.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The trailing comma belongs to the group, so with the group present the header reads
			// string, pricefilter, then DTSIDENT IDENT, separated by commas.
			match(COMMA);
			pricefilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			break;
		}
		// DTSIDENT only selects the no-group path here without consuming anything; the match below
		// consumes it.
		case DTSIDENT:
		{
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// DTSIDENT and the IDENT after it are kept as two sibling token nodes, in source order,
		// after any filter children.
		antlr.collections.AST tmp141_AST = null;
		tmp141_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp141_AST);
		match(DTSIDENT);
		antlr.collections.AST tmp142_AST = null;
		tmp142_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp142_AST);
		match(IDENT);
		match(RPAREN);
		{
		// The semicolon after the header is optional; when it is absent the next token must be a
		// member of tokenSet_22_, otherwise parsing stops with NoViableAltException before block
		// is tried.
		switch ( LA(1) )
		{
		case SEMI:
		{
			match(SEMI);
			break;
		}
		default:
		{
			if (!tokenSet_22_.member(LA(1)))
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			break;
		}
		 }
		}
		// The block's tree becomes the last child; LITERAL__End is then consumed and not kept, so
		// a handler without its End terminator is rejected.
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		// Reached only when every step succeeded; the root is the OnEventPosition keyword node
		// with the children described above.
		onpos_AST = (antlr.collections.AST)currentAST.root;
		returnAST = onpos_AST;
	}
	
	/// <summary>
	/// Parses an OnEventExecution handler with the same header layout as onpos, except that the
	/// filter group is required: the outer switch has no DTSIDENT branch, so a header that starts
	/// with DTSIDENT is rejected. On success the root gets, in order, lstring, pricefilter,
	/// DTSIDENT, IDENT and block.
	/// </summary>
	public void onexec()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST onexec_AST = null;
		antlr.collections.AST tmp145_AST = null;
		tmp145_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp145_AST);
		match(LITERAL__OnEventExecution);
		match(LPAREN);
		{
		// Only IDENT or STRING_LITERAL can start the required group; the rest of the rule sits
		// inside this case, so returnAST is set to the root only on this path.
		switch ( LA(1) )
		{
		case IDENT:
		case STRING_LITERAL:
		{
			{
			// Same optional 'IDENT =' prefix as in onpos; the name and equals sign are dropped and
			// only the string's subtree is kept.
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(EQUAL);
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
			pricefilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			antlr.collections.AST tmp147_AST = null;
			tmp147_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp147_AST);
			match(DTSIDENT);
			antlr.collections.AST tmp148_AST = null;
			tmp148_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp148_AST);
			match(IDENT);
			match(RPAREN);
			{
			// Optional semicolon after the header, with tokenSet_22_ deciding what may follow when
			// it is missing, as in onpos.
			switch ( LA(1) )
			{
			case SEMI:
			{
				match(SEMI);
				break;
			}
			default:
			{
				if (!tokenSet_22_.member(LA(1)))
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				break;
			}
			 }
			}
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL__End);
			onexec_AST = (antlr.collections.AST)currentAST.root;
			returnAST = onexec_AST;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
	}
	
	/// <summary>
	/// Parses an OnEventOrderResponse handler whose body matches onexec step for step; only the
	/// keyword token at the root differs, so the header is required and yields the same five
	/// children.
	/// </summary>
	public void onorderresponse()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST onorderresponse_AST = null;
		antlr.collections.AST tmp153_AST = null;
		tmp153_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp153_AST);
		match(LITERAL__OnEventOrderResponse);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case IDENT:
		case STRING_LITERAL:
		{
			{
			switch ( LA(1) )
			{
			case IDENT:
			{
				match(IDENT);
				match(EQUAL);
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
			pricefilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			antlr.collections.AST tmp155_AST = null;
			tmp155_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp155_AST);
			match(DTSIDENT);
			antlr.collections.AST tmp156_AST = null;
			tmp156_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp156_AST);
			match(IDENT);
			match(RPAREN);
			{
			switch ( LA(1) )
			{
			case SEMI:
			{
				match(SEMI);
				break;
			}
			default:
			{
				if (!tokenSet_22_.member(LA(1)))
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				break;
			}
			 }
			}
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL__End);
			onorderresponse_AST = (antlr.collections.AST)currentAST.root;
			returnAST = onorderresponse_AST;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
	}
	
	/// <summary>
	/// Parses RegisterExecution(expression); the root gets the logicalExpression subtree as its
	/// only child, and no semicolon, block or LITERAL__End follows.
	/// </summary>
	public void regexec()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST regexec_AST = null;
		antlr.collections.AST tmp158_AST = null;
		tmp158_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp158_AST);
		match(LITERAL__RegisterExecution);
		match(LPAREN);
		logicalExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		regexec_AST = (antlr.collections.AST)currentAST.root;
		returnAST = regexec_AST;
	}
	
	/// <summary>
	/// Parses QryMarket with three comma-separated arguments: the first two may each be a bare
	/// IDENT or a string, the third must be an IDENT. Each becomes one child in order, so on
	/// success the root has three children.
	/// </summary>
	public void querymarket()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST querymarket_AST = null;
		antlr.collections.AST tmp160_AST = null;
		tmp160_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp160_AST);
		match(LITERAL__QryMarket);
		match(LPAREN);
		{
		// A bare IDENT is kept as a single token node, while a string goes through lstring and
		// contributes its subtree; no 'IDENT =' prefix is accepted here.
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp161_AST = null;
			tmp161_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp161_AST);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(COMMA);
		{
		// The second argument takes the same IDENT-or-string choice as the first.
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp162_AST = null;
			tmp162_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp162_AST);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		// The third argument accepts only an IDENT, so a string literal in this position throws
		// from match.
		match(COMMA);
		antlr.collections.AST tmp163_AST = null;
		tmp163_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp163_AST);
		match(IDENT);
		match(RPAREN);
		querymarket_AST = (antlr.collections.AST)currentAST.root;
		returnAST = querymarket_AST;
	}
	
	/// <summary>
	/// Parses an OnQryMarketResult handler. Its header is a string followed by DTSIDENT IDENT, with
	/// no pricefilter and no 'IDENT =' prefix; the children are lstring, DTSIDENT, IDENT and block.
	/// </summary>
	public void onqueryresult()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST onqueryresult_AST = null;
		antlr.collections.AST tmp166_AST = null;
		tmp166_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp166_AST);
		match(LITERAL__OnQryMarketResult);
		match(LPAREN);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		antlr.collections.AST tmp168_AST = null;
		tmp168_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp168_AST);
		match(DTSIDENT);
		antlr.collections.AST tmp169_AST = null;
		tmp169_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp169_AST);
		match(IDENT);
		match(RPAREN);
		{
		// Same optional-semicolon rule as the event handlers, checked against tokenSet_22_.
		switch ( LA(1) )
		{
		case SEMI:
		{
			match(SEMI);
			break;
		}
		default:
		{
			if (!tokenSet_22_.member(LA(1)))
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			break;
		}
		 }
		}
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onqueryresult_AST = (antlr.collections.AST)currentAST.root;
		returnAST = onqueryresult_AST;
	}
	
	/// <summary>
	/// Parses an OnLMConnectedStatus handler whose header is a string and one IDENT, without
	/// DTSIDENT; the children are lstring, IDENT and block, and the semicolon rule and LITERAL__End
	/// terminator match the other handlers.
	/// </summary>
	public void onLMConnectedStatus()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST onLMConnectedStatus_AST = null;
		antlr.collections.AST tmp171_AST = null;
		tmp171_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp171_AST);
		match(LITERAL__OnLMConnectedStatus);
		match(LPAREN);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		antlr.collections.AST tmp173_AST = null;
		tmp173_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp173_AST);
		match(IDENT);
		match(RPAREN);
		{
		switch ( LA(1) )
		{
		case SEMI:
		{
			match(SEMI);
			break;
		}
		default:
		{
			if (!tokenSet_22_.member(LA(1)))
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			break;
		}
		 }
		}
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onLMConnectedStatus_AST = (antlr.collections.AST)currentAST.root;
		returnAST = onLMConnectedStatus_AST;
	}
	
	/// <summary>
	/// Parses SendToClients with exactly one IDENT argument, kept as the only child; a string or a
	/// second argument is rejected.
	/// </summary>
	public void send2clients()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST send2clients_AST = null;
		antlr.collections.AST tmp175_AST = null;
		tmp175_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp175_AST);
		match(LITERAL__SendToClients);
		match(LPAREN);
		antlr.collections.AST tmp177_AST = null;
		tmp177_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp177_AST);
		match(IDENT);
		match(RPAREN);
		send2clients_AST = (antlr.collections.AST)currentAST.root;
		returnAST = send2clients_AST;
	}
	
	/// <summary>
	/// Parses SendEventToClient with two IDENT arguments, kept as two children in source order; a
	/// string literal is not accepted in either position.
	/// </summary>
	public void sendevent2client()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendevent2client_AST = null;
		antlr.collections.AST tmp179_AST = null;
		tmp179_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp179_AST);
		match(LITERAL__SendEventToClient);
		match(LPAREN);
		antlr.collections.AST tmp181_AST = null;
		tmp181_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp181_AST);
		match(IDENT);
		match(COMMA);
		antlr.collections.AST tmp183_AST = null;
		tmp183_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp183_AST);
		match(IDENT);
		match(RPAREN);
		sendevent2client_AST = (antlr.collections.AST)currentAST.root;
		returnAST = sendevent2client_AST;
	}
	
	/// <summary>
	/// Parses QuerySessionStatus with a single IDENT argument, kept as the only child.
	/// </summary>
	public void querysessionstatus()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST querysessionstatus_AST = null;
		antlr.collections.AST tmp185_AST = null;
		tmp185_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp185_AST);
		match(LITERAL__QuerySessionStatus);
		match(LPAREN);
		antlr.collections.AST tmp187_AST = null;
		tmp187_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp187_AST);
		match(IDENT);
		match(RPAREN);
		querysessionstatus_AST = (antlr.collections.AST)currentAST.root;
		returnAST = querysessionstatus_AST;
	}
	
	/// <summary>
	/// Accepts only 'Stop()': any token between the parentheses makes match(RPAREN) throw, and the
	/// tree is the keyword node alone.
	/// </summary>
	public void stop()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stop_AST = null;
		antlr.collections.AST tmp189_AST = null;
		tmp189_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp189_AST);
		match(LITERAL__Stop);
		match(LPAREN);
		match(RPAREN);
		stop_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stop_AST;
	}
	
	/// <summary>
	/// Parses GetPrice(issue, market[, third]) where the optional third argument is a bare IDENT or
	/// a string. The root gets the issue and market subtrees, plus a third child when that argument
	/// is present.
	/// </summary>
	public void getprice()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getprice_AST = null;
		antlr.collections.AST tmp191_AST = null;
		tmp191_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp191_AST);
		match(LITERAL__GetPrice);
		match(LPAREN);
		issue();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		market();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// After market, RPAREN ends the list and COMMA introduces the third argument; any other
		// token is rejected before RPAREN is matched. For a call with two arguments, LA(1) is
		// RPAREN here, nothing more is added and the root keeps two children.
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
			// The optional third argument uses the same IDENT-or-string choice as the other calls:
			// a token node for IDENT, lstring's subtree for a string.
			switch ( LA(1) )
			{
			case IDENT:
			{
				antlr.collections.AST tmp194_AST = null;
				tmp194_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp194_AST);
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
		match(RPAREN);
		getprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getprice_AST;
	}
	
	/// <summary>
	/// Parses RegisterPrice with exactly the argument list GetPrice accepts; apart from the root
	/// keyword the two bodies are identical, giving two or three children.
	/// </summary>
	public void regprice()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST regprice_AST = null;
		antlr.collections.AST tmp197_AST = null;
		tmp197_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp197_AST);
		match(LITERAL__RegisterPrice);
		match(LPAREN);
		issue();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		market();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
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
			switch ( LA(1) )
			{
			case IDENT:
			{
				antlr.collections.AST tmp200_AST = null;
				tmp200_AST = (antlr.collections.AST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp200_AST);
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
		match(RPAREN);
		regprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = regprice_AST;
	}
	
	/// <summary>
	/// Parses StopPrice with two required arguments, each a bare IDENT or a string, giving two
	/// children; unlike GetPrice it does not parse them with issue or market and has no optional
	/// third argument.
	/// </summary>
	public void stopprice()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stopprice_AST = null;
		antlr.collections.AST tmp203_AST = null;
		tmp203_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp203_AST);
		match(LITERAL__StopPrice);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp204_AST = null;
			tmp204_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp204_AST);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(COMMA);
		{
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp205_AST = null;
			tmp205_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp205_AST);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		stopprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stopprice_AST;
	}
	
	/// <summary>
	/// Keyword-only call with empty parentheses; the tree is the StopAllPrice keyword node alone.
	/// </summary>
	public void stopallprice()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stopallprice_AST = null;
		antlr.collections.AST tmp207_AST = null;
		tmp207_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp207_AST);
		match(LITERAL__StopAllPrice);
		match(LPAREN);
		match(RPAREN);
		stopallprice_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stopallprice_AST;
	}
	
	/// <summary>
	/// Parses RegisterPosition with a single pricefilter argument, whose subtree is the only child.
	/// </summary>
	public void regpos()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST regpos_AST = null;
		antlr.collections.AST tmp209_AST = null;
		tmp209_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp209_AST);
		match(LITERAL__RegisterPosition);
		match(LPAREN);
		pricefilter();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		regpos_AST = (antlr.collections.AST)currentAST.root;
		returnAST = regpos_AST;
	}
	
	/// <summary>
	/// Keyword-only call; StopPosition takes no arguments and yields a lone keyword node.
	/// </summary>
	public void stoppos()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stoppos_AST = null;
		antlr.collections.AST tmp211_AST = null;
		tmp211_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp211_AST);
		match(LITERAL__StopPosition);
		match(LPAREN);
		match(RPAREN);
		stoppos_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stoppos_AST;
	}
	
	/// <summary>
	/// Parses StartTimer(timename[, StartTime=...][, Interval...][, MaxNumber=...][, endtime]).
	/// Each keyword argument may be left out, but the groups are tried in this fixed order, and a
	/// comma alone cannot say which one follows, so each check looks two tokens ahead. With no
	/// optional arguments the root has one child; with all four present it has five.
	/// </summary>
	public void starttimer()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST starttimer_AST = null;
		antlr.collections.AST tmp213_AST = null;
		tmp213_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp213_AST);
		match(LITERAL__StartTimer);
		match(LPAREN);
		timename();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// A comma followed by LITERAL__StartTime takes the StartTime argument. Otherwise the group
		// is skipped only if LA(1) is RPAREN or COMMA and LA(2) is in tokenSet_24_; any other pair
		// throws. For ', MaxNumber = ...', LA(2) is LITERAL__MaxNumber, so this group is skipped
		// exactly when tokenSet_24_ contains that token.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__StartTime))
		{
			match(COMMA);
			starttime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN) || (LA(1) == COMMA)) && (tokenSet_24_.member(LA(2)))) {
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// The same two-token test for the Interval argument, with tokenSet_25_ deciding when it
		// may be skipped; an argument written before its place in the fixed order is not taken by
		// its own group.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__Interval))
		{
			match(COMMA);
			interval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN) || (LA(1) == COMMA)) && (tokenSet_25_.member(LA(2)))) {
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// The same two-token test for MaxNumber, with tokenSet_26_ deciding the skip case.
		if ((LA(1) == COMMA) && (LA(2) == LITERAL__MaxNumber))
		{
			match(COMMA);
			maxnumber();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if (((LA(1) == RPAREN) || (LA(1) == COMMA)) && (tokenSet_26_.member(LA(2)))) {
		}
		else
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// Any comma still pending here is taken as the start of the endtime argument without a
		// keyword check, so it always leads to endtime(); RPAREN ends the list.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		case COMMA:
		{
			match(COMMA);
			endtime();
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
		starttimer_AST = (antlr.collections.AST)currentAST.root;
		returnAST = starttimer_AST;
	}
	
	/// <summary>
	/// Parses 'StartTime = string' as a subtree rooted at the StartTime keyword, with lstring's
	/// result as its only child; EQUAL is dropped. starttimer calls it after seeing
	/// LITERAL__StartTime at LA(2).
	/// </summary>
	public void starttime()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST starttime_AST = null;
		antlr.collections.AST tmp221_AST = null;
		tmp221_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp221_AST);
		match(LITERAL__StartTime);
		match(EQUAL);
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		starttime_AST = (antlr.collections.AST)currentAST.root;
		returnAST = starttime_AST;
	}
	
	/// <summary>
	/// Parses 'MaxNumber = number' as a subtree rooted at the MaxNumber keyword, with the number
	/// subtree as its only child; the equals sign is not kept.
	/// </summary>
	public void maxnumber()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST maxnumber_AST = null;
		antlr.collections.AST tmp223_AST = null;
		tmp223_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp223_AST);
		match(LITERAL__MaxNumber);
		match(EQUAL);
		number();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		maxnumber_AST = (antlr.collections.AST)currentAST.root;
		returnAST = maxnumber_AST;
	}
	
	/// <summary>
	/// Parses StopTimer(timename); the timer-name subtree is the only child, and no other arguments
	/// are accepted.
	/// </summary>
	public void stoptimer()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST stoptimer_AST = null;
		antlr.collections.AST tmp225_AST = null;
		tmp225_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp225_AST);
		match(LITERAL__StopTimer);
		match(LPAREN);
		timename();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		stoptimer_AST = (antlr.collections.AST)currentAST.root;
		returnAST = stoptimer_AST;
	}
	
	/// <summary>
	/// Keyword-only call with empty parentheses; the tree is the CreatePortfolioOrders node alone.
	/// </summary>
	public void createportforders()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createportforders_AST = null;
		antlr.collections.AST tmp227_AST = null;
		tmp227_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp227_AST);
		match(LITERAL__CreatePortfolioOrders);
		match(LPAREN);
		match(RPAREN);
		createportforders_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createportforders_AST;
	}
	
	/// <summary>
	/// Parses SendOrders with one IDENT argument, kept as the only child.
	/// </summary>
	public void sendorders()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST sendorders_AST = null;
		antlr.collections.AST tmp228_AST = null;
		tmp228_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp228_AST);
		match(LITERAL__SendOrders);
		match(LPAREN);
		antlr.collections.AST tmp230_AST = null;
		tmp230_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp230_AST);
		match(IDENT);
		match(RPAREN);
		sendorders_AST = (antlr.collections.AST)currentAST.root;
		returnAST = sendorders_AST;
	}
	
	/// <summary>
	/// This and the zero-argument getters and creators that follow share one pattern: keyword, '('
	/// and ')' with nothing between, yielding a lone keyword node; any argument makes match(RPAREN)
	/// throw.
	/// </summary>
	public void getportfid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportfid_AST = null;
		antlr.collections.AST tmp231_AST = null;
		tmp231_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp231_AST);
		match(LITERAL__GetPortfolioID);
		match(LPAREN);
		match(RPAREN);
		getportfid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getportfid_AST;
	}
	
	public void getssversion()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssversion_AST = null;
		antlr.collections.AST tmp233_AST = null;
		tmp233_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp233_AST);
		match(LITERAL__GetStrategyVersion);
		match(LPAREN);
		match(RPAREN);
		getssversion_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getssversion_AST;
	}
	
	public void getssid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssid_AST = null;
		antlr.collections.AST tmp235_AST = null;
		tmp235_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp235_AST);
		match(LITERAL__GetStrategyID);
		match(LPAREN);
		match(RPAREN);
		getssid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getssid_AST;
	}
	
	public void getportf()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportf_AST = null;
		antlr.collections.AST tmp237_AST = null;
		tmp237_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp237_AST);
		match(LITERAL__GetPortfolio);
		match(LPAREN);
		match(RPAREN);
		getportf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getportf_AST;
	}
	
	public void getdealerid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getdealerid_AST = null;
		antlr.collections.AST tmp239_AST = null;
		tmp239_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp239_AST);
		match(LITERAL__GetDealerID);
		match(LPAREN);
		match(RPAREN);
		getdealerid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getdealerid_AST;
	}
	
	public void getportfcontent()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getportfcontent_AST = null;
		antlr.collections.AST tmp241_AST = null;
		tmp241_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp241_AST);
		match(LITERAL__GetPortfolioContent);
		match(LPAREN);
		match(RPAREN);
		getportfcontent_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getportfcontent_AST;
	}
	
	public void getfileroot()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getfileroot_AST = null;
		antlr.collections.AST tmp243_AST = null;
		tmp243_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp243_AST);
		match(LITERAL__GetFileRoot);
		match(LPAREN);
		match(RPAREN);
		getfileroot_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getfileroot_AST;
	}
	
	public void gethostname()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST gethostname_AST = null;
		antlr.collections.AST tmp245_AST = null;
		tmp245_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp245_AST);
		match(LITERAL__GetHostname);
		match(LPAREN);
		match(RPAREN);
		gethostname_AST = (antlr.collections.AST)currentAST.root;
		returnAST = gethostname_AST;
	}
	
	public void getssport()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getssport_AST = null;
		antlr.collections.AST tmp247_AST = null;
		tmp247_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp247_AST);
		match(LITERAL__GetServicePort);
		match(LPAREN);
		match(RPAREN);
		getssport_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getssport_AST;
	}
	
	public void getprocessid()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getprocessid_AST = null;
		antlr.collections.AST tmp249_AST = null;
		tmp249_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp249_AST);
		match(LITERAL__GetProcessID);
		match(LPAREN);
		match(RPAREN);
		getprocessid_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getprocessid_AST;
	}
	
	public void getwsno()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getwsno_AST = null;
		antlr.collections.AST tmp251_AST = null;
		tmp251_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp251_AST);
		match(LITERAL__GetWorkstationNo);
		match(LPAREN);
		match(RPAREN);
		getwsno_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getwsno_AST;
	}
	
	public void getstarttime()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST getstarttime_AST = null;
		antlr.collections.AST tmp253_AST = null;
		tmp253_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp253_AST);
		match(LITERAL__GetStartTime);
		match(LPAREN);
		match(RPAREN);
		getstarttime_AST = (antlr.collections.AST)currentAST.root;
		returnAST = getstarttime_AST;
	}
	
	/// <summary>
	/// Keyword-only CreateBasket call; unlike DestroyBasket it takes no argument.
	/// </summary>
	public void createbskt()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createbskt_AST = null;
		antlr.collections.AST tmp255_AST = null;
		tmp255_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp255_AST);
		match(LITERAL__CreateBasket);
		match(LPAREN);
		match(RPAREN);
		createbskt_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createbskt_AST;
	}
	
	public void createneworder()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createneworder_AST = null;
		antlr.collections.AST tmp257_AST = null;
		tmp257_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp257_AST);
		match(LITERAL__CreateNewOrder);
		match(LPAREN);
		match(RPAREN);
		createneworder_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createneworder_AST;
	}
	
	public void createcancelodr()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createcancelodr_AST = null;
		antlr.collections.AST tmp258_AST = null;
		tmp258_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp258_AST);
		match(LITERAL__CreateCancelOrder);
		match(LPAREN);
		match(RPAREN);
		createcancelodr_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createcancelodr_AST;
	}
	
	public void createmanualnewaccept()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createmanualnewaccept_AST = null;
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp261_AST);
		match(LITERAL__CreateManualNewAccept);
		match(LPAREN);
		match(RPAREN);
		createmanualnewaccept_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createmanualnewaccept_AST;
	}
	
	public void createmanualexecution()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST createmanualexecution_AST = null;
		antlr.collections.AST tmp265_AST = null;
		tmp265_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp265_AST);
		match(LITERAL__CreateManualExecution);
		match(LPAREN);
		match(RPAREN);
		createmanualexecution_AST = (antlr.collections.AST)currentAST.root;
		returnAST = createmanualexecution_AST;
	}
	
        /// <summary>
        /// Parses DestroyBasket with one IDENT argument, kept as the only child; a string literal
        /// is not accepted.
        /// </summary>
        public void destroybskt()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST destroybskt_AST = null;
		antlr.collections.AST tmp270_AST = null;
		tmp270_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp270_AST);
		match(LITERAL__DestroyBasket);
		match(LPAREN);
		antlr.collections.AST tmp272_AST = null;
		tmp272_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp272_AST);
		match(IDENT);
		match(RPAREN);
		destroybskt_AST = (antlr.collections.AST)currentAST.root;
		returnAST = destroybskt_AST;
	}
	
	/// <summary>
	/// Parses WriteAplLog with a single argument that is a bare IDENT or a string; an IDENT becomes
	/// a token node, a string contributes lstring's subtree, and either way the root gets one
	/// child.
	/// </summary>
	public void apilog()//throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST apilog_AST = null;
		antlr.collections.AST tmp274_AST = null;
		tmp274_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp274_AST);
		match(LITERAL__WriteAplLog);
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp275_AST = null;
			tmp275_AST = (antlr.collections.AST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp275_AST);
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
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		 }
		}
		match(RPAREN);
		apilog_AST = (antlr.collections.AST)currentAST.root;
		returnAST = apilog_AST;
	}
	}
}
