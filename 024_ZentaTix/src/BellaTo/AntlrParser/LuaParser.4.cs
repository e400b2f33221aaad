namespace  BellaTo.AntlrParser {


using TokenBuffer			= antlr.TokenBuffer;
using TokenStreamException	= antlr.TokenStreamException;
using TokenStreamIOException	= antlr.TokenStreamIOException;
using ANTLRException		= antlr.ANTLRException;
using LLkParser				= antlr.LLkParser;
using Token					= antlr.Token;
using TokenStream			= antlr.TokenStream;
using RecognitionException	= antlr.RecognitionException;
using NoViableAltException	= antlr.NoViableAltException;
using MismatchedTokenException = antlr.MismatchedTokenException;
using SemanticException		= antlr.SemanticException;
using ParserSharedInputState	= antlr.ParserSharedInputState;
using BitSet				= antlr.collections.impl.BitSet;
using AST					= antlr.collections.AST;
using ASTPair				= antlr.ASTPair;
using ASTFactory			= antlr.ASTFactory;
using ASTArray				= antlr.collections.impl.ASTArray;

public 	partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Parses one built-in API call and leaves its syntax tree in returnAST for the caller. Only
	/// one token of lookahead decides the call, so every call must begin with its own distinct
	/// keyword token. Each case hands off to the rule named after the call, and that rule consumes
	/// the whole call, arguments included.
	/// </summary>
	public void apiexp() //throws RecognitionException, TokenStreamException
{
		
		// Cleared first so that a caller never sees the previous rule's tree when this rule throws
		// before reaching its last line.
		returnAST = null;
		// Collects the chosen sub-rule's tree. With a single child, that child becomes the root of
		// the pair.
		ASTPair currentAST = new ASTPair();
		// Stays null while guessing or on error, because nothing is added to currentAST then.
		AST apiexp_AST = null;
		
		// Case labels must be distinct token constants, or the switch will not compile. Their
		// order has no effect on which call is chosen.
		switch ( LA(1) )
		{
		// Each case follows the same pattern: parse the call, attach its tree unless guessing,
		// then take the pair's root as the result. A new built-in call needs a token constant, a
		// case like this one, and its own rule.
		case CREATEEVT:
		{
			// The sub-rule sets returnAST to its own tree, and that value is read on the next
			// line.
			createevt();
			// While a syntactic predicate is guessing, no tree is built. Attaching here would
			// graft nodes from a trial parse that may later be rewound.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// With exactly one child added, the root is that child's tree. When guessing, it is
			// null.
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEDYNC:
		{
			createdync();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSTATIC:
		{
			getstatic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSSRUNNINGINFO:
		{
			getssrunninginfo();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETTEXTDATA:
		{
			gettextdata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case UPDATESTATIC:
		{
			updatestatic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SEND2CLIENTS:
		{
			send2clients();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SENDEVENT2CLIENT:
		{
			sendevent2client();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// Session and connection queries and order-creation calls start here. Each takes the same
		// path as the cases above.
		case QUERYSESSIONSTATUS:
		{
			querysessionstatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case STARTTIMER:
		{
			starttimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case STOPTIMER:
		{
			stoptimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEPORTFORDERS:
		{
			createportforders();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SENDORDERS:
		{
			sendorders();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPORTFID:
		{
			getportfid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSSVERSION:
		{
			getssversion();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSSID:
		{
			getssid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPORTF:
		{
			getportf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETDEALERID:
		{
			getdealerid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPORTFCONTENT:
		{
			getportfcontent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETFILEROOT:
		{
			getfileroot();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETHOSTNAME:
		{
			gethostname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSSPORT:
		{
			getssport();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPROCESSID:
		{
			getprocessid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETWSNO:
		{
			getwsno();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSTARTTIME:
		{
			getstarttime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case QUERYMARKET:
		{
			querymarket();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEBSKT:
		{
			createbskt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATENEWORDER:
		{
			createneworder();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATECANCELODR:
		{
			createcancelodr();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEMANUALNEWACCEPT:
		{
			createmanualnewaccept();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEMANUALEXECUTION:
		{
			createmanualexecution();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETNOW:
		{
			getnow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETNOWDATE:
		{
			getnowdate();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSSMODE:
		{
			getssmode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CREATEINTERNALEXEC:
		{
			createinternalexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETNOWMICRO:
		{
			getnowmicro();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// These calls dispatch like the others. Only the token and the rule they call differ.
		case SIMPLEEC:
		{
			simpleec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SIMPLEDC:
		{
			simpledc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETINVESTORID:
		{
			getInvestorID();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETINVESTORPWD:
		{
			getInvestorPWD();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case EXECPERL:
		{
			execperl();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETLOGINSEQUENCE:
		{
			getloginsequence();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETLOGINID:
		{
			getloginid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETLOGINROUTE:
		{
			getloginroute();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The statistics calls begin here. Plain, "_m" and weighted variants each have their own
		// token and rule, so a new variant needs both.
		case DSL_TEST:
		{
			dsl_test();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_SD:
		{
			dsl_stats_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_VARIANCE:
		{
			dsl_stats_variance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MEAN:
		{
			dsl_stats_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_VARIANCE_M:
		{
			dsl_stats_variance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_VARIANCE_WITH_FIXED_MEAN:
		{
			dsl_stats_variance_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_SD_WITH_FIXED_MEAN:
		{
			dsl_stats_sd_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_ABSDEV:
		{
			dsl_stats_absdev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_ABSDEV_M:
		{
			dsl_stats_absdev_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_SKEW:
		{
			dsl_stats_skew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_SKEW_M_SD:
		{
			dsl_stats_skew_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_KURTOSIS:
		{
			dsl_stats_kurtosis();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_KURTOSIS_M_SD:
		{
			dsl_stats_kurtosis_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_LAG1_AUTOCORRELATION:
		{
			dsl_stats_lag1_autocorrelation();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_LAG1_AUTOCORRELATION_M:
		{
			dsl_stats_lag1_autocorrelation_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_COVARIANCE:
		{
			dsl_stats_covariance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_COVARIANCE_M:
		{
			dsl_stats_covariance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WMEAN:
		{
			dsl_stats_wmean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WVARIANCE:
		{
			dsl_stats_wvariance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WVARIANCE_M:
		{
			dsl_stats_wvariance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WSD:
		{
			dsl_stats_wsd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WSD_M:
		{
			dsl_stats_stats_wsd_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WVARIANCE_WITH_FIXED_MEAN:
		{
			dsl_stats_wvariance_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WSD_WITH_FIXED_MEAN:
		{
			dsl_stats_stats_wsd_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WABSDEV_M:
		{
			dsl_stats_wabsdev_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WSKEW:
		{
			dsl_stats_stats_wskew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WSKEW_M_SD:
		{
			dsl_stats_wskew_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WKURTOSIS:
		{
			dsl_stats_wkurtosis();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_WKURTOSIS_M_SD:
		{
			dsl_stats_wkurtosis_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MAX:
		{
			dsl_stats_max();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MIN:
		{
			dsl_stats_min();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MAX_INDEX:
		{
			dsl_stats_max_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MIN_INDEX:
		{
			dsl_stats_min_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_MEDIAN_FROM_SORTED_DATA:
		{
			dsl_stats_median_from_sorted_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_STATS_QUANTILE_FROM_SORTED_DATA:
		{
			dsl_stats_quantile_from_sorted_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The distribution density and sampler calls begin here. Density and sampling forms of one
		// distribution are separate tokens and are not merged.
		case DSL_RAN_GAUSSIAN_PDF:
		{
			dsl_ran_gaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_UGAUSSIAN_PDF:
		{
			dsl_ran_ugaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAUSSIAN_TAIL_PDF:
		{
			dsl_ran_gaussian_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_UGAUSSIAN_TAIL_PDF:
		{
			dsl_ran_ugaussian_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BIVARIATE_GAUSSIAN_PDF:
		{
			dsl_ran_bivariate_gaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_EXPONENTIAL_PDF:
		{
			dsl_ran_exponential_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LAPLACE_PDF:
		{
			dsl_ran_laplace_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_EXPPOW_PDF:
		{
			dsl_ran_exppow_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_CAUCHY_PDF:
		{
			dsl_ran_cauchy_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_RAYLEIGH_PDF:
		{
			dsl_ran_rayleigh_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_RAYLEIGH_TAIL_PDF:
		{
			dsl_ran_rayleigh_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LANDAU_PDF:
		{
			dsl_ran_landau_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAMMA_PDF:
		{
			dsl_ran_gamma_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_FLAT_PDF:
		{
			dsl_ran_flat_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGNORMAL_PDF:
		{
			dsl_ran_lognormal_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_CHISQ_PDF:
		{
			dsl_ran_chisq_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_FDIST_PDF:
		{
			dsl_ran_fdist_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_TDIST_PDF:
		{
			dsl_ran_tdist_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BETA_PDF:
		{
			dsl_ran_beta_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGISTIC_PDF:
		{
			dsl_ran_logistic_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_PARETO_PDF:
		{
			dsl_ran_pareto_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_WEIBULL_PDF:
		{
			dsl_ran_weibull_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GUMBEL1_PDF:
		{
			dsl_ran_gumbel1_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GUMBEL2_PDF:
		{
			dsl_ran_gumbel2_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_POISSON_PDF:
		{
			dsl_ran_poisson_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BERNOULLI_PDF:
		{
			dsl_ran_bernoulli_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BINOMIAL_PDF:
		{
			dsl_ran_binomial_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_NEGATIVE_BINOMIAL_PDF:
		{
			dsl_ran_negative_binomial_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_PASCAL_PDF:
		{
			dsl_ran_pascal_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GEOMETRIC_PDF:
		{
			dsl_ran_geometric_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_HYPERGEOMETRIC_PDF:
		{
			dsl_ran_hypergeometric_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGARITHMIC_PDF:
		{
			dsl_ran_logarithmic_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAUSSIAN:
		{
			dsl_ran_gaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAUSSIAN_RATIO_METHOD:
		{
			dsl_ran_gaussian_ratio_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_UGAUSSIAN:
		{
			dsl_ran_ugaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_UGAUSSIAN_RATIO_METHOD:
		{
			dsl_ran_ugaussian_ratio_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAUSSIAN_TAIL:
		{
			dsl_ran_gaussian_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_UGAUSSIAN_TAIL:
		{
			dsl_ran_ugaussian_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_EXPONENTIAL:
		{
			dsl_ran_exponential();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LAPLACE:
		{
			dsl_ran_laplace();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_EXPPOW:
		{
			dsl_ran_exppow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_CAUCHY:
		{
			dsl_ran_cauchy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_RAYLEIGH:
		{
			dsl_ran_rayleigh();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_RAYLEIGH_TAIL:
		{
			dsl_ran_rayleigh_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LANDAU:
		{
			dsl_ran_landau();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LEVY:
		{
			dsl_ran_levy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LEVY_SKEW:
		{
			dsl_ran_levy_skew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAMMA:
		{
			dsl_ran_gamma();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_FLAT:
		{
			dsl_ran_flat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGNORMAL:
		{
			dsl_ran_lognormal();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_CHISQ:
		{
			dsl_ran_chisq();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_FDIST:
		{
			dsl_ran_fdist();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_TDIST:
		{
			dsl_ran_tdist();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BETA:
		{
			dsl_ran_beta();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGISTIC:
		{
			dsl_ran_logistic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_PARETO:
		{
			dsl_ran_pareto();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_WEIBULL:
		{
			dsl_ran_weibull();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GUMBEL1:
		{
			dsl_ran_gumbel1();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GUMBEL2:
		{
			dsl_ran_gumbel2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_DISCRETE_PREPROC:
		{
			dsl_ran_discrete_preproc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_DISCRETE:
		{
			dsl_ran_discrete();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_DISCRETE_PDF:
		{
			dsl_ran_discrete_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_POISSON:
		{
			dsl_ran_poisson();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BERNOULLI:
		{
			dsl_ran_bernoulli();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BINOMIAL:
		{
			dsl_ran_binomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_NEGATIVE_BINOMIAL:
		{
			dsl_ran_negative_binomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_PASCAL:
		{
			dsl_ran_pascal();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GEOMETRIC:
		{
			dsl_ran_geometric();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_HYPERGEOMETRIC:
		{
			dsl_ran_hypergeometric();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_LOGARITHMIC:
		{
			dsl_ran_logarithmic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_CHOOSE:
		{
			dsl_ran_choose();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_ALLOC:
		{
			dsl_rng_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BINOMIAL_KNUTH:
		{
			dsl_ran_binomial_knuth();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_BINOMIAL_TPE:
		{
			dsl_ran_binomial_tpe();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_DIRICHLET_LNPDF:
		{
			dsl_ran_dirichlet_lnpdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_DIRICHLET_PDF:
		{
			dsl_ran_dirichlet_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_ERLANG:
		{
			dsl_ran_erlang();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_ERLANG_PDF:
		{
			dsl_ran_erlang_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAMMA_INT:
		{
			dsl_ran_gamma_int();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAMMA_KNUTH:
		{
			dsl_ran_gamma_knuth();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAMMA_MT:
		{
			dsl_ran_gamma_mt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_GAUSSIAN_ZIGGURAT:
		{
			dsl_ran_gaussian_ziggurat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_MULTINOMIAL_LNPDF:
		{
			dsl_ran_multinomial_lnpdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_MULTINOMIAL_PDF:
		{
			dsl_ran_multinomial_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The cumulative distribution calls begin here. Each distribution has separate P and Q
		// tokens, and Pinv and Qinv where present.
		case DSL_CDF_UGAUSSIAN_P:
		{
			dsl_cdf_ugaussian_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_UGAUSSIAN_Q:
		{
			dsl_cdf_ugaussian_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_UGAUSSIAN_PINV:
		{
			dsl_cdf_ugaussian_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_UGAUSSIAN_QINV:
		{
			dsl_cdf_ugaussian_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAUSSIAN_P:
		{
			dsl_cdf_gaussian_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAUSSIAN_Q:
		{
			dsl_cdf_gaussian_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAUSSIAN_PINV:
		{
			dsl_cdf_gaussian_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAUSSIAN_QINV:
		{
			dsl_cdf_gaussian_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAMMA_P:
		{
			dsl_cdf_gamma_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAMMA_Q:
		{
			dsl_cdf_gamma_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAMMA_PINV:
		{
			dsl_cdf_gamma_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GAMMA_QINV:
		{
			dsl_cdf_gamma_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CAUCHY_P:
		{
			dsl_cdf_cauchy_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CAUCHY_Q:
		{
			dsl_cdf_cauchy_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CAUCHY_PINV:
		{
			dsl_cdf_cauchy_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CAUCHY_QINV:
		{
			dsl_cdf_cauchy_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LAPLACE_P:
		{
			dsl_cdf_laplace_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LAPLACE_Q:
		{
			dsl_cdf_laplace_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LAPLACE_PINV:
		{
			dsl_cdf_laplace_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LAPLACE_QINV:
		{
			dsl_cdf_laplace_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The token and the called rule differ in prefix here. The case label selects the branch,
		// and the called rule parses the call.
		case DSL_RAN_RAYLEIGH_P:
		{
			dsl_cdf_rayleigh_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RAN_RAYLEIGH_Q:
		{
			dsl_cdf_rayleigh_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_RAYLEIGH_PINV:
		{
			dsl_cdf_rayleigh_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_RAYLEIGH_QINV:
		{
			dsl_cdf_rayleigh_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CHISQ_P:
		{
			dsl_cdf_chisq_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CHISQ_Q:
		{
			dsl_cdf_chisq_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CHISQ_PINV:
		{
			dsl_cdf_chisq_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_CHISQ_QINV:
		{
			dsl_cdf_chisq_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPONENTIAL_P:
		{
			dsl_cdf_exponential_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPONENTIAL_Q:
		{
			dsl_cdf_exponential_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPONENTIAL_PINV:
		{
			dsl_cdf_exponential_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPONENTIAL_QINV:
		{
			dsl_cdf_exponential_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPPOW_P:
		{
			dsl_cdf_exppow_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_EXPPOW_Q:
		{
			dsl_cdf_exppow_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_TDIST_P:
		{
			dsl_cdf_tdist_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_TDIST_Q:
		{
			dsl_cdf_tdist_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_TDIST_PINV:
		{
			dsl_cdf_tdist_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_TDIST_QINV:
		{
			dsl_cdf_tdist_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FDIST_P:
		{
			dsl_cdf_fdist_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FDIST_Q:
		{
			dsl_cdf_fdist_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FDIST_PINV:
		{
			dsl_cdf_fdist_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FDIST_QINV:
		{
			dsl_cdf_fdist_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BETA_P:
		{
			dsl_cdf_beta_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BETA_Q:
		{
			dsl_cdf_beta_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BETA_PINV:
		{
			dsl_cdf_beta_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BETA_QINV:
		{
			dsl_cdf_beta_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FLAT_P:
		{
			dsl_cdf_flat_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FLAT_Q:
		{
			dsl_cdf_flat_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FLAT_PINV:
		{
			dsl_cdf_flat_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_FLAT_QINV:
		{
			dsl_cdf_flat_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGNORMAL_P:
		{
			dsl_cdf_lognormal_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGNORMAL_Q:
		{
			dsl_cdf_lognormal_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGNORMAL_PINV:
		{
			dsl_cdf_lognormal_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGNORMAL_QINV:
		{
			dsl_cdf_lognormal_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL1_P:
		{
			dsl_cdf_gumbel1_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL1_Q:
		{
			dsl_cdf_gumbel1_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL1_PINV:
		{
			dsl_cdf_gumbel1_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL1_QINV:
		{
			dsl_cdf_gumbel1_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL2_P:
		{
			dsl_cdf_gumbel2_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL2_Q:
		{
			dsl_cdf_gumbel2_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL2_PINV:
		{
			dsl_cdf_gumbel2_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GUMBEL2_QINV:
		{
			dsl_cdf_gumbel2_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_WEIBULL_P:
		{
			dsl_cdf_weibull_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_WEIBULL_Q:
		{
			dsl_cdf_weibull_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_WEIBULL_PINV:
		{
			dsl_cdf_weibull_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_WEIBULL_QINV:
		{
			dsl_cdf_weibull_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PARETO_P:
		{
			dsl_cdf_pareto_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PARETO_Q:
		{
			dsl_cdf_pareto_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PARETO_PINV:
		{
			dsl_cdf_pareto_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PARETO_QINV:
		{
			dsl_cdf_pareto_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGISTIC_P:
		{
			dsl_cdf_logistic_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGISTIC_Q:
		{
			dsl_cdf_logistic_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGISTIC_PINV:
		{
			dsl_cdf_logistic_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_LOGISTIC_QINV:
		{
			dsl_cdf_logistic_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BINOMIAL_P:
		{
			dsl_cdf_binomial_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_BINOMIAL_Q:
		{
			dsl_cdf_binomial_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_POISSON_P:
		{
			dsl_cdf_poisson_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_POISSON_Q:
		{
			dsl_cdf_poisson_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GEOMETRIC_P:
		{
			dsl_cdf_geometric_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_GEOMETRIC_Q:
		{
			dsl_cdf_geometric_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_NEGATIVE_BINOMIAL_P:
		{
			dsl_cdf_negative_binomial_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_NEGATIVE_BINOMIAL_Q:
		{
			dsl_cdf_negative_binomial_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PASCAL_P:
		{
			dsl_cdf_pascal_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_PASCAL_Q:
		{
			dsl_cdf_pascal_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_HYPERGEOMETRIC_P:
		{
			dsl_cdf_hypergeometric_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_CDF_HYPERGEOMETRIC_Q:
		{
			dsl_cdf_hypergeometric_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The fitting, matrix, vector and random-generator calls begin here.
		case DSL_MULTIFIT_LINEAR_ALLOC:
		{
			dsl_multifit_linear_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_LINEAR:
		{
			dsl_fit_linear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_WLINEAR:
		{
			dsl_fit_wlinear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_LINEAR_EST:
		{
			dsl_fit_linear_est();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_MUL:
		{
			dsl_fit_mul();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_WMUL:
		{
			dsl_fit_wmul();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FIT_MUL_EST:
		{
			dsl_fit_mul_est();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MULTIFIT_LINEAR:
		{
			dsl_multifit_linear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MULTIFIT_WLINEAR:
		{
			dsl_multifit_wlinear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MATRIX_ALLOC:
		{
			dsl_matrix_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_VECTOR_ALLOC:
		{
			dsl_vector_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_VECTOR_GET:
		{
			dsl_vector_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MATRIX_GET:
		{
			dsl_matrix_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_GET:
		{
			dsl_rng_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_UNIFORM:
		{
			dsl_rng_uniform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_UNIFORM_POS:
		{
			dsl_rng_uniform_pos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_UNIFORM_INT:
		{
			dsl_rng_uniform_int();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_NAME:
		{
			dsl_rng_name();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_MAX:
		{
			dsl_rng_max();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_MIN:
		{
			dsl_rng_min();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_STATE:
		{
			dsl_rng_state();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_SIZE:
		{
			dsl_rng_size();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_MEMCPY:
		{
			dsl_rng_memcpy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_TYPES_SETUP:
		{
			dsl_rng_types_setup();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_ENV_SETUP:
		{
			dsl_rng_env_setup();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_RNG_CLONE:
		{
			dsl_rng_clone();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The combination calls begin here.
		case DSL_COMBINATION_ALLOC:
		{
			dsl_combination_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_CALLOC:
		{
			dsl_combination_calloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_MEMCPY:
		{
			dsl_combination_memcpy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_GET:
		{
			dsl_combination_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_N:
		{
			dsl_combination_n();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_K:
		{
			dsl_combination_k();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_DATA:
		{
			dsl_combination_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_VALID:
		{
			dsl_combination_valid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_NEXT:
		{
			dsl_combination_next();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_PREV:
		{
			dsl_combination_prev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_FWRITE:
		{
			dsl_combination_fwrite();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_FREAD:
		{
			dsl_combination_fread();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_FPRINTF:
		{
			dsl_combination_fprintf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_FSCANF:
		{
			dsl_combination_fscanf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The token name and the rule name differ here. The label decides the branch, and the rule
		// that is called parses the text.
		case DSL_COMBINATION_FOPEN:
		{
			dsl_FileOpen();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_COMBINATION_FCLOSE:
		{
			dsl_FileClose();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The permutation calls begin here.
		case DSL_PERMUTATION_ALLOC:
		{
			dsl_permutation_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_CALLOC:
		{
			dsl_permutation_calloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_GET:
		{
			dsl_permutation_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_SWAP:
		{
			dsl_permutation_swap();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_SIZE:
		{
			dsl_permutation_size();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_DATA:
		{
			dsl_permutation_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_VALID:
		{
			dsl_permutation_valid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_INVERSE:
		{
			dsl_permutation_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_NEXT:
		{
			dsl_permutation_next();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_PREV:
		{
			dsl_permutation_prev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTE:
		{
			dsl_permute();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTE_INVERSE:
		{
			dsl_permute_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTE_VECTOR:
		{
			dsl_permute_vector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTE_VECTOR_INVERSE:
		{
			dsl_permute_vector_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_FWRITE:
		{
			dsl_permutation_fwrite();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_FREAD:
		{
			dsl_permutation_fread();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_FPRINTF:
		{
			dsl_permutation_fprintf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_PERMUTATION_FSCANF:
		{
			dsl_permutation_fscanf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The FFT calls begin here. Radix-2, mixed-radix, real and half-complex forms are separate
		// tokens.
		case DSL_FFT_COMPLEX_RADIX2_FORWARD:
		{
			dsl_fft_complex_radix2_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_TRANSFORM:
		{
			dsl_fft_complex_radix2_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_BACKWARD:
		{
			dsl_fft_complex_radix2_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_INVERSE:
		{
			dsl_fft_complex_radix2_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_DIF_FORWARD:
		{
			dsl_fft_complex_radix2_dif_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_DIF_TRANSFORM:
		{
			dsl_fft_complex_radix2_dif_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_DIF_BACKWARD:
		{
			dsl_fft_complex_radix2_dif_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_RADIX2_DIF_INVERSE:
		{
			dsl_fft_complex_radix2_dif_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_WAVETABLE_ALLOC:
		{
			dsl_fft_complex_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_WORKSPACE_ALLOC:
		{
			dsl_fft_complex_workspace_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_FORWARD:
		{
			dsl_fft_complex_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_TRANSFORM:
		{
			dsl_fft_complex_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_BACKWARD:
		{
			dsl_fft_complex_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_COMPLEX_INVERSE:
		{
			dsl_fft_complex_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_REAL_RADIX2_TRANSFORM:
		{
			dsl_fft_real_radix2_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_HALFCOMPLEX_RADIX2_INVERSE:
		{
			dsl_fft_halfcomplex_radix2_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_HALFCOMPLEX_RADIX2_BACKWARD:
		{
			dsl_fft_halfcomplex_radix2_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_REAL_WAVETABLE_ALLOC:
		{
			dsl_fft_real_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_HALFCOMPLEX_WAVETABLE_ALLOC:
		{
			dsl_fft_halfcomplex_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_REAL_WORKSPACE_ALLOC:
		{
			dsl_fft_real_workspace_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_REAL_TRANSFORM:
		{
			dsl_fft_real_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_HALFCOMPLEX_TRANSFORM:
		{
			dsl_fft_halfcomplex_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_REAL_UNPACK:
		{
			dsl_fft_real_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_FFT_HALFCOMPLEX_UNPACK:
		{
			dsl_fft_halfcomplex_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The linear-algebra calls begin here. The real and complex forms of an operation are
		// separate tokens and rules.
		case DSL_LINALG_LU_DECOMP:
		{
			dsl_linalg_LU_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_DECOMP:
		{
			dsl_linalg_complex_LU_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_SOLVE:
		{
			dsl_linalg_LU_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_SOLVE:
		{
			dsl_linalg_complex_LU_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_SVX:
		{
			dsl_linalg_LU_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_SVX:
		{
			dsl_linalg_complex_LU_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_REFINE:
		{
			dsl_linalg_LU_refine();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_REFINE:
		{
			dsl_linalg_complex_LU_refine();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_INVERT:
		{
			dsl_linalg_LU_invert();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_INVERT:
		{
			dsl_linalg_complex_LU_invert();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_DET:
		{
			dsl_linalg_LU_det();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_DET:
		{
			dsl_linalg_complex_LU_det();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_LNDET:
		{
			dsl_linalg_LU_lndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_LNDET:
		{
			dsl_linalg_complex_LU_lndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_LU_SGNDET:
		{
			dsl_linalg_LU_sgndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_COMPLEX_LU_SGNDET:
		{
			dsl_linalg_complex_LU_sgndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_DECOMP:
		{
			dsl_linalg_QR_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_SOLVE:
		{
			dsl_linalg_QR_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_LSSOLVE:
		{
			dsl_linalg_QR_lssolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_QTVEC:
		{
			dsl_linalg_QR_QTvec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MATRIX_COMPLEX_ALLOC:
		{
			dsl_matrix_complex_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_MATRIX_COMPLEX_GET:
		{
			dsl_matrix_complex_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_VECTOR_COMPLEX_ALLOC:
		{
			dsl_vector_complex_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_VECTOR_COMPLEX_GET:
		{
			dsl_vector_complex_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_QVEC:
		{
			dsl_linalg_QR_Qvec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_RSVX:
		{
			dsl_linalg_QR_Rsvx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_UNPACK:
		{
			dsl_linalg_QR_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_QRSOLVE:
		{
			dsl_linalg_QR_QRsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QR_UPDATE:
		{
			dsl_linalg_QR_update();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_R_SOLVE:
		{
			dsl_linalg_R_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_R_SVX:
		{
			dsl_linalg_R_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_DECOMP:
		{
			dsl_linalg_QRPT_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_DECOMP2:
		{
			dsl_linalg_QRPT_decomp2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_SOLVE:
		{
			dsl_linalg_QRPT_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_SVX:
		{
			dsl_linalg_QRPT_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_QRSOLVE:
		{
			dsl_linalg_QRPT_QRsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_UPDATE:
		{
			dsl_linalg_QRPT_update();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_RSOLVE:
		{
			dsl_linalg_QRPT_Rsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_QRPT_RSVX:
		{
			dsl_linalg_QRPT_Rsvx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SV_DECOMP:
		{
			dsl_linalg_SV_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SV_DECOMP_MOD:
		{
			dsl_linalg_SV_decomp_mod();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SV_DECOMP_JACOBI:
		{
			dsl_linalg_SV_decomp_jacobi();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SV_SOLVE:
		{
			dsl_linalg_SV_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_CHOLESKY_DECOMP:
		{
			dsl_linalg_cholesky_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_CHOLESKY_SOLVE:
		{
			dsl_linalg_cholesky_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_CHOLESKY_SVX:
		{
			dsl_linalg_cholesky_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SYMMTD_DECOMP:
		{
			dsl_linalg_symmtd_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SYMMTD_UNPACK:
		{
			dsl_linalg_symmtd_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SYMMTD_UNPACK_T:
		{
			dsl_linalg_symmtd_unpack_T();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_HERMTD_DECOMP:
		{
			dsl_linalg_hermtd_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_HERMTD_UNPACK:
		{
			dsl_linalg_hermtd_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_HERMTD_UNPACK_T:
		{
			dsl_linalg_hermtd_unpack_T();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_BIDIAG_DECOMP:
		{
			dsl_linalg_bidiag_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_BIDIAG_UNPACK:
		{
			dsl_linalg_bidiag_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_BIDIAG_UNPACK2:
		{
			dsl_linalg_bidiag_unpack2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_BIDIAG_UNPACK_B:
		{
			dsl_linalg_bidiag_unpack_B();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_HH_SOLVE:
		{
			dsl_linalg_HH_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_HH_SVX:
		{
			dsl_linalg_HH_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SOLVE_SYMM_TRIDIAG:
		{
			dsl_linalg_solve_symm_tridiag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DSL_LINALG_SOLVE_SYMM_CYC_TRIDIAG:
		{
			dsl_linalg_solve_symm_cyc_tridiag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// This statistics call sits apart from the others above. Its position in the switch does
		// not change dispatch.
		case DSL_STATS_SD_M:
		{
			dsl_stats_sd_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The UI property, table, file and graph calls begin here.
		case GETPROPERTY:
		{
			getproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETPROPERTY:
		{
			setproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETPROPERTYBYFLAG:
		{
			setpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPROPERTYBYFLAG:
		{
			getpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SHOWTABPAGEBYNAME:
		{
			showtabpagebyname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SHOWTABPAGEBYINDEX:
		{
			showtabpagebyindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETDATASOURCEFROMTABLE:
		{
			setdatasourcefromtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ADDDATASOURCEROW:
		{
			adddatasourcerow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REMOVEDATASOURCEROW:
		{
			removedatasourcerow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMTABLE:
		{
			getvaluefromtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUETOTABLE:
		{
			setvaluetotable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SELECTALLCHECKBOXOFTABLE:
		{
			selectallcheckboxoftable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SELECTINVERTCHECKBOXOFTABLE:
		{
			selectinvertcheckboxoftable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case EXPANDORCOLLAPSEALL:
		{
			expandorcollapseall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case READLOCALFILEBYFILTER:
		{
			readlocalfilebyfilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETPARENTFORMPROPERTY:
		{
			setparentformproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETPARENTFORMPROPERTYBYFLAG:
		{
			setparentformpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CLOSEPARENTFORM:
		{
			closeparentform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case MESSAGEBOXSHOW:
		{
			messageboxshow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SAVELOCALFILE:
		{
			savelocalfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case READLOCALFILE:
		{
			readlocalfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case OPENLOCALFILEDIALOG:
		{
			openlocalfiledialog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case READLOCALTEXTFILE:
		{
			readlocaltextfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPRICETICKBYISSUECODE:
		{
			getpricetickbyissuecode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETSPINBYISSUEMASTER:
		{
			setspinbyissuemaster();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSTARTORENDDATEBYINTERVAL:
		{
			getstartorenddatebyinterval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case DEALINEVENT:
		{
			dealinevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REMOVESELECTEDROWS:
		{
			removeselectedrows();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case INSERTROWTOTABLE:
		{
			insertrowtotable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case JUDGEEXISTSISSUECODE:
		{
			judgeexistsissuecode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case FILTERSTRING:
		{
			filterstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REFRESHGRAPH:
		{
			refreshgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REFRESHTABLE:
		{
			refreshtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REGISTERTIMER:
		{
			registertimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETTABLEROWSCOUNT:
		{
			gettablerowscount();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMTABLEBYROWINDEX:
		{
			getvaluefromtablebyrowindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETDATETIME:
		{
			getdatetime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REGISTOUTEVENT:
		{
			registoutevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REFRESHOUTEVENTBYREQUESTID:
		{
			refreshouteventbyrequestid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUEOFGRAPH:
		{
			setvalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUETOSTATISTICSTABLE:
		{
			setvaluetostatisticstable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMSTATISTICSTABLE:
		{
			getvaluefromstatisticstable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEOFGRAPH:
		{
			getvalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETRECORDOFGRAPH:
		{
			getrecordofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSOURCEVALUEOFGRAPH:
		{
			getsourcevalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETSPINBYPRICETICK:
		{
			setspinbypricetick();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ADDCONTRASTCANDLE:
		{
			addcontrastcandle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ADDCANDLE:
		{
			addcandle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case UNREQUESTEVENT:
		{
			unrequestevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETCURRENTWSID:
		{
			getcurrentwsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ENUMWSID:
		{
			enumwsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The "bywsid" forms begin here. Each is its own token and rule, separate from its plain
		// counterpart, so a change to one form does not reach the other.
		case SETPROPERTYBYWSID:
		{
			setpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETPROPERTYBYWSID:
		{
			getpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SHOWTABPAGEBYNAMEBYWSID:
		{
			showtabpagebynamebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SHOWTABPAGEBYINDEXBYWSID:
		{
			showtabpagebyindexbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETDATASOURCEFROMTABLEBYWSID:
		{
			setdatasourcefromtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ADDDATASOURCEROWBYWSID:
		{
			adddatasourcerowbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REMOVEDATASOURCEROWBYWSID:
		{
			removedatasourcerowbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REMOVESELECTEDROWSBYWSID:
		{
			removeselectedrowsbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case INSERTROWTOTABLEBYWSID:
		{
			insertrowtotablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETTABLEROWSCOUNTBYWSID:
		{
			gettablerowscountbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMTABLEBYROWINDEXBYWSID:
		{
			getvaluefromtablebyrowindexbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMTABLEBYWSID:
		{
			getvaluefromtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUETOTABLEBYWSID:
		{
			setvaluetotablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case CLOSEPARENTFORMBYWSID:
		{
			closeparentformbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETPARENTFORMPROPERTYBYWSID:
		{
			setparentformpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SELECTALLCHECKBOXOFTABLEBYWSID:
		{
			selectallcheckboxoftablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SELECTINVERTCHECKBOXOFTABLEBYWSID:
		{
			selectinvertcheckboxoftablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case EXPANDORCOLLAPSEALLBYWSID:
		{
			expandorcollapseallbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETSPINBYPRICETICKBYWSID:
		{
			setspinbypricetickbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETSPINBYISSUEMASTERBYWSID:
		{
			setspinbyissuemasterbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUETOSTATISTICSTABLEBYWSID:
		{
			setvaluetostatisticstablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEFROMSTATISTICSTABLEBYWSID:
		{
			getvaluefromstatisticstablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REFRESHGRAPHBYWSID:
		{
			refreshgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case REFRESHTABLEBYWSID:
		{
			refreshtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUEOFGRAPHBYWSID:
		{
			setvalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEOFGRAPHBYWSID:
		{
			getvalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETRECORDOFGRAPHBYWSID:
		{
			getrecordofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETSOURCEVALUEOFGRAPHBYWSID:
		{
			getsourcevalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case ADDCONTRASTCANDLEBYWSID:
		{
			addcontrastcandlebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// These calls were added after the "bywsid" group. They follow the same dispatch pattern.
		case GETRANDOMINT:
		{
			getrandomint();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETVALUEOFGRAPHBYKEY:
		{
			setvalueofgraphbykey();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case GETVALUEOFGRAPHBYKEY:
		{
			getvalueofgraphbykey();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case SETTABPAGETITLEBYINDEX:
		{
			settabpagetitlebyindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// Reached when the next token begins none of the listed calls. returnAST stays null, and
		// the exception names the offending token and the file.
		default:
		{
			// LT(1) is passed rather than LA(1), so the error carries the token's text and
			// position, not only its type.
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		// Publishes the result for the calling rule. It is null when guessing, because no child
		// was attached.
		returnAST = apiexp_AST;
	}
	
	
}
}
