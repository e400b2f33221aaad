/*
 * Turns calls of a set of built-in function literals into ANTLR abstract syntax trees. Each method
 * recognizes one literal token, a left parenthesis, a fixed number of comma-separated expressions
 * parsed by exp(), and a right parenthesis. It builds a tree whose root is the literal's node and
 * whose children are the argument subtrees in source order. Results travel through the inherited
 * returnAST field: exp() leaves its subtree there, each method reads it at once, and each method
 * finally stores its own root there for its caller. Argument subtrees are attached only while
 * inputState.guessing is zero.
 */
using antlr.collections;

namespace BellaTo.AntlrParser
{
    public partial class LuaParser : antlr.LLkParser
    {
        /// <summary>
        /// Recognizes the hypergeometric literal with exactly four arguments. For literal(a, b, c,
        /// d) the result is a tree rooted at the literal's node with children a, b, c, d in that
        /// order. The parentheses and commas are consumed by match() but never added, so they leave
        /// no nodes. Any other count fails inside match(): with three arguments match(COMMA) meets
        /// the RPAREN, and with five match(RPAREN) meets a COMMA. No exception is caught here, so a
        /// failure leaves the method before returnAST is set to the new root.
        /// </summary>
        public void dsl_ran_hypergeometric()
        {
            // Cleared on entry so the previous rule's subtree is not taken for this rule's result
            // while this one is being built.
            returnAST = null;
            // A fresh, empty root/child pair per call. Because it starts empty, the makeASTRoot
            // call below simply installs the literal's node as root, and each later child is
            // appended after the previous one.
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_hypergeometric_AST = null;
            antlr.collections.AST tmp80_AST = null;
            // LT(1) is still the literal token here, so the node has to be created before match()
            // consumes it. After the match, LT(1) would be the left parenthesis and the root would
            // carry the wrong token.
            tmp80_AST = astFactory.create(LT(1));
            // This runs even while guessing, so currentAST.root is the literal's node in every
            // mode; only the children depend on the guessing flag.
            astFactory.makeASTRoot(ref currentAST, tmp80_AST);
            // match() advances past the token when its type agrees and throws otherwise. The token
            // is only checked and consumed here, because its node was already taken from it above.
            match(LITERAL__dsl_ran_hypergeometric);
            match(LPAREN);
            // exp() parses one argument expression and leaves its subtree in returnAST, replacing
            // the null set on entry.
            exp();
            // Guessing is nonzero during syntactic-predicate lookahead, where the input is later
            // rewound, so the argument is parsed and checked but its subtree is not linked in.
            if (0 == inputState.guessing)
            {
                // This has to run before the next exp() call, which replaces returnAST. Appending
                // in call order is what puts the first argument first among the children.
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Separators are matched and dropped; only the next exp() contributes the second
            // child.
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
            // The closing parenthesis ends the fixed list. A fifth argument would make this match
            // meet a COMMA and throw.
            match(RPAREN);
            // currentAST.root is still the literal's node installed at the start, because appended
            // children never replace the root.
            dsl_ran_hypergeometric_AST = currentAST.root;
            // The tree is published through the shared field so the caller can pick it up on
            // return. Any later rule call overwrites it, so it has to be read at once.
            returnAST = dsl_ran_hypergeometric_AST;
        }

        /// <summary>
        /// Same shape as the rule above but with two arguments: literal(x, y) becomes a root with
        /// children x then y. A single argument makes match(COMMA) see the RPAREN and throw, and
        /// three arguments make match(RPAREN) see a COMMA.
        /// </summary>
        public void dsl_ran_logarithmic()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_logarithmic_AST = null;
            antlr.collections.AST tmp81_AST = null;
            tmp81_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp81_AST);
            match(LITERAL__dsl_ran_logarithmic);
            match(LPAREN);
            exp();
            // When guessing, the first argument is parsed and validated but not attached, so in
            // that mode the returned root has no children.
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
            dsl_ran_logarithmic_AST = currentAST.root;
            returnAST = dsl_ran_logarithmic_AST;
        }

        /// <summary>
        /// Takes three arguments, appended as the root's first, second and third children in source
        /// order. The rule fixes only the count and the separators; what each argument may look
        /// like is decided by exp(), so any expression exp() accepts is taken here.
        /// </summary>
        public void dsl_ran_shuffle()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_shuffle_AST = null;
            antlr.collections.AST tmp82_AST = null;
            tmp82_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp82_AST);
            match(LITERAL__dsl_ran_shuffle);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            // Each COMMA is consumed between arguments and never after the last one. A trailing
            // comma before the closing parenthesis therefore makes the following exp() start at
            // the RPAREN.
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
            // After the third argument, only RPAREN is accepted.
            match(RPAREN);
            dsl_ran_shuffle_AST = currentAST.root;
            returnAST = dsl_ran_shuffle_AST;
        }

        /// <summary>
        /// Takes five arguments, the longest list among these rules alongside the sample and
        /// multinomial rules, and the root ends with five children in order. The count is fixed by
        /// the sequence of match(COMMA) calls, so changing it means adding or removing a COMMA,
        /// exp() and addASTChild group together.
        /// </summary>
        public void dsl_ran_choose()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_choose_AST = null;
            antlr.collections.AST tmp83_AST = null;
            // The tmp variable only carries the node from create() to makeASTRoot(); the node
            // itself lives on as currentAST.root.
            tmp83_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp83_AST);
            match(LITERAL__dsl_ran_choose);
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
            // This is the fourth argument. Its subtree becomes the fourth child because the three
            // before it were appended first.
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
            // Reached only after all five arguments have been matched. If anything fails earlier,
            // the method exits by exception with returnAST holding either null or the last
            // argument's subtree.
            match(RPAREN);
            dsl_ran_choose_AST = currentAST.root;
            returnAST = dsl_ran_choose_AST;
        }

        /// <summary>
        /// Body is the same as the choose rule: five comma-separated arguments under a root taken
        /// from this literal, with only the token type passed to the first match() differing. The
        /// two rules still produce distinct trees because the root node is created from the literal
        /// token and carries its type.
        /// </summary>
        public void dsl_ran_sample()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_sample_AST = null;
            antlr.collections.AST tmp84_AST = null;
            tmp84_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp84_AST);
            match(LITERAL__dsl_ran_sample);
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
            dsl_ran_sample_AST = currentAST.root;
            returnAST = dsl_ran_sample_AST;
        }

        /// <summary>
        /// Takes one argument, so literal(x) yields a root with the single child x. Empty
        /// parentheses make exp() start at the RPAREN, and a second argument makes match(RPAREN)
        /// meet a COMMA.
        /// </summary>
        public void dsl_rng_alloc()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_alloc_AST = null;
            antlr.collections.AST tmp85_AST = null;
            tmp85_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp85_AST);
            match(LITERAL__dsl_rng_alloc);
            match(LPAREN);
            exp();
            // With a single argument, this guard is the only place a child can be added, so while
            // guessing the root is returned childless.
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_alloc_AST = currentAST.root;
            returnAST = dsl_rng_alloc_AST;
        }

        /// <summary>
        /// Same one-argument form as the alloc rule, differing only in the literal it expects
        /// first. A call with two arguments is rejected the same way, at the RPAREN match.
        /// </summary>
        public void dsl_rng_free()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_rng_free_AST = null;
            antlr.collections.AST tmp86_AST = null;
            tmp86_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp86_AST);
            // If LT(1) is not this literal, match() throws after the root node has already been
            // created and installed in the local pair. That pair is dropped with the failed call,
            // and returnAST is not set to it.
            match(LITERAL__dsl_rng_free);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_rng_free_AST = currentAST.root;
            returnAST = dsl_rng_free_AST;
        }

        /// <summary>
        /// Takes three arguments under the literal's node; for literal(a, b, c) the children come
        /// out as a, b, c.
        /// </summary>
        public void dsl_ran_binomial_knuth()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_binomial_knuth_AST = null;
            antlr.collections.AST tmp87_AST = null;
            tmp87_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp87_AST);
            match(LITERAL__dsl_ran_binomial_knuth);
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
            // A fourth argument would reach this match as a COMMA and be rejected.
            match(RPAREN);
            dsl_ran_binomial_knuth_AST = currentAST.root;
            returnAST = dsl_ran_binomial_knuth_AST;
        }

        /// <summary>
        /// Body matches the knuth variant token for token except for the literal it expects. Both
        /// accept exactly three comma-separated expressions and return a three-child tree.
        /// </summary>
        public void dsl_ran_binomial_tpe()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_binomial_tpe_AST = null;
            antlr.collections.AST tmp88_AST = null;
            tmp88_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp88_AST);
            match(LITERAL__dsl_ran_binomial_tpe);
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
            dsl_ran_binomial_tpe_AST = currentAST.root;
            returnAST = dsl_ran_binomial_tpe_AST;
        }

        /// <summary>
        /// Takes four arguments, the same count as the hypergeometric and poisson_array rules, and
        /// the root gets children one through four in source order.
        /// </summary>
        public void dsl_ran_dirichlet()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_dirichlet_AST = null;
            antlr.collections.AST tmp89_AST = null;
            tmp89_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp89_AST);
            match(LITERAL__dsl_ran_dirichlet);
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
            // With four arguments, this RPAREN is matched only after three COMMA tokens have been
            // consumed.
            match(RPAREN);
            dsl_ran_dirichlet_AST = currentAST.root;
            returnAST = dsl_ran_dirichlet_AST;
        }

        /// <summary>
        /// Takes three arguments. Unlike the plain dirichlet rule, which takes four, this one
        /// rejects a fourth argument at match(RPAREN).
        /// </summary>
        public void dsl_ran_dirichlet_lnpdf()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_dirichlet_lnpdf_AST = null;
            antlr.collections.AST tmp90_AST = null;
            tmp90_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp90_AST);
            match(LITERAL__dsl_ran_dirichlet_lnpdf);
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
            dsl_ran_dirichlet_lnpdf_AST = currentAST.root;
            returnAST = dsl_ran_dirichlet_lnpdf_AST;
        }

        /// <summary>
        /// Same three-argument form as the lnpdf rule; the two trees differ only in the root's
        /// token type.
        /// </summary>
        public void dsl_ran_dirichlet_pdf()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_dirichlet_pdf_AST = null;
            antlr.collections.AST tmp91_AST = null;
            tmp91_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp91_AST);
            match(LITERAL__dsl_ran_dirichlet_pdf);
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
            dsl_ran_dirichlet_pdf_AST = currentAST.root;
            returnAST = dsl_ran_dirichlet_pdf_AST;
        }

        /// <summary>
        /// Takes three arguments under the literal's node; for example, literal(a, b, c) gives a
        /// root with children a, b, c.
        /// </summary>
        public void dsl_ran_erlang()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_erlang_AST = null;
            antlr.collections.AST tmp92_AST = null;
            tmp92_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp92_AST);
            match(LITERAL__dsl_ran_erlang);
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
            dsl_ran_erlang_AST = currentAST.root;
            returnAST = dsl_ran_erlang_AST;
        }

        /// <summary>
        /// Keeps the same three-argument count as the erlang rule, so source text can switch
        /// between the two literals without changing the argument list.
        /// </summary>
        public void dsl_ran_erlang_pdf()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_erlang_pdf_AST = null;
            antlr.collections.AST tmp93_AST = null;
            tmp93_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp93_AST);
            match(LITERAL__dsl_ran_erlang_pdf);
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
            dsl_ran_erlang_pdf_AST = currentAST.root;
            returnAST = dsl_ran_erlang_pdf_AST;
        }

        /// <summary>
        /// Takes only two arguments, one fewer than the knuth and mt gamma rules that follow. A
        /// third argument accepted there is rejected here at match(RPAREN).
        /// </summary>
        public void dsl_ran_gamma_int()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_gamma_int_AST = null;
            antlr.collections.AST tmp94_AST = null;
            tmp94_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp94_AST);
            match(LITERAL__dsl_ran_gamma_int);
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
            dsl_ran_gamma_int_AST = currentAST.root;
            returnAST = dsl_ran_gamma_int_AST;
        }

        /// <summary>
        /// Takes three arguments, appended after the root in the order they are parsed.
        /// </summary>
        public void dsl_ran_gamma_knuth()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_gamma_knuth_AST = null;
            antlr.collections.AST tmp95_AST = null;
            tmp95_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp95_AST);
            match(LITERAL__dsl_ran_gamma_knuth);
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
            dsl_ran_gamma_knuth_AST = currentAST.root;
            returnAST = dsl_ran_gamma_knuth_AST;
        }

        /// <summary>
        /// Same three-argument body as the knuth gamma rule, differing only in the expected
        /// literal.
        /// </summary>
        public void dsl_ran_gamma_mt()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_gamma_mt_AST = null;
            antlr.collections.AST tmp96_AST = null;
            tmp96_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp96_AST);
            match(LITERAL__dsl_ran_gamma_mt);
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
            dsl_ran_gamma_mt_AST = currentAST.root;
            returnAST = dsl_ran_gamma_mt_AST;
        }

        /// <summary>
        /// Takes two arguments: literal(a, b) yields a root with children a and b.
        /// </summary>
        public void dsl_ran_gaussian_ziggurat()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_gaussian_ziggurat_AST = null;
            antlr.collections.AST tmp97_AST = null;
            tmp97_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp97_AST);
            match(LITERAL__dsl_ran_gaussian_ziggurat);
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
            dsl_ran_gaussian_ziggurat_AST = currentAST.root;
            returnAST = dsl_ran_gaussian_ziggurat_AST;
        }

        /// <summary>
        /// Takes five arguments, the same count as choose and sample, and the root carries five
        /// children. A four-argument call fails at the fourth match(COMMA), which then meets the
        /// RPAREN.
        /// </summary>
        public void dsl_ran_multinomial()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_multinomial_AST = null;
            antlr.collections.AST tmp98_AST = null;
            tmp98_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp98_AST);
            match(LITERAL__dsl_ran_multinomial);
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
            dsl_ran_multinomial_AST = currentAST.root;
            returnAST = dsl_ran_multinomial_AST;
        }

        /// <summary>
        /// Takes three arguments, two fewer than the plain multinomial rule, and any extra ones are
        /// refused at match(RPAREN).
        /// </summary>
        public void dsl_ran_multinomial_lnpdf()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_multinomial_lnpdf_AST = null;
            antlr.collections.AST tmp99_AST = null;
            tmp99_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp99_AST);
            match(LITERAL__dsl_ran_multinomial_lnpdf);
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
            dsl_ran_multinomial_lnpdf_AST = currentAST.root;
            returnAST = dsl_ran_multinomial_lnpdf_AST;
        }

        /// <summary>
        /// Same three-argument shape as the lnpdf rule, differing only in the root's token type.
        /// </summary>
        public void dsl_ran_multinomial_pdf()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_multinomial_pdf_AST = null;
            antlr.collections.AST tmp100_AST = null;
            tmp100_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp100_AST);
            match(LITERAL__dsl_ran_multinomial_pdf);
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
            dsl_ran_multinomial_pdf_AST = currentAST.root;
            returnAST = dsl_ran_multinomial_pdf_AST;
        }

        /// <summary>
        /// Takes four arguments, linked in order under the literal's node.
        /// </summary>
        public void dsl_ran_poisson_array()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_ran_poisson_array_AST = null;
            antlr.collections.AST tmp101_AST = null;
            tmp101_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp101_AST);
            match(LITERAL__dsl_ran_poisson_array);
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
            dsl_ran_poisson_array_AST = currentAST.root;
            returnAST = dsl_ran_poisson_array_AST;
        }

        /// <summary>
        /// Takes one argument, the shortest form here. The tree is the literal's node with the
        /// single expression subtree as its only child.
        /// </summary>
        public void dsl_cdf_ugaussian_P()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_ugaussian_P_AST = null;
            antlr.collections.AST tmp102_AST = null;
            tmp102_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp102_AST);
            match(LITERAL__dsl_cdf_ugaussian_P);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            // currentAST.root is the literal's node; outside guessing, its one child is the
            // argument's subtree.
            dsl_cdf_ugaussian_P_AST = currentAST.root;
            returnAST = dsl_cdf_ugaussian_P_AST;
        }

        /// <summary>
        /// Takes one argument and is parsed exactly like the P form above it.
        /// </summary>
        public void dsl_cdf_ugaussian_Q()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_ugaussian_Q_AST = null;
            antlr.collections.AST tmp103_AST = null;
            tmp103_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp103_AST);
            match(LITERAL__dsl_cdf_ugaussian_Q);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_cdf_ugaussian_Q_AST = currentAST.root;
            returnAST = dsl_cdf_ugaussian_Q_AST;
        }

        /// <summary>
        /// Also takes one argument; the tree differs from the P and Q forms only in its root token.
        /// </summary>
        public void dsl_cdf_ugaussian_Pinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_ugaussian_Pinv_AST = null;
            antlr.collections.AST tmp104_AST = null;
            tmp104_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp104_AST);
            match(LITERAL__dsl_cdf_ugaussian_Pinv);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_cdf_ugaussian_Pinv_AST = currentAST.root;
            returnAST = dsl_cdf_ugaussian_Pinv_AST;
        }

        /// <summary>
        /// Also takes one argument, parsed like the other three single-argument gaussian forms.
        /// </summary>
        public void dsl_cdf_ugaussian_Qinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_ugaussian_Qinv_AST = null;
            antlr.collections.AST tmp105_AST = null;
            tmp105_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp105_AST);
            match(LITERAL__dsl_cdf_ugaussian_Qinv);
            match(LPAREN);
            exp();
            if (0 == inputState.guessing)
            {
                astFactory.addASTChild(ref currentAST, returnAST);
            }
            match(RPAREN);
            dsl_cdf_ugaussian_Qinv_AST = currentAST.root;
            returnAST = dsl_cdf_ugaussian_Qinv_AST;
        }

        /// <summary>
        /// Takes two arguments, one more than the single-argument gaussian rules. literal(a, b)
        /// gives children a then b, and a one-argument call fails when match(COMMA) meets the
        /// RPAREN.
        /// </summary>
        public void dsl_cdf_gaussian_P()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gaussian_P_AST = null;
            antlr.collections.AST tmp106_AST = null;
            tmp106_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp106_AST);
            match(LITERAL__dsl_cdf_gaussian_P);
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
            // The finished root has two children outside guessing and none while guessing.
            dsl_cdf_gaussian_P_AST = currentAST.root;
            returnAST = dsl_cdf_gaussian_P_AST;
        }

        /// <summary>
        /// Takes two arguments, in the same form as the P rule above it.
        /// </summary>
        public void dsl_cdf_gaussian_Q()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gaussian_Q_AST = null;
            antlr.collections.AST tmp107_AST = null;
            tmp107_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp107_AST);
            match(LITERAL__dsl_cdf_gaussian_Q);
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
            dsl_cdf_gaussian_Q_AST = currentAST.root;
            returnAST = dsl_cdf_gaussian_Q_AST;
        }

        /// <summary>
        /// Takes two arguments, with the second child following the first in source order.
        /// </summary>
        public void dsl_cdf_gaussian_Pinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gaussian_Pinv_AST = null;
            antlr.collections.AST tmp108_AST = null;
            tmp108_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp108_AST);
            match(LITERAL__dsl_cdf_gaussian_Pinv);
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
            dsl_cdf_gaussian_Pinv_AST = currentAST.root;
            returnAST = dsl_cdf_gaussian_Pinv_AST;
        }

        /// <summary>
        /// Takes two arguments; a third is refused at match(RPAREN).
        /// </summary>
        public void dsl_cdf_gaussian_Qinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gaussian_Qinv_AST = null;
            antlr.collections.AST tmp109_AST = null;
            tmp109_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp109_AST);
            match(LITERAL__dsl_cdf_gaussian_Qinv);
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
            dsl_cdf_gaussian_Qinv_AST = currentAST.root;
            returnAST = dsl_cdf_gaussian_Qinv_AST;
        }

        /// <summary>
        /// Takes three arguments. The four gamma cdf rules each take three, one more than the
        /// two-argument gaussian forms.
        /// </summary>
        public void dsl_cdf_gamma_P()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gamma_P_AST = null;
            antlr.collections.AST tmp110_AST = null;
            tmp110_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp110_AST);
            match(LITERAL__dsl_cdf_gamma_P);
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
            // Outside guessing, the root here holds three children in the order a, b, c for
            // literal(a, b, c).
            dsl_cdf_gamma_P_AST = currentAST.root;
            returnAST = dsl_cdf_gamma_P_AST;
        }

        /// <summary>
        /// Takes three arguments, in the same form as the P rule above it.
        /// </summary>
        public void dsl_cdf_gamma_Q()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gamma_Q_AST = null;
            antlr.collections.AST tmp111_AST = null;
            tmp111_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp111_AST);
            match(LITERAL__dsl_cdf_gamma_Q);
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
            dsl_cdf_gamma_Q_AST = currentAST.root;
            returnAST = dsl_cdf_gamma_Q_AST;
        }

        /// <summary>
        /// Takes three arguments; the tree differs from the P and Q forms only in its root token.
        /// </summary>
        public void dsl_cdf_gamma_Pinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gamma_Pinv_AST = null;
            antlr.collections.AST tmp112_AST = null;
            tmp112_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp112_AST);
            match(LITERAL__dsl_cdf_gamma_Pinv);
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
            dsl_cdf_gamma_Pinv_AST = currentAST.root;
            returnAST = dsl_cdf_gamma_Pinv_AST;
        }

        /// <summary>
        /// Takes three arguments, in the same form as the other gamma cdf rules.
        /// </summary>
        public void dsl_cdf_gamma_Qinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_gamma_Qinv_AST = null;
            antlr.collections.AST tmp113_AST = null;
            tmp113_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp113_AST);
            match(LITERAL__dsl_cdf_gamma_Qinv);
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
            dsl_cdf_gamma_Qinv_AST = currentAST.root;
            returnAST = dsl_cdf_gamma_Qinv_AST;
        }

        /// <summary>
        /// Takes two arguments: literal(a, b) becomes a root with children a and b.
        /// </summary>
        public void dsl_cdf_cauchy_P()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_cauchy_P_AST = null;
            antlr.collections.AST tmp114_AST = null;
            tmp114_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp114_AST);
            match(LITERAL__dsl_cdf_cauchy_P);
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
            dsl_cdf_cauchy_P_AST = currentAST.root;
            returnAST = dsl_cdf_cauchy_P_AST;
        }

        /// <summary>
        /// Takes two arguments, in the same form as the P rule above it.
        /// </summary>
        public void dsl_cdf_cauchy_Q()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_cauchy_Q_AST = null;
            antlr.collections.AST tmp115_AST = null;
            tmp115_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp115_AST);
            match(LITERAL__dsl_cdf_cauchy_Q);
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
            dsl_cdf_cauchy_Q_AST = currentAST.root;
            returnAST = dsl_cdf_cauchy_Q_AST;
        }

        /// <summary>
        /// Takes two arguments; a call with one argument fails when match(COMMA) meets the RPAREN.
        /// </summary>
        public void dsl_cdf_cauchy_Pinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_cauchy_Pinv_AST = null;
            antlr.collections.AST tmp116_AST = null;
            tmp116_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp116_AST);
            match(LITERAL__dsl_cdf_cauchy_Pinv);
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
            dsl_cdf_cauchy_Pinv_AST = currentAST.root;
            returnAST = dsl_cdf_cauchy_Pinv_AST;
        }

        /// <summary>
        /// Takes two arguments, linked under the root in source order.
        /// </summary>
        public void dsl_cdf_cauchy_Qinv()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_cauchy_Qinv_AST = null;
            antlr.collections.AST tmp117_AST = null;
            tmp117_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp117_AST);
            match(LITERAL__dsl_cdf_cauchy_Qinv);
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
            dsl_cdf_cauchy_Qinv_AST = currentAST.root;
            returnAST = dsl_cdf_cauchy_Qinv_AST;
        }

        /// <summary>
        /// Takes two arguments: literal(a, b) gives a root with children a then b, and any other
        /// count fails inside match() before returnAST is set.
        /// </summary>
        public void dsl_cdf_laplace_P()
        {
            returnAST = null;
            antlr.ASTPair currentAST = new antlr.ASTPair();
            antlr.collections.AST dsl_cdf_laplace_P_AST = null;
            antlr.collections.AST tmp118_AST = null;
            tmp118_AST = astFactory.create(LT(1));
            astFactory.makeASTRoot(ref currentAST, tmp118_AST);
            match(LITERAL__dsl_cdf_laplace_P);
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
            // Outside guessing, the root carries both argument subtrees.
            dsl_cdf_laplace_P_AST = currentAST.root;
            returnAST = dsl_cdf_laplace_P_AST;
        }

    }
}
