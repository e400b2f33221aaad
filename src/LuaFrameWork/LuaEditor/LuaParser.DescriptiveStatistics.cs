/*
 * Turns the statistics call forms of the editor's Lua language into AST subtrees, with one rule
 * method per keyword token. Each method takes the same path: it builds a node from the lookahead
 * keyword and makes it the root of a fresh subtree, matches that keyword and an opening
 * parenthesis, then parses a fixed number of comma-separated expressions through exp(). It
 * attaches each expression's tree as the next child, matches the closing parenthesis, and hands
 * the subtree back in returnAST. All the methods share the parser's returnAST field as their
 * result channel, so each exp() result must be read before the next exp() call replaces it. Child
 * attachment is skipped while inputState.guessing is nonzero. The rules differ only in the keyword
 * token they require and in how many arguments they accept, which ranges from three to seven.
 */
namespace LuaEditor
{
   public 	partial class LuaParser : antlr.LLkParser
    {
		/// <summary>
		/// Accepts exactly three arguments. For a call whose arguments are x, y and z, the result
		/// is the keyword node with children x, y and z in source order. The parentheses and commas
		/// are matched but never become nodes. The rule has no loop, so a fourth argument fails at
		/// the RPAREN match.
		/// </summary>
		public void dsl_stats_absdev() //throws RecognitionException
		{
			// Cleared first so that a failure at the keyword or the opening parenthesis leaves
			// null here rather than a subtree left over from an earlier rule. A failure after an
			// argument has been parsed can still leave that argument's tree in the field.
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_absdev_AST = null;
			antlr.collections.AST tmp143_AST = null;
			// The node is built from LT(1) before match checks the token type, so the root carries
			// the keyword token itself. Creating it after the match would capture the opening
			// parenthesis instead.
			tmp143_AST = astFactory.create(this.LT(1));
			// The keyword node becomes the root of the still-empty pair, so every argument added
			// below hangs directly under it.
			astFactory.makeASTRoot(ref currentAST, tmp143_AST);
			// Throws a recognition error if the lookahead is not this keyword. That ends the rule
			// before any argument is read, although the root node has already been created.
			match(LITERAL__dsl_stats_absdev);
			match(LPAREN);
			// exp() reports its subtree only through the shared returnAST field. The guarded add
			// below reads it at once, before the next exp() call overwrites it.
			exp();
			// Outside guessing mode, the argument's tree is attached as the next child. While a
			// syntactic predicate is probing, the tokens are still consumed and checked, but the
			// tree keeps only its root. For example, with guessing set to 1, this call still
			// matches all of its tokens but yields a root with zero children.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Each COMMA match enforces the separator between arguments. A missing comma raises a
			// recognition error here, and the error propagates to the caller.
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
			// Reaching RPAREN right after the third argument is what fixes the count at three.
			// Both a fourth argument and a stray trailing comma are rejected at this match.
			match(RPAREN);
			dsl_stats_absdev_AST = (antlr.collections.AST)currentAST.root;
			// The finished subtree is published through the same field this rule read its
			// arguments from. The caller must take it before starting another rule.
			returnAST = dsl_stats_absdev_AST;
		}
		/// <summary>
		/// Has the same shape as dsl_stats_absdev but takes four arguments and requires its own
		/// keyword token. The result is a root with four children. A three-argument call fails at
		/// the third COMMA match, because RPAREN arrives where a comma is expected.
		/// </summary>
		public void dsl_stats_absdev_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_absdev_m_AST = null;
			antlr.collections.AST tmp144_AST = null;
			tmp144_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp144_AST);
			match(LITERAL__dsl_stats_absdev_m);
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
			// Fourth and last argument. After it, only RPAREN is accepted, so this rule never
			// builds more than four children.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_absdev_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_absdev_m_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children. It is
		/// the same sequence as dsl_stats_absdev apart from the keyword token it matches.
		/// </summary>
		public void dsl_stats_skew() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_skew_AST = null;
			antlr.collections.AST tmp145_AST = null;
			tmp145_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp145_AST);
			// The keyword check comes after root creation, as in every rule here. A caller must
			// therefore enter this method only when the lookahead is this keyword, or the match
			// throws.
			match(LITERAL__dsl_stats_skew);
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
			dsl_stats_skew_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_skew_AST;
		}
		/// <summary>
		/// Accepts five arguments separated by four COMMA matches and gives a root with five
		/// children. For arguments a, b, c, d and e, the children appear in that order, because
		/// each one is appended after the previous one.
		/// </summary>
		public void dsl_stats_skew_m_sd() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_skew_m_sd_AST = null;
			antlr.collections.AST tmp146_AST = null;
			tmp146_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp146_AST);
			match(LITERAL__dsl_stats_skew_m_sd);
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
			match(COMMA);
			// Fifth argument. The next expected token is RPAREN, so a sixth argument or a trailing
			// comma is rejected.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_skew_m_sd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_skew_m_sd_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children. Only
		/// the matched keyword token distinguishes it from the other three-argument rules.
		/// </summary>
		public void dsl_stats_kurtosis() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_kurtosis_AST = null;
			antlr.collections.AST tmp147_AST = null;
			tmp147_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp147_AST);
			match(LITERAL__dsl_stats_kurtosis);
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
			dsl_stats_kurtosis_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_kurtosis_AST;
		}
		/// <summary>
		/// Accepts five arguments under its keyword root, in the same layout as
		/// dsl_stats_skew_m_sd. Four COMMA matches separate the arguments.
		/// </summary>
		public void dsl_stats_kurtosis_m_sd() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_kurtosis_m_sd_AST = null;
			antlr.collections.AST tmp148_AST = null;
			tmp148_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp148_AST);
			match(LITERAL__dsl_stats_kurtosis_m_sd);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_kurtosis_m_sd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_kurtosis_m_sd_AST;
		}
		/// <summary>
		/// Accepts five arguments and produces five children under the keyword root. Any other
		/// count raises a recognition error at a COMMA or RPAREN match.
		/// </summary>
		public void dsl_stats_covariance() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_covariance_AST = null;
			antlr.collections.AST tmp149_AST = null;
			tmp149_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp149_AST);
			match(LITERAL__dsl_stats_covariance);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_covariance_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_covariance_AST;
		}
		/// <summary>
		/// Accepts seven arguments, the largest count among these rules, using six COMMA matches.
		/// The result has seven children, numbered 0 to 6 in source order.
		/// </summary>
		public void dsl_stats_covariance_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_covariance_m_AST = null;
			antlr.collections.AST tmp150_AST = null;
			tmp150_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp150_AST);
			match(LITERAL__dsl_stats_covariance_m);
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
			// Seventh argument. Only RPAREN may follow it. A six-argument call fails earlier, at
			// the sixth COMMA match.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_covariance_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_covariance_m_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children, in the
		/// same layout as dsl_stats_absdev.
		/// </summary>
		public void dsl_stats_lag1_autocorrelation() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_lag1_autocorrelation_AST = null;
			antlr.collections.AST tmp151_AST = null;
			tmp151_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp151_AST);
			match(LITERAL__dsl_stats_lag1_autocorrelation);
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
			dsl_stats_lag1_autocorrelation_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_lag1_autocorrelation_AST;
		}
		/// <summary>
		/// Accepts four arguments, one more than dsl_stats_lag1_autocorrelation, and gives a root
		/// with four children.
		/// </summary>
		public void dsl_stats_lag1_autocorrelation_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_lag1_autocorrelation_m_AST = null;
			antlr.collections.AST tmp152_AST = null;
			tmp152_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp152_AST);
			match(LITERAL__dsl_stats_lag1_autocorrelation_m);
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
			dsl_stats_lag1_autocorrelation_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_lag1_autocorrelation_m_AST;
		}
		/// <summary>
		/// Accepts five arguments and gives a keyword root with five expression children. Commas
		/// and parentheses are consumed without becoming nodes.
		/// </summary>
		public void dsl_stats_wmean() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wmean_AST = null;
			antlr.collections.AST tmp153_AST = null;
			tmp153_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp153_AST);
			// The keyword token alone tells this rule apart from the other five-argument rules,
			// since the argument handling that follows is the same.
			match(LITERAL__dsl_stats_wmean);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_wmean_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wmean_AST;
		}
		/// <summary>
		/// Accepts five arguments and gives a root with five children. It follows the same match,
		/// parse and attach sequence as dsl_stats_wmean.
		/// </summary>
		public void dsl_stats_wvariance() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wvariance_AST = null;
			antlr.collections.AST tmp154_AST = null;
			tmp154_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp154_AST);
			match(LITERAL__dsl_stats_wvariance);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_wvariance_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wvariance_AST;
		}
		/// <summary>
		/// Accepts six arguments using five COMMA matches and gives a keyword root with six
		/// children in source order.
		/// </summary>
		public void dsl_stats_wvariance_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wvariance_m_AST = null;
			antlr.collections.AST tmp155_AST = null;
			tmp155_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp155_AST);
			match(LITERAL__dsl_stats_wvariance_m);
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
			dsl_stats_wvariance_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wvariance_m_AST;
		}
		/// <summary>
		/// Accepts five arguments under its keyword root. Children are appended only when
		/// inputState.guessing is 0.
		/// </summary>
		public void dsl_stats_wsd() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wsd_AST = null;
			antlr.collections.AST tmp156_AST = null;
			tmp156_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp156_AST);
			match(LITERAL__dsl_stats_wsd);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_wsd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wsd_AST;
		}
		/// <summary>
		/// Accepts six arguments. Despite the method's name, the keyword it requires is
		/// LITERAL__dsl_stats_wsd_m, so this is the rule that consumes that token.
		/// </summary>
		public void dsl_stats_stats_wsd_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_stats_wsd_m_AST = null;
			antlr.collections.AST tmp157_AST = null;
			tmp157_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp157_AST);
			// This match checks the token type against LITERAL__dsl_stats_wsd_m. Any other keyword
			// in lookahead throws here.
			match(LITERAL__dsl_stats_wsd_m);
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
			dsl_stats_stats_wsd_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_stats_wsd_m_AST;
		}
		/// <summary>
		/// Accepts six arguments and builds a keyword root with six expression children. Five
		/// commas and the closing parenthesis are matched but not kept.
		/// </summary>
		public void dsl_stats_wvariance_with_fixed_mean() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wvariance_with_fixed_mean_AST = null;
			antlr.collections.AST tmp158_AST = null;
			tmp158_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp158_AST);
			match(LITERAL__dsl_stats_wvariance_with_fixed_mean);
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
			dsl_stats_wvariance_with_fixed_mean_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wvariance_with_fixed_mean_AST;
		}
		/// <summary>
		/// Accepts six arguments. Despite the method's name, it requires the
		/// LITERAL__dsl_stats_wsd_with_fixed_mean token.
		/// </summary>
		public void dsl_stats_stats_wsd_with_fixed_mean() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_stats_wsd_with_fixed_mean_AST = null;
			antlr.collections.AST tmp159_AST = null;
			tmp159_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp159_AST);
			match(LITERAL__dsl_stats_wsd_with_fixed_mean);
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
			dsl_stats_stats_wsd_with_fixed_mean_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_stats_wsd_with_fixed_mean_AST;
		}
		/// <summary>
		/// Accepts six arguments under its keyword root, in the same layout as
		/// dsl_stats_wvariance_m.
		/// </summary>
		public void dsl_stats_wabsdev_m() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wabsdev_m_AST = null;
			antlr.collections.AST tmp160_AST = null;
			tmp160_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp160_AST);
			match(LITERAL__dsl_stats_wabsdev_m);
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
			dsl_stats_wabsdev_m_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wabsdev_m_AST;
		}
		/// <summary>
		/// Accepts five arguments. Despite the method's name, the keyword it requires is
		/// LITERAL__dsl_stats_wskew.
		/// </summary>
		public void dsl_stats_stats_wskew() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_stats_wskew_AST = null;
			antlr.collections.AST tmp161_AST = null;
			tmp161_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp161_AST);
			match(LITERAL__dsl_stats_wskew);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_stats_wskew_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_stats_wskew_AST;
		}
		/// <summary>
		/// Accepts seven arguments using six COMMA matches and gives seven children, the same count
		/// as dsl_stats_covariance_m.
		/// </summary>
		public void dsl_stats_wskew_m_sd() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wskew_m_sd_AST = null;
			antlr.collections.AST tmp162_AST = null;
			tmp162_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp162_AST);
			match(LITERAL__dsl_stats_wskew_m_sd);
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
			// Seventh argument, which is appended last. The closing parenthesis must follow
			// immediately.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_wskew_m_sd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wskew_m_sd_AST;
		}
		/// <summary>
		/// Accepts five arguments and gives a keyword root with five expression children.
		/// </summary>
		public void dsl_stats_wkurtosis() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wkurtosis_AST = null;
			antlr.collections.AST tmp163_AST = null;
			tmp163_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp163_AST);
			match(LITERAL__dsl_stats_wkurtosis);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_wkurtosis_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wkurtosis_AST;
		}
		/// <summary>
		/// Accepts seven arguments and gives seven children under the keyword root. An argument
		/// that exp() cannot parse throws from inside exp(), and any children already attached stay
		/// on the partly built tree.
		/// </summary>
		public void dsl_stats_wkurtosis_m_sd() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_wkurtosis_m_sd_AST = null;
			antlr.collections.AST tmp164_AST = null;
			tmp164_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp164_AST);
			match(LITERAL__dsl_stats_wkurtosis_m_sd);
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
			dsl_stats_wkurtosis_m_sd_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_wkurtosis_m_sd_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children. For
		/// arguments p, q and r, the tree is the keyword with p, q and r beneath it.
		/// </summary>
		public void dsl_stats_max() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_max_AST = null;
			antlr.collections.AST tmp165_AST = null;
			tmp165_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp165_AST);
			match(LITERAL__dsl_stats_max);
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
			dsl_stats_max_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_max_AST;
		}
		/// <summary>
		/// Accepts three arguments, in the same layout as dsl_stats_max. Only the keyword token
		/// matched differs.
		/// </summary>
		public void dsl_stats_min() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_min_AST = null;
			antlr.collections.AST tmp166_AST = null;
			tmp166_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp166_AST);
			match(LITERAL__dsl_stats_min);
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
			dsl_stats_min_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_min_AST;
		}
		/// <summary>
		/// Accepts five arguments, two more than dsl_stats_min or dsl_stats_max, and gives five
		/// children under the keyword root.
		/// </summary>
		public void dsl_stats_minmax() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_minmax_AST = null;
			antlr.collections.AST tmp167_AST = null;
			tmp167_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp167_AST);
			match(LITERAL__dsl_stats_minmax);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_minmax_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_minmax_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children.
		/// </summary>
		public void dsl_stats_max_index() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_max_index_AST = null;
			antlr.collections.AST tmp168_AST = null;
			tmp168_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp168_AST);
			match(LITERAL__dsl_stats_max_index);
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
			dsl_stats_max_index_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_max_index_AST;
		}
		/// <summary>
		/// Accepts three arguments, with the same sequence as dsl_stats_max_index under its own
		/// keyword token.
		/// </summary>
		public void dsl_stats_min_index() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_min_index_AST = null;
			antlr.collections.AST tmp169_AST = null;
			tmp169_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp169_AST);
			match(LITERAL__dsl_stats_min_index);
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
			dsl_stats_min_index_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_min_index_AST;
		}
		/// <summary>
		/// Accepts five arguments with four COMMA matches, matching the count of dsl_stats_minmax,
		/// and gives five children.
		/// </summary>
		public void dsl_stats_minmax_index() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_minmax_index_AST = null;
			antlr.collections.AST tmp170_AST = null;
			tmp170_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp170_AST);
			match(LITERAL__dsl_stats_minmax_index);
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
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_stats_minmax_index_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_minmax_index_AST;
		}
		/// <summary>
		/// Accepts three arguments and builds a keyword root with three expression children. The
		/// rule checks only the token layout, not anything about the values the expressions denote.
		/// </summary>
		public void dsl_stats_median_from_sorted_data() //throws RecognitionException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_stats_median_from_sorted_data_AST = null;
			antlr.collections.AST tmp171_AST = null;
			tmp171_AST = astFactory.create(this.LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp171_AST);
			match(LITERAL__dsl_stats_median_from_sorted_data);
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
			// The closing parenthesis after the third argument ends the rule. The subtree returned
			// through returnAST has the keyword as root and the three arguments as children.
			match(RPAREN);
			dsl_stats_median_from_sorted_data_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_stats_median_from_sorted_data_AST;
		}
    }
}
