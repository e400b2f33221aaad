/*
 * Turns calls to several built-in linear-algebra and statistics functions, written as
 * keyword(expr, ...), into syntax trees whose root is the keyword token. It also holds the packed
 * token-set tables the parser uses to check lookahead. Each rule method follows one pattern: make
 * a node from the current token and make it the root, consume the keyword and the opening
 * parenthesis, then call exp() once per argument and attach the tree that exp() leaves in the
 * shared returnAST field. Argument trees are attached only when inputState.guessing is zero, so a
 * speculative parse consumes the tokens but builds no children. astFactory must be non-null before
 * any rule runs, and initializeFactory makes sure of that.
 */
using antlr;
using antlr.collections.impl;
using antlr.collections;

public partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Accepts the keyword, '(' and then three comma-separated expressions followed by ')'. It
	/// leaves in returnAST a tree with the keyword as root and the three argument trees as
	/// children, in source order. Any token out of place makes match throw, as the trailing comment
	/// on this line notes.
	/// </summary>
	public void dsl_linalg_HH_solve() //throws RecognitionException, TokenStreamException
	{
		
		// Cleared on entry; returnAST is also the channel through which each exp() call hands back
		// its argument's tree.
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_HH_solve_AST = null;
		
		antlr.collections.AST tmp58_AST = null;
		// The node is built from LT(1) before match consumes the token, because after the match
		// LT(1) would already be '('.
		tmp58_AST = astFactory.create(LT(1));
		// Makes the keyword node the parent; each later addASTChild appends under it, after the
		// children already added.
		astFactory.makeASTRoot(ref currentAST, tmp58_AST);
		match(LITERAL__dsl_linalg_HH_solve);
		match(LPAREN);
		// exp() overwrites returnAST, so its tree has to be attached right away, before the next
		// exp() call replaces it.
		exp();
		// guessing is above zero during syntactic-predicate lookahead. Skipping the attach there
		// keeps the speculative pass from linking nodes that are thrown away.
		if (0 == inputState.guessing)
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
		// makeASTRoot is not guarded by guessing, so during a guess the result is the bare keyword
		// node with no children.
		dsl_linalg_HH_solve_AST = currentAST.root;
		returnAST = dsl_linalg_HH_solve_AST;
	}
	
	/// <summary>
	/// Same pattern as dsl_linalg_HH_solve, but with two arguments. For example, kw(a, b) yields a
	/// root kw with children a and b.
	/// </summary>
	public void dsl_linalg_HH_svx() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_HH_svx_AST = null;
		
		antlr.collections.AST tmp59_AST = null;
		tmp59_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp59_AST);
		// The literal token is checked only after its node has been created, so the node records
		// the keyword token itself.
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
		match(RPAREN);
		dsl_linalg_HH_svx_AST = currentAST.root;
		returnAST = dsl_linalg_HH_svx_AST;
	}
	
	/// <summary>
	/// Same pattern with four arguments. For example, kw(a, b, c, d) yields a root kw with children
	/// a, b, c, d, in that order.
	/// </summary>
	public void dsl_linalg_solve_symm_tridiag() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_solve_symm_tridiag_AST = null;
		
		antlr.collections.AST tmp60_AST = null;
		tmp60_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp60_AST);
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
		// Reached only after exactly four expressions. A fifth argument makes match(RPAREN) see a
		// COMMA and throw.
		match(RPAREN);
		dsl_linalg_solve_symm_tridiag_AST = currentAST.root;
		returnAST = dsl_linalg_solve_symm_tridiag_AST;
	}
	
	/// <summary>
	/// Four-argument rule built the same way as dsl_linalg_solve_symm_tridiag, differing only in
	/// the keyword it matches.
	/// </summary>
	public void dsl_linalg_solve_symm_cyc_tridiag() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_solve_symm_cyc_tridiag_AST = null;
		
		antlr.collections.AST tmp61_AST = null;
		tmp61_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp61_AST);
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
		dsl_linalg_solve_symm_cyc_tridiag_AST = currentAST.root;
		returnAST = dsl_linalg_solve_symm_cyc_tridiag_AST;
	}
	
	/// <summary>
	/// Four-argument rule with the same shape: the keyword is the root and the four expression
	/// trees are its ordered children.
	/// </summary>
	public void dsl_stats_sd_m() //throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_stats_sd_m_AST = null;
		
		antlr.collections.AST tmp62_AST = null;
		tmp62_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp62_AST);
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
		dsl_stats_sd_m_AST = currentAST.root;
		returnAST = dsl_stats_sd_m_AST;
	}
	
	
	/// <summary>
	/// Creates a factory only if none is set, then configures whichever factory is present. A
	/// factory assigned earlier is kept but still reconfigured.
	/// </summary>
	private void initializeFactory()
	{
		if (astFactory == null)
		{
			astFactory = new antlr.ASTFactory();
		}
		initializeASTFactory( astFactory );
	}
	/// <summary>
	/// Static, so another factory meant to build trees for this grammar can be given the same
	/// setting.
	/// </summary>
	public static void initializeASTFactory( antlr.ASTFactory factory )
	{
		// Tells the factory the highest node type it must handle.
		factory.setMaxNodeType(643);
	}
	
	/// <summary>
	/// Each token set packs membership bits into longs. A token type t is a member when bit t % 64
	/// of data[t / 64] is set. For example, type 130 maps to data[2], bit 2. An entry of -1L sets
	/// all 64 bits of that word.
	/// </summary>
	private static long[] mk_tokenSet_0_()
	{
		long[] data = new long[20];
		data[0]=144396663053441984L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		// The words above data[9] stay zero, so no type of 640 or more (10 × 64) is ever in this
		// set.
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Matches set 0 in every word except data[0], so the two sets differ only among types below
	/// 64.
	/// </summary>
	private static long[] mk_tokenSet_1_()
	{
		long[] data = new long[20];
		data[0]=720857415470120898L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Eleven words, but only data[0] is nonzero, so every member lies below 64.
	/// </summary>
	private static long[] mk_tokenSet_2_()
	{
		long[] data = new long[11];
		data[0]=2814749783883808L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_3_()
	{
		long[] data = new long[20];
		data[0]=144115188075855872L;
		data[1]=9223369943536173632L;
		data[2]=-481036337154L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=127L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Sets 4 and 5 share every word except data[0].
	/// </summary>
	private static long[] mk_tokenSet_4_()
	{
		long[] data = new long[20];
		data[0]=448L;
		data[1]=0L;
		data[2]=343597383680L;
		data[3]=0L;
		data[4]=0L;
		data[5]=0L;
		data[6]=0L;
		data[7]=0L;
		data[8]=0L;
		data[9]=234881152L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_5_()
	{
		long[] data = new long[20];
		data[0]=384L;
		data[1]=0L;
		data[2]=343597383680L;
		data[3]=0L;
		data[4]=0L;
		data[5]=0L;
		data[6]=0L;
		data[7]=0L;
		data[8]=0L;
		data[9]=234881152L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Shares data[1] through data[9] with sets 0, 1 and 12. These sets vary only in data[0], the
	/// types below 64.
	/// </summary>
	private static long[] mk_tokenSet_6_()
	{
		long[] data = new long[20];
		data[0]=720857415470120914L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_7_()
	{
		long[] data = new long[11];
		data[0]=79375943433453568L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Words 1 through 9 equal those of set 10, and data[0] equals that of set 11. Word by word,
	/// this set is the union of sets 10 and 11.
	/// </summary>
	private static long[] mk_tokenSet_8_()
	{
		long[] data = new long[20];
		data[0]=131163009821180032L;
		data[1]=4627202326521971264L;
		data[2]=-9048947393822722L;
		data[3]=-309237645317L;
		data[4]=-2684181077681046017L;
		data[5]=-577L;
		data[6]=-2023109985042433L;
		data[7]=4606056518343720902L;
		data[8]=-11408506883L;
		data[9]=127L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_9_()
	{
		long[] data = new long[11];
		data[0]=576460752316015634L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Identical to set 8 except that data[0] is zero, so it holds no type below 64.
	/// </summary>
	private static long[] mk_tokenSet_10_()
	{
		long[] data = new long[20];
		data[0]=0L;
		data[1]=4627202326521971264L;
		data[2]=-9048947393822722L;
		data[3]=-309237645317L;
		data[4]=-2684181077681046017L;
		data[5]=-577L;
		data[6]=-2023109985042433L;
		data[7]=4606056518343720902L;
		data[8]=-11408506883L;
		data[9]=127L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_11_()
	{
		long[] data = new long[11];
		data[0]=131163009821180032L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_12_()
	{
		long[] data = new long[20];
		data[0]=863560899338534866L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// The only short set with two nonzero words, so its members lie below 128. data[0] is
	/// negative, which means bit 63 is set.
	/// </summary>
	private static long[] mk_tokenSet_13_()
	{
		long[] data = new long[11];
		data[0]=-4611686018427387904L;
		data[1]=196031L;
		for (int i = 2; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_14_()
	{
		long[] data = new long[20];
		data[0]=730990515053264850L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_15_()
	{
		long[] data = new long[20];
		data[0]=733809662330011602L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Differs from set 27 in data[0], data[2] and data[9]. In data[2] it uses -2L, setting every
	/// bit except bit 0.
	/// </summary>
	private static long[] mk_tokenSet_16_()
	{
		long[] data = new long[20];
		data[0]=864691128455004146L;
		data[1]=9223369943536173632L;
		data[2]=-2L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881535L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_17_()
	{
		long[] data = new long[11];
		data[0]=76561193666347008L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_18_()
	{
		long[] data = new long[11];
		data[0]=126153566126604416L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_19_()
	{
		long[] data = new long[20];
		data[0]=810370855996358642L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_20_()
	{
		long[] data = new long[20];
		data[0]=142989288052621456L;
		data[1]=4627202326521971264L;
		data[2]=-9048947393822722L;
		data[3]=-309237645317L;
		data[4]=-2684181077681046017L;
		data[5]=-577L;
		data[6]=-2023109985042433L;
		data[7]=4606056518343720902L;
		data[8]=-11408506883L;
		data[9]=127L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_21_()
	{
		long[] data = new long[11];
		data[0]=126153634843984000L;
		for (int i = 1; i<=10; i++) { data[i]=0L; }
		return data;
	}
	
	private static long[] mk_tokenSet_22_()
	{
		long[] data = new long[20];
		data[0]=720857415457528768L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Only data[2] and data[9] are nonzero, so members come only from types 128–191 and 576–639.
	/// </summary>
	private static long[] mk_tokenSet_23_()
	{
		long[] data = new long[20];
		data[0]=0L;
		data[1]=0L;
		data[2]=412316860416L;
		data[3]=0L;
		data[4]=0L;
		data[5]=0L;
		data[6]=0L;
		data[7]=0L;
		data[8]=0L;
		data[9]=384L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Sets 24 to 27 share data[0] and the words from data[3] on. They differ only in data[1] and
	/// data[2].
	/// </summary>
	private static long[] mk_tokenSet_24_()
	{
		long[] data = new long[20];
		data[0]=730990514650611666L;
		data[1]=9223369956421075520L;
		data[2]=-137438953473L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Differs from set 24 only in data[1].
	/// </summary>
	private static long[] mk_tokenSet_25_()
	{
		long[] data = new long[20];
		data[0]=730990514650611666L;
		data[1]=9223369947831140928L;
		data[2]=-137438953473L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Differs from set 25 only in data[2]: -2L there versus -1L, which is bit 0 of that word, type
	/// 128.
	/// </summary>
	private static long[] mk_tokenSet_26_()
	{
		long[] data = new long[20];
		data[0]=730990514650611666L;
		data[1]=9223369947831140928L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
	/// <summary>
	/// Differs from set 26 only in data[1], where it equals the value used by sets 0, 1 and 12.
	/// </summary>
	private static long[] mk_tokenSet_27_()
	{
		long[] data = new long[20];
		data[0]=730990514650611666L;
		data[1]=9223369943536173632L;
		data[2]=-137438953474L;
		data[3]=-1L;
		data[4]=-1L;
		data[5]=-1L;
		data[6]=-1L;
		data[7]=-1L;
		data[8]=-1L;
		data[9]=234881279L;
		for (int i = 10; i<=19; i++) { data[i]=0L; }
		return data;
	}
	
}
