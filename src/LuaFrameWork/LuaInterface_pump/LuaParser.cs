/*
 * Recognizes call-like constructs made of one keyword token and a parenthesized, comma-separated
 * list with a fixed number of expressions, and builds a syntax tree for each. Every rule follows
 * the same steps. It clears the shared returnAST field and makes a node from the current lookahead
 * token the root. It consumes the keyword and the opening parenthesis, then calls exp() for each
 * argument; exp() leaves its subtree in returnAST, and the rule appends that subtree as the next
 * child. Commas and parentheses are matched but get no nodes, child attachment is skipped while
 * inputState.guessing is nonzero, and the finished tree is left in returnAST for the caller.
 */
using antlr.collections.impl;
using antlr.collections;
namespace LuaInterface_pump
{
	using antlr;
	using AST = antlr.collections.AST;
	using ASTPair = antlr.ASTPair;
	
	public partial class LuaParser : antlr.LLkParser
	{
		
		/// <summary>
		/// Parses the dsl_cdf_gumbel2_Pinv keyword followed by exactly three comma-separated
		/// expressions in parentheses. Any other count, or a missing separator, makes a match call
		/// fail with a recognition error, as the throws note says. If that happens, returnAST keeps
		/// whatever the last completed subrule left there, because the rule's own tree is only
		/// published at the end.
		/// </summary>
		public void  dsl_cdf_gumbel2_Pinv() //throws RecognitionException, TokenStreamException
		{
			
			// Cleared first so that nothing from a previous rule is taken for this rule's result
			// before any of the steps below run.
			returnAST = null;
			// Holds the root and the current last child of the tree being built; the factory calls
			// below update it through ref.
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_gumbel2_Pinv_AST = null;
			antlr.collections.AST tmp302_AST = null;
			// LT(1) is still the keyword here. The node must be created before match consumes the
			// token, because after match LT(1) would be the opening parenthesis.
			tmp302_AST = astFactory.create(LT(1));
			// Making the keyword node the root means every argument subtree added later hangs
			// beneath it. For example, keyword(a, b, c) becomes a root with children a, b and c,
			// in that order.
			astFactory.makeASTRoot(ref currentAST, tmp302_AST);
			// match checks the token type and advances the input. The token was already turned
			// into the root above, so no second node is made here.
			match((int)LITERAL__dsl_cdf_gumbel2_Pinv);
			match((int)LPAREN);
			// exp() leaves its result in the shared returnAST field, so the child must be attached
			// before the next exp() call overwrites it.
			exp();
			// A nonzero guessing level means the parser is only testing whether the input fits.
			// Trees are not grown in that mode, so only token consumption matters.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Separators and parentheses are consumed without creating nodes; the tree carries
			// only the keyword and the argument subtrees.
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			// currentAST.root is the keyword node set by makeASTRoot, which by now has three
			// children.
			dsl_cdf_gumbel2_Pinv_AST = (antlr.collections.AST) currentAST.root;
			// Published for the caller, which reads returnAST right after this call, just as this
			// rule reads it after each exp().
			returnAST = dsl_cdf_gumbel2_Pinv_AST;
		}
		
		/// <summary>
		/// Same shape as dsl_cdf_gumbel2_Pinv: the dsl_cdf_gumbel2_Qinv keyword and three arguments
		/// give a root with three children.
		/// </summary>
		public void  dsl_cdf_gumbel2_Qinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_gumbel2_Qinv_AST = null;
			antlr.collections.AST tmp316_AST = null;
			// Read before match for the same reason as in the other rules: afterwards LT(1) would
			// be LPAREN.
			tmp316_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp316_AST);
			match((int)LITERAL__dsl_cdf_gumbel2_Qinv);
			match((int)LPAREN);
			// First of three arguments. Each exp() result is picked up from returnAST before the
			// next call replaces it.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Third and last argument; after it only RPAREN is accepted, so a fourth argument
			// fails at the match below.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_gumbel2_Qinv_AST = (antlr.collections.AST) currentAST.root;
			// Only reached when every token matched; a failed match leaves returnAST unset by this
			// rule.
			returnAST = dsl_cdf_gumbel2_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts the dsl_cdf_weibull_P keyword with three parenthesized arguments and yields a
		/// keyword-rooted tree with three children in source order.
		/// </summary>
		public void  dsl_cdf_weibull_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_weibull_P_AST = null;
			antlr.collections.AST tmp330_AST = null;
			// Node built from the keyword token itself, so the root keeps that token's type and
			// text.
			tmp330_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp330_AST);
			match((int)LITERAL__dsl_cdf_weibull_P);
			match((int)LPAREN);
			// Argument subtrees come back through returnAST rather than as a return value, which
			// is why each call is followed by an addASTChild guarded by the guessing check.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A closing parenthesis is required right after the third argument; a trailing comma
			// here would fail this match.
			match((int)RPAREN);
			dsl_cdf_weibull_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_weibull_P_AST;
		}
		
		/// <summary>
		/// dsl_cdf_weibull_Q follows the three-argument pattern; only the expected keyword token
		/// type differs from dsl_cdf_weibull_P.
		/// </summary>
		public void  dsl_cdf_weibull_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_weibull_Q_AST = null;
			antlr.collections.AST tmp344_AST = null;
			tmp344_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp344_AST);
			// The keyword type checked here must agree with the token that was just made the root;
			// a different token type raises a recognition error.
			match((int)LITERAL__dsl_cdf_weibull_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			// The root node with its three argument children becomes this rule's result.
			dsl_cdf_weibull_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_weibull_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_weibull_Pinv keyword, built with the same
		/// root-then-children steps as its neighbours.
		/// </summary>
		public void  dsl_cdf_weibull_Pinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_weibull_Pinv_AST = null;
			antlr.collections.AST tmp358_AST = null;
			tmp358_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp358_AST);
			match((int)LITERAL__dsl_cdf_weibull_Pinv);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				// Children are appended in call order, so the first expression is always the first
				// child.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_weibull_Pinv_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_weibull_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_weibull_Qinv keyword.
		/// </summary>
		public void  dsl_cdf_weibull_Qinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_weibull_Qinv_AST = null;
			antlr.collections.AST tmp372_AST = null;
			tmp372_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp372_AST);
			match((int)LITERAL__dsl_cdf_weibull_Qinv);
			match((int)LPAREN);
			// Trees for nested expressions are built inside exp() and arrive here as one subtree
			// per argument, whatever their depth.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_weibull_Qinv_AST = (antlr.collections.AST) currentAST.root;
			// Handed back through the same shared field that the argument subtrees used.
			returnAST = dsl_cdf_weibull_Qinv_AST;
		}
		
		/// <summary>
		/// dsl_cdf_pareto_P takes three arguments. For input keyword(x, y, z) the result is a root
		/// with children x, y, z; the parentheses and commas leave no trace in the tree.
		/// </summary>
		public void  dsl_cdf_pareto_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pareto_P_AST = null;
			antlr.collections.AST tmp386_AST = null;
			// Keyword node; makeASTRoot on the next line places it above all later children.
			tmp386_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp386_AST);
			match((int)LITERAL__dsl_cdf_pareto_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_pareto_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_pareto_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_pareto_Q keyword.
		/// </summary>
		public void  dsl_cdf_pareto_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pareto_Q_AST = null;
			antlr.collections.AST tmp400_AST = null;
			tmp400_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp400_AST);
			match((int)LITERAL__dsl_cdf_pareto_Q);
			match((int)LPAREN);
			// While guessing, exp() still consumes tokens, and this rule only skips attaching the
			// result.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_pareto_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_pareto_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_pareto_Pinv keyword.
		/// </summary>
		public void  dsl_cdf_pareto_Pinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pareto_Pinv_AST = null;
			antlr.collections.AST tmp414_AST = null;
			tmp414_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp414_AST);
			match((int)LITERAL__dsl_cdf_pareto_Pinv);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Closing parenthesis ends the argument list; after this the tree is complete.
			match((int)RPAREN);
			dsl_cdf_pareto_Pinv_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_pareto_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_pareto_Qinv keyword, the last of the three-argument
		/// group before the two-argument rules.
		/// </summary>
		public void  dsl_cdf_pareto_Qinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pareto_Qinv_AST = null;
			antlr.collections.AST tmp428_AST = null;
			tmp428_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp428_AST);
			match((int)LITERAL__dsl_cdf_pareto_Qinv);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_pareto_Qinv_AST = (antlr.collections.AST) currentAST.root;
			// The finished three-child tree is the result of this rule.
			returnAST = dsl_cdf_pareto_Qinv_AST;
		}
		
		/// <summary>
		/// dsl_cdf_logistic_P accepts exactly two arguments, so there is only one COMMA match.
		/// Input with three arguments fails at the RPAREN match, because after the second exp() the
		/// next token is a COMMA.
		/// </summary>
		public void  dsl_cdf_logistic_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_logistic_P_AST = null;
			antlr.collections.AST tmp442_AST = null;
			tmp442_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp442_AST);
			match((int)LITERAL__dsl_cdf_logistic_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Single separator between the two arguments.
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Closes the two-argument list; the root now has two children.
			match((int)RPAREN);
			dsl_cdf_logistic_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_logistic_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_logistic_Q keyword.
		/// </summary>
		public void  dsl_cdf_logistic_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_logistic_Q_AST = null;
			antlr.collections.AST tmp456_AST = null;
			tmp456_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp456_AST);
			match((int)LITERAL__dsl_cdf_logistic_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Second and final argument; its subtree becomes the last child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_logistic_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_logistic_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_logistic_Pinv keyword.
		/// </summary>
		public void  dsl_cdf_logistic_Pinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_logistic_Pinv_AST = null;
			antlr.collections.AST tmp470_AST = null;
			tmp470_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp470_AST);
			match((int)LITERAL__dsl_cdf_logistic_Pinv);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Nothing after the second argument but the closing parenthesis is accepted.
			match((int)RPAREN);
			dsl_cdf_logistic_Pinv_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_logistic_Pinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_logistic_Qinv keyword.
		/// </summary>
		public void  dsl_cdf_logistic_Qinv() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_logistic_Qinv_AST = null;
			antlr.collections.AST tmp484_AST = null;
			tmp484_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp484_AST);
			match((int)LITERAL__dsl_cdf_logistic_Qinv);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_logistic_Qinv_AST = (antlr.collections.AST) currentAST.root;
			// The two-child tree is left in returnAST for the caller.
			returnAST = dsl_cdf_logistic_Qinv_AST;
		}
		
		/// <summary>
		/// dsl_cdf_binomial_P returns to the three-argument form, so a root with three children.
		/// </summary>
		public void  dsl_cdf_binomial_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_binomial_P_AST = null;
			antlr.collections.AST tmp498_AST = null;
			// Created from the lookahead before any token is consumed, as in every rule here.
			tmp498_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp498_AST);
			match((int)LITERAL__dsl_cdf_binomial_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_binomial_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_binomial_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_binomial_Q keyword.
		/// </summary>
		public void  dsl_cdf_binomial_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_binomial_Q_AST = null;
			antlr.collections.AST tmp512_AST = null;
			tmp512_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp512_AST);
			match((int)LITERAL__dsl_cdf_binomial_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Closing parenthesis after the third argument.
			match((int)RPAREN);
			dsl_cdf_binomial_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_binomial_Q_AST;
		}
		
		/// <summary>
		/// dsl_cdf_poisson_P takes two arguments: keyword(a, b) yields a root with children a and
		/// b.
		/// </summary>
		public void  dsl_cdf_poisson_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_poisson_P_AST = null;
			antlr.collections.AST tmp526_AST = null;
			tmp526_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp526_AST);
			match((int)LITERAL__dsl_cdf_poisson_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A third argument fails here, because a COMMA arrives where RPAREN is expected.
			match((int)RPAREN);
			dsl_cdf_poisson_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_poisson_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_poisson_Q keyword.
		/// </summary>
		public void  dsl_cdf_poisson_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_poisson_Q_AST = null;
			antlr.collections.AST tmp540_AST = null;
			tmp540_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp540_AST);
			match((int)LITERAL__dsl_cdf_poisson_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_poisson_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_poisson_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_geometric_P keyword.
		/// </summary>
		public void  dsl_cdf_geometric_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_geometric_P_AST = null;
			antlr.collections.AST tmp554_AST = null;
			tmp554_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp554_AST);
			match((int)LITERAL__dsl_cdf_geometric_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				// Skipped while guessing, so speculative parses leave currentAST without children.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_geometric_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_geometric_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for the dsl_cdf_geometric_Q keyword.
		/// </summary>
		public void  dsl_cdf_geometric_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_geometric_Q_AST = null;
			antlr.collections.AST tmp568_AST = null;
			tmp568_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp568_AST);
			match((int)LITERAL__dsl_cdf_geometric_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_geometric_Q_AST = (antlr.collections.AST) currentAST.root;
			// Two-child tree returned through returnAST.
			returnAST = dsl_cdf_geometric_Q_AST;
		}
		
		/// <summary>
		/// dsl_cdf_negative_binomial_P takes three arguments and yields a three-child tree.
		/// </summary>
		public void  dsl_cdf_negative_binomial_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_negative_binomial_P_AST = null;
			antlr.collections.AST tmp582_AST = null;
			tmp582_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp582_AST);
			match((int)LITERAL__dsl_cdf_negative_binomial_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Third argument; the next token must be RPAREN.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_negative_binomial_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_negative_binomial_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_negative_binomial_Q keyword.
		/// </summary>
		public void  dsl_cdf_negative_binomial_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_negative_binomial_Q_AST = null;
			antlr.collections.AST tmp596_AST = null;
			tmp596_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp596_AST);
			match((int)LITERAL__dsl_cdf_negative_binomial_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_negative_binomial_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_negative_binomial_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_pascal_P keyword, shaped like the negative-binomial
		/// rules.
		/// </summary>
		public void  dsl_cdf_pascal_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pascal_P_AST = null;
			antlr.collections.AST tmp610_AST = null;
			tmp610_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp610_AST);
			match((int)LITERAL__dsl_cdf_pascal_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_pascal_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_pascal_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for the dsl_cdf_pascal_Q keyword.
		/// </summary>
		public void  dsl_cdf_pascal_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_pascal_Q_AST = null;
			antlr.collections.AST tmp624_AST = null;
			tmp624_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp624_AST);
			match((int)LITERAL__dsl_cdf_pascal_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_pascal_Q_AST = (antlr.collections.AST) currentAST.root;
			// Three-child tree handed to the caller.
			returnAST = dsl_cdf_pascal_Q_AST;
		}
		
		/// <summary>
		/// dsl_cdf_hypergeometric_P takes four arguments, so three COMMA matches. keyword(a, b, c,
		/// d) gives a root with children a, b, c, d, and a three-argument call fails at the third
		/// COMMA match.
		/// </summary>
		public void  dsl_cdf_hypergeometric_P() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_hypergeometric_P_AST = null;
			antlr.collections.AST tmp638_AST = null;
			tmp638_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp638_AST);
			match((int)LITERAL__dsl_cdf_hypergeometric_P);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Third separator, present only in the four-argument rules.
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_cdf_hypergeometric_P_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_hypergeometric_P_AST;
		}
		
		/// <summary>
		/// Four-argument rule for the dsl_cdf_hypergeometric_Q keyword.
		/// </summary>
		public void  dsl_cdf_hypergeometric_Q() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_cdf_hypergeometric_Q_AST = null;
			antlr.collections.AST tmp652_AST = null;
			tmp652_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp652_AST);
			match((int)LITERAL__dsl_cdf_hypergeometric_Q);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Closes the four-argument list.
			match((int)RPAREN);
			dsl_cdf_hypergeometric_Q_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_cdf_hypergeometric_Q_AST;
		}
		
		/// <summary>
		/// dsl_multifit_linear_alloc takes two arguments; the result is a root with two children.
		/// </summary>
		public void  dsl_multifit_linear_alloc() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_multifit_linear_alloc_AST = null;
			antlr.collections.AST tmp666_AST = null;
			tmp666_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp666_AST);
			match((int)LITERAL__dsl_multifit_linear_alloc);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_multifit_linear_alloc_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_multifit_linear_alloc_AST;
		}
		
		/// <summary>
		/// dsl_multifit_linear_free takes a single argument and is the only rule here with no COMMA
		/// match; keyword(x) yields a root with one child.
		/// </summary>
		public void  dsl_multifit_linear_free() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_multifit_linear_free_AST = null;
			antlr.collections.AST tmp678_AST = null;
			tmp678_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp678_AST);
			match((int)LITERAL__dsl_multifit_linear_free);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A comma after the sole argument fails here.
			match((int)RPAREN);
			dsl_multifit_linear_free_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_multifit_linear_free_AST;
		}
		
		/// <summary>
		/// dsl_fit_linear takes eleven arguments with ten separators. The tree has eleven children
		/// in source order, so later code can address an argument by its position among the root's
		/// children.
		/// </summary>
		public void  dsl_fit_linear() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_fit_linear_AST = null;
			antlr.collections.AST tmp690_AST = null;
			tmp690_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp690_AST);
			match((int)LITERAL__dsl_fit_linear);
			match((int)LPAREN);
			// First of eleven exp() calls; each one is immediately followed by attaching its
			// result.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Seventh argument; the pattern of COMMA, exp() and guarded attach repeats until the
			// eleventh.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Eleventh and last argument; a twelfth would fail at the RPAREN match.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_fit_linear_AST = (antlr.collections.AST) currentAST.root;
			// Root with eleven children.
			returnAST = dsl_fit_linear_AST;
		}
		
		/// <summary>
		/// dsl_fit_wlinear takes thirteen arguments, two more than dsl_fit_linear, with twelve
		/// separators; the result is a root with thirteen children.
		/// </summary>
		public void  dsl_fit_wlinear() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_fit_wlinear_AST = null;
			antlr.collections.AST tmp722_AST = null;
			tmp722_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp722_AST);
			match((int)LITERAL__dsl_fit_wlinear);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Seventh of thirteen arguments; the order of children follows the order of these
			// calls.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Thirteenth and final argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_fit_wlinear_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_fit_wlinear_AST;
		}
		
		/// <summary>
		/// dsl_fit_linear_est takes eight arguments with seven separators, giving a root with eight
		/// children.
		/// </summary>
		public void  dsl_fit_linear_est() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_fit_linear_est_AST = null;
			antlr.collections.AST tmp756_AST = null;
			tmp756_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp756_AST);
			match((int)LITERAL__dsl_fit_linear_est);
			match((int)LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Eighth argument; after it only the closing parenthesis is accepted.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_fit_linear_est_AST = (antlr.collections.AST) currentAST.root;
			returnAST = dsl_fit_linear_est_AST;
		}
		
		/// <summary>
		/// dsl_fit_mul also takes eight arguments and builds the same eight-child shape as
		/// dsl_fit_linear_est under its own keyword.
		/// </summary>
		public void  dsl_fit_mul() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_fit_mul_AST = null;
			antlr.collections.AST tmp790_AST = null;
			tmp790_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp790_AST);
			match((int)LITERAL__dsl_fit_mul);
			match((int)LPAREN);
			// Argument subtrees are collected one at a time through returnAST, as in every rule
			// above.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)COMMA);
			// Eighth and last argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match((int)RPAREN);
			dsl_fit_mul_AST = (antlr.collections.AST) currentAST.root;
			// Eight-child tree left in returnAST for the caller.
			returnAST = dsl_fit_mul_AST;
		}
		
	}
}
