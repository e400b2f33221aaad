/*
 * Recognizes a family of call forms in the Lua parser. Each form is a fixed keyword token followed
 * by a parenthesized, comma-separated list of a fixed number of expressions. Each call becomes an
 * ANTLR 2 tree whose root is the keyword node and whose children are the argument trees in source
 * order. Every rule shares the returnAST field: it clears it on entry, calls exp(), which leaves
 * each argument's subtree there, copies that subtree into a local ASTPair, and finally stores the
 * finished tree back in returnAST for its caller. Children are attached only while
 * inputState.guessing is zero, and a token of the wrong type at any step makes match throw and
 * abandon the rule.
 */
namespace BellaTo.AntlrParser {
	// $ANTLR 2.7.7 (20070115): "LuaParser.g" -> "LuaParser.cs"$
	
	using ASTFactory = antlr.ASTFactory;
	using ASTPair = antlr.ASTPair;
	using ByteBuffer = antlr.ByteBuffer;
	using CharQueue = antlr.CharQueue;
	using CommonAST = antlr.CommonAST;
	using CommonASTWithHiddenTokens = antlr.CommonASTWithHiddenTokens;
	using CommonHiddenStreamToken = antlr.CommonHiddenStreamToken;
	using IntRange = antlr.collections.impl.IntRange;
	using LexerSharedInputState = antlr.LexerSharedInputState;
	using LLkParser = antlr.LLkParser;
	using NoViableAltException = antlr.NoViableAltException;
	using NoViableAltForCharException = antlr.NoViableAltForCharException;
	using Parser = antlr.Parser;
	using ParserSharedInputState = antlr.ParserSharedInputState;
	using RecognitionException = antlr.RecognitionException;
	using SemanticException = antlr.SemanticException;
	using Token = antlr.Token;
	using TokenBuffer = antlr.TokenBuffer;
	using TokenStream = antlr.TokenStream;
	using TokenStreamException = antlr.TokenStreamException;
	using TokenStreamIOException = antlr.TokenStreamIOException;
	using TokenStreamRecognitionException = antlr.TokenStreamRecognitionException;
	using TokenStreamRetryException = antlr.TokenStreamRetryException;
	using TokenStreamSelector = antlr.TokenStreamSelector;

	public 	partial class LuaParser : antlr.LLkParser	 {
		/// <summary>
		/// Accepts exactly one argument: keyword, LPAREN, one exp, RPAREN. For keyword(x) the
		/// result is the keyword node with a single child, the tree exp() built for x. Anything
		/// other than a closing parenthesis after that expression, such as a comma and a second
		/// argument, fails at match(RPAREN).
		/// </summary>
		public void dsl_ran_ugaussian_ratio_method() //throws RecognitionException, TokenStreamException
		{
			// Cleared on entry so the field holds nothing from an earlier rule; it is overwritten
			// by exp() below and then by this rule's own finished tree at the end.
			returnAST = null;
			// A new pair for each call, so rules reached through exp() build their own trees
			// without disturbing this rule's root and child list.
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_ratio_method_AST = null;
			antlr.collections.AST tmp231_AST = null;
			// The node is made from LT(1) before match consumes that token, because afterwards the
			// lookahead would already be LPAREN.
			tmp231_AST = astFactory.create(LT(1));
			// Makes the keyword node the root, so each child added below hangs beneath it rather
			// than beside it. Unlike the children, this step runs even while guessing.
			astFactory.makeASTRoot(ref currentAST, tmp231_AST);
			// Consumes the keyword; a different token type makes match throw a
			// RecognitionException, and the node created above is left behind in the local pair.
			match(LITERAL__dsl_ran_ugaussian_ratio_method);
			match(LPAREN);
			// exp() is always called at least once, so an empty list reaches exp() with RPAREN as
			// lookahead and succeeds or fails by that rule alone. exp() hands back its subtree
			// only through returnAST, so the field must be read before anything else overwrites
			// it.
			exp();
			// While a syntactic predicate is being tried, guessing is above zero and only the
			// token sequence matters, so no child is attached; the tree is built only on the real
			// pass.
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// currentAST.root is the keyword node set by makeASTRoot; storing it in returnAST is
			// how the calling rule receives the finished call tree.
			dsl_ran_ugaussian_ratio_method_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_ugaussian_ratio_method_AST;
		}
		
		/// <summary>
		/// Accepts exactly three arguments separated by two commas; the tree is the keyword node
		/// over three children in the order written. With only two arguments, the second
		/// match(COMMA) meets RPAREN and throws.
		/// </summary>
		public void dsl_ran_gaussian_tail() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_gaussian_tail_AST = null;
			antlr.collections.AST tmp232_AST = null;
			tmp232_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp232_AST);
			match(LITERAL__dsl_ran_gaussian_tail);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The comma is consumed but adds no node, so separators never appear in the tree and
			// children sit directly under the keyword.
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
			// On a non-guessing pass, keyword(a, b, c) leaves a root with three children: a's
			// tree, then b's, then c's.
			dsl_ran_gaussian_tail_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_gaussian_tail_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma: for keyword(a, b) the children are a's tree then b's tree.
		/// A third argument fails at match(RPAREN), which finds a COMMA instead.
		/// </summary>
		public void dsl_ran_ugaussian_tail() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_ugaussian_tail_AST = null;
			antlr.collections.AST tmp233_AST = null;
			tmp233_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp233_AST);
			match(LITERAL__dsl_ran_ugaussian_tail);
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
			dsl_ran_ugaussian_tail_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_ugaussian_tail_AST;
		}
		
		/// <summary>
		/// The longest form here, with exactly six arguments and five commas, giving a keyword root
		/// with six children. Child index 0 through 5 is the argument's position in the call.
		/// </summary>
		public void dsl_ran_bivariate_gaussian() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_bivariate_gaussian_AST = null;
			antlr.collections.AST tmp234_AST = null;
			tmp234_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp234_AST);
			match(LITERAL__dsl_ran_bivariate_gaussian);
			match(LPAREN);
			// Each argument repeats the same exp-then-attach pair; returnAST is read right after
			// each exp() because the next exp() call replaces it.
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
			// Reached only after all six arguments are parsed; a seventh argument would leave a
			// COMMA here, and match would throw.
			match(RPAREN);
			dsl_ran_bivariate_gaussian_AST = (antlr.collections.AST)currentAST.root;
			// On a non-guessing pass the root now has six children; during guessing it has none,
			// since every addASTChild was skipped.
			returnAST = dsl_ran_bivariate_gaussian_AST;
		}

		
		/// <summary>
		/// Two arguments. The layout matches the other two-argument rules and differs only in which
		/// LITERAL_ token type must open the call, so the root node's type is what marks this form.
		/// </summary>
		public void dsl_ran_exponential() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_exponential_AST = null;
			antlr.collections.AST tmp235_AST = null;
			tmp235_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp235_AST);
			match(LITERAL__dsl_ran_exponential);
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
			dsl_ran_exponential_AST = (antlr.collections.AST)currentAST.root;
			// The stored tree is the root node alone; its two argument subtrees are reached as its
			// children, not passed back as separate values.
			returnAST = dsl_ran_exponential_AST;
		}
		
		/// <summary>
		/// Two arguments. The root is created from the LITERAL__dsl_ran_laplace token, and that
		/// token type is all that distinguishes this tree from other two-argument forms such as
		/// dsl_ran_exponential.
		/// </summary>
		public void dsl_ran_laplace() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_laplace_AST = null;
			antlr.collections.AST tmp236_AST = null;
			tmp236_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp236_AST);
			match(LITERAL__dsl_ran_laplace);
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
			dsl_ran_laplace_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_laplace_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas; the children appear in the order written, first to
		/// third.
		/// </summary>
		public void dsl_ran_exppow() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_exppow_AST = null;
			antlr.collections.AST tmp237_AST = null;
			tmp237_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp237_AST);
			match(LITERAL__dsl_ran_exppow);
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
			dsl_ran_exppow_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_exppow_AST;
		}
		
		/// <summary>
		/// Two arguments; for keyword(p, q) the tree has two children, p then q. An extra argument
		/// fails at the RPAREN match, and a missing one fails at the COMMA match.
		/// </summary>
		public void dsl_ran_cauchy() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_cauchy_AST = null;
			antlr.collections.AST tmp238_AST = null;
			tmp238_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp238_AST);
			match(LITERAL__dsl_ran_cauchy);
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
			dsl_ran_cauchy_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_cauchy_AST;
		}
		
		/// <summary>
		/// Two arguments. This rule checks only for LITERAL__dsl_ran_rayleigh, a token type
		/// distinct from LITERAL__dsl_ran_rayleigh_tail, so the two forms are told apart by type
		/// rather than by shared spelling.
		/// </summary>
		public void dsl_ran_rayleigh() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_rayleigh_AST = null;
			antlr.collections.AST tmp239_AST = null;
			tmp239_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp239_AST);
			match(LITERAL__dsl_ran_rayleigh);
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
			dsl_ran_rayleigh_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_rayleigh_AST;
		}
		
		/// <summary>
		/// Three arguments, one more than dsl_ran_rayleigh; the extra comma and expression add a
		/// third child.
		/// </summary>
		public void dsl_ran_rayleigh_tail() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_rayleigh_tail_AST = null;
			antlr.collections.AST tmp240_AST = null;
			tmp240_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp240_AST);
			match(LITERAL__dsl_ran_rayleigh_tail);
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
			dsl_ran_rayleigh_tail_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_rayleigh_tail_AST;
		}
		
		/// <summary>
		/// One argument only, like dsl_ran_ugaussian_ratio_method; keyword(x) yields the keyword
		/// node with one child.
		/// </summary>
		public void dsl_ran_landau() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_landau_AST = null;
			antlr.collections.AST tmp241_AST = null;
			tmp241_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp241_AST);
			match(LITERAL__dsl_ran_landau);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_landau_AST = (antlr.collections.AST)currentAST.root;
			// A one-argument call yields a root with one child on a non-guessing pass.
			returnAST = dsl_ran_landau_AST;
		}
		
		/// <summary>
		/// Three arguments; the tree holds three children in source order.
		/// </summary>
		public void dsl_ran_levy() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_levy_AST = null;
			antlr.collections.AST tmp242_AST = null;
			tmp242_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp242_AST);
			match(LITERAL__dsl_ran_levy);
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
			dsl_ran_levy_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_levy_AST;
		}
		
		/// <summary>
		/// Four arguments and three commas, one more than dsl_ran_levy; the children are indexed 0
		/// to 3 in source order.
		/// </summary>
		public void dsl_ran_levy_skew() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_levy_skew_AST = null;
			antlr.collections.AST tmp243_AST = null;
			tmp243_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp243_AST);
			match(LITERAL__dsl_ran_levy_skew);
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
			dsl_ran_levy_skew_AST = (antlr.collections.AST)currentAST.root;
			// With four arguments parsed, the stored tree has four children on a non-guessing
			// pass.
			returnAST = dsl_ran_levy_skew_AST;
		}
		
		/// <summary>
		/// Three arguments, built by the same exp-then-attach steps as every other rule here.
		/// </summary>
		public void dsl_ran_gamma() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_gamma_AST = null;
			antlr.collections.AST tmp244_AST = null;
			tmp244_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp244_AST);
			match(LITERAL__dsl_ran_gamma);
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
			dsl_ran_gamma_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_gamma_AST;
		}
		
		/// <summary>
		/// Three arguments: for keyword(a, b, c) the tree is the root with children a, b and c.
		/// Passing only two leaves RPAREN where the second COMMA is expected, so match throws.
		/// </summary>
		public void dsl_ran_flat() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_flat_AST = null;
			antlr.collections.AST tmp245_AST = null;
			tmp245_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp245_AST);
			match(LITERAL__dsl_ran_flat);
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
			dsl_ran_flat_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_flat_AST;
		}
		
		/// <summary>
		/// Three arguments; each child is whatever subtree exp() built for that argument, possibly
		/// several levels deep, placed under this root.
		/// </summary>
		public void dsl_ran_lognormal() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_lognormal_AST = null;
			antlr.collections.AST tmp246_AST = null;
			tmp246_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp246_AST);
			match(LITERAL__dsl_ran_lognormal);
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
			dsl_ran_lognormal_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_lognormal_AST;
		}
		
		/// <summary>
		/// Two arguments; the tree has the keyword root and two children.
		/// </summary>
		public void dsl_ran_chisq() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_chisq_AST = null;
			antlr.collections.AST tmp247_AST = null;
			tmp247_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp247_AST);
			match(LITERAL__dsl_ran_chisq);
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
			dsl_ran_chisq_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_chisq_AST;
		}
		
		/// <summary>
		/// Three arguments; three children sit under the keyword node.
		/// </summary>
		public void dsl_ran_fdist() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_fdist_AST = null;
			antlr.collections.AST tmp248_AST = null;
			tmp248_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp248_AST);
			match(LITERAL__dsl_ran_fdist);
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
			dsl_ran_fdist_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_fdist_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma; a missing second argument makes match(COMMA) find RPAREN
		/// and throw.
		/// </summary>
		public void dsl_ran_tdist() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_tdist_AST = null;
			antlr.collections.AST tmp249_AST = null;
			tmp249_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp249_AST);
			match(LITERAL__dsl_ran_tdist);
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
			dsl_ran_tdist_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_tdist_AST;
		}
		
		/// <summary>
		/// Three arguments; the three children keep their source order.
		/// </summary>
		public void dsl_ran_beta() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_beta_AST = null;
			antlr.collections.AST tmp250_AST = null;
			tmp250_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp250_AST);
			match(LITERAL__dsl_ran_beta);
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
			dsl_ran_beta_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_beta_AST;
		}
		
		/// <summary>
		/// Two arguments; the root gets two children.
		/// </summary>
		public void dsl_ran_logistic() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_logistic_AST = null;
			antlr.collections.AST tmp251_AST = null;
			tmp251_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp251_AST);
			match(LITERAL__dsl_ran_logistic);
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
			dsl_ran_logistic_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_logistic_AST;
		}
		
		/// <summary>
		/// Three arguments; the root gets three children.
		/// </summary>
		public void dsl_ran_pareto() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_pareto_AST = null;
			antlr.collections.AST tmp252_AST = null;
			tmp252_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp252_AST);
			match(LITERAL__dsl_ran_pareto);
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
			dsl_ran_pareto_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_pareto_AST;
		}
		
		/// <summary>
		/// Three arguments, the same count as dsl_ran_dir_2d_trig_method; the two rules differ only
		/// in the keyword token that roots the tree.
		/// </summary>
		public void dsl_ran_dir_2d() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_dir_2d_AST = null;
			antlr.collections.AST tmp253_AST = null;
			tmp253_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp253_AST);
			match(LITERAL__dsl_ran_dir_2d);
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
			dsl_ran_dir_2d_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_dir_2d_AST;
		}
		
		/// <summary>
		/// Three arguments; this rule differs from dsl_ran_dir_2d only in its LITERAL_ token type.
		/// </summary>
		public void dsl_ran_dir_2d_trig_method() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_dir_2d_trig_method_AST = null;
			antlr.collections.AST tmp254_AST = null;
			tmp254_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp254_AST);
			match(LITERAL__dsl_ran_dir_2d_trig_method);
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
			dsl_ran_dir_2d_trig_method_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_dir_2d_trig_method_AST;
		}
		
		/// <summary>
		/// Four arguments, one more than the 2d forms; the root gets four children in source order.
		/// </summary>
		public void dsl_ran_dir_3d() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_dir_3d_AST = null;
			antlr.collections.AST tmp255_AST = null;
			tmp255_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp255_AST);
			match(LITERAL__dsl_ran_dir_3d);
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
			dsl_ran_dir_3d_AST = (antlr.collections.AST)currentAST.root;
			// Four children on a non-guessing pass, one for each of the four exp() calls above.
			returnAST = dsl_ran_dir_3d_AST;
		}
		
		/// <summary>
		/// Three arguments, the same count as the 2d forms and one fewer than dsl_ran_dir_3d. The
		/// child count is fixed by this rule, not by any argument's value.
		/// </summary>
		public void dsl_ran_dir_nd() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_dir_nd_AST = null;
			antlr.collections.AST tmp256_AST = null;
			tmp256_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp256_AST);
			match(LITERAL__dsl_ran_dir_nd);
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
			dsl_ran_dir_nd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_dir_nd_AST;
		}

		/// <summary>
		/// Three arguments; the root gets three children.
		/// </summary>
		public void dsl_ran_weibull() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_weibull_AST = null;
			antlr.collections.AST tmp257_AST = null;
			tmp257_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp257_AST);
			match(LITERAL__dsl_ran_weibull);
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
			dsl_ran_weibull_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_weibull_AST;
		}
		
		/// <summary>
		/// Three arguments; this rule has the same shape as dsl_ran_gumbel2 and is told apart only
		/// by the root token type.
		/// </summary>
		public void dsl_ran_gumbel1() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_gumbel1_AST = null;
			antlr.collections.AST tmp258_AST = null;
			tmp258_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp258_AST);
			match(LITERAL__dsl_ran_gumbel1);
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
			dsl_ran_gumbel1_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_gumbel1_AST;
		}
		
		/// <summary>
		/// Three arguments; this rule mirrors dsl_ran_gumbel1 with a different keyword token.
		/// </summary>
		public void dsl_ran_gumbel2() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_gumbel2_AST = null;
			antlr.collections.AST tmp259_AST = null;
			tmp259_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp259_AST);
			match(LITERAL__dsl_ran_gumbel2);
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
			dsl_ran_gumbel2_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_gumbel2_AST;
		}
		
		/// <summary>
		/// Two arguments; the root gets two children.
		/// </summary>
		public void dsl_ran_discrete_preproc() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_discrete_preproc_AST = null;
			antlr.collections.AST tmp260_AST = null;
			tmp260_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp260_AST);
			match(LITERAL__dsl_ran_discrete_preproc);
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
			dsl_ran_discrete_preproc_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_discrete_preproc_AST;
		}
		
		/// <summary>
		/// Two arguments; the root gets two children in source order.
		/// </summary>
		public void dsl_ran_discrete() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_discrete_AST = null;
			antlr.collections.AST tmp261_AST = null;
			tmp261_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp261_AST);
			match(LITERAL__dsl_ran_discrete);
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
			dsl_ran_discrete_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_discrete_AST;
		}
		
		/// <summary>
		/// Two arguments; the root gets two children.
		/// </summary>
		public void dsl_ran_discrete_pdf() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_discrete_pdf_AST = null;
			antlr.collections.AST tmp262_AST = null;
			tmp262_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp262_AST);
			match(LITERAL__dsl_ran_discrete_pdf);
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
			dsl_ran_discrete_pdf_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_discrete_pdf_AST;
		}
		
		/// <summary>
		/// One argument, like dsl_ran_landau; keyword(x) yields a root with a single child.
		/// </summary>
		public void dsl_ran_discrete_free() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_discrete_free_AST = null;
			antlr.collections.AST tmp263_AST = null;
			tmp263_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp263_AST);
			match(LITERAL__dsl_ran_discrete_free);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing) {
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_ran_discrete_free_AST = (antlr.collections.AST)currentAST.root;
			// The stored tree has one child on a non-guessing pass.
			returnAST = dsl_ran_discrete_free_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma.
		/// </summary>
		public void dsl_ran_poisson() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_poisson_AST = null;
			antlr.collections.AST tmp264_AST = null;
			tmp264_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp264_AST);
			match(LITERAL__dsl_ran_poisson);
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
			dsl_ran_poisson_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_poisson_AST;
		}
		
		/// <summary>
		/// Two arguments and one comma; the second argument's tree becomes the second child.
		/// </summary>
		public void dsl_ran_bernoulli() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_bernoulli_AST = null;
			antlr.collections.AST tmp265_AST = null;
			tmp265_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp265_AST);
			match(LITERAL__dsl_ran_bernoulli);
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
			dsl_ran_bernoulli_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_bernoulli_AST;
		}
		
		/// <summary>
		/// Three arguments and two commas.
		/// </summary>
		public void dsl_ran_binomial() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_binomial_AST = null;
			antlr.collections.AST tmp266_AST = null;
			tmp266_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp266_AST);
			match(LITERAL__dsl_ran_binomial);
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
			dsl_ran_binomial_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_binomial_AST;
		}
		
		/// <summary>
		/// Three arguments; same shape as dsl_ran_pascal, with a different root token type.
		/// </summary>
		public void dsl_ran_negative_binomial() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_negative_binomial_AST = null;
			antlr.collections.AST tmp267_AST = null;
			tmp267_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp267_AST);
			match(LITERAL__dsl_ran_negative_binomial);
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
			dsl_ran_negative_binomial_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_negative_binomial_AST;
		}
		
		/// <summary>
		/// Three arguments; the root gets three children.
		/// </summary>
		public void dsl_ran_pascal() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_pascal_AST = null;
			antlr.collections.AST tmp268_AST = null;
			tmp268_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp268_AST);
			match(LITERAL__dsl_ran_pascal);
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
			dsl_ran_pascal_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_pascal_AST;
		}
		
		/// <summary>
		/// Two arguments. Like every rule here, it returns nothing and passes its tree to the
		/// caller only through returnAST.
		/// </summary>
		public void dsl_ran_geometric() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			antlr.collections.AST dsl_ran_geometric_AST = null;
			antlr.collections.AST tmp269_AST = null;
			tmp269_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp269_AST);
			match(LITERAL__dsl_ran_geometric);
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
			dsl_ran_geometric_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_ran_geometric_AST;
		}
	}
}
