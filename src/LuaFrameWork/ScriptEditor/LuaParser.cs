/*
 * Parses a family of fixed-arity, call-shaped keyword forms into ANTLR abstract syntax trees, with
 * one LL(k) rule method per keyword. Every method follows the same sequence. It makes the
 * lookahead token the root node and matches the keyword and an opening parenthesis. It then reads
 * comma-separated exp arguments, attaching each argument subtree as a child of the root in source
 * order, and matches the closing parenthesis. Fifteen of the methods take exactly two arguments
 * and twenty-four take exactly three; the count is fixed by how many COMMA matches sit between the
 * exp calls. Results pass between rules through the inherited returnAST field, which exp
 * overwrites on each call, and child attachment is skipped while inputState.guessing is nonzero.
 */
namespace ScriptEditor
{
    using ASTPair = antlr.ASTPair;
    using BitSet = antlr.collections.impl.BitSet;
    using RecognitionException = antlr.RecognitionException;
    
	public 	partial class LuaParser : antlr.LLkParser        
 	{
		/// <summary>
		/// Recognizes K ( a , b ), where K is the LITERAL__dsl_cdf_rayleigh_Q token, and leaves in
		/// returnAST a tree rooted at a node for K with the subtrees for a and b as first and
		/// second children. The parentheses and comma get no nodes. Exceptions from match or exp
		/// are not caught here and propagate to the caller.
		/// </summary>
		public void dsl_cdf_rayleigh_Q() //throws RecognitionException, TokenStreamException
		{
			// Clears the shared result field at entry. It holds this rule's tree only after the
			// last line runs; if a match fails after an exp call, it is left holding that
			// argument's subtree rather than null.
			returnAST = null;
			// Local builder for this rule's tree: the root plus a cursor at the last child added.
			// Because it is local, the nested exp calls cannot disturb it; they report their own
			// trees only through returnAST.
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Q_AST = null;

      		antlr.collections.AST tmp32_AST = null;
      		// The node is built from LT(1) before the keyword is matched, so it carries the
      		// keyword token's type and text. On a fresh ASTPair, makeASTRoot simply installs it as
      		// root.
      		tmp32_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp32_AST);
      		// match compares the current token type with the expected one and throws a recognition
      		// exception on a mismatch; on success it advances the input by one token, the same
      		// token LT(1) peeked at above.
      		match(LITERAL__dsl_cdf_rayleigh_Q);
      		match(LPAREN);
      		exp();
      		// inputState.guessing is nonzero during a syntactic-predicate trial parse, where only
      		// recognition matters, so no child is attached. The root is still created above, so a
      		// trial run leaves a childless node.
      		if( 0==inputState.guessing ) 
     		{
        		// Must run directly after exp, because the next exp call overwrites returnAST and
        		// attaching later would lose this argument. addASTChild appends, so children
        		// appear in argument order.
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// Example: for K ( x , y ), the root is K with children x then y, written K(x y). That
			// root becomes the rule's result.
			dsl_cdf_rayleigh_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_rayleigh_Q_AST;
		}
		
		/// <summary>
		/// Same sequence as the rule above, keyed on LITERAL__dsl_cdf_rayleigh_Pinv. With
		/// single-token arguments, K ( a , b ) consumes exactly six tokens (K, LPAREN, a, COMMA, b,
		/// RPAREN) and returns K with two children.
		/// </summary>
		public void dsl_cdf_rayleigh_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Pinv_AST = null;

      		antlr.collections.AST tmp33_AST = null;
      		tmp33_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp33_AST);
      		match(LITERAL__dsl_cdf_rayleigh_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// After the second argument the next token must be RPAREN. Anything else makes match
			// throw, and the rule ends without assigning its tree to returnAST.
			match(RPAREN);
			dsl_cdf_rayleigh_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_rayleigh_Pinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_rayleigh_Qinv. The argument count comes from the
		/// single COMMA match between the two exp calls, not from any separate check.
		/// </summary>
		public void dsl_cdf_rayleigh_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_rayleigh_Qinv_AST = null;

      		antlr.collections.AST tmp34_AST = null;
      		// The tmp34 name only keeps local names unique across rules. The node it holds is the
      		// root that currentAST.root yields at the end.
      		tmp34_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp34_AST);
      		match(LITERAL__dsl_cdf_rayleigh_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_rayleigh_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_rayleigh_Qinv_AST;
		}
		
		/// <summary>
		/// Recognizes the LITERAL__dsl_cdf_chisq_P keyword followed by two parenthesized,
		/// comma-separated exp arguments. It returns the keyword node as root with those arguments
		/// as ordered children.
		/// </summary>
		public void dsl_cdf_chisq_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_P_AST = null;

      		antlr.collections.AST tmp35_AST = null;
      		tmp35_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp35_AST);
      		match(LITERAL__dsl_cdf_chisq_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Input that ends after the second argument, such as K ( a , b with nothing following,
			// fails here; currentAST is then dropped with the method's locals.
			match(RPAREN);
			dsl_cdf_chisq_P_AST = currentAST.root;
      		returnAST = dsl_cdf_chisq_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_chisq_Q, built the same way: a root from the
		/// lookahead keyword, then one child per exp argument.
		/// </summary>
		public void dsl_cdf_chisq_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Q_AST = null;

      		antlr.collections.AST tmp36_AST = null;
      		tmp36_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp36_AST);
      		match(LITERAL__dsl_cdf_chisq_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			// During a trial parse the second argument is still run through exp, so a malformed
			// argument still makes the trial fail; only the attaching step is skipped.
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_chisq_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_chisq_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_chisq_Pinv. The only structural difference from
		/// the neighbouring two-argument rules is the root token's type.
		/// </summary>
		public void dsl_cdf_chisq_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Pinv_AST = null;

      		antlr.collections.AST tmp37_AST = null;
      		tmp37_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp37_AST);
      		match(LITERAL__dsl_cdf_chisq_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			// This second exp call replaces returnAST, which is why the first argument had to be
			// attached before the COMMA match rather than here.
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_chisq_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_chisq_Pinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_chisq_Qinv. For K ( p , n ) the result is K(p n).
		/// </summary>
		public void dsl_cdf_chisq_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_chisq_Qinv_AST = null;

      		antlr.collections.AST tmp38_AST = null;
      		tmp38_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp38_AST);
      		match(LITERAL__dsl_cdf_chisq_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// RPAREN is consumed but, like LPAREN and COMMA, gets no node, so the closing
			// parenthesis leaves no trace in the tree.
			match(RPAREN);
			dsl_cdf_chisq_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_chisq_Qinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_exponential_P. The first token must be that
		/// keyword; otherwise the first match throws after a root node has already been made from
		/// the unexpected token.
		/// </summary>
		public void dsl_cdf_exponential_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_P_AST = null;

      		antlr.collections.AST tmp39_AST = null;
      		tmp39_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp39_AST);
      		match(LITERAL__dsl_cdf_exponential_P);
      		match(LPAREN);
      		// exp takes no parameters and returns nothing; the only way this rule sees the first
      		// argument's subtree is by reading returnAST right after the call.
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_exponential_P_AST = currentAST.root;
      		returnAST = dsl_cdf_exponential_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_exponential_Q. As with the other two-argument
		/// rules, at least six tokens are consumed.
		/// </summary>
		public void dsl_cdf_exponential_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Q_AST = null;

      		antlr.collections.AST tmp40_AST = null;
      		tmp40_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp40_AST);
      		match(LITERAL__dsl_cdf_exponential_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		// In a real parse this makes the first argument the root's first child, because
        		// currentAST had no children yet.
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_exponential_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_exponential_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_exponential_Pinv. Both arguments are whole exp
		/// subtrees, so each child may itself be deep; this rule adds exactly one level above them.
		/// </summary>
		public void dsl_cdf_exponential_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Pinv_AST = null;

      		antlr.collections.AST tmp41_AST = null;
      		tmp41_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp41_AST);
      		match(LITERAL__dsl_cdf_exponential_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// currentAST.root is still the keyword node from the start. makeASTRoot ran before any
			// child was added, so the arguments hang beneath it rather than above it.
			dsl_cdf_exponential_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_exponential_Pinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_exponential_Qinv, the last of four exponential
		/// forms that all share this two-argument shape.
		/// </summary>
		public void dsl_cdf_exponential_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exponential_Qinv_AST = null;

      		antlr.collections.AST tmp42_AST = null;
      		tmp42_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp42_AST);
      		match(LITERAL__dsl_cdf_exponential_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			// Under guessing the rule still matches every token of the form, so a trial run
			// consumes the same tokens a real run would.
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_exponential_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_exponential_Qinv_AST;
		}
		
		/// <summary>
		/// Unlike the rules above, this one takes three arguments, for LITERAL__dsl_cdf_exppow_P. K
		/// ( a , b , c ) consumes at least eight tokens and yields K with children a, b and c in
		/// that order.
		/// </summary>
		public void dsl_cdf_exppow_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exppow_P_AST = null;

      		antlr.collections.AST tmp43_AST = null;
      		tmp43_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp43_AST);
      		match(LITERAL__dsl_cdf_exppow_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// This second COMMA match is what makes the form take three arguments. With only two,
			// RPAREN is found here and match throws.
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				// The third argument is attached after the second, so child order mirrors argument
				// order: the root's first child is a and its last is c.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_exppow_P_AST = currentAST.root;
      		returnAST = dsl_cdf_exppow_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_exppow_Q. Its sequence matches dsl_cdf_exppow_P
		/// token for token and differs only in the keyword type it expects.
		/// </summary>
		public void dsl_cdf_exppow_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_exppow_Q_AST = null;

      		antlr.collections.AST tmp44_AST = null;
      		tmp44_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp44_AST);
      		match(LITERAL__dsl_cdf_exppow_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// For K ( 1 , 2 , 3 ) with single-token arguments, control reaches here after seven
			// tokens, and this match consumes the eighth.
			match(RPAREN);
			dsl_cdf_exppow_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_exppow_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_tdist_P: the keyword followed by ( a , b ),
		/// giving K(a b).
		/// </summary>
		public void dsl_cdf_tdist_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_P_AST = null;

      		antlr.collections.AST tmp45_AST = null;
      		tmp45_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp45_AST);
      		match(LITERAL__dsl_cdf_tdist_P);
      		match(LPAREN);
      		exp();
      		// Attaching must come before match(COMMA). match does not touch returnAST, but the
      		// next exp call does.
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_tdist_P_AST = currentAST.root;
      		returnAST = dsl_cdf_tdist_P_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_tdist_Q. There is no optional branch, so both
		/// arguments are required on every path through the method.
		/// </summary>
		public void dsl_cdf_tdist_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Q_AST = null;

      		antlr.collections.AST tmp46_AST = null;
      		tmp46_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp46_AST);
      		match(LITERAL__dsl_cdf_tdist_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The closing parenthesis is required. Tokens after it are left for the caller, since
			// this rule consumes nothing past RPAREN.
			match(RPAREN);
			dsl_cdf_tdist_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_tdist_Q_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_tdist_Pinv, with the same root-then-children
		/// construction as the rules above.
		/// </summary>
		public void dsl_cdf_tdist_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Pinv_AST = null;

      		antlr.collections.AST tmp47_AST = null;
      		// create builds a node from the lookahead token. LT(1) only peeks; the token is
      		// consumed by the match below.
      		tmp47_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp47_AST);
      		match(LITERAL__dsl_cdf_tdist_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_tdist_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_tdist_Pinv_AST;
		}
		
		/// <summary>
		/// Two-argument rule for LITERAL__dsl_cdf_tdist_Qinv, completing four tdist forms that all
		/// take two arguments.
		/// </summary>
		public void dsl_cdf_tdist_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_tdist_Qinv_AST = null;

      		antlr.collections.AST tmp48_AST = null;
      		tmp48_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp48_AST);
      		match(LITERAL__dsl_cdf_tdist_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_tdist_Qinv_AST = currentAST.root;
      		// The named local only relays the root. The rule's whole output is this one field,
      		// since the method returns void.
      		returnAST = dsl_cdf_tdist_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_fdist_P. For K ( x , m , n ) the result is K
		/// with children x, m and n.
		/// </summary>
		public void dsl_cdf_fdist_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_P_AST = null;

      		antlr.collections.AST tmp49_AST = null;
      		tmp49_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp49_AST);
      		match(LITERAL__dsl_cdf_fdist_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// A third argument is mandatory here; all four fdist rules use this same
			// three-argument layout.
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_fdist_P_AST = currentAST.root;
      		returnAST = dsl_cdf_fdist_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_fdist_Q, identical in structure to
		/// dsl_cdf_fdist_P apart from the expected keyword.
		/// </summary>
		public void dsl_cdf_fdist_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Q_AST = null;

      		antlr.collections.AST tmp50_AST = null;
      		tmp50_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp50_AST);
      		match(LITERAL__dsl_cdf_fdist_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			// In a trial parse all three arguments are still parsed, but none is attached, so the
			// root built earlier stays a leaf.
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_fdist_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_fdist_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_fdist_Pinv. It needs at least eight tokens, and
		/// each argument becomes one child.
		/// </summary>
		public void dsl_cdf_fdist_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Pinv_AST = null;

      		antlr.collections.AST tmp51_AST = null;
      		tmp51_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp51_AST);
      		match(LITERAL__dsl_cdf_fdist_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				// After this line, in a real parse, the root has exactly three children, one per
				// exp call, since parentheses and commas never receive nodes.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_fdist_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_fdist_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_fdist_Qinv, last of the fdist forms.
		/// </summary>
		public void dsl_cdf_fdist_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_fdist_Qinv_AST = null;

      		antlr.collections.AST tmp52_AST = null;
      		tmp52_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp52_AST);
      		match(LITERAL__dsl_cdf_fdist_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// If this match throws, the three attached children are reachable only through the
			// local currentAST and are dropped with it.
			match(RPAREN);
			dsl_cdf_fdist_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_fdist_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_beta_P, structured like the fdist rules, so the
		/// tree for K ( x , a , b ) is K(x a b).
		/// </summary>
		public void dsl_cdf_beta_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_P_AST = null;

      		antlr.collections.AST tmp53_AST = null;
      		tmp53_AST = astFactory.create(LT(1));
      		// A fresh ASTPair has no root, so this call just installs the keyword node, and
      		// children added afterwards go beneath it.
      		astFactory.makeASTRoot(ref currentAST, tmp53_AST);
      		match(LITERAL__dsl_cdf_beta_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_beta_P_AST = currentAST.root;
      		returnAST = dsl_cdf_beta_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_beta_Q.
		/// </summary>
		public void dsl_cdf_beta_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Q_AST = null;

      		antlr.collections.AST tmp54_AST = null;
      		tmp54_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp54_AST);
      		match(LITERAL__dsl_cdf_beta_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		// The first argument becomes the first child, and currentAST's cursor then points
        		// at it so the next child is linked after it.
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_beta_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_beta_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_beta_Pinv.
		/// </summary>
		public void dsl_cdf_beta_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Pinv_AST = null;

      		antlr.collections.AST tmp55_AST = null;
      		tmp55_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp55_AST);
      		match(LITERAL__dsl_cdf_beta_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			// Reading currentAST.root only after the final match means that returnAST is assigned
			// this tree only for a fully recognized form.
			dsl_cdf_beta_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_beta_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_beta_Qinv, the last of four beta forms, all
		/// with three arguments.
		/// </summary>
		public void dsl_cdf_beta_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_beta_Qinv_AST = null;

      		antlr.collections.AST tmp56_AST = null;
      		tmp56_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp56_AST);
      		match(LITERAL__dsl_cdf_beta_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		// Nothing is attached here while guessing, yet exp has already consumed the
        		// argument's tokens.
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_beta_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_beta_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_flat_P. The root's token type is what tells its
		/// K(x a b) tree apart from the other three-argument trees built in this class.
		/// </summary>
		public void dsl_cdf_flat_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_P_AST = null;

      		antlr.collections.AST tmp57_AST = null;
      		tmp57_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp57_AST);
      		match(LITERAL__dsl_cdf_flat_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_flat_P_AST = currentAST.root;
      		returnAST = dsl_cdf_flat_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_flat_Q, with the same root-then-three-children
		/// construction.
		/// </summary>
		public void dsl_cdf_flat_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Q_AST = null;

      		antlr.collections.AST tmp58_AST = null;
      		tmp58_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp58_AST);
      		match(LITERAL__dsl_cdf_flat_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			// The third exp call again overwrites returnAST, so the attach below reads the third
			// argument's subtree, not an earlier one.
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_flat_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_flat_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_flat_Pinv.
		/// </summary>
		public void dsl_cdf_flat_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Pinv_AST = null;

      		antlr.collections.AST tmp59_AST = null;
      		tmp59_AST = astFactory.create(LT(1));
      		// The root is made before any argument is parsed, so it exists even if the very next
      		// match fails.
      		astFactory.makeASTRoot(ref currentAST, tmp59_AST);
      		match(LITERAL__dsl_cdf_flat_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_flat_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_flat_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_flat_Qinv, completing the four flat forms.
		/// </summary>
		public void dsl_cdf_flat_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_flat_Qinv_AST = null;

      		antlr.collections.AST tmp60_AST = null;
      		tmp60_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp60_AST);
      		match(LITERAL__dsl_cdf_flat_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Example: K ( 0.5 , 0 , 1 ) with single-token arguments reaches this match after
			// seven tokens and returns K(0.5 0 1).
			match(RPAREN);
			dsl_cdf_flat_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_flat_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_lognormal_P. For K ( x , z , s ) the result is
		/// K with children x, z and s.
		/// </summary>
		public void dsl_cdf_lognormal_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_P_AST = null;

      		antlr.collections.AST tmp61_AST = null;
      		tmp61_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp61_AST);
      		match(LITERAL__dsl_cdf_lognormal_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			// COMMA gets no node; it only separates the exp calls.
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_lognormal_P_AST = currentAST.root;
      		returnAST = dsl_cdf_lognormal_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_lognormal_Q, keyed on its own keyword token but
		/// otherwise the same as dsl_cdf_lognormal_P.
		/// </summary>
		public void dsl_cdf_lognormal_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Q_AST = null;

      		antlr.collections.AST tmp62_AST = null;
      		tmp62_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp62_AST);
      		match(LITERAL__dsl_cdf_lognormal_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_lognormal_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_lognormal_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_lognormal_Pinv.
		/// </summary>
		public void dsl_cdf_lognormal_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Pinv_AST = null;

      		antlr.collections.AST tmp63_AST = null;
      		tmp63_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp63_AST);
      		match(LITERAL__dsl_cdf_lognormal_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		// The guard keeps the AST untouched during trial parses. In a real parse the first
        		// argument becomes the first child here.
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_lognormal_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_lognormal_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_lognormal_Qinv, last of four lognormal forms,
		/// all with three arguments.
		/// </summary>
		public void dsl_cdf_lognormal_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_lognormal_Qinv_AST = null;

      		antlr.collections.AST tmp64_AST = null;
      		tmp64_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp64_AST);
      		match(LITERAL__dsl_cdf_lognormal_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Only after all three arguments and this parenthesis are matched does the tree reach
			// returnAST.
			match(RPAREN);
			dsl_cdf_lognormal_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_lognormal_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel1_P. K ( x , a , b ) gives K(x a b).
		/// </summary>
		public void dsl_cdf_gumbel1_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_P_AST = null;

      		antlr.collections.AST tmp65_AST = null;
      		tmp65_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp65_AST);
      		match(LITERAL__dsl_cdf_gumbel1_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel1_P_AST = currentAST.root;
      		returnAST = dsl_cdf_gumbel1_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel1_Q.
		/// </summary>
		public void dsl_cdf_gumbel1_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_Q_AST = null;

      		antlr.collections.AST tmp66_AST = null;
      		tmp66_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp66_AST);
      		match(LITERAL__dsl_cdf_gumbel1_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel1_Q_AST = currentAST.root;
      		returnAST = dsl_cdf_gumbel1_Q_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel1_Pinv.
		/// </summary>
		public void dsl_cdf_gumbel1_Pinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_Pinv_AST = null;

      		antlr.collections.AST tmp67_AST = null;
      		tmp67_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp67_AST);
      		match(LITERAL__dsl_cdf_gumbel1_Pinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel1_Pinv_AST = currentAST.root;
      		returnAST = dsl_cdf_gumbel1_Pinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel1_Qinv, last of four gumbel1 forms.
		/// </summary>
		public void dsl_cdf_gumbel1_Qinv() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel1_Qinv_AST = null;

      		antlr.collections.AST tmp68_AST = null;
      		tmp68_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp68_AST);
      		match(LITERAL__dsl_cdf_gumbel1_Qinv);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel1_Qinv_AST = currentAST.root;
      		returnAST = dsl_cdf_gumbel1_Qinv_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel2_P. It consumes at least eight tokens
		/// and returns a root with three ordered children.
		/// </summary>
		public void dsl_cdf_gumbel2_P() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel2_P_AST = null;

      		antlr.collections.AST tmp69_AST = null;
      		tmp69_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp69_AST);
      		match(LITERAL__dsl_cdf_gumbel2_P);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel2_P_AST = currentAST.root;
      		returnAST = dsl_cdf_gumbel2_P_AST;
		}
		
		/// <summary>
		/// Three-argument rule for LITERAL__dsl_cdf_gumbel2_Q, the same as dsl_cdf_gumbel2_P except
		/// for the expected keyword.
		/// </summary>
		public void dsl_cdf_gumbel2_Q() //throws RecognitionException, TokenStreamException
		{
			returnAST = null;
			antlr.ASTPair currentAST = new antlr.ASTPair();
			antlr.collections.AST dsl_cdf_gumbel2_Q_AST = null;

      		antlr.collections.AST tmp70_AST = null;
      		tmp70_AST = astFactory.create(LT(1));
      		astFactory.makeASTRoot(ref currentAST, tmp70_AST);
      		match(LITERAL__dsl_cdf_gumbel2_Q);
      		match(LPAREN);
      		exp();
      		if( 0==inputState.guessing ) 
     		{
        		astFactory.addASTChild(ref currentAST, returnAST);
      		}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(COMMA);
			exp();
			if( 0==inputState.guessing ) 
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			match(RPAREN);
			dsl_cdf_gumbel2_Q_AST = currentAST.root;
      		// returnAST now holds this rule's tree; the caller must read it before invoking
      		// another rule, which would overwrite it.
      		returnAST = dsl_cdf_gumbel2_Q_AST;
		}

	}
}
