/*
 * Parses one built-in host or library call inside a Lua expression and hands its syntax tree to
 * the calling rule. apiexp reads the type of the next token, picks the one LuaParser rule that
 * matches it, and takes that rule's tree as its own result. The parser field returnAST carries
 * each tree: a sub-rule leaves its tree there, apiexp reads it into a local pair, then writes its
 * own result back to the same field. When a syntactic predicate is guessing, tree building is
 * skipped, so apiexp's result is null while tokens are still matched. A first token that begins
 * none of the listed calls raises NoViableAltException before any token is consumed here.
 */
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
		case LITERAL__CreateEventObject:
		{
			// The sub-rule sets returnAST to its own tree, and that value is read on the next
			// line.
			createevt();
			// While a syntactic predicate is guessing, no tree is built. Attaching here would
			// graft nodes from a trial parse that may later be rewound.
			if (0 == inputState.guessing)
			{
				// addASTChild takes the pair by ref so it can set the pair's root and child. A
				// null returnAST leaves the pair untouched, so a sub-rule that built no tree gives
				// a null result here rather than an error.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// With exactly one child added, the root is that child's tree. When guessing, it is
			// null.
			apiexp_AST = (AST)currentAST.root;
			// C# forbids running on from a non-empty case section into the next one, so every
			// section ends in break. Dropping a break is a compile error, not a silent fall into
			// the next call's rule.
			break;
		}
		// The label and the rule it calls do not share a name (createdync). This case is the only
		// link in apiexp between the token and that rule, so renaming either one means updating
		// this pairing.
		case LITERAL__CreateDynamicData:
		{
			createdync();
			// guessing is a depth counter. Outside any predicate it is 0 and the tree is attached.
			// Inside one predicate it is 1, inside a nested one 2, and at any non-zero depth this
			// block is skipped.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// This is read after the if, so the result is set on both paths. When guessing, the
			// pair was never touched, and casting its null root to AST gives null, which C# allows
			// for a reference type.
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The GetCommonData token goes to a rule named getstatic, and UpdateCommonData below goes
		// to updatestatic. The rule names do not follow the token names, so go by these case
		// labels when tracing a call.
		case LITERAL__GetCommonData:
		{
			// getstatic is the only rule this switch calls for GetCommonData. The read and write
			// forms go through separate rules, so a change to one does not affect the other.
			getstatic();
			if (0 == inputState.guessing)
			{
				// The child is attached only when the sub-rule returned normally. If getstatic
				// throws, control leaves apiexp before this line and the final assignment to
				// returnAST.
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetSSRunningInfo maps to getssrunninginfo, the lower-case form of its label. Most labels
		// in this group follow that pattern, and the exceptions are noted at their cases.
		case LITERAL__GetSSRunningInfo:
		{
			// If getssrunninginfo throws a RecognitionException or TokenStreamException, apiexp
			// has no handler for it. The exception passes straight to apiexp's caller, and
			// returnAST holds whatever the failing rule left in it.
			getssrunninginfo();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetTextData goes to gettextdata. Like every case here, the choice rests only on the
		// token type in LA(1), never on the text or the arguments that follow.
		case LITERAL__GetTextData:
		{
			gettextdata();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// UpdateCommonData is separate from GetCommonData above even though both rule names end in
		// static. Swapping these two labels would compile and would parse each call with the other
		// call's rule.
		case LITERAL__UpdateCommonData:
		{
			// The sub-rule leaves its tree in returnAST, and the next step reads that field, so no
			// other rule may run between this call and the attach.
			updatestatic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// SendToClients and SendEventToClient below differ in name and in token constant. Each has
		// its own rule (send2clients, sendevent2client), so their argument syntax can differ.
		case LITERAL__SendToClients:
		{
			send2clients();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The rule name swaps "To" for the digit 2. Reference sendevent2client exactly as written,
		// since C# names must match character for character.
		case LITERAL__SendEventToClient:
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
		case LITERAL__QuerySessionStatus:
		{
			querysessionstatus();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// apiexp keeps no state between calls except the shared returnAST field. Nothing here
		// pairs a StopTimer with an earlier StartTimer, and each call is parsed on its own.
		case LITERAL__StartTimer:
		{
			starttimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// StopTimer is checked the same way as StartTimer, by token type alone. A script with a
		// stop and no start still parses, because the grammar sees each call separately.
		case LITERAL__StopTimer:
		{
			stoptimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreatePortfolioOrders goes to createportforders. The order-creation group also includes
		// SendOrders, CreateNewOrder and CreateCancelOrder, each a separate token and rule.
		case LITERAL__CreatePortfolioOrders:
		{
			createportforders();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__SendOrders:
		{
			// sendorders is called only when LA(1) is exactly LITERAL__SendOrders. A call that
			// creates orders and one that sends them never share a branch.
			sendorders();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetPortfolioID, GetPortfolio and GetPortfolioContent share a prefix, but they reach this
		// switch as three different type constants. No extra lookahead is needed to tell them
		// apart here, because the lexer's token types already do.
		case LITERAL__GetPortfolioID:
		{
			getportfid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetStrategyVersion goes to getssversion and GetStrategyID to getssid. The "ss" in these
		// rule names appears only on the rule side, so search by label when looking for the
		// handler.
		case LITERAL__GetStrategyVersion:
		{
			getssversion();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// getssid returns its tree in returnAST like the others. The single-child pair then makes
		// that tree apiexp's result unchanged.
		case LITERAL__GetStrategyID:
		{
			getssid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetPortfolio is listed after GetStrategyID, not beside GetPortfolioID. The order of case
		// labels has no effect on which is chosen.
		case LITERAL__GetPortfolio:
		{
			getportf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetDealerID goes to getdealerid. This and the neighbouring host queries (file root, host
		// name, port, process and workstation number) are separate cases with separate rules.
		case LITERAL__GetDealerID:
		{
			getdealerid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetPortfolioContent:
		{
			getportfcontent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetFileRoot goes to getfileroot. What the call returns at run time is outside this
		// parser; apiexp only records which call was written.
		case LITERAL__GetFileRoot:
		{
			getfileroot();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// Compare the constant's spelling exactly (LITERAL__GetHostname, lower-case n) when adding
		// a related case. A differently cased constant would be a different identifier in C#.
		case LITERAL__GetHostname:
		{
			gethostname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetServicePort goes to getssport, another rule whose name does not follow its label. The
		// switch is the only place here where this mapping is written down.
		case LITERAL__GetServicePort:
		{
			getssport();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// getprocessid runs only for this exact token type. A label that is not a compile-time
		// constant would not be accepted by the switch.
		case LITERAL__GetProcessID:
		{
			getprocessid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetWorkstationNo goes to getwsno. The wsid calls further down are a different set of
		// labels and rules.
		case LITERAL__GetWorkstationNo:
		{
			getwsno();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetStartTime goes to getstarttime. It is separate from GetNowTime, GetNowDate and
		// GetDateTime, which each have their own case.
		case LITERAL__GetStartTime:
		{
			getstarttime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The label is spelled QryMarket, but the rule is querymarket. A new case must use the
		// label name exactly as the token constants spell it.
		case LITERAL__QryMarket:
		{
			querymarket();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreateBasket goes to createbskt. The short rule name is used as it stands.
		case LITERAL__CreateBasket:
		{
			createbskt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreateNewOrder and CreateCancelOrder below have separate rules, so each can require
		// different arguments without affecting the other.
		case LITERAL__CreateNewOrder:
		{
			createneworder();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreateCancelOrder goes to createcancelodr, whose name shortens "order". Keep this exact
		// spelling when you rename or search.
		case LITERAL__CreateCancelOrder:
		{
			createcancelodr();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreateManualNewAccept and CreateManualExecution are separate tokens.
		// CreateInternalExecution, further down, is a third, independent execution call.
		case LITERAL__CreateManualNewAccept:
		{
			createmanualnewaccept();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__CreateManualExecution:
		{
			// createmanualexecution consumes its call like every sub-rule. Only the tree it leaves
			// behind matters to apiexp.
			createmanualexecution();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetNowTime goes to getnow, not getnowtime. GetNowDate and GetNowMicroTime go to
		// getnowdate and getnowmicro, so the three rule names do not follow one pattern.
		case LITERAL__GetNowTime:
		{
			getnow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// getnowdate is separate from getnow above. The two calls share no rule, so their trees
		// are built independently.
		case LITERAL__GetNowDate:
		{
			getnowdate();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetSSMode goes to getssmode. Unlike getssport and getssid, this rule name does follow
		// its label.
		case LITERAL__GetSSMode:
		{
			getssmode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// CreateInternalExecution goes to createinternalexec. It sits apart from the
		// manual-execution cases, but position in the switch does not affect dispatch.
		case LITERAL__CreateInternalExecution:
		{
			createinternalexec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// GetNowMicroTime goes to getnowmicro. It is its own token, so the time-of-day calls never
		// compete for the same branch.
		case LITERAL__GetNowMicroTime:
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
		case LITERAL__SimpleEncrypt:
		{
			// The label SimpleEncrypt and the rule simpleec do not share a name. This line is the
			// only place in apiexp that links them.
			simpleec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__SimpleDecrypt:
		{
			// SimpleDecrypt goes to simpledc. It mirrors the encrypt case above, but as a separate
			// rule its argument syntax is set independently.
			simpledc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetInvestorID:
		{
			// Unlike most rules called here, getInvestorID and getInvestorPWD keep capital
			// letters. C# names are case-sensitive, so a lower-case call would not resolve.
			getInvestorID();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetInvestorPWD:
		{
			// getInvestorPWD is dispatched by token type like every other case. apiexp does
			// nothing with the value of the call.
			getInvestorPWD();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__ExecPerl:
		{
			// ExecPerl goes to execperl. The parser only records the call in the tree, and nothing
			// in this method runs it.
			execperl();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetLoginSequence:
		{
			// GetLoginSequence, GetLoginID and GetLoginRoute are three distinct token types with
			// three rules. A call spelled with any other suffix reaches the default branch.
			getloginsequence();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetLoginID:
		{
			// getloginid builds its own tree. The shared prefix with the sequence and route calls
			// has no effect at this point.
			getloginid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__GetLoginRoute:
		{
			// getloginroute is the last of the session and login cases. The statistics group that
			// follows uses double-underscore dsl constants.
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
		case LITERAL__dsl_test:
		{
			// dsl_test goes to a rule of the same name, with no prefix change. Most dsl calls
			// below keep their label name as the rule name.
			dsl_test();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_sd:
		{
			// dsl_stats_sd has a sibling dsl_stats_sd_m whose case is far below the statistics
			// group. A search near here will not find it.
			dsl_stats_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_variance:
		{
			dsl_stats_variance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_mean:
		{
			// dsl_stats_mean is parsed by its own rule. Nothing in apiexp checks the number or
			// kind of its arguments.
			dsl_stats_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_variance_m:
		{
			// The "_m" variants are separate constants from their plain forms. A script using
			// dsl_stats_variance_m never reaches dsl_stats_variance.
			dsl_stats_variance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_variance_with_fixed_mean:
		{
			// The with_fixed_mean forms are separate labels again. Variance and sd each have one,
			// and the weighted group below repeats the pattern.
			dsl_stats_variance_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_sd_with_fixed_mean:
		{
			dsl_stats_sd_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_absdev:
		{
			// dsl_stats_absdev and dsl_stats_absdev_m below are two cases. Each routes to the rule
			// whose name matches its label.
			dsl_stats_absdev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_absdev_m:
		{
			dsl_stats_absdev_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_skew:
		{
			// dsl_stats_skew and dsl_stats_skew_m_sd differ in suffix only. The switch compares
			// whole token types, so neither can be taken for the other.
			dsl_stats_skew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_skew_m_sd:
		{
			dsl_stats_skew_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_kurtosis:
		{
			// The kurtosis pair follows the same split as skew: a plain form and an "_m_sd" form,
			// each with its own rule.
			dsl_stats_kurtosis();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_kurtosis_m_sd:
		{
			dsl_stats_kurtosis_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_lag1_autocorrelation:
		{
			// The lag-1 autocorrelation call also has an "_m" form below. The two are dispatched
			// independently.
			dsl_stats_lag1_autocorrelation();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_lag1_autocorrelation_m:
		{
			dsl_stats_lag1_autocorrelation_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_covariance:
		{
			// dsl_stats_covariance and its "_m" form are the last unweighted statistics cases
			// before the weighted ("w") forms begin.
			dsl_stats_covariance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_covariance_m:
		{
			dsl_stats_covariance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wmean:
		{
			// The weighted statistics start with dsl_stats_wmean. Their labels carry a w after
			// stats_, which keeps them separate from the unweighted constants above.
			dsl_stats_wmean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wvariance:
		{
			dsl_stats_wvariance();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wvariance_m:
		{
			// dsl_stats_wvariance_m goes to a rule of the same name. Check each weighted case's
			// rule name one by one, because a few below do not follow their label.
			dsl_stats_wvariance_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wsd:
		{
			dsl_stats_wsd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wsd_m:
		{
			// The label is dsl_stats_wsd_m, but the rule called has "stats_" twice
			// (dsl_stats_stats_wsd_m). When renaming either, keep this case pointing at the method
			// that exists.
			dsl_stats_stats_wsd_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wvariance_with_fixed_mean:
		{
			// dsl_stats_wvariance_with_fixed_mean keeps its label name for the rule.
			dsl_stats_wvariance_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wsd_with_fixed_mean:
		{
			// As with wsd_m above, the rule called here repeats "stats_" while its label does not.
			// Dispatch still works, because only the label has to match the token.
			dsl_stats_stats_wsd_with_fixed_mean();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wabsdev_m:
		{
			// dsl_stats_wabsdev_m is the only weighted absolute-deviation label in this switch.
			dsl_stats_wabsdev_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wskew:
		{
			// The label is dsl_stats_wskew and the rule is dsl_stats_stats_wskew. This is the
			// third weighted case whose rule name differs from its label in this way.
			dsl_stats_stats_wskew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wskew_m_sd:
		{
			// dsl_stats_wskew_m_sd keeps its label name, unlike the plain weighted skew case just
			// above.
			dsl_stats_wskew_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wkurtosis:
		{
			// The weighted kurtosis pair mirrors the unweighted kurtosis pair. Each form is its
			// own case.
			dsl_stats_wkurtosis();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_wkurtosis_m_sd:
		{
			dsl_stats_wkurtosis_m_sd();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_max:
		{
			// max and min, and below them max_index and min_index, are four distinct calls. An
			// index form and a value form never share a rule.
			dsl_stats_max();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_min:
		{
			dsl_stats_min();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_max_index:
		{
			// The parser does not look at argument values, so dsl_stats_max_index parses the same
			// way whatever data is passed at run time.
			dsl_stats_max_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_min_index:
		{
			dsl_stats_min_index();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_median_from_sorted_data:
		{
			// "sorted_data" is part of the call's name only. This switch and its dispatch do not
			// inspect or sort any data.
			dsl_stats_median_from_sorted_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_stats_quantile_from_sorted_data:
		{
			// dsl_stats_quantile_from_sorted_data is the last statistics case before the
			// distribution calls. dsl_stats_sd_m is still to come, near the end of the switch.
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
		case LITERAL__dsl_ran_gaussian_pdf:
		{
			// Density labels end in _pdf. That suffix is the only thing separating, for example,
			// LITERAL__dsl_ran_gaussian_pdf from the sampler LITERAL__dsl_ran_gaussian further
			// down.
			dsl_ran_gaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_ugaussian_pdf:
		{
			// The ugaussian forms are separate tokens from the gaussian forms. Here, as in the
			// samplers and the cdf cases, each has its own rule.
			dsl_ran_ugaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gaussian_tail_pdf:
		{
			// The tail densities are cases of their own. A gaussian_tail_pdf call never uses the
			// gaussian_pdf rule.
			dsl_ran_gaussian_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_ugaussian_tail_pdf:
		{
			dsl_ran_ugaussian_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_bivariate_gaussian_pdf:
		{
			// dsl_ran_bivariate_gaussian_pdf is a density label with no matching sampler label in
			// this switch. It dispatches like the single-variable densities.
			dsl_ran_bivariate_gaussian_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_exponential_pdf:
		{
			// The exponential, laplace, exppow and cauchy densities follow one after another. Each
			// dispatch is independent of the others.
			dsl_ran_exponential_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_laplace_pdf:
		{
			dsl_ran_laplace_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_exppow_pdf:
		{
			dsl_ran_exppow_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_cauchy_pdf:
		{
			dsl_ran_cauchy_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_rayleigh_pdf:
		{
			// Rayleigh has a plain density and a tail density, each with its own label.
			dsl_ran_rayleigh_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_rayleigh_tail_pdf:
		{
			dsl_ran_rayleigh_tail_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_landau_pdf:
		{
			// dsl_ran_landau_pdf goes to its rule, the same as the neighbouring densities.
			dsl_ran_landau_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gamma_pdf:
		{
			dsl_ran_gamma_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_flat_pdf:
		{
			// The flat, lognormal, chisq, fdist, tdist and beta densities keep their label names
			// for their rules.
			dsl_ran_flat_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_lognormal_pdf:
		{
			dsl_ran_lognormal_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_chisq_pdf:
		{
			dsl_ran_chisq_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_fdist_pdf:
		{
			dsl_ran_fdist_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_tdist_pdf:
		{
			dsl_ran_tdist_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_beta_pdf:
		{
			dsl_ran_beta_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_logistic_pdf:
		{
			// The logistic, pareto, weibull and two gumbel densities continue the same pattern.
			// Gumbel1 and gumbel2 differ only by a digit and are separate cases.
			dsl_ran_logistic_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_pareto_pdf:
		{
			dsl_ran_pareto_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_weibull_pdf:
		{
			dsl_ran_weibull_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gumbel1_pdf:
		{
			dsl_ran_gumbel1_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gumbel2_pdf:
		{
			dsl_ran_gumbel2_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_poisson_pdf:
		{
			// The discrete densities begin with poisson. Parsing does not tell discrete from
			// continuous distributions, since each call is only a token and a rule.
			dsl_ran_poisson_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_bernoulli_pdf:
		{
			dsl_ran_bernoulli_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_binomial_pdf:
		{
			dsl_ran_binomial_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_negative_binomial_pdf:
		{
			// negative_binomial and pascal are separate density labels even though their names are
			// close.
			dsl_ran_negative_binomial_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_pascal_pdf:
		{
			dsl_ran_pascal_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_geometric_pdf:
		{
			dsl_ran_geometric_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_hypergeometric_pdf:
		{
			// The hypergeometric and logarithmic densities are the last _pdf cases before the
			// samplers.
			dsl_ran_hypergeometric_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_logarithmic_pdf:
		{
			dsl_ran_logarithmic_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gaussian:
		{
			// This is the sampler for the distribution whose density is dsl_ran_gaussian_pdf
			// above. Without the _pdf suffix, this is a different token type and a different rule.
			dsl_ran_gaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gaussian_ratio_method:
		{
			// The ratio_method forms are cases of their own for both gaussian and ugaussian.
			// Choosing a method is a choice of token, not of an argument seen by apiexp.
			dsl_ran_gaussian_ratio_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_ugaussian:
		{
			dsl_ran_ugaussian();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_ugaussian_ratio_method:
		{
			dsl_ran_ugaussian_ratio_method();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gaussian_tail:
		{
			// The tail samplers mirror the tail densities earlier in the switch.
			dsl_ran_gaussian_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_ugaussian_tail:
		{
			dsl_ran_ugaussian_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_exponential:
		{
			dsl_ran_exponential();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_laplace:
		{
			// The laplace, exppow, cauchy and rayleigh samplers each call the rule named after
			// their label.
			dsl_ran_laplace();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_exppow:
		{
			dsl_ran_exppow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_cauchy:
		{
			dsl_ran_cauchy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_rayleigh:
		{
			dsl_ran_rayleigh();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_rayleigh_tail:
		{
			dsl_ran_rayleigh_tail();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_landau:
		{
			// landau, levy and levy_skew are three sampler labels. levy and levy_skew differ by
			// suffix and never share a branch.
			dsl_ran_landau();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_levy:
		{
			dsl_ran_levy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_levy_skew:
		{
			dsl_ran_levy_skew();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gamma:
		{
			// The gamma sampler is separate from gamma_int, gamma_knuth and gamma_mt, which appear
			// further down with their own cases.
			dsl_ran_gamma();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_flat:
		{
			dsl_ran_flat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_lognormal:
		{
			// The lognormal, chisq, fdist, tdist and beta samplers continue the sampler list in
			// the same order as the densities.
			dsl_ran_lognormal();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_chisq:
		{
			dsl_ran_chisq();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_fdist:
		{
			dsl_ran_fdist();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_tdist:
		{
			dsl_ran_tdist();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_beta:
		{
			dsl_ran_beta();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_logistic:
		{
			// The logistic, pareto, weibull and gumbel samplers complete the continuous sampler
			// cases.
			dsl_ran_logistic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_pareto:
		{
			dsl_ran_pareto();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_weibull:
		{
			dsl_ran_weibull();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gumbel1:
		{
			dsl_ran_gumbel1();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gumbel2:
		{
			dsl_ran_gumbel2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_discrete_preproc:
		{
			// The discrete helpers come as three labels: discrete_preproc, discrete and
			// discrete_pdf. apiexp keeps no state, so nothing here requires preproc to appear
			// before the others in a script.
			dsl_ran_discrete_preproc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_discrete:
		{
			dsl_ran_discrete();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_discrete_pdf:
		{
			// dsl_ran_discrete_pdf is separate from the discrete sampler above, as with the other
			// _pdf pairs.
			dsl_ran_discrete_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_poisson:
		{
			// The discrete samplers from poisson through logarithmic follow the same order as
			// their densities.
			dsl_ran_poisson();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_bernoulli:
		{
			dsl_ran_bernoulli();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_binomial:
		{
			dsl_ran_binomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_negative_binomial:
		{
			dsl_ran_negative_binomial();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_pascal:
		{
			dsl_ran_pascal();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_geometric:
		{
			dsl_ran_geometric();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_hypergeometric:
		{
			dsl_ran_hypergeometric();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_logarithmic:
		{
			dsl_ran_logarithmic();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_choose:
		{
			// dsl_ran_choose has no density counterpart. It dispatches like any other label.
			dsl_ran_choose();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_alloc:
		{
			// dsl_rng_alloc sits among the ran_ cases, but where a label sits has no effect. The
			// other rng_ cases are further down with the fitting and matrix calls.
			dsl_rng_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_binomial_knuth:
		{
			// binomial_knuth and binomial_tpe are separate labels from the plain binomial sampler.
			// Each names its own rule.
			dsl_ran_binomial_knuth();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_binomial_tpe:
		{
			dsl_ran_binomial_tpe();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dirichlet_lnpdf:
		{
			// The Dirichlet log-density and density are two cases. lnpdf and pdf differ only in
			// name here.
			dsl_ran_dirichlet_lnpdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_dirichlet_pdf:
		{
			dsl_ran_dirichlet_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_erlang:
		{
			// erlang and erlang_pdf are a sampler and density pair, placed together rather than
			// split into the two groups above.
			dsl_ran_erlang();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_erlang_pdf:
		{
			dsl_ran_erlang_pdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gamma_int:
		{
			// gamma_int, gamma_knuth and gamma_mt are three more gamma labels next to the plain
			// gamma sampler. The switch never chooses between them; the script's token does.
			dsl_ran_gamma_int();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gamma_knuth:
		{
			dsl_ran_gamma_knuth();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gamma_mt:
		{
			dsl_ran_gamma_mt();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_gaussian_ziggurat:
		{
			// dsl_ran_gaussian_ziggurat is another gaussian sampler label with a rule of its own.
			dsl_ran_gaussian_ziggurat();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_multinomial_lnpdf:
		{
			// The multinomial lnpdf and pdf close the ran_ cases. The cdf group that follows uses
			// _P, _Q, _Pinv and _Qinv suffixes.
			dsl_ran_multinomial_lnpdf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_ran_multinomial_pdf:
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
		case LITERAL__dsl_cdf_ugaussian_P:
		{
			// dsl_cdf_ugaussian_P goes to the rule of the same name. The four suffixes are four
			// different constants, so each form reaches only its own rule.
			dsl_cdf_ugaussian_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_ugaussian_Q:
		{
			// _Q differs from _P by one letter of the constant name. Swapping the two labels would
			// compile and would route each call to the other rule.
			dsl_cdf_ugaussian_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_ugaussian_Pinv:
		{
			// Pinv and Qinv are separate labels from P and Q. No suffix is split off or looked at
			// separately during dispatch.
			dsl_cdf_ugaussian_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_ugaussian_Qinv:
		{
			dsl_cdf_ugaussian_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gaussian_P:
		{
			// The gaussian cdf forms are separate from the ugaussian forms above. A missing u in a
			// label sends a call to a different rule.
			dsl_cdf_gaussian_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gaussian_Q:
		{
			dsl_cdf_gaussian_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gaussian_Pinv:
		{
			dsl_cdf_gaussian_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gaussian_Qinv:
		{
			dsl_cdf_gaussian_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gamma_P:
		{
			// The gamma cdf group has all four suffixes. Count the labels per distribution when
			// adding one, since not every distribution here has all four.
			dsl_cdf_gamma_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gamma_Q:
		{
			dsl_cdf_gamma_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gamma_Pinv:
		{
			dsl_cdf_gamma_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gamma_Qinv:
		{
			dsl_cdf_gamma_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_cauchy_P:
		{
			// The cauchy and laplace cdf groups each have P, Q, Pinv and Qinv cases.
			dsl_cdf_cauchy_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_cauchy_Q:
		{
			dsl_cdf_cauchy_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_cauchy_Pinv:
		{
			dsl_cdf_cauchy_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_cauchy_Qinv:
		{
			dsl_cdf_cauchy_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_laplace_P:
		{
			dsl_cdf_laplace_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_laplace_Q:
		{
			dsl_cdf_laplace_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_laplace_Pinv:
		{
			dsl_cdf_laplace_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_laplace_Qinv:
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
		case LITERAL__dsl_cdf_rayleigh_P:
		{
			dsl_cdf_rayleigh_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_rayleigh_Q:
		{
			dsl_cdf_rayleigh_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_rayleigh_Pinv:
		{
			dsl_cdf_rayleigh_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_rayleigh_Qinv:
		{
			dsl_cdf_rayleigh_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_chisq_P:
		{
			// The chisq and exponential cdf groups also have all four forms.
			dsl_cdf_chisq_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_chisq_Q:
		{
			dsl_cdf_chisq_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_chisq_Pinv:
		{
			dsl_cdf_chisq_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_chisq_Qinv:
		{
			dsl_cdf_chisq_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exponential_P:
		{
			dsl_cdf_exponential_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exponential_Q:
		{
			dsl_cdf_exponential_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exponential_Pinv:
		{
			dsl_cdf_exponential_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exponential_Qinv:
		{
			dsl_cdf_exponential_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exppow_P:
		{
			// exppow has only P and Q cases here. A call with any other exppow cdf suffix reaches
			// the default branch.
			dsl_cdf_exppow_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_exppow_Q:
		{
			dsl_cdf_exppow_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_tdist_P:
		{
			// The tdist, fdist, beta, flat, lognormal, gumbel, weibull, pareto and logistic groups
			// each list four labels, one per suffix.
			dsl_cdf_tdist_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_tdist_Q:
		{
			dsl_cdf_tdist_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_tdist_Pinv:
		{
			dsl_cdf_tdist_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_tdist_Qinv:
		{
			dsl_cdf_tdist_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_fdist_P:
		{
			dsl_cdf_fdist_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_fdist_Q:
		{
			dsl_cdf_fdist_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_fdist_Pinv:
		{
			dsl_cdf_fdist_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_fdist_Qinv:
		{
			dsl_cdf_fdist_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_beta_P:
		{
			dsl_cdf_beta_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_beta_Q:
		{
			dsl_cdf_beta_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_beta_Pinv:
		{
			dsl_cdf_beta_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_beta_Qinv:
		{
			dsl_cdf_beta_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_flat_P:
		{
			dsl_cdf_flat_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_flat_Q:
		{
			dsl_cdf_flat_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_flat_Pinv:
		{
			dsl_cdf_flat_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_flat_Qinv:
		{
			dsl_cdf_flat_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_lognormal_P:
		{
			// The lognormal cdf cases each go to the rule named after their label.
			dsl_cdf_lognormal_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_lognormal_Q:
		{
			dsl_cdf_lognormal_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_lognormal_Pinv:
		{
			dsl_cdf_lognormal_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_lognormal_Qinv:
		{
			dsl_cdf_lognormal_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel1_P:
		{
			// gumbel1 and gumbel2 cdf labels differ only by a digit. All eight are separate cases.
			dsl_cdf_gumbel1_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel1_Q:
		{
			dsl_cdf_gumbel1_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel1_Pinv:
		{
			dsl_cdf_gumbel1_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel1_Qinv:
		{
			dsl_cdf_gumbel1_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel2_P:
		{
			dsl_cdf_gumbel2_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel2_Q:
		{
			dsl_cdf_gumbel2_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel2_Pinv:
		{
			dsl_cdf_gumbel2_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_gumbel2_Qinv:
		{
			dsl_cdf_gumbel2_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_weibull_P:
		{
			dsl_cdf_weibull_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_weibull_Q:
		{
			dsl_cdf_weibull_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_weibull_Pinv:
		{
			dsl_cdf_weibull_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_weibull_Qinv:
		{
			dsl_cdf_weibull_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pareto_P:
		{
			dsl_cdf_pareto_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pareto_Q:
		{
			dsl_cdf_pareto_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pareto_Pinv:
		{
			dsl_cdf_pareto_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pareto_Qinv:
		{
			dsl_cdf_pareto_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_logistic_P:
		{
			dsl_cdf_logistic_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_logistic_Q:
		{
			dsl_cdf_logistic_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_logistic_Pinv:
		{
			dsl_cdf_logistic_Pinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_logistic_Qinv:
		{
			dsl_cdf_logistic_Qinv();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_binomial_P:
		{
			// The discrete cdf groups (binomial, poisson, geometric, negative_binomial, pascal,
			// hypergeometric) each have only P and Q cases.
			dsl_cdf_binomial_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_binomial_Q:
		{
			dsl_cdf_binomial_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_poisson_P:
		{
			dsl_cdf_poisson_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_poisson_Q:
		{
			dsl_cdf_poisson_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_geometric_P:
		{
			dsl_cdf_geometric_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_geometric_Q:
		{
			dsl_cdf_geometric_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_negative_binomial_P:
		{
			// negative_binomial and pascal cdf labels are separate here too, the same as their
			// densities and samplers.
			dsl_cdf_negative_binomial_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_negative_binomial_Q:
		{
			dsl_cdf_negative_binomial_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pascal_P:
		{
			dsl_cdf_pascal_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_pascal_Q:
		{
			dsl_cdf_pascal_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_hypergeometric_P:
		{
			dsl_cdf_hypergeometric_P();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_cdf_hypergeometric_Q:
		{
			// dsl_cdf_hypergeometric_Q is the last cdf case.
			dsl_cdf_hypergeometric_Q();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The fitting, matrix, vector and random-generator calls begin here.
		case LITERAL__dsl_multifit_linear_alloc:
		{
			// dsl_multifit_linear_alloc goes to its own rule. apiexp does not track whether a
			// multifit call later in a script had an alloc before it.
			dsl_multifit_linear_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_linear:
		{
			// dsl_fit_linear, dsl_fit_wlinear and dsl_fit_linear_est are separate from the
			// multifit_ cases. The "w" form is a label of its own, as with the weighted
			// statistics.
			dsl_fit_linear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_wlinear:
		{
			dsl_fit_wlinear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_linear_est:
		{
			dsl_fit_linear_est();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_mul:
		{
			// The fit_mul forms follow the same split into plain, weighted and estimate cases.
			dsl_fit_mul();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_wmul:
		{
			dsl_fit_wmul();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fit_mul_est:
		{
			dsl_fit_mul_est();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_multifit_linear:
		{
			// dsl_multifit_linear and dsl_multifit_wlinear are separate from dsl_fit_linear and
			// dsl_fit_wlinear above. The multi prefix makes them different constants.
			dsl_multifit_linear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_multifit_wlinear:
		{
			dsl_multifit_wlinear();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_alloc:
		{
			// The matrix and vector alloc and get cases are separate labels. This rule does not
			// relate a get to the alloc that made its object.
			dsl_matrix_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_alloc:
		{
			dsl_vector_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_get:
		{
			// dsl_vector_get and dsl_matrix_get differ in prefix. Each goes to its own rule and
			// builds its own tree.
			dsl_vector_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_get:
		{
			dsl_matrix_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_get:
		{
			// The rng_ cases start here after rng_alloc, which appeared earlier. Where a label
			// sits in the switch does not change which rule handles it.
			dsl_rng_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_uniform:
		{
			// uniform, uniform_pos and uniform_int are three labels. GetRandomInt, near the end of
			// the switch, is a separate call with its own rule.
			dsl_rng_uniform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_uniform_pos:
		{
			dsl_rng_uniform_pos();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_uniform_int:
		{
			dsl_rng_uniform_int();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_name:
		{
			// rng_name, rng_max, rng_min, rng_state and rng_size each have their own case.
			dsl_rng_name();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_max:
		{
			dsl_rng_max();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_min:
		{
			dsl_rng_min();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_state:
		{
			dsl_rng_state();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_size:
		{
			dsl_rng_size();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_memcpy:
		{
			// dsl_rng_memcpy goes to its rule. The combination and permutation groups have memcpy
			// or copy-style labels of their own.
			dsl_rng_memcpy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_types_setup:
		{
			// types_setup and env_setup are separate labels.
			dsl_rng_types_setup();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_env_setup:
		{
			dsl_rng_env_setup();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_rng_clone:
		{
			// dsl_rng_clone is the last rng_ case.
			dsl_rng_clone();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The combination calls begin here.
		case LITERAL__dsl_combination_alloc:
		{
			// combination_alloc and combination_calloc differ by one letter and are separate
			// cases.
			dsl_combination_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_calloc:
		{
			dsl_combination_calloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_memcpy:
		{
			// dsl_combination_memcpy is separate from dsl_rng_memcpy. The prefix is part of the
			// constant name.
			dsl_combination_memcpy();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_get:
		{
			// get, n, k and data are separate combination queries. The parser does not check that
			// their argument came from a combination alloc.
			dsl_combination_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_n:
		{
			dsl_combination_n();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_k:
		{
			dsl_combination_k();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_data:
		{
			dsl_combination_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_valid:
		{
			// valid, next and prev are three labels. A script can call next any number of times,
			// because each call is parsed separately.
			dsl_combination_valid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_next:
		{
			dsl_combination_next();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_prev:
		{
			dsl_combination_prev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_fwrite:
		{
			// The four combination I/O forms (fwrite, fread, fprintf, fscanf) each have a case.
			// The permutation group below repeats the same four.
			dsl_combination_fwrite();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_fread:
		{
			dsl_combination_fread();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_fprintf:
		{
			dsl_combination_fprintf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_combination_fscanf:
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
		case LITERAL__dsl_FileOpen:
		{
			// dsl_FileOpen keeps its mixed-case label as the rule name. A lower-case spelling
			// would be a different identifier.
			dsl_FileOpen();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_FileClose:
		{
			// dsl_FileClose is separate from dsl_FileOpen. Nothing here pairs an open call with a
			// close call.
			dsl_FileClose();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The permutation calls begin here.
		case LITERAL__dsl_permutation_alloc:
		{
			// Permutation alloc and calloc differ by one letter, like the combination pair above.
			dsl_permutation_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_calloc:
		{
			dsl_permutation_calloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_get:
		{
			// permutation_get, swap, size, data and valid each go to their own rule.
			dsl_permutation_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_swap:
		{
			dsl_permutation_swap();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_size:
		{
			dsl_permutation_size();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_data:
		{
			dsl_permutation_data();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_valid:
		{
			dsl_permutation_valid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_inverse:
		{
			// dsl_permutation_inverse and dsl_permute_inverse below are different constants. One
			// has the permutation_ prefix and the other the permute_ prefix, so take care to add
			// to the right one.
			dsl_permutation_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_next:
		{
			// next and prev for permutations are separate from the combination forms, because the
			// prefix is part of each constant.
			dsl_permutation_next();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_prev:
		{
			dsl_permutation_prev();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permute:
		{
			// The permute_ group covers permute, permute_inverse, permute_vector and
			// permute_vector_inverse. Each of the four is a case of its own.
			dsl_permute();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permute_inverse:
		{
			dsl_permute_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permute_vector:
		{
			dsl_permute_vector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permute_vector_inverse:
		{
			dsl_permute_vector_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_fwrite:
		{
			// The permutation I/O cases mirror the combination I/O cases and use their own rules.
			dsl_permutation_fwrite();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_fread:
		{
			dsl_permutation_fread();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_fprintf:
		{
			dsl_permutation_fprintf();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_permutation_fscanf:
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
		case LITERAL__dsl_fft_complex_radix2_forward:
		{
			// The radix-2 complex FFT has forward, transform, backward and inverse labels. Each
			// goes to the rule of the same name.
			dsl_fft_complex_radix2_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_transform:
		{
			dsl_fft_complex_radix2_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_backward:
		{
			dsl_fft_complex_radix2_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_inverse:
		{
			dsl_fft_complex_radix2_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_dif_forward:
		{
			// The dif_ forms are separate labels from the plain radix-2 forms. The extra infix is
			// part of the constant name.
			dsl_fft_complex_radix2_dif_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_dif_transform:
		{
			dsl_fft_complex_radix2_dif_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_dif_backward:
		{
			dsl_fft_complex_radix2_dif_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_radix2_dif_inverse:
		{
			dsl_fft_complex_radix2_dif_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_wavetable_alloc:
		{
			// The wavetable and workspace alloc calls are cases of their own. apiexp does not
			// check that a transform call was preceded by them.
			dsl_fft_complex_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_workspace_alloc:
		{
			dsl_fft_complex_workspace_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_forward:
		{
			// The mixed-radix complex forms have no radix2 in their label, which keeps them apart
			// from the cases above.
			dsl_fft_complex_forward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_transform:
		{
			dsl_fft_complex_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_backward:
		{
			dsl_fft_complex_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_complex_inverse:
		{
			dsl_fft_complex_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_radix2_transform:
		{
			// The real and halfcomplex radix-2 forms are separate. The halfcomplex group has
			// inverse and backward but no forward case here.
			dsl_fft_real_radix2_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_radix2_inverse:
		{
			dsl_fft_halfcomplex_radix2_inverse();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_radix2_backward:
		{
			dsl_fft_halfcomplex_radix2_backward();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_wavetable_alloc:
		{
			// The real and halfcomplex wavetable allocs and the real workspace alloc are three
			// cases.
			dsl_fft_real_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_wavetable_alloc:
		{
			dsl_fft_halfcomplex_wavetable_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_workspace_alloc:
		{
			dsl_fft_real_workspace_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_transform:
		{
			// The real and halfcomplex transforms and unpacks each go to their own rule.
			dsl_fft_real_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_transform:
		{
			dsl_fft_halfcomplex_transform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_real_unpack:
		{
			dsl_fft_real_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_fft_halfcomplex_unpack:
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
		case LITERAL__dsl_linalg_LU_decomp:
		{
			// The LU cases alternate a real label and its complex_ counterpart. Each of the pair
			// goes to its own rule.
			dsl_linalg_LU_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_decomp:
		{
			dsl_linalg_complex_LU_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_solve:
		{
			// solve, svx, refine and invert each come as a real and complex pair.
			dsl_linalg_LU_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_solve:
		{
			dsl_linalg_complex_LU_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_svx:
		{
			dsl_linalg_LU_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_svx:
		{
			dsl_linalg_complex_LU_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_refine:
		{
			dsl_linalg_LU_refine();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_refine:
		{
			dsl_linalg_complex_LU_refine();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_invert:
		{
			dsl_linalg_LU_invert();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_invert:
		{
			dsl_linalg_complex_LU_invert();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_det:
		{
			// det, lndet and sgndet are three labels, each with a complex form.
			dsl_linalg_LU_det();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_det:
		{
			dsl_linalg_complex_LU_det();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_lndet:
		{
			dsl_linalg_LU_lndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_lndet:
		{
			dsl_linalg_complex_LU_lndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_LU_sgndet:
		{
			dsl_linalg_LU_sgndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_complex_LU_sgndet:
		{
			dsl_linalg_complex_LU_sgndet();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_decomp:
		{
			// The QR cases start with decomp, solve and lssolve, each a label of its own.
			dsl_linalg_QR_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_solve:
		{
			dsl_linalg_QR_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_lssolve:
		{
			dsl_linalg_QR_lssolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_QTvec:
		{
			dsl_linalg_QR_QTvec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_complex_alloc:
		{
			// The complex matrix and vector alloc and get cases sit among the QR cases. Where they
			// sit does not affect dispatch.
			dsl_matrix_complex_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_matrix_complex_get:
		{
			dsl_matrix_complex_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_complex_alloc:
		{
			dsl_vector_complex_alloc();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_vector_complex_get:
		{
			dsl_vector_complex_get();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_Qvec:
		{
			// The remaining QR_ labels (Qvec, Rsvx, unpack, QRsolve, update) each have a case of
			// their own, and so do R_solve and R_svx.
			dsl_linalg_QR_Qvec();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_Rsvx:
		{
			dsl_linalg_QR_Rsvx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_unpack:
		{
			dsl_linalg_QR_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_QRsolve:
		{
			dsl_linalg_QR_QRsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QR_update:
		{
			dsl_linalg_QR_update();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_R_solve:
		{
			dsl_linalg_R_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_R_svx:
		{
			dsl_linalg_R_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_decomp:
		{
			// QRPT_decomp and QRPT_decomp2 differ by a trailing digit and are separate cases.
			dsl_linalg_QRPT_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_decomp2:
		{
			dsl_linalg_QRPT_decomp2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_solve:
		{
			// The remaining QRPT_ operations continue the one-label-per-rule pattern.
			dsl_linalg_QRPT_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_svx:
		{
			dsl_linalg_QRPT_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_QRsolve:
		{
			dsl_linalg_QRPT_QRsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_update:
		{
			dsl_linalg_QRPT_update();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_Rsolve:
		{
			dsl_linalg_QRPT_Rsolve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_QRPT_Rsvx:
		{
			dsl_linalg_QRPT_Rsvx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_SV_decomp:
		{
			// The SV decomposition has three labels (plain, _mod, _jacobi) and one solve.
			dsl_linalg_SV_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_SV_decomp_mod:
		{
			dsl_linalg_SV_decomp_mod();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_SV_decomp_jacobi:
		{
			dsl_linalg_SV_decomp_jacobi();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_SV_solve:
		{
			dsl_linalg_SV_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_cholesky_decomp:
		{
			// The cholesky decomp, solve and svx are three cases.
			dsl_linalg_cholesky_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_cholesky_solve:
		{
			dsl_linalg_cholesky_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_cholesky_svx:
		{
			dsl_linalg_cholesky_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_symmtd_decomp:
		{
			// symmtd and hermtd each have decomp, unpack and unpack_T labels. The _T suffix makes
			// a separate constant.
			dsl_linalg_symmtd_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_symmtd_unpack:
		{
			dsl_linalg_symmtd_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_symmtd_unpack_T:
		{
			dsl_linalg_symmtd_unpack_T();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_hermtd_decomp:
		{
			dsl_linalg_hermtd_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_hermtd_unpack:
		{
			dsl_linalg_hermtd_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_hermtd_unpack_T:
		{
			dsl_linalg_hermtd_unpack_T();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_bidiag_decomp:
		{
			// The bidiag calls (decomp, unpack, unpack2, unpack_B) are four separate labels.
			dsl_linalg_bidiag_decomp();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_bidiag_unpack:
		{
			dsl_linalg_bidiag_unpack();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_bidiag_unpack2:
		{
			dsl_linalg_bidiag_unpack2();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_bidiag_unpack_B:
		{
			dsl_linalg_bidiag_unpack_B();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_HH_solve:
		{
			// HH_solve and HH_svx are separate cases.
			dsl_linalg_HH_solve();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_HH_svx:
		{
			dsl_linalg_HH_svx();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_solve_symm_tridiag:
		{
			// The tridiagonal solvers differ by the cyc_ infix, and each goes to its own rule.
			dsl_linalg_solve_symm_tridiag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL__dsl_linalg_solve_symm_cyc_tridiag:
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
		case LITERAL__dsl_stats_sd_m:
		{
			// dsl_stats_sd_m goes to the rule of the same name. It belongs with dsl_stats_sd,
			// which is far above.
			dsl_stats_sd_m();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// The UI property, table, file and graph calls begin here.
		case LITERAL_GetProperty:
		{
			// From here on the constants use a single underscore (LITERAL_GetProperty) rather than
			// two. A new case must use the exact form its constant has.
			getproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetProperty:
		{
			// SetProperty and GetProperty go to separate rules, so the get and set forms can take
			// different arguments.
			setproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetPropertyByFlag:
		{
			// The ByFlag forms are separate tokens from SetProperty and GetProperty, each with its
			// own rule.
			setpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetPropertyByFlag:
		{
			getpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ShowTabPageByName:
		{
			// ShowTabPageByName and ShowTabPageByIndex are two labels for two rules. The parser
			// does not choose between name and index by looking at the argument.
			showtabpagebyname();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ShowTabPageByIndex:
		{
			showtabpagebyindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetDataSourceFromTable:
		{
			// SetDataSourceFromTable, AddDataSourceRow and RemoveDataSourceRow are separate cases.
			// apiexp keeps no table state between them.
			setdatasourcefromtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_AddDataSourceRow:
		{
			adddatasourcerow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RemoveDataSourceRow:
		{
			removedatasourcerow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromTable:
		{
			// GetValueFromTable and SetValueToTable pair by name only. Each is its own case.
			getvaluefromtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueToTable:
		{
			setvaluetotable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SelectAllCheckBoxOfTable:
		{
			// The two checkbox calls differ in their second word only and are separate constants.
			selectallcheckboxoftable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SelectInvertCheckBoxOfTable:
		{
			selectinvertcheckboxoftable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ExpandOrCollapseAll:
		{
			// ExpandOrCollapseAll has a single label; the choice between expand and collapse is
			// not made here.
			expandorcollapseall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ReadLocalFileByFilter:
		{
			// ReadLocalFileByFilter is separate from ReadLocalFile and ReadLocalTextFile below.
			readlocalfilebyfilter();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetParentFormProperty:
		{
			// SetParentFormProperty and SetParentFormPropertyByFlag follow the same split as
			// SetProperty and SetPropertyByFlag.
			setparentformproperty();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetParentFormPropertyByFlag:
		{
			setparentformpropertybyflag();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_CloseParentForm:
		{
			// CloseParentForm goes to closeparentform. Its wsid form is a separate case further
			// down.
			closeparentform();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_MessageBoxShow:
		{
			// MessageBoxShow goes to messageboxshow. Parsing the call shows nothing, since apiexp
			// only builds the tree.
			messageboxshow();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SaveLocalFile:
		{
			// SaveLocalFile, ReadLocalFile, OpenLocalFileDialog and ReadLocalTextFile are four
			// labels and four rules.
			savelocalfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ReadLocalFile:
		{
			readlocalfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_OpenLocalFileDialog:
		{
			openlocalfiledialog();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ReadLocalTextFile:
		{
			readlocaltextfile();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetPriceTickByIssueCode:
		{
			// GetPriceTickByIssueCode and SetSpinByIssueMaster are separate calls. The issue-code
			// check JudgeExistsIssueCode is further down.
			getpricetickbyissuecode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetSpinByIssueMaster:
		{
			setspinbyissuemaster();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetStartOrEndDateByInterval:
		{
			// GetStartOrEndDateByInterval has one label; which date it yields is not decided
			// during dispatch.
			getstartorenddatebyinterval();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_DealInEvent:
		{
			// DealInEvent goes to dealinevent, the lower-case form of its label.
			dealinevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RemoveSelectedRows:
		{
			// RemoveSelectedRows and InsertRowToTable are separate from the data-source row calls
			// above.
			removeselectedrows();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_InsertRowToTable:
		{
			insertrowtotable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_JudgeExistsIssueCode:
		{
			judgeexistsissuecode();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_FilterString:
		{
			// FilterString goes to filterstring. Dispatch does not look at the string argument.
			filterstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RefreshGraph:
		{
			// RefreshGraph and RefreshTable are two labels with two rules.
			refreshgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RefreshTable:
		{
			refreshtable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RegisterTimer:
		{
			// RegisterTimer is separate from StartTimer near the top of the switch. They have
			// different tokens and different rules.
			registertimer();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetTableRowsCount:
		{
			// GetTableRowsCount and GetValueFromTableByRowIndex are separate from
			// GetValueFromTable.
			gettablerowscount();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromTableByRowIndex:
		{
			getvaluefromtablebyrowindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetDateTime:
		{
			// GetDateTime is separate from GetNowTime and GetNowDate in the first group.
			getdatetime();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RegistOutEvent:
		{
			// RegistOutEvent keeps its spelling in the rule name registoutevent. It is separate
			// from RefreshOutEventByRequestID and from UnrequestEvent further down.
			registoutevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RefreshOutEventByRequestID:
		{
			refreshouteventbyrequestid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueOfGraph:
		{
			// The graph calls (SetValueOfGraph, GetValueOfGraph, GetRecordOfGraph,
			// GetSourceValueOfGraph) each have a case. The ByKey forms near the end are separate
			// again.
			setvalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueToStatisticsTable:
		{
			// SetValueToStatisticsTable and GetValueFromStatisticsTable are separate from the
			// plain table calls above.
			setvaluetostatisticstable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromStatisticsTable:
		{
			getvaluefromstatisticstable();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueOfGraph:
		{
			getvalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetRecordOfGraph:
		{
			getrecordofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetSourceValueOfGraph:
		{
			getsourcevalueofgraph();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetSpinByPriceTick:
		{
			// SetSpinByPriceTick is separate from SetSpinByIssueMaster above.
			setspinbypricetick();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_AddContrastCandle:
		{
			// AddContrastCandle and AddCandle are two labels. The contrast form is not reached by
			// a call spelled AddCandle.
			addcontrastcandle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_AddCandle:
		{
			addcandle();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_UnrequestEvent:
		{
			// UnrequestEvent goes to unrequestevent. apiexp does not pair it with an earlier
			// registration.
			unrequestevent();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetCurrentWSID:
		{
			// GetCurrentWSID and EnumWSID go to getcurrentwsid and enumwsid. The ByWSID cases that
			// follow take their own labels.
			getcurrentwsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_EnumWSID:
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
		case LITERAL_SetPropertyByWSID:
		{
			// setpropertybywsid is a separate rule from setproperty. Its token constant ends in
			// ByWSID, so the plain SetProperty label never reaches it.
			setpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetPropertyByWSID:
		{
			getpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ShowTabPageByNameByWSID:
		{
			// The tab-page, data-source, row and table calls each have a ByWSID label, routed to
			// the rule with bywsid appended.
			showtabpagebynamebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ShowTabPageByIndexByWSID:
		{
			showtabpagebyindexbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetDataSourceFromTableByWSID:
		{
			setdatasourcefromtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_AddDataSourceRowByWSID:
		{
			adddatasourcerowbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RemoveDataSourceRowByWSID:
		{
			removedatasourcerowbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RemoveSelectedRowsByWSID:
		{
			// RemoveSelectedRowsByWSID and InsertRowToTableByWSID mirror their plain forms but are
			// separate cases.
			removeselectedrowsbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_InsertRowToTableByWSID:
		{
			insertrowtotablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetTableRowsCountByWSID:
		{
			// The row-count and row-index reads have ByWSID forms of their own.
			gettablerowscountbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromTableByRowIndexByWSID:
		{
			getvaluefromtablebyrowindexbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromTableByWSID:
		{
			getvaluefromtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueToTableByWSID:
		{
			setvaluetotablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_CloseParentFormByWSID:
		{
			// CloseParentFormByWSID and SetParentFormPropertyByWSID are separate from
			// CloseParentForm and SetParentFormProperty.
			closeparentformbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetParentFormPropertyByWSID:
		{
			setparentformpropertybywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SelectAllCheckBoxOfTableByWSID:
		{
			// The checkbox and expand calls each have a ByWSID label and rule.
			selectallcheckboxoftablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SelectInvertCheckBoxOfTableByWSID:
		{
			selectinvertcheckboxoftablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_ExpandOrCollapseAllByWSID:
		{
			expandorcollapseallbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetSpinByPriceTickByWSID:
		{
			// The two spin calls have ByWSID forms that follow the plain names, each with a bywsid
			// suffix on the rule.
			setspinbypricetickbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetSpinByIssueMasterByWSID:
		{
			setspinbyissuemasterbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueToStatisticsTableByWSID:
		{
			// The statistics-table reads and writes have ByWSID forms of their own.
			setvaluetostatisticstablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueFromStatisticsTableByWSID:
		{
			getvaluefromstatisticstablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RefreshGraphByWSID:
		{
			// RefreshGraphByWSID and RefreshTableByWSID go to their own rules.
			refreshgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_RefreshTableByWSID:
		{
			refreshtablebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueOfGraphByWSID:
		{
			// The graph value, record and source reads and writes each have a ByWSID case.
			setvalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueOfGraphByWSID:
		{
			getvalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetRecordOfGraphByWSID:
		{
			getrecordofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetSourceValueOfGraphByWSID:
		{
			getsourcevalueofgraphbywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_AddContrastCandleByWSID:
		{
			// AddContrastCandleByWSID goes to addcontrastcandlebywsid.
			addcontrastcandlebywsid();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		// These calls were added after the "bywsid" group. They follow the same dispatch pattern.
		case LITERAL_GetRandomInt:
		{
			// GetRandomInt goes to getrandomint. It has nothing to do with the dsl_rng_ cases,
			// which have their own tokens and rules.
			getrandomint();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetValueOfGraphByKey:
		{
			// SetValueOfGraphByKey and GetValueOfGraphByKey are separate from both the plain and
			// the ByWSID graph calls.
			setvalueofgraphbykey();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_GetValueOfGraphByKey:
		{
			getvalueofgraphbykey();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			break;
		}
		case LITERAL_SetTabPageTitleByIndex:
		{
			// SetTabPageTitleByIndex goes to settabpagetitlebyindex. It is the last listed call
			// before the default branch.
			settabpagetitlebyindex();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			apiexp_AST = (AST)currentAST.root;
			// The last case also needs its break. C# rejects a case section whose end can be
			// reached, even when the next label is default.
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
