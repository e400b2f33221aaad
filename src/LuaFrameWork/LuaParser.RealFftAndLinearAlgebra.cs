public partial class LuaParser : antlr.LLkParser
	{
	/// <summary>
	/// Parses a keyword followed by exactly one parenthesized argument. It leaves in returnAST a
	/// tree whose root is the keyword token and whose only child is the argument's tree. The caller
	/// reads returnAST right after this method returns, so nothing else may write that field in
	/// between.
	/// </summary>
	public void dsl_fft_real_wavetable_alloc() //throws RecognitionException, TokenStreamException
	{
		
		// Cleared first because exp() below writes its own result into this same field. If the
		// keyword or opening parenthesis match throws, returnAST is left null rather than holding
		// a tree from whichever rule ran before.
		returnAST = null;
		// currentAST tracks the root and the last child of the tree being built. makeASTRoot and
		// addASTChild both update it through ref, so it must stay a single local shared by every
		// step of this rule.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_wavetable_alloc_AST = null;
		antlr.collections.AST tmp141_AST = null;
		// The node is built from the lookahead token LT(1) before match checks that token's type,
		// so the root carries the keyword token itself. The match call just below then consumes
		// that token.
		tmp141_AST = (antlr.collections.AST)astFactory.create(LT(1));
		// Making the keyword the root before any argument is parsed is what makes each later
		// addASTChild hang the argument under it rather than beside it.
		astFactory.makeASTRoot(ref currentAST, tmp141_AST);
		// If the next token is not this keyword, match throws a RecognitionException and the rule
		// ends without a finished tree in returnAST.
		match(LITERAL__dsl_fft_real_wavetable_alloc);
		match(LPAREN);
		// exp() parses one whole expression and hands back its tree only through returnAST. That
		// value has to be attached before any later exp() call replaces it.
		exp();
		// inputState.guessing is nonzero while the parser tries an alternative speculatively.
		// Children are attached only during a real parse, but the root above is made in both
		// modes.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// A second argument fails here, because a COMMA found where RPAREN is expected makes match
		// throw. So this form accepts exactly one argument.
		match(RPAREN);
		// After the closing parenthesis, currentAST.root is the keyword node with its children
		// attached. It is published through returnAST as this rule's result.
		dsl_fft_real_wavetable_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_wavetable_alloc_AST;
	}
	
	/// <summary>
	/// Has the same one-argument layout as dsl_fft_real_wavetable_alloc and differs only in the
	/// keyword matched. For example, the input keyword(n) becomes a root keyword node with a single
	/// child for n.
	/// </summary>
	public void dsl_fft_halfcomplex_wavetable_alloc() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_wavetable_alloc_AST = null;
		antlr.collections.AST tmp146_AST = null;
		tmp146_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp146_AST);
		match(LITERAL__dsl_fft_halfcomplex_wavetable_alloc);
		match(LPAREN);
		exp();
		// During a speculative pass the argument's tree is parsed but not linked in. After such a
		// pass the root keeps no child from it.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_halfcomplex_wavetable_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_wavetable_alloc_AST;
	}
	
	/// <summary>
	/// One argument, with the keyword as root. The parser checks only the token sequence; what
	/// value the argument holds is left to whatever reads the tree later.
	/// </summary>
	public void dsl_fft_real_wavetable_free() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_wavetable_free_AST = null;
		antlr.collections.AST tmp151_AST = null;
		tmp151_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp151_AST);
		match(LITERAL__dsl_fft_real_wavetable_free);
		match(LPAREN);
		exp();
		// Skipping this attachment outside guessing mode would leave a keyword node with no child.
		// Anything that reads the argument by child position would then find nothing.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_fft_real_wavetable_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_wavetable_free_AST;
	}
	
	/// <summary>
	/// Another one-argument form, laid out like the free rule above it. The root's token type is
	/// the only thing in the tree that tells the two apart.
	/// </summary>
	public void dsl_fft_halfcomplex_wavetable_free() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_wavetable_free_AST = null;
		antlr.collections.AST tmp156_AST = null;
		tmp156_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp156_AST);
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
	/// A one-argument form. Its tree is keyword root over one child.
	/// </summary>
	public void dsl_fft_real_workspace_alloc() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_workspace_alloc_AST = null;
		antlr.collections.AST tmp157_AST = null;
		tmp157_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp157_AST);
		match(LITERAL__dsl_fft_real_workspace_alloc);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The RPAREN match closes the argument list. Tokens after it are left for the caller's
		// rule.
		match(RPAREN);
		dsl_fft_real_workspace_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_real_workspace_alloc_AST;
	}
	
	/// <summary>
	/// A one-argument form. For example, keyword(w) gives a root with the single child w.
	/// </summary>
	public void dsl_fft_real_workspace_free() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_workspace_free_AST = null;
		antlr.collections.AST tmp162_AST = null;
		tmp162_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp162_AST);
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
	/// Takes exactly five comma-separated arguments, and the children are attached in the same
	/// order the arguments appear. For keyword(a, b, c, d, e) the tree is the keyword root over a,
	/// b, c, d, e. Anything that reads the tree by child position depends on that order.
	/// </summary>
	public void dsl_fft_real_transform() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_transform_AST = null;
		antlr.collections.AST tmp167_AST = null;
		tmp167_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp167_AST);
		match(LITERAL__dsl_fft_real_transform);
		match(LPAREN);
		// First argument. Each of the five argument steps repeats the same parse-then-attach pair,
		// so inserting or removing one changes the arity the grammar accepts.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Each COMMA is consumed and not kept in the tree. With only four arguments before ')',
		// the match at the fourth separator finds RPAREN and throws.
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
		// Fifth and last argument. A sixth argument would put a COMMA where RPAREN is expected at
		// the close.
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
	/// Has the same five-argument layout as dsl_fft_real_transform with a different keyword, so
	/// both produce trees of identical shape that differ only in the root token.
	/// </summary>
	public void dsl_fft_halfcomplex_transform() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_transform_AST = null;
		antlr.collections.AST tmp172_AST = null;
		tmp172_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp172_AST);
		match(LITERAL__dsl_fft_halfcomplex_transform);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		// The second argument's tree is added after the first one. addASTChild appends to the end
		// of the child list that currentAST tracks.
		exp();
		if (0 == inputState.guessing)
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
		// Reached only after all five arguments parsed. Any failure earlier throws out of the
		// method and leaves returnAST holding whatever the last exp() set.
		match(RPAREN);
		dsl_fft_halfcomplex_transform_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_transform_AST;
	}
	
	/// <summary>
	/// Takes exactly four arguments. For example, keyword(a, b, c, d) yields the keyword root over
	/// a, b, c, d in that order.
	/// </summary>
	public void dsl_fft_real_unpack() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_real_unpack_AST = null;
		antlr.collections.AST tmp177_AST = null;
		tmp177_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp177_AST);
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
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// This is the separator before the fourth and final argument. The closing RPAREN follows
		// directly after it.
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
	/// Has the same four-argument shape as dsl_fft_real_unpack, keyed on its own keyword token.
	/// </summary>
	public void dsl_fft_halfcomplex_unpack() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_fft_halfcomplex_unpack_AST = null;
		antlr.collections.AST tmp182_AST = null;
		tmp182_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp182_AST);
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
		// A fifth argument is rejected here, because the next token would be a COMMA instead of
		// RPAREN.
		match(RPAREN);
		dsl_fft_halfcomplex_unpack_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_fft_halfcomplex_unpack_AST;
	}
	
	/// <summary>
	/// Takes three arguments. For keyword(m, p, s) the tree is the keyword root over m, p and s, in
	/// that order.
	/// </summary>
	public void dsl_linalg_LU_decomp() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_decomp_AST = null;
		antlr.collections.AST tmp187_AST = null;
		tmp187_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp187_AST);
		match(LITERAL__dsl_linalg_LU_decomp);
		match(LPAREN);
		// The first argument's tree becomes the first child, because the root was set up before
		// any argument was parsed.
		exp();
		if (0 == inputState.guessing)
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
	/// Has the same three-argument layout as dsl_linalg_LU_decomp. Only the keyword token at the
	/// root differs between the real and complex forms.
	/// </summary>
	public void dsl_linalg_complex_LU_decomp() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_decomp_AST = null;
		antlr.collections.AST tmp192_AST = null;
		tmp192_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp192_AST);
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
		// Two arguments followed by ')' fail at the second COMMA match, and four arguments fail at
		// this RPAREN match.
		match(RPAREN);
		dsl_linalg_complex_LU_decomp_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_decomp_AST;
	}
	
	/// <summary>
	/// Takes four arguments, stored as children in source order under the keyword root.
	/// </summary>
	public void dsl_linalg_LU_solve() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_solve_AST = null;
		antlr.collections.AST tmp197_AST = null;
		tmp197_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp197_AST);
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
		// The fourth argument's tree is attached as the last child. It is the only one that
		// follows the third separator.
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
	/// Has the same four-argument layout as dsl_linalg_LU_solve, with the complex keyword as root.
	/// </summary>
	public void dsl_linalg_complex_LU_solve() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_solve_AST = null;
		antlr.collections.AST tmp202_AST = null;
		tmp202_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp202_AST);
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
	/// Takes three arguments. It is shaped like the LU_decomp rule, but its root token is
	/// different.
	/// </summary>
	public void dsl_linalg_LU_svx() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_svx_AST = null;
		antlr.collections.AST tmp207_AST = null;
		tmp207_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp207_AST);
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
		// The closing match fixes the arity at three: keyword(a, b, c) parses, while keyword(a, b)
		// throws at the second COMMA.
		match(RPAREN);
		dsl_linalg_LU_svx_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_svx_AST;
	}
	
	/// <summary>
	/// Has the same three-argument shape as dsl_linalg_LU_svx, keyed on the complex keyword.
	/// </summary>
	public void dsl_linalg_complex_LU_svx() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_svx_AST = null;
		antlr.collections.AST tmp212_AST = null;
		tmp212_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp212_AST);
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
	/// Takes six arguments, the most of any form here. For keyword(a, b, c, d, e, f) the root gets
	/// six children, a through f, in source order. A caller that reads the sixth child relies on
	/// all five commas having matched.
	/// </summary>
	public void dsl_linalg_LU_refine() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_refine_AST = null;
		antlr.collections.AST tmp217_AST = null;
		tmp217_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp217_AST);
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
		// Sixth argument. Its tree is attached last, so it ends up as the final child of the
		// keyword root.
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
	/// Has the same six-argument layout as dsl_linalg_LU_refine under the complex keyword.
	/// </summary>
	public void dsl_linalg_complex_LU_refine() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_refine_AST = null;
		antlr.collections.AST tmp222_AST = null;
		tmp222_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp222_AST);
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
		// RPAREN comes only after six arguments; a seventh comma-separated argument makes this
		// match throw.
		match(RPAREN);
		dsl_linalg_complex_LU_refine_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_complex_LU_refine_AST;
	}
	
	/// <summary>
	/// Takes three arguments under the keyword root, in the same order as written.
	/// </summary>
	public void dsl_linalg_LU_invert() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_invert_AST = null;
		antlr.collections.AST tmp227_AST = null;
		tmp227_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp227_AST);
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
	/// Has the same three-argument shape as dsl_linalg_LU_invert, with the complex keyword as root.
	/// </summary>
	public void dsl_linalg_complex_LU_invert() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_invert_AST = null;
		antlr.collections.AST tmp232_AST = null;
		tmp232_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp232_AST);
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
	/// Takes two arguments. For keyword(m, s) the root has exactly two children, m then s.
	/// </summary>
	public void dsl_linalg_LU_det() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_det_AST = null;
		antlr.collections.AST tmp237_AST = null;
		tmp237_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp237_AST);
		match(LITERAL__dsl_linalg_LU_det);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// This is the only separator in this form. If it is missing, keyword(m) fails here because
		// RPAREN is not COMMA.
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
	/// Has the same two-argument layout as dsl_linalg_LU_det, keyed on the complex keyword.
	/// </summary>
	public void dsl_linalg_complex_LU_det() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_det_AST = null;
		antlr.collections.AST tmp242_AST = null;
		tmp242_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp242_AST);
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
	/// Takes one argument. It has a single child, unlike the two-argument det rule next to it.
	/// </summary>
	public void dsl_linalg_LU_lndet() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_lndet_AST = null;
		antlr.collections.AST tmp247_AST = null;
		tmp247_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp247_AST);
		match(LITERAL__dsl_linalg_LU_lndet);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// A comma here makes match throw, so keyword(m, s) is rejected by this one-argument form.
		match(RPAREN);
		dsl_linalg_LU_lndet_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_LU_lndet_AST;
	}
	
	/// <summary>
	/// A one-argument form laid out like dsl_linalg_LU_lndet.
	/// </summary>
	public void dsl_linalg_complex_LU_lndet() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_lndet_AST = null;
		antlr.collections.AST tmp250_AST = null;
		tmp250_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp250_AST);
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
	/// Takes two arguments; the tree is the root over two children in source order.
	/// </summary>
	public void dsl_linalg_LU_sgndet() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_LU_sgndet_AST = null;
		antlr.collections.AST tmp253_AST = null;
		tmp253_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp253_AST);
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
	/// Has the same two-argument shape as dsl_linalg_LU_sgndet, under the complex keyword.
	/// </summary>
	public void dsl_linalg_complex_LU_sgndet() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_complex_LU_sgndet_AST = null;
		antlr.collections.AST tmp258_AST = null;
		tmp258_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp258_AST);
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
	/// Takes two arguments. For keyword(a, t) the root's children are a and t.
	/// </summary>
	public void dsl_linalg_QR_decomp() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_decomp_AST = null;
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp261_AST);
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
	/// Takes four arguments, attached in order under the keyword root.
	/// </summary>
	public void dsl_linalg_QR_solve() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_solve_AST = null;
		antlr.collections.AST tmp264_AST = null;
		tmp264_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp264_AST);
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
	/// Takes five arguments, and the children keep source order. For keyword(a, b, c, d, e), e is
	/// the fifth child.
	/// </summary>
	public void dsl_linalg_QR_lssolve() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_lssolve_AST = null;
		antlr.collections.AST tmp269_AST = null;
		tmp269_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp269_AST);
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
		// Fourth separator. The fifth argument after it is the last one this form accepts.
		match(COMMA);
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
	/// Takes three arguments, and the tree is the root over three children.
	/// </summary>
	public void dsl_linalg_QR_QTvec() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_QTvec_AST = null;
		antlr.collections.AST tmp274_AST = null;
		tmp274_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp274_AST);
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
	/// Takes two arguments. For keyword(r, c) the root's children are r then c.
	/// </summary>
	public void dsl_matrix_complex_alloc() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_alloc_AST = null;
		antlr.collections.AST tmp277_AST = null;
		tmp277_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp277_AST);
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
	/// Takes four arguments under the keyword root. Swapping any two in the source swaps the
	/// matching children, and the parser cannot tell the difference.
	/// </summary>
	public void dsl_matrix_complex_set() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_set_AST = null;
		antlr.collections.AST tmp282_AST = null;
		tmp282_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp282_AST);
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
	/// Takes three arguments, stored as three children in order.
	/// </summary>
	public void dsl_matrix_complex_get() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_get_AST = null;
		antlr.collections.AST tmp287_AST = null;
		tmp287_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp287_AST);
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
		match(RPAREN);
		dsl_matrix_complex_get_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_matrix_complex_get_AST;
	}
	
	/// <summary>
	/// Takes one argument, shaped like the other one-argument free forms. Only the root token type
	/// sets it apart.
	/// </summary>
	public void dsl_matrix_complex_free() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_free_AST = null;
		antlr.collections.AST tmp290_AST = null;
		tmp290_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp290_AST);
		match(LITERAL__dsl_matrix_complex_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_matrix_complex_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_matrix_complex_free_AST;
	}
	
	/// <summary>
	/// Takes one argument. For keyword(n) the tree is the keyword root with the single child n.
	/// </summary>
	public void dsl_vector_complex_alloc() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_alloc_AST = null;
		antlr.collections.AST tmp291_AST = null;
		tmp291_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp291_AST);
		match(LITERAL__dsl_vector_complex_alloc);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_vector_complex_alloc_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_vector_complex_alloc_AST;
	}
	
	/// <summary>
	/// Takes three arguments. It has one fewer than dsl_matrix_complex_set, so the two forms give
	/// trees with different child counts.
	/// </summary>
	public void dsl_vector_complex_set() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_set_AST = null;
		antlr.collections.AST tmp296_AST = null;
		tmp296_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp296_AST);
		match(LITERAL__dsl_vector_complex_set);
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
		dsl_vector_complex_set_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_vector_complex_set_AST;
	}
	
	/// <summary>
	/// Takes two arguments. The first child is the first argument's tree and the second child is
	/// the second's.
	/// </summary>
	public void dsl_vector_complex_get() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_get_AST = null;
		antlr.collections.AST tmp301_AST = null;
		tmp301_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp301_AST);
		match(LITERAL__dsl_vector_complex_get);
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
		dsl_vector_complex_get_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_vector_complex_get_AST;
	}
	
	/// <summary>
	/// Takes one argument. The tree is the root with one child, and it is handed back through
	/// returnAST like every other form here.
	/// </summary>
	public void dsl_vector_complex_free() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_free_AST = null;
		antlr.collections.AST tmp304_AST = null;
		tmp304_AST = (antlr.collections.AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp304_AST);
		match(LITERAL__dsl_vector_complex_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The final RPAREN ends the rule. Its token is consumed but never added to the tree, as
		// with LPAREN and each COMMA.
		match(RPAREN);
		dsl_vector_complex_free_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_vector_complex_free_AST;
	}
}
