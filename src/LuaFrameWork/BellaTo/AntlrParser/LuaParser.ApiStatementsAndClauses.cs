/*
 * Turns API statements, typed declarations and clause-level pieces of the Lua dialect into ANTLR
 * AST subtrees. Those pieces are elseif and else branches, numeric for headers, name lists,
 * function bodies, calls and variable paths. Every rule clears the shared returnAST field,
 * collects nodes into a local ASTPair and leaves its finished subtree in returnAST. A caller must
 * read returnAST right after each sub-rule call, before another rule overwrites it. Alternatives
 * are chosen by peeking at LA(1), sometimes LA(2) or a tokenSet_ membership test, and
 * NoViableAltException is thrown when nothing fits. While inputState.guessing is nonzero, sub-rule
 * trees are not attached and no synthetic wrapper nodes are built.
 */
using TokenStreamCopyException = antlr.TokenStreamCopyException;
using TokenStreamIOException = antlr.TokenStreamIOException;
using TokenStreamRetryException = antlr.TokenStreamRetryException;
using ANTLRException = antlr.ANTLRException;
using NoViableAltException = antlr.NoViableAltException;
using MismatchedTokenException = antlr.MismatchedTokenException;
using SemanticException = antlr.SemanticException;
using TokenBuffer = antlr.TokenBuffer;
using Token = antlr.Token;
using CommonToken = antlr.CommonToken;
using TokenStream = antlr.TokenStream;
using TokenStreamSelector = antlr.TokenStreamSelector;
using LLkParser = antlr.LLkParser;
using antlr.collections.impl;
using Parser = antlr.Parser;
using Hashtable = antlr.collections.impl.Hashtable;
using ASTFactory = antlr.ASTFactory;
using ASTPair = antlr.ASTPair;
using RecognitionException = antlr.RecognitionException;
namespace BellaTo.AntlrParser 
{
	/** Lua 5.1 Parser.
	*
	* REMARKS: syntax is scanned once. compile once..
	*/
	public 	partial class LuaParser : antlr.LLkParser
	{
	/** 解析映射函数 */
	public void apistat() //throws RecognitionException, TokenStreamException
{
		
		// Dispatches on the leading keyword token. Each listed keyword calls its own sub-rule, and
		// that sub-rule's tree becomes this rule's result as it is, with no wrapper node added
		// here. Any other token goes to the default branch.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST apistat_AST = null;
		
		// Case labels are matched before the default branch, so a token listed here never reaches
		// the tokenSet_10_ test below.
		switch ( LA(1) )
		{
		case LITERAL__DefineEventObject:
		{
			defevt();
			// Attaching is skipped while guessing; nothing else has been added to this fresh
			// ASTPair, so apistat_AST then stays null.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// The only node attached to currentAST is the sub-rule's tree, so root is exactly that
			// subtree; every case below repeats this attach-and-take-root pattern.
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnDynamicData:
		{
			ondync();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnCommonData:
		{
			onstatic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnSSRunningInfo:
		{
			onrunninginfo();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__DefineStrategyParameters:
		{
			defparamevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventParameterChanged:
		{
			onparamchanged();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegisterEventObject:
		{
			regevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventDefined:
		{
			onevt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventTimer:
		{
			ontimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventPrice:
		{
			onprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventPosition:
		{
			onpos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventExecution:
		{
			onexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__GetPrice:
		{
			getprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegisterPrice:
		{
			regprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegisterPosition:
		{
			regpos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__StopPosition:
		{
			stoppos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__StopPrice:
		{
			stopprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__Stop:
		{
			stop();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__StopAllPrice:
		{
			stopallprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__DestroyBasket:
		{
			destroybskt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__WriteAplLog:
		{
			apilog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__WriteErrorLog:
		{
			errlog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__WriteCatchAplLog:
		{
			writeCatchAplLog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__WriteCatchErrorLog:
		{
			writeCatchErrorLog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegAccount:
		{
			getAccount();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__onSubmitStatusChange:
		{
			onsubmitstatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventOrderResponse:
		{
			onorderresponse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegisterExecution:
		{
			regexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__UseOrderSmartPrice:
		{
			usesmartprice();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__WriteLogToClient:
		{
			writeclientlog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__SetHeartBeatField:
		{
			sethbfield();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__RegistPricePrefix:
		{
			regpriceprefix();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_minmax:
		{
			dsl_stats_minmax();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		
		case LITERAL__dsl_stats_minmax_index:
		{
			dsl_stats_minmax_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnEventExecutionReplyEnd:
		{
			oneventexecutionreplyend();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnQryMarketResult:
		{
			onqueryresult();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__OnLMConnectedStatus:
		{
			onLMConnectedStatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		
		// 增加统计学函数的支持
		case LITERAL__dsl_ran_bivariate_gaussian:
		{
			// Each of these cases calls the dsl_ rule of the same name and returns its tree
			// unchanged, just like the cases above.
			dsl_ran_bivariate_gaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dir_2d:
		{
			dsl_ran_dir_2d();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dir_2d_trig_method:
		{
			dsl_ran_dir_2d_trig_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dir_3d:
		{
			dsl_ran_dir_3d();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dir_nd:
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
		case LITERAL__dsl_ran_shuffle:
		{
			dsl_ran_shuffle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_sample:
		{
			dsl_ran_sample();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_free:
		{
			dsl_rng_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dirichlet:
		{
			dsl_ran_dirichlet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_multinomial:
		{
			dsl_ran_multinomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_poisson_array:
		{
			dsl_ran_poisson_array();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_multifit_linear_free:
		{
			dsl_multifit_linear_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_free:
		{
			dsl_vector_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_free:
		{
			dsl_matrix_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_set:
		{
			dsl_vector_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_set:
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
		case LITERAL__dsl_rng_print_state:
		{
			dsl_rng_print_state();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_init_first:
		{
			dsl_combination_init_first();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_init_last:
		{
			dsl_combination_init_last();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_free:
		{
			dsl_combination_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_init:
		{
			dsl_permutation_init();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_free:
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
		
		case LITERAL__dsl_fft_real_wavetable_free:
		{
			dsl_fft_real_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_wavetable_free:
		{
			dsl_fft_halfcomplex_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_wavetable_free:
		{
			dsl_fft_complex_wavetable_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_workspace_free:
		{
			dsl_fft_complex_workspace_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_workspace_free:
		{
			dsl_fft_real_workspace_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_complex_set:
		{
			dsl_matrix_complex_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_complex_free:
		{
			dsl_matrix_complex_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_complex_set:
		{
			dsl_vector_complex_set();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_complex_free:
		{
			dsl_vector_complex_free();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apistat_AST = currentAST.root;
			break;
		}
		
		
		default:
			// Fallback: a token in tokenSet_10_ starts an apiexp, so a bare API expression is
			// accepted as a statement. Any other token is reported at LT(1) together with the file
			// name.
			if ((tokenSet_10_.member(LA(1))))
			{
				apiexp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apistat_AST = currentAST.root;
			}
			else
			{
					throw new NoViableAltException(LT(1), getFilename());
			}
			break;
		}
		// Published only after the switch completes; an exception from a sub-rule or the default
		// branch skips this assignment.
		returnAST = apistat_AST;
	}
	
	/** type trans */
	public void transtype() //throws RecognitionException, TokenStreamException
{
		
		// Accepts exactly one of the six LITERAL__ type tokens (Boolean, Int, Decimal, BigInteger,
		// String, Double) and returns it as a single leaf node. Any other token throws
		// NoViableAltException.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST transtype_AST = null;
		
		switch ( LA(1) )
		{
		case LITERAL__Boolean:
		{
			antlr.collections.AST tmp196_AST = null;
			// The node is created from LT(1) before match consumes the token, so it carries that
			// token. Unlike sub-rule results, this leaf is attached even while guessing.
			tmp196_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp196_AST);
			match(LITERAL__Boolean);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Int:
		{
			antlr.collections.AST tmp197_AST = null;
			tmp197_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp197_AST);
			match(LITERAL__Int);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Decimal:
		{
			antlr.collections.AST tmp198_AST = null;
			tmp198_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp198_AST);
			match(LITERAL__Decimal);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__BigInteger:
		{
			antlr.collections.AST tmp199_AST = null;
			tmp199_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp199_AST);
			match(LITERAL__BigInteger);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__String:
		{
			antlr.collections.AST tmp200_AST = null;
			tmp200_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp200_AST);
			match(LITERAL__String);
			transtype_AST = currentAST.root;
			break;
		}
		case LITERAL__Double:
		{
			antlr.collections.AST tmp201_AST = null;
			tmp201_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp201_AST);
			match(LITERAL__Double);
			transtype_AST = currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = transtype_AST;
	}
	
	/** api expresionset */
	public void apiassign() //throws RecognitionException, TokenStreamException
{
		
		// Parses a typed declaration such as local Int n = 5. The parts are an optional local, a
		// type (a transtype keyword, an IDENT or var), the declared IDENT and an optional = exp
		// initializer. Everything is then wrapped under an API_ASSIGN node whose text is
		// api_declare.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST apiassign_AST = null;
		
		// This switch only decides whether local is present. The other listed tokens are legal
		// starts of the type slot and fall through without being consumed, so a declaration cannot
		// begin with any other token.
		switch ( LA(1) )
		{
		case LITERAL_local:
		{
			antlr.collections.AST tmp202_AST = null;
			tmp202_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp202_AST);
			match(LITERAL_local);
			break;
		}
		case IDENT:
		case LITERAL_var:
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
		
		// LA(1) is inspected again after local, so local must be followed by a type. A plain IDENT
		// here is taken as a type name, which is why a pair such as Foo x is accepted.
		switch ( LA(1) )
		{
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
		case IDENT:
		{
			antlr.collections.AST tmp203_AST = null;
			tmp203_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp203_AST);
			match(IDENT);
			break;
		}
		case LITERAL_var:
		{
			antlr.collections.AST tmp204_AST = null;
			tmp204_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp204_AST);
			match(LITERAL_var);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		
		antlr.collections.AST tmp205_AST = null;
		tmp205_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp205_AST);
		// The declared name is mandatory; if the next token is not an IDENT, match throws.
		match(IDENT);
		// With an initializer, makeASTRoot turns the ASSIGN token into the root, and the nodes
		// collected so far (local, type, name) become its children. The initializer is then
		// appended, so local Int n = 5 yields =(local, Int, n, 5).
		if (LA(1) == ASSIGN)
		{
			antlr.collections.AST tmp206_AST = null;
			tmp206_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(ref currentAST, tmp206_AST);
			match(ASSIGN);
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
			// Leaving out the initializer is allowed only when the next token is in tokenSet_6_.
			// Any other token after the name is an error, not a silent end of the declaration.
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		if (0 == inputState.guessing)
		{
			apiassign_AST = currentAST.root;
			// Wraps the collected nodes under a new api_declare root. =(local, Int, n, 5) becomes
			// api_declare(=(...)); without an initializer, the siblings local, Int, n become the
			// wrapper's direct children.
			apiassign_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(API_ASSIGN,"api_declare"), apiassign_AST});
			currentAST.root = apiassign_AST;
			// Keeps currentAST consistent: child must end up on the root's last child, because
			// addASTChild links each new node as that node's next sibling.
			if ( (null != apiassign_AST) && (null != apiassign_AST.getFirstChild()) )
				currentAST.child = apiassign_AST.getFirstChild();
			else
				currentAST.child = apiassign_AST;
			currentAST.advanceChildToEnd();
		}
		// While guessing, no wrapper exists, so this is only the directly created leaves and the =
		// root, without the transtype or exp trees.
		apiassign_AST = currentAST.root;
		returnAST = apiassign_AST;
	}
	
	/** api or logic expression */
	public void exp() //throws RecognitionException, TokenStreamException
{
		
		// Chooses between a logical expression and an API expression with one token of lookahead.
		// tokenSet_11_ is tested first, so a token in both sets always goes to logicalExpression.
		// The chosen rule's tree is returned unchanged.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST exp_AST = null;
		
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
			throw new NoViableAltException(LT(1), getFilename());
		}
		returnAST = exp_AST;
	}
	
	/// <summary>
	/// Builds elseif(condition, block). The elseif token is made root before it is consumed, and
	/// the then keyword is matched without creating any node.
	/// </summary>
	public void elseifthen() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST elseifthen_AST = null;
		
		antlr.collections.AST tmp222_AST = null;
		tmp222_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp222_AST);
		match(LITERAL_elseif);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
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
	/// Builds else(block). There is no condition, so the block is the first child, unlike in
	/// elseifthen.
	/// </summary>
	public void els() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST els_AST = null;
		
		antlr.collections.AST tmp228_AST = null;
		tmp228_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp228_AST);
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
	/// Parses a numeric for header i = start, limit [, step] up to, but not including, do, and
	/// wraps it as for_exp. Commas are matched without nodes, so for i = 1, 10, 2 yields
	/// for_exp(=(i, 1), 10, 2), and with no step the wrapper has two children.
	/// </summary>
	public void forexp() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST forexp_AST = null;
		
		// simpleeqv supplies the =(i, start) subtree; its ASSIGN root is built in that rule, not
		// here.
		simpleeqv();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// do is only peeked at, not consumed, so the caller must match it. After the limit, any
		// token that is neither do nor a comma is an error.
		if ((LA(1) == LITERAL_do)) {
		}
		else if ((LA(1) == COMMA)) {
			match(COMMA);
			exp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else {
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		}
		if (0 == inputState.guessing)
		{
			forexp_AST = currentAST.root;
			// Same wrapping as in apiassign; here the siblings (=, limit, optional step) become
			// children of for_exp.
			forexp_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(FOREXP,"for_exp"), forexp_AST});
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
	/// Collects one or more IDENT leaves separated by commas under a namelist node, so a, b, c
	/// gives namelist(a, b, c). The loop stops at the first token that is not a comma. A comma not
	/// followed by an IDENT makes match throw, so a trailing comma is rejected.
	/// </summary>
	public void namelist() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST namelist_AST = null;
		
		antlr.collections.AST tmp232_AST = null;
		tmp232_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp232_AST);
		match(IDENT);
		while (LA(1) == COMMA)
		{
			match(COMMA);
			antlr.collections.AST tmp235_AST = null;
			tmp235_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp235_AST);
			match(IDENT);
		}
		if (0 == inputState.guessing)
		{
			namelist_AST = currentAST.root;
			// The sibling chain of names becomes the children of the namelist node; while
			// guessing, only the bare leaves remain.
			namelist_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(NAMELIST,"namelist"), namelist_AST});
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
	/// Accepts a single IDENT as the function name and returns it as a leaf; dotted or
	/// colon-separated names are not handled by this rule.
	/// </summary>
	public void funcname() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST funcname_AST = null;
		
		antlr.collections.AST tmp245_AST = null;
		tmp245_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp245_AST);
		match(IDENT);
		funcname_AST = currentAST.root;
		returnAST = funcname_AST;
	}
	
	/// <summary>
	/// Parses LPAREN, optional parameters, RPAREN, a block and end into funcbody(params, block).
	/// The parentheses and end are matched without creating nodes.
	/// </summary>
	public void funcbody() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST funcbody_AST = null;
		
		match(LPAREN);
		// An empty parameter list is recognised by RPAREN. Then no parameter subtree is added and
		// the block becomes funcbody's first child, so consumers cannot assume a fixed child
		// position.
		switch ( LA(1) )
		{
		case IDENT:
		case VAR_ARG:
		{
			parlist1();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case RPAREN:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		match(RPAREN);
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// end is required; if another token is found, match throws.
		match(LITERAL_end);
		if (0 == inputState.guessing)
		{
			funcbody_AST = currentAST.root;
			funcbody_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(FUNCBODY,"funcbody"), funcbody_AST});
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
	/// Parses a call or access chain that starts with an IDENT or SYSIDENT name. Two shapes are
	/// recognised, each with its own wrapper: a chain of suffixes (func_call) or an API function
	/// call introduced by a dot (call_api_function).
	/// </summary>
	public void func_call() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST func_call_AST = null;
		
		switch ( LA(1) )
		{
		case IDENT:
		{
			antlr.collections.AST tmp250_AST = null;
			tmp250_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp250_AST);
			match(IDENT);
			break;
		}
		case SYSIDENT:
		{
			antlr.collections.AST tmp251_AST = null;
			tmp251_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp251_AST);
			match(SYSIDENT);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		// Two-token lookahead picks the shape. This branch is tested first, so if LA(1) is DOT and
		// LA(2) belongs to both tokenSet_12_ and tokenSet_13_, the suffix chain wins.
		if ((tokenSet_7_.member(LA(1))) && (tokenSet_12_.member(LA(2))))
		{
			// count records how many loop passes have run. At least one suffix is mandatory, so a
			// failing first pass throws instead of producing a call with nothing after the name.
			int count = 0;
			bool matched = true;
			while (matched)
			{
				// Each suffix is chosen by LA(1) alone: args on LPAREN, LCURLY or STRING_LITERAL,
				// dotident on DOT, and expinbrack on LBRACK. Suffixes repeat in any order, so
				// f(1).x[2] gives func_call(f, args, dotident, expinbrack).
				switch ( LA(1) )
				{
				case LPAREN:
				case LCURLY:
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
				case LBRACK:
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
					// After the first pass, any token outside the suffix set ends the chain
					// without being consumed; count is still incremented once more, with no
					// further effect.
					if (count < 1) { throw new NoViableAltException(LT(1), getFilename()); }
					matched = false;
					break;
				}
				}
				count++;
            }
			
			if (0 == inputState.guessing)
			{
				func_call_AST = currentAST.root;
				// The name leaf and all suffix subtrees become children of the func_call node.
				func_call_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(FUNC_CALL,"func_call"), func_call_AST});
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
			// apifunccall parses everything from the dot on, and the result is wrapped as
			// call_api_function(name, apifunccall tree).
			apifunccall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			if (0 == inputState.guessing)
			{
				func_call_AST = currentAST.root;
				func_call_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(CALL_APIFUNC,"call_api_function"), func_call_AST});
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
		
		// Read after either branch; while guessing, this is just the name leaf, because sub-rule
		// trees and wrappers are not added.
		func_call_AST = currentAST.root;
		returnAST = func_call_AST;
	}
	
	/// <summary>
	/// Returns one STRING_LITERAL token as a leaf node; any other token makes match throw.
	/// </summary>
	public void lstring() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST lstring_AST = null;
		
		antlr.collections.AST tmp261_AST = null;
		tmp261_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp261_AST);
		match(STRING_LITERAL);
		lstring_AST = currentAST.root;
		returnAST = lstring_AST;
	}
	
	
	/// <summary>
	/// Parses name = exp into =(name, exp). The IDENT is added first and ASSIGN is then made root,
	/// so the name becomes the first child and the expression the second. forexp relies on this
	/// shape for the loop variable and its start value.
	/// </summary>
	public void simpleeqv() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST simpleeqv_AST = null;
		
		antlr.collections.AST tmp262_AST = null;
		tmp262_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp262_AST);
		match(IDENT);
		antlr.collections.AST tmp263_AST = null;
		tmp263_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp263_AST);
		match(ASSIGN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		simpleeqv_AST = currentAST.root;
		returnAST = simpleeqv_AST;
	}
	
	/// <summary>
	/// Parses a variable path: an IDENT followed by any number of dotident or expinbrack suffixes,
	/// wrapped as var. Unlike func_call, zero suffixes are allowed and argument lists are not part
	/// of a var. So a.b[1] yields var(a, dotident, expinbrack), and a plain a yields var(a).
	/// </summary>
	public void var() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		antlr.collections.AST var_AST = null;
		
		antlr.collections.AST tmp265_AST = null;
		tmp265_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp265_AST);
		match(IDENT);
		bool more = true;
		// The loop stops at the first token that is neither DOT nor LBRACK, leaving that token
		// unconsumed for the caller.
		while (more)
		{
			switch ( LA(1) )
			{
			case DOT:
			{
				dotident();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				break;
			}
			case LBRACK:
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
				more = false;
				break;
			}
			}
            }
		
		if (0 == inputState.guessing)
		{
			var_AST = currentAST.root;
			// Same wrapping as the other rules: the name and its suffix subtrees become children
			// of the var node.
			var_AST = (antlr.collections.AST) astFactory.make(new antlr.collections.AST[]{astFactory.create(VAR,"var"), var_AST});
			currentAST.root = var_AST;
			if ( (null != var_AST) && (null != var_AST.getFirstChild()) )
				currentAST.child = var_AST.getFirstChild();
			else
				currentAST.child = var_AST;
			currentAST.advanceChildToEnd();
		}
		var_AST = currentAST.root;
		returnAST = var_AST;
	}
	}
}
