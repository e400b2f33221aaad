/*
 * Parses a family of fixed-length call forms, each opened by its own keyword token, into syntax
 * trees for the parser. Every rule takes one path: it turns the current lookahead token into a
 * fresh root node, consumes that keyword and an opening parenthesis, then alternates calls to exp
 * with comma matches, and ends by consuming the closing parenthesis. Each exp call leaves its
 * subtree in the shared returnAST field, and the rule attaches it at once as the root's next
 * child. The rules differ only in the keyword they expect and how many expressions they demand,
 * from three to seven. Children are attached only while inputState.guessing is zero, and a token
 * that does not fit makes match throw straight out of the rule, since nothing here catches it.
 */
namespace BellaTo.AntlrParser {
    using antlr;
    
    using Token = antlr.Token;
    using AST = antlr.collections.AST;
    using RecognitionException = antlr.RecognitionException;
    using ANTLRException = antlr.ANTLRException;
    using NoViableAltException = antlr.NoViableAltException;
    using MismatchedTokenException = antlr.MismatchedTokenException;
    using SemanticException = antlr.SemanticException;
    using ParserSharedInputState = antlr.ParserSharedInputState;
    using BitSet = antlr.collections.impl.BitSet;
    
    public partial class LuaParser : antlr.LLkParser {
        /// <summary>
        /// Recognises its keyword followed by exactly four parenthesised, comma-separated
        /// expressions. The result is a tree whose root is the keyword node, with the four
        /// expression trees as children in source order. The tree is handed back through returnAST
        /// rather than as a return value, so a caller must read returnAST right after this call,
        /// before running another rule that overwrites it.
        /// </summary>
        public void dsl_stats_variance_with_fixed_mean() {
            // Clears the shared result slot so a tree left by an earlier rule is not mistaken for
            // this one's; it is assigned again at the end.
            returnAST = null;
            // A fresh pair means this rule's tree starts empty and is linked into the caller's
            // tree only when the caller attaches returnAST itself.
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_variance_with_fixed_mean_AST = null;
            antlr.collections.AST tmp241_AST = null;
            // The node is built from LT(1) before match consumes the keyword; after the match,
            // LT(1) would be the opening parenthesis instead.
            tmp241_AST = astFactory.create(LT(1));
            // Because currentAST is still empty, the keyword node simply becomes the root, and
            // every child added below hangs under it.
            astFactory.makeASTRoot(ref currentAST, tmp241_AST);
            // If the current token is not this keyword, match throws and the rule ends here with
            // returnAST still null.
            match(LITERAL__dsl_stats_variance_with_fixed_mean);
            match(LPAREN);
            // exp parses one argument and leaves its subtree in returnAST, which is read just
            // below, before the next exp call replaces it.
            exp();
            // A nonzero guessing count means the parser is only testing whether the input fits, so
            // children are not attached; the root node above is created anyway, so returnAST ends
            // as that bare node with no children.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A call with only three arguments fails here: after the third exp the current token
            // is RPAREN, so this comma match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Requires the list to close after four arguments; with a fifth argument the current
            // token here is COMMA and match throws.
            match(RPAREN);
            // The pair's root is the keyword node, which now carries the argument subtrees as its
            // chain of children.
            dsl_stats_variance_with_fixed_mean_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_variance_with_fixed_mean_AST;
        }
        
        /// <summary>
        /// Same four-argument form as dsl_stats_variance_with_fixed_mean, differing only in the
        /// keyword token it expects. For input KW(a, b, c, d) the tree left in returnAST is KW with
        /// children a, b, c, d.
        /// </summary>
        public void dsl_stats_sd_with_fixed_mean() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_sd_with_fixed_mean_AST = null;
            antlr.collections.AST tmp242_AST = null;
            // Created before the keyword is consumed, so the node takes its type and text from the
            // keyword token rather than from the parenthesis after it.
            tmp242_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp242_AST);
            match(LITERAL__dsl_stats_sd_with_fixed_mean);
            match(LPAREN);
            exp();
            // Each child is appended after the one before, so child order mirrors argument order;
            // swapping two exp blocks would swap the children seen by anything that walks this
            // tree.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Succeeds only when exactly four expressions were read; any other token after the
            // fourth expression makes match throw.
            match(RPAREN);
            dsl_stats_sd_with_fixed_mean_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_sd_with_fixed_mean_AST;
        }
        
        /// <summary>
        /// Parses its keyword followed by three comma-separated expressions in parentheses. For
        /// input KW(x, y, z) the tree is KW with children x, y, z, left in returnAST.
        /// </summary>
        public void dsl_stats_absdev() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_absdev_AST = null;
            antlr.collections.AST tmp243_AST = null;
            tmp243_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp243_AST);
            // On a mismatch this throws before any exp runs; the root node already exists in the
            // local pair, but returnAST stays null because the final assignment is never reached.
            match(LITERAL__dsl_stats_absdev);
            match(LPAREN);
            exp();
            // Skipping this block while guessing keeps trial parses from building child links,
            // although exp still consumes the tokens of each argument.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Three arguments only: a trailing fourth argument leaves COMMA as the current token
            // and this match throws.
            match(RPAREN);
            dsl_stats_absdev_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_absdev_AST;
        }
        
        /// <summary>
        /// Same shape as dsl_stats_absdev but with four expressions and its own keyword token, so
        /// KW(x, y, z, m) yields a root with four children in that order.
        /// </summary>
        public void dsl_stats_absdev_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_absdev_m_AST = null;
            antlr.collections.AST tmp244_AST = null;
            tmp244_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp244_AST);
            // This keyword token is distinct from the one dsl_stats_absdev matches, so neither
            // rule accepts the other's keyword.
            match(LITERAL__dsl_stats_absdev_m);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The comma beyond what dsl_stats_absdev needs; a call with three arguments reaches
            // RPAREN here and throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_stats_absdev_m_AST = ((antlr.ASTPair)currentAST).root;
            // returnAST now holds the keyword root with all four argument subtrees below it.
            returnAST = dsl_stats_absdev_m_AST;
        }
        
        /// <summary>
        /// Accepts its keyword and exactly three expressions in parentheses, building the keyword
        /// node as root over the three expression trees in order.
        /// </summary>
        public void dsl_stats_skew() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_skew_AST = null;
            antlr.collections.AST tmp245_AST = null;
            // Made from the lookahead token before it is consumed, so the root carries the keyword
            // itself.
            tmp245_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp245_AST);
            match(LITERAL__dsl_stats_skew);
            match(LPAREN);
            exp();
            // exp's subtree must be attached before the next exp call, which replaces returnAST.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument would leave COMMA here, so match throws rather than silently
            // ignoring the extra expression.
            match(RPAREN);
            dsl_stats_skew_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_skew_AST;
        }
        
        /// <summary>
        /// Reads its keyword and five parenthesised expressions, for example KW(a, b, c, d, e),
        /// giving a root with children a, b, c, d, e in that order.
        /// </summary>
        public void dsl_stats_skew_m_sd() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_skew_m_sd_AST = null;
            antlr.collections.AST tmp246_AST = null;
            tmp246_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp246_AST);
            match(LITERAL__dsl_stats_skew_m_sd);
            match(LPAREN);
            exp();
            // Appends the first argument's tree directly under the keyword root; later blocks
            // append after it.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fourth comma; with only four arguments the current token here is RPAREN and
            // match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Closes the list after the fifth expression; a sixth argument makes this match throw
            // on COMMA.
            match(RPAREN);
            dsl_stats_skew_m_sd_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_skew_m_sd_AST;
        }
        
        /// <summary>
        /// Accepts its keyword with exactly three expressions between parentheses, producing the
        /// keyword root over three argument trees in returnAST.
        /// </summary>
        public void dsl_stats_kurtosis() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_kurtosis_AST = null;
            antlr.collections.AST tmp247_AST = null;
            tmp247_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp247_AST);
            // A different keyword at this point makes match throw before any argument is parsed.
            match(LITERAL__dsl_stats_kurtosis);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Anything other than RPAREN after the third expression makes match throw.
            match(RPAREN);
            dsl_stats_kurtosis_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_kurtosis_AST;
        }
        
        /// <summary>
        /// Five-argument counterpart with its own keyword token: KW(a, b, c, d, e) produces the
        /// keyword node over a, b, c, d, e.
        /// </summary>
        public void dsl_stats_kurtosis_m_sd() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_kurtosis_m_sd_AST = null;
            antlr.collections.AST tmp248_AST = null;
            tmp248_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp248_AST);
            match(LITERAL__dsl_stats_kurtosis_m_sd);
            match(LPAREN);
            exp();
            // Attaching happens only outside guessing, so during a trial parse the five arguments
            // are consumed but the root stays childless.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Only a closing parenthesis after the fifth expression completes the rule.
            match(RPAREN);
            dsl_stats_kurtosis_m_sd_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_kurtosis_m_sd_AST;
        }
        
        /// <summary>
        /// Parses its keyword and exactly five parenthesised expressions, building a keyword-rooted
        /// tree with the five argument trees as children in the order written.
        /// </summary>
        public void dsl_stats_covariance() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_covariance_AST = null;
            antlr.collections.AST tmp249_AST = null;
            tmp249_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp249_AST);
            match(LITERAL__dsl_stats_covariance);
            match(LPAREN);
            exp();
            // returnAST holds the tree exp just built; it is consumed here because the next exp
            // call replaces it.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fourth comma; a four-argument call reaches RPAREN here and throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            // The tree is complete only when all five arguments and the closing parenthesis were
            // matched.
            dsl_stats_covariance_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_covariance_AST;
        }
        
        /// <summary>
        /// The longest form in this group: its keyword followed by seven comma-separated
        /// expressions. For KW(a, b, c, d, e, f, g) the root gets seven children a through g in
        /// order.
        /// </summary>
        public void dsl_stats_covariance_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_covariance_m_AST = null;
            antlr.collections.AST tmp250_AST = null;
            // The node is taken from LT(1) while the keyword is still unconsumed.
            tmp250_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp250_AST);
            match(LITERAL__dsl_stats_covariance_m);
            match(LPAREN);
            exp();
            // Each of the seven blocks appends one child, so the root's child count equals the
            // number of exp calls, seven.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The sixth comma: with six arguments the current token here is RPAREN, so match
            // throws and returnAST keeps the sixth argument's tree.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // With an eighth argument the current token is COMMA and this match throws.
            match(RPAREN);
            dsl_stats_covariance_m_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_covariance_m_AST;
        }
        
        /// <summary>
        /// Accepts its keyword with three parenthesised expressions and yields the keyword root
        /// over those three trees.
        /// </summary>
        public void dsl_stats_lag1_autocorrelation() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_lag1_autocorrelation_AST = null;
            antlr.collections.AST tmp251_AST = null;
            tmp251_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp251_AST);
            match(LITERAL__dsl_stats_lag1_autocorrelation);
            match(LPAREN);
            exp();
            // While guessing, the argument is still parsed and its tokens consumed, but it is not
            // linked under the root.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The list must close after the third expression.
            match(RPAREN);
            dsl_stats_lag1_autocorrelation_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_lag1_autocorrelation_AST;
        }
        
        /// <summary>
        /// Four-argument form with its own keyword token: KW(a, b, c, d) yields a root with
        /// children a, b, c, d.
        /// </summary>
        public void dsl_stats_lag1_autocorrelation_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_lag1_autocorrelation_m_AST = null;
            antlr.collections.AST tmp252_AST = null;
            tmp252_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp252_AST);
            match(LITERAL__dsl_stats_lag1_autocorrelation_m);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A three-argument call stops here because the current token is RPAREN, not COMMA.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_stats_lag1_autocorrelation_m_AST = ((antlr.ASTPair)currentAST).root;
            // returnAST carries the finished tree back to whichever rule called this one.
            returnAST = dsl_stats_lag1_autocorrelation_m_AST;
        }
        
        /// <summary>
        /// Reads its keyword and five expressions between parentheses, returning the keyword root
        /// with the five argument trees as ordered children.
        /// </summary>
        public void dsl_stats_wmean() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wmean_AST = null;
            antlr.collections.AST tmp253_AST = null;
            // Built before match so the node reflects the keyword token.
            tmp253_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp253_AST);
            match(LITERAL__dsl_stats_wmean);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // After four arguments the next token must be a comma; a closing parenthesis here
            // means too few arguments and match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A sixth argument would leave COMMA here and make match throw.
            match(RPAREN);
            dsl_stats_wmean_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wmean_AST;
        }
        
        /// <summary>
        /// Five-argument form with its own keyword token; KW(a, b, c, d, e) becomes the keyword
        /// node over a, b, c, d, e.
        /// </summary>
        public void dsl_stats_wvariance() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wvariance_AST = null;
            antlr.collections.AST tmp254_AST = null;
            tmp254_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp254_AST);
            match(LITERAL__dsl_stats_wvariance);
            match(LPAREN);
            exp();
            // The first argument tree becomes the root's first child; each later block links its
            // tree after the previous child.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Only RPAREN is accepted after the fifth expression.
            match(RPAREN);
            dsl_stats_wvariance_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wvariance_AST;
        }
        
        /// <summary>
        /// Parses its keyword and six comma-separated expressions in parentheses, giving a root
        /// with six children in source order.
        /// </summary>
        public void dsl_stats_wvariance_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wvariance_m_AST = null;
            antlr.collections.AST tmp255_AST = null;
            // The keyword node is created from the lookahead token before the token is consumed.
            tmp255_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp255_AST);
            match(LITERAL__dsl_stats_wvariance_m);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fifth comma; a five-argument call meets RPAREN here and throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Ends the list after the sixth expression.
            match(RPAREN);
            dsl_stats_wvariance_m_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wvariance_m_AST;
        }
        
        /// <summary>
        /// Five-argument form with its own keyword token; the finished tree is the keyword node
        /// over five argument trees, left in returnAST.
        /// </summary>
        public void dsl_stats_wsd() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wsd_AST = null;
            antlr.collections.AST tmp256_AST = null;
            tmp256_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp256_AST);
            match(LITERAL__dsl_stats_wsd);
            match(LPAREN);
            exp();
            // The subtree exp left in returnAST is attached at once, since the next exp call
            // replaces it.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A sixth argument leaves COMMA here, so match throws.
            match(RPAREN);
            dsl_stats_wsd_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wsd_AST;
        }
        
        /// <summary>
        /// Matches the LITERAL__dsl_stats_wsd_m token followed by six parenthesised expressions,
        /// building its root over six argument trees in order.
        /// </summary>
        public void dsl_stats_stats_wsd_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_stats_wsd_m_AST = null;
            antlr.collections.AST tmp257_AST = null;
            tmp257_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp257_AST);
            // The token matched here is LITERAL__dsl_stats_wsd_m; the rule's own name has a
            // doubled stats segment, so a search by token name finds this rule under that name.
            match(LITERAL__dsl_stats_wsd_m);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // With five arguments the current token is RPAREN here and match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Closing parenthesis after the sixth expression completes the call.
            match(RPAREN);
            dsl_stats_stats_wsd_m_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_stats_wsd_m_AST;
        }
        
        /// <summary>
        /// Parses its keyword and six expressions between parentheses, e.g. KW(a, b, c, d, e, f),
        /// producing a root with children a to f.
        /// </summary>
        public void dsl_stats_wvariance_with_fixed_mean() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wvariance_with_fixed_mean_AST = null;
            antlr.collections.AST tmp258_AST = null;
            tmp258_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp258_AST);
            match(LITERAL__dsl_stats_wvariance_with_fixed_mean);
            match(LPAREN);
            exp();
            // Children are linked only outside guessing; inside a trial parse the root is returned
            // bare.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Any token other than RPAREN after the sixth expression makes match throw.
            match(RPAREN);
            dsl_stats_wvariance_with_fixed_mean_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wvariance_with_fixed_mean_AST;
        }
        
        /// <summary>
        /// Matches the LITERAL__dsl_stats_wsd_with_fixed_mean token and six parenthesised
        /// expressions, returning the keyword root over the six argument trees.
        /// </summary>
        public void dsl_stats_stats_wsd_with_fixed_mean() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_stats_wsd_with_fixed_mean_AST = null;
            antlr.collections.AST tmp259_AST = null;
            // Taken from LT(1) so the root holds the keyword token before match advances past it.
            tmp259_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp259_AST);
            match(LITERAL__dsl_stats_wsd_with_fixed_mean);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The fifth comma; five arguments leave RPAREN here and match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_stats_stats_wsd_with_fixed_mean_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_stats_wsd_with_fixed_mean_AST;
        }
        
        /// <summary>
        /// Six-argument form with its own keyword token; the root gets six children in the order
        /// the expressions appear.
        /// </summary>
        public void dsl_stats_wabsdev_m() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wabsdev_m_AST = null;
            antlr.collections.AST tmp260_AST = null;
            tmp260_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp260_AST);
            match(LITERAL__dsl_stats_wabsdev_m);
            match(LPAREN);
            exp();
            // Attaches the first argument's tree under the keyword root.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A seventh argument would leave COMMA here, making match throw.
            match(RPAREN);
            dsl_stats_wabsdev_m_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wabsdev_m_AST;
        }
        
        /// <summary>
        /// Matches the LITERAL__dsl_stats_wskew token followed by five parenthesised expressions,
        /// building the keyword root over five children.
        /// </summary>
        public void dsl_stats_stats_wskew() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_stats_wskew_AST = null;
            antlr.collections.AST tmp261_AST = null;
            tmp261_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp261_AST);
            // A mismatch here throws before any child exists, so returnAST remains null.
            match(LITERAL__dsl_stats_wskew);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The list must end after the fifth expression.
            match(RPAREN);
            dsl_stats_stats_wskew_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_stats_wskew_AST;
        }
        
        /// <summary>
        /// One of the seven-argument forms: its keyword and seven expressions, so KW(a, b, c, d, e,
        /// f, g) yields seven ordered children under the keyword node.
        /// </summary>
        public void dsl_stats_wskew_m_sd() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wskew_m_sd_AST = null;
            antlr.collections.AST tmp262_AST = null;
            tmp262_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp262_AST);
            match(LITERAL__dsl_stats_wskew_m_sd);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                // Each exp result is linked under the root right away, because exp reports its
                // tree only through the shared returnAST.
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The sixth comma; a six-argument call reaches RPAREN here and throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Closes the list after the seventh expression.
            match(RPAREN);
            dsl_stats_wskew_m_sd_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wskew_m_sd_AST;
        }
        
        /// <summary>
        /// Five-argument form with its own keyword token; KW(a, b, c, d, e) becomes a root with
        /// those five children.
        /// </summary>
        public void dsl_stats_wkurtosis() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wkurtosis_AST = null;
            antlr.collections.AST tmp263_AST = null;
            tmp263_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp263_AST);
            match(LITERAL__dsl_stats_wkurtosis);
            match(LPAREN);
            exp();
            // Skipped while guessing, so trial parses consume the arguments without building
            // links.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A sixth argument leaves COMMA here and match throws.
            match(RPAREN);
            dsl_stats_wkurtosis_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wkurtosis_AST;
        }
        
        /// <summary>
        /// Seven-argument form with its own keyword token; the keyword root collects seven argument
        /// trees in order.
        /// </summary>
        public void dsl_stats_wkurtosis_m_sd() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_wkurtosis_m_sd_AST = null;
            antlr.collections.AST tmp264_AST = null;
            // The node is built before the keyword is consumed, so it reflects that keyword rather
            // than the parenthesis.
            tmp264_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp264_AST);
            match(LITERAL__dsl_stats_wkurtosis_m_sd);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The sixth comma; with six arguments the current token is RPAREN and match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // After the seventh expression only a closing parenthesis is accepted.
            match(RPAREN);
            dsl_stats_wkurtosis_m_sd_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_wkurtosis_m_sd_AST;
        }
        
        /// <summary>
        /// Accepts its keyword with three parenthesised expressions; KW(a, b, c) yields the keyword
        /// node over a, b, c.
        /// </summary>
        public void dsl_stats_max() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_max_AST = null;
            antlr.collections.AST tmp265_AST = null;
            tmp265_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp265_AST);
            match(LITERAL__dsl_stats_max);
            match(LPAREN);
            exp();
            // exp's tree is attached before the next call replaces returnAST.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument leaves COMMA here, so match throws.
            match(RPAREN);
            dsl_stats_max_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_max_AST;
        }
        
        /// <summary>
        /// Three-argument form with its own keyword token, building the keyword root over three
        /// argument trees.
        /// </summary>
        public void dsl_stats_min() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_min_AST = null;
            antlr.collections.AST tmp266_AST = null;
            tmp266_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp266_AST);
            // This keyword token differs from the one dsl_stats_max expects, so each rule rejects
            // the other's keyword.
            match(LITERAL__dsl_stats_min);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Only RPAREN may follow the third expression.
            match(RPAREN);
            dsl_stats_min_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_min_AST;
        }
        
        /// <summary>
        /// Parses its keyword and five parenthesised expressions, e.g. KW(a, b, c, d, e), producing
        /// a root with five ordered children.
        /// </summary>
        public void dsl_stats_minmax() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_minmax_AST = null;
            antlr.collections.AST tmp267_AST = null;
            tmp267_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp267_AST);
            match(LITERAL__dsl_stats_minmax);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // With three arguments the current token here is RPAREN and match throws.
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The list must close after the fifth expression.
            match(RPAREN);
            dsl_stats_minmax_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_minmax_AST;
        }
        
        /// <summary>
        /// Three-argument form with its own keyword token; KW(a, b, c) becomes the keyword node
        /// over a, b, c in returnAST.
        /// </summary>
        public void dsl_stats_max_index() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_max_index_AST = null;
            antlr.collections.AST tmp268_AST = null;
            tmp268_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp268_AST);
            match(LITERAL__dsl_stats_max_index);
            match(LPAREN);
            exp();
            // Outside guessing the argument tree is appended under the keyword root.
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A fourth argument leaves COMMA here and match throws.
            match(RPAREN);
            dsl_stats_max_index_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_max_index_AST;
        }
        
        /// <summary>
        /// Accepts its keyword and three expressions in parentheses, returning the keyword root
        /// with three ordered children through returnAST.
        /// </summary>
        public void dsl_stats_min_index() {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_stats_min_index_AST = null;
            antlr.collections.AST tmp269_AST = null;
            tmp269_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp269_AST);
            // On a mismatch match throws before anything is attached, leaving returnAST null.
            match(LITERAL__dsl_stats_min_index);
            match(LPAREN);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0==inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // The call must close right after the third expression.
            match(RPAREN);
            dsl_stats_min_index_AST = ((antlr.ASTPair)currentAST).root;
            returnAST = dsl_stats_min_index_AST;
        }
    }
}
