/*
 * Parses fixed-arity call forms and holds the static builders for the parser's lookahead token
 * sets. Each rule method makes the current lookahead token the root of a new tree. It then matches
 * the keyword and an opening parenthesis, alternates exp() calls with commas while attaching each
 * argument tree as a child, and matches the closing parenthesis. Argument trees pass through the
 * shared returnAST field: exp() leaves its result there, and the caller must read it before the
 * next rule call overwrites it. Each mk_tokenSet builder returns a new array of 64-bit words used
 * as a bitset over token types.
 */
using antlr.collections;

namespace BellaTo.AntlrParser
{
public partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Recognizes the keyword followed by exactly seven comma-separated expressions in parentheses.
	/// Nothing loops, so a call with six or eight arguments fails at one of the match calls. For
	/// input kw(a,b,c,d,e,f,g), the result is a tree rooted at the keyword node with children a
	/// through g in source order; parentheses and commas add no nodes.
	/// </summary>
	public void dsl_linalg_bidiag_unpack() //throws RecognitionException, TokenStreamException
{
		
		// Cleared first so that a caller does not receive a tree left by an earlier rule before
		// this one has built its own.
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack_AST = null;
		antlr.collections.AST tmp328_AST = null;
		// The node is built from LT(1) before match consumes that token, so the root carries the
		// keyword token itself; makeASTRoot makes it the parent of every child added afterwards.
		tmp328_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp328_AST);
		// match throws when the token type differs, which is how a wrong keyword or missing
		// punctuation stops the rule before any later step runs.
		match(LITERAL__dsl_linalg_bidiag_unpack);
		match(LPAREN);
		exp();
		// exp() has just left its tree in returnAST. It is attached only when inputState.guessing
		// is zero, because during a syntactic predicate the parser only tests whether the input
		// fits and keeps no tree.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The comma is matched but never added to currentAST, so separators leave no trace in the
		// result.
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
		// currentAST.root is now the keyword node with its seven children. Publishing it through
		// returnAST is how the calling rule receives the result, the same way this method read
		// each exp() result.
		dsl_linalg_bidiag_unpack_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack_AST;
	}
	
	/// <summary>
	/// Same shape with four arguments: keyword, '(', four expressions separated by three commas,
	/// then ')'. The root is the keyword node and the children are the four expression trees in
	/// order.
	/// </summary>
	public void dsl_linalg_bidiag_unpack2() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack2_AST = null;
		antlr.collections.AST tmp337_AST = null;
		tmp337_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp337_AST);
		match(LITERAL__dsl_linalg_bidiag_unpack2);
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
		dsl_linalg_bidiag_unpack2_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack2_AST;
}
	
	/// <summary>
	/// Three-argument form: keyword, '(', three expressions separated by two commas, then ')',
	/// giving a keyword root with three children.
	/// </summary>
	public void dsl_linalg_bidiag_unpack_B() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack_B_AST = null;
		antlr.collections.AST tmp342_AST = null;
		tmp342_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp342_AST);
		match(LITERAL__dsl_linalg_bidiag_unpack_B);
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
		dsl_linalg_bidiag_unpack_B_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack_B_AST;
}
	
	/// <summary>
	/// Three-argument form with the same tree shape as the rule above; only the keyword token
	/// matched at the start differs.
	/// </summary>
	public void dsl_linalg_HH_solve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_HH_solve_AST = null;
		antlr.collections.AST tmp346_AST = null;
		tmp346_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp346_AST);
		match(LITERAL__dsl_linalg_HH_solve);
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
		dsl_linalg_HH_solve_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_HH_solve_AST;
	}
	
	/// <summary>
	/// Smallest form here, with two arguments: for kw(x, y) the tree is the keyword root with
	/// children x and y.
	/// </summary>
	public void dsl_linalg_HH_svx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_HH_svx_AST = null;
		antlr.collections.AST tmp350_AST = null;
		tmp350_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp350_AST);
		match(LITERAL__dsl_linalg_HH_svx);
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
		// A third argument makes this match fail on the comma, since nothing here loops back to
		// exp().
		match(RPAREN);
		dsl_linalg_HH_svx_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_HH_svx_AST;
	}
	
	/// <summary>
	/// Four-argument form: the keyword root gets the four expression trees as children, in source
	/// order.
	/// </summary>
	public void dsl_linalg_solve_symm_tridiag() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_solve_symm_tridiag_AST = null;
		antlr.collections.AST tmp354_AST = null;
		tmp354_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp354_AST);
		match(LITERAL__dsl_linalg_solve_symm_tridiag);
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
		dsl_linalg_solve_symm_tridiag_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_solve_symm_tridiag_AST;
	}
	
	/// <summary>
	/// Differs from the rule above only in the keyword token it matches, so the trees the two rules
	/// produce are told apart solely by their root token type.
	/// </summary>
	public void dsl_linalg_solve_symm_cyc_tridiag() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_solve_symm_cyc_tridiag_AST = null;
		antlr.collections.AST tmp362_AST = null;
		tmp362_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp362_AST);
		match(LITERAL__dsl_linalg_solve_symm_cyc_tridiag);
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
		dsl_linalg_solve_symm_cyc_tridiag_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_linalg_solve_symm_cyc_tridiag_AST;
	}
	
	/// <summary>
	/// Four-argument form built the same way: keyword root, four expression children, and no nodes
	/// for punctuation.
	/// </summary>
	public void dsl_stats_sd_m() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_stats_sd_m_AST = null;
		antlr.collections.AST tmp370_AST = null;
		tmp370_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp370_AST);
		match(LITERAL__dsl_stats_sd_m);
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
		dsl_stats_sd_m_AST = (antlr.collections.AST)currentAST.root;
		returnAST = dsl_stats_sd_m_AST;
	}
	
	/// <summary>
	/// Creates the default factory only when none is set, so a factory assigned earlier is kept. In
	/// both cases the factory is then configured through initializeASTFactory.
	/// </summary>
	void initializeFactory()
	{
		if (astFactory == null ) {
			astFactory = new antlr.ASTFactory();
		}
		initializeASTFactory( astFactory );
	}
	/// <summary>
	/// Static, so a factory created outside this parser can be given the same configuration.
	/// </summary>
	public static void initializeASTFactory( antlr.ASTFactory factory )
	{
		// Records EXPONENT as the highest token type the factory has to handle when it creates
		// nodes.
		factory.setMaxNodeType(EXPONENT);

	}
	
	/// <summary>
	/// Each long holds 64 token types: token type t is bit (t mod 64) of word t/64. Words 0 to 2
	/// carry selected bits, words 3 through 9 are filled completely, and the word at index
	/// LITERAL_end gets its own mask.
	/// </summary>
	private static long[] mk_tokenSet_0_()
	{
		// The array length comes from the token-type constant LITERAL_elseif. Every index written
		// below, including LITERAL_end and the loop up to RPAREN, must be less than that length or
		// the assignment throws IndexOutOfRangeException.
		long[] data = new long[LITERAL_elseif];
		data[0] = 144396663053441984L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		// -1L has all 64 bits set, so every token type covered by words 3 through 9 is a member.
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		// Leaves the words from index LITERAL_while through RPAREN empty, so no token type in
		// their range belongs to the set.
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Built like set 0 except for the first word. Words 1, 2, 3 through 9 and LITERAL_end match
	/// set 0, so the two sets differ only among token types 0 to 63.
	/// </summary>
	private static long[] mk_tokenSet_1_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 720857415470120898L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Only the first word carries bits, so members are limited to token types 0 to 63; the loop
	/// through LITERAL_end leaves every other word empty.
	/// </summary>
	private static long[] mk_tokenSet_2_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 2814749783883808L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_3_()
	{
		// The length here comes from LPAREN. Words 3 through 9 are full, and the words from
		// LITERAL_end to LITERAL_require are left empty.
		long[] data = new long[LPAREN];
		data[0] = 144115188075855872L;
		data[1] = -54043259624775104L;
		data[2] = -117440513L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		for (int i = LITERAL_end; i<=LITERAL_require; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Unlike the sets above, word 1 and words 3 through 9 are empty here, so members come only
	/// from words 0 and 2 and the word at LITERAL_end.
	/// </summary>
	private static long[] mk_tokenSet_4_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 448L;
		data[1] = 0L;
		data[2] = 83886080L;
		for (int i = 3; i<=9; i++) {
			data[i] = 0L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Same layout as set 4, with a different first word; words 2 and LITERAL_end are identical.
	/// </summary>
	private static long[] mk_tokenSet_5_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 384L;
		data[1] = 0L;
		data[2] = 83886080L;
		for (int i = 3; i<=9; i++) {
			data[i] = 0L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Follows the set 0 layout; only the first word differs from sets 0 and 1.
	/// </summary>
	private static long[] mk_tokenSet_6_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 720857415470120914L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Single-word set: members come only from token types 0 to 63.
	/// </summary>
	private static long[] mk_tokenSet_7_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 79375943433453568L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Every word from 0 to 9 is given explicitly rather than filled by a loop, because words 3
	/// through 9 are not all full here.
	/// </summary>
	private static long[] mk_tokenSet_8_()
	{
		long[] data = new long[LPAREN];
		data[0] = 131163009821180032L;
		data[1] = -62987722619977152L;
		data[2] = -10192416769L;
		data[3] = -1152921504606846977L;
		data[4] = -2415919105L;
		data[5] = 9202401872185392635L;
		data[6] = -5L;
		data[7] = -8214581525870542849L;
		data[8] = -396360747678007297L;
		data[9] = -89128961L;
		for (int i = LITERAL_end; i<=LITERAL_require; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_9_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 576460752316015634L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Words 1 through 9 equal those of sets 8 and 20. Word 0 is zero, so none of token types 0 to
	/// 63 belongs to this set.
	/// </summary>
	private static long[] mk_tokenSet_10_()
	{
		long[] data = new long[LPAREN];
		data[0] = 0L;
		data[1] = -62987722619977152L;
		data[2] = -10192416769L;
		data[3] = -1152921504606846977L;
		data[4] = -2415919105L;
		data[5] = 9202401872185392635L;
		data[6] = -5L;
		data[7] = -8214581525870542849L;
		data[8] = -396360747678007297L;
		data[9] = -89128961L;
		for (int i = LITERAL_end; i<=LITERAL_require; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_11_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 131163009821180032L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Follows the set 0 layout with its own first word.
	/// </summary>
	private static long[] mk_tokenSet_12_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 863560899338534866L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Members come only from words 0 and 1; the loop starts at 2 and leaves the rest empty through
	/// LITERAL_end.
	/// </summary>
	private static long[] mk_tokenSet_13_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = -4611686018427387904L;
		data[1] = 23999L;
		for (int i = 2; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Sets 14 and 15 share words 1 onward with set 0 and differ only in their first word.
	/// </summary>
	private static long[] mk_tokenSet_14_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 730990515053264850L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_15_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 733809662330011602L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Departs from the common layout: the loop starts at word 2, so word 2 is also full, and the
	/// LITERAL_end word uses a different mask.
	/// </summary>
	private static long[] mk_tokenSet_16_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 864691128455004146L;
		data[1] = -54043259624775104L;
		for (int i = 2; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835011L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Single-word sets 17 and 18 again limit members to token types 0 to 63.
	/// </summary>
	private static long[] mk_tokenSet_17_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 76561193666347008L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_18_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 126153566126604416L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_19_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 810370855996358642L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Shares words 1 through 9 with sets 8 and 10; only the first word differs.
	/// </summary>
	private static long[] mk_tokenSet_20_()
	{
		long[] data = new long[LPAREN];
		data[0] = 142989288052621456L;
		data[1] = -62987722619977152L;
		data[2] = -10192416769L;
		data[3] = -1152921504606846977L;
		data[4] = -2415919105L;
		data[5] = 9202401872185392635L;
		data[6] = -5L;
		data[7] = -8214581525870542849L;
		data[8] = -396360747678007297L;
		data[9] = -89128961L;
		for (int i = LITERAL_end; i<=LITERAL_require; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_21_()
	{
		long[] data = new long[LITERAL_while];
		data[0] = 126153634843984000L;
		for (int i = 1; i<=LITERAL_end; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Follows the set 0 layout with its own first word.
	/// </summary>
	private static long[] mk_tokenSet_22_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 720857415457528768L;
		data[1] = -54043259624775104L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Words 0 and 1 are zero and words 3 through 9 are empty, so members come only from word 2 and
	/// the word at LITERAL_end.
	/// </summary>
	private static long[] mk_tokenSet_23_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 0L;
		data[1] = 0L;
		data[2] = 100663296L;
		for (int i = 3; i<=9; i++) {
			data[i] = 0L;
		}
		data[LITERAL_end] = 3L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	/// <summary>
	/// Sets 24, 25 and 26 share their first word, word 2 and the LITERAL_end word; they differ only
	/// in word 1.
	/// </summary>
	private static long[] mk_tokenSet_24_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 730990514650611666L;
		data[1] = -18014460995198400L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_25_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 730990514650611666L;
		data[1] = -18014462068940224L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
	private static long[] mk_tokenSet_26_()
	{
		long[] data = new long[LITERAL_elseif];
		data[0] = 730990514650611666L;
		data[1] = -54043259087904192L;
		data[2] = -33554433L;
		for (int i = 3; i<=9; i++) {
			data[i] = -1L;
		}
		data[LITERAL_end] = 1835009L;
		for (int i = LITERAL_while; i<=RPAREN; i++)
		{
			data[i] = 0L;
		}
		return data;
	}
	
}
}
