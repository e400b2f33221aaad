/*
 * Recognizes call-like keyword forms written as keyword(arg, ..., arg), each taking a fixed number
 * of arguments between one and six, and turns each call into a tree. The root of the tree is the
 * keyword token, and the argument trees are its children in source order. Each method builds its
 * root from the lookahead token, then alternates exp() and COMMA until RPAREN. The methods share
 * the parser's returnAST field: exp() leaves each argument's tree there, the method attaches it
 * straight away, and at the end the method stores its own root there for its caller. Children are
 * attached only while inputState.guessing is 0, so trial parses check the syntax without
 * assembling the tree.
 */
namespace BellaTo.AntlrParser {
using antlr;
using antlr.collections;
using antlr.collections.impl;

public partial class LuaParser : antlr.LLkParser
{
    /// <summary>
    /// Parses dsl_combination_fread(a, b) into a tree whose root is the keyword node and whose two
    /// children are the argument trees. For dsl_combination_fread(x, y+1), returnAST ends up as the
    /// keyword node over x and the subtree for y+1. The parentheses and the comma are matched but
    /// get no nodes, so they are absent from the tree.
    /// </summary>
    public   void dsl_combination_fread() //throws RecognitionException, TokenStreamException
    {
        
        // Clears the shared result left by whatever rule ran before, before this rule starts
        // filling it.
        returnAST = null;
        // currentAST holds the root and the last child of the tree being built. It is a local, so
        // rules reached through exp() keep their own pairs and cannot change this one.
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_combination_fread_AST = null;
        antlr.collections.AST tmp1_AST = null;
        // The node is made from LT(1) before match consumes that token; after match, LT(1) would
        // already be LPAREN. If the token is not the keyword, match throws and this node is
        // discarded with the rest of the partial tree.
        tmp1_AST = astFactory.create(LT(1));
        // Making the keyword the root is what makes each later addASTChild hang an argument
        // beneath it rather than beside it. The root is built even while guessing; only the
        // children are skipped.
        astFactory.makeASTRoot(ref currentAST, tmp1_AST);
        // Checks that the token is the expected keyword type and consumes it. On a different type
        // match throws, so nothing after this point runs for input that fails here.
        match(LITERAL__dsl_combination_fread);
        match(LPAREN);
        // exp() parses one argument and leaves its tree in returnAST, overwriting the value
        // cleared at the start.
        exp();
        // A nonzero guessing count means the parser is only testing whether the input fits. The
        // tokens are still checked and consumed, but the subtree is not attached.
        if (0 == inputState.guessing)
        {
            // Must happen before the next exp() call, because that call replaces returnAST and the
            // first argument's tree would then be lost.
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // The comma is required. dsl_combination_fread(x) fails here because RPAREN arrives
        // instead.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // A third argument, as in dsl_combination_fread(a, b, c), fails here because COMMA arrives
        // where RPAREN is expected.
        match(RPAREN);
        // currentAST.root is still the keyword node made at the start; adding children does not
        // move the root.
        dsl_combination_fread_AST = currentAST.root;
        // Hands the finished tree to the caller through returnAST, the same way exp() handled its
        // arguments. An exception from any match above skips this step.
        returnAST = dsl_combination_fread_AST;
    }
    
    /// <summary>
    /// Same steps as the two-argument form but with three arguments separated by two commas.
    /// dsl_combination_fprintf(a, b, c) yields the keyword root with children a, b, c in that
    /// order.
    /// </summary>
    public   void dsl_combination_fprintf() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_combination_fprintf_AST = null;
        antlr.collections.AST tmp2_AST = null;
        tmp2_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp2_AST);
        match(LITERAL__dsl_combination_fprintf);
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
        // The third argument becomes the third child. Because each add is guarded separately, a
        // guessing pass still walks all three arguments.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_combination_fprintf_AST = currentAST.root;
        returnAST = dsl_combination_fprintf_AST;
    }
    
    /// <summary>
    /// Two arguments, the same shape as dsl_combination_fread. Only the token type of the root node
    /// tells the two trees apart.
    /// </summary>
    public   void dsl_combination_fscanf() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_combination_fscanf_AST = null;
        antlr.collections.AST tmp3_AST = null;
        tmp3_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp3_AST);
        match(LITERAL__dsl_combination_fscanf);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(COMMA);
        // The second argument is attached right after its exp() call, before match(RPAREN) can
        // throw on a stray third argument.
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_combination_fscanf_AST = currentAST.root;
        returnAST = dsl_combination_fscanf_AST;
    }
    
    /// <summary>
    /// Parses dsl_FileOpen(a, b) into the keyword root with two children. With one argument it
    /// fails at match(COMMA); with three it fails at match(RPAREN).
    /// </summary>
    public   void dsl_FileOpen() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_FileOpen_AST = null;
        antlr.collections.AST tmp4_AST = null;
        // LT(1) is read here, while the keyword token is still unconsumed, so the root carries the
        // keyword's type and text.
        tmp4_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp4_AST);
        match(LITERAL__dsl_FileOpen);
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
        dsl_FileOpen_AST = currentAST.root;
        returnAST = dsl_FileOpen_AST;
    }
    
    /// <summary>
    /// Takes a single argument with no comma. dsl_FileClose(a) gives a root with one child, and
    /// dsl_FileClose(a, b) fails at match(RPAREN) because COMMA arrives there.
    /// </summary>
    public   void dsl_FileClose() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_FileClose_AST = null;
        antlr.collections.AST tmp5_AST = null;
        tmp5_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp5_AST);
        match(LITERAL__dsl_FileClose);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // Ends the one-argument form. The tree is just the keyword node with the argument subtree
        // as its only child.
        match(RPAREN);
        dsl_FileClose_AST = currentAST.root;
        returnAST = dsl_FileClose_AST;
    }
    
    /// <summary>
    /// One-argument form: dsl_permutation_alloc(n) becomes the keyword node with the subtree for n
    /// as its child.
    /// </summary>
    public   void dsl_permutation_alloc() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_alloc_AST = null;
        antlr.collections.AST tmp6_AST = null;
        tmp6_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp6_AST);
        match(LITERAL__dsl_permutation_alloc);
        match(LPAREN);
        // The argument can be any input that exp() accepts, so the child can be a whole subtree
        // rather than a single token.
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
    /// Same one-argument shape as dsl_permutation_alloc; the two trees differ only in the root's
    /// token type.
    /// </summary>
    public   void dsl_permutation_calloc() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_calloc_AST = null;
        antlr.collections.AST tmp7_AST = null;
        tmp7_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp7_AST);
        match(LITERAL__dsl_permutation_calloc);
        match(LPAREN);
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
    /// One argument, parsed and attached like the other single-argument forms. An empty call
    /// dsl_permutation_init() fails inside exp() when it meets RPAREN, if exp() cannot parse an
    /// empty argument.
    /// </summary>
    public   void dsl_permutation_init() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_init_AST = null;
        antlr.collections.AST tmp8_AST = null;
        tmp8_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp8_AST);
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
    /// One-argument form. Its tree has the same shape as the alloc and calloc forms, with only the
    /// root token type differing.
    /// </summary>
    public   void dsl_permutation_free() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_free_AST = null;
        antlr.collections.AST tmp9_AST = null;
        tmp9_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp9_AST);
        match(LITERAL__dsl_permutation_free);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            // Skipped while guessing, so a trial parse of this call consumes the argument tokens
            // without attaching anything to the root.
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permutation_free_AST = currentAST.root;
        returnAST = dsl_permutation_free_AST;
    }
    
    /// <summary>
    /// Two arguments: dsl_permutation_get(a, b) yields the keyword root with child a followed by
    /// child b.
    /// </summary>
    public   void dsl_permutation_get() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_get_AST = null;
        antlr.collections.AST tmp10_AST = null;
        tmp10_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp10_AST);
        match(LITERAL__dsl_permutation_get);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // Separates the two arguments. Without it, the second exp() call would never be reached.
        match(COMMA);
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
    /// Three arguments: dsl_permutation_swap(a, b, c) gives three children in source order. Any
    /// later step that relies on position reads them as first, second and third.
    /// </summary>
    public   void dsl_permutation_swap() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_swap_AST = null;
        antlr.collections.AST tmp11_AST = null;
        tmp11_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp11_AST);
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
        match(COMMA);
        // The last argument; after it, only RPAREN is accepted.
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
    /// Single argument, the same tree shape as the other one-argument permutation forms.
    /// </summary>
    public   void dsl_permutation_size() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_size_AST = null;
        antlr.collections.AST tmp12_AST = null;
        tmp12_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp12_AST);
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
    /// Single argument; dsl_permutation_data(p) yields the keyword root with p as its only child.
    /// </summary>
    public   void dsl_permutation_data() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_data_AST = null;
        antlr.collections.AST tmp13_AST = null;
        tmp13_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp13_AST);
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
    /// Single argument, built the same way as dsl_permutation_size and dsl_permutation_data.
    /// </summary>
    public   void dsl_permutation_valid() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_valid_AST = null;
        antlr.collections.AST tmp14_AST = null;
        tmp14_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp14_AST);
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
    /// Single argument, with a root node and one child subtree.
    /// </summary>
    public   void dsl_permutation_reverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_reverse_AST = null;
        antlr.collections.AST tmp15_AST = null;
        tmp15_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp15_AST);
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
    /// Two arguments, so dsl_permutation_inverse(a, b) has children a then b. It shares its
    /// argument count with dsl_permutation_get, not with the one-argument reverse form.
    /// </summary>
    public   void dsl_permutation_inverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_inverse_AST = null;
        antlr.collections.AST tmp16_AST = null;
        tmp16_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp16_AST);
        match(LITERAL__dsl_permutation_inverse);
        match(LPAREN);
        exp();
        if (0 == inputState.guessing)
        {
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        // Required separator. dsl_permutation_inverse(a) fails here on RPAREN.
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
    /// Single argument, with the same steps as dsl_permutation_prev apart from the keyword.
    /// </summary>
    public   void dsl_permutation_next() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_next_AST = null;
        antlr.collections.AST tmp17_AST = null;
        tmp17_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp17_AST);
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
    /// Single argument. The tree is indistinguishable from dsl_permutation_next except for the root
    /// token type.
    /// </summary>
    public   void dsl_permutation_prev() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_prev_AST = null;
        antlr.collections.AST tmp18_AST = null;
        tmp18_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp18_AST);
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
    /// Four arguments separated by three commas, the widest permutation form. dsl_permute(a, b, c,
    /// d) yields four children a, b, c, d.
    /// </summary>
    public   void dsl_permute() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_AST = null;
        antlr.collections.AST tmp19_AST = null;
        tmp19_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp19_AST);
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
        // Third comma, before the fourth argument. With only three arguments, match fails here on
        // RPAREN.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            // The fourth child is appended after the first three; sibling order in the tree
            // follows the order of these calls.
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_permute_AST = currentAST.root;
        returnAST = dsl_permute_AST;
    }
    
    /// <summary>
    /// Four arguments, the same shape as dsl_permute; the two trees differ only in the root's token
    /// type.
    /// </summary>
    public   void dsl_permute_inverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_inverse_AST = null;
        antlr.collections.AST tmp20_AST = null;
        tmp20_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp20_AST);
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
        // Parses the fourth argument, whose tree is attached as the last child before RPAREN is
        // required.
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
    /// Two arguments: dsl_permute_vector(a, b) becomes the keyword root over a and b.
    /// </summary>
    public   void dsl_permute_vector() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_vector_AST = null;
        antlr.collections.AST tmp21_AST = null;
        tmp21_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp21_AST);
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
    /// Two arguments, mirroring dsl_permute_vector with a different keyword token at the root.
    /// </summary>
    public   void dsl_permute_vector_inverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permute_vector_inverse_AST = null;
        antlr.collections.AST tmp22_AST = null;
        tmp22_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp22_AST);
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
    /// Two arguments. Root and children are built exactly as in dsl_combination_fread, with only
    /// the keyword differing.
    /// </summary>
    public   void dsl_permutation_fwrite() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fwrite_AST = null;
        antlr.collections.AST tmp23_AST = null;
        tmp23_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp23_AST);
        match(LITERAL__dsl_permutation_fwrite);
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
        dsl_permutation_fwrite_AST = currentAST.root;
        returnAST = dsl_permutation_fwrite_AST;
    }
    
    /// <summary>
    /// Two arguments; dsl_permutation_fread(a, b) gives a root with two children.
    /// </summary>
    public   void dsl_permutation_fread() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fread_AST = null;
        antlr.collections.AST tmp24_AST = null;
        tmp24_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp24_AST);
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
    /// Three arguments separated by two commas, the same as dsl_combination_fprintf. A call with
    /// two arguments fails at the second match(COMMA).
    /// </summary>
    public   void dsl_permutation_fprintf() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fprintf_AST = null;
        antlr.collections.AST tmp25_AST = null;
        tmp25_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp25_AST);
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
        match(COMMA);
        // The third argument is the last; RPAREN must follow it.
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
    /// Two arguments, the same shape as dsl_permutation_fread.
    /// </summary>
    public   void dsl_permutation_fscanf() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_permutation_fscanf_AST = null;
        antlr.collections.AST tmp26_AST = null;
        tmp26_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp26_AST);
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
    /// Three arguments: dsl_fft_complex_radix2_forward(a, b, c) yields the keyword root with three
    /// children in order.
    /// </summary>
    public   void dsl_fft_complex_radix2_forward() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_forward_AST = null;
        antlr.collections.AST tmp27_AST = null;
        tmp27_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp27_AST);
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
        // Second separator. A two-argument call fails here because RPAREN arrives first.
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
    /// Four arguments, one more than the forward, backward and inverse radix2 forms.
    /// dsl_fft_complex_radix2_transform(a, b, c, d) has four children, and three arguments fail at
    /// the third match(COMMA).
    /// </summary>
    public   void dsl_fft_complex_radix2_transform() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_transform_AST = null;
        antlr.collections.AST tmp28_AST = null;
        tmp28_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp28_AST);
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
    /// Three arguments, the same count and shape as dsl_fft_complex_radix2_forward.
    /// </summary>
    public   void dsl_fft_complex_radix2_backward() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_backward_AST = null;
        antlr.collections.AST tmp29_AST = null;
        tmp29_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp29_AST);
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
    /// Three arguments, with children attached in source order.
    /// </summary>
    public   void dsl_fft_complex_radix2_inverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_inverse_AST = null;
        antlr.collections.AST tmp30_AST = null;
        tmp30_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp30_AST);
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
    /// Three arguments. The tree has the same shape as the non-dif forward form, and only the root
    /// token type differs.
    /// </summary>
    public   void dsl_fft_complex_radix2_dif_forward() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_forward_AST = null;
        antlr.collections.AST tmp31_AST = null;
        tmp31_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp31_AST);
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
    /// Four arguments, matching dsl_fft_complex_radix2_transform in shape.
    /// </summary>
    public   void dsl_fft_complex_radix2_dif_transform() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_transform_AST = null;
        antlr.collections.AST tmp32_AST = null;
        tmp32_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp32_AST);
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
        match(COMMA);
        // Fourth argument. Its tree is added last, so it is the final sibling under the root.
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
    /// Three arguments, the same shape as dsl_fft_complex_radix2_dif_forward.
    /// </summary>
    public   void dsl_fft_complex_radix2_dif_backward() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_backward_AST = null;
        antlr.collections.AST tmp33_AST = null;
        tmp33_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp33_AST);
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
    /// Three arguments; dsl_fft_complex_radix2_dif_inverse(a, b, c) yields three children.
    /// </summary>
    public   void dsl_fft_complex_radix2_dif_inverse() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_radix2_dif_inverse_AST = null;
        antlr.collections.AST tmp34_AST = null;
        tmp34_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp34_AST);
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
    /// Single argument. dsl_fft_complex_wavetable_alloc(n) yields the keyword root with one child.
    /// </summary>
    public   void dsl_fft_complex_wavetable_alloc() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_wavetable_alloc_AST = null;
        antlr.collections.AST tmp35_AST = null;
        tmp35_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp35_AST);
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
    /// Single argument, the same shape as the wavetable alloc form.
    /// </summary>
    public   void dsl_fft_complex_wavetable_free() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_wavetable_free_AST = null;
        antlr.collections.AST tmp36_AST = null;
        tmp36_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp36_AST);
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
    /// Single argument, parsed and attached like the other alloc forms.
    /// </summary>
    public   void dsl_fft_complex_workspace_alloc() //throws RecognitionException, TokenStreamException
    
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_workspace_alloc_AST = null;
        antlr.collections.AST tmp37_AST = null;
        tmp37_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp37_AST);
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
    /// Single argument; the tree is the root and one child.
    /// </summary>
    public   void dsl_fft_complex_workspace_free() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_workspace_free_AST = null;
        antlr.collections.AST tmp38_AST = null;
        tmp38_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp38_AST);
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
    /// Five arguments separated by four commas. dsl_fft_complex_forward(a, b, c, d, e) yields five
    /// children, and four arguments fail at the fourth match(COMMA).
    /// </summary>
    public   void dsl_fft_complex_forward() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_forward_AST = null;
        antlr.collections.AST tmp39_AST = null;
        tmp39_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp39_AST);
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
        // Third of four separators. Each one must be matched before the next exp() call, or the
        // comma token would be handed to exp().
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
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
        dsl_fft_complex_forward_AST = currentAST.root;
        returnAST = dsl_fft_complex_forward_AST;
    }
    
    /// <summary>
    /// Six arguments, the most taken by any form here. dsl_fft_complex_transform(a, b, c, d, e, f)
    /// yields six children in order. With five arguments, the fifth match(COMMA) sees RPAREN and
    /// throws before any root is returned.
    /// </summary>
    public   void dsl_fft_complex_transform() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_transform_AST = null;
        antlr.collections.AST tmp40_AST = null;
        tmp40_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp40_AST);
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
        // Fifth separator, present only in this six-argument form. Its absence is where a
        // five-argument call fails.
        match(COMMA);
        exp();
        if (0 == inputState.guessing)
        {
            // The sixth child is attached last. Every exp() in this method is followed by its own
            // add, because each call replaces returnAST.
            astFactory.addASTChild(ref currentAST, returnAST);
        }
        match(RPAREN);
        dsl_fft_complex_transform_AST = currentAST.root;
        returnAST = dsl_fft_complex_transform_AST;
    }
    
    /// <summary>
    /// Five arguments, the same shape as dsl_fft_complex_forward, with children attached in the
    /// order parsed.
    /// </summary>
    public   void dsl_fft_complex_backward() //throws RecognitionException, TokenStreamException
    {
        
        returnAST = null;
        antlr.ASTPair currentAST = new antlr.ASTPair();
        antlr.collections.AST dsl_fft_complex_backward_AST = null;
        antlr.collections.AST tmp41_AST = null;
        tmp41_AST = astFactory.create(LT(1));
        astFactory.makeASTRoot(ref currentAST, tmp41_AST);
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
        // Publishes the five-child tree to the caller, overwriting the last argument's tree that
        // exp() left in returnAST.
        returnAST = dsl_fft_complex_backward_AST;
    }
}
}
