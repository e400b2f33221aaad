/*
 * Parses call-shaped keyword forms for LuaParser. Each rule accepts one reserved keyword token,
 * then a parenthesized, comma-separated list with a fixed number of expressions, and builds an
 * ANTLR tree. The keyword node is the tree's root, and the argument subtrees are its children in
 * source order. Every rule follows the same path: clear returnAST, make a node from the lookahead
 * token and set it as root, then match the keyword and LPAREN. After that it alternates exp()
 * calls with attaching the result, matching COMMA between arguments and RPAREN at the end.
 * Children are attached only when inputState.guessing is zero, so trial parses run by syntactic
 * predicates build no child links.
 */
using TokenBuffer			= antlr.TokenBuffer;
using TokenStreamException	= antlr.TokenStreamException;
using TokenStreamIOException= antlr.TokenStreamIOException;
using ANTLRException		= antlr.ANTLRException;
using LLkParser	= antlr.LLkParser;
using Token					= antlr.Token;
using IToken				= antlr.IToken;
using TokenStream			= antlr.TokenStream;
using RecognitionException	= antlr.RecognitionException;
using NoViableAltException	= antlr.NoViableAltException;
using MismatchedTokenException	= antlr.MismatchedTokenException;
using SemanticException		= antlr.SemanticException;
using ParserSharedInputState	= antlr.ParserSharedInputState;
using BitSet				= antlr.collections.impl.BitSet;
using ASTPair				= antlr.ASTPair;
using ASTFactory			= antlr.ASTFactory;
using ASTArray				= antlr.collections.impl.ASTArray;


	          public 
	          partial class 
	                 LuaParser : antlr.LLkParser
	    {

  /// <summary>
  /// Accepts the Qvec keyword with exactly three arguments. For keyword(a, b, c) the result is a
  /// tree rooted at the keyword node with children a, b, c in that order. The method returns void:
  /// the caller reads the tree from the returnAST field afterwards.
  /// </summary>
  public void dsl_linalg_QR_Qvec() { 
		// This is cleared first, so if the keyword match throws, the caller sees no tree instead
		// of a stale one left by an earlier rule.
		returnAST = null;
		// This root/child cursor is local to this call. Nested exp() calls build their own, so
		// this pair only ever holds the keyword root and its direct arguments.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_Qvec_AST = null;
		antlr.collections.AST tmp561_AST = null;
		// The node is built from LT(1) before match consumes that token; after match, the
		// lookahead would already be LPAREN.
		tmp561_AST = astFactory.create(LT(1));
		// Making the keyword the root means each later addASTChild hangs an argument beneath it,
		// not beside it as a sibling.
		astFactory.makeASTRoot(ref currentAST, tmp561_AST);
		// match throws a mismatch exception if the lookahead is not this keyword's token type,
		// ending the rule before any argument is read.
		match(LITERAL__dsl_linalg_QR_Qvec);
		// The parenthesis is checked but never added to the tree, so the tree holds only the
		// keyword and its arguments.
		match(LPAREN);
		exp();
		// The result of exp() is read from returnAST and must be attached now, before the next
		// exp() call overwrites the field. While guessing, the attachment is skipped because the
		// trial parse is rewound and its tree discarded.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Commas only separate arguments. A missing comma after the first argument makes this
		// match throw instead of letting two expressions run together.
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
		// Requiring RPAREN right after the third argument rejects extra ones: keyword(a, b, c, d)
		// fails here on the comma before d.
		match(RPAREN);
		// currentAST.root is still the keyword node set by makeASTRoot, now carrying its three
		// children.
		dsl_linalg_QR_Qvec_AST = currentAST.root;
		// The tree goes back through returnAST, the same channel this rule used to collect each
		// exp() result.
		returnAST = dsl_linalg_QR_Qvec_AST;
	}
	
	/// <summary>
	/// Two-argument form. keyword(x, y) yields the keyword root with children x then y; compared
	/// with the Qvec rule, one COMMA/exp pair is dropped.
	/// </summary>
	public void dsl_linalg_QR_Rsvx() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_Rsvx_AST = null;
		antlr.collections.AST tmp562_AST = null;
		tmp562_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp562_AST);
		match(LITERAL__dsl_linalg_QR_Rsvx);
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
		// With two arguments, keyword(x) fails at the COMMA match and keyword(x, y, z) fails here
		// at RPAREN.
		match(RPAREN);
		dsl_linalg_QR_Rsvx_AST = currentAST.root;
		returnAST = dsl_linalg_QR_Rsvx_AST;
	}
	
	/// <summary>
	/// Four-argument form. For keyword(a, b, c, d), three commas are matched and the root ends with
	/// four children in source order.
	/// </summary>
	public void dsl_linalg_QR_unpack() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_unpack_AST = null;
		antlr.collections.AST tmp563_AST = null;
		tmp563_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp563_AST);
		match(LITERAL__dsl_linalg_QR_unpack);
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
		// Closing the list here fixes the count at four; the tree's child order always mirrors the
		// argument order.
		match(RPAREN);
		dsl_linalg_QR_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_QR_unpack_AST;
	}
	
	/// <summary>
	/// Four-argument form, built the same way as the unpack rule just above but anchored on its own
	/// keyword token. The root node's token type tells the two forms apart later.
	/// </summary>
	public void dsl_linalg_QR_QRsolve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_QRsolve_AST = null;
		antlr.collections.AST tmp564_AST = null;
		tmp564_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp564_AST);
		match(LITERAL__dsl_linalg_QR_QRsolve);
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
		// A call with only three arguments reaches this point expecting a COMMA, so it fails with
		// a mismatch rather than producing a short tree.
		match(RPAREN);
		dsl_linalg_QR_QRsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QR_QRsolve_AST;
	}
	
	/// <summary>
	/// Four-argument form. keyword(a, b, c, d) becomes the keyword root with children a, b, c, d.
	/// </summary>
	public void dsl_linalg_QR_update() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_update_AST = null;
		antlr.collections.AST tmp565_AST = null;
		tmp565_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp565_AST);
		match(LITERAL__dsl_linalg_QR_update);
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
		// Exactly four children are attached in normal parsing; while guessing, none are.
		match(RPAREN);
		dsl_linalg_QR_update_AST = currentAST.root;
		returnAST = dsl_linalg_QR_update_AST;
	}
	
	/// <summary>
	/// Three-argument form, the same shape as the Qvec rule under a different keyword token.
	/// </summary>
	public void dsl_linalg_R_solve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_R_solve_AST = null;
		antlr.collections.AST tmp566_AST = null;
		tmp566_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp566_AST);
		match(LITERAL__dsl_linalg_R_solve);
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
		// With three arguments, two COMMA matches come before this RPAREN.
		match(RPAREN);
		dsl_linalg_R_solve_AST = currentAST.root;
		returnAST = dsl_linalg_R_solve_AST;
	}
	
	/// <summary>
	/// Two-argument form. keyword(x, y) gives a root with two children.
	/// </summary>
	public void dsl_linalg_R_svx() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_R_svx_AST = null;
		antlr.collections.AST tmp567_AST = null;
		tmp567_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp567_AST);
		match(LITERAL__dsl_linalg_R_svx);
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
		// A trailing comma such as keyword(x, y,) is rejected here, since a COMMA is seen where
		// RPAREN is required.
		match(RPAREN);
		dsl_linalg_R_svx_AST = currentAST.root;
		returnAST = dsl_linalg_R_svx_AST;
	}
	
	/// <summary>
	/// Five-argument form. Four commas separate the arguments, and the root gets five children in
	/// order.
	/// </summary>
	public void dsl_linalg_QRPT_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_decomp_AST = null;
		antlr.collections.AST tmp568_AST = null;
		tmp568_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp568_AST);
		match(LITERAL__dsl_linalg_QRPT_decomp);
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
		// Reaching RPAREN means all five exp() calls returned; each result was attached right
		// after its call because returnAST is reused.
		match(RPAREN);
		dsl_linalg_QRPT_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_decomp_AST;
	}
	
	/// <summary>
	/// Seven-argument form, the longest in this set alongside the bidiag unpack rule. keyword(a, b,
	/// c, d, e, f, g) yields a root with seven children.
	/// </summary>
	public void dsl_linalg_QRPT_decomp2() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_decomp2_AST = null;
		antlr.collections.AST tmp569_AST = null;
		tmp569_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp569_AST);
		match(LITERAL__dsl_linalg_QRPT_decomp2);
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
		// Six COMMA matches precede this point; an argument count other than seven fails at either
		// a COMMA or this RPAREN.
		match(RPAREN);
		dsl_linalg_QRPT_decomp2_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_decomp2_AST;
	}
	
	/// <summary>
	/// Five-argument form. The root node comes from this rule's own keyword token, and the five
	/// expression subtrees are attached as children.
	/// </summary>
	public void dsl_linalg_QRPT_solve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_solve_AST = null;
		antlr.collections.AST tmp570_AST = null;
		tmp570_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp570_AST);
		match(LITERAL__dsl_linalg_QRPT_solve);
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
		// The finished tree has one root and five direct children. Any nesting within the
		// arguments sits under those children, not under the root.
		match(RPAREN);
		dsl_linalg_QRPT_solve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_solve_AST;
	}
	
	/// <summary>
	/// Four-argument form. keyword(a, b, c, d) produces four children beneath the keyword node.
	/// </summary>
	public void dsl_linalg_QRPT_svx() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_svx_AST = null;
		antlr.collections.AST tmp571_AST = null;
		tmp571_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp571_AST);
		match(LITERAL__dsl_linalg_QRPT_svx);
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
		// With four arguments, the list ends after the third comma's expression.
		match(RPAREN);
		dsl_linalg_QRPT_svx_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_svx_AST;
	}
	
	/// <summary>
	/// Five-argument form, the same count as the QRPT solve rule but anchored on a different
	/// keyword token.
	/// </summary>
	public void dsl_linalg_QRPT_QRsolve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_QRsolve_AST = null;
		antlr.collections.AST tmp572_AST = null;
		tmp572_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp572_AST);
		match(LITERAL__dsl_linalg_QRPT_QRsolve);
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
		// Five children have been attached by now, unless guessing was active, in which case the
		// root has none.
		match(RPAREN);
		dsl_linalg_QRPT_QRsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_QRsolve_AST;
	}
	
	/// <summary>
	/// Five-argument form. For keyword(a, b, c, d, e) the children are a through e in that order.
	/// </summary>
	public void dsl_linalg_QRPT_update() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_update_AST = null;
		antlr.collections.AST tmp573_AST = null;
		tmp573_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp573_AST);
		match(LITERAL__dsl_linalg_QRPT_update);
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
		// The fixed count is enforced only by this sequence of matches; the grammar offers no
		// optional arguments here.
		match(RPAREN);
		dsl_linalg_QRPT_update_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_update_AST;
	}
	
	/// <summary>
	/// Four-argument form with the usual keyword-root layout.
	/// </summary>
	public void dsl_linalg_QRPT_Rsolve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_Rsolve_AST = null;
		antlr.collections.AST tmp574_AST = null;
		tmp574_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp574_AST);
		match(LITERAL__dsl_linalg_QRPT_Rsolve);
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
		// After four exp() calls and three commas, the closing parenthesis must follow
		// immediately.
		match(RPAREN);
		dsl_linalg_QRPT_Rsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_Rsolve_AST;
	}
	
	/// <summary>
	/// Three-argument form. keyword(a, b, c) yields three children.
	/// </summary>
	public void dsl_linalg_QRPT_Rsvx() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_Rsvx_AST = null;
		antlr.collections.AST tmp575_AST = null;
		tmp575_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp575_AST);
		match(LITERAL__dsl_linalg_QRPT_Rsvx);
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
		// A fourth argument would be met by this RPAREN match and rejected.
		match(RPAREN);
		dsl_linalg_QRPT_Rsvx_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_Rsvx_AST;
	}
	
	/// <summary>
	/// Four-argument form. The root takes four expression subtrees in source order.
	/// </summary>
	public void dsl_linalg_SV_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_AST = null;
		antlr.collections.AST tmp576_AST = null;
		tmp576_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp576_AST);
		match(LITERAL__dsl_linalg_SV_decomp);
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
		// The caller reads the tree through returnAST; currentAST itself goes out of scope when
		// the rule returns.
		match(RPAREN);
		dsl_linalg_SV_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_AST;
	}
	
	/// <summary>
	/// Five-argument form, one argument longer than the plain SV decomp rule above it.
	/// </summary>
	public void dsl_linalg_SV_decomp_mod() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_mod_AST = null;
		antlr.collections.AST tmp577_AST = null;
		tmp577_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp577_AST);
		match(LITERAL__dsl_linalg_SV_decomp_mod);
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
		// Five COMMA/exp steps end here; argument positions are not named or checked beyond being
		// expressions.
		match(RPAREN);
		dsl_linalg_SV_decomp_mod_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_mod_AST;
	}
	
	/// <summary>
	/// Three-argument form. keyword(a, b, c) becomes a root with three children.
	/// </summary>
	public void dsl_linalg_SV_decomp_jacobi() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_jacobi_AST = null;
		antlr.collections.AST tmp578_AST = null;
		tmp578_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp578_AST);
		match(LITERAL__dsl_linalg_SV_decomp_jacobi);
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
		// Each argument is parsed by exp(), so any expression form that rule accepts is allowed in
		// every position.
		match(RPAREN);
		dsl_linalg_SV_decomp_jacobi_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_jacobi_AST;
	}
	
	/// <summary>
	/// Five-argument form using the same layout as the other five-argument rules.
	/// </summary>
	public void dsl_linalg_SV_solve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_solve_AST = null;
		antlr.collections.AST tmp579_AST = null;
		tmp579_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp579_AST);
		match(LITERAL__dsl_linalg_SV_solve);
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
		// A call with five arguments passes four COMMA matches before reaching here.
		match(RPAREN);
		dsl_linalg_SV_solve_AST = currentAST.root;
		returnAST = dsl_linalg_SV_solve_AST;
	}
	
	/// <summary>
	/// Single-argument form, the only one in this set. keyword(a) yields a root with one child and
	/// matches no COMMA at all.
	/// </summary>
	public void dsl_linalg_cholesky_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_decomp_AST = null;
		antlr.collections.AST tmp580_AST = null;
		tmp580_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp580_AST);
		match(LITERAL__dsl_linalg_cholesky_decomp);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Since no comma is matched, keyword(a, b) fails here because the COMMA before b is not
		// RPAREN.
		match(RPAREN);
		dsl_linalg_cholesky_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_decomp_AST;
	}
	
	/// <summary>
	/// Three-argument form. The root gets three children in source order.
	/// </summary>
	public void dsl_linalg_cholesky_solve() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_solve_AST = null;
		antlr.collections.AST tmp581_AST = null;
		tmp581_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp581_AST);
		match(LITERAL__dsl_linalg_cholesky_solve);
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
		// The closing match makes three the exact count, not a minimum.
		match(RPAREN);
		dsl_linalg_cholesky_solve_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_solve_AST;
	}
	
	/// <summary>
	/// Two-argument form. keyword(x, y) yields two children under the keyword node.
	/// </summary>
	public void dsl_linalg_cholesky_svx() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_svx_AST = null;
		antlr.collections.AST tmp582_AST = null;
		tmp582_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp582_AST);
		match(LITERAL__dsl_linalg_cholesky_svx);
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
		// Empty parentheses are not accepted: the rule always calls exp() at least once before any
		// RPAREN.
		match(RPAREN);
		dsl_linalg_cholesky_svx_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_svx_AST;
	}
	
	/// <summary>
	/// Two-argument form with the standard keyword-root tree.
	/// </summary>
	public void dsl_linalg_symmtd_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_decomp_AST = null;
		antlr.collections.AST tmp583_AST = null;
		tmp583_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp583_AST);
		match(LITERAL__dsl_linalg_symmtd_decomp);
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
		// After the second argument, only a closing parenthesis is accepted.
		match(RPAREN);
		dsl_linalg_symmtd_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_decomp_AST;
	}
	
	/// <summary>
	/// Five-argument form. keyword(a, b, c, d, e) gives five children.
	/// </summary>
	public void dsl_linalg_symmtd_unpack() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_unpack_AST = null;
		antlr.collections.AST tmp584_AST = null;
		tmp584_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp584_AST);
		match(LITERAL__dsl_linalg_symmtd_unpack);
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
		// Five attached children at this point; the tree shape matches the hermtd unpack rule, and
		// only the root token differs.
		match(RPAREN);
		dsl_linalg_symmtd_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_unpack_AST;
	}
	
	/// <summary>
	/// Three-argument form. keyword(a, b, c) yields three children in order.
	/// </summary>
	public void dsl_linalg_symmtd_unpack_T() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_unpack_T_AST = null;
		antlr.collections.AST tmp585_AST = null;
		tmp585_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp585_AST);
		match(LITERAL__dsl_linalg_symmtd_unpack_T);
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
		// The list length is fixed at three by the two preceding COMMA matches and this RPAREN.
		match(RPAREN);
		dsl_linalg_symmtd_unpack_T_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_unpack_T_AST;
	}
	
	/// <summary>
	/// Two-argument form, paired in shape with the symmtd decomp rule.
	/// </summary>
	public void dsl_linalg_hermtd_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_decomp_AST = null;
		antlr.collections.AST tmp586_AST = null;
		tmp586_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp586_AST);
		match(LITERAL__dsl_linalg_hermtd_decomp);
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
		// A missing closing parenthesis makes this match throw after both arguments have already
		// been parsed.
		match(RPAREN);
		dsl_linalg_hermtd_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_decomp_AST;
	}
	
	/// <summary>
	/// Five-argument form. The root node comes from this rule's keyword, with five expression
	/// children.
	/// </summary>
	public void dsl_linalg_hermtd_unpack() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_unpack_AST = null;
		antlr.collections.AST tmp587_AST = null;
		tmp587_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp587_AST);
		match(LITERAL__dsl_linalg_hermtd_unpack);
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
		// Four commas have been consumed; the fifth argument must be followed directly by RPAREN.
		match(RPAREN);
		dsl_linalg_hermtd_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_unpack_AST;
	}
	
	/// <summary>
	/// Three-argument form with the usual layout.
	/// </summary>
	public void dsl_linalg_hermtd_unpack_T() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_unpack_T_AST = null;
		antlr.collections.AST tmp588_AST = null;
		tmp588_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp588_AST);
		match(LITERAL__dsl_linalg_hermtd_unpack_T);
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
		// As in the other rules, the parentheses and commas leave no nodes in the result.
		match(RPAREN);
		dsl_linalg_hermtd_unpack_T_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_unpack_T_AST;
	}
	
	/// <summary>
	/// Three-argument form. keyword(a, b, c) becomes the keyword root with children a, b, c.
	/// </summary>
	public void dsl_linalg_bidiag_decomp() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_decomp_AST = null;
		antlr.collections.AST tmp589_AST = null;
		tmp589_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp589_AST);
		match(LITERAL__dsl_linalg_bidiag_decomp);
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
		// Three COMMA/exp pairs are not used here; the list is one exp() followed by two COMMA/exp
		// pairs.
		match(RPAREN);
		dsl_linalg_bidiag_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_bidiag_decomp_AST;
	}
	
	/// <summary>
	/// Seven-argument form. Six commas separate the arguments, and the root ends with seven
	/// children.
	/// </summary>
	public void dsl_linalg_bidiag_unpack() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack_AST = null;
		antlr.collections.AST tmp590_AST = null;
		tmp590_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp590_AST);
		match(LITERAL__dsl_linalg_bidiag_unpack);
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
		// Only after all seven exp() calls and their attachments is the list closed; a shorter
		// call fails at the next expected COMMA.
		match(RPAREN);
		dsl_linalg_bidiag_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack_AST;
	}
	
	/// <summary>
	/// Four-argument form. keyword(a, b, c, d) yields four children in source order.
	/// </summary>
	public void dsl_linalg_bidiag_unpack2() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack2_AST = null;
		antlr.collections.AST tmp591_AST = null;
		tmp591_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp591_AST);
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
		// The closing parenthesis follows the fourth argument, fixing the count.
		match(RPAREN);
		dsl_linalg_bidiag_unpack2_AST = currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack2_AST;
	}
	
	/// <summary>
	/// Three-argument form, the last rule here. keyword(a, b, c) gives a root with three children.
	/// </summary>
	public void dsl_linalg_bidiag_unpack_B() { 
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_unpack_B_AST = null;
		antlr.collections.AST tmp592_AST = null;
		tmp592_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp592_AST);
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
		// After RPAREN the rule publishes the keyword-rooted tree through returnAST, as every rule
		// here does.
		match(RPAREN);
		dsl_linalg_bidiag_unpack_B_AST = currentAST.root;
		returnAST = dsl_linalg_bidiag_unpack_B_AST;
	}
	}
