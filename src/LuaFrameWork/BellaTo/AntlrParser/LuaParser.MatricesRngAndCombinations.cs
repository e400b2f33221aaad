/*
 * Recognizes fixed-arity call forms: a keyword token, an opening parenthesis, a comma-separated
 * list of expressions and a closing parenthesis. Each form becomes a tree whose root is the
 * keyword node and whose children are the argument subtrees in source order. Every method follows
 * the same path: it makes the root from the current lookahead token, consumes the keyword and
 * LPAREN, and calls exp once per argument, reading the subtree exp leaves in the shared returnAST
 * field. It then consumes RPAREN and hands the finished tree back through that same field.
 * Argument counts are fixed per keyword, from zero to ten, so a call with the wrong count stops at
 * the first COMMA or RPAREN match that meets the wrong token.
 */
namespace BellaTo.AntlrParser
{
    public partial class LuaParser : antlr.LLkParser
    {

        /// <summary>
        /// Accepts the LITERAL__dsl_fit_linear_est keyword followed by exactly eight arguments. For
        /// keyword(a, b, c, d, e, f, g, h), the tree is the keyword node with children a through h
        /// in that order. Neither parenthesis nor any of the seven commas appears in it, because
        /// they are only matched and never turned into nodes.
        /// </summary>
        public void dsl_fit_linear_est( ) //throws RecognitionException, TokenStreamException
        {
        
            // Cleared on entry; each exp call below overwrites it with that argument's subtree,
            // and only the final assignment leaves this rule's own tree in it for the caller.
            returnAST = null;
            // The pair tracks the root and the most recently added child of the tree under
            // construction; addASTChild appends after that child, which is what keeps the
            // arguments in source order.
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_linear_est_AST = null;
            antlr.collections.AST tmp251_AST = null;
            // The node is made from LT(1) before match consumes the keyword, because after the
            // match the lookahead would be LPAREN; the root therefore carries the keyword token's
            // type and text.
            tmp251_AST = astFactory.create(LT(1));
            // Installing the root before any argument is parsed means every later addASTChild
            // hangs its subtree directly under the keyword node rather than beside it.
            astFactory.makeASTRoot(ref currentAST, tmp251_AST);
            // Confirms that the token just used for the root really is this keyword and advances
            // past it; on any other token match throws, and the partly built tree is abandoned.
            match(LITERAL__dsl_fit_linear_est);
            // The opening parenthesis is checked and consumed only; no node is created for it.
            match(LPAREN);
            // First argument. exp leaves its subtree in returnAST, and the next statement reads it
            // before any later call can overwrite it.
            exp();
            // A nonzero guessing level means the parser is only testing whether the input fits.
            // Tree links are skipped then, but tokens are still consumed and a mismatch still
            // throws, so the test gives the same answer as a real parse.
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Commas between arguments are matched and dropped; a call that closes after fewer
            // than eight arguments fails at the first of these matches that finds RPAREN instead
            // of COMMA.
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
            // RPAREN must follow the eighth argument directly; with a ninth argument present,
            // LT(1) here is a COMMA and the match throws.
            match(RPAREN);
            // The root now has eight children, one per argument; copying it into returnAST is how
            // the result reaches the caller, since the method returns nothing.
            dsl_fit_linear_est_AST = currentAST.root;
            returnAST = dsl_fit_linear_est_AST;
            
        }
        /// <summary>
        /// Same shape as the rule above, with eight arguments under the LITERAL__dsl_fit_mul
        /// keyword. The two trees differ only in the root token, so anything reading them can tell
        /// the forms apart only by that token's type.
        /// </summary>
        public void dsl_fit_mul( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_mul_AST = null;
            antlr.collections.AST tmp260_AST = null;
            // LT(1) must still be the keyword at this point; the match that follows throws if it
            // is not, so a root made from any other token is never handed back.
            tmp260_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp260_AST);
            match(LITERAL__dsl_fit_mul);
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
            // After the eighth argument only RPAREN is accepted. For example,
            // keyword(1,2,3,4,5,6,7,8,9) fails here because LT(1) is the comma before 9.
            match(RPAREN);
            dsl_fit_mul_AST = currentAST.root;
            returnAST = dsl_fit_mul_AST;
            
        }
        /// <summary>
        /// The longest form in this file: ten arguments separated by nine commas, producing a root
        /// with ten children where child i is the i-th argument's tree. A call with only nine
        /// arguments reaches the ninth COMMA match, finds RPAREN and throws.
        /// </summary>
        public void dsl_fit_wmul( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_wmul_AST = null;
            antlr.collections.AST tmp264_AST = null;
            tmp264_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp264_AST);
            match(LITERAL__dsl_fit_wmul);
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
            // Tenth and last argument; it is preceded by the ninth comma matched just above.
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A call with eleven arguments fails at this match, since a COMMA stands where the
            // closing parenthesis is required.
            match(RPAREN);
            dsl_fit_wmul_AST = currentAST.root;
            returnAST = dsl_fit_wmul_AST;
            
        }
        /// <summary>
        /// Five arguments and four commas under the LITERAL__dsl_fit_mul_est keyword. keyword(p, q,
        /// r, s, t) yields a root with children p, q, r, s and t.
        /// </summary>
        public void dsl_fit_mul_est( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_mul_est_AST = null;
            antlr.collections.AST tmp266_AST = null;
            tmp266_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp266_AST);
            match(LITERAL__dsl_fit_mul_est);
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
            // A sixth argument or a missing fifth one both end in a thrown mismatch: the first at
            // this RPAREN match, the second at the fourth COMMA match.
            match(RPAREN);
            dsl_fit_mul_est_AST = currentAST.root;
            returnAST = dsl_fit_mul_est_AST;
            
        }
        /// <summary>
        /// Six arguments under the LITERAL__dsl_multifit_linear keyword, separated by five commas.
        /// The root gains one child per argument, added only when the parser is not guessing.
        /// </summary>
        public void dsl_multifit_linear( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_multifit_linear_AST = null;
            antlr.collections.AST tmp268_AST = null;
            tmp268_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp268_AST);
            match(LITERAL__dsl_multifit_linear);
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
            // With six children attached, the tree is complete once this closing parenthesis is
            // consumed.
            match(RPAREN);
            dsl_multifit_linear_AST = currentAST.root;
            returnAST = dsl_multifit_linear_AST;
            
        }
        /// <summary>
        /// Seven arguments under the LITERAL__dsl_multifit_wlinear keyword, one more than the rule
        /// above. A six-argument call that would fit that rule fails here at the sixth COMMA match,
        /// because RPAREN follows the sixth argument.
        /// </summary>
        public void dsl_multifit_wlinear( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_multifit_wlinear_AST = null;
            antlr.collections.AST tmp273_AST = null;
            tmp273_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp273_AST);
            match(LITERAL__dsl_multifit_wlinear);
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
            match(COMMA);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A seventh comma followed by an eighth argument makes this match throw.
            match(RPAREN);
            dsl_multifit_wlinear_AST = currentAST.root;
            returnAST = dsl_multifit_wlinear_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_matrix_alloc keyword. keyword(r, c) yields a root
        /// with children r and c in that order; swapping them in the source swaps them in the tree.
        /// </summary>
        public void dsl_matrix_alloc( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_matrix_alloc_AST = null;
            antlr.collections.AST tmp282_AST = null;
            tmp282_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp282_AST);
            match(LITERAL__dsl_matrix_alloc);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // A one-argument call fails here, since LT(1) is RPAREN where a COMMA is required.
            match(COMMA);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_matrix_alloc_AST = currentAST.root;
            returnAST = dsl_matrix_alloc_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_vector_alloc keyword, so the tree is the root with
        /// exactly one child. A second argument makes the RPAREN match fail on the COMMA that
        /// precedes it.
        /// </summary>
        public void dsl_vector_alloc( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_vector_alloc_AST = null;
            antlr.collections.AST tmp283_AST = null;
            tmp283_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp283_AST);
            match(LITERAL__dsl_vector_alloc);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_vector_alloc_AST = currentAST.root;
            returnAST = dsl_vector_alloc_AST;
            
        }
        /// <summary>
        /// Single-argument form for the LITERAL__dsl_vector_free keyword. Its tree has the same
        /// shape as the rule above, one root and one child, and differs only in the root token.
        /// </summary>
        public void dsl_vector_free( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_vector_free_AST = null;
            antlr.collections.AST tmp284_AST = null;
            tmp284_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp284_AST);
            match(LITERAL__dsl_vector_free);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_vector_free_AST = currentAST.root;
            returnAST = dsl_vector_free_AST;
            
        }
        /// <summary>
        /// Single-argument form for the LITERAL__dsl_matrix_free keyword. It builds the same
        /// root-plus-one-child tree, and only the keyword match distinguishes it from the other
        /// one-argument rules.
        /// </summary>
        public void dsl_matrix_free( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_matrix_free_AST = null;
            antlr.collections.AST tmp285_AST = null;
            tmp285_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp285_AST);
            match(LITERAL__dsl_matrix_free);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_matrix_free_AST = currentAST.root;
            returnAST = dsl_matrix_free_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_vector_get keyword. keyword(v, 2) yields the root
        /// with child v followed by the subtree exp builds for 2.
        /// </summary>
        public void dsl_vector_get( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_vector_get_AST = null;
            antlr.collections.AST tmp286_AST = null;
            tmp286_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp286_AST);
            match(LITERAL__dsl_vector_get);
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
            dsl_vector_get_AST = currentAST.root;
            returnAST = dsl_vector_get_AST;
            
        }
        /// <summary>
        /// Three arguments under the LITERAL__dsl_matrix_get keyword, giving the root three
        /// children in source order. A two-argument call fails at the second COMMA match when it
        /// meets RPAREN.
        /// </summary>
        public void dsl_matrix_get( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_matrix_get_AST = null;
            antlr.collections.AST tmp289_AST = null;
            tmp289_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp289_AST);
            match(LITERAL__dsl_matrix_get);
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
            dsl_matrix_get_AST = currentAST.root;
            returnAST = dsl_matrix_get_AST;
            
        }
        /// <summary>
        /// Three arguments under the LITERAL__dsl_vector_set keyword, the same arity as the rule
        /// above. Its trees therefore have the same shape, and only the root token type separates
        /// them.
        /// </summary>
        public void dsl_vector_set( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_vector_set_AST = null;
            antlr.collections.AST tmp292_AST = null;
            tmp292_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp292_AST);
            match(LITERAL__dsl_vector_set);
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
            dsl_vector_set_AST = currentAST.root;
            returnAST = dsl_vector_set_AST;
            
        }
        /// <summary>
        /// Four arguments under the LITERAL__dsl_matrix_set keyword. keyword(m, i, j, x) yields a
        /// root with children m, i, j and x; a fifth argument fails at the RPAREN match.
        /// </summary>
        public void dsl_matrix_set( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_matrix_set_AST = null;
            antlr.collections.AST tmp295_AST = null;
            tmp295_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp295_AST);
            match(LITERAL__dsl_matrix_set);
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
            dsl_matrix_set_AST = currentAST.root;
            returnAST = dsl_matrix_set_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_rng_set keyword. The root gets two children in
        /// order, and the single comma between them is consumed without a node.
        /// </summary>
        public void dsl_rng_set( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_set_AST = null;
            antlr.collections.AST tmp297_AST = null;
            tmp297_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp297_AST);
            match(LITERAL__dsl_rng_set);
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
            dsl_rng_set_AST = currentAST.root;
            returnAST = dsl_rng_set_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_get keyword. Until the closing match, returnAST
        /// holds that argument's tree; the final assignment replaces it with the keyword root.
        /// </summary>
        public void dsl_rng_get( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_get_AST = null;
            antlr.collections.AST tmp298_AST = null;
            tmp298_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp298_AST);
            match(LITERAL__dsl_rng_get);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_get_AST = currentAST.root;
            returnAST = dsl_rng_get_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_uniform keyword. The result is a root with one
        /// child, and it is built only outside guessing.
        /// </summary>
        public void dsl_rng_uniform( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_uniform_AST = null;
            antlr.collections.AST tmp299_AST = null;
            tmp299_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp299_AST);
            match(LITERAL__dsl_rng_uniform);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_uniform_AST = currentAST.root;
            returnAST = dsl_rng_uniform_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_uniform_pos keyword. It has the same one-child
        /// shape as the rule above but its own root token.
        /// </summary>
        public void dsl_rng_uniform_pos( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_uniform_pos_AST = null;
            antlr.collections.AST tmp300_AST = null;
            tmp300_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp300_AST);
            match(LITERAL__dsl_rng_uniform_pos);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_uniform_pos_AST = currentAST.root;
            returnAST = dsl_rng_uniform_pos_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_rng_uniform_int keyword. keyword(g, 10) yields the
        /// root with child g followed by the subtree for 10; writing it with one argument fails at
        /// the COMMA match.
        /// </summary>
        public void dsl_rng_uniform_int( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_uniform_int_AST = null;
            antlr.collections.AST tmp301_AST = null;
            tmp301_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp301_AST);
            match(LITERAL__dsl_rng_uniform_int);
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
            dsl_rng_uniform_int_AST = currentAST.root;
            returnAST = dsl_rng_uniform_int_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_name keyword; the tree is the root and a single
        /// child.
        /// </summary>
        public void dsl_rng_name( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_name_AST = null;
            antlr.collections.AST tmp302_AST = null;
            tmp302_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp302_AST);
            match(LITERAL__dsl_rng_name);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_name_AST = currentAST.root;
            returnAST = dsl_rng_name_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_max keyword. A trailing comma after the argument
        /// makes the RPAREN match throw.
        /// </summary>
        public void dsl_rng_max( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_max_AST = null;
            antlr.collections.AST tmp303_AST = null;
            tmp303_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp303_AST);
            match(LITERAL__dsl_rng_max);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_max_AST = currentAST.root;
            returnAST = dsl_rng_max_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_min keyword, matched and built exactly as in the
        /// rule above apart from the keyword.
        /// </summary>
        public void dsl_rng_min( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_min_AST = null;
            antlr.collections.AST tmp304_AST = null;
            tmp304_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp304_AST);
            match(LITERAL__dsl_rng_min);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_min_AST = currentAST.root;
            returnAST = dsl_rng_min_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_state keyword; the single child is attached only
        /// when inputState.guessing is zero.
        /// </summary>
        public void dsl_rng_state( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_state_AST = null;
            antlr.collections.AST tmp305_AST = null;
            tmp305_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp305_AST);
            match(LITERAL__dsl_rng_state);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_state_AST = currentAST.root;
            returnAST = dsl_rng_state_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_size keyword, producing a root with one child.
        /// </summary>
        public void dsl_rng_size( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_size_AST = null;
            antlr.collections.AST tmp306_AST = null;
            tmp306_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp306_AST);
            match(LITERAL__dsl_rng_size);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_size_AST = currentAST.root;
            returnAST = dsl_rng_size_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_rng_memcpy keyword. The first argument becomes the
        /// first child and the second the second child, so the source order is kept in the tree.
        /// </summary>
        public void dsl_rng_memcpy( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_memcpy_AST = null;
            antlr.collections.AST tmp307_AST = null;
            tmp307_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp307_AST);
            match(LITERAL__dsl_rng_memcpy);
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
            dsl_rng_memcpy_AST = currentAST.root;
            returnAST = dsl_rng_memcpy_AST;
            
        }
        /// <summary>
        /// No arguments under the LITERAL__dsl_rng_types_setup keyword. The result is the keyword
        /// node alone, with no children.
        /// </summary>
        public void dsl_rng_types_setup( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_types_setup_AST = null;
            antlr.collections.AST tmp309_AST = null;
            tmp309_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp309_AST);
            match(LITERAL__dsl_rng_types_setup);
            match(LPAREN);
            // The parentheses must be adjacent; for keyword(x), LT(1) here is the first token of x
            // rather than RPAREN, so the match throws.
            match(RPAREN);
            dsl_rng_types_setup_AST = currentAST.root;
            // returnAST still holds the null it was given on entry, because no exp call ran; this
            // assignment replaces it with the childless root.
            returnAST = dsl_rng_types_setup_AST;
            
        }
        /// <summary>
        /// No arguments under the LITERAL__dsl_rng_env_setup keyword. As with the rule above, no
        /// guessing check is needed, since no child is ever attached.
        /// </summary>
        public void dsl_rng_env_setup( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_env_setup_AST = null;
            antlr.collections.AST tmp312_AST = null;
            tmp312_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp312_AST);
            match(LITERAL__dsl_rng_env_setup);
            match(LPAREN);
            // Only an empty pair of parentheses passes this match.
            match(RPAREN);
            dsl_rng_env_setup_AST = currentAST.root;
            returnAST = dsl_rng_env_setup_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_clone keyword; the tree is the root with that
        /// argument's subtree as its only child.
        /// </summary>
        public void dsl_rng_clone( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_clone_AST = null;
            antlr.collections.AST tmp315_AST = null;
            tmp315_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp315_AST);
            match(LITERAL__dsl_rng_clone);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_clone_AST = currentAST.root;
            returnAST = dsl_rng_clone_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_rng_print_state keyword, with the same one-child
        /// shape as the other single-argument rules.
        /// </summary>
        public void dsl_rng_print_state( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_print_state_AST = null;
            antlr.collections.AST tmp316_AST = null;
            tmp316_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp316_AST);
            match(LITERAL__dsl_rng_print_state);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_print_state_AST = currentAST.root;
            returnAST = dsl_rng_print_state_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_combination_alloc keyword. keyword(n, k) yields a
        /// root with children n and k in that order.
        /// </summary>
        public void dsl_combination_alloc( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_alloc_AST = null;
            antlr.collections.AST tmp321_AST = null;
            tmp321_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp321_AST);
            match(LITERAL__dsl_combination_alloc);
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
            dsl_combination_alloc_AST = currentAST.root;
            returnAST = dsl_combination_alloc_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_combination_calloc keyword. It has the same arity
        /// and tree shape as the rule above, so only the root token tells the two apart.
        /// </summary>
        public void dsl_combination_calloc( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_calloc_AST = null;
            antlr.collections.AST tmp324_AST = null;
            tmp324_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp324_AST);
            match(LITERAL__dsl_combination_calloc);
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
            dsl_combination_calloc_AST = currentAST.root;
            returnAST = dsl_combination_calloc_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_init_first keyword; the tree is the root
        /// with one child.
        /// </summary>
        public void dsl_combination_init_first( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_init_first_AST = null;
            antlr.collections.AST tmp327_AST = null;
            tmp327_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp327_AST);
            match(LITERAL__dsl_combination_init_first);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_init_first_AST = currentAST.root;
            returnAST = dsl_combination_init_first_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_init_last keyword. It is recognized
        /// exactly as the rule above, with a different keyword match.
        /// </summary>
        public void dsl_combination_init_last( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_init_last_AST = null;
            antlr.collections.AST tmp328_AST = null;
            tmp328_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp328_AST);
            match(LITERAL__dsl_combination_init_last);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_init_last_AST = currentAST.root;
            returnAST = dsl_combination_init_last_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_free keyword, producing a root and a
        /// single child.
        /// </summary>
        public void dsl_combination_free( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_free_AST = null;
            antlr.collections.AST tmp329_AST = null;
            tmp329_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp329_AST);
            match(LITERAL__dsl_combination_free);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_free_AST = currentAST.root;
            returnAST = dsl_combination_free_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_combination_memcpy keyword. The first argument's
        /// tree becomes the first child and the second's the second.
        /// </summary>
        public void dsl_combination_memcpy( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_memcpy_AST = null;
            antlr.collections.AST tmp330_AST = null;
            tmp330_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp330_AST);
            match(LITERAL__dsl_combination_memcpy);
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
            dsl_combination_memcpy_AST = currentAST.root;
            returnAST = dsl_combination_memcpy_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_combination_get keyword. keyword(c, 0) yields the
        /// root with child c followed by the subtree for 0.
        /// </summary>
        public void dsl_combination_get( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_get_AST = null;
            antlr.collections.AST tmp333_AST = null;
            tmp333_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp333_AST);
            match(LITERAL__dsl_combination_get);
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
            dsl_combination_get_AST = currentAST.root;
            returnAST = dsl_combination_get_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_n keyword; a call with two arguments
        /// fails at the RPAREN match.
        /// </summary>
        public void dsl_combination_n( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_n_AST = null;
            antlr.collections.AST tmp334_AST = null;
            tmp334_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp334_AST);
            match(LITERAL__dsl_combination_n);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_n_AST = currentAST.root;
            returnAST = dsl_combination_n_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_k keyword, producing a root with one
        /// child.
        /// </summary>
        public void dsl_combination_k( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_k_AST = null;
            antlr.collections.AST tmp335_AST = null;
            tmp335_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp335_AST);
            match(LITERAL__dsl_combination_k);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_k_AST = currentAST.root;
            returnAST = dsl_combination_k_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_data keyword; the single child is added
        /// only outside guessing.
        /// </summary>
        public void dsl_combination_data( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_data_AST = null;
            antlr.collections.AST tmp336_AST = null;
            tmp336_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp336_AST);
            match(LITERAL__dsl_combination_data);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_data_AST = currentAST.root;
            returnAST = dsl_combination_data_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_valid keyword, producing the same
        /// one-child tree as its neighbours.
        /// </summary>
        public void dsl_combination_valid( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_valid_AST = null;
            antlr.collections.AST tmp337_AST = null;
            tmp337_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp337_AST);
            match(LITERAL__dsl_combination_valid);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_valid_AST = currentAST.root;
            returnAST = dsl_combination_valid_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_next keyword, producing a root with that
        /// argument as its only child.
        /// </summary>
        public void dsl_combination_next( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_next_AST = null;
            antlr.collections.AST tmp338_AST = null;
            tmp338_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp338_AST);
            match(LITERAL__dsl_combination_next);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_next_AST = currentAST.root;
            returnAST = dsl_combination_next_AST;
            
        }
        /// <summary>
        /// One argument under the LITERAL__dsl_combination_prev keyword. Its trees match those of
        /// the rule above in shape and differ only in the root token.
        /// </summary>
        public void dsl_combination_prev( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_prev_AST = null;
            antlr.collections.AST tmp339_AST = null;
            tmp339_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp339_AST);
            match(LITERAL__dsl_combination_prev);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing) {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_combination_prev_AST = currentAST.root;
            returnAST = dsl_combination_prev_AST;
            
        }
        /// <summary>
        /// Two arguments under the LITERAL__dsl_combination_fwrite keyword. keyword(s, c) yields a
        /// root with children s and c; a single-argument call fails at the COMMA match because
        /// RPAREN follows the first argument.
        /// </summary>
        public void dsl_combination_fwrite( ) //throws RecognitionException, TokenStreamException
        {
        
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_combination_fwrite_AST = null;
            antlr.collections.AST tmp340_AST = null;
            tmp340_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp340_AST);
            match(LITERAL__dsl_combination_fwrite);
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
            // The second argument must be the last; a further comma makes this match throw before
            // any tree is returned.
            match(RPAREN);
            dsl_combination_fwrite_AST = currentAST.root;
            returnAST = dsl_combination_fwrite_AST;
            
        }
    }
}
