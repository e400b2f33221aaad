/*
 * Parses a set of fixed-form function calls in the script language into abstract syntax trees,
 * with one public method per call keyword. Each method builds a root node from the current
 * lookahead token and consumes the keyword and an opening parenthesis. It then parses each
 * argument with exp, lstring or block, and attaches the subtree that call left in the shared
 * returnAST field before the next parse overwrites it. Parentheses, commas, semicolons and the
 * closing keyword are consumed by match but never put in the tree, so the result is the keyword
 * node with one child per kept argument. Each method ends by storing its finished root in
 * returnAST for the caller, and syntax errors leave as exceptions that nothing here catches.
 */
namespace BellaTo.AntlrParser
{
	using Token						 = antlr.Token;
	using TokenBuffer				 = antlr.TokenBuffer;
	using TokenStreamException		 = antlr.TokenStreamException;
	using TokenStreamIOException	 = antlr.TokenStreamIOException;
	using ANTLRException			 = antlr.ANTLRException;
	using LLkParser					 = antlr.LLkParser;
	using TokenStream				 = antlr.TokenStream;
	using NoViableAltException		 = antlr.NoViableAltException;
	using MismatchedTokenException	 = antlr.MismatchedTokenException;
	using SemanticException			 = antlr.SemanticException;
	using BitSet					 = antlr.collections.impl.BitSet;
	using AST						 = antlr.collections.AST;
	using ASTPair					 = antlr.ASTPair;
	using ASTFactory				 = antlr.ASTFactory;
	using ASTArray					 = antlr.collections.impl.ASTArray;
	

	public partial class LuaParser:LLkParser
	{
		/// <summary>
		/// Parses the keyword and then two comma-separated expressions in parentheses. For
		/// RemoveSelectedRowsByWSID(a, b), where a and b are anything exp accepts, the tree is the
		/// keyword node with a and b as its children in source order.
		/// </summary>
		public void removeselectedrowsbywsid() {
			// Cleared on entry so that a tree left over from an earlier rule is not read as this
			// rule's result.
			returnAST = null;
			// currentAST holds the root and the last child of the tree being built. addASTChild
			// appends after that last child, which is what keeps the arguments in source order.
			ASTPair currentAST = new ASTPair();
			AST removeselectedrowsbywsid_AST = null;
			AST tmp415_AST = null;
			// The node is made from LT(1) before match checks its type. The caller must therefore
			// enter this rule only when the lookahead is this keyword; otherwise the node is made
			// and match then throws a MismatchedTokenException.
			tmp415_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp415_AST);
			match(LITERAL_RemoveSelectedRowsByWSID);
			match(LPAREN);
			// exp replaces returnAST with its own subtree. That subtree has to be attached right
			// after the call, because the next exp, or this method's final assignment, replaces
			// returnAST again.
			exp();
			// A nonzero inputState.guessing means the parser is only testing whether the input
			// fits, so child subtrees are not linked in. The root node above is still created in
			// that mode.
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// The root is still the keyword node here, because makeASTRoot set it and addASTChild
			// only adds nodes beneath it.
			removeselectedrowsbywsid_AST = currentAST.root;
			returnAST = removeselectedrowsbywsid_AST;
		}
		
		/// <summary>
		/// Three expressions. InsertRowToTableByWSID(a, b, c) gives a root with children a, b and
		/// c. A fourth argument makes match(RPAREN) throw when it meets the comma.
		/// </summary>
		public void insertrowtotablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST insertrowtotablebywsid_AST = null;
			AST tmp416_AST = null;
			tmp416_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp416_AST);
			match(LITERAL_InsertRowToTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			insertrowtotablebywsid_AST = currentAST.root;
			returnAST = insertrowtotablebywsid_AST;
		}
		
		/// <summary>
		/// Two expressions, the same shape as the remove-rows call, and only the keyword token in
		/// the root tells the two trees apart.
		/// </summary>
		public void gettablerowscountbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST gettablerowscountbywsid_AST = null;
			AST tmp417_AST = null;
			tmp417_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp417_AST);
			match(LITERAL_GetTableRowsCountByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			gettablerowscountbywsid_AST = currentAST.root;
			returnAST = gettablerowscountbywsid_AST;
		}
		
		/// <summary>
		/// Exactly four expressions. With only three, the closing parenthesis arrives where the
		/// third match(COMMA) expects a separator, and a MismatchedTokenException is thrown.
		/// </summary>
		public void getvaluefromtablebyrowindexbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getvaluefromtablebyrowindexbywsid_AST = null;
			AST tmp418_AST = null;
			tmp418_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp418_AST);
			match(LITERAL_GetValueFromTableByRowIndexByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			// The fourth expression is attached last, so it is always the root's fourth child.
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getvaluefromtablebyrowindexbywsid_AST = currentAST.root;
			returnAST = getvaluefromtablebyrowindexbywsid_AST;
		}
		
		/// <summary>
		/// Four expressions, giving the same tree shape as the row-index variant above. Only the
		/// root token differs between the two.
		/// </summary>
		public void getvaluefromtablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getvaluefromtablebywsid_AST = null;
			AST tmp419_AST = null;
			tmp419_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp419_AST);
			match(LITERAL_GetValueFromTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getvaluefromtablebywsid_AST = currentAST.root;
			returnAST = getvaluefromtablebywsid_AST;
		}
		
		/// <summary>
		/// Five expressions. SetValueToTableByWSID(a, b, c, d, e) becomes a root with five children
		/// in that order, and any other count fails at a comma or at the closing parenthesis.
		/// </summary>
		public void setvaluetotablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setvaluetotablebywsid_AST = null;
			AST tmp420_AST = null;
			tmp420_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp420_AST);
			match(LITERAL_SetValueToTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setvaluetotablebywsid_AST = currentAST.root;
			returnAST = setvaluetotablebywsid_AST;
		}
		
		/// <summary>
		/// One expression only, so the closing parenthesis must follow it directly.
		/// CloseParentFormByWSID(w) gives a root with the single child w.
		/// </summary>
		public void closeparentformbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST closeparentformbywsid_AST = null;
			AST tmp421_AST = null;
			tmp421_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp421_AST);
			match(LITERAL_CloseParentFormByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			closeparentformbywsid_AST = currentAST.root;
			returnAST = closeparentformbywsid_AST;
		}
		
		/// <summary>
		/// Four comma-separated expressions, attached in the order they appear.
		/// </summary>
		public void setparentformpropertybywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setparentformpropertybywsid_AST = null;
			AST tmp422_AST = null;
			tmp422_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp422_AST);
			match(LITERAL_SetParentFormPropertyByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setparentformpropertybywsid_AST = currentAST.root;
			returnAST = setparentformpropertybywsid_AST;
		}
		
		/// <summary>
		/// Six expressions, the largest argument count among these calls. Each one is appended
		/// after the one before it, so the sixth ends up as the last child.
		/// </summary>
		public void selectallcheckboxoftablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST selectallcheckboxoftablebywsid_AST = null;
			AST tmp423_AST = null;
			tmp423_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp423_AST);
			match(LITERAL_SelectAllCheckBoxOfTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			selectallcheckboxoftablebywsid_AST = currentAST.root;
			returnAST = selectallcheckboxoftablebywsid_AST;
		}
		
		/// <summary>
		/// Five expressions, one fewer than the select-all call, so passing six arguments here
		/// fails at match(RPAREN).
		/// </summary>
		public void selectinvertcheckboxoftablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST selectinvertcheckboxoftablebywsid_AST = null;
			AST tmp424_AST = null;
			tmp424_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp424_AST);
			match(LITERAL_SelectInvertCheckBoxOfTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			selectinvertcheckboxoftablebywsid_AST = currentAST.root;
			returnAST = selectinvertcheckboxoftablebywsid_AST;
		}
		
		/// <summary>
		/// Three expressions, giving a root with three children.
		/// </summary>
		public void expandorcollapseallbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST expandorcollapseallbywsid_AST = null;
			AST tmp425_AST = null;
			tmp425_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp425_AST);
			match(LITERAL_ExpandOrCollapseAllByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			expandorcollapseallbywsid_AST = currentAST.root;
			returnAST = expandorcollapseallbywsid_AST;
		}
		
		/// <summary>
		/// Three expressions. The structure matches the issue-master variant below, and only the
		/// root token differs.
		/// </summary>
		public void setspinbypricetickbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setspinbypricetickbywsid_AST = null;
			AST tmp426_AST = null;
			tmp426_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp426_AST);
			match(LITERAL_SetSpinByPriceTickByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setspinbypricetickbywsid_AST = currentAST.root;
			returnAST = setspinbypricetickbywsid_AST;
		}
		
		/// <summary>
		/// Three expressions, attached in order.
		/// </summary>
		public void setspinbyissuemasterbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setspinbyissuemasterbywsid_AST = null;
			AST tmp427_AST = null;
			tmp427_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp427_AST);
			match(LITERAL_SetSpinByIssueMasterByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setspinbyissuemasterbywsid_AST = currentAST.root;
			returnAST = setspinbyissuemasterbywsid_AST;
		}
		
		/// <summary>
		/// Four expressions. The statistics getter below takes three, so a call moved from one to
		/// the other must change its argument count.
		/// </summary>
		public void setvaluetostatisticstablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setvaluetostatisticstablebywsid_AST = null;
			AST tmp428_AST = null;
			tmp428_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp428_AST);
			match(LITERAL_SetValueToStatisticsTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setvaluetostatisticstablebywsid_AST = currentAST.root;
			returnAST = setvaluetostatisticstablebywsid_AST;
		}
		
		/// <summary>
		/// Three expressions. A fourth argument makes match(RPAREN) throw when it meets the comma.
		/// </summary>
		public void getvaluefromstatisticstablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getvaluefromstatisticstablebywsid_AST = null;
			AST tmp429_AST = null;
			tmp429_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp429_AST);
			match(LITERAL_GetValueFromStatisticsTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getvaluefromstatisticstablebywsid_AST = currentAST.root;
			returnAST = getvaluefromstatisticstablebywsid_AST;
		}
		
		/// <summary>
		/// Three expressions, with the same shape as the table-refresh call that follows.
		/// </summary>
		public void refreshgraphbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST refreshgraphbywsid_AST = null;
			AST tmp430_AST = null;
			tmp430_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp430_AST);
			match(LITERAL_RefreshGraphByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			refreshgraphbywsid_AST = currentAST.root;
			returnAST = refreshgraphbywsid_AST;
		}
		
		/// <summary>
		/// Three expressions, attached in source order.
		/// </summary>
		public void refreshtablebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST refreshtablebywsid_AST = null;
			AST tmp431_AST = null;
			tmp431_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp431_AST);
			match(LITERAL_RefreshTableByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			refreshtablebywsid_AST = currentAST.root;
			returnAST = refreshtablebywsid_AST;
		}
		
		/// <summary>
		/// Three expressions. The matching getter below takes four.
		/// </summary>
		public void setvalueofgraphbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setvalueofgraphbywsid_AST = null;
			AST tmp432_AST = null;
			tmp432_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp432_AST);
			match(LITERAL_SetValueOfGraphByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setvalueofgraphbywsid_AST = currentAST.root;
			returnAST = setvalueofgraphbywsid_AST;
		}
		
		/// <summary>
		/// Four expressions, so GetValueOfGraphByWSID(a, b, c, d) yields four children.
		/// </summary>
		public void getvalueofgraphbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getvalueofgraphbywsid_AST = null;
			AST tmp433_AST = null;
			tmp433_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp433_AST);
			match(LITERAL_GetValueOfGraphByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getvalueofgraphbywsid_AST = currentAST.root;
			returnAST = getvalueofgraphbywsid_AST;
		}
		
		/// <summary>
		/// Two expressions. A third argument makes match(RPAREN) throw when it meets the comma.
		/// </summary>
		public void getrecordofgraphbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getrecordofgraphbywsid_AST = null;
			AST tmp434_AST = null;
			tmp434_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp434_AST);
			match(LITERAL_GetRecordOfGraphByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getrecordofgraphbywsid_AST = currentAST.root;
			returnAST = getrecordofgraphbywsid_AST;
		}
		
		/// <summary>
		/// Four expressions, giving the same tree shape as GetValueOfGraphByWSID.
		/// </summary>
		public void getsourcevalueofgraphbywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getsourcevalueofgraphbywsid_AST = null;
			AST tmp435_AST = null;
			tmp435_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp435_AST);
			match(LITERAL_GetSourceValueOfGraphByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getsourcevalueofgraphbywsid_AST = currentAST.root;
			returnAST = getsourcevalueofgraphbywsid_AST;
		}
		
		/// <summary>
		/// Three expressions, attached in order.
		/// </summary>
		public void addcontrastcandlebywsid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST addcontrastcandlebywsid_AST = null;
			AST tmp436_AST = null;
			tmp436_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp436_AST);
			match(LITERAL_AddContrastCandleByWSID);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			addcontrastcandlebywsid_AST = currentAST.root;
			returnAST = addcontrastcandlebywsid_AST;
		}
		
		/// <summary>
		/// Two expressions. Both bounds go through exp, so any expression that rule accepts is
		/// allowed, not just number literals.
		/// </summary>
		public void getrandomint() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getrandomint_AST = null;
			AST tmp437_AST = null;
			tmp437_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp437_AST);
			match(LITERAL_GetRandomInt);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getrandomint_AST = currentAST.root;
			returnAST = getrandomint_AST;
		}
		
		/// <summary>
		/// Three expressions, giving the same tree shape as the WSID graph setter but under its own
		/// keyword token.
		/// </summary>
		public void setvalueofgraphbykey() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST setvalueofgraphbykey_AST = null;
			AST tmp438_AST = null;
			tmp438_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp438_AST);
			match(LITERAL_SetValueOfGraphByKey);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			setvalueofgraphbykey_AST = currentAST.root;
			returnAST = setvalueofgraphbykey_AST;
		}
		
		/// <summary>
		/// Four expressions, one more than the key-based setter above.
		/// </summary>
		public void getvalueofgraphbykey() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getvalueofgraphbykey_AST = null;
			AST tmp439_AST = null;
			tmp439_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp439_AST);
			match(LITERAL_GetValueOfGraphByKey);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			getvalueofgraphbykey_AST = currentAST.root;
			returnAST = getvalueofgraphbykey_AST;
		}
		
		/// <summary>
		/// Three expressions, giving a root with three children.
		/// </summary>
		public void settabpagetitlebyindex() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST settabpagetitlebyindex_AST = null;
			AST tmp440_AST = null;
			tmp440_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp440_AST);
			match(LITERAL_SetTabPageTitleByIndex);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			settabpagetitlebyindex_AST = currentAST.root;
			returnAST = settabpagetitlebyindex_AST;
		}
		
		/// <summary>
		/// Unlike the exp-based calls, the only argument allowed is a single NUM_LITERAL token.
		/// Passing a name or an expression fails at match(NUM_LITERAL).
		/// </summary>
		public void getloginsequence() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getloginsequence_AST = null;
			AST tmp441_AST = null;
			tmp441_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp441_AST);
			match(LITERAL__GetLoginSequence);
			match(LPAREN);
			AST tmp442_AST = null;
			// The number node is made from LT(1) and attached with no guessing check, so it joins
			// the tree even while the parser is only guessing. The root for exp-based arguments
			// behaves the same way.
			tmp442_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp442_AST);
			match(NUM_LITERAL);
			match(RPAREN);
			getloginsequence_AST = currentAST.root;
			returnAST = getloginsequence_AST;
		}
		
		/// <summary>
		/// Same single-number form as the login-sequence call; only the root token differs.
		/// </summary>
		public void getloginid() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getloginid_AST = null;
			AST tmp443_AST = null;
			tmp443_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp443_AST);
			match(LITERAL__GetLoginID);
			match(LPAREN);
			AST tmp444_AST = null;
			tmp444_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp444_AST);
			match(NUM_LITERAL);
			match(RPAREN);
			getloginid_AST = currentAST.root;
			returnAST = getloginid_AST;
		}
		
		/// <summary>
		/// Same single-number form again. The root gets exactly one child, the number token.
		/// </summary>
		public void getloginroute() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getloginroute_AST = null;
			AST tmp445_AST = null;
			tmp445_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp445_AST);
			match(LITERAL__GetLoginRoute);
			match(LPAREN);
			AST tmp446_AST = null;
			tmp446_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp446_AST);
			match(NUM_LITERAL);
			match(RPAREN);
			getloginroute_AST = currentAST.root;
			returnAST = getloginroute_AST;
		}
		
		/// <summary>
		/// Accepts an optional leading number and comma, then a string parsed by lstring, then an
		/// optional comma and number. Traced for _GetSSRunningInfo(3, str, 7), with str being text
		/// lstring accepts: 3 is dropped, and the root gets children str and 7.
		/// </summary>
		public void getssrunninginfo() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST getssrunninginfo_AST = null;
			AST tmp447_AST = null;
			tmp447_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp447_AST);
			match(LITERAL__GetSSRunningInfo);
			match(LPAREN);
			{
				// The next token decides the optional prefix. NUM_LITERAL starts it, token type 56
				// skips it, and any other token throws a NoViableAltException naming the current
				// file.
				switch ( LA(1) )
				{
				case NUM_LITERAL:
				{
					// The leading number is matched but no node is made for it, so it never
					// appears in the tree.
					match(NUM_LITERAL);
					match(COMMA);
					break;
				}
				case 56:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			// lstring leaves its subtree in returnAST, and it becomes the first child.
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
				// After the string, a closing parenthesis ends the argument list. A comma must
				// instead be followed by a number, which becomes the second child, and any other
				// token throws.
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				case COMMA:
				{
					match(COMMA);
					AST tmp449_AST = null;
					tmp449_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp449_AST);
					match(NUM_LITERAL);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			match(RPAREN);
			getssrunninginfo_AST = currentAST.root;
			returnAST = getssrunninginfo_AST;
		}
		
		/// <summary>
		/// Parses a handler form: a header like the running-info query, then a statement block,
		/// then the _End keyword, all under one root. The resulting children are the lstring tree,
		/// the string literal, the number and the block tree, in that order.
		/// </summary>
		public void onrunninginfo() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST onrunninginfo_AST = null;
			AST tmp450_AST = null;
			tmp450_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp450_AST);
			match(LITERAL__OnSSRunningInfo);
			match(LPAREN);
			{
				switch ( LA(1) )
				{
				case NUM_LITERAL:
				{
					// As in the query form, this leading number is consumed without creating a
					// node.
					match(NUM_LITERAL);
					match(COMMA);
					break;
				}
				case 56:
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
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Here the comma, a string literal and a number are all required after the lstring
			// part. No comma separates the string literal from the number that follows it.
			match(COMMA);
			AST tmp452_AST = null;
			tmp452_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp452_AST);
			match(STRING_LITERAL);
			AST tmp453_AST = null;
			tmp453_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp453_AST);
			match(NUM_LITERAL);
			match(RPAREN);
			{
				// An optional semicolon after the header is consumed if present. Otherwise the
				// next token must be in tokenSet_22_, and it is left in place for block to read;
				// any other token throws.
				if ((LA(1) == SEMI))
				{
					match(SEMI);
				}
				else if (!(tokenSet_22_.member(LA(1))))
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			// The block's tree is appended after the number node. The _End keyword that follows is
			// matched but not added.
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(LITERAL__End);
			onrunninginfo_AST = currentAST.root;
			returnAST = onrunninginfo_AST;
		}
		
		/// <summary>
		/// Takes no arguments, so the tree is the keyword node alone. Any token between the
		/// parentheses makes match(RPAREN) throw.
		/// </summary>
		public void dsl_test() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST dsl_test_AST = null;
			AST tmp454_AST = null;
			tmp454_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp454_AST);
			match(LITERAL__dsl_test);
			match(LPAREN);
			match(RPAREN);
			dsl_test_AST = currentAST.root;
			returnAST = dsl_test_AST;
		}
		
		/// <summary>
		/// Three expressions, with the same tree shape as the standard-deviation and mean calls
		/// below.
		/// </summary>
		public void dsl_stats_variance() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST dsl_stats_variance_AST = null;
			AST tmp457_AST = null;
			tmp457_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp457_AST);
			match(LITERAL__dsl_stats_variance);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_variance_AST = currentAST.root;
			returnAST = dsl_stats_variance_AST;
		}
		
		/// <summary>
		/// Three expressions, attached in source order.
		/// </summary>
		public void dsl_stats_sd() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST dsl_stats_sd_AST = null;
			AST tmp460_AST = null;
			tmp460_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp460_AST);
			match(LITERAL__dsl_stats_sd);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_sd_AST = currentAST.root;
			returnAST = dsl_stats_sd_AST;
		}
		
		/// <summary>
		/// Three expressions, giving a root with three children.
		/// </summary>
		public void dsl_stats_mean() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST dsl_stats_mean_AST = null;
			AST tmp463_AST = null;
			tmp463_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp463_AST);
			match(LITERAL__dsl_stats_mean);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_mean_AST = currentAST.root;
			returnAST = dsl_stats_mean_AST;
		}
		
		/// <summary>
		/// Four expressions, the only statistics call here that takes four. A three-argument call
		/// fails at the last match(COMMA) when the closing parenthesis arrives instead.
		/// </summary>
		public void dsl_stats_variance_m() {
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST dsl_stats_variance_m_AST = null;
			AST tmp466_AST = null;
			tmp466_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp466_AST);
			match(LITERAL__dsl_stats_variance_m);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_variance_m_AST = currentAST.root;
			returnAST = dsl_stats_variance_m_AST;
		}
	}
}
