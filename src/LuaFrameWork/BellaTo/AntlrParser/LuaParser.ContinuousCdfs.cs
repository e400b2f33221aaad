// $ANTLR 2.7.7 (20130312): "lua.g" -> "LuaParser.cs"$
namespace BellaTo.AntlrParser
{
    // Generate the header common to all output files.


    using TokenBuffer              = antlr.TokenBuffer;
    using TokenStreamException     = antlr.TokenStreamException;
    using TokenStreamIOException   = antlr.TokenStreamIOException;
    using ANTLRException           = antlr.ANTLRException;
    using LLkParser                = antlr.LLkParser;
    using Token                    = antlr.Token;
    using IToken                   = antlr.IToken;
    using TokenStream              = antlr.TokenStream;
    using RecognitionException     = antlr.RecognitionException;
    using NoViableAltException     = antlr.NoViableAltException;
    using MismatchedTokenException = antlr.MismatchedTokenException;
    using SemanticException        = antlr.SemanticException;
    using ParserSharedInputState   = antlr.ParserSharedInputState;
    using BitSet                   = antlr.collections.impl.BitSet;
    using AST                      = antlr.collections.AST;
	using ASTFactory               = antlr.ASTFactory;

	public 	partial class LuaParser : antlr.LLkParser
	{
		/// <summary>
		/// Parses calls to a family of built-in distribution functions written as a keyword, a
		/// parenthesised argument list, and commas between arguments, and builds a small tree for
		/// each. Each method follows the same steps: it makes a node from the keyword token and
		/// sets it as the tree root, then matches the opening parenthesis. It then calls exp() once
		/// per argument and attaches each returned subtree as a child in source order, and finally
		/// matches the closing parenthesis. The laplace, rayleigh, chisq, exponential and tdist
		/// rules take two arguments; exppow, fdist, beta, flat, lognormal and gumbel1 take three.
		/// Results go back through the shared returnAST field, which exp() also uses. No method
		/// catches errors, so a mismatched token leaves the rule at once and the error goes to the
		/// caller.
		/// </summary>
		public void dsl_cdf_laplace_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			// returnAST is cleared on entry so that a caller never sees a tree left over from an
			// earlier rule. On success it is set again at the end of the method. If an error is
			// thrown after exp() has run, returnAST still holds that argument's subtree, not this
			// rule's tree.
			returnAST = null;
			// currentAST gathers the root and the children for this one rule call only. A new pair
			// is made each time, so nested or repeated calls do not share partial trees.
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_laplace_Q_AST = null;
			antlr.collections.AST tmp307_AST = null;
			// LT(1) looks at the keyword token before match() consumes it. The node has to be made
			// first, because after the match LT(1) would be the opening parenthesis and the root
			// would hold the wrong token.
			tmp307_AST = astFactory.create(LT(1));
			// The keyword node becomes the root, so the arguments attached later become its
			// children. For dsl_cdf_laplace_Q(x, y) the tree is the keyword node with child x,
			// then child y.
			astFactory.makeASTRoot(ref currentAST, tmp307_AST);
			// If the next token is not this keyword, match() throws and nothing after this line
			// runs. The node already made for the root is then dropped along with currentAST.
			match(LITERAL__dsl_cdf_laplace_Q);
			// The parenthesis is checked and consumed but never added to the tree. Only the
			// keyword and the argument expressions appear in the result.
			match(LPAREN);
			// exp() parses one full expression and leaves its subtree in returnAST. That subtree
			// has to be read before the next exp() call overwrites it.
			exp();
			// A nonzero guessing level means a syntactic predicate is only testing whether this
			// input fits. Tokens are still consumed, but no children are attached, so the tree
			// holds just the root while guessing.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The comma separates the two arguments and, like the parentheses, is left out of the
			// tree. Input with one argument fails here because the comma is missing.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A third argument fails here, because a comma is found where the closing parenthesis
			// is required. This is how the two-argument count is enforced.
			match(RPAREN);
			// root is the keyword node set by makeASTRoot. After a normal parse it has exactly two
			// children, one for each argument.
			dsl_cdf_laplace_Q_AST = (antlr.collections.AST)currentAST.root;
			// The finished tree is published through returnAST, the same field exp() used to hand
			// its subtrees to this method. The calling rule reads it from there.
			returnAST = dsl_cdf_laplace_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_laplace_Pinv(a, b) with exactly two arguments. It yields a root for the
		/// keyword whose children are the trees for a and b, in that order.
		/// </summary>
		public void dsl_cdf_laplace_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			// The same reset-then-publish use of returnAST as the other rules, so callers must
			// read the result straight after the call.
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_laplace_Pinv_AST = null;
			antlr.collections.AST tmp308_AST = null;
			tmp308_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp308_AST);
			match(LITERAL__dsl_cdf_laplace_Pinv);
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
			dsl_cdf_laplace_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_laplace_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_laplace_Qinv(a, b). Its tree is the keyword node with two argument
		/// children, and the parentheses and comma are dropped.
		/// </summary>
		public void dsl_cdf_laplace_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_laplace_Qinv_AST = null;
			antlr.collections.AST tmp309_AST = null;
			tmp309_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp309_AST);
			match(LITERAL__dsl_cdf_laplace_Qinv);
			match(LPAREN);
			// While guessing is nonzero, this exp() call still consumes the argument's tokens, but
			// its subtree is not attached.
			exp();
			if (0 == inputState.guessing)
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
			dsl_cdf_laplace_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_laplace_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_rayleigh_P(a, b), exactly two arguments. For rayleigh_P(x, 2) the root
		/// is the keyword with children x and 2.
		/// </summary>
		public void dsl_cdf_rayleigh_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_P_AST = null;
			antlr.collections.AST tmp310_AST = null;
			tmp310_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp310_AST);
			match(LITERAL__dsl_cdf_rayleigh_P);
			match(LPAREN);
			// The first argument is parsed before the comma is checked. A syntax error inside it
			// is raised by exp(), not by this rule.
			exp();
			if (0 == inputState.guessing)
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
			dsl_cdf_rayleigh_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_rayleigh_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_rayleigh_Q(a, b) and builds the keyword root with two ordered argument
		/// children.
		/// </summary>
		public void dsl_cdf_rayleigh_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Q_AST = null;
			antlr.collections.AST tmp311_AST = null;
			tmp311_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp311_AST);
			match(LITERAL__dsl_cdf_rayleigh_Q);
			match(LPAREN);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A missing comma after the first argument makes match() throw here, and the rule
			// stops without setting its tree.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_rayleigh_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_rayleigh_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_rayleigh_Pinv(a, b). The tree is the keyword node over the two argument
		/// subtrees, in source order.
		/// </summary>
		public void dsl_cdf_rayleigh_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Pinv_AST = null;
			antlr.collections.AST tmp312_AST = null;
			tmp312_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp312_AST);
			match(LITERAL__dsl_cdf_rayleigh_Pinv);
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
			dsl_cdf_rayleigh_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_rayleigh_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_rayleigh_Qinv(a, b). Its tree has the same two-child shape as the other
		/// rayleigh rules, so later stages can tell them apart only by the root token.
		/// </summary>
		public void dsl_cdf_rayleigh_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Qinv_AST = null;
			antlr.collections.AST tmp313_AST = null;
			tmp313_AST = astFactory.create(LT(1));
			// The root token type comes from LITERAL__dsl_cdf_rayleigh_Qinv through LT(1). This is
			// the only part of the tree that differs from the sibling rules.
			astFactory.makeASTRoot(ref currentAST, tmp313_AST);
			match(LITERAL__dsl_cdf_rayleigh_Qinv);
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
			dsl_cdf_rayleigh_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_rayleigh_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_chisq_P(a, b). For chisq_P(x, 3) the tree is the keyword root with child
		/// x, then child 3.
		/// </summary>
		public void dsl_cdf_chisq_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_P_AST = null;
			antlr.collections.AST tmp314_AST = null;
			tmp314_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp314_AST);
			match(LITERAL__dsl_cdf_chisq_P);
			match(LPAREN);
			// Each argument may itself be a nested call. exp() returns that call's whole subtree,
			// and it is attached as one child.
			exp();
			if (0 == inputState.guessing)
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
			dsl_cdf_chisq_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_chisq_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_chisq_Q(a, b) and builds a keyword root with two argument children.
		/// </summary>
		public void dsl_cdf_chisq_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Q_AST = null;
			antlr.collections.AST tmp315_AST = null;
			tmp315_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp315_AST);
			match(LITERAL__dsl_cdf_chisq_Q);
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
			// If a third argument is given, a comma sits here instead of RPAREN and the match
			// fails.
			match(RPAREN);
			dsl_cdf_chisq_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_chisq_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_chisq_Pinv(a, b). The two argument trees become children of the keyword
		/// node, in source order.
		/// </summary>
		public void dsl_cdf_chisq_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Pinv_AST = null;
			antlr.collections.AST tmp316_AST = null;
			tmp316_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp316_AST);
			match(LITERAL__dsl_cdf_chisq_Pinv);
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
			dsl_cdf_chisq_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_chisq_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_chisq_Qinv(a, b), with exactly two arguments, and builds the same
		/// two-child tree as the other chisq rules.
		/// </summary>
		public void dsl_cdf_chisq_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Qinv_AST = null;
			antlr.collections.AST tmp317_AST = null;
			tmp317_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp317_AST);
			match(LITERAL__dsl_cdf_chisq_Qinv);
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
			dsl_cdf_chisq_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_chisq_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_exponential_P(a, b). For exponential_P(t, 1.5) the root is the keyword
		/// with children t and 1.5.
		/// </summary>
		public void dsl_cdf_exponential_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_P_AST = null;
			antlr.collections.AST tmp318_AST = null;
			tmp318_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp318_AST);
			match(LITERAL__dsl_cdf_exponential_P);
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
			dsl_cdf_exponential_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exponential_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_exponential_Q(a, b) and yields a keyword root with two children.
		/// </summary>
		public void dsl_cdf_exponential_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Q_AST = null;
			antlr.collections.AST tmp319_AST = null;
			tmp319_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp319_AST);
			match(LITERAL__dsl_cdf_exponential_Q);
			match(LPAREN);
			exp();
			// The addASTChild calls run in the order the arguments are parsed, so child order
			// matches the written order.
			if (0 == inputState.guessing)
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
			dsl_cdf_exponential_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exponential_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_exponential_Pinv(a, b). Parentheses and the comma are consumed but are
		/// not kept in the tree.
		/// </summary>
		public void dsl_cdf_exponential_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Pinv_AST = null;
			antlr.collections.AST tmp320_AST = null;
			tmp320_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp320_AST);
			match(LITERAL__dsl_cdf_exponential_Pinv);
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
			dsl_cdf_exponential_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exponential_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_exponential_Qinv(a, b), with exactly two arguments, under the keyword
		/// node.
		/// </summary>
		public void dsl_cdf_exponential_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Qinv_AST = null;
			antlr.collections.AST tmp321_AST = null;
			tmp321_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp321_AST);
			match(LITERAL__dsl_cdf_exponential_Qinv);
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
			dsl_cdf_exponential_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exponential_Qinv_AST;
		}
		
		/// <summary>
		/// Unlike the rules above, this one takes three arguments: dsl_cdf_exppow_P(a, b, c). For
		/// exppow_P(x, 1, 2) the root has children x, 1 and 2, in that order.
		/// </summary>
		public void dsl_cdf_exppow_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exppow_P_AST = null;
			antlr.collections.AST tmp322_AST = null;
			tmp322_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp322_AST);
			match(LITERAL__dsl_cdf_exppow_P);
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
			// The second comma is required. Input with only two arguments reaches RPAREN here and
			// the match throws.
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_exppow_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exppow_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_exppow_Q(a, b, c). It builds a keyword root with three argument
		/// children.
		/// </summary>
		public void dsl_cdf_exppow_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exppow_Q_AST = null;
			antlr.collections.AST tmp323_AST = null;
			tmp323_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp323_AST);
			match(LITERAL__dsl_cdf_exppow_Q);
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
			// After the third argument, only the closing parenthesis is accepted, so a fourth
			// argument fails here.
			match(RPAREN);
			dsl_cdf_exppow_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_exppow_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_tdist_P(a, b) with two arguments. For tdist_P(x, 10) the tree is the
		/// keyword over x and 10.
		/// </summary>
		public void dsl_cdf_tdist_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_P_AST = null;
			antlr.collections.AST tmp324_AST = null;
			tmp324_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp324_AST);
			match(LITERAL__dsl_cdf_tdist_P);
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
			dsl_cdf_tdist_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_tdist_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_tdist_Q(a, b) and builds a two-child keyword tree.
		/// </summary>
		public void dsl_cdf_tdist_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Q_AST = null;
			antlr.collections.AST tmp325_AST = null;
			tmp325_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp325_AST);
			match(LITERAL__dsl_cdf_tdist_Q);
			match(LPAREN);
			// Tree building here depends only on inputState.guessing, which is shared state, so
			// the rule builds nothing extra inside a predicate.
			exp();
			if (0 == inputState.guessing)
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
			dsl_cdf_tdist_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_tdist_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_tdist_Pinv(a, b). The argument subtrees hang under the keyword in the
		/// order written.
		/// </summary>
		public void dsl_cdf_tdist_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Pinv_AST = null;
			antlr.collections.AST tmp326_AST = null;
			tmp326_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp326_AST);
			match(LITERAL__dsl_cdf_tdist_Pinv);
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
			dsl_cdf_tdist_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_tdist_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_tdist_Qinv(a, b), with exactly two arguments. A third one fails at the
		/// closing-parenthesis match.
		/// </summary>
		public void dsl_cdf_tdist_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Qinv_AST = null;
			antlr.collections.AST tmp327_AST = null;
			tmp327_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp327_AST);
			match(LITERAL__dsl_cdf_tdist_Qinv);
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
			dsl_cdf_tdist_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_tdist_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_fdist_P(a, b, c) with three arguments. For fdist_P(x, 3, 7) the root
		/// gets children x, 3 and 7.
		/// </summary>
		public void dsl_cdf_fdist_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			// Reset as in the other rules. On failure the caller must not rely on returnAST
			// holding this rule's tree.
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_P_AST = null;
			antlr.collections.AST tmp328_AST = null;
			tmp328_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp328_AST);
			match(LITERAL__dsl_cdf_fdist_P);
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
			dsl_cdf_fdist_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_fdist_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_fdist_Q(a, b, c) and builds the keyword root over three ordered
		/// children.
		/// </summary>
		public void dsl_cdf_fdist_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Q_AST = null;
			antlr.collections.AST tmp329_AST = null;
			tmp329_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp329_AST);
			match(LITERAL__dsl_cdf_fdist_Q);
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
			dsl_cdf_fdist_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_fdist_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_fdist_Pinv(a, b, c). The three argument trees become children, and the
		/// punctuation is left out.
		/// </summary>
		public void dsl_cdf_fdist_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Pinv_AST = null;
			antlr.collections.AST tmp330_AST = null;
			tmp330_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp330_AST);
			match(LITERAL__dsl_cdf_fdist_Pinv);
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
			dsl_cdf_fdist_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_fdist_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_fdist_Qinv(a, b, c), with exactly three arguments, under the keyword
		/// node.
		/// </summary>
		public void dsl_cdf_fdist_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Qinv_AST = null;
			antlr.collections.AST tmp331_AST = null;
			tmp331_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp331_AST);
			match(LITERAL__dsl_cdf_fdist_Qinv);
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
			dsl_cdf_fdist_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_fdist_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_beta_P(a, b, c). For beta_P(x, 2, 5) the tree is the keyword with
		/// children x, 2 and 5.
		/// </summary>
		public void dsl_cdf_beta_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_P_AST = null;
			antlr.collections.AST tmp332_AST = null;
			tmp332_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp332_AST);
			match(LITERAL__dsl_cdf_beta_P);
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
			dsl_cdf_beta_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_beta_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_beta_Q(a, b, c) and builds a three-child keyword tree.
		/// </summary>
		public void dsl_cdf_beta_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Q_AST = null;
			antlr.collections.AST tmp333_AST = null;
			tmp333_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp333_AST);
			match(LITERAL__dsl_cdf_beta_Q);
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
			dsl_cdf_beta_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_beta_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_beta_Pinv(a, b, c). Each exp() result is attached right after it is
		/// parsed, before the next argument can overwrite returnAST.
		/// </summary>
		public void dsl_cdf_beta_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Pinv_AST = null;
			antlr.collections.AST tmp334_AST = null;
			tmp334_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp334_AST);
			match(LITERAL__dsl_cdf_beta_Pinv);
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
			dsl_cdf_beta_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_beta_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_beta_Qinv(a, b, c), with exactly three arguments, in source order.
		/// </summary>
		public void dsl_cdf_beta_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Qinv_AST = null;
			antlr.collections.AST tmp335_AST = null;
			tmp335_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp335_AST);
			match(LITERAL__dsl_cdf_beta_Qinv);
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
			dsl_cdf_beta_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_beta_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_flat_P(a, b, c). For flat_P(x, 0, 1) the root has children x, 0 and 1.
		/// </summary>
		public void dsl_cdf_flat_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_P_AST = null;
			antlr.collections.AST tmp336_AST = null;
			tmp336_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp336_AST);
			match(LITERAL__dsl_cdf_flat_P);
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
			dsl_cdf_flat_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_flat_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_flat_Q(a, b, c) and builds the keyword root with three argument
		/// children.
		/// </summary>
		public void dsl_cdf_flat_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Q_AST = null;
			antlr.collections.AST tmp337_AST = null;
			tmp337_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp337_AST);
			match(LITERAL__dsl_cdf_flat_Q);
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
			dsl_cdf_flat_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_flat_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_flat_Pinv(a, b, c). With fewer than three arguments, one of the comma
		/// matches throws.
		/// </summary>
		public void dsl_cdf_flat_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Pinv_AST = null;
			antlr.collections.AST tmp338_AST = null;
			tmp338_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp338_AST);
			match(LITERAL__dsl_cdf_flat_Pinv);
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
			dsl_cdf_flat_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_flat_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_flat_Qinv(a, b, c), with exactly three arguments, under the keyword
		/// node.
		/// </summary>
		public void dsl_cdf_flat_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Qinv_AST = null;
			antlr.collections.AST tmp339_AST = null;
			tmp339_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp339_AST);
			match(LITERAL__dsl_cdf_flat_Qinv);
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
			dsl_cdf_flat_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_flat_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_lognormal_P(a, b, c). For lognormal_P(x, 0, 1) the tree is the keyword
		/// over x, 0 and 1.
		/// </summary>
		public void dsl_cdf_lognormal_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_P_AST = null;
			antlr.collections.AST tmp340_AST = null;
			tmp340_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp340_AST);
			match(LITERAL__dsl_cdf_lognormal_P);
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
			dsl_cdf_lognormal_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_lognormal_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_lognormal_Q(a, b, c) and builds a three-child keyword tree.
		/// </summary>
		public void dsl_cdf_lognormal_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Q_AST = null;
			antlr.collections.AST tmp341_AST = null;
			tmp341_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp341_AST);
			match(LITERAL__dsl_cdf_lognormal_Q);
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
			dsl_cdf_lognormal_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_lognormal_Q_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_lognormal_Pinv(a, b, c). Its children are the argument trees, and the
		/// parentheses and commas are dropped.
		/// </summary>
		public void dsl_cdf_lognormal_Pinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Pinv_AST = null;
			antlr.collections.AST tmp342_AST = null;
			tmp342_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp342_AST);
			match(LITERAL__dsl_cdf_lognormal_Pinv);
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
			dsl_cdf_lognormal_Pinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_lognormal_Pinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_lognormal_Qinv(a, b, c), with exactly three arguments, in the order
		/// written.
		/// </summary>
		public void dsl_cdf_lognormal_Qinv() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Qinv_AST = null;
			antlr.collections.AST tmp343_AST = null;
			tmp343_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp343_AST);
			match(LITERAL__dsl_cdf_lognormal_Qinv);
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
			dsl_cdf_lognormal_Qinv_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_lognormal_Qinv_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_gumbel1_P(a, b, c). For gumbel1_P(x, 1, 2) the root gets children x, 1
		/// and 2.
		/// </summary>
		public void dsl_cdf_gumbel1_P() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_P_AST = null;
			antlr.collections.AST tmp344_AST = null;
			tmp344_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp344_AST);
			match(LITERAL__dsl_cdf_gumbel1_P);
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
			dsl_cdf_gumbel1_P_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_gumbel1_P_AST;
		}
		
		/// <summary>
		/// Accepts dsl_cdf_gumbel1_Q(a, b, c), with three arguments, and publishes the keyword tree
		/// through returnAST.
		/// </summary>
		public void dsl_cdf_gumbel1_Q() //throws RecognitionException, TokenStreamException
		{
			#pragma warning disable 168
			#pragma warning restore 168
			
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_Q_AST = null;
			antlr.collections.AST tmp345_AST = null;
			tmp345_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp345_AST);
			match(LITERAL__dsl_cdf_gumbel1_Q);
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
			// The closing parenthesis ends the call. Any extra argument or missing parenthesis
			// makes this match throw to the caller.
			match(RPAREN);
			dsl_cdf_gumbel1_Q_AST = (antlr.collections.AST)currentAST.root;
			returnAST = dsl_cdf_gumbel1_Q_AST;
		}
	}
}
