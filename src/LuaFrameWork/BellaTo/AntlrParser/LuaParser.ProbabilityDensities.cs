// $ANTLR 2.7.7 (2005-04-22): "Lua.g" -> "LuaParser.cs"$

namespace BellaTo.AntlrParser 
{
using antlr;
using antlr.collections;



public partial class LuaParser : antlr.LLkParser
{
    /// <summary>
    /// Parses built-in call forms into syntax trees. Each form is a keyword followed by a
    /// parenthesized, comma-separated list with a fixed number of expressions, except one form that
    /// takes empty parentheses and a block closed by an End keyword. Each rule roots a node made
    /// from the keyword token, consumes tokens with match in a fixed order, and parses each
    /// argument with exp() or block(), which return their subtree in the shared returnAST field.
    /// That subtree is attached immediately, and only when inputState.guessing is zero, so trial
    /// parses check tokens but build no tree. Here five arguments give five children.
    /// </summary>
    public void dsl_stats_minmax_index() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_stats_minmax_index_AST = null;
		antlr.collections.AST tmp27_AST = null;
		tmp27_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp27_AST);
		match(LITERAL__dsl_stats_minmax_index);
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
		dsl_stats_minmax_index_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_stats_minmax_index_AST;
	}
	
	/// <summary>
	/// Takes exactly three expressions. For k(d, s, n) the result is the keyword node with children
	/// d, s and n in that order. For k(d, s), the second COMMA match sees RPAREN and fails, so a
	/// missing argument never produces a shorter tree.
	/// </summary>
	public void dsl_stats_median_from_sorted_data() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_stats_median_from_sorted_data_AST = null;
		antlr.collections.AST tmp32_AST = null;
		// The node must be made from LT(1) before match runs, because match consumes the keyword
		// and LT(1) would then be the LPAREN.
		tmp32_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp32_AST);
		match(LITERAL__dsl_stats_median_from_sorted_data);
		match(LPAREN);
		exp();
		// returnAST here is the tree exp() just built for the first argument. It must be attached
		// now, because the next exp() call replaces it.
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
		dsl_stats_median_from_sorted_data_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_stats_median_from_sorted_data_AST;
	}
	
	/// <summary>
	/// Takes four expressions, so the tree has four children under the keyword. The commas and
	/// parentheses are matched but never turned into nodes, so the tree holds only the keyword and
	/// the argument subtrees.
	/// </summary>
	public void dsl_stats_quantile_from_sorted_data() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_stats_quantile_from_sorted_data_AST = null;
		antlr.collections.AST tmp35_AST = null;
		tmp35_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp35_AST);
		match(LITERAL__dsl_stats_quantile_from_sorted_data);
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
		// Each addASTChild appends after the previous child, so the third argument becomes the
		// third child. Reordering these steps would reorder the children that later code sees.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_quantile_from_sorted_data_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_stats_quantile_from_sorted_data_AST;
	}
	
	/// <summary>
	/// Takes two expressions, for example k(x, 2.0). The result is the keyword node with children x
	/// and 2.0.
	/// </summary>
	public void dsl_ran_gaussian_pdf() {
		// Clearing returnAST first means that, if the keyword match fails at once, the field holds
		// null rather than a tree left over from whatever rule ran before.
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gaussian_pdf_AST = null;
		antlr.collections.AST tmp38_AST = null;
		tmp38_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp38_AST);
		match(LITERAL__dsl_ran_gaussian_pdf);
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
		// RPAREN right after the second argument limits the rule to two. A third argument makes
		// this match see a COMMA and fail.
		match(RPAREN);
		dsl_ran_gaussian_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gaussian_pdf_AST;
	}
	
	/// <summary>
	/// Takes a single expression and matches no COMMA. k(x) gives the keyword node with one child,
	/// and k(x, y) fails at the RPAREN match.
	/// </summary>
	public void dsl_ran_ugaussian_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_ugaussian_pdf_AST = null;
		antlr.collections.AST tmp40_AST = null;
		tmp40_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp40_AST);
		match(LITERAL__dsl_ran_ugaussian_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// When inputState.guessing is non-zero, the argument was parsed but not attached. The rule
		// still ends with the bare keyword node as its root.
		match(RPAREN);
		dsl_ran_ugaussian_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_ugaussian_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, giving three children under the keyword.
	/// </summary>
	public void dsl_ran_gaussian_tail_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gaussian_tail_pdf_AST = null;
		antlr.collections.AST tmp41_AST = null;
		// The temporary node is kept only long enough to be rooted. After makeASTRoot,
		// currentAST.root refers to it and the local is not read again.
		tmp41_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp41_AST);
		match(LITERAL__dsl_ran_gaussian_tail_pdf);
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
		// currentAST.root is still the keyword node made at the start, because adding children
		// does not replace the root. This line only casts it and hands it on.
		dsl_ran_gaussian_tail_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gaussian_tail_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions. Its token sequence matches the two-argument rules, so only the
	/// keyword token decides which of them applies.
	/// </summary>
	public void dsl_ran_ugaussian_tail_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_ugaussian_tail_pdf_AST = null;
		antlr.collections.AST tmp43_AST = null;
		tmp43_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp43_AST);
		match(LITERAL__dsl_ran_ugaussian_tail_pdf);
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
		dsl_ran_ugaussian_tail_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_ugaussian_tail_pdf_AST;
	}
	
	/// <summary>
	/// Takes five expressions, the same count and shape as the five-argument rule at the top. For
	/// k(a, b, c, d, e) the keyword node gets five children, a through e.
	/// </summary>
	public void dsl_ran_bivariate_gaussian_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_bivariate_gaussian_pdf_AST = null;
		antlr.collections.AST tmp46_AST = null;
		tmp46_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp46_AST);
		match(LITERAL__dsl_ran_bivariate_gaussian_pdf);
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
		// Fifth argument. One more COMMA here would break the RPAREN match that follows.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_bivariate_gaussian_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_bivariate_gaussian_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions, giving a keyword node with two children.
	/// </summary>
	public void dsl_ran_exponential_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_exponential_pdf_AST = null;
		antlr.collections.AST tmp50_AST = null;
		// The node type comes from the current token, which is this rule's keyword. The tree
		// therefore records which form was written, since the parentheses leave no node.
		tmp50_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp50_AST);
		match(LITERAL__dsl_ran_exponential_pdf);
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
		// Any trailing tokens after the second argument, such as a stray comma, fail this match
		// before a tree is returned.
		match(RPAREN);
		dsl_ran_exponential_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_exponential_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions. Its tree differs from the rule above only in the root's token, so
	/// anything reading the tree must look at the root to tell them apart.
	/// </summary>
	public void dsl_ran_laplace_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_laplace_pdf_AST = null;
		antlr.collections.AST tmp52_AST = null;
		// The node is rooted in this rule's own currentAST pair. The children below are built
		// there and do not mix with the caller's tree until returnAST is read.
		tmp52_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp52_AST);
		match(LITERAL__dsl_ran_laplace_pdf);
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
		dsl_ran_laplace_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_laplace_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_exppow_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_exppow_pdf_AST = null;
		antlr.collections.AST tmp55_AST = null;
		tmp55_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp55_AST);
		match(LITERAL__dsl_ran_exppow_pdf);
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
		// If any match in this rule fails, this line and the next are skipped, so the caller does
		// not receive a finished tree for this call.
		match(RPAREN);
		dsl_ran_exppow_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_exppow_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions; k(x, a) yields children x and a.
	/// </summary>
	public void dsl_ran_cauchy_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_cauchy_pdf_AST = null;
		antlr.collections.AST tmp58_AST = null;
		tmp58_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp58_AST);
		match(LITERAL__dsl_ran_cauchy_pdf);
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
		// The root is read from currentAST after all children are attached, so the returned tree
		// already includes both arguments.
		dsl_ran_cauchy_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_cauchy_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_rayleigh_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_rayleigh_pdf_AST = null;
		antlr.collections.AST tmp60_AST = null;
		tmp60_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp60_AST);
		match(LITERAL__dsl_ran_rayleigh_pdf);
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
		dsl_ran_rayleigh_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_rayleigh_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, one more than the rule above. The two are told apart by their
	/// keyword tokens, not by argument count.
	/// </summary>
	public void dsl_ran_rayleigh_tail_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_rayleigh_tail_pdf_AST = null;
		antlr.collections.AST tmp61_AST = null;
		tmp61_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp61_AST);
		match(LITERAL__dsl_ran_rayleigh_tail_pdf);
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
		// The third COMMA-separated argument. Its subtree ends up as the last child.
		match(COMMA);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_rayleigh_tail_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_rayleigh_tail_pdf_AST;
	}
	
	/// <summary>
	/// Takes one expression and no commas. k(x) yields the keyword node with the single child x.
	/// </summary>
	public void dsl_ran_landau_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_landau_pdf_AST = null;
		antlr.collections.AST tmp62_AST = null;
		tmp62_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp62_AST);
		match(LITERAL__dsl_ran_landau_pdf);
		match(LPAREN);
		// Each argument may itself be a nested call, since it is parsed as a full exp(). k(k(x))
		// therefore yields a keyword node whose child is another keyword node.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// With one argument, the only token allowed after it is RPAREN.
		match(RPAREN);
		dsl_ran_landau_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_landau_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, giving three children.
	/// </summary>
	public void dsl_ran_gamma_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gamma_pdf_AST = null;
		antlr.collections.AST tmp63_AST = null;
		tmp63_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp63_AST);
		match(LITERAL__dsl_ran_gamma_pdf);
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
		// Publishing through returnAST is how the caller gets the tree, since the method returns
		// void.
		dsl_ran_gamma_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gamma_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_flat_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_flat_pdf_AST = null;
		antlr.collections.AST tmp66_AST = null;
		tmp66_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp66_AST);
		match(LITERAL__dsl_ran_flat_pdf);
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
		// The last argument. The match after it requires the closing parenthesis.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_flat_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_flat_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, in the same shape as the rules above.
	/// </summary>
	public void dsl_ran_lognormal_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_lognormal_pdf_AST = null;
		antlr.collections.AST tmp70_AST = null;
		tmp70_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp70_AST);
		match(LITERAL__dsl_ran_lognormal_pdf);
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
		// Assigning returnAST last leaves the complete tree for the caller. Any exp() call made
		// after this point would overwrite it.
		dsl_ran_lognormal_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_lognormal_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_chisq_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_chisq_pdf_AST = null;
		antlr.collections.AST tmp73_AST = null;
		tmp73_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp73_AST);
		match(LITERAL__dsl_ran_chisq_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// The second argument is attached only outside guessing mode, like the first.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_chisq_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_chisq_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_fdist_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_fdist_pdf_AST = null;
		antlr.collections.AST tmp76_AST = null;
		tmp76_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp76_AST);
		match(LITERAL__dsl_ran_fdist_pdf);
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
		// A third comma is required here, so k(x, a) fails at this match.
		match(COMMA);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_fdist_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_fdist_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_tdist_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_tdist_pdf_AST = null;
		antlr.collections.AST tmp79_AST = null;
		tmp79_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp79_AST);
		match(LITERAL__dsl_ran_tdist_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Attaches the second argument. After this, the keyword node has exactly two children.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_tdist_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_tdist_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions; k(x, a, b) yields children x, a and b.
	/// </summary>
	public void dsl_ran_beta_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_beta_pdf_AST = null;
		antlr.collections.AST tmp81_AST = null;
		tmp81_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp81_AST);
		match(LITERAL__dsl_ran_beta_pdf);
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
		// The third argument subtree is appended last.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_beta_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_beta_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_logistic_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_logistic_pdf_AST = null;
		antlr.collections.AST tmp84_AST = null;
		tmp84_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp84_AST);
		match(LITERAL__dsl_ran_logistic_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Two children total once this runs, in argument order.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_logistic_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_logistic_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_pareto_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_pareto_pdf_AST = null;
		antlr.collections.AST tmp87_AST = null;
		tmp87_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp87_AST);
		match(LITERAL__dsl_ran_pareto_pdf);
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
		// Attached after the first two, so it is read as the third child.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_pareto_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_pareto_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_weibull_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_weibull_pdf_AST = null;
		antlr.collections.AST tmp90_AST = null;
		tmp90_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp90_AST);
		match(LITERAL__dsl_ran_weibull_pdf);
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
		// Third argument; RPAREN must follow.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_weibull_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_weibull_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, with the same token sequence as the next rule. The keyword token
	/// alone separates them.
	/// </summary>
	public void dsl_ran_gumbel1_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gumbel1_pdf_AST = null;
		antlr.collections.AST tmp93_AST = null;
		tmp93_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp93_AST);
		match(LITERAL__dsl_ran_gumbel1_pdf);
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
		// Final argument before RPAREN.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_gumbel1_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gumbel1_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_gumbel2_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gumbel2_pdf_AST = null;
		antlr.collections.AST tmp96_AST = null;
		tmp96_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp96_AST);
		match(LITERAL__dsl_ran_gumbel2_pdf);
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
		// Third argument, appended as the last child.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_gumbel2_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gumbel2_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_poisson_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_poisson_pdf_AST = null;
		antlr.collections.AST tmp99_AST = null;
		tmp99_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp99_AST);
		match(LITERAL__dsl_ran_poisson_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Second argument. Exactly two children result.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_poisson_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_poisson_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions; k(k2, p) yields children k2 and p.
	/// </summary>
	public void dsl_ran_bernoulli_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_bernoulli_pdf_AST = null;
		antlr.collections.AST tmp101_AST = null;
		tmp101_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp101_AST);
		match(LITERAL__dsl_ran_bernoulli_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Attached only when not guessing, like the first argument.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_bernoulli_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_bernoulli_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_binomial_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_binomial_pdf_AST = null;
		antlr.collections.AST tmp104_AST = null;
		tmp104_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp104_AST);
		match(LITERAL__dsl_ran_binomial_pdf);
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
		// Third child, after the two attached above.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_binomial_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_binomial_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions, with the same shape as the rule just below it.
	/// </summary>
	public void dsl_ran_negative_binomial_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_negative_binomial_pdf_AST = null;
		antlr.collections.AST tmp107_AST = null;
		tmp107_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp107_AST);
		match(LITERAL__dsl_ran_negative_binomial_pdf);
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
		// Third argument; a fourth would fail at the RPAREN match.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_negative_binomial_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_negative_binomial_pdf_AST;
	}
	
	/// <summary>
	/// Takes three expressions.
	/// </summary>
	public void dsl_ran_pascal_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_pascal_pdf_AST = null;
		antlr.collections.AST tmp110_AST = null;
		tmp110_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp110_AST);
		match(LITERAL__dsl_ran_pascal_pdf);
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
		// Last argument, attached as the third child.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_pascal_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_pascal_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_geometric_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_geometric_pdf_AST = null;
		antlr.collections.AST tmp113_AST = null;
		tmp113_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp113_AST);
		match(LITERAL__dsl_ran_geometric_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Second and final child.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_geometric_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_geometric_pdf_AST;
	}
	
	/// <summary>
	/// Takes four expressions. k(a, b, c, d) yields the keyword node with children a, b, c and d in
	/// that order.
	/// </summary>
	public void dsl_ran_hypergeometric_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_hypergeometric_pdf_AST = null;
		antlr.collections.AST tmp116_AST = null;
		tmp116_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp116_AST);
		match(LITERAL__dsl_ran_hypergeometric_pdf);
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
		// Fourth argument. The matches have required exactly three commas before it.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_hypergeometric_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_hypergeometric_pdf_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_logarithmic_pdf() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_logarithmic_pdf_AST = null;
		antlr.collections.AST tmp119_AST = null;
		tmp119_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp119_AST);
		match(LITERAL__dsl_ran_logarithmic_pdf);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		// Second child; only RPAREN may follow.
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_logarithmic_pdf_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_logarithmic_pdf_AST;
	}
	
	/// <summary>
	/// Matches the keyword, empty parentheses, a block and an End keyword. The tree is the keyword
	/// node with the block's tree as its only child.
	/// </summary>
	public void oneventexecutionreplyend() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST oneventexecutionreplyend_AST = null;
		antlr.collections.AST tmp120_AST = null;
		tmp120_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp120_AST);
		match(LITERAL__OnEventExecutionReplyEnd);
		match(LPAREN);
		// RPAREN follows LPAREN directly, so any argument inside the parentheses fails here before
		// the block is read.
		match(RPAREN);
		// block() reports its tree through returnAST in the same way exp() does. It is attached as
		// the single child.
		block();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The End keyword is consumed but gets no node, so it does not appear in the tree. A
		// missing End fails here and the rule returns no finished tree.
		match(LITERAL__End);
		oneventexecutionreplyend_AST = (antlr.collections.AST)currentAST.root;
		returnAST = oneventexecutionreplyend_AST;
	}
	
	/// <summary>
	/// Takes two expressions; k(x, y) yields a keyword node with children x and y.
	/// </summary>
	public void dsl_ran_gaussian() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gaussian_AST = null;
		antlr.collections.AST tmp124_AST = null;
		tmp124_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp124_AST);
		match(LITERAL__dsl_ran_gaussian);
		match(LPAREN);
		// The first argument starts right after LPAREN, so k() fails inside exp() instead of
		// producing an empty call.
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
		dsl_ran_gaussian_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gaussian_AST;
	}
	
	/// <summary>
	/// Takes two expressions.
	/// </summary>
	public void dsl_ran_gaussian_ratio_method() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_gaussian_ratio_method_AST = null;
		antlr.collections.AST tmp127_AST = null;
		tmp127_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp127_AST);
		match(LITERAL__dsl_ran_gaussian_ratio_method);
		match(LPAREN);
		// The first argument; its subtree becomes the first child when not guessing.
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
		dsl_ran_gaussian_ratio_method_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_gaussian_ratio_method_AST;
	}
	
	/// <summary>
	/// Takes one expression. k(x) gives the keyword node with the single child x.
	/// </summary>
	public void dsl_ran_ugaussian() {
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_ran_ugaussian_AST = null;
		antlr.collections.AST tmp129_AST = null;
		tmp129_AST = (antlr.collections.AST) astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp129_AST);
		match(LITERAL__dsl_ran_ugaussian);
		match(LPAREN);
		// The single argument. There is no COMMA match, so a second argument is rejected.
		exp();
		if (0 == inputState.guessing) {
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		// The returned tree has one child, or none if the rule ran while guessing.
		dsl_ran_ugaussian_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_ran_ugaussian_AST;
	}
}
}
