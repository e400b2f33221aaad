/*
 * Recognizes calls to a fixed set of random-distribution keywords and builds one tree per call.
 * Each call is written as the keyword, an opening parenthesis, a fixed number of comma-separated
 * expressions and a closing parenthesis. Every rule takes the same path: the keyword token becomes
 * the root node, each argument is parsed by exp() and attached beneath it in source order, and the
 * finished root is handed back through the shared returnAST field. The argument count is fixed per
 * keyword and ranges from one to six, so a missing or extra argument fails at the next match.
 * Argument subtrees are attached only when inputState.guessing is zero, so predicate trials
 * produce a bare root.
 */
using antlr;
using antlr.collections;
public 	partial class	LuaParser		: antlr.LLkParser
 {
	
	
	/// <summary>
	/// Accepts the keyword followed by exactly six comma-separated expressions in parentheses. The
	/// result is the keyword node with six children in argument order, so arguments a, b, c, d, e,
	/// f give the tree (keyword a b c d e f).
	/// </summary>
	public void dsl_ran_bivariate_gaussian()		//throws RecognitionException, TokenStreamException
	{
		// Cleared first. Each exp() call below reassigns this field, and it holds this rule's own
		// tree only after the final assignment at the end.
		returnAST = null;
		// A fresh builder for each call tracks the root and the last child, so nested calls
		// reached through exp() never mix their children into this tree.
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_bivariate_gaussian_AST = null;
		AST tmp153_AST = null;
		// The node is built from LT(1) before match consumes the token, so it carries the
		// keyword's text and position. If the two steps were swapped, the lookahead would be
		// LPAREN and the tree would be rooted at the parenthesis.
		tmp153_AST = astFactory.create(LT(1));
		// Done even while guessing. Every later addASTChild call attaches under this root.
		astFactory.makeASTRoot(ref currentAST, tmp153_AST);
		// Checks that the lookahead is this keyword and advances past it. match throws on any
		// other token type, and at this point no argument has been parsed yet.
		match(LITERAL__dsl_ran_bivariate_gaussian);
		// The parenthesis is consumed but never added to the tree, so only the keyword and the
		// argument subtrees remain.
		match(LPAREN);
		// exp() leaves its subtree in returnAST. That value must be read right away, because the
		// next exp() call overwrites it.
		exp();
		// Zero means no syntactic predicate is being tried. During a trial the argument subtree is
		// dropped and only the bare root is kept.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Commas only separate arguments. Like the parentheses, they add no node.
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
		// A seventh argument would show up here as a COMMA instead of RPAREN, so the match fails.
		// Five arguments fail earlier, at the fifth COMMA.
		match(RPAREN);
		// Reads back the root set at the start, which now has all six argument subtrees attached.
		dsl_ran_bivariate_gaussian_AST = (AST) currentAST.root;
		// Set last, so returnAST holds the whole call only after the closing parenthesis has
		// matched.
		returnAST = dsl_ran_bivariate_gaussian_AST;
	}
	
	/// <summary>
	/// Two-argument form: keyword ( x , y ). For arguments 1 and 2 the tree is (keyword 1 2), with
	/// the first argument as the leftmost child.
	/// </summary>
	public void dsl_ran_exponential()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_exponential_AST = null;
		AST tmp163_AST = null;
		// Uses the same order as every rule here: the node is built from the keyword while it is
		// still the lookahead, and only then is the keyword consumed.
		tmp163_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp163_AST);
		match(LITERAL__dsl_ran_exponential);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The comma between the two arguments is required. Two expressions written without it fail
		// at this match.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		// Up to this point returnAST still holds the second argument's subtree. This assignment
		// replaces it with the root of the full call.
		dsl_ran_exponential_AST = (AST) currentAST.root;
		returnAST = dsl_ran_exponential_AST;
}

	/// <summary>
	/// Two arguments, the same layout as the exponential rule. Only the expected keyword token
	/// differs, so the tree is (keyword x y).
	/// </summary>
	public void dsl_ran_laplace()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_laplace_AST = null;
		AST tmp165_AST = null;
		tmp165_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp165_AST);
		match(LITERAL__dsl_ran_laplace);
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
		dsl_ran_laplace_AST = (AST) currentAST.root;
		returnAST = dsl_ran_laplace_AST;
}

	/// <summary>
	/// Three arguments, giving a root with three children. Input with only two arguments stops at
	/// the second COMMA match, where RPAREN is found instead.
	/// </summary>
	public void dsl_ran_exppow()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_exppow_AST = null;
		AST tmp169_AST = null;
		tmp169_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp169_AST);
		match(LITERAL__dsl_ran_exppow);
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
		// Reached only after all three arguments and both commas have matched in order.
		match(RPAREN);
		dsl_ran_exppow_AST = (AST) currentAST.root;
		returnAST = dsl_ran_exppow_AST;
}

	/// <summary>
	/// Two arguments under the keyword root. The argument order is kept exactly as written.
	/// </summary>
	public void dsl_ran_cauchy()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_cauchy_AST = null;
		AST tmp175_AST = null;
		tmp175_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp175_AST);
		match(LITERAL__dsl_ran_cauchy);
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
		dsl_ran_cauchy_AST = (AST) currentAST.root;
		returnAST = dsl_ran_cauchy_AST;
}

	/// <summary>
	/// Two arguments. For input with x and y the tree is (keyword x y).
	/// </summary>
	public void dsl_ran_rayleigh()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_rayleigh_AST = null;
		AST tmp179_AST = null;
		tmp179_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp179_AST);
		match(LITERAL__dsl_ran_rayleigh);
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
		dsl_ran_rayleigh_AST = (AST) currentAST.root;
		returnAST = dsl_ran_rayleigh_AST;
}

	/// <summary>
	/// Three arguments, one more than the rayleigh rule. Input that has the two-argument shape
	/// therefore fails here at the second COMMA match.
	/// </summary>
	public void dsl_ran_rayleigh_tail()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_rayleigh_tail_AST = null;
		AST tmp181_AST = null;
		tmp181_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp181_AST);
		match(LITERAL__dsl_ran_rayleigh_tail);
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
		dsl_ran_rayleigh_tail_AST = (AST) currentAST.root;
		returnAST = dsl_ran_rayleigh_tail_AST;
}

	/// <summary>
	/// A single argument, so there is no COMMA between the parentheses. A second argument fails at
	/// the RPAREN match.
	/// </summary>
	public void dsl_ran_landau()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_landau_AST = null;
		AST tmp185_AST = null;
		tmp185_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp185_AST);
		match(LITERAL__dsl_ran_landau);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// With one child the finished tree is (keyword x).
		match(RPAREN);
		dsl_ran_landau_AST = (AST) currentAST.root;
		returnAST = dsl_ran_landau_AST;
}

	/// <summary>
	/// Three arguments attached in order beneath the keyword root.
	/// </summary>
	public void dsl_ran_levy()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_levy_AST = null;
		AST tmp187_AST = null;
		tmp187_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp187_AST);
		match(LITERAL__dsl_ran_levy);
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
		dsl_ran_levy_AST = (AST) currentAST.root;
		returnAST = dsl_ran_levy_AST;
}

	/// <summary>
	/// Four arguments, one more than the levy rule. Three commas must match, and the root gets four
	/// children.
	/// </summary>
	public void dsl_ran_levy_skew()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_levy_skew_AST = null;
		AST tmp192_AST = null;
		tmp192_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp192_AST);
		match(LITERAL__dsl_ran_levy_skew);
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
		// The fourth exp() call. Its subtree becomes the last child, so the final child order is
		// the order of the source.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_levy_skew_AST = (AST) currentAST.root;
		returnAST = dsl_ran_levy_skew_AST;
}

	/// <summary>
	/// Three arguments. Input with a, b, c gives (keyword a b c).
	/// </summary>
	public void dsl_ran_gamma()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_gamma_AST = null;
		AST tmp198_AST = null;
		tmp198_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp198_AST);
		match(LITERAL__dsl_ran_gamma);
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
		dsl_ran_gamma_AST = (AST) currentAST.root;
		returnAST = dsl_ran_gamma_AST;
}

	/// <summary>
	/// Three arguments, each anything exp() accepts, including nested calls.
	/// </summary>
	public void dsl_ran_flat()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_flat_AST = null;
		AST tmp204_AST = null;
		tmp204_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp204_AST);
		match(LITERAL__dsl_ran_flat);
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
		dsl_ran_flat_AST = (AST) currentAST.root;
		returnAST = dsl_ran_flat_AST;
}

	/// <summary>
	/// Three arguments under the keyword root.
	/// </summary>
	public void dsl_ran_lognormal()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_lognormal_AST = null;
		AST tmp207_AST = null;
		tmp207_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp207_AST);
		match(LITERAL__dsl_ran_lognormal);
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
		dsl_ran_lognormal_AST = (AST) currentAST.root;
		returnAST = dsl_ran_lognormal_AST;
}

	/// <summary>
	/// Two arguments. A third would fail at the RPAREN match.
	/// </summary>
	public void dsl_ran_chisq()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_chisq_AST = null;
		AST tmp211_AST = null;
		tmp211_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp211_AST);
		match(LITERAL__dsl_ran_chisq);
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
		dsl_ran_chisq_AST = (AST) currentAST.root;
		returnAST = dsl_ran_chisq_AST;
}

	/// <summary>
	/// Three arguments, with a COMMA required between each pair.
	/// </summary>
	public void dsl_ran_fdist()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_fdist_AST = null;
		AST tmp214_AST = null;
		tmp214_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp214_AST);
		match(LITERAL__dsl_ran_fdist);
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
		dsl_ran_fdist_AST = (AST) currentAST.root;
		returnAST = dsl_ran_fdist_AST;
}

	/// <summary>
	/// Two arguments under the keyword root.
	/// </summary>
	public void dsl_ran_tdist()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_tdist_AST = null;
		AST tmp216_AST = null;
		tmp216_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp216_AST);
		match(LITERAL__dsl_ran_tdist);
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
		dsl_ran_tdist_AST = (AST) currentAST.root;
		returnAST = dsl_ran_tdist_AST;
}

	/// <summary>
	/// Three arguments attached in source order.
	/// </summary>
	public void dsl_ran_beta()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_beta_AST = null;
		AST tmp222_AST = null;
		tmp222_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp222_AST);
		match(LITERAL__dsl_ran_beta);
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
		dsl_ran_beta_AST = (AST) currentAST.root;
		returnAST = dsl_ran_beta_AST;
}

	/// <summary>
	/// Two arguments. Input with x and y gives (keyword x y).
	/// </summary>
	public void dsl_ran_logistic()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_logistic_AST = null;
		AST tmp227_AST = null;
		tmp227_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp227_AST);
		match(LITERAL__dsl_ran_logistic);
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
		dsl_ran_logistic_AST = (AST) currentAST.root;
		returnAST = dsl_ran_logistic_AST;
}

	/// <summary>
	/// Three arguments beneath the keyword root.
	/// </summary>
	public void dsl_ran_pareto()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_pareto_AST = null;
		AST tmp230_AST = null;
		tmp230_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp230_AST);
		match(LITERAL__dsl_ran_pareto);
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
		dsl_ran_pareto_AST = (AST) currentAST.root;
		returnAST = dsl_ran_pareto_AST;
}

	/// <summary>
	/// Three arguments. Each is any expression exp() accepts and is stored as its own subtree.
	/// </summary>
	public void dsl_ran_dir_2d()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_dir_2d_AST = null;
		AST tmp235_AST = null;
		tmp235_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp235_AST);
		match(LITERAL__dsl_ran_dir_2d);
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
		dsl_ran_dir_2d_AST = (AST) currentAST.root;
		returnAST = dsl_ran_dir_2d_AST;
}

	/// <summary>
	/// Three arguments, the same count as the dir_2d rule. The two rules differ only in the keyword
	/// token they match.
	/// </summary>
	public void dsl_ran_dir_2d_trig_method()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_dir_2d_trig_method_AST = null;
		AST tmp239_AST = null;
		tmp239_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp239_AST);
		match(LITERAL__dsl_ran_dir_2d_trig_method);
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
		dsl_ran_dir_2d_trig_method_AST = (AST) currentAST.root;
		returnAST = dsl_ran_dir_2d_trig_method_AST;
}

	/// <summary>
	/// Four arguments, so three commas must match before RPAREN. The root gets four children.
	/// </summary>
	public void dsl_ran_dir_3d()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_dir_3d_AST = null;
		AST tmp245_AST = null;
		tmp245_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp245_AST);
		match(LITERAL__dsl_ran_dir_3d);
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
		match(RPAREN);
		dsl_ran_dir_3d_AST = (AST) currentAST.root;
		returnAST = dsl_ran_dir_3d_AST;
}

	/// <summary>
	/// Three arguments under the keyword root.
	/// </summary>
	public void dsl_ran_dir_nd()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_dir_nd_AST = null;
		AST tmp249_AST = null;
		tmp249_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp249_AST);
		match(LITERAL__dsl_ran_dir_nd);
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
		dsl_ran_dir_nd_AST = (AST) currentAST.root;
		returnAST = dsl_ran_dir_nd_AST;
}

	/// <summary>
	/// Three arguments in source order.
	/// </summary>
	public void dsl_ran_weibull()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_weibull_AST = null;
		AST tmp252_AST = null;
		tmp252_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp252_AST);
		match(LITERAL__dsl_ran_weibull);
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
		dsl_ran_weibull_AST = (AST) currentAST.root;
		returnAST = dsl_ran_weibull_AST;
}

	/// <summary>
	/// Three arguments. Input with a, b, c gives (keyword a b c).
	/// </summary>
	public void dsl_ran_gumbel1()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_gumbel1_AST = null;
		AST tmp259_AST = null;
		tmp259_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp259_AST);
		match(LITERAL__dsl_ran_gumbel1);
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
		dsl_ran_gumbel1_AST = (AST) currentAST.root;
		returnAST = dsl_ran_gumbel1_AST;
}

	/// <summary>
	/// Three arguments, the same shape as the gumbel1 rule, with a different expected keyword.
	/// </summary>
	public void dsl_ran_gumbel2()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_gumbel2_AST = null;
		AST tmp263_AST = null;
		tmp263_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp263_AST);
		match(LITERAL__dsl_ran_gumbel2);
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
		dsl_ran_gumbel2_AST = (AST) currentAST.root;
		returnAST = dsl_ran_gumbel2_AST;
}

	/// <summary>
	/// Two arguments beneath the keyword root.
	/// </summary>
	public void dsl_ran_discrete_preproc()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_discrete_preproc_AST = null;
		AST tmp267_AST = null;
		tmp267_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp267_AST);
		match(LITERAL__dsl_ran_discrete_preproc);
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
		dsl_ran_discrete_preproc_AST = (AST) currentAST.root;
		returnAST = dsl_ran_discrete_preproc_AST;
}

	/// <summary>
	/// Two arguments. A missing second argument fails at the COMMA match.
	/// </summary>
	public void dsl_ran_discrete()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_discrete_AST = null;
		AST tmp271_AST = null;
		tmp271_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp271_AST);
		match(LITERAL__dsl_ran_discrete);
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
		dsl_ran_discrete_AST = (AST) currentAST.root;
		returnAST = dsl_ran_discrete_AST;
}

	/// <summary>
	/// Two arguments, attached in the order written.
	/// </summary>
	public void dsl_ran_discrete_pdf()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_discrete_pdf_AST = null;
		AST tmp275_AST = null;
		tmp275_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp275_AST);
		match(LITERAL__dsl_ran_discrete_pdf);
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
		dsl_ran_discrete_pdf_AST = (AST) currentAST.root;
		returnAST = dsl_ran_discrete_pdf_AST;
}

	/// <summary>
	/// A single argument with no COMMA. The tree is (keyword x).
	/// </summary>
	public void dsl_ran_discrete_free()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_discrete_free_AST = null;
		AST tmp277_AST = null;
		tmp277_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp277_AST);
		match(LITERAL__dsl_ran_discrete_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// RPAREN follows the single argument directly. Any comma here causes a mismatch.
		match(RPAREN);
		dsl_ran_discrete_free_AST = (AST) currentAST.root;
		returnAST = dsl_ran_discrete_free_AST;
}

	/// <summary>
	/// Two arguments beneath the keyword root.
	/// </summary>
	public void dsl_ran_poisson()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_poisson_AST = null;
		AST tmp280_AST = null;
		tmp280_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp280_AST);
		match(LITERAL__dsl_ran_poisson);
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
		dsl_ran_poisson_AST = (AST) currentAST.root;
		returnAST = dsl_ran_poisson_AST;
}

	/// <summary>
	/// Two arguments. Input with x and y gives (keyword x y).
	/// </summary>
	public void dsl_ran_bernoulli()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_bernoulli_AST = null;
		AST tmp284_AST = null;
		tmp284_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp284_AST);
		match(LITERAL__dsl_ran_bernoulli);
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
		dsl_ran_bernoulli_AST = (AST) currentAST.root;
		returnAST = dsl_ran_bernoulli_AST;
}

	/// <summary>
	/// Three arguments attached in order.
	/// </summary>
	public void dsl_ran_binomial()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_binomial_AST = null;
		AST tmp286_AST = null;
		tmp286_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp286_AST);
		match(LITERAL__dsl_ran_binomial);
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
		dsl_ran_binomial_AST = (AST) currentAST.root;
		returnAST = dsl_ran_binomial_AST;
}

	/// <summary>
	/// Three arguments under the keyword root.
	/// </summary>
	public void dsl_ran_negative_binomial()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_negative_binomial_AST = null;
		AST tmp290_AST = null;
		tmp290_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp290_AST);
		match(LITERAL__dsl_ran_negative_binomial);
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
		dsl_ran_negative_binomial_AST = (AST) currentAST.root;
		returnAST = dsl_ran_negative_binomial_AST;
}

	/// <summary>
	/// Three arguments, the same shape as the negative_binomial rule, with a different keyword
	/// token.
	/// </summary>
	public void dsl_ran_pascal()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_pascal_AST = null;
		AST tmp294_AST = null;
		tmp294_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp294_AST);
		match(LITERAL__dsl_ran_pascal);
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
		dsl_ran_pascal_AST = (AST) currentAST.root;
		returnAST = dsl_ran_pascal_AST;
}

	/// <summary>
	/// Two arguments beneath the keyword root.
	/// </summary>
	public void dsl_ran_geometric()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_geometric_AST = null;
		AST tmp298_AST = null;
		tmp298_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp298_AST);
		match(LITERAL__dsl_ran_geometric);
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
		dsl_ran_geometric_AST = (AST) currentAST.root;
		returnAST = dsl_ran_geometric_AST;
}

	/// <summary>
	/// Four arguments, so three commas must match. The root ends with four children in source
	/// order.
	/// </summary>
	public void dsl_ran_hypergeometric()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_hypergeometric_AST = null;
		AST tmp300_AST = null;
		tmp300_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp300_AST);
		match(LITERAL__dsl_ran_hypergeometric);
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
		// The fourth and last argument. Its subtree is attached only when not guessing, like every
		// other argument.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_ran_hypergeometric_AST = (AST) currentAST.root;
		returnAST = dsl_ran_hypergeometric_AST;
}

	/// <summary>
	/// Two arguments. A third would fail at the RPAREN match.
	/// </summary>
	public void dsl_ran_logarithmic()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_logarithmic_AST = null;
		AST tmp305_AST = null;
		tmp305_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp305_AST);
		match(LITERAL__dsl_ran_logarithmic);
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
		dsl_ran_logarithmic_AST = (AST) currentAST.root;
		returnAST = dsl_ran_logarithmic_AST;
}

	/// <summary>
	/// Three arguments beneath the keyword root. Input with a, b, c gives (keyword a b c).
	/// </summary>
	public void dsl_ran_shuffle()		//throws RecognitionException, TokenStreamException
{
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_ran_shuffle_AST = null;
		AST tmp310_AST = null;
		tmp310_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp310_AST);
		match(LITERAL__dsl_ran_shuffle);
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
		dsl_ran_shuffle_AST = (AST) currentAST.root;
		// As in every rule here, returnAST is assigned last so the caller receives the whole
		// call's tree rather than the last argument's subtree.
		returnAST = dsl_ran_shuffle_AST;
}
}
