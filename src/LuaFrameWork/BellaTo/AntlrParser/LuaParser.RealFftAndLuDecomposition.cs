// $ANTLR 2.7.5 (20050128): "LuaParser.g" -> "LuaParser.cs"$

namespace BellaTo.AntlrParser {
    using antlr;

    public partial class LuaParser : antlr.LLkParser
    {
        /// <summary>
        /// Parses a call written as the keyword, an opening parenthesis, five comma-separated
        /// expressions and a closing parenthesis. It builds a tree whose root is the keyword token
        /// and whose five children are the argument trees in source order, then leaves that tree in
        /// returnAST for the caller. For example, keyword(a, b, c, d, e) yields a root with
        /// children a, b, c, d, e. The separators and parentheses are matched but never added to
        /// the tree.
        /// </summary>
        public void dsl_fft_complex_inverse() {		
		// Cleared first because returnAST is a shared field: exp() writes its own result there,
		// and the caller reads this rule's result from it after the method returns.
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_complex_inverse_AST = null;
		antlr.collections.AST tmp245_AST = null;
		// The node is created from LT(1) before match consumes the token, so the root carries the
		// keyword token itself, with its type and text.
		tmp245_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		// makeASTRoot has no guessing guard, so a root node exists even during a
		// syntactic-predicate trial; only the children are skipped then.
		astFactory.makeASTRoot(ref currentAST, tmp245_AST);
		// match checks the lookahead type and consumes the token. A different token makes it throw
		// a MismatchedTokenException, so the rest of the rule never runs and returnAST stays at
		// the partly built state.
		match(LITERAL__dsl_fft_complex_inverse);
		match(LPAREN);
		// Each exp() call parses one argument and overwrites returnAST with that argument's tree.
		exp();
		// guessing is nonzero while a syntactic predicate is being tried. Tree building is skipped
		// then because the input is rewound afterward and only the success or failure of matching
		// counts.
		if (0 == inputState.guessing)
		{
			// This must run before the next exp() call, which would overwrite returnAST and lose
			// this argument's tree.
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// A comma is required between arguments, so a call with only one argument fails here with
		// a mismatch on RPAREN.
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
		// Arguments are appended, never inserted, so the child order equals the source order;
		// later tree walks can tell the arguments apart by position alone.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// An extra sixth argument leaves a COMMA where RPAREN is expected, so match throws; the
		// argument count is fixed at exactly five.
		match(RPAREN);
		// currentAST.root is still the keyword node from the start of the rule, because
		// addASTChild only extends its child list.
		dsl_fft_complex_inverse_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_complex_inverse_AST;
	}
	
	/// <summary>
	/// Parses the keyword followed by exactly three parenthesized, comma-separated expressions. The
	/// result is a keyword-rooted tree with three children in source order, left in returnAST. It
	/// follows the same create-root, match, then parse-and-attach order as the five-argument form
	/// above.
	/// </summary>
	public void dsl_fft_real_radix2_transform() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_radix2_transform_AST = null;
		antlr.collections.AST tmp246_AST = null;
		tmp246_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp246_AST);
		match(LITERAL__dsl_fft_real_radix2_transform);
		match(LPAREN);
		// The first argument becomes the root's first child. The other argument trees hang off it
		// as siblings, not as its own children.
		exp();
		if (0 == inputState.guessing)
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
		// With three arguments the closing parenthesis follows the third expression. Any other
		// count makes match or exp fail.
		match(RPAREN);
		dsl_fft_real_radix2_transform_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_radix2_transform_AST;
	}
	
	/// <summary>
	/// Accepts the keyword and exactly three arguments. It yields a keyword-rooted tree with three
	/// children in order, the same shape as the real radix-2 transform rule, so only the root's
	/// token type separates the two trees.
	/// </summary>
	public void dsl_fft_halfcomplex_radix2_inverse() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_radix2_inverse_AST = null;
		antlr.collections.AST tmp247_AST = null;
		tmp247_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp247_AST);
		// The node was created from LT(1) before this match. If the keyword check fails, the
		// created node is dropped along with the exception.
		match(LITERAL__dsl_fft_halfcomplex_radix2_inverse);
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
		dsl_fft_halfcomplex_radix2_inverse_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_radix2_inverse_AST;
	}
	
	/// <summary>
	/// Same three-argument shape as the rule above. A later pass that reads the tree can only tell
	/// the two apart by the root token type, since their children are built identically.
	/// </summary>
	public void dsl_fft_halfcomplex_radix2_backward() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_radix2_backward_AST = null;
		antlr.collections.AST tmp248_AST = null;
		tmp248_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp248_AST);
		match(LITERAL__dsl_fft_halfcomplex_radix2_backward);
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
		dsl_fft_halfcomplex_radix2_backward_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_radix2_backward_AST;
	}
	
	/// <summary>
	/// Takes exactly one parenthesized argument. The tree is the keyword root with a single child
	/// holding that expression, for example keyword(n) gives a root with one child n.
	/// </summary>
	public void dsl_fft_real_wavetable_alloc() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_wavetable_alloc_AST = null;
		antlr.collections.AST tmp249_AST = null;
		tmp249_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp249_AST);
		match(LITERAL__dsl_fft_real_wavetable_alloc);
		match(LPAREN);
		// With a single argument there is no COMMA match. An input such as keyword(a, b) fails at
		// the RPAREN match below.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_real_wavetable_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_wavetable_alloc_AST;
	}
	
	/// <summary>
	/// One-argument rule with the same shape as the real wavetable allocation: keyword root, one
	/// expression child, result in returnAST.
	/// </summary>
	public void dsl_fft_halfcomplex_wavetable_alloc() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_wavetable_alloc_AST = null;
		antlr.collections.AST tmp250_AST = null;
		tmp250_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp250_AST);
		match(LITERAL__dsl_fft_halfcomplex_wavetable_alloc);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_halfcomplex_wavetable_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_wavetable_alloc_AST;
	}
	
	/// <summary>
	/// Parses the keyword with exactly one argument. The single child is whatever expression tree
	/// exp() returns, so the argument may be any expression, not only a name.
	/// </summary>
	public void dsl_fft_real_wavetable_free() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_wavetable_free_AST = null;
		antlr.collections.AST tmp251_AST = null;
		tmp251_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp251_AST);
		match(LITERAL__dsl_fft_real_wavetable_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_real_wavetable_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_wavetable_free_AST;
	}
	
	/// <summary>
	/// One-argument rule. The keyword root gets a single child only when not guessing, so during a
	/// predicate trial the returned tree is the bare keyword node.
	/// </summary>
	public void dsl_fft_halfcomplex_wavetable_free() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_wavetable_free_AST = null;
		antlr.collections.AST tmp252_AST = null;
		tmp252_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp252_AST);
		match(LITERAL__dsl_fft_halfcomplex_wavetable_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_halfcomplex_wavetable_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_wavetable_free_AST;
	}
	
	/// <summary>
	/// Parses a one-argument call. The sequence is: root from the keyword, then '(', one
	/// expression, ')'. The argument tree is attached only outside guessing.
	/// </summary>
	public void dsl_fft_real_workspace_alloc() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_workspace_alloc_AST = null;
		antlr.collections.AST tmp253_AST = null;
		tmp253_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp253_AST);
		match(LITERAL__dsl_fft_real_workspace_alloc);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_real_workspace_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_workspace_alloc_AST;
	}
	
	/// <summary>
	/// One-argument rule building a keyword root with one child. The tree shape is identical to the
	/// allocation rule just above.
	/// </summary>
	public void dsl_fft_real_workspace_free() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_workspace_free_AST = null;
		antlr.collections.AST tmp254_AST = null;
		tmp254_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp254_AST);
		match(LITERAL__dsl_fft_real_workspace_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_real_workspace_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_workspace_free_AST;
	}
	
	/// <summary>
	/// Five-argument rule. It yields a keyword root with five ordered children, using the same
	/// steps as the complex inverse rule at the top.
	/// </summary>
	public void dsl_fft_real_transform() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_transform_AST = null;
		antlr.collections.AST tmp255_AST = null;
		tmp255_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp255_AST);
		match(LITERAL__dsl_fft_real_transform);
		match(LPAREN);
		// Each of the five exp()/addASTChild pairs must stay adjacent. Moving an attach after a
		// later exp() would attach the wrong argument's tree.
		exp();
		if (0 == inputState.guessing)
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
		dsl_fft_real_transform_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_transform_AST;
	}
	
	/// <summary>
	/// Five-argument form with the same tree shape as the real transform rule, a keyword root with
	/// five ordered children. Only the root's token type differs between the two.
	/// </summary>
	public void dsl_fft_halfcomplex_transform() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_transform_AST = null;
		antlr.collections.AST tmp256_AST = null;
		tmp256_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp256_AST);
		match(LITERAL__dsl_fft_halfcomplex_transform);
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
		// A missing fifth argument leaves RPAREN where the fourth COMMA is expected, so the COMMA
		// match throws.
		match(RPAREN);
		dsl_fft_halfcomplex_transform_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_transform_AST;
	}
	
	/// <summary>
	/// Parses the keyword and exactly four comma-separated arguments. The tree is a keyword root
	/// with four children in the order written.
	/// </summary>
	public void dsl_fft_real_unpack() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_unpack_AST = null;
		antlr.collections.AST tmp257_AST = null;
		tmp257_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp257_AST);
		match(LITERAL__dsl_fft_real_unpack);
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
		// Third argument. Its tree becomes the third child because the two earlier arguments were
		// appended first.
		exp();
		if (0 == inputState.guessing)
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
		dsl_fft_real_unpack_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_unpack_AST;
	}
	
	/// <summary>
	/// Four-argument rule matching the real unpack form token for token. The trees differ only in
	/// the root token type.
	/// </summary>
	public void dsl_fft_halfcomplex_unpack() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_unpack_AST = null;
		antlr.collections.AST tmp258_AST = null;
		tmp258_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp258_AST);
		match(LITERAL__dsl_fft_halfcomplex_unpack);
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
		dsl_fft_halfcomplex_unpack_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_unpack_AST;
	}
	
	/// <summary>
	/// Takes exactly three arguments and returns a keyword-rooted tree with three ordered children
	/// in returnAST. For example, keyword(m, p, s) gives children m, p, s.
	/// </summary>
	public void dsl_linalg_LU_decomp() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_decomp_AST = null;
		antlr.collections.AST tmp259_AST = null;
		tmp259_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp259_AST);
		// The keyword is consumed only after its node has been made the root, so the root's token
		// is the one the keyword match accepts.
		match(LITERAL__dsl_linalg_LU_decomp);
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
		dsl_linalg_LU_decomp_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_decomp_AST;
	}
	
	/// <summary>
	/// Three-argument rule with the same shape as the non-complex decomposition rule. Only the root
	/// token type separates the two trees.
	/// </summary>
	public void dsl_linalg_complex_LU_decomp() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_decomp_AST = null;
		antlr.collections.AST tmp260_AST = null;
		tmp260_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp260_AST);
		match(LITERAL__dsl_linalg_complex_LU_decomp);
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
		dsl_linalg_complex_LU_decomp_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_decomp_AST;
	}
	
	/// <summary>
	/// Parses exactly four arguments into a keyword root with four ordered children. Callers read
	/// the tree from returnAST after this returns.
	/// </summary>
	public void dsl_linalg_LU_solve() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_solve_AST = null;
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp261_AST);
		match(LITERAL__dsl_linalg_LU_solve);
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
		// The fourth and last argument. Nothing follows it but the closing parenthesis.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_LU_solve_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_solve_AST;
	}
	
	/// <summary>
	/// Four-argument rule with the same tree shape as the one above. The children are appended
	/// strictly in source order.
	/// </summary>
	public void dsl_linalg_complex_LU_solve() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_solve_AST = null;
		antlr.collections.AST tmp262_AST = null;
		tmp262_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp262_AST);
		match(LITERAL__dsl_linalg_complex_LU_solve);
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
		dsl_linalg_complex_LU_solve_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_solve_AST;
	}
	
	/// <summary>
	/// Three-argument rule: the keyword root with three expression children, built only when not
	/// guessing.
	/// </summary>
	public void dsl_linalg_LU_svx() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_svx_AST = null;
		antlr.collections.AST tmp263_AST = null;
		tmp263_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp263_AST);
		match(LITERAL__dsl_linalg_LU_svx);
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
		dsl_linalg_LU_svx_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_svx_AST;
	}
	
	/// <summary>
	/// Three-argument form. Only the root token type separates this tree from the one built by the
	/// rule above.
	/// </summary>
	public void dsl_linalg_complex_LU_svx() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_svx_AST = null;
		antlr.collections.AST tmp264_AST = null;
		tmp264_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp264_AST);
		match(LITERAL__dsl_linalg_complex_LU_svx);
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
		dsl_linalg_complex_LU_svx_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_svx_AST;
	}
	
	/// <summary>
	/// Parses the keyword with exactly six comma-separated arguments, the most of any rule here.
	/// The result is a keyword root with six ordered children, for example keyword(a, b, c, d, e,
	/// f) gives children a through f.
	/// </summary>
	public void dsl_linalg_LU_refine() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_refine_AST = null;
		antlr.collections.AST tmp265_AST = null;
		tmp265_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp265_AST);
		match(LITERAL__dsl_linalg_LU_refine);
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
		// Sixth argument. After it only RPAREN is accepted, so a seventh argument fails at the
		// match below.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_LU_refine_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_refine_AST;
	}
	
	/// <summary>
	/// Six-argument rule with the same shape as the refine rule above: keyword root, six ordered
	/// children, result in returnAST.
	/// </summary>
	public void dsl_linalg_complex_LU_refine() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_refine_AST = null;
		antlr.collections.AST tmp266_AST = null;
		tmp266_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp266_AST);
		match(LITERAL__dsl_linalg_complex_LU_refine);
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
		dsl_linalg_complex_LU_refine_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_refine_AST;
	}
	
	/// <summary>
	/// Three-argument rule yielding a keyword root with three children in source order.
	/// </summary>
	public void dsl_linalg_LU_invert() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_invert_AST = null;
		antlr.collections.AST tmp267_AST = null;
		tmp267_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp267_AST);
		match(LITERAL__dsl_linalg_LU_invert);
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
		dsl_linalg_LU_invert_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_invert_AST;
	}
	
	/// <summary>
	/// Three-argument form. Its tree shape is identical to the inversion rule above, apart from the
	/// root token type.
	/// </summary>
	public void dsl_linalg_complex_LU_invert() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_invert_AST = null;
		antlr.collections.AST tmp268_AST = null;
		tmp268_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp268_AST);
		match(LITERAL__dsl_linalg_complex_LU_invert);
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
		dsl_linalg_complex_LU_invert_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_invert_AST;
	}
	
	/// <summary>
	/// Parses exactly two arguments. The tree is the keyword root with two ordered children, for
	/// example keyword(m, s) gives children m and s.
	/// </summary>
	public void dsl_linalg_LU_det() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_det_AST = null;
		antlr.collections.AST tmp269_AST = null;
		tmp269_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp269_AST);
		match(LITERAL__dsl_linalg_LU_det);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The one COMMA in a two-argument rule. A single-argument call fails here because RPAREN
		// appears instead.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_LU_det_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_det_AST;
	}
	
	/// <summary>
	/// Two-argument rule: keyword root plus two expression children in order.
	/// </summary>
	public void dsl_linalg_complex_LU_det() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_det_AST = null;
		antlr.collections.AST tmp270_AST = null;
		tmp270_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp270_AST);
		match(LITERAL__dsl_linalg_complex_LU_det);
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
		dsl_linalg_complex_LU_det_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_det_AST;
	}
	
	/// <summary>
	/// Takes exactly one argument. The keyword root has one child, so keyword(m) yields the root
	/// with child m.
	/// </summary>
	public void dsl_linalg_LU_lndet() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_lndet_AST = null;
		antlr.collections.AST tmp271_AST = null;
		tmp271_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp271_AST);
		match(LITERAL__dsl_linalg_LU_lndet);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_LU_lndet_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_lndet_AST;
	}
	
	/// <summary>
	/// One-argument rule with the same shape as the rule above.
	/// </summary>
	public void dsl_linalg_complex_LU_lndet() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_lndet_AST = null;
		antlr.collections.AST tmp272_AST = null;
		tmp272_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp272_AST);
		match(LITERAL__dsl_linalg_complex_LU_lndet);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_complex_LU_lndet_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_lndet_AST;
	}
	
	/// <summary>
	/// Two-argument rule producing a keyword root with two ordered children.
	/// </summary>
	public void dsl_linalg_LU_sgndet() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_sgndet_AST = null;
		antlr.collections.AST tmp273_AST = null;
		tmp273_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp273_AST);
		match(LITERAL__dsl_linalg_LU_sgndet);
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
		dsl_linalg_LU_sgndet_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_sgndet_AST;
	}
	
	/// <summary>
	/// Two-argument form, built the same way as the rule just above.
	/// </summary>
	public void dsl_linalg_complex_LU_sgndet() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_sgndet_AST = null;
		antlr.collections.AST tmp274_AST = null;
		tmp274_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp274_AST);
		match(LITERAL__dsl_linalg_complex_LU_sgndet);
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
		dsl_linalg_complex_LU_sgndet_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_sgndet_AST;
	}
	
	/// <summary>
	/// Parses two arguments into a keyword-rooted tree with two children. Matching and tree
	/// building follow the same order as every other rule here.
	/// </summary>
	public void dsl_linalg_QR_decomp() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_decomp_AST = null;
		antlr.collections.AST tmp275_AST = null;
		tmp275_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp275_AST);
		match(LITERAL__dsl_linalg_QR_decomp);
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
		dsl_linalg_QR_decomp_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_QR_decomp_AST;
	}
	
	/// <summary>
	/// Four-argument rule: keyword root with four children, appended in source order.
	/// </summary>
	public void dsl_linalg_QR_solve() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_solve_AST = null;
		antlr.collections.AST tmp276_AST = null;
		tmp276_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp276_AST);
		match(LITERAL__dsl_linalg_QR_solve);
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
		dsl_linalg_QR_solve_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_QR_solve_AST;
	}
	
	/// <summary>
	/// Five-argument rule building a keyword root with five ordered children.
	/// </summary>
	public void dsl_linalg_QR_lssolve() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_lssolve_AST = null;
		antlr.collections.AST tmp277_AST = null;
		tmp277_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp277_AST);
		match(LITERAL__dsl_linalg_QR_lssolve);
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
		// Fifth argument. Only the closing parenthesis may follow it.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_QR_lssolve_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_QR_lssolve_AST;
	}
	
	/// <summary>
	/// Three-argument rule: keyword root with three ordered children, left in returnAST.
	/// </summary>
	public void dsl_linalg_QR_QTvec() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_QTvec_AST = null;
		antlr.collections.AST tmp278_AST = null;
		tmp278_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp278_AST);
		match(LITERAL__dsl_linalg_QR_QTvec);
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
		dsl_linalg_QR_QTvec_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_QR_QTvec_AST;
	}
	
	/// <summary>
	/// Parses exactly two arguments. The result is a keyword root with two children, for example
	/// keyword(r, c) gives children r and c.
	/// </summary>
	public void dsl_matrix_complex_alloc() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_alloc_AST = null;
		antlr.collections.AST tmp279_AST = null;
		tmp279_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp279_AST);
		match(LITERAL__dsl_matrix_complex_alloc);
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
		dsl_matrix_complex_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_matrix_complex_alloc_AST;
	}
	
	/// <summary>
	/// Four-argument rule. The keyword root receives four ordered children, for example keyword(m,
	/// i, j, z) gives children m, i, j, z.
	/// </summary>
	public void dsl_matrix_complex_set() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_set_AST = null;
		antlr.collections.AST tmp280_AST = null;
		tmp280_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp280_AST);
		match(LITERAL__dsl_matrix_complex_set);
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
		dsl_matrix_complex_set_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_matrix_complex_set_AST;
	}
	
	/// <summary>
	/// Three-argument rule with the keyword root and three ordered children. It shares its
	/// structure with the four-argument set rule above, minus one trailing argument.
	/// </summary>
	public void dsl_matrix_complex_get() {		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_get_AST = null;
		antlr.collections.AST tmp281_AST = null;
		tmp281_AST = (antlr.collections.AST) astFactory.create(this.LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp281_AST);
		match(LITERAL__dsl_matrix_complex_get);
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
		// With three arguments, RPAREN must follow the third expression. Otherwise match throws
		// and no result tree is stored.
		match(RPAREN);
		dsl_matrix_complex_get_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_matrix_complex_get_AST;
	}
	}
}
