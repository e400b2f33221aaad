/*
 * Recognises calls to built-in matrix, vector and linear-algebra operations, each written as a
 * keyword token followed by a parenthesised, comma-separated list holding a fixed number of
 * expressions for that keyword. Each rule builds a tree whose root is the keyword node and whose
 * children are the argument subtrees in source order, with parentheses and commas left out. All
 * rules share the parser's returnAST field: a rule clears it, each exp() call leaves one
 * argument's tree there, and the rule attaches that tree before the next exp() call overwrites it,
 * finally leaving its own tree there for the caller. Children are attached only when
 * inputState.guessing is zero, so during syntactic-predicate lookahead the rules still consume
 * tokens and check structure but keep no argument subtrees. No rule here catches exceptions, so a
 * wrong or missing token makes match fail and the error reaches the caller.
 */
using System.CodeDom.Compiler;
using antlr.collections;
namespace BellaTo.AntlrParser {
public 	partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Accepts exactly one argument, so input such as dsl_matrix_complex_free(m) yields a two-level
	/// tree: the keyword node as root with the subtree for m as its only child. Writing a second
	/// argument fails at the RPAREN match, because a COMMA is seen there instead.
	/// </summary>
	public void dsl_matrix_complex_free() //throws RecognitionException, TokenStreamException
{
		
		// Cleared first so that a failure at the keyword or the opening parenthesis leaves null
		// here, not the tree of whichever rule ran before.
		returnAST = null;
		// Local builder that tracks the root and the last child of the tree being grown; exp()
		// takes no arguments, so it cannot touch this builder and returns its result only through
		// returnAST.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_matrix_complex_free_AST = null;
		antlr.collections.AST tmp211_AST = null;
		// The node is made from the lookahead token before match consumes it; taking LT(1) after
		// the match would yield the LPAREN token instead of the keyword.
		tmp211_AST = astFactory.create(LT(1));
		// Makes the keyword node the root, so every child added afterwards hangs beneath it; this
		// runs even while guessing, unlike the child attachment below.
		astFactory.makeASTRoot(ref currentAST, tmp211_AST);
		// Consumes the keyword only if it really is the lookahead; on any other token match
		// throws, so a caller should enter this rule only when LT(1) is this keyword.
		match(LITERAL__dsl_matrix_complex_free);
		// Parentheses are matched but never added to the tree, so the result holds only the
		// keyword and its arguments.
		match(LPAREN);
		exp();
		// While a syntactic predicate is being tested, guessing is above zero and the argument
		// subtree is not attached, because at that point the parser only checks whether the tokens
		// fit.
		if (0 == inputState.guessing)
		{
			// This must happen before any further rule call, since the next call would overwrite
			// returnAST and the argument tree would be lost.
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// A missing closing parenthesis, or a comma starting an extra argument, fails here.
		match(RPAREN);
		// The root is still the keyword node created from LT(1); with one child added, the tree
		// reads as (keyword arg).
		dsl_matrix_complex_free_AST = currentAST.root;
		// Leaves the finished tree in the shared field, where the calling rule picks it up just as
		// this rule picked up the result of exp().
		returnAST = dsl_matrix_complex_free_AST;
	}
	
	/// <summary>
	/// Same single-argument shape as the matrix free rule: dsl_vector_complex_alloc(n) becomes a
	/// keyword root with one child, the tree for n.
	/// </summary>
	public void dsl_vector_complex_alloc() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_alloc_AST = null;
		antlr.collections.AST tmp213_AST = null;
		tmp213_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp213_AST);
		match(LITERAL__dsl_vector_complex_alloc);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The list is closed right after the one expression, so no optional further arguments are
		// accepted.
		match(RPAREN);
		dsl_vector_complex_alloc_AST = currentAST.root;
		returnAST = dsl_vector_complex_alloc_AST;
	}
	
	/// <summary>
	/// Takes three arguments in fixed order; dsl_vector_complex_set(v, i, z) gives a root with
	/// children v, i, z from left to right, because each is appended after the one before it.
	/// </summary>
	public void dsl_vector_complex_set() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_set_AST = null;
		antlr.collections.AST tmp215_AST = null;
		tmp215_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp215_AST);
		match(LITERAL__dsl_vector_complex_set);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			// Attaching the first argument now keeps it from being lost when the second exp()
			// replaces returnAST.
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Commas separate the arguments but, like the parentheses, leave no node in the tree.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Only reached after three expressions, so a successful parse always gives the root
		// exactly three children.
		match(RPAREN);
		dsl_vector_complex_set_AST = currentAST.root;
		returnAST = dsl_vector_complex_set_AST;
	}
	
	/// <summary>
	/// Two arguments: for dsl_vector_complex_get(v, 0) the tree is the keyword with children v and
	/// then 0. Supplying a third argument fails at the RPAREN match.
	/// </summary>
	public void dsl_vector_complex_get() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_get_AST = null;
		antlr.collections.AST tmp220_AST = null;
		tmp220_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp220_AST);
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
		dsl_vector_complex_get_AST = currentAST.root;
		returnAST = dsl_vector_complex_get_AST;
	}
	
	/// <summary>
	/// One argument, built like the other free rules; exp() is always called once before RPAREN is
	/// matched, so this rule itself offers no empty-list form.
	/// </summary>
	public void dsl_vector_complex_free() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_vector_complex_free_AST = null;
		antlr.collections.AST tmp222_AST = null;
		tmp222_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp222_AST);
		match(LITERAL__dsl_vector_complex_free);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_vector_complex_free_AST = currentAST.root;
		returnAST = dsl_vector_complex_free_AST;
	}
	
	/// <summary>
	/// Three arguments, appended as the first, second and third children of the keyword root.
	/// </summary>
	public void dsl_linalg_QR_Qvec() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_Qvec_AST = null;
		antlr.collections.AST tmp224_AST = null;
		tmp224_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp224_AST);
		match(LITERAL__dsl_linalg_QR_Qvec);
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
		// After the third argument only RPAREN is accepted, so the child count of a successful
		// parse is always exactly three.
		match(RPAREN);
		dsl_linalg_QR_Qvec_AST = currentAST.root;
		returnAST = dsl_linalg_QR_Qvec_AST;
	}
	
	/// <summary>
	/// Two arguments; the root ends up with exactly two children, in source order.
	/// </summary>
	public void dsl_linalg_QR_Rsvx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_Rsvx_AST = null;
		antlr.collections.AST tmp228_AST = null;
		tmp228_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp228_AST);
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
		match(RPAREN);
		dsl_linalg_QR_Rsvx_AST = currentAST.root;
		returnAST = dsl_linalg_QR_Rsvx_AST;
	}
	
	/// <summary>
	/// Four arguments: for dsl_linalg_QR_unpack(a, b, c, d) the tree is the keyword root with
	/// children a, b, c, d. Each exp() result is attached before the following COMMA is matched.
	/// </summary>
	public void dsl_linalg_QR_unpack() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_unpack_AST = null;
		antlr.collections.AST tmp231_AST = null;
		tmp231_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp231_AST);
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
		// This third comma makes the fourth argument mandatory; a list that stops after three
		// arguments fails at this match.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_QR_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_QR_unpack_AST;
	}
	
	/// <summary>
	/// Also four arguments, parsed with the same steps as QR_unpack; in the built tree only the
	/// keyword node at the root tells the two apart.
	/// </summary>
	public void dsl_linalg_QR_QRsolve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_QRsolve_AST = null;
		antlr.collections.AST tmp235_AST = null;
		tmp235_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp235_AST);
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
		match(RPAREN);
		dsl_linalg_QR_QRsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QR_QRsolve_AST;
	}
	
	/// <summary>
	/// Four arguments again; the root token type is the only thing that separates its tree from the
	/// other four-argument rules here.
	/// </summary>
	public void dsl_linalg_QR_update() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QR_update_AST = null;
		antlr.collections.AST tmp240_AST = null;
		tmp240_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp240_AST);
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
		match(RPAREN);
		dsl_linalg_QR_update_AST = currentAST.root;
		returnAST = dsl_linalg_QR_update_AST;
	}
	
	/// <summary>
	/// Three arguments, giving a root with three children; the layout matches QR_Qvec and differs
	/// only in the root keyword.
	/// </summary>
	public void dsl_linalg_R_solve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_R_solve_AST = null;
		antlr.collections.AST tmp244_AST = null;
		tmp244_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp244_AST);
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
		match(RPAREN);
		dsl_linalg_R_solve_AST = currentAST.root;
		returnAST = dsl_linalg_R_solve_AST;
	}
	
	/// <summary>
	/// Two arguments, with the same tree layout as QR_Rsvx.
	/// </summary>
	public void dsl_linalg_R_svx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_R_svx_AST = null;
		antlr.collections.AST tmp248_AST = null;
		tmp248_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp248_AST);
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
		match(RPAREN);
		dsl_linalg_R_svx_AST = currentAST.root;
		returnAST = dsl_linalg_R_svx_AST;
	}
	
	/// <summary>
	/// Five arguments: dsl_linalg_QRPT_decomp(a, b, c, d, e) yields a root with five children in
	/// that order, and exactly four commas must appear between them.
	/// </summary>
	public void dsl_linalg_QRPT_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_decomp_AST = null;
		antlr.collections.AST tmp252_AST = null;
		tmp252_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp252_AST);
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
		// The last separator before the fifth argument; ending the list after four arguments fails
		// here.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_QRPT_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_decomp_AST;
	}
	
	/// <summary>
	/// The longest list among these rules: seven arguments separated by six commas. For
	/// dsl_linalg_QRPT_decomp2(a, b, c, d, e, f, g) a successful parse gives the keyword root the
	/// seven children a to g.
	/// </summary>
	public void dsl_linalg_QRPT_decomp2() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_decomp2_AST = null;
		antlr.collections.AST tmp254_AST = null;
		tmp254_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp254_AST);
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
		// This exp() overwrites returnAST as well, so the sixth argument's subtree has to be
		// attached before this call is made.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_QRPT_decomp2_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_decomp2_AST;
	}
	
	/// <summary>
	/// Five arguments, parsed through the same sequence of exp and COMMA steps as QRPT_decomp.
	/// </summary>
	public void dsl_linalg_QRPT_solve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_solve_AST = null;
		antlr.collections.AST tmp257_AST = null;
		tmp257_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp257_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_solve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_solve_AST;
	}
	
	/// <summary>
	/// Four arguments; after the fourth expression only RPAREN is accepted.
	/// </summary>
	public void dsl_linalg_QRPT_svx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_svx_AST = null;
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp261_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_svx_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_svx_AST;
	}
	
	/// <summary>
	/// Five arguments, each turning into one child of the keyword root in source order.
	/// </summary>
	public void dsl_linalg_QRPT_QRsolve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_QRsolve_AST = null;
		antlr.collections.AST tmp263_AST = null;
		tmp263_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp263_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_QRsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_QRsolve_AST;
	}
	
	/// <summary>
	/// Five arguments; in the built tree only the keyword root sets it apart from QRPT_solve and
	/// QRPT_QRsolve.
	/// </summary>
	public void dsl_linalg_QRPT_update() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_update_AST = null;
		antlr.collections.AST tmp271_AST = null;
		tmp271_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp271_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_update_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_update_AST;
	}
	
	/// <summary>
	/// Four arguments, giving the root four children.
	/// </summary>
	public void dsl_linalg_QRPT_Rsolve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_Rsolve_AST = null;
		antlr.collections.AST tmp274_AST = null;
		tmp274_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp274_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_Rsolve_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_Rsolve_AST;
	}
	
	/// <summary>
	/// Three arguments, one fewer than QRPT_Rsolve; a fourth argument fails at the RPAREN match.
	/// </summary>
	public void dsl_linalg_QRPT_Rsvx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_QRPT_Rsvx_AST = null;
		antlr.collections.AST tmp278_AST = null;
		tmp278_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp278_AST);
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
		match(RPAREN);
		dsl_linalg_QRPT_Rsvx_AST = currentAST.root;
		returnAST = dsl_linalg_QRPT_Rsvx_AST;
	}
	
	/// <summary>
	/// Four arguments, giving the root four children in source order.
	/// </summary>
	public void dsl_linalg_SV_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_AST = null;
		antlr.collections.AST tmp282_AST = null;
		tmp282_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp282_AST);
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
		match(RPAREN);
		dsl_linalg_SV_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_AST;
	}
	
	/// <summary>
	/// Five arguments, one more than SV_decomp; passing only four fails at the fourth COMMA match.
	/// </summary>
	public void dsl_linalg_SV_decomp_mod() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_mod_AST = null;
		antlr.collections.AST tmp284_AST = null;
		tmp284_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp284_AST);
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
		match(RPAREN);
		dsl_linalg_SV_decomp_mod_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_mod_AST;
	}
	
	/// <summary>
	/// Three arguments, one fewer than SV_decomp; a fourth argument fails at RPAREN.
	/// </summary>
	public void dsl_linalg_SV_decomp_jacobi() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_decomp_jacobi_AST = null;
		antlr.collections.AST tmp286_AST = null;
		tmp286_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp286_AST);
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
		match(RPAREN);
		dsl_linalg_SV_decomp_jacobi_AST = currentAST.root;
		returnAST = dsl_linalg_SV_decomp_jacobi_AST;
	}
	
	/// <summary>
	/// Five arguments, attached one by one as the keyword root's children.
	/// </summary>
	public void dsl_linalg_SV_solve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_SV_solve_AST = null;
		antlr.collections.AST tmp288_AST = null;
		tmp288_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp288_AST);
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
		// While guessing, none of the five argument subtrees is kept, but the keyword root created
		// earlier is still set as currentAST.root.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_SV_solve_AST = currentAST.root;
		returnAST = dsl_linalg_SV_solve_AST;
	}
	
	/// <summary>
	/// A single argument: the tree is the keyword root over one expression subtree.
	/// </summary>
	public void dsl_linalg_cholesky_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_decomp_AST = null;
		antlr.collections.AST tmp291_AST = null;
		tmp291_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp291_AST);
		match(LITERAL__dsl_linalg_cholesky_decomp);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_linalg_cholesky_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_decomp_AST;
	}
	
	/// <summary>
	/// Three arguments, giving the root three children.
	/// </summary>
	public void dsl_linalg_cholesky_solve() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_solve_AST = null;
		antlr.collections.AST tmp293_AST = null;
		tmp293_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp293_AST);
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
		match(RPAREN);
		dsl_linalg_cholesky_solve_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_solve_AST;
	}
	
	/// <summary>
	/// Two arguments; a third fails at the RPAREN match.
	/// </summary>
	public void dsl_linalg_cholesky_svx() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_cholesky_svx_AST = null;
		antlr.collections.AST tmp295_AST = null;
		tmp295_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp295_AST);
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
		match(RPAREN);
		dsl_linalg_cholesky_svx_AST = currentAST.root;
		returnAST = dsl_linalg_cholesky_svx_AST;
	}
	
	/// <summary>
	/// Two arguments, giving the root two children in source order.
	/// </summary>
	public void dsl_linalg_symmtd_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_decomp_AST = null;
		antlr.collections.AST tmp298_AST = null;
		tmp298_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp298_AST);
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
		match(RPAREN);
		dsl_linalg_symmtd_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_decomp_AST;
	}
	
	/// <summary>
	/// Five arguments, giving the root five children; four commas are required between them.
	/// </summary>
	public void dsl_linalg_symmtd_unpack() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_unpack_AST = null;
		antlr.collections.AST tmp301_AST = null;
		tmp301_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp301_AST);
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
		match(RPAREN);
		dsl_linalg_symmtd_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_unpack_AST;
	}
	
	/// <summary>
	/// Three arguments, two fewer than symmtd_unpack; the parse stops at RPAREN after the third
	/// expression.
	/// </summary>
	public void dsl_linalg_symmtd_unpack_T() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_symmtd_unpack_T_AST = null;
		antlr.collections.AST tmp304_AST = null;
		tmp304_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp304_AST);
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
		match(RPAREN);
		dsl_linalg_symmtd_unpack_T_AST = currentAST.root;
		returnAST = dsl_linalg_symmtd_unpack_T_AST;
	}
	
	/// <summary>
	/// Two arguments, the same tree shape as symmtd_decomp.
	/// </summary>
	public void dsl_linalg_hermtd_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_decomp_AST = null;
		antlr.collections.AST tmp307_AST = null;
		tmp307_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp307_AST);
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
		match(RPAREN);
		dsl_linalg_hermtd_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_decomp_AST;
	}
	
	/// <summary>
	/// Five arguments, the same tree shape as symmtd_unpack and differing only in the root keyword.
	/// </summary>
	public void dsl_linalg_hermtd_unpack() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_unpack_AST = null;
		antlr.collections.AST tmp310_AST = null;
		tmp310_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp310_AST);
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
		match(RPAREN);
		dsl_linalg_hermtd_unpack_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_unpack_AST;
	}
	
	/// <summary>
	/// Three arguments, the same shape as symmtd_unpack_T.
	/// </summary>
	public void dsl_linalg_hermtd_unpack_T() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_hermtd_unpack_T_AST = null;
		antlr.collections.AST tmp313_AST = null;
		tmp313_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp313_AST);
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
		match(RPAREN);
		dsl_linalg_hermtd_unpack_T_AST = currentAST.root;
		returnAST = dsl_linalg_hermtd_unpack_T_AST;
	}
	
	/// <summary>
	/// Three arguments: for dsl_linalg_bidiag_decomp(a, b, c) the tree is the keyword root with
	/// children a, b and c.
	/// </summary>
	public void dsl_linalg_bidiag_decomp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		antlr.ASTPair currentAST = new antlr.ASTPair();
		antlr.collections.AST dsl_linalg_bidiag_decomp_AST = null;
		antlr.collections.AST tmp316_AST = null;
		tmp316_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp316_AST);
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
		// Closing the list here means a successful parse always yields exactly three argument
		// children.
		match(RPAREN);
		dsl_linalg_bidiag_decomp_AST = currentAST.root;
		returnAST = dsl_linalg_bidiag_decomp_AST;
	}
	
	
}
}
