/*
 * Recursive-descent parsing rules for a Lua-based script language with extra API statements, each
 * building an ANTLR abstract syntax tree as it consumes tokens. Every rule peeks at upcoming token
 * types with LA/LT, consumes expected ones with match, and hands its finished subtree back through
 * the inherited returnAST field, which the caller reads right after the call. Alternatives are
 * picked by single-token lookahead or precomputed token sets, with two-token lookahead in
 * func_call, and a token that fits no alternative raises NoViableAltException. Subrule trees are
 * attached, and synthetic wrapper nodes such as API_ASSIGN, FOREXP, NAMELIST, FUNCBODY, FUNC_CALL
 * and CALL_APIFUNC built, only while inputState.guessing is zero, so speculative parsing builds no
 * trees.
 */
namespace LuaEditor {
using Tracer                      = antlr.Tracer;
using InputBuffer                 = antlr.InputBuffer;
using ByteBuffer                  = antlr.ByteBuffer;
using CharBuffer                  = antlr.CharBuffer;
using Token                       = antlr.Token;
using IToken                      = antlr.IToken;
using CommonToken                 = antlr.CommonToken;
using RecognitionException        = antlr.RecognitionException;
using NoViableAltException         = antlr.NoViableAltException;
using MismatchedTokenException     = antlr.MismatchedTokenException;
using SemanticException             = antlr.SemanticException;
using ParserSharedInputState       = antlr.ParserSharedInputState;
using BitSet                         = antlr.collections.impl.BitSet;
    using  AST         = antlr.collections.AST;
    using ASTPair        = antlr.ASTPair;
    using ASTFactory    = antlr.ASTFactory;
    using ASTArray        = antlr.collections.impl.ASTArray;


using antlr;

public partial class LuaParser : antlr.LLkParser	{
	
	/// <summary>
	/// Parses one API statement by dispatching on the type of the next token to the matching
	/// subrule; the resulting tree is just that subrule's tree, because exactly one child is added
	/// to an empty ASTPair.
	/// </summary>
	public void apistat() {		
		// Cleared first so a rule that throws partway never leaves a stale tree from an earlier
		// rule for its caller to pick up.
		returnAST = null;
		// Collects this rule's root and current child; each rule has its own pair, so nesting does
		// not disturb the caller's tree under construction.
		ASTPair currentAST = new ASTPair();
		AST apistat_AST = null;
		
		// Explicit case labels are checked before the default branch, so a token listed here
		// always goes to its own subrule even if it also belongs to tokenSet_10_.
		switch ( LA(1) )
		{
		case 57:
		{
			defevt();
			// Subrule trees are only attached outside syntactic-predicate guessing, where no trees
			// are wanted and returnAST may be empty.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Read after the guard so the rule still finishes with a value (null while guessing)
			// when no child was attached.
			apistat_AST = currentAST.root;
			break;
		}
		case 80:
		{
			ondync();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 83:
		{
			onstatic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 181:
		{
			onrunninginfo();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 86:
		{
			defparamevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 90:
		{
			onparamchanged();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 91:
		{
			regevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 92:
		{
			onevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 95:
		{
			ontimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 99:
		{
			onprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 100:
		{
			onqueueprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 105:
		{
			onpos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 106:
		{
			onexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 118:
		{
			regprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 119:
		{
			regqueueprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 124:
		{
			regpos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 125:
		{
			stoppos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 120:
		{
			stopprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 121:
		{
			stopqueueprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 115:
		{
			stop();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 122:
		{
			stopallprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 123:
		{
			stopallqueueprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 152:
		{
			destroybskt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 153:
		{
			apilog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 154:
		{
			errlog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 155:
		{
			writeCatchAplLog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 156:
		{
			writeCatchErrorLog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 157:
		{
			getAccount();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 163:
		{
			onsubmitstatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 107:
		{
			onorderresponse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 194:
		{
			onreceiveunifieldmessage();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 108:
		{
			regexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 167:
		{
			usesmartprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 168:
		{
			writeclientlog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 170:
		{
			sethbfield();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 173:
		{
			regpriceprefix();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 227:
		{
			dsl_stats_minmax();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 230:
		{
			dsl_stats_minmax_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 265:
		{
			oneventexecutionreplyend();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 110:
		{
			onqueryresult();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 111:
		{
			onLMConnectedStatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 272:
		{
			dsl_ran_bivariate_gaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 291:
		{
			dsl_ran_dir_2d();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 292:
		{
			dsl_ran_dir_2d_trig_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 293:
		{
			dsl_ran_dir_3d();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 294:
		{
			dsl_ran_dir_nd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_discrete_free:
		{
			dsl_ran_discrete_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 310:
		{
			dsl_ran_shuffle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 312:
		{
			dsl_ran_sample();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 314:
		{
			dsl_rng_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 317:
		{
			dsl_ran_dirichlet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 326:
		{
			dsl_ran_multinomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 329:
		{
			dsl_ran_poisson_array();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 417:
		{
			dsl_multifit_linear_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 428:
		{
			dsl_vector_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 429:
		{
			dsl_matrix_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 432:
		{
			dsl_vector_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 433:
		{
			dsl_matrix_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_set:
		{
			dsl_rng_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 448:
		{
			dsl_rng_print_state();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 451:
		{
			dsl_combination_init_first();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 452:
		{
			dsl_combination_init_last();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 453:
		{
			dsl_combination_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 470:
		{
			dsl_permutation_init();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 471:
		{
			dsl_permutation_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_reverse:
		{
			dsl_permutation_reverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 498:
		{
			dsl_fft_complex_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 500:
		{
			dsl_fft_complex_workspace_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 510:
		{
			dsl_fft_real_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 513:
		{
			dsl_fft_real_workspace_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 511:
		{
			dsl_fft_halfcomplex_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 543:
		{
			dsl_vector_complex_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 545:
		{
			dsl_vector_complex_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 539:
		{
			dsl_matrix_complex_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case 541:
		{
			dsl_matrix_complex_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		default:
			// Any other token starts a general API expression if it is in tokenSet_10_; otherwise
			// the statement cannot begin here.
			if ((tokenSet_10_.member(LA(1)))) {
				apiexp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apistat_AST = currentAST.root;
			}
			else {
				// The exception carries the offending token and the source file name for error
				// reporting.
				throw new NoViableAltException(LT(1), getFilename());
			}
			break; }
		// Publishes the tree for the caller, which must read returnAST before invoking any other
		// rule, since every rule overwrites it.
		returnAST = apistat_AST;
	}

	
	/// <summary>
	/// Accepts exactly one of six type keywords and returns it as a single leaf node.
	/// </summary>
	public void transtype() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST transtype_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__Boolean:
		{
			AST tmp11_AST = null;
			// The node is created and attached before match consumes the token, since LT(1) must
			// still point at it; this happens even while guessing.
			tmp11_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp11_AST);
			match(LITERAL__Boolean);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Int:
		{
			AST tmp12_AST = null;
			tmp12_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp12_AST);
			match(LITERAL__Int);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Decimal:
		{
			AST tmp13_AST = null;
			tmp13_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp13_AST);
			match(LITERAL__Decimal);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__BigInteger:
		{
			AST tmp14_AST = null;
			tmp14_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp14_AST);
			match(LITERAL__BigInteger);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__String:
		{
			AST tmp15_AST = null;
			tmp15_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp15_AST);
			match(LITERAL__String);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Double:
		{
			AST tmp16_AST = null;
			tmp16_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp16_AST);
			match(LITERAL__Double);
			transtype_AST = currentAST.root;
			break;
		}
		// Any token other than the six type keywords is rejected here rather than by the caller.
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = transtype_AST;
	}
	
	/// <summary>
	/// Parses an API declaration: an optional leading token 6, then token 7, token 8 or a type
	/// keyword, then a mandatory token 7, then optionally token 5 followed by an expression;
	/// everything ends up under an API_ASSIGN node.
	/// </summary>
	public void apiassign() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST apiassign_AST = null;
		
		{
		// The first switch only decides whether token 6 is present; for the tokens that can follow
		// it, it consumes nothing and leaves them to the second switch.
		switch ( LA(1) )
		{
		case 6:
		{
			AST tmp17_AST = null;
			tmp17_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp17_AST);
			match(6);
			break;
		}
		// These labels list exactly the tokens the second switch accepts, so anything else fails
		// here, before the optional prefix would be assumed absent.
		case 7:
		case 8:
		case LITERAL__Boolean:
		case LITERAL__String:
		case LITERAL__Int:
		case LITERAL__Decimal:
		case LITERAL__BigInteger:
		case LITERAL__Double:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		{
		// Chooses the second element: a bare token 7 or 8 becomes a leaf, while a type keyword is
		// parsed by transtype.
		switch ( LA(1) )
		{
		case 7:
		{
			AST tmp18_AST = null;
			tmp18_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp18_AST);
			match(7);
			break;
		}
		case 8:
		{
			AST tmp19_AST = null;
			tmp19_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp19_AST);
			match(8);
			break;
		}
		case LITERAL__Boolean:
		case LITERAL__String:
		case LITERAL__Int:
		case LITERAL__Decimal:
		case LITERAL__BigInteger:
		case LITERAL__Double:
		{
			transtype();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		// This token 7 is required in every form of the declaration, so match throws if it is
		// missing.
		AST tmp20_AST = null;
		tmp20_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp20_AST);
		match(7);
		{
		// The optional initializer is entered only on token 5; otherwise the next token must be in
		// tokenSet_6_, the set allowed to follow the declaration.
		if ((LA(1) == 5))
		{
			AST tmp21_AST = null;
			tmp21_AST = astFactory.create(LT(1));
			// makeASTRoot puts token 5 above everything collected so far, so for a declaration
			// with an initializer the tree becomes 5(prefix tokens..., exp) before wrapping.
			astFactory.makeASTRoot(ref currentAST, tmp21_AST);
			match(5);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((tokenSet_6_.member(LA(1))))
		{
		}
		else
		{
			// Reached when the token after the declaration is neither 5 nor a valid follower, so a
			// malformed initializer is caught here rather than later.
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		if ( 0 == inputState.guessing )
		{
			apiassign_AST = currentAST.root;
			// make creates API_ASSIGN with the current root and its siblings as children; with
			// token 5 present that is a single child, the token-5 subtree.
			apiassign_AST = (AST)astFactory.make(astFactory.create(API_ASSIGN,"api_declare") , apiassign_AST);
			currentAST.root = apiassign_AST;
			// Points the pair's child at the first child of the new root so advanceChildToEnd can
			// walk to the last sibling; further additions then append at the end.
			if ( (null != apiassign_AST) && (null != apiassign_AST.getFirstChild()) )
				currentAST.child = apiassign_AST.getFirstChild();
			else
				currentAST.child = apiassign_AST;
			currentAST.advanceChildToEnd();
		}
		// Re-read outside the guard so the guessing path also returns whatever root the pair
		// holds.
		apiassign_AST = currentAST.root;
		returnAST = apiassign_AST;
	}
	
	/// <summary>
	/// Parses an expression, preferring logicalExpression when the next token is in tokenSet_11_
	/// and trying apiexp only otherwise, so a token in both sets always takes the logical path.
	/// </summary>
	public void exp() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST exp_AST = null;
		
		if ((tokenSet_11_.member(LA(1))))
		{
			logicalExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = currentAST.root;
		}
		else if ((tokenSet_10_.member(LA(1))))
		{
			apiexp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			exp_AST = currentAST.root;
		}
		else
		{
			// Neither expression form can start with this token.
			throw new NoViableAltException(LT(1), getFilename());
		}
		returnAST = exp_AST;
	}
	
	/// <summary>
	/// Parses an elseif clause into a tree rooted at the elseif token with the condition and the
	/// block as its two children.
	/// </summary>
	public void elseifthen() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST elseifthen_AST = null;
		AST tmp21_AST = null;
		tmp21_AST = astFactory.create(LT(1));
		// The elseif token becomes the root, so the children added next hang beneath it instead of
		// beside it.
		astFactory.makeASTRoot(ref currentAST, tmp21_AST);
		match(LITERAL_elseif);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The then keyword is matched without creating a node, so it is checked but does not
		// appear in the tree.
		match(LITERAL_then);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		elseifthen_AST = currentAST.root;
		returnAST = elseifthen_AST;
	}
	
	/// <summary>
	/// Parses an else clause into a tree rooted at the else token whose only child is the block.
	/// </summary>
	public void els() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST els_AST = null;
		AST tmp22_AST = null;
		tmp22_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp22_AST);
		match(LITERAL_else);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		els_AST = currentAST.root;
		returnAST = els_AST;
	}
	
	/// <summary>
	/// Parses a numeric for-loop header: an assignment, a limit expression and an optional step
	/// expression, wrapped in a FOREXP node.
	/// </summary>
	public void forexp() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST forexp_AST = null;
		
		// simpleeqv supplies the first child, shaped as 5(token 7, exp), so the loop variable and
		// its start value stay grouped.
		simpleeqv();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// Separating commas are consumed without nodes, so FOREXP ends up with two or three
		// children: the assignment, the limit, and the step if given.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// Token 9 ends the header without a step; a comma introduces the step; any other token is
		// an error.
		switch ( LA(1) )
		{
		case 9:
		{
			break;
		}
		case COMMA:
		{
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		if ( 0 == inputState.guessing )
		{
			forexp_AST = currentAST.root;
			// For a header with a step, FOREXP gets three children, the assignment subtree and
			// then the two expressions in source order.
			forexp_AST = (AST)astFactory.make(astFactory.create(FOREXP,"for_exp") , forexp_AST);
			currentAST.root = forexp_AST;
			if ( (null != forexp_AST) && (null != forexp_AST.getFirstChild()) )
				currentAST.child = forexp_AST.getFirstChild();
			else
				currentAST.child = forexp_AST;
			currentAST.advanceChildToEnd();
		}
		forexp_AST = currentAST.root;
		returnAST = forexp_AST;
	}
	
	/// <summary>
	/// Parses one or more token-7 items separated by commas and wraps them in a NAMELIST node whose
	/// children are those items.
	/// </summary>
	public void namelist() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST namelist_AST = null;
		AST tmp23_AST = null;
		tmp23_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp23_AST);
		// The first item is mandatory, so an empty list fails in match.
		match(7);
		{ // ( ... )*
			// Loops while a comma follows; each pass consumes the comma without a node and adds
			// the next item, so three items separated by two commas yield three NAMELIST children.
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					AST tmp24_AST = null;
					tmp24_AST = astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, tmp24_AST);
					match(7);
				}
				else
				{
					break;
				}
				
			}
		}//(( ... )*
		if ( 0 == inputState.guessing )
		{
			namelist_AST = currentAST.root;
			// NAMELIST becomes the parent of every collected item, since currentAST.root is the
			// first of the sibling chain.
			namelist_AST = (AST)astFactory.make(astFactory.create(NAMELIST,"namelist") , namelist_AST);
			currentAST.root = namelist_AST;
			if ( (null != namelist_AST) && (null != namelist_AST.getFirstChild()) )
				currentAST.child = namelist_AST.getFirstChild();
			else
				currentAST.child = namelist_AST;
			currentAST.advanceChildToEnd();
		}
		namelist_AST = currentAST.root;
		returnAST = namelist_AST;
	}
	
	/// <summary>
	/// Accepts a single token 7 and returns it as a leaf node.
	/// </summary>
	public void funcname() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST funcname_AST = null;
		AST tmp26_AST = null;
		tmp26_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp26_AST);
		match(7);
		funcname_AST = currentAST.root;
		returnAST = funcname_AST;
	}

	/// <summary>
	/// Parses a parenthesised parameter list followed by a block and the end keyword, keeping only
	/// the parameters and block under a FUNCBODY node.
	/// </summary>
	public void funcbody() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST funcbody_AST = null;
		
		// Parentheses and end are matched without nodes, so they only enforce structure.
		match(LPAREN);
		{
		// An immediate RPAREN means no parameters; token 7 or VAR_ARG starts parlist1; any other
		// token is rejected.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		case 7:
		case VAR_ARG:
		{
			parlist1();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		// With no parameters, FUNCBODY ends up with the block as its only child.
		match(RPAREN);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL_end);
		if ( 0 == inputState.guessing )
		{
			funcbody_AST = currentAST.root;
			funcbody_AST = (AST)astFactory.make(astFactory.create(FUNCBODY,"funcbody") , funcbody_AST);
			currentAST.root = funcbody_AST;
			if ( (null != funcbody_AST) && (null != funcbody_AST.getFirstChild()) )
				currentAST.child = funcbody_AST.getFirstChild();
			else
				currentAST.child = funcbody_AST;
			currentAST.advanceChildToEnd();
		}
		funcbody_AST = currentAST.root;
		returnAST = funcbody_AST;
	}
	
	/// <summary>
	/// Parses a call that starts with token 7 or SYSIDENT and then takes one of two forms, chosen
	/// by looking two tokens ahead, each wrapped in its own synthetic node.
	/// </summary>
	public void func_call() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST func_call_AST = null;
		
		// The leading name is always a leaf child, in both call forms.
		switch ( LA(1) )
		{
		case 7:
		{
			AST tmp27_AST = null;
			tmp27_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp27_AST);
			match(7);
			break;
		}
		case SYSIDENT:
		{
			AST tmp28_AST = null;
			tmp28_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp28_AST);
			match(SYSIDENT);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		// Both the next and the second token must fit their sets for the suffix form; if both
		// tests could pass, this branch wins because it is tested first.
		if ((tokenSet_7_.member(LA(1))) && (tokenSet_12_.member(LA(2))))
		{
		{
		// Counts completed suffixes so the loop can demand at least one: with no valid suffix on
		// the first pass it throws, after one or more it stops normally.
		int _cnt314=0;
		bool _loop314_done = false;
		for (;;)
		{
			// Each pass adds one suffix: argument lists and dot selections from the grouped
			// labels, or a bracketed expression on token 49.
			switch ( LA(1) )
			{
			case LPAREN:
			case 52:
			case DOT:
			case STRING_LITERAL:
			{
				// Splits the grouped tokens, so argument forms go to args and DOT goes to
				// dotident.
				switch ( LA(1) )
				{
				case LPAREN:
				case 52:
				case STRING_LITERAL:
				{
					args();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case DOT:
				{
					dotident();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				break;
			}
			case 49:
			{
				expinbrack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			default:
			{
				// A token that starts no suffix ends the loop; after two suffixes _cnt314 is 2 and
				// the next non-suffix token stops iteration without error.
				if (_cnt314 >= 1) { _loop314_done = true; } else { throw new NoViableAltException(LT(1), getFilename()); }
				break;
			}
			}
			if (_loop314_done) { break; }
			_cnt314++;
		}
		}    // ( ... )+
		// FUNC_CALL becomes parent of the name and every suffix in source order.
		if ( 0 == inputState.guessing )
		{
			func_call_AST = currentAST.root;
			func_call_AST = (AST)astFactory.make(astFactory.create(FUNC_CALL,"func_call") , func_call_AST);
			currentAST.root = func_call_AST;
			if ( (null != func_call_AST) && (null != func_call_AST.getFirstChild()) )
				currentAST.child = func_call_AST.getFirstChild();
			else
				currentAST.child = func_call_AST;
			currentAST.advanceChildToEnd();
		}
		}
		else if ((LA(1) == DOT) && (tokenSet_13_.member(LA(2))))
		{
			// The dot form hands everything after the name to apifunccall, and the result is
			// wrapped in CALL_APIFUNC instead of FUNC_CALL.
			apifunccall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				func_call_AST = currentAST.root;
				func_call_AST = (AST)astFactory.make(astFactory.create(CALL_APIFUNC,"call_api_function") , func_call_AST);
				currentAST.root = func_call_AST;
				if ( (null != func_call_AST) && (null != func_call_AST.getFirstChild()) )
					currentAST.child = func_call_AST.getFirstChild();
				else
					currentAST.child = func_call_AST;
				currentAST.advanceChildToEnd();
			}
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		// Read outside the guards so both forms, and the guessing path, return the pair's current
		// root.
		func_call_AST = currentAST.root;
		returnAST = func_call_AST;
	}
	
	/// <summary>
	/// Accepts one string literal and returns it as a leaf node.
	/// </summary>
	public void lstring() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST lstring_AST = null;
		AST tmp30_AST = null;
		tmp30_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp30_AST);
		match(STRING_LITERAL);
		lstring_AST = currentAST.root;
		returnAST = lstring_AST;
	}
	
	/// <summary>
	/// Parses token 7, token 5 and an expression into a tree rooted at token 5, with token 7 and
	/// the expression as its two children.
	/// </summary>
	public void simpleeqv() {		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpleeqv_AST = null;
		AST tmp31_AST = null;
		tmp31_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp31_AST);
		// Added first as a plain child so that making token 5 the root below turns it into the
		// root's first child.
		match(7);
		AST tmp32_AST = null;
		tmp32_AST = astFactory.create(LT(1));
		// makeASTRoot moves the already collected token-7 node under the new root.
		astFactory.makeASTRoot(ref currentAST, tmp32_AST);
		match(5);
		// The expression's tree is appended as the second child of token 5, but only outside
		// guessing.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		simpleeqv_AST = currentAST.root;
		returnAST = simpleeqv_AST;
	}
	
}
}
