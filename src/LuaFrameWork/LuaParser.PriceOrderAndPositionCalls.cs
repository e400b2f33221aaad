/*
 * Recognizes script calls and event-handler blocks dealing with prices, queue prices, positions,
 * executions, order responses and market queries, and builds an ANTLR syntax tree for each one.
 * Every rule method follows the same pattern: it clears the shared returnAST field, makes the
 * leading keyword token the root of a local ASTPair, matches the punctuation, and attaches
 * argument tokens and sub-rule results as children. Sub-rules hand their trees back only through
 * returnAST, so a caller must read that field right after each call, before invoking another rule.
 * pricefilter and dtsitem wrap their children under the imaginary PRICE_FILTER and DTSITEM nodes.
 * The event-handler rules finish by parsing a block up to the End keyword.
 */
using antlr;
using Hashtable					= System.Collections.Hashtable;
using IDictionaryEnumerator		= System.Collections.IDictionaryEnumerator;
using ArrayList					= System.Collections.ArrayList;

using AST						= antlr.collections.AST;
using BitSet					= antlr.collections.impl.BitSet;
using ASTPair					= antlr.ASTPair;
using ASTFactory				= antlr.ASTFactory;
using ASTArray					= antlr.collections.impl.ASTArray;


using SemanticException				= antlr.SemanticException;
using RecognitionException			= antlr.RecognitionException;
using NoViableAltException			= antlr.NoViableAltException;

public 	partial class LuaParser : antlr.LLkParser 		 
	  {
		/// <summary>
		/// Token type numbers compared against LA(1) and passed to match; they must agree with the
		/// type numbers carried by the tokens in the input stream, or the switches below take the
		/// wrong branch.
		/// </summary>
		public const int NEWLINE = 4;
		public const int ASSIGN = 5;
		public const int NAME = 7;
		public const int NUM_INT = 8;

		/// <summary>
		/// Parses the OnEventPrice handler: keyword '(' [PriceName = string ','] pricefilter ','
		/// NUM_INT NAME ')' [NEWLINE] block End. The keyword becomes the root, and its children
		/// are, in order, the optional pricename subtree, the PRICE_FILTER subtree, the NUM_INT
		/// token, the NAME token and the block. Parentheses, commas, the newline and End are
		/// matched but left out of the tree.
		/// </summary>
		public void   onprice() //throws RecognitionException, TokenStreamException
			{
				
				// returnAST is shared by every rule, so it is reset on entry and only set to this
				// rule's tree at the very end.
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onprice_AST = null;
				AST tmp28_AST = null;
				// LT(1) is still the keyword at this point, so the root node is created from it
				// before match consumes it.
				tmp28_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp28_AST);
				
					// match consumes the expected token and throws a RecognitionException if the
					// lookahead is a different token type.
					match(LITERAL__OnEventPrice);
				
				match(LPAREN);
				{// ( ... )?
				// One token of lookahead picks the branch: '{' means the optional name clause was
				// left out and the filter starts at once, while the PriceName keyword means a name
				// clause and its trailing comma come first. Any other token ends the parse with
				// NoViableAltException.
				switch ( LA(1) )
				{
				case LCURLY:
					{
						break;
					}
				case LITERAL__PriceName:
				{
					pricename();
					// Children are attached only when inputState.guessing is zero; during a
					// syntactic-predicate trial run the parser only checks that the input matches
					// and builds no tree.
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					// This comma is required only when the name clause is present; without the
					// clause, the filter directly follows '('.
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
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(COMMA);
				AST tmp33_AST = null;
				// NUM_INT and NAME are added as plain leaf children with no comma between them, so
				// the input after the filter looks like ', 5 handlerName)'.
				tmp33_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp33_AST);
				match(NUM_INT);
				AST tmp34_AST = null;
				tmp34_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp34_AST);
				match(NAME);
				match(RPAREN);
				// The newline after ')' is optional. Without it, the next token must already be in
				// tokenSet_22_; otherwise the handler is rejected before block() runs.
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				// block() parses the handler body, and its tree becomes the last child; End is
				// then required to close the handler.
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				// currentAST.root is still the keyword node made at the top, now carrying every
				// child appended above.
				onprice_AST = (AST) currentAST.root;
				returnAST = onprice_AST;
				}
		
	/// <summary>
	/// Parses 'PriceName = string' into a tree rooted at the PriceName keyword, with the lstring
	/// result as its only child; the '=' is consumed but not kept.
	/// </summary>
	public void pricename() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST pricename_AST = null;
				AST tmp37_AST = null;
				tmp37_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp37_AST);
				
					match(LITERAL__PriceName);
				
				match(ASSIGN);
				lstring();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				pricename_AST = (AST) currentAST.root;
				returnAST = pricename_AST;
				}
			
	/// <summary>
	/// Parses a brace-enclosed, comma-separated list of dtsitem tuples, possibly empty, and wraps
	/// it in an imaginary PRICE_FILTER node with text "pricefilter". There is no keyword root here,
	/// so the dtsitem trees are collected as siblings in currentAST and later become the new node's
	/// children.
	/// </summary>
	public void pricefilter() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST pricefilter_AST = null;
				
				match(LCURLY);
				{// ( ... )?
				// '(' starts the first tuple and '}' means an empty filter '{}'; any other token
				// is rejected with NoViableAltException.
				switch ( LA(1) )
				{
				case LPAREN:
					{
						dtsitem();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						{ // ( ... )*
							for (;;)
							{
								// Each further tuple needs a leading comma. The loop stops at the
								// first token that is not a comma, and that token must then be the
								// closing brace matched below.
								if ((LA(1) == COMMA))
								{
									match(COMMA);
									dtsitem();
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
				case RCURLY:
				{
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				match(RCURLY);
				// The rewrite to a PRICE_FILTER root is skipped while guessing, since no children
				// were collected then.
				if ( 0 == inputState.guessing )
				{
					pricefilter_AST = (AST)currentAST.root;
					// make() takes the first array element as the root and the collected sibling
					// list as its children. For a filter holding two tuples of two and one
					// arguments, the result is PRICE_FILTER with two DTSITEM children that hold
					// two and one argument trees.
					pricefilter_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(PRICE_FILTER,"pricefilter")).add(pricefilter_AST));
					currentAST.root = pricefilter_AST;
					// The child cursor is set to the first child and then walked to the last
					// sibling, keeping the ASTPair consistent with the rebuilt root. If the new
					// root has no children, the cursor rests on the root itself.
					if ( (null != pricefilter_AST) && (null != pricefilter_AST.getFirstChild()) )
						currentAST.child = pricefilter_AST.getFirstChild();
					else
						currentAST.child = pricefilter_AST;
					currentAST.advanceChildToEnd();
				}
				pricefilter_AST = (AST)currentAST.root;
				returnAST = pricefilter_AST;
				}
			
	/// <summary>
	/// Same shape and child order as onprice, but keyed by OnEventQueuePrice with an optional
	/// QueuePriceName clause in place of PriceName.
	/// </summary>
	public void onqueueprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onqueueprice_AST = null;
				AST tmp45_AST = null;
				tmp45_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp45_AST);
				
					match(LITERAL__OnEventQueuePrice);
				
				match(LPAREN);
				{// ( ... )?
				// '{' skips the optional queuepricename clause, and the QueuePriceName keyword
				// selects it, together with its trailing comma.
				switch ( LA(1) )
				{
				case LCURLY:
					{
						break;
					}
				case LITERAL__QueuePriceName:
				{
					queuepricename();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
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
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(COMMA);
				AST tmp50_AST = null;
				tmp50_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp50_AST);
				match(NUM_INT);
				AST tmp51_AST = null;
				tmp51_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp51_AST);
				match(NAME);
				match(RPAREN);
				// Same optional-newline check as in onprice: without a newline, the lookahead must
				// be in tokenSet_22_ before the block is parsed.
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onqueueprice_AST = (AST) currentAST.root;
				returnAST = onqueueprice_AST;
				}
		
	/// <summary>
	/// Mirrors pricename for the QueuePriceName keyword: the keyword is the root, '=' is dropped,
	/// and the lstring result is the single child.
	/// </summary>
	public void queuepricename() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST queuepricename_AST = null;
				AST tmp54_AST = null;
				tmp54_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp54_AST);
				
					match(LITERAL__QueuePriceName);
				
				match(ASSIGN);
				lstring();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				queuepricename_AST = (AST) currentAST.root;
				returnAST = queuepricename_AST;
				}
			
	/// <summary>
	/// Parses 'IssueCode = value', where the value is either a bare NAME token or a string. Either
	/// form ends up as the single child of the IssueCode keyword node, so later stages tell the two
	/// forms apart only by the child's token type.
	/// </summary>
	public void issue() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST issue_AST = null;
				AST tmp57_AST = null;
				tmp57_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp57_AST);
				
					match(LITERAL__IssueCode);
				
				match(ASSIGN);
				// NAME is added directly as a token node, while STRING_LITERAL is handed to
				// lstring, whose tree comes back through returnAST.
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp58_AST = null;
					tmp58_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp58_AST);
					match(NAME);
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
				issue_AST = (AST) currentAST.root;
				returnAST = issue_AST;
				}
		
	/// <summary>
	/// Same structure as issue, keyed by MarketCode: the keyword is the root, '=' is dropped, and a
	/// NAME token or lstring tree is the only child.
	/// </summary>
	public void market() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST market_AST = null;
				AST tmp61_AST = null;
				tmp61_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp61_AST);
				
					match(LITERAL__MarketCode);
				
				match(ASSIGN);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp62_AST = null;
					tmp62_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp62_AST);
					match(NAME);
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
				market_AST = (AST) currentAST.root;
				returnAST = market_AST;
				}
			
	/// <summary>
	/// Parses one parenthesized, comma-separated tuple and wraps its argument trees under an
	/// imaginary DTSITEM node with text "item". apiarg is called once before the loop, so every
	/// tuple goes through at least one argument parse.
	/// </summary>
	public void dtsitem() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST dtsitem_AST = null;
				
				match(LPAREN);
				apiarg();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				{ // ( ... )*
					for (;;)
					{
						// A comma means another argument follows; any other token ends the list,
						// and that token must be ')'.
						if ((LA(1) == COMMA))
						{
							match(COMMA);
							apiarg();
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
				match(RPAREN);
				if ( 0 == inputState.guessing )
				{
					dtsitem_AST = (AST)currentAST.root;
					// As in pricefilter, the sibling list of argument trees becomes the children
					// of the new DTSITEM root; a tuple of three arguments gives a node with three
					// children in source order.
					dtsitem_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(DTSITEM,"item")).add(dtsitem_AST));
					currentAST.root = dtsitem_AST;
					if ( (null != dtsitem_AST) && (null != dtsitem_AST.getFirstChild()) )
						currentAST.child = dtsitem_AST.getFirstChild();
					else
						currentAST.child = dtsitem_AST;
					currentAST.advanceChildToEnd();
				}
				dtsitem_AST = (AST)currentAST.root;
				returnAST = dtsitem_AST;
				}
			
	/// <summary>
	/// Parses the OnEventPosition handler. Its leading 'label = string, filter,' group is optional
	/// as a whole: the parser enters it on a NAME or string token and skips it when the first token
	/// is already NUM_INT. The tree holds the keyword root, then the string and PRICE_FILTER if
	/// present, then NUM_INT, NAME and the block.
	/// </summary>
	public void onpos() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onpos_AST = null;
				AST tmp67_AST = null;
				tmp67_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp67_AST);
				
					match(LITERAL__OnEventPosition);
				
				match(LPAREN);
				{// ( ... )?
				switch ( LA(1) )
				{
				case NAME:
				case STRING_LITERAL:
				{
					// Inside the group, a NAME is only a label: NAME and '=' are consumed and
					// discarded, so 'label = "s"' and '"s"' produce identical trees.
					switch ( LA(1) )
					{
					case NAME:
					{
						match(NAME);
						match(ASSIGN);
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
					break;
				}
				case NUM_INT:
				{
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				// Both branches meet here on the mandatory NUM_INT and NAME pair that every form
				// of this handler carries.
				AST tmp73_AST = null;
				tmp73_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp73_AST);
				match(NUM_INT);
				AST tmp74_AST = null;
				tmp74_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp74_AST);
				match(NAME);
				match(RPAREN);
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onpos_AST = (AST) currentAST.root;
				returnAST = onpos_AST;
				}
		
	/// <summary>
	/// Parses the OnEventExecution handler. Unlike in onpos, the string and the price filter are
	/// required, and the optional 'NAME =' prefix before the string is consumed without entering
	/// the tree. Children, in order: string, PRICE_FILTER, NUM_INT, NAME, block.
	/// </summary>
	public void onexec() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onexec_AST = null;
				AST tmp79_AST = null;
				tmp79_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp79_AST);
				
					match(LITERAL__OnEventExecution);
				
				match(LPAREN);
				// NAME means a label and '=' come before the string; STRING_LITERAL means the
				// string follows at once. Any other token is rejected.
				switch ( LA(1) )
				{
				case NAME:
				{
					match(NAME);
					match(ASSIGN);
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
				AST tmp85_AST = null;
				tmp85_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp85_AST);
				match(NUM_INT);
				AST tmp86_AST = null;
				tmp86_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp86_AST);
				match(NAME);
				match(RPAREN);
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onexec_AST = (AST) currentAST.root;
				returnAST = onexec_AST;
				}
		
	/// <summary>
	/// Same grammar and tree shape as onexec, keyed by OnEventOrderResponse.
	/// </summary>
	public void onorderresponse() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onorderresponse_AST = null;
				AST tmp92_AST = null;
				tmp92_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp92_AST);
				
					match(LITERAL__OnEventOrderResponse);
				
				match(LPAREN);
				switch ( LA(1) )
				{
				case NAME:
				{
					match(NAME);
					match(ASSIGN);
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
				AST tmp98_AST = null;
				tmp98_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp98_AST);
				match(NUM_INT);
				AST tmp99_AST = null;
				tmp99_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp99_AST);
				match(NAME);
				match(RPAREN);
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onorderresponse_AST = (AST) currentAST.root;
				returnAST = onorderresponse_AST;
				}
		
	/// <summary>
	/// Parses 'RegisterExecution(expr)' and keeps the logicalExpression tree as the only child of
	/// the keyword root.
	/// </summary>
	public void regexec() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST regexec_AST = null;
				AST tmp105_AST = null;
				tmp105_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp105_AST);
				
					match(LITERAL__RegisterExecution);
				
				match(LPAREN);
				logicalExpression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(RPAREN);
				regexec_AST = (AST) currentAST.root;
				returnAST = regexec_AST;
				}
		
	/// <summary>
	/// Parses a market query call with three arguments: two values that are each a NAME or a
	/// string, then a bare NAME. All three become children of the QryMarket keyword in source
	/// order.
	/// </summary>
	public void querymarket() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST querymarket_AST = null;
				AST tmp108_AST = null;
				tmp108_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp108_AST);
				
					match(LITERAL__QryMarket);
				
				match(LPAREN);
				// Each of the first two arguments picks its form from one token of lookahead, the
				// same way issue and market do, but without a keyword clause in front.
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp109_AST = null;
					tmp109_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp109_AST);
					match(NAME);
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
				match(COMMA);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp110_AST = null;
					tmp110_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp110_AST);
					match(NAME);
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
				match(COMMA);
				AST tmp111_AST = null;
				tmp111_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp111_AST);
				match(NAME);
				match(RPAREN);
				querymarket_AST = (AST) currentAST.root;
				returnAST = querymarket_AST;
				}
			
	/// <summary>
	/// Parses the OnQryMarketResult handler: '(' string ',' NUM_INT NAME ')' [NEWLINE] block End.
	/// It has no price filter, and its children are the string, NUM_INT, NAME and block.
	/// </summary>
	public void onqueryresult() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onqueryresult_AST = null;
				AST tmp112_AST = null;
				tmp112_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp112_AST);
				
					match(LITERAL__OnQryMarketResult);
				
				match(LPAREN);
				// The first argument must be a string; no 'NAME =' label is accepted here, unlike
				// in onexec.
				lstring();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(COMMA);
				AST tmp115_AST = null;
				tmp115_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp115_AST);
				match(NUM_INT);
				AST tmp116_AST = null;
				tmp116_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp116_AST);
				match(NAME);
				match(RPAREN);
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onqueryresult_AST = (AST) currentAST.root;
				returnAST = onqueryresult_AST;
				}
		
	/// <summary>
	/// Parses the OnLMConnectedStatus handler, which takes a string and a NAME separated by a
	/// comma, then the optional newline, the block and End. Its children are the string, the NAME
	/// token and the block.
	/// </summary>
	public void onLMConnectedStatus() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST onLMConnectedStatus_AST = null;
				AST tmp119_AST = null;
				tmp119_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp119_AST);
				
					match(LITERAL__OnLMConnectedStatus);
				
				match(LPAREN);
				lstring();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(COMMA);
				AST tmp122_AST = null;
				tmp122_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp122_AST);
				match(NAME);
				match(RPAREN);
				if (LA(1) == NEWLINE)
				{
					match(NEWLINE);
				}
				else if (!tokenSet_22_.member(LA(1)))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				block();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(LITERAL__End);
				onLMConnectedStatus_AST = (AST) currentAST.root;
				returnAST = onLMConnectedStatus_AST;
				}
		
	/// <summary>
	/// Parses SendToClients with a single NAME argument, kept as the only child; a string argument
	/// is rejected by match.
	/// </summary>
	public void send2clients() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST send2clients_AST = null;
				AST tmp124_AST = null;
				tmp124_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp124_AST);
				
					match(LITERAL__SendToClients);
				
				match(LPAREN);
				AST tmp127_AST = null;
				tmp127_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp127_AST);
				match(NAME);
				match(RPAREN);
				send2clients_AST = (AST) currentAST.root;
				returnAST = send2clients_AST;
				}
		
	/// <summary>
	/// Parses SendEventToClient with exactly two NAME arguments separated by a comma. Only NAME
	/// tokens are accepted here, not strings.
	/// </summary>
	public void sendevent2client() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST sendevent2client_AST = null;
				AST tmp128_AST = null;
				tmp128_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp128_AST);
				
					match(LITERAL__SendEventToClient);
				
				match(LPAREN);
				AST tmp131_AST = null;
				tmp131_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp131_AST);
				match(NAME);
				match(COMMA);
				AST tmp133_AST = null;
				tmp133_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp133_AST);
				match(NAME);
				match(RPAREN);
				sendevent2client_AST = (AST) currentAST.root;
				returnAST = sendevent2client_AST;
				}
		
	/// <summary>
	/// Parses QuerySessionStatus with one NAME argument as its only child.
	/// </summary>
	public void querysessionstatus() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST querysessionstatus_AST = null;
				AST tmp135_AST = null;
				tmp135_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp135_AST);
				
					match(LITERAL__QuerySessionStatus);
				
				match(LPAREN);
				AST tmp138_AST = null;
				tmp138_AST = astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, tmp138_AST);
				match(NAME);
				match(RPAREN);
				querysessionstatus_AST = (AST) currentAST.root;
				returnAST = querysessionstatus_AST;
				}
		
	/// <summary>
	/// Parses Stop with an empty argument list; the tree is the keyword node alone.
	/// </summary>
	public void stop() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stop_AST = null;
				AST tmp139_AST = null;
				tmp139_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp139_AST);
				
					match(LITERAL__Stop);
				
				match(LPAREN);
				match(RPAREN);
				stop_AST = (AST) currentAST.root;
				returnAST = stop_AST;
				}
		
	/// <summary>
	/// Parses GetPrice(issue, market [, extra]), where issue and market are the 'IssueCode = ...'
	/// and 'MarketCode = ...' clauses, in that fixed order, and the optional third argument is a
	/// NAME or a string. Children: issue subtree, market subtree and, when given, the third
	/// argument.
	/// </summary>
	public void getprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST getprice_AST = null;
				AST tmp142_AST = null;
				tmp142_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp142_AST);
				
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
				// The token after the market clause decides the arity: ')' means a two-argument
				// call with two children, and ',' means a third argument follows. Anything else is
				// rejected.
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				case COMMA:
				{
					match(COMMA);
					switch ( LA(1) )
					{
					case NAME:
					{
						AST tmp144_AST = null;
						tmp144_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp144_AST);
						match(NAME);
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
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				match(RPAREN);
				getprice_AST = (AST) currentAST.root;
				returnAST = getprice_AST;
				}
			
	/// <summary>
	/// Same grammar and tree shape as getprice, keyed by GetQueuePrice.
	/// </summary>
	public void getqueueprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST getqueueprice_AST = null;
				AST tmp146_AST = null;
				tmp146_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp146_AST);
				
					match(LITERAL__GetQueuePrice);
				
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
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				case COMMA:
				{
					match(COMMA);
					switch ( LA(1) )
					{
					case NAME:
					{
						AST tmp148_AST = null;
						tmp148_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp148_AST);
						match(NAME);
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
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				match(RPAREN);
				getqueueprice_AST = (AST) currentAST.root;
				returnAST = getqueueprice_AST;
				}
			
	/// <summary>
	/// Same grammar as getprice, keyed by RegisterPrice. The two-argument and three-argument forms
	/// are told apart only by the token after the market clause.
	/// </summary>
	public void regprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST regprice_AST = null;
				AST tmp150_AST = null;
				tmp150_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp150_AST);
				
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
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				case COMMA:
				{
					match(COMMA);
					switch ( LA(1) )
					{
					case NAME:
					{
						AST tmp152_AST = null;
						tmp152_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp152_AST);
						match(NAME);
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
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				match(RPAREN);
				regprice_AST = (AST) currentAST.root;
				returnAST = regprice_AST;
				}
			
	/// <summary>
	/// Same grammar and tree shape as getprice, keyed by RegisterQueuePrice.
	/// </summary>
	public void regqueueprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST regqueueprice_AST = null;
				AST tmp154_AST = null;
				tmp154_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp154_AST);
				
					match(LITERAL__RegisterQueuePrice);
				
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
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				case COMMA:
				{
					match(COMMA);
					switch ( LA(1) )
					{
					case NAME:
					{
						AST tmp156_AST = null;
						tmp156_AST = astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, tmp156_AST);
						match(NAME);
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
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				match(RPAREN);
				regqueueprice_AST = (AST) currentAST.root;
				returnAST = regqueueprice_AST;
				}
			
	/// <summary>
	/// Parses StopPrice with two positional arguments, each a NAME or a string. Unlike regprice, it
	/// takes no IssueCode or MarketCode keyword clauses.
	/// </summary>
	public void stopprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stopprice_AST = null;
				AST tmp157_AST = null;
				tmp157_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp157_AST);
				
					match(LITERAL__StopPrice);
				
				match(LPAREN);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp158_AST = null;
					tmp158_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp158_AST);
					match(NAME);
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
				match(COMMA);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp159_AST = null;
					tmp159_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp159_AST);
					match(NAME);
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
				match(RPAREN);
				stopprice_AST = (AST) currentAST.root;
				returnAST = stopprice_AST;
				}
			
	/// <summary>
	/// Same two-argument form as stopprice, keyed by StopQueuePrice.
	/// </summary>
	public void stopqueueprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stopqueueprice_AST = null;
				AST tmp160_AST = null;
				tmp160_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp160_AST);
				
					match(LITERAL__StopQueuePrice);
				
				match(LPAREN);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp161_AST = null;
					tmp161_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp161_AST);
					match(NAME);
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
				match(COMMA);
				switch ( LA(1) )
				{
				case NAME:
				{
					AST tmp162_AST = null;
					tmp162_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp162_AST);
					match(NAME);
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
				match(RPAREN);
				stopqueueprice_AST = (AST) currentAST.root;
				returnAST = stopqueueprice_AST;
				}
		
	/// <summary>
	/// StopAllPrice takes no arguments, so the tree is its keyword node only.
	/// </summary>
	public void stopallprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stopallprice_AST = null;
				AST tmp163_AST = null;
				tmp163_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp163_AST);
				
					match(LITERAL__StopAllPrice);
				
				match(LPAREN);
				match(RPAREN);
				stopallprice_AST = (AST) currentAST.root;
				returnAST = stopallprice_AST;
				}
		
	/// <summary>
	/// StopAllQueuePrice takes no arguments, so the tree is its keyword node only.
	/// </summary>
	public void stopallqueueprice() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stopallqueueprice_AST = null;
				AST tmp166_AST = null;
				tmp166_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp166_AST);
				
					match(LITERAL__StopAllQueuePrice);
				
				match(LPAREN);
				match(RPAREN);
				stopallqueueprice_AST = (AST) currentAST.root;
				returnAST = stopallqueueprice_AST;
				}
		
	/// <summary>
	/// Parses RegisterPosition with a single price filter, which becomes the only child as a
	/// PRICE_FILTER subtree. An empty '{}' filter is accepted because pricefilter allows it.
	/// </summary>
	public void regpos() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST regpos_AST = null;
				AST tmp169_AST = null;
				tmp169_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp169_AST);
				
					match(LITERAL__RegisterPosition);
				
				match(LPAREN);
				pricefilter();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(RPAREN);
				regpos_AST = (AST) currentAST.root;
				returnAST = regpos_AST;
				}
		
	/// <summary>
	/// StopPosition takes an empty argument list and yields only the keyword node.
	/// </summary>
	public void stoppos() //throws RecognitionException, TokenStreamException
			{
				
				returnAST = null;
				ASTPair currentAST = new ASTPair();
				AST stoppos_AST = null;
				AST tmp170_AST = null;
				tmp170_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp170_AST);
				
					match(LITERAL__StopPosition);
				
				match(LPAREN);
				match(RPAREN);
				stoppos_AST = (AST) currentAST.root;
				returnAST = stoppos_AST;
				}
	}
