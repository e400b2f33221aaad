/*
 * Parses a set of call-like statements that each begin with a fixed keyword token, and builds a
 * tree for each one with the keyword as root and the parsed argument expressions as its children
 * in source order. Every rule takes the same path: it clears the shared returnAST field, turns the
 * current lookahead token into a root node, and matches the keyword and an opening parenthesis. It
 * then alternates exp() calls with COMMA matches and finishes on RPAREN. Arguments come back
 * through returnAST, which exp() overwrites, so each rule reads that field straight after the
 * call. Children are attached only while inputState.guessing is zero, and the rules differ only in
 * their keyword and in how many arguments they demand, from one to six.
 */
using Hashtable = System.Collections.Hashtable;
using antlr.collections;
using System.Collections;
using antlr.collections.impl;

public partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Takes exactly one argument. For dsl_FileClose(f) the result is a two-node tree: the keyword
	/// node with f's expression tree as its single child. The parentheses are matched but never
	/// become nodes.
	/// </summary>
	public void dsl_FileClose() {
        // Cleared first so that, if a match fails before exp() runs, returnAST holds null rather
        // than a tree left over from an earlier rule.
        returnAST = null;
        // currentAST tracks the root and the last child of the tree under construction. Because it
        // is a new local pair on every call, nested or recursive invocations each build their own
        // tree.
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_FileClose_AST = null;
        antlr.collections.AST tmp56_AST = null;
        // The node is made from LT(1) before the keyword is matched, so the root carries the
        // keyword token itself. This must come before match(), which consumes that token and moves
        // LT(1) on to the parenthesis.
        tmp56_AST = astFactory.create(LT(1));
        // No root exists yet, so makeASTRoot installs this node as the root. The later addASTChild
        // calls hang the arguments beneath it.
        astFactory.makeASTRoot(ref currentAST, tmp56_AST);
        // A token other than the expected keyword makes match throw, which ends the rule before
        // the final assignment to returnAST.
        match(LITERAL__dsl_FileClose);
        match(LPAREN);
        // The argument's tree is read from returnAST afterwards rather than from a return value,
        // because exp() reports its result through that shared field.
        exp();
        // inputState.guessing is nonzero while a syntactic predicate is trying this rule. The
        // attach is skipped then, so a trial parse only checks the token order and does not grow
        // the tree.
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // Like LPAREN, the closing parenthesis is required but adds no node, so the finished tree
        // holds only the keyword and its operand.
        match(RPAREN);
        // currentAST.root is still the keyword node from the start of the method. When not
        // guessing, it now carries the argument as its child.
        dsl_FileClose_AST = currentAST.root;
        // The calling rule gets this statement's tree only through returnAST, so this assignment
        // must be the last step.
        returnAST = dsl_FileClose_AST;
		}
	
	/// <summary>
	/// Has the same one-argument shape as dsl_FileClose. dsl_permutation_alloc(n) yields the
	/// keyword node with a single child holding n's expression tree.
	/// </summary>
	public void dsl_permutation_alloc() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_alloc_AST = null;
        antlr.collections.AST tmp62_AST = null;
        tmp62_AST = astFactory.create(LT(1));
        // makeASTRoot runs whether or not the parser is guessing. During a trial parse the result
        // is therefore the bare keyword node with no child.
        astFactory.makeASTRoot(ref currentAST, tmp62_AST);
        match(LITERAL__dsl_permutation_alloc);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_alloc_AST = currentAST.root;
        returnAST = dsl_permutation_alloc_AST;
		}
	
	/// <summary>
	/// One argument. For example, dsl_permutation_calloc(5) gives a root for the keyword token with
	/// one child for the expression 5.
	/// </summary>
	public void dsl_permutation_calloc() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_calloc_AST = null;
        antlr.collections.AST tmp64_AST = null;
        tmp64_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp64_AST);
        match(LITERAL__dsl_permutation_calloc);
        match(LPAREN);
        // Any expression that exp() accepts may appear here, so nested calls and arithmetic become
        // subtrees under the keyword node.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_calloc_AST = currentAST.root;
        returnAST = dsl_permutation_calloc_AST;
		}
	
	/// <summary>
	/// Parses one argument exactly as the rules above do. Only the expected keyword token differs,
	/// so the tree is the keyword root plus one child.
	/// </summary>
	public void dsl_permutation_init() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_init_AST = null;
        antlr.collections.AST tmp66_AST = null;
        tmp66_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp66_AST);
        match(LITERAL__dsl_permutation_init);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_init_AST = currentAST.root;
        returnAST = dsl_permutation_init_AST;
		}
	
	/// <summary>
	/// One-argument rule. After a successful parse outside guessing mode, the tree is the keyword
	/// with its operand as the sole child.
	/// </summary>
	public void dsl_permutation_free() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_free_AST = null;
        antlr.collections.AST tmp68_AST = null;
        tmp68_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp68_AST);
        match(LITERAL__dsl_permutation_free);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // A second argument here, such as dsl_permutation_free(a, b), makes this match meet COMMA
        // instead of RPAREN and throw.
        match(RPAREN);
        dsl_permutation_free_AST = currentAST.root;
        returnAST = dsl_permutation_free_AST;
		}
	
	/// <summary>
	/// Two arguments separated by one comma. dsl_permutation_get(p, i) produces a root with
	/// children p then i, in that order, because each addASTChild appends after the previous
	/// sibling.
	/// </summary>
	public void dsl_permutation_get() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_get_AST = null;
        antlr.collections.AST tmp70_AST = null;
        tmp70_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp70_AST);
        match(LITERAL__dsl_permutation_get);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // The comma sits between the two exp() calls and contributes no node, so the separator
        // leaves no trace in the result.
        match(COMMA);
        // This call overwrites returnAST. The first argument must therefore already be attached by
        // the block above, or its tree would be lost.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_get_AST = currentAST.root;
        returnAST = dsl_permutation_get_AST;
		}
	
	/// <summary>
	/// Three arguments. dsl_permutation_swap(p, i, j) builds a root with the three children p, i
	/// and j, and two COMMA matches separate them.
	/// </summary>
	public void dsl_permutation_swap() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_swap_AST = null;
        antlr.collections.AST tmp74_AST = null;
        tmp74_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp74_AST);
        match(LITERAL__dsl_permutation_swap);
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
        // If the source gives only two arguments, this match sees RPAREN and throws. A fourth
        // argument instead makes the RPAREN match below fail on COMMA.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_swap_AST = currentAST.root;
        returnAST = dsl_permutation_swap_AST;
		}
	
	/// <summary>
	/// Single-argument rule whose tree is the dsl_permutation_size keyword node over one operand
	/// expression.
	/// </summary>
	public void dsl_permutation_size() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_size_AST = null;
        antlr.collections.AST tmp78_AST = null;
        tmp78_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp78_AST);
        match(LITERAL__dsl_permutation_size);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_size_AST = currentAST.root;
        returnAST = dsl_permutation_size_AST;
		}
	
	/// <summary>
	/// One argument. The root is the dsl_permutation_data token, and the parsed expression is its
	/// only child when not guessing.
	/// </summary>
	public void dsl_permutation_data() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_data_AST = null;
        antlr.collections.AST tmp80_AST = null;
        tmp80_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp80_AST);
        match(LITERAL__dsl_permutation_data);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_data_AST = currentAST.root;
        returnAST = dsl_permutation_data_AST;
		}
	
	/// <summary>
	/// Parses the dsl_permutation_valid keyword followed by exactly one parenthesised expression,
	/// which becomes the root's single child.
	/// </summary>
	public void dsl_permutation_valid() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_valid_AST = null;
        antlr.collections.AST tmp82_AST = null;
        tmp82_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp82_AST);
        match(LITERAL__dsl_permutation_valid);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_valid_AST = currentAST.root;
        returnAST = dsl_permutation_valid_AST;
		}
	
	/// <summary>
	/// One argument, built the same way as the other single-operand rules. Only the keyword node at
	/// the root sets it apart.
	/// </summary>
	public void dsl_permutation_reverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_reverse_AST = null;
        antlr.collections.AST tmp84_AST = null;
        tmp84_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp84_AST);
        match(LITERAL__dsl_permutation_reverse);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_reverse_AST = currentAST.root;
        returnAST = dsl_permutation_reverse_AST;
		}
	
	/// <summary>
	/// Takes two arguments, unlike dsl_permutation_reverse above, which takes one. For
	/// dsl_permutation_inverse(a, b), a becomes the first child and b the second.
	/// </summary>
	public void dsl_permutation_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_inverse_AST = null;
        antlr.collections.AST tmp86_AST = null;
        tmp86_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp86_AST);
        match(LITERAL__dsl_permutation_inverse);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // The comma is required. A call with a single argument fails here on RPAREN before the
        // second exp() runs.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_inverse_AST = currentAST.root;
        returnAST = dsl_permutation_inverse_AST;
		}
	
	/// <summary>
	/// One argument. The tree is the dsl_permutation_next keyword node over the parsed operand.
	/// </summary>
	public void dsl_permutation_next() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_next_AST = null;
        antlr.collections.AST tmp88_AST = null;
        tmp88_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp88_AST);
        match(LITERAL__dsl_permutation_next);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_next_AST = currentAST.root;
        returnAST = dsl_permutation_next_AST;
		}
	
	/// <summary>
	/// One argument, in the same form as dsl_permutation_next directly above but expecting the
	/// dsl_permutation_prev keyword.
	/// </summary>
	public void dsl_permutation_prev() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_prev_AST = null;
        antlr.collections.AST tmp90_AST = null;
        tmp90_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp90_AST);
        match(LITERAL__dsl_permutation_prev);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_prev_AST = currentAST.root;
        returnAST = dsl_permutation_prev_AST;
		}
	
	/// <summary>
	/// Four arguments with three separating commas. Children are attached left to right, so
	/// dsl_permute(a, b, c, d) gives a root whose children read a, b, c, d.
	/// </summary>
	public void dsl_permute() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_AST = null;
        antlr.collections.AST tmp92_AST = null;
        tmp92_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp92_AST);
        match(LITERAL__dsl_permute);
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
        // Each exp() call replaces returnAST, so the three earlier argument trees are already in
        // the child list by the time this fourth call runs.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permute_AST = currentAST.root;
        returnAST = dsl_permute_AST;
		}
	
	/// <summary>
	/// Same four-argument layout as dsl_permute. Only the keyword at the root differs, so a
	/// consumer tells the two apart by the root token.
	/// </summary>
	public void dsl_permute_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_inverse_AST = null;
        antlr.collections.AST tmp96_AST = null;
        tmp96_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp96_AST);
        match(LITERAL__dsl_permute_inverse);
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
        dsl_permute_inverse_AST = currentAST.root;
        returnAST = dsl_permute_inverse_AST;
		}
	
	/// <summary>
	/// Two arguments. dsl_permute_vector(p, v) gives a root with children p then v.
	/// </summary>
	public void dsl_permute_vector() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_vector_AST = null;
        antlr.collections.AST tmp100_AST = null;
        tmp100_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp100_AST);
        match(LITERAL__dsl_permute_vector);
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
        dsl_permute_vector_AST = currentAST.root;
        returnAST = dsl_permute_vector_AST;
		}
	
	/// <summary>
	/// Two arguments, in the same shape as dsl_permute_vector but rooted at the
	/// dsl_permute_vector_inverse keyword token.
	/// </summary>
	public void dsl_permute_vector_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_vector_inverse_AST = null;
        antlr.collections.AST tmp104_AST = null;
        tmp104_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp104_AST);
        match(LITERAL__dsl_permute_vector_inverse);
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
        dsl_permute_vector_inverse_AST = currentAST.root;
        returnAST = dsl_permute_vector_inverse_AST;
		}
	
	/// <summary>
	/// Two arguments. The first parsed expression becomes the first child and the second expression
	/// the second child.
	/// </summary>
	public void dsl_permutation_fwrite() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fwrite_AST = null;
        antlr.collections.AST tmp107_AST = null;
        tmp107_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp107_AST);
        match(LITERAL__dsl_permutation_fwrite);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // The separator between the two operands is matched and then discarded, which keeps the
        // tree limited to meaningful nodes.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_fwrite_AST = currentAST.root;
        returnAST = dsl_permutation_fwrite_AST;
		}
	
	/// <summary>
	/// Two arguments, in the same form as dsl_permutation_fwrite with a different keyword at the
	/// root.
	/// </summary>
	public void dsl_permutation_fread() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fread_AST = null;
        antlr.collections.AST tmp111_AST = null;
        tmp111_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp111_AST);
        match(LITERAL__dsl_permutation_fread);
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
        dsl_permutation_fread_AST = currentAST.root;
        returnAST = dsl_permutation_fread_AST;
		}
	
	/// <summary>
	/// Three arguments. dsl_permutation_fprintf(a, b, c) yields a root with three children in
	/// source order.
	/// </summary>
	public void dsl_permutation_fprintf() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fprintf_AST = null;
        antlr.collections.AST tmp113_AST = null;
        tmp113_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp113_AST);
        match(LITERAL__dsl_permutation_fprintf);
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
        // A third operand is mandatory here. With only two, this COMMA match meets RPAREN and
        // throws.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_fprintf_AST = currentAST.root;
        returnAST = dsl_permutation_fprintf_AST;
		}
	
	/// <summary>
	/// Two arguments, one fewer than dsl_permutation_fprintf above. The tree is the keyword root
	/// with two children.
	/// </summary>
	public void dsl_permutation_fscanf() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fscanf_AST = null;
        antlr.collections.AST tmp118_AST = null;
        tmp118_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp118_AST);
        match(LITERAL__dsl_permutation_fscanf);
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
        dsl_permutation_fscanf_AST = currentAST.root;
        returnAST = dsl_permutation_fscanf_AST;
		}
	
	/// <summary>
	/// Three arguments, giving a root with three children in the order written.
	/// </summary>
	public void dsl_fft_complex_radix2_forward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_forward_AST = null;
        antlr.collections.AST tmp126_AST = null;
        tmp126_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp126_AST);
        match(LITERAL__dsl_fft_complex_radix2_forward);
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
        dsl_fft_complex_radix2_forward_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_forward_AST;
		}
	
	/// <summary>
	/// Four arguments, one more than the neighbouring three-operand radix2 rules.
	/// dsl_fft_complex_radix2_transform(a, b, c, d) gives four children a through d.
	/// </summary>
	public void dsl_fft_complex_radix2_transform() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_transform_AST = null;
        antlr.collections.AST tmp130_AST = null;
        tmp130_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp130_AST);
        match(LITERAL__dsl_fft_complex_radix2_transform);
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
        // The fourth operand's tree is attached last, so it ends up as the final sibling under the
        // keyword node.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_radix2_transform_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_transform_AST;
		}
	
	/// <summary>
	/// Three arguments. The tree is the keyword root with the three operand trees as children.
	/// </summary>
	public void dsl_fft_complex_radix2_backward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_backward_AST = null;
        antlr.collections.AST tmp135_AST = null;
        tmp135_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp135_AST);
        match(LITERAL__dsl_fft_complex_radix2_backward);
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
        dsl_fft_complex_radix2_backward_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_backward_AST;
		}
	
	/// <summary>
	/// Three arguments, matched and attached in the same order as dsl_fft_complex_radix2_backward
	/// directly above.
	/// </summary>
	public void dsl_fft_complex_radix2_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_inverse_AST = null;
        antlr.collections.AST tmp139_AST = null;
        tmp139_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp139_AST);
        match(LITERAL__dsl_fft_complex_radix2_inverse);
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
        dsl_fft_complex_radix2_inverse_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_inverse_AST;
		}
	
	/// <summary>
	/// Three arguments. Apart from the keyword, the structure is identical to
	/// dsl_fft_complex_radix2_forward.
	/// </summary>
	public void dsl_fft_complex_radix2_dif_forward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_forward_AST = null;
        antlr.collections.AST tmp143_AST = null;
        tmp143_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp143_AST);
        match(LITERAL__dsl_fft_complex_radix2_dif_forward);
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
        dsl_fft_complex_radix2_dif_forward_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_dif_forward_AST;
		}
	
	/// <summary>
	/// Four arguments, mirroring dsl_fft_complex_radix2_transform. The result is the keyword root
	/// with four ordered children.
	/// </summary>
	public void dsl_fft_complex_radix2_dif_transform() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_transform_AST = null;
        antlr.collections.AST tmp147_AST = null;
        tmp147_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp147_AST);
        match(LITERAL__dsl_fft_complex_radix2_dif_transform);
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
        // The third COMMA must be present. Three operands alone would reach RPAREN here and fail.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_radix2_dif_transform_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_dif_transform_AST;
		}
	
	/// <summary>
	/// Three arguments. The root is the dsl_fft_complex_radix2_dif_backward token, and the operands
	/// are its children.
	/// </summary>
	public void dsl_fft_complex_radix2_dif_backward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_backward_AST = null;
        antlr.collections.AST tmp152_AST = null;
        tmp152_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp152_AST);
        match(LITERAL__dsl_fft_complex_radix2_dif_backward);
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
        dsl_fft_complex_radix2_dif_backward_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_dif_backward_AST;
		}
	
	/// <summary>
	/// Three arguments, in the same layout as the other three-operand dif rules with only the
	/// keyword changed.
	/// </summary>
	public void dsl_fft_complex_radix2_dif_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_inverse_AST = null;
        antlr.collections.AST tmp156_AST = null;
        tmp156_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp156_AST);
        match(LITERAL__dsl_fft_complex_radix2_dif_inverse);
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
        dsl_fft_complex_radix2_dif_inverse_AST = currentAST.root;
        returnAST = dsl_fft_complex_radix2_dif_inverse_AST;
		}
	
	/// <summary>
	/// A single argument. dsl_fft_complex_wavetable_alloc(n) yields the keyword node with one child
	/// for n.
	/// </summary>
	public void dsl_fft_complex_wavetable_alloc() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_wavetable_alloc_AST = null;
        antlr.collections.AST tmp160_AST = null;
        tmp160_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp160_AST);
        match(LITERAL__dsl_fft_complex_wavetable_alloc);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_wavetable_alloc_AST = currentAST.root;
        returnAST = dsl_fft_complex_wavetable_alloc_AST;
		}
	
	/// <summary>
	/// One argument. The keyword root is followed by one operand tree, and no comma is accepted.
	/// </summary>
	public void dsl_fft_complex_wavetable_free() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_wavetable_free_AST = null;
        antlr.collections.AST tmp162_AST = null;
        tmp162_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp162_AST);
        match(LITERAL__dsl_fft_complex_wavetable_free);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_wavetable_free_AST = currentAST.root;
        returnAST = dsl_fft_complex_wavetable_free_AST;
		}
	
	/// <summary>
	/// Single-operand rule with the same tree shape as dsl_fft_complex_wavetable_alloc, rooted at
	/// its own keyword.
	/// </summary>
	public void dsl_fft_complex_workspace_alloc() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_workspace_alloc_AST = null;
        antlr.collections.AST tmp164_AST = null;
        tmp164_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp164_AST);
        match(LITERAL__dsl_fft_complex_workspace_alloc);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_workspace_alloc_AST = currentAST.root;
        returnAST = dsl_fft_complex_workspace_alloc_AST;
		}
	
	/// <summary>
	/// One argument. As in every rule here, the root is created from the lookahead token before the
	/// keyword is consumed.
	/// </summary>
	public void dsl_fft_complex_workspace_free() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_workspace_free_AST = null;
        antlr.collections.AST tmp166_AST = null;
        tmp166_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp166_AST);
        match(LITERAL__dsl_fft_complex_workspace_free);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_workspace_free_AST = currentAST.root;
        returnAST = dsl_fft_complex_workspace_free_AST;
		}
	
	/// <summary>
	/// Five arguments and four commas. dsl_fft_complex_forward(a, b, c, d, e) gives a root with
	/// five children in that order.
	/// </summary>
	public void dsl_fft_complex_forward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_forward_AST = null;
        antlr.collections.AST tmp168_AST = null;
        tmp168_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp168_AST);
        match(LITERAL__dsl_fft_complex_forward);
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
        // The fifth operand closes the list. Writing a sixth would make the RPAREN match below see
        // COMMA and throw.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_forward_AST = currentAST.root;
        returnAST = dsl_fft_complex_forward_AST;
		}
	
	/// <summary>
	/// The longest argument list in this set: six operands separated by five commas. A call written
	/// with five arguments reaches RPAREN at the fifth COMMA match and fails.
	/// </summary>
	public void dsl_fft_complex_transform() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_transform_AST = null;
        antlr.collections.AST tmp174_AST = null;
        tmp174_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp174_AST);
        match(LITERAL__dsl_fft_complex_transform);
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
        // This fifth separator is what distinguishes the transform form from the five-argument
        // forward, backward and inverse rules.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        // After a full non-guessing parse, the root carries six children, one for each operand in
        // source order.
        dsl_fft_complex_transform_AST = currentAST.root;
        returnAST = dsl_fft_complex_transform_AST;
		}
	
	/// <summary>
	/// Five arguments. The structure matches dsl_fft_complex_forward, with only the keyword token
	/// at the root differing.
	/// </summary>
	public void dsl_fft_complex_backward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_backward_AST = null;
        antlr.collections.AST tmp177_AST = null;
        tmp177_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp177_AST);
        match(LITERAL__dsl_fft_complex_backward);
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
        dsl_fft_complex_backward_AST = currentAST.root;
        returnAST = dsl_fft_complex_backward_AST;
		}
	
	/// <summary>
	/// Five arguments, parsed and attached one after another exactly as in
	/// dsl_fft_complex_backward.
	/// </summary>
	public void dsl_fft_complex_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_inverse_AST = null;
        antlr.collections.AST tmp181_AST = null;
        tmp181_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp181_AST);
        match(LITERAL__dsl_fft_complex_inverse);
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
        // The last of the five operands is attached only if not guessing. In a trial parse, none
        // of the five becomes a child.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_inverse_AST = currentAST.root;
        returnAST = dsl_fft_complex_inverse_AST;
		}
	
	/// <summary>
	/// Three arguments. dsl_fft_real_radix2_transform(a, b, c) yields the keyword node with
	/// children a, b, c.
	/// </summary>
	public void dsl_fft_real_radix2_transform() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_real_radix2_transform_AST = null;
        antlr.collections.AST tmp186_AST = null;
        tmp186_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp186_AST);
        match(LITERAL__dsl_fft_real_radix2_transform);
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
        dsl_fft_real_radix2_transform_AST = currentAST.root;
        returnAST = dsl_fft_real_radix2_transform_AST;
		}
		
	/// <summary>
	/// Three arguments, rooted at the dsl_fft_halfcomplex_radix2_inverse token with the operands as
	/// ordered children.
	/// </summary>
	public void dsl_fft_halfcomplex_radix2_inverse() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_halfcomplex_radix2_inverse_AST = null;
        antlr.collections.AST tmp190_AST = null;
        tmp190_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp190_AST);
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
        dsl_fft_halfcomplex_radix2_inverse_AST = currentAST.root;
        returnAST = dsl_fft_halfcomplex_radix2_inverse_AST;
		}
	
	/// <summary>
	/// Three arguments, in the same shape as dsl_fft_halfcomplex_radix2_inverse above with a
	/// different root keyword.
	/// </summary>
	public void dsl_fft_halfcomplex_radix2_backward() {
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_halfcomplex_radix2_backward_AST = null;
        antlr.collections.AST tmp195_AST = null;
        tmp195_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp195_AST);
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
        // As in every rule here, the closing parenthesis adds nothing to the tree. Its only job is
        // to reject extra or missing operands.
        match(RPAREN);
        dsl_fft_halfcomplex_radix2_backward_AST = currentAST.root;
        // Hands the keyword-rooted tree back to the caller through returnAST, the same channel
        // that exp() used for each operand above.
        returnAST = dsl_fft_halfcomplex_radix2_backward_AST;
		}
	}
