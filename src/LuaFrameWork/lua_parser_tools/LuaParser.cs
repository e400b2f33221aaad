/*
 * Parses a family of keyword-led, call-shaped constructs into ANTLR abstract syntax trees, with
 * one rule method per leading keyword token. Each method builds its tree in a local ASTPair. It
 * makes a node from the current lookahead token and sets it as root, then matches that keyword and
 * an opening parenthesis. It parses a fixed number of comma-separated arguments through exp(),
 * attaching each result as a child, and finishes on the right parenthesis. Punctuation is matched
 * but never put in the tree. Results pass back through the shared returnAST field, so each nested
 * result must be attached before the next nested call replaces it, and one rule takes empty
 * parentheses, a block() body and a closing keyword instead of arguments.
 */
namespace lua_parser_tools	{
	public 	partial class LuaParser : antlr.LLkParser
	{
		/// <summary>
		/// Four-argument rule. For the tokens KW ( a , b , c , d ) the tree is KW as root with
		/// children a, b, c, d in source order, and the parentheses and commas leave no nodes. A
		/// missing or extra argument puts an unexpected token in front of a match() call, which
		/// throws. Nothing here catches that exception, so it goes straight to the caller with the
		/// tree only partly built.
		/// </summary>
		public void dsl_stats_quantile_from_sorted_data()			//throws RecognitionException, TokenStreamException
		{
			
			// Cleared on entry. The nested exp() calls reassign this shared field, and it holds
			// this rule's own tree only once the last line has run.
			returnAST = null;
			// A local pair keeps this rule's partial tree apart from returnAST, which every nested
			// rule call reuses for its own result.
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_quantile_from_sorted_data_AST = null;
			antlr.collections.AST tmp285_AST = null;
			// The node is built from LT(1) before match() consumes the keyword. If this were done
			// after the match, the node would wrap the left parenthesis instead.
			tmp285_AST = astFactory.create(LT(1));
			// Making the keyword node the root means each later addASTChild call hangs an argument
			// under it rather than beside it.
			astFactory.makeASTRoot(ref currentAST, tmp285_AST);
			match(LITERAL__dsl_stats_quantile_from_sorted_data);
			// Matched only: no node is created for the parenthesis, so it leaves nothing in the
			// tree.
			match(LPAREN);
			exp();
			// Children are attached only when inputState.guessing is 0. During a trial parse for a
			// syntactic predicate, the tokens are still matched to test whether the input fits,
			// but no argument trees are kept. The root node above is created and set in both
			// modes.
			if (0 == inputState.guessing)
			{
				// Attached at once because the next exp() call overwrites returnAST. Moving this
				// below that call would drop the first argument from the tree.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The separator is consumed without a node, so later stages can tell the arguments
			// apart only by their child order.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Second comma. The argument after it becomes the third child.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Third comma. The fourth argument follows, and then the token must be RPAREN.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// The root is the keyword node with its attached children. While guessing, it is the
			// bare keyword node with no children.
			dsl_stats_quantile_from_sorted_data_AST = currentAST.root;
			// The caller reads the result from returnAST, the same hand-off this method used for
			// each of its own exp() calls.
			returnAST = dsl_stats_quantile_from_sorted_data_AST;
		}
		
		/// <summary>
		/// Two-argument rule: KW ( x , y ) becomes root KW with children x then y. COMMA is matched
		/// right after the first exp() and RPAREN right after the second, so the separator and the
		/// closing parenthesis must appear in exactly those places.
		/// </summary>
		public void dsl_ran_gaussian_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gaussian_pdf_AST = null;
			antlr.collections.AST tmp286_AST = null;
			// Same order as the other rules: the node is taken from the lookahead first, and then
			// the keyword match consumes that token.
			tmp286_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp286_AST);
			match(LITERAL__dsl_ran_gaussian_pdf);
			match(LPAREN);
			// First argument. Its tree becomes the root's first child once it is attached below.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			// Second argument, added as the second child before RPAREN is checked.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The closing parenthesis is matched without a node. The rule ends here and does not
			// look at any token that follows.
			match(RPAREN);
			dsl_ran_gaussian_pdf_AST = currentAST.root;
			returnAST = dsl_ran_gaussian_pdf_AST;
		}
		
		/// <summary>
		/// One-argument rule, so no COMMA is matched. KW ( a ) gives KW with the single child a.
		/// The token after the argument must be RPAREN, so a comma there makes match() throw.
		/// </summary>
		public void dsl_ran_ugaussian_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_pdf_AST = null;
			antlr.collections.AST tmp287_AST = null;
			tmp287_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp287_AST);
			match(LITERAL__dsl_ran_ugaussian_pdf);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_ugaussian_pdf_AST = currentAST.root;
			returnAST = dsl_ran_ugaussian_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas. KW ( a , b , c ) yields KW with children a, b and c,
		/// which consumers of the tree can tell apart only by position.
		/// </summary>
		public void dsl_ran_gaussian_tail_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gaussian_tail_pdf_AST = null;
			antlr.collections.AST tmp288_AST = null;
			tmp288_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp288_AST);
			match(LITERAL__dsl_ran_gaussian_tail_pdf);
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
			// Second comma. The third exp() result becomes the last child.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_gaussian_tail_pdf_AST = currentAST.root;
			returnAST = dsl_ran_gaussian_tail_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments in parentheses, built as the keyword root over two children. The first
		/// child is the argument before the comma, and the second is the one after it.
		/// </summary>
		public void dsl_ran_ugaussian_tail_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_tail_pdf_AST = null;
			antlr.collections.AST tmp289_AST = null;
			tmp289_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp289_AST);
			match(LITERAL__dsl_ran_ugaussian_tail_pdf);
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
			dsl_ran_ugaussian_tail_pdf_AST = currentAST.root;
			returnAST = dsl_ran_ugaussian_tail_pdf_AST;
		}
		
		/// <summary>
		/// The widest form here: five arguments and four commas. KW ( a , b , c , d , e ) gives
		/// five children in source order. The token after the fourth argument must be COMMA, so a
		/// call with only four arguments fails at that match.
		/// </summary>
		public void dsl_ran_bivariate_gaussian_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_bivariate_gaussian_pdf_AST = null;
			antlr.collections.AST tmp290_AST = null;
			tmp290_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp290_AST);
			match(LITERAL__dsl_ran_bivariate_gaussian_pdf);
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
			// Fourth comma. The fifth argument tree after it becomes the last child.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Reached only once all five arguments have parsed. Outside guessing, the tree handed
			// back from here therefore has five children.
			match(RPAREN);
			dsl_ran_bivariate_gaussian_pdf_AST = currentAST.root;
			returnAST = dsl_ran_bivariate_gaussian_pdf_AST;
		}
		
		/// <summary>
		/// Two comma-separated arguments under the keyword root. KW ( a , b ) gives KW over a and
		/// b.
		/// </summary>
		public void dsl_ran_exponential_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_exponential_pdf_AST = null;
			antlr.collections.AST tmp291_AST = null;
			tmp291_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp291_AST);
			match(LITERAL__dsl_ran_exponential_pdf);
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
			dsl_ran_exponential_pdf_AST = currentAST.root;
			returnAST = dsl_ran_exponential_pdf_AST;
		}
		
		/// <summary>
		/// Two-argument rule built like the others, with the keyword as root and the children in
		/// source order.
		/// </summary>
		public void dsl_ran_laplace_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_laplace_pdf_AST = null;
			antlr.collections.AST tmp292_AST = null;
			tmp292_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp292_AST);
			match(LITERAL__dsl_ran_laplace_pdf);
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
			dsl_ran_laplace_pdf_AST = currentAST.root;
			returnAST = dsl_ran_laplace_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments. The tree is KW with its children in the order they appear between the
		/// parentheses.
		/// </summary>
		public void dsl_ran_exppow_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_exppow_pdf_AST = null;
			antlr.collections.AST tmp293_AST = null;
			tmp293_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp293_AST);
			match(LITERAL__dsl_ran_exppow_pdf);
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
			// Second separator. Only one more argument is accepted before RPAREN.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_exppow_pdf_AST = currentAST.root;
			returnAST = dsl_ran_exppow_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma. The punctuation is consumed but not kept.
		/// </summary>
		public void dsl_ran_cauchy_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_cauchy_pdf_AST = null;
			antlr.collections.AST tmp294_AST = null;
			tmp294_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp294_AST);
			match(LITERAL__dsl_ran_cauchy_pdf);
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
			dsl_ran_cauchy_pdf_AST = currentAST.root;
			returnAST = dsl_ran_cauchy_pdf_AST;
		}
		
		/// <summary>
		/// Two-argument rule. The token after the first argument must be COMMA, so a
		/// single-argument call fails at that match.
		/// </summary>
		public void dsl_ran_rayleigh_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_rayleigh_pdf_AST = null;
			antlr.collections.AST tmp295_AST = null;
			tmp295_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp295_AST);
			match(LITERAL__dsl_ran_rayleigh_pdf);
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
			dsl_ran_rayleigh_pdf_AST = currentAST.root;
			returnAST = dsl_ran_rayleigh_pdf_AST;
		}
		
		/// <summary>
		/// Three-argument rule, with two commas required between the arguments.
		/// </summary>
		public void dsl_ran_rayleigh_tail_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_rayleigh_tail_pdf_AST = null;
			antlr.collections.AST tmp296_AST = null;
			tmp296_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp296_AST);
			match(LITERAL__dsl_ran_rayleigh_tail_pdf);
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
			dsl_ran_rayleigh_tail_pdf_AST = currentAST.root;
			returnAST = dsl_ran_rayleigh_tail_pdf_AST;
		}
		
		/// <summary>
		/// One argument only. The root gets one child, and the token after the argument must be
		/// RPAREN.
		/// </summary>
		public void dsl_ran_landau_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_landau_pdf_AST = null;
			antlr.collections.AST tmp297_AST = null;
			tmp297_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp297_AST);
			match(LITERAL__dsl_ran_landau_pdf);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_landau_pdf_AST = currentAST.root;
			returnAST = dsl_ran_landau_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments. KW ( a , b , c ) gives the children a, b and c.
		/// </summary>
		public void dsl_ran_gamma_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gamma_pdf_AST = null;
			antlr.collections.AST tmp298_AST = null;
			tmp298_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp298_AST);
			match(LITERAL__dsl_ran_gamma_pdf);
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
			dsl_ran_gamma_pdf_AST = currentAST.root;
			returnAST = dsl_ran_gamma_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments under the keyword root, kept in source order.
		/// </summary>
		public void dsl_ran_flat_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_flat_pdf_AST = null;
			antlr.collections.AST tmp299_AST = null;
			tmp299_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp299_AST);
			match(LITERAL__dsl_ran_flat_pdf);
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
			dsl_ran_flat_pdf_AST = currentAST.root;
			returnAST = dsl_ran_flat_pdf_AST;
		}
		
		/// <summary>
		/// Three-argument rule. Each child is attached right after its exp() call so that returnAST
		/// is used before the next call overwrites it.
		/// </summary>
		public void dsl_ran_lognormal_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_lognormal_pdf_AST = null;
			antlr.collections.AST tmp300_AST = null;
			tmp300_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp300_AST);
			match(LITERAL__dsl_ran_lognormal_pdf);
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
			dsl_ran_lognormal_pdf_AST = currentAST.root;
			returnAST = dsl_ran_lognormal_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments with one separating comma.
		/// </summary>
		public void dsl_ran_chisq_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_chisq_pdf_AST = null;
			antlr.collections.AST tmp301_AST = null;
			tmp301_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp301_AST);
			match(LITERAL__dsl_ran_chisq_pdf);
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
			dsl_ran_chisq_pdf_AST = currentAST.root;
			returnAST = dsl_ran_chisq_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas, with the keyword as root.
		/// </summary>
		public void dsl_ran_fdist_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_fdist_pdf_AST = null;
			antlr.collections.AST tmp302_AST = null;
			tmp302_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp302_AST);
			match(LITERAL__dsl_ran_fdist_pdf);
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
			dsl_ran_fdist_pdf_AST = currentAST.root;
			returnAST = dsl_ran_fdist_pdf_AST;
		}
		
		/// <summary>
		/// Two-argument rule. KW ( a , b ) yields KW over a and b.
		/// </summary>
		public void dsl_ran_tdist_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_tdist_pdf_AST = null;
			antlr.collections.AST tmp303_AST = null;
			tmp303_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp303_AST);
			match(LITERAL__dsl_ran_tdist_pdf);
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
			dsl_ran_tdist_pdf_AST = currentAST.root;
			returnAST = dsl_ran_tdist_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments. The third is followed directly by RPAREN.
		/// </summary>
		public void dsl_ran_beta_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_beta_pdf_AST = null;
			antlr.collections.AST tmp304_AST = null;
			tmp304_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp304_AST);
			match(LITERAL__dsl_ran_beta_pdf);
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
			dsl_ran_beta_pdf_AST = currentAST.root;
			returnAST = dsl_ran_beta_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments under the keyword root.
		/// </summary>
		public void dsl_ran_logistic_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_logistic_pdf_AST = null;
			antlr.collections.AST tmp305_AST = null;
			tmp305_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp305_AST);
			match(LITERAL__dsl_ran_logistic_pdf);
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
			dsl_ran_logistic_pdf_AST = currentAST.root;
			returnAST = dsl_ran_logistic_pdf_AST;
		}
		
		/// <summary>
		/// Three-argument rule. The token after the third argument must be RPAREN, so a fourth
		/// argument makes match() throw.
		/// </summary>
		public void dsl_ran_pareto_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_pareto_pdf_AST = null;
			antlr.collections.AST tmp306_AST = null;
			tmp306_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp306_AST);
			match(LITERAL__dsl_ran_pareto_pdf);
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
			dsl_ran_pareto_pdf_AST = currentAST.root;
			returnAST = dsl_ran_pareto_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments, built in source order.
		/// </summary>
		public void dsl_ran_weibull_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_weibull_pdf_AST = null;
			antlr.collections.AST tmp307_AST = null;
			tmp307_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp307_AST);
			match(LITERAL__dsl_ran_weibull_pdf);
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
			dsl_ran_weibull_pdf_AST = currentAST.root;
			returnAST = dsl_ran_weibull_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments, each handled by the same steps: exp(), a guarded addASTChild, then
		/// COMMA or RPAREN.
		/// </summary>
		public void dsl_ran_gumbel1_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gumbel1_pdf_AST = null;
			antlr.collections.AST tmp308_AST = null;
			tmp308_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp308_AST);
			match(LITERAL__dsl_ran_gumbel1_pdf);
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
			dsl_ran_gumbel1_pdf_AST = currentAST.root;
			returnAST = dsl_ran_gumbel1_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments, with the same tree shape as the rule above but its own keyword token as
		/// root.
		/// </summary>
		public void dsl_ran_gumbel2_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gumbel2_pdf_AST = null;
			antlr.collections.AST tmp309_AST = null;
			tmp309_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp309_AST);
			match(LITERAL__dsl_ran_gumbel2_pdf);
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
			dsl_ran_gumbel2_pdf_AST = currentAST.root;
			returnAST = dsl_ran_gumbel2_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma.
		/// </summary>
		public void dsl_ran_poisson_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_poisson_pdf_AST = null;
			antlr.collections.AST tmp310_AST = null;
			tmp310_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp310_AST);
			match(LITERAL__dsl_ran_poisson_pdf);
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
			dsl_ran_poisson_pdf_AST = currentAST.root;
			returnAST = dsl_ran_poisson_pdf_AST;
		}
		
		/// <summary>
		/// Two-argument rule. The tree has the keyword root and two children.
		/// </summary>
		public void dsl_ran_bernoulli_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_bernoulli_pdf_AST = null;
			antlr.collections.AST tmp311_AST = null;
			tmp311_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp311_AST);
			match(LITERAL__dsl_ran_bernoulli_pdf);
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
			dsl_ran_bernoulli_pdf_AST = currentAST.root;
			returnAST = dsl_ran_bernoulli_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas.
		/// </summary>
		public void dsl_ran_binomial_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_binomial_pdf_AST = null;
			antlr.collections.AST tmp312_AST = null;
			tmp312_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp312_AST);
			match(LITERAL__dsl_ran_binomial_pdf);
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
			dsl_ran_binomial_pdf_AST = currentAST.root;
			returnAST = dsl_ran_binomial_pdf_AST;
		}
		
		/// <summary>
		/// Three arguments in parentheses under the keyword root.
		/// </summary>
		public void dsl_ran_negative_binomial_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_negative_binomial_pdf_AST = null;
			antlr.collections.AST tmp313_AST = null;
			tmp313_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp313_AST);
			match(LITERAL__dsl_ran_negative_binomial_pdf);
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
			dsl_ran_negative_binomial_pdf_AST = currentAST.root;
			returnAST = dsl_ran_negative_binomial_pdf_AST;
		}
		
		/// <summary>
		/// Three-argument rule, with the children kept in source order.
		/// </summary>
		public void dsl_ran_pascal_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_pascal_pdf_AST = null;
			antlr.collections.AST tmp314_AST = null;
			tmp314_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp314_AST);
			match(LITERAL__dsl_ran_pascal_pdf);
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
			dsl_ran_pascal_pdf_AST = currentAST.root;
			returnAST = dsl_ran_pascal_pdf_AST;
		}
		
		/// <summary>
		/// Two arguments separated by one comma.
		/// </summary>
		public void dsl_ran_geometric_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_geometric_pdf_AST = null;
			antlr.collections.AST tmp315_AST = null;
			tmp315_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp315_AST);
			match(LITERAL__dsl_ran_geometric_pdf);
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
			dsl_ran_geometric_pdf_AST = currentAST.root;
			returnAST = dsl_ran_geometric_pdf_AST;
		}
		
		/// <summary>
		/// Four arguments and three commas. KW ( a , b , c , d ) gives four children in that order.
		/// </summary>
		public void dsl_ran_hypergeometric_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_hypergeometric_pdf_AST = null;
			antlr.collections.AST tmp316_AST = null;
			tmp316_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp316_AST);
			match(LITERAL__dsl_ran_hypergeometric_pdf);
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
			// Third comma. The fourth argument that follows is the last child before RPAREN.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_hypergeometric_pdf_AST = currentAST.root;
			returnAST = dsl_ran_hypergeometric_pdf_AST;
		}
		
		/// <summary>
		/// Two-argument rule. The root gets the two argument trees as children.
		/// </summary>
		public void dsl_ran_logarithmic_pdf()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_logarithmic_pdf_AST = null;
			antlr.collections.AST tmp317_AST = null;
			tmp317_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp317_AST);
			match(LITERAL__dsl_ran_logarithmic_pdf);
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
			dsl_ran_logarithmic_pdf_AST = currentAST.root;
			returnAST = dsl_ran_logarithmic_pdf_AST;
		}
		
		/// <summary>
		/// Unlike the call forms, this rule takes no arguments. The keyword must be followed by an
		/// empty pair of parentheses, then a body parsed by block(), then the closing keyword.
		/// Outside guessing, the tree is the keyword root with the block's tree as its only child.
		/// </summary>
		public void oneventexecutionreplyend()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST oneventexecutionreplyend_AST = null;
			antlr.collections.AST tmp318_AST = null;
			tmp318_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp318_AST);
			match(LITERAL__OnEventExecutionReplyEnd);
			match(LPAREN);
			// RPAREN comes straight after LPAREN, so any token between them makes this match
			// throw.
			match(RPAREN);
			// block() leaves its tree in returnAST, and that tree is attached next in the same way
			// as an argument tree.
			block();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The closing keyword is consumed without a node. The end of the body is shown in the
			// tree only by the block child.
			match(LITERAL__End);
			oneventexecutionreplyend_AST = currentAST.root;
			returnAST = oneventexecutionreplyend_AST;
		}
		
		/// <summary>
		/// Two arguments under the keyword root.
		/// </summary>
		public void dsl_ran_gaussian()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gaussian_AST = null;
			antlr.collections.AST tmp319_AST = null;
			tmp319_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp319_AST);
			match(LITERAL__dsl_ran_gaussian);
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
			dsl_ran_gaussian_AST = currentAST.root;
			returnAST = dsl_ran_gaussian_AST;
		}
		
		/// <summary>
		/// Two-argument rule. KW ( a , b ) gives two children in source order.
		/// </summary>
		public void dsl_ran_gaussian_ratio_method()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gaussian_ratio_method_AST = null;
			antlr.collections.AST tmp320_AST = null;
			tmp320_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp320_AST);
			match(LITERAL__dsl_ran_gaussian_ratio_method);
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
			dsl_ran_gaussian_ratio_method_AST = currentAST.root;
			returnAST = dsl_ran_gaussian_ratio_method_AST;
		}
		
		/// <summary>
		/// One argument. The token after it must be RPAREN, so no comma is accepted.
		/// </summary>
		public void dsl_ran_ugaussian()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_AST = null;
			antlr.collections.AST tmp321_AST = null;
			tmp321_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp321_AST);
			match(LITERAL__dsl_ran_ugaussian);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_ugaussian_AST = currentAST.root;
			returnAST = dsl_ran_ugaussian_AST;
		}
		
		/// <summary>
		/// Single-argument rule, with the same one-child tree shape as the rule above.
		/// </summary>
		public void dsl_ran_ugaussian_ratio_method()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_ratio_method_AST = null;
			antlr.collections.AST tmp322_AST = null;
			tmp322_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp322_AST);
			match(LITERAL__dsl_ran_ugaussian_ratio_method);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_ugaussian_ratio_method_AST = currentAST.root;
			returnAST = dsl_ran_ugaussian_ratio_method_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas. The root collects the three argument trees in order.
		/// </summary>
		public void dsl_ran_gaussian_tail()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_gaussian_tail_AST = null;
			antlr.collections.AST tmp323_AST = null;
			tmp323_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp323_AST);
			match(LITERAL__dsl_ran_gaussian_tail);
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
			dsl_ran_gaussian_tail_AST = currentAST.root;
			returnAST = dsl_ran_gaussian_tail_AST;
		}
		
		/// <summary>
		/// Two arguments. After RPAREN, the result is left in returnAST for the caller.
		/// </summary>
		public void dsl_ran_ugaussian_tail()			//throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_tail_AST = null;
			antlr.collections.AST tmp324_AST = null;
			tmp324_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp324_AST);
			match(LITERAL__dsl_ran_ugaussian_tail);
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
			dsl_ran_ugaussian_tail_AST = currentAST.root;
			returnAST = dsl_ran_ugaussian_tail_AST;
		}
	}
}
