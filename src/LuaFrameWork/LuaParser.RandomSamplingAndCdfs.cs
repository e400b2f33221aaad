public partial class LuaParser : antlr.LLkParser
{

/// <summary>
/// Parses the keyword token followed by exactly five comma-separated expressions in parentheses. It
/// leaves in returnAST a tree whose root is the keyword node and whose five children are the
/// argument trees in source order. For keyword(a, b, c, d, e) the result is (keyword a b c d e), so
/// argument n is child n.
/// </summary>
public void dsl_ran_choose() { //throws RecognitionException, TokenStreamException
    // returnAST is a shared field, not a return value. Clearing it first means that if a match
    // below throws, callers see null rather than a tree left over from an earlier rule.
    returnAST = null;
    // currentAST holds the root and the last child of the tree being built. addASTChild appends
    // after that last child, which keeps the arguments in left-to-right order.
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_choose_AST = null;
    antlr.collections.AST tmp22_AST = null;
    // The node is built from LT(1) before match consumes the token, so it carries the keyword
    // token's text and type.
    tmp22_AST = astFactory.create(LT(1));
    // The keyword node is made the root before any argument is parsed. That is what makes each
    // later addASTChild attach a child of the keyword rather than a sibling.
    astFactory.makeASTRoot(ref  currentAST, tmp22_AST);
    // match consumes the token when its type agrees and otherwise throws a recognition error.
    // Reaching the next line proves the keyword was present.
    match(LITERAL__dsl_ran_choose);
    match(LPAREN);
    // exp leaves its tree in the shared returnAST field. The next line must read that field before
    // any other rule call overwrites it.
    exp();
    // A nonzero guessing level means the parser is only testing whether the input could match a
    // syntactic predicate. Children are then not attached and only the token checks matter, though
    // the root node above is still created.
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    // This fixed sequence sets the argument count. With four arguments, RPAREN arrives where COMMA
    // is expected and match throws; with six, COMMA arrives where RPAREN is expected.
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST );
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN );
    // currentAST.root is still the keyword node set at the start, now holding every argument tree
    // attached above.
    dsl_ran_choose_AST = currentAST.root;
    // The method returns void, so storing into returnAST is the only way its caller receives the
    // finished tree.
    returnAST = dsl_ran_choose_AST;
  }
/// <summary>
/// Accepts the same five-argument form as dsl_ran_choose, rooted at the sample keyword token
/// instead. The two trees have the same shape and child count, so code that walks them has to tell
/// them apart by the root's token type.
/// </summary>
public void dsl_ran_sample() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_sample_AST = null;
    antlr.collections.AST tmp23_AST = null;
    // As in every rule here, the keyword's node is created from the lookahead before it is
    // consumed, so the root keeps that token's type.
    tmp23_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp23_AST);
    match(LITERAL__dsl_ran_sample);
    match(LPAREN );
    // Each exp call is followed at once by attaching returnAST. Moving another rule call between
    // the two would attach the wrong subtree.
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref  currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref  currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref  currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref  currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref  currentAST, returnAST);
    // A sixth argument fails here, because a COMMA arrives where the closing parenthesis is
    // required.
    match(RPAREN);
    dsl_ran_sample_AST = currentAST.root;
    returnAST = dsl_ran_sample_AST;
  }
/// <summary>
/// Accepts the rng_alloc keyword with exactly one parenthesized expression, giving a root with a
/// single child. A second argument fails at the closing-parenthesis match, because a comma arrives
/// there.
/// </summary>
public void dsl_rng_alloc() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_rng_alloc_AST = null;
    antlr.collections.AST tmp24_AST = null;
    tmp24_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp24_AST);
    match(LITERAL__dsl_rng_alloc);
    match(LPAREN);
    exp();
    // The single argument becomes the only child, so the tree is (keyword a).
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_rng_alloc_AST = currentAST.root;
    returnAST = dsl_rng_alloc_AST;
  }
/// <summary>
/// Same one-argument form as dsl_rng_alloc. The resulting tree differs from that rule's only in the
/// root token type.
/// </summary>
public void dsl_rng_free() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_rng_free_AST = null;
    antlr.collections.AST tmp25_AST = null;
    tmp25_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp25_AST);
    match(LITERAL__dsl_rng_free);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    // Nothing may follow the one argument except the closing parenthesis.
    match(RPAREN);
    dsl_rng_free_AST = currentAST.root;
    returnAST = dsl_rng_free_AST;
  }
/// <summary>
/// Parses keyword(a, b, c) into (keyword a b c). The three exp calls, each followed by an attach,
/// fix the count at three: two arguments fail at the second COMMA, four fail at RPAREN.
/// </summary>
public void dsl_ran_binomial_knuth() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_binomial_knuth_AST = null;
    antlr.collections.AST tmp26_AST = null;
    tmp26_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp26_AST);
    match(LITERAL__dsl_ran_binomial_knuth);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // The root is the keyword node even while guessing; only the three child attachments are
    // skipped in that mode.
    dsl_ran_binomial_knuth_AST = currentAST.root;
    returnAST = dsl_ran_binomial_knuth_AST;
  }
/// <summary>
/// Uses the same token sequence as dsl_ran_binomial_knuth with a different keyword token. The two
/// trees can be distinguished only by the root's type.
/// </summary>
public void dsl_ran_binomial_tpe() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_binomial_tpe_AST = null;
    antlr.collections.AST tmp27_AST = null;
    tmp27_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp27_AST);
    match(LITERAL__dsl_ran_binomial_tpe);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_binomial_tpe_AST = currentAST.root;
    returnAST = dsl_ran_binomial_tpe_AST;
  }
/// <summary>
/// Four-argument form: keyword(a, b, c, d) yields (keyword a b c d), with children in source order.
/// </summary>
public void dsl_ran_dirichlet() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_dirichlet_AST = null;
    antlr.collections.AST tmp28_AST = null;
    tmp28_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp28_AST);
    match(LITERAL__dsl_ran_dirichlet);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    // Reaching this match means exactly four expressions were read.
    match(RPAREN);
    dsl_ran_dirichlet_AST = currentAST.root;
    returnAST = dsl_ran_dirichlet_AST;
  }
/// <summary>
/// Three-argument form, keyword(a, b, c) to (keyword a b c). It shares its prefix name with
/// dsl_ran_dirichlet but takes one argument fewer.
/// </summary>
public void dsl_ran_dirichlet_lnpdf() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_dirichlet_lnpdf_AST = null;
    antlr.collections.AST tmp29_AST = null;
    tmp29_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp29_AST);
    match(LITERAL__dsl_ran_dirichlet_lnpdf);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_dirichlet_lnpdf_AST = currentAST.root;
    returnAST = dsl_ran_dirichlet_lnpdf_AST;
  }
/// <summary>
/// Same three-argument shape as dsl_ran_dirichlet_lnpdf, distinguished only by the root token type.
/// </summary>
public void dsl_ran_dirichlet_pdf() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_dirichlet_pdf_AST = null;
    antlr.collections.AST tmp30_AST = null;
    tmp30_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp30_AST);
    match(LITERAL__dsl_ran_dirichlet_pdf);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_dirichlet_pdf_AST = currentAST.root;
    returnAST = dsl_ran_dirichlet_pdf_AST;
  }
/// <summary>
/// Three-argument form producing a keyword root with three ordered children.
/// </summary>
public void dsl_ran_erlang() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_erlang_AST = null;
    antlr.collections.AST tmp31_AST = null;
    tmp31_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp31_AST);
    match(LITERAL__dsl_ran_erlang);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_erlang_AST = currentAST.root;
    returnAST = dsl_ran_erlang_AST;
  }
/// <summary>
/// Three-argument form like dsl_ran_erlang, rooted at its own keyword token.
/// </summary>
public void dsl_ran_erlang_pdf() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_erlang_pdf_AST = null;
    antlr.collections.AST tmp32_AST = null;
    tmp32_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp32_AST);
    match(LITERAL__dsl_ran_erlang_pdf);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_erlang_pdf_AST = currentAST.root;
    returnAST = dsl_ran_erlang_pdf_AST;
  }
/// <summary>
/// Two-argument form: keyword(a, b) becomes (keyword a b). A third argument fails at the RPAREN
/// match.
/// </summary>
public void dsl_ran_gamma_int() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_gamma_int_AST = null;
    antlr.collections.AST tmp33_AST = null;
    tmp33_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp33_AST);
    match(LITERAL__dsl_ran_gamma_int);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // currentAST.root stays the keyword node whether or not the children were attached, since only
    // attachment is conditioned on guessing.
    dsl_ran_gamma_int_AST = currentAST.root;
    returnAST = dsl_ran_gamma_int_AST;
  }
/// <summary>
/// Three-argument form with the usual ordered children under the keyword root.
/// </summary>
public void dsl_ran_gamma_knuth() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_gamma_knuth_AST = null;
    antlr.collections.AST tmp34_AST = null;
    tmp34_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp34_AST);
    match(LITERAL__dsl_ran_gamma_knuth);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_gamma_knuth_AST = currentAST.root;
    returnAST = dsl_ran_gamma_knuth_AST;
  }
/// <summary>
/// Same three-argument shape as dsl_ran_gamma_knuth, differing only in the keyword token that
/// becomes the root.
/// </summary>
public void dsl_ran_gamma_mt() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_gamma_mt_AST = null;
    antlr.collections.AST tmp35_AST = null;
    tmp35_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp35_AST);
    match(LITERAL__dsl_ran_gamma_mt);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_gamma_mt_AST = currentAST.root;
    returnAST = dsl_ran_gamma_mt_AST;
  }
/// <summary>
/// Two-argument form, keyword(a, b) to (keyword a b).
/// </summary>
public void dsl_ran_gaussian_ziggurat() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_gaussian_ziggurat_AST = null;
    antlr.collections.AST tmp36_AST = null;
    tmp36_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp36_AST);
    match(LITERAL__dsl_ran_gaussian_ziggurat);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_gaussian_ziggurat_AST = currentAST.root;
    returnAST = dsl_ran_gaussian_ziggurat_AST;
  }
/// <summary>
/// Five-argument form, structured like dsl_ran_choose: the keyword root with five children in
/// source order.
/// </summary>
public void dsl_ran_multinomial() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_multinomial_AST = null;
    antlr.collections.AST tmp37_AST = null;
    tmp37_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp37_AST);
    match(LITERAL__dsl_ran_multinomial);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    // Only after the fifth expression is a closing parenthesis accepted.
    match(RPAREN);
    dsl_ran_multinomial_AST = currentAST.root;
    returnAST = dsl_ran_multinomial_AST;
  }
/// <summary>
/// Three-argument form, one fewer than dsl_ran_poisson_array and two fewer than
/// dsl_ran_multinomial.
/// </summary>
public void dsl_ran_multinomial_lnpdf() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_multinomial_lnpdf_AST = null;
    antlr.collections.AST tmp38_AST = null;
    tmp38_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp38_AST);
    match(LITERAL__dsl_ran_multinomial_lnpdf);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_multinomial_lnpdf_AST = currentAST.root;
    returnAST = dsl_ran_multinomial_lnpdf_AST;
  }
/// <summary>
/// Same three-argument shape as dsl_ran_multinomial_lnpdf, told apart only by the root token type.
/// </summary>
public void dsl_ran_multinomial_pdf() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_multinomial_pdf_AST = null;
    antlr.collections.AST tmp39_AST = null;
    tmp39_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp39_AST);
    match(LITERAL__dsl_ran_multinomial_pdf);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_multinomial_pdf_AST = currentAST.root;
    returnAST = dsl_ran_multinomial_pdf_AST;
  }
/// <summary>
/// Four-argument form: keyword(a, b, c, d) yields a root with four ordered children.
/// </summary>
public void dsl_ran_poisson_array() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_ran_poisson_array_AST = null;
    antlr.collections.AST tmp40_AST = null;
    tmp40_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp40_AST);
    match(LITERAL__dsl_ran_poisson_array);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_ran_poisson_array_AST = currentAST.root;
    returnAST = dsl_ran_poisson_array_AST;
  }
/// <summary>
/// One-argument form. The argument tree is the root's only child, as in dsl_rng_alloc.
/// </summary>
public void dsl_cdf_ugaussian_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_ugaussian_P_AST = null;
    antlr.collections.AST tmp41_AST = null;
    tmp41_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp41_AST);
    match(LITERAL__dsl_cdf_ugaussian_P);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // With one argument, the finished tree is the keyword node with a single child.
    dsl_cdf_ugaussian_P_AST = currentAST.root;
    returnAST = dsl_cdf_ugaussian_P_AST;
  }
/// <summary>
/// One-argument form, identical in structure to dsl_cdf_ugaussian_P.
/// </summary>
public void dsl_cdf_ugaussian_Q() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_ugaussian_Q_AST = null;
    antlr.collections.AST tmp42_AST = null;
    tmp42_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp42_AST);
    match(LITERAL__dsl_cdf_ugaussian_Q);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_ugaussian_Q_AST = currentAST.root;
    returnAST = dsl_cdf_ugaussian_Q_AST;
  }
/// <summary>
/// One-argument form; a comma after the expression fails at the RPAREN match.
/// </summary>
public void dsl_cdf_ugaussian_Pinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_ugaussian_Pinv_AST = null;
    antlr.collections.AST tmp43_AST = null;
    tmp43_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp43_AST);
    match(LITERAL__dsl_cdf_ugaussian_Pinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_ugaussian_Pinv_AST = currentAST.root;
    returnAST = dsl_cdf_ugaussian_Pinv_AST;
  }
/// <summary>
/// One-argument form, closing the group of four single-argument rules that share this structure.
/// </summary>
public void dsl_cdf_ugaussian_Qinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_ugaussian_Qinv_AST = null;
    antlr.collections.AST tmp44_AST = null;
    tmp44_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp44_AST);
    match(LITERAL__dsl_cdf_ugaussian_Qinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_ugaussian_Qinv_AST = currentAST.root;
    returnAST = dsl_cdf_ugaussian_Qinv_AST;
  }
/// <summary>
/// Two-argument form: keyword(a, b) gives (keyword a b), with the first expression as the first
/// child.
/// </summary>
public void dsl_cdf_gaussian_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gaussian_P_AST = null;
    antlr.collections.AST tmp45_AST = null;
    tmp45_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp45_AST);
    match(LITERAL__dsl_cdf_gaussian_P);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // The root node, not the last child, is what reaches the caller through returnAST.
    dsl_cdf_gaussian_P_AST = currentAST.root;
    returnAST = dsl_cdf_gaussian_P_AST;
  }
/// <summary>
/// Two-argument form matching dsl_cdf_gaussian_P's structure.
/// </summary>
public void dsl_cdf_gaussian_Q() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gaussian_Q_AST = null;
    antlr.collections.AST tmp46_AST = null;
    tmp46_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp46_AST);
    match(LITERAL__dsl_cdf_gaussian_Q);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gaussian_Q_AST = currentAST.root;
    returnAST = dsl_cdf_gaussian_Q_AST;
  }
/// <summary>
/// Two-argument form. Argument order is preserved exactly, so a walker can read the two children
/// positionally.
/// </summary>
public void dsl_cdf_gaussian_Pinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gaussian_Pinv_AST = null;
    antlr.collections.AST tmp47_AST = null;
    tmp47_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp47_AST);
    match(LITERAL__dsl_cdf_gaussian_Pinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gaussian_Pinv_AST = currentAST.root;
    returnAST = dsl_cdf_gaussian_Pinv_AST;
  }
/// <summary>
/// Two-argument form, the last of its group of four rules with identical structure.
/// </summary>
public void dsl_cdf_gaussian_Qinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gaussian_Qinv_AST = null;
    antlr.collections.AST tmp48_AST = null;
    tmp48_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp48_AST);
    match(LITERAL__dsl_cdf_gaussian_Qinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gaussian_Qinv_AST = currentAST.root;
    returnAST = dsl_cdf_gaussian_Qinv_AST;
  }
/// <summary>
/// Three-argument form, keyword(a, b, c) to (keyword a b c). This group takes one argument more
/// than the dsl_cdf_gaussian rules.
/// </summary>
public void dsl_cdf_gamma_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gamma_P_AST = null;
    antlr.collections.AST tmp49_AST = null;
    tmp49_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp49_AST);
    match(LITERAL__dsl_cdf_gamma_P);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // At this point currentAST.root holds three children in call order.
    dsl_cdf_gamma_P_AST = currentAST.root;
    returnAST = dsl_cdf_gamma_P_AST;
  }
/// <summary>
/// Three-argument form sharing the shape of dsl_cdf_gamma_P.
/// </summary>
public void dsl_cdf_gamma_Q() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gamma_Q_AST = null;
    antlr.collections.AST tmp50_AST = null;
    tmp50_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp50_AST);
    match(LITERAL__dsl_cdf_gamma_Q);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gamma_Q_AST = currentAST.root;
    returnAST = dsl_cdf_gamma_Q_AST;
  }
/// <summary>
/// Three-argument form; two arguments fail at the second COMMA match, because RPAREN arrives
/// instead.
/// </summary>
public void dsl_cdf_gamma_Pinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gamma_Pinv_AST = null;
    antlr.collections.AST tmp51_AST = null;
    tmp51_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp51_AST);
    match(LITERAL__dsl_cdf_gamma_Pinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gamma_Pinv_AST = currentAST.root;
    returnAST = dsl_cdf_gamma_Pinv_AST;
  }
/// <summary>
/// Three-argument form, the last of its group of four rules with identical structure.
/// </summary>
public void dsl_cdf_gamma_Qinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_gamma_Qinv_AST = null;
    antlr.collections.AST tmp52_AST = null;
    tmp52_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp52_AST);
    match(LITERAL__dsl_cdf_gamma_Qinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_gamma_Qinv_AST = currentAST.root;
    returnAST = dsl_cdf_gamma_Qinv_AST;
  }
/// <summary>
/// Two-argument form: keyword(a, b) yields the keyword root with two ordered children.
/// </summary>
public void dsl_cdf_cauchy_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_cauchy_P_AST = null;
    antlr.collections.AST tmp53_AST = null;
    tmp53_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp53_AST);
    match(LITERAL__dsl_cdf_cauchy_P);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_cauchy_P_AST = currentAST.root;
    returnAST = dsl_cdf_cauchy_P_AST;
  }
/// <summary>
/// Two-argument form with the same structure as dsl_cdf_cauchy_P.
/// </summary>
public void dsl_cdf_cauchy_Q() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_cauchy_Q_AST = null;
    antlr.collections.AST tmp54_AST = null;
    tmp54_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp54_AST);
    match(LITERAL__dsl_cdf_cauchy_Q);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_cauchy_Q_AST = currentAST.root;
    returnAST = dsl_cdf_cauchy_Q_AST;
  }
/// <summary>
/// Two-argument form. The root keeps the keyword token's type because the node was created before
/// match consumed it.
/// </summary>
public void dsl_cdf_cauchy_Pinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_cauchy_Pinv_AST = null;
    antlr.collections.AST tmp55_AST = null;
    tmp55_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp55_AST);
    match(LITERAL__dsl_cdf_cauchy_Pinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_cauchy_Pinv_AST = currentAST.root;
    returnAST = dsl_cdf_cauchy_Pinv_AST;
  }
/// <summary>
/// Two-argument form, the last of its group of four rules with identical structure.
/// </summary>
public void dsl_cdf_cauchy_Qinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_cauchy_Qinv_AST = null;
    antlr.collections.AST tmp56_AST = null;
    tmp56_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp56_AST);
    match(LITERAL__dsl_cdf_cauchy_Qinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // The tree here is (keyword a b), and it is the only result this void rule hands back.
    dsl_cdf_cauchy_Qinv_AST = currentAST.root;
    returnAST = dsl_cdf_cauchy_Qinv_AST;
  }
/// <summary>
/// Two-argument form, keyword(a, b) to (keyword a b).
/// </summary>
public void dsl_cdf_laplace_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_laplace_P_AST = null;
    antlr.collections.AST tmp57_AST = null;
    tmp57_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp57_AST);
    match(LITERAL__dsl_cdf_laplace_P);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_laplace_P_AST = currentAST.root;
    returnAST = dsl_cdf_laplace_P_AST;
  }
/// <summary>
/// Two-argument form matching dsl_cdf_laplace_P, differing only in the root token type.
/// </summary>
public void dsl_cdf_laplace_Q() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_laplace_Q_AST = null;
    antlr.collections.AST tmp58_AST = null;
    tmp58_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp58_AST);
    match(LITERAL__dsl_cdf_laplace_Q);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_laplace_Q_AST = currentAST.root;
    returnAST = dsl_cdf_laplace_Q_AST;
  }
/// <summary>
/// Two-argument form; a third argument fails at the RPAREN match.
/// </summary>
public void dsl_cdf_laplace_Pinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_laplace_Pinv_AST = null;
    antlr.collections.AST tmp59_AST = null;
    tmp59_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp59_AST);
    match(LITERAL__dsl_cdf_laplace_Pinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_laplace_Pinv_AST = currentAST.root;
    returnAST = dsl_cdf_laplace_Pinv_AST;
  }
/// <summary>
/// Two-argument form, the last of its group of four rules with identical structure.
/// </summary>
public void dsl_cdf_laplace_Qinv() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_laplace_Qinv_AST = null;
    antlr.collections.AST tmp60_AST = null;
    tmp60_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp60_AST);
    match(LITERAL__dsl_cdf_laplace_Qinv);
    match(LPAREN);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    dsl_cdf_laplace_Qinv_AST = currentAST.root;
    returnAST = dsl_cdf_laplace_Qinv_AST;
  }
/// <summary>
/// Two-argument form producing a keyword root with two children in source order. Like every rule
/// here, it leaves its tree in returnAST for the caller.
/// </summary>
public void dsl_cdf_rayleigh_P() { //throws RecognitionException, TokenStreamException
    returnAST = null;
    antlr.ASTPair currentAST = new antlr.ASTPair();
    antlr.collections.AST dsl_cdf_rayleigh_P_AST = null;
    antlr.collections.AST tmp61_AST = null;
    tmp61_AST = astFactory.create(LT(1));
    astFactory.makeASTRoot(ref  currentAST, tmp61_AST);
    match(LITERAL__dsl_cdf_rayleigh_P);
    match(LPAREN );
    exp();
    if (0 == inputState.guessing)
      astFactory.addASTChild(ref currentAST, returnAST);
    match(COMMA);
    exp();
    if (0 == inputState.guessing)
        astFactory.addASTChild(ref currentAST, returnAST);
    match(RPAREN);
    // currentAST.root is the keyword node created at the start of this rule.
    dsl_cdf_rayleigh_P_AST = currentAST.root;
    returnAST = dsl_cdf_rayleigh_P_AST;
  }
}
