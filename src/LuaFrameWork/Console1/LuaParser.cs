/*
 * Recognizes call forms of keyword-named built-ins that take a fixed number of arguments, and
 * turns each call into an abstract syntax tree. The root of the tree is the keyword token and its
 * children are the argument expressions in source order. Each rule takes its root node from the
 * current lookahead token. It then consumes the keyword, an opening parenthesis, a fixed number of
 * comma-separated expressions parsed by exp, and a closing parenthesis, and publishes the tree
 * through the shared returnAST field. Parentheses and commas are checked with match but never
 * appear in the tree. While inputState.guessing is nonzero, tokens are still matched but argument
 * subtrees are not attached.
 */
namespace Console1
{
    public partial class LuaParser : antlr.LLkParser
    {
        /// <summary>
        /// Parses the ten-argument form: ten exp calls separated by nine commas, giving a keyword
        /// root with ten children. For tokens keyword ( a , b , c , d , e , f , g , h , i , j ),
        /// the children are a through j, left to right. A closing parenthesis after only nine
        /// arguments makes the following match(COMMA) throw.
        /// </summary>
        public void dsl_fit_wmul() // throws RecognitionException, TokenStreamException
        {
            // Cleared at entry. Between here and the end of the method, each exp call reuses this
            // field for its own result. Only the final assignment leaves this rule's tree in it.
            returnAST = null;
            antlr.ASTPair currentAST_11;
            // A fresh local pair for each invocation holds the root and child chain of this rule
            // alone, so nested rule calls made through exp cannot touch it.
            currentAST_11 = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_wmul_AST = null;
            antlr.collections.AST tmp728_AST = null;
            // The node is created from LT(1), the keyword token, before match consumes it. After
            // the match, LT(1) would be the opening parenthesis instead.
            tmp728_AST = astFactory.create(LT(1));
            // Making the keyword node the root first means each later addASTChild hangs an
            // argument below it rather than beside it.
            astFactory.makeASTRoot(ref currentAST_11, tmp728_AST);
            // match throws a RecognitionException when the next token is not this keyword type.
            // Otherwise it advances the input by one token.
            match(LITERAL__dsl_fit_wmul);
            match(LPAREN);
            // exp parses one full argument expression and leaves its tree in returnAST, where the
            // following block picks it up.
            exp();
            // A nonzero guessing level means the parser is only testing whether the input fits.
            // The subtree is then ignored and only token consumption matters.
            if (0 == inputState.guessing)
            {
                // This must run before the next exp call replaces returnAST, or the argument would
                // be lost. Attaching in call order keeps child order equal to argument order.
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(COMMA);
            // Last of the ten arguments. An eleventh argument is rejected by the following
            // match(RPAREN), because a comma is found where a closing parenthesis is required.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_11, returnAST);
            }
            match(RPAREN);
            // By now the root has all attached arguments linked beneath it, so reading root yields
            // the whole call tree.
            dsl_fit_wmul_AST = currentAST_11.root;
            // The method returns void, so the calling rule receives the tree only through this
            // shared field.
            returnAST = dsl_fit_wmul_AST;
        }

        /// <summary>
        /// Parses the five-argument form: a keyword root with five children, separated by four
        /// commas in the input. For keyword ( x , y , z , u , v ), the children are x, y, z, u, v
        /// in that order.
        /// </summary>
        public void dsl_fit_mul_est() // throws RecognitionException, TokenStreamException
        {
            returnAST = null;
            antlr.ASTPair currentAST_13;
            currentAST_13 = new antlr.ASTPair();
            antlr.collections.AST dsl_fit_mul_est_AST = null;
            antlr.collections.AST tmp763_AST = null;
            // The root is built from the keyword token while it is still the lookahead, the same
            // ordering as in the other rules.
            tmp763_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST_13, tmp763_AST);
            match(LITERAL__dsl_fit_mul_est);
            match(LPAREN);
            // First of five arguments. As in each rule here, the exp result is attached before the
            // next exp call overwrites returnAST.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_13, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_13, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_13, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_13, returnAST);
            }
            match(COMMA);
            // Fifth argument. Its subtree becomes the last child, and the next expected token is
            // the closing parenthesis.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_13, returnAST);
            }
            // Ends the form. A sixth argument would leave a comma here, so match throws instead of
            // accepting extra arguments.
            match(RPAREN);
            dsl_fit_mul_est_AST = currentAST_13.root;
            returnAST = dsl_fit_mul_est_AST;
        }

        /// <summary>
        /// Parses the six-argument form. The resulting tree has the keyword node as root and six
        /// argument subtrees, attached in the order they appear between the parentheses.
        /// </summary>
        public void dsl_multifit_linear() // throws RecognitionException, TokenStreamException
        {

            // Reset before any token is consumed. Each of the six exp calls then overwrites the
            // field in turn until the last line stores the finished tree.
            returnAST = null;
            antlr.ASTPair currentAST_15;
            currentAST_15 = new antlr.ASTPair();
            antlr.collections.AST dsl_multifit_linear_AST = null;
            antlr.collections.AST tmp791_AST = null;
            // The keyword token becomes the root node before it is consumed.
            tmp791_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST_15, tmp791_AST);
            match(LITERAL__dsl_multifit_linear);
            match(LPAREN);
            // Argument parsing starts only after the opening parenthesis is matched, so a keyword
            // used without parentheses fails at match(LPAREN).
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(COMMA);
            // Sixth and final argument. Exactly six are required; five arguments followed by )
            // fail at the preceding match(COMMA).
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_15, returnAST);
            }
            match(RPAREN);
            dsl_multifit_linear_AST = currentAST_15.root;
            returnAST = dsl_multifit_linear_AST;

        }

		/// <summary>
		/// Parses the seven-argument form, a keyword root with seven children. For keyword ( p1 ,
		/// p2 , p3 , p4 , p5 , p6 , p7 ), the children read p1 to p7 from first to last.
		/// </summary>
		public void dsl_multifit_wlinear() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_17;
			currentAST_17 = new antlr.ASTPair();
			antlr.collections.AST dsl_multifit_wlinear_AST = null;
			antlr.collections.AST tmp831_AST = null;
			// The node for the keyword is taken from the lookahead before the keyword is matched,
			// so that it wraps the keyword rather than the parenthesis.
			tmp831_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_17, tmp831_AST);
			match(LITERAL__dsl_multifit_wlinear);
			match(LPAREN);
			// First argument of seven. The guessing guard below means a speculative pass still
			// consumes the whole argument but keeps no subtree.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(COMMA);
			// Seventh argument. It becomes the last child, and after it only a closing parenthesis
			// is accepted.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_17, returnAST);
			}
			match(RPAREN);
			dsl_multifit_wlinear_AST = currentAST_17.root;
			// The tree for this call is left in returnAST for the rule that invoked this one.
			returnAST = dsl_multifit_wlinear_AST;			
		}

		/// <summary>
		/// Parses the two-argument form: keyword, two comma-separated expressions and a closing
		/// parenthesis. The tree is the keyword root with two children. For keyword ( r , c ), the
		/// first child is r and the second is c.
		/// </summary>
		public void dsl_matrix_alloc() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_19;
			currentAST_19 = new antlr.ASTPair();
			antlr.collections.AST dsl_matrix_alloc_AST = null;
			antlr.collections.AST tmp871_AST = null;
			tmp871_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_19, tmp871_AST);
			match(LITERAL__dsl_matrix_alloc);
			match(LPAREN);
			// First argument. Its tree is attached only on a non-speculative parse.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_19, returnAST);
			}
			match(COMMA);
			// Second argument. A third argument would fail at match(RPAREN) below, since a comma
			// would be found there.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_19, returnAST);
			}
			match(RPAREN);
			dsl_matrix_alloc_AST = currentAST_19.root;
			returnAST = dsl_matrix_alloc_AST;	
		}
	
		/// <summary>
		/// Parses the one-argument form: a keyword root with a single child. The input must be
		/// exactly keyword, (, one expression, ).
		/// </summary>
		public void dsl_vector_alloc() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_21;
			currentAST_21 = new antlr.ASTPair();
			antlr.collections.AST dsl_vector_alloc_AST = null;
			antlr.collections.AST tmp905_AST = null;
			// The root comes from the lookahead keyword token before it is consumed.
			tmp905_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_21, tmp905_AST);
			match(LITERAL__dsl_vector_alloc);
			match(LPAREN);
			// The single argument. Both an empty argument list and a second argument fail: the
			// first in exp, the second at match(RPAREN).
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_21, returnAST);
			}
			match(RPAREN);
			dsl_vector_alloc_AST = currentAST_21.root;
			returnAST = dsl_vector_alloc_AST;
		}
	
		/// <summary>
		/// Parses the one-argument form and returns a keyword root with exactly one child, the
		/// expression between the parentheses.
		/// </summary>
		public void dsl_vector_free() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_23;
			currentAST_23 = new antlr.ASTPair();
			antlr.collections.AST dsl_vector_free_AST = null;
			antlr.collections.AST tmp932_AST = null;
			tmp932_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_23, tmp932_AST);
			match(LITERAL__dsl_vector_free);
			match(LPAREN);
			// The only argument. Its tree becomes the sole child, unless the parser is guessing.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_23, returnAST);
			}
			match(RPAREN);
			dsl_vector_free_AST = currentAST_23.root;
			returnAST = dsl_vector_free_AST;
		}

		/// <summary>
		/// Parses the one-argument form, producing a keyword root over one expression subtree.
		/// </summary>
		public void dsl_matrix_free() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_25;
			currentAST_25 = new antlr.ASTPair();
			antlr.collections.AST dsl_matrix_free_AST = null;
			antlr.collections.AST tmp959_AST = null;
			tmp959_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_25, tmp959_AST);
			match(LITERAL__dsl_matrix_free);
			match(LPAREN);
			// Parses the sole argument. It is attached before the closing parenthesis is checked,
			// so the child list is already complete when match(RPAREN) runs.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_25, returnAST);
			}
			match(RPAREN);
			dsl_matrix_free_AST = currentAST_25.root;
			returnAST = dsl_matrix_free_AST;
		}
	
		/// <summary>
		/// Parses the two-argument form. The first argument becomes child one and the second
		/// becomes child two under the keyword root, so positional meaning is carried only by child
		/// order.
		/// </summary>
		public void dsl_vector_get() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_27;
			currentAST_27 = new antlr.ASTPair();
			antlr.collections.AST dsl_vector_get_AST = null;
			antlr.collections.AST tmp986_AST = null;
			tmp986_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_27, tmp986_AST);
			match(LITERAL__dsl_vector_get);
			match(LPAREN);
			// Parses the first argument. Child order in the tree follows this call order.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_27, returnAST);
			}
			match(COMMA);
			// Parses the second argument, which is attached as the second child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_27, returnAST);
			}
			match(RPAREN);
			dsl_vector_get_AST = currentAST_27.root;
			returnAST = dsl_vector_get_AST;
		}
	
		/// <summary>
		/// Parses the three-argument form: a keyword root with three children in source order. For
		/// keyword ( m , i , j ), the children are m, i, j.
		/// </summary>
		public void dsl_matrix_get() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_29;
			currentAST_29 = new antlr.ASTPair();
			antlr.collections.AST dsl_matrix_get_AST = null;
			antlr.collections.AST tmp1021_AST = null;
			tmp1021_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_29, tmp1021_AST);
			match(LITERAL__dsl_matrix_get);
			match(LPAREN);
			// First of three argument subtrees.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_29, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_29, returnAST);
			}
			match(COMMA);
			// Third argument. Its subtree ends the child list before the closing parenthesis is
			// required.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_29, returnAST);
			}
			match(RPAREN);
			dsl_matrix_get_AST = currentAST_29.root;
			returnAST = dsl_matrix_get_AST;
		}

        /// <summary>
        /// Parses the three-argument form, giving a keyword root with three argument subtrees in
        /// the order written.
        /// </summary>
        public void dsl_vector_set() // throws RecognitionException, TokenStreamException
        {

            returnAST = null;
            antlr.ASTPair currentAST_31;
            currentAST_31 = new antlr.ASTPair();
            antlr.collections.AST dsl_vector_set_AST = null;
            antlr.collections.AST tmp1060_AST = null;
            tmp1060_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST_31, tmp1060_AST);
            match(LITERAL__dsl_vector_set);
            match(LPAREN);
            // The first argument is attached immediately, because the next exp call replaces
            // returnAST.
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_31, returnAST);
            }
            match(COMMA);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_31, returnAST);
            }
            match(COMMA);
            // Third and last argument. A fourth would trip match(RPAREN).
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST_31, returnAST);
            }
            match(RPAREN);
            dsl_vector_set_AST = currentAST_31.root;
            returnAST = dsl_vector_set_AST;
        }

        /// <summary>
        /// Parses the four-argument form, giving four children under the keyword root. For keyword
        /// ( m , i , j , x ), the children are m, i, j, x.
        /// </summary>
        public void dsl_matrix_set() // throws RecognitionException, TokenStreamException
        {
			
			returnAST = null;
			antlr.ASTPair currentAST_35;
			currentAST_35 = new antlr.ASTPair();
			antlr.collections.AST dsl_matrix_set_AST = null;
			antlr.collections.AST tmp1102_AST = null;
			tmp1102_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_35, tmp1102_AST);
			match(LITERAL__dsl_matrix_set);
			match(LPAREN);
			// First of four arguments. On a speculative pass the four exp calls still run, so the
			// input is consumed identically.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_35, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_35, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_35, returnAST);
			}
			match(COMMA);
			// Fourth argument, the last child. Three arguments followed by ) fail at the preceding
			// match(COMMA).
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_35, returnAST);
			}
			match(RPAREN);
			dsl_matrix_set_AST = currentAST_35.root;
			returnAST = dsl_matrix_set_AST;
		}

		/// <summary>
		/// Parses the two-argument form, a keyword root with two children.
		/// </summary>
		public void dsl_rng_set() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_39;
			currentAST_39 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_set_AST = null;
			antlr.collections.AST tmp1148_AST = null;
			tmp1148_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_39, tmp1148_AST);
			match(LITERAL__dsl_rng_set);
			match(LPAREN);
			// Parses the first of the two arguments.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_39, returnAST);
			}
			match(COMMA);
			// Parses the second argument, which is attached as the second and last child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_39, returnAST);
			}
			match(RPAREN);
			dsl_rng_set_AST = currentAST_39.root;
			returnAST = dsl_rng_set_AST;
		}

		/// <summary>
		/// Parses the one-argument form, a keyword root with a single child.
		/// </summary>
		public void dsl_rng_get() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_69;
			currentAST_69 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_get_AST = null;
			antlr.collections.AST tmp1189_AST = null;
			tmp1189_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_69, tmp1189_AST);
			match(LITERAL__dsl_rng_get);
			match(LPAREN);
			// The sole argument. Its tree is the root's only child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_69, returnAST);
			}
			match(RPAREN);
			dsl_rng_get_AST = currentAST_69.root;
			returnAST = dsl_rng_get_AST;
		}

		/// <summary>
		/// Parses the one-argument form. The tree has the keyword node as root and the argument
		/// expression as its single child.
		/// </summary>
		public void dsl_rng_uniform() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_71;
			currentAST_71 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_uniform_AST = null;
			antlr.collections.AST tmp1216_AST = null;
			tmp1216_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_71, tmp1216_AST);
			match(LITERAL__dsl_rng_uniform);
			match(LPAREN);
			// The sole argument, attached only when not guessing.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_71, returnAST);
			}
			match(RPAREN);
			dsl_rng_uniform_AST = currentAST_71.root;
			returnAST = dsl_rng_uniform_AST;
		}

		/// <summary>
		/// Parses the one-argument form, producing a keyword root and one argument child.
		/// </summary>
		public void dsl_rng_uniform_pos() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_73;
			currentAST_73 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_uniform_pos_AST = null;
			antlr.collections.AST tmp1243_AST = null;
			tmp1243_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_73, tmp1243_AST);
			match(LITERAL__dsl_rng_uniform_pos);
			match(LPAREN);
			// The sole argument. Its subtree is attached before the closing parenthesis is
			// matched.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_73, returnAST);
			}
			match(RPAREN);
			dsl_rng_uniform_pos_AST = currentAST_73.root;
			returnAST = dsl_rng_uniform_pos_AST;
		}

		/// <summary>
		/// Parses the two-argument form, with the two argument subtrees attached in order under the
		/// keyword root.
		/// </summary>
		public void dsl_rng_uniform_int() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_75;
			currentAST_75 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_uniform_int_AST = null;
			antlr.collections.AST tmp1271_AST = null;
			tmp1271_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_75, tmp1271_AST);
			match(LITERAL__dsl_rng_uniform_int);
			match(LPAREN);
			// First argument. It is the first child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_75, returnAST);
			}
			match(COMMA);
			// Second argument. It is the second child, after which ) is required.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_75, returnAST);
			}
			match(RPAREN);
			dsl_rng_uniform_int_AST = currentAST_75.root;
			returnAST = dsl_rng_uniform_int_AST;
		}

		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_rng_name() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_77;
			currentAST_77 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_name_AST = null;
			antlr.collections.AST tmp1306_AST = null;
			tmp1306_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_77, tmp1306_AST);
			match(LITERAL__dsl_rng_name);
			match(LPAREN);
			// The sole argument. A missing expression makes exp fail before any child is attached.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_77, returnAST);
			}
			match(RPAREN);
			dsl_rng_name_AST = currentAST_77.root;
			returnAST = dsl_rng_name_AST;
		}

		/// <summary>
		/// Parses the one-argument form, a keyword root over one expression.
		/// </summary>
		public void dsl_rng_max() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_79;
			currentAST_79 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_max_AST = null;
			antlr.collections.AST tmp1329_AST = null;
			tmp1329_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_79, tmp1329_AST);
			match(LITERAL__dsl_rng_max);
			match(LPAREN);
			// Parses the only argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_79, returnAST);
			}
			match(RPAREN);
			dsl_rng_max_AST = currentAST_79.root;
			returnAST = dsl_rng_max_AST;
		}

		/// <summary>
		/// Parses the one-argument form, producing a keyword root with a single argument child.
		/// </summary>
		public void dsl_rng_min() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_81;
			currentAST_81 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_min_AST = null;
			antlr.collections.AST tmp1352_AST = null;
			tmp1352_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_81, tmp1352_AST);
			match(LITERAL__dsl_rng_min);
			match(LPAREN);
			// Parses the only argument, which becomes the sole child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_81, returnAST);
			}
			match(RPAREN);
			dsl_rng_min_AST = currentAST_81.root;
			returnAST = dsl_rng_min_AST;
		}

		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_rng_state() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_83;
			currentAST_83 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_state_AST = null;
			antlr.collections.AST tmp1375_AST = null;
			tmp1375_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_83, tmp1375_AST);
			match(LITERAL__dsl_rng_state);
			match(LPAREN);
			// The sole argument, added as the only child on a real parse.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_83, returnAST);
			}
			match(RPAREN);
			dsl_rng_state_AST = currentAST_83.root;
			returnAST = dsl_rng_state_AST;
		}
	
		/// <summary>
		/// Parses the one-argument form. The result is the keyword node with the argument
		/// expression beneath it.
		/// </summary>
		public void dsl_rng_size() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_85;
			currentAST_85 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_size_AST = null;
			antlr.collections.AST tmp1398_AST = null;
			tmp1398_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_85, tmp1398_AST);
			match(LITERAL__dsl_rng_size);
			match(LPAREN);
			// Parses the only argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_85, returnAST);
			}
			match(RPAREN);
			dsl_rng_size_AST = currentAST_85.root;
			returnAST = dsl_rng_size_AST;
		}
	
		/// <summary>
		/// Parses the two-argument form. The two expressions are kept in written order as first and
		/// second child, since the tree records position only by order.
		/// </summary>
		public void dsl_rng_memcpy() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_87;
			currentAST_87 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_memcpy_AST = null;
			antlr.collections.AST tmp1422_AST = null;
			tmp1422_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_87, tmp1422_AST);
			match(LITERAL__dsl_rng_memcpy);
			match(LPAREN);
			// First argument, attached as child one.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_87, returnAST);
			}
			match(COMMA);
			// Second argument, attached as child two.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_87, returnAST);
			}
			match(RPAREN);
			dsl_rng_memcpy_AST = currentAST_87.root;
			returnAST = dsl_rng_memcpy_AST;

		}
	
		/// <summary>
		/// Parses the zero-argument form: the keyword followed directly by an empty pair of
		/// parentheses. The tree is a lone root node with no children, and no exp call occurs.
		/// </summary>
		public void dsl_rng_types_setup() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_89;
			currentAST_89 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_types_setup_AST = null;
			antlr.collections.AST tmp1448_AST = null;
			// The root is still created from the keyword token, so an empty call yields a one-node
			// tree rather than null.
			tmp1448_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_89, tmp1448_AST);
			match(LITERAL__dsl_rng_types_setup);
			match(LPAREN);
			// An argument inside the parentheses is rejected here, because any token other than )
			// fails this match.
			match(RPAREN);
			dsl_rng_types_setup_AST = currentAST_89.root;
			// A childless keyword node is published. Callers distinguish this form from others
			// only by the root token type.
			returnAST = dsl_rng_types_setup_AST;

		}
	
		/// <summary>
		/// Parses the zero-argument form: keyword ( ). The tree is the keyword node alone.
		/// </summary>
		public void dsl_rng_env_setup() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_91;
			currentAST_91 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_env_setup_AST = null;
			antlr.collections.AST tmp1468_AST = null;
			tmp1468_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_91, tmp1468_AST);
			match(LITERAL__dsl_rng_env_setup);
			match(LPAREN);
			// Requires the parentheses to be empty. keyword ( x ) throws here.
			match(RPAREN);
			dsl_rng_env_setup_AST = currentAST_91.root;
			returnAST = dsl_rng_env_setup_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_rng_clone() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_93;
			currentAST_93 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_clone_AST = null;
			antlr.collections.AST tmp1488_AST = null;
			tmp1488_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_93, tmp1488_AST);
			match(LITERAL__dsl_rng_clone);
			match(LPAREN);
			// Parses the sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_93, returnAST);
			}
			match(RPAREN);
			dsl_rng_clone_AST = currentAST_93.root;
			returnAST = dsl_rng_clone_AST;
		}
	
		/// <summary>
		/// Parses the one-argument form, giving the keyword root and its single argument subtree.
		/// </summary>
		public void dsl_rng_print_state() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_95;
			currentAST_95 = new antlr.ASTPair();
			antlr.collections.AST dsl_rng_print_state_AST = null;
			antlr.collections.AST tmp1512_AST = null;
			tmp1512_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_95, tmp1512_AST);
			match(LITERAL__dsl_rng_print_state);
			match(LPAREN);
			// Parses the only argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_95, returnAST);
			}
			match(RPAREN);
			dsl_rng_print_state_AST = currentAST_95.root;
			returnAST = dsl_rng_print_state_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, with a keyword root and two children. For keyword ( n , k
		/// ), the children are n then k.
		/// </summary>
		public void dsl_combination_alloc() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_97;
			currentAST_97 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_alloc_AST = null;
			antlr.collections.AST tmp1536_AST = null;
			tmp1536_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_97, tmp1536_AST);
			match(LITERAL__dsl_combination_alloc);
			match(LPAREN);
			// First argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_97, returnAST);
			}
			match(COMMA);
			// Second argument. After it only a closing parenthesis is accepted.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_97, returnAST);
			}
			match(RPAREN);
			dsl_combination_alloc_AST = currentAST_97.root;
			returnAST = dsl_combination_alloc_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, with two children under the keyword root in source order.
		/// </summary>
		public void dsl_combination_calloc() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_99;
			currentAST_99 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_calloc_AST = null;
			antlr.collections.AST tmp1559_AST = null;
			tmp1559_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_99, tmp1559_AST);
			match(LITERAL__dsl_combination_calloc);
			match(LPAREN);
			// First argument, attached before the second exp call overwrites returnAST.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_99, returnAST);
			}
			match(COMMA);
			// Second and last argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_99, returnAST);
			}
			match(RPAREN);
			dsl_combination_calloc_AST = currentAST_99.root;
			returnAST = dsl_combination_calloc_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_init_first() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_101;
			currentAST_101 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_init_first_AST = null;
			antlr.collections.AST tmp1582_AST = null;
			tmp1582_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_101, tmp1582_AST);
			match(LITERAL__dsl_combination_init_first);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_101, returnAST);
			}
			match(RPAREN);
			dsl_combination_init_first_AST = currentAST_101.root;
			returnAST = dsl_combination_init_first_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_init_last() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_103;
			currentAST_103 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_init_last_AST = null;
			antlr.collections.AST tmp1602_AST = null;
			tmp1602_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_103, tmp1602_AST);
			match(LITERAL__dsl_combination_init_last);
			match(LPAREN);
			// The sole argument. Its tree is attached only on a non-speculative parse.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_103, returnAST);
			}
			match(RPAREN);
			dsl_combination_init_last_AST = currentAST_103.root;
			returnAST = dsl_combination_init_last_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, producing a keyword root over one expression.
		/// </summary>
		public void dsl_combination_free() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_105;
			currentAST_105 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_free_AST = null;
			antlr.collections.AST tmp1629_AST = null;
			tmp1629_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_105, tmp1629_AST);
			match(LITERAL__dsl_combination_free);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_105, returnAST);
			}
			match(RPAREN);
			dsl_combination_free_AST = currentAST_105.root;
			returnAST = dsl_combination_free_AST;
		}

		/// <summary>
		/// Parses the two-argument form. The order of the two children matches their written order.
		/// </summary>
		public void dsl_combination_memcpy() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_107;
			currentAST_107 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_memcpy_AST = null;
			antlr.collections.AST tmp1654_AST = null;
			tmp1654_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_107, tmp1654_AST);
			match(LITERAL__dsl_combination_memcpy);
			match(LPAREN);
			// First argument, the first child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_107, returnAST);
			}
			match(COMMA);
			// Second argument, the second child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_107, returnAST);
			}
			match(RPAREN);
			dsl_combination_memcpy_AST = currentAST_107.root;
			returnAST = dsl_combination_memcpy_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, a keyword root with two children.
		/// </summary>
		public void dsl_combination_get() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_109;
			currentAST_109 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_get_AST = null;
			antlr.collections.AST tmp1678_AST = null;
			tmp1678_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_109, tmp1678_AST);
			match(LITERAL__dsl_combination_get);
			match(LPAREN);
			// First argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_109, returnAST);
			}
			match(COMMA);
			// Second argument, followed by the required closing parenthesis.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_109, returnAST);
			}
			match(RPAREN);
			dsl_combination_get_AST = currentAST_109.root;
			returnAST = dsl_combination_get_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_n() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_111;
			currentAST_111 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_n_AST = null;
			antlr.collections.AST tmp1702_AST = null;
			tmp1702_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_111, tmp1702_AST);
			match(LITERAL__dsl_combination_n);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_111, returnAST);
			}
			match(RPAREN);
			dsl_combination_n_AST = currentAST_111.root;
			returnAST = dsl_combination_n_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_k() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_113;
			currentAST_113 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_k_AST = null;
			antlr.collections.AST tmp1728_AST = null;
			tmp1728_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_113, tmp1728_AST);
			match(LITERAL__dsl_combination_k);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_113, returnAST);
			}
			match(RPAREN);
			dsl_combination_k_AST = currentAST_113.root;
			returnAST = dsl_combination_k_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, producing a keyword root and one child.
		/// </summary>
		public void dsl_combination_data() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_115;
			currentAST_115 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_data_AST = null;
			antlr.collections.AST tmp1748_AST = null;
			tmp1748_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_115, tmp1748_AST);
			match(LITERAL__dsl_combination_data);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_115, returnAST);
			}
			match(RPAREN);
			dsl_combination_data_AST = currentAST_115.root;
			returnAST = dsl_combination_data_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_valid() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_117;
			currentAST_117 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_valid_AST = null;
			antlr.collections.AST tmp1772_AST = null;
			tmp1772_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_117, tmp1772_AST);
			match(LITERAL__dsl_combination_valid);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_117, returnAST);
			}
			match(RPAREN);
			dsl_combination_valid_AST = currentAST_117.root;
			returnAST = dsl_combination_valid_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_next() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_119;
			currentAST_119 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_next_AST = null;
			antlr.collections.AST tmp1792_AST = null;
			tmp1792_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_119, tmp1792_AST);
			match(LITERAL__dsl_combination_next);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_119, returnAST);
			}
			match(RPAREN);
			dsl_combination_next_AST = currentAST_119.root;
			returnAST = dsl_combination_next_AST;

		}
	
		/// <summary>
		/// Parses the one-argument form, a keyword root with one child.
		/// </summary>
		public void dsl_combination_prev() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_121;
			currentAST_121 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_prev_AST = null;
			antlr.collections.AST tmp1817_AST = null;
			tmp1817_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_121, tmp1817_AST);
			match(LITERAL__dsl_combination_prev);
			match(LPAREN);
			// The sole argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_121, returnAST);
			}
			match(RPAREN);
			dsl_combination_prev_AST = currentAST_121.root;
			returnAST = dsl_combination_prev_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, with two children under the keyword root in the order
		/// given.
		/// </summary>
		public void dsl_combination_fwrite() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_123;
			currentAST_123 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_fwrite_AST = null;
			antlr.collections.AST tmp1840_AST = null;
			tmp1840_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_123, tmp1840_AST);
			match(LITERAL__dsl_combination_fwrite);
			match(LPAREN);
			// First argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_123, returnAST);
			}
			match(COMMA);
			// Second argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_123, returnAST);
			}
			match(RPAREN);
			dsl_combination_fwrite_AST = currentAST_123.root;
			returnAST = dsl_combination_fwrite_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, with a keyword root and two ordered children.
		/// </summary>
		public void dsl_combination_fread() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_125;
			currentAST_125 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_fread_AST = null;
			antlr.collections.AST tmp1864_AST = null;
			tmp1864_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_125, tmp1864_AST);
			match(LITERAL__dsl_combination_fread);
			match(LPAREN);
			// First argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_125, returnAST);
			}
			match(COMMA);
			// Second argument. A third argument fails at match(RPAREN).
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_125, returnAST);
			}
			match(RPAREN);
			dsl_combination_fread_AST = currentAST_125.root;
			returnAST = dsl_combination_fread_AST;

		}
	
		/// <summary>
		/// Parses the three-argument form, with three children under the keyword root. For keyword
		/// ( a , b , c ), the children are a, b, c.
		/// </summary>
		public void dsl_combination_fprintf() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_127;
			currentAST_127 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_fprintf_AST = null;
			antlr.collections.AST tmp1888_AST = null;
			tmp1888_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_127, tmp1888_AST);
			match(LITERAL__dsl_combination_fprintf);
			match(LPAREN);
			// First of three arguments.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_127, returnAST);
			}
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_127, returnAST);
			}
			match(COMMA);
			// Third argument, the last child before the closing parenthesis.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_127, returnAST);
			}
			match(RPAREN);
			dsl_combination_fprintf_AST = currentAST_127.root;
			returnAST = dsl_combination_fprintf_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, a keyword root with two children.
		/// </summary>
		public void dsl_combination_fscanf() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_129;
			currentAST_129 = new antlr.ASTPair();
			antlr.collections.AST dsl_combination_fscanf_AST = null;
			antlr.collections.AST tmp1916_AST = null;
			tmp1916_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_129, tmp1916_AST);
			match(LITERAL__dsl_combination_fscanf);
			match(LPAREN);
			// First argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_129, returnAST);
			}
			match(COMMA);
			// Second argument.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_129, returnAST);
			}
			match(RPAREN);
			dsl_combination_fscanf_AST = currentAST_129.root;
			returnAST = dsl_combination_fscanf_AST;

		}
	
		/// <summary>
		/// Parses the two-argument form, producing a keyword root with two argument children. For
		/// keyword ( a , b ), the tree is the keyword node over a then b.
		/// </summary>
		public void dsl_FileOpen() // throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			antlr.ASTPair currentAST_131;
			currentAST_131 = new antlr.ASTPair();
			antlr.collections.AST dsl_FileOpen_AST = null;
			antlr.collections.AST tmp1944_AST = null;
			tmp1944_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST_131, tmp1944_AST);
			match(LITERAL__dsl_FileOpen);
			match(LPAREN);
			// First argument, attached as the first child.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_131, returnAST);
			}
			match(COMMA);
			// Second argument. Any further argument makes match(RPAREN) throw.
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST_131, returnAST);
			}
			match(RPAREN);
			dsl_FileOpen_AST = currentAST_131.root;
			// Leaves the finished call tree in returnAST for the calling rule to pick up.
			returnAST = dsl_FileOpen_AST;

		}
	}
}
