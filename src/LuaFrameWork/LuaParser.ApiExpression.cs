/*
 * Chooses which built-in call expression to parse from the type of the next token, then hands the
 * work to that call's parser method. apiexp itself consumes no token and adds no node of its own.
 * Every alternative follows the same steps. It calls the sub-rule, which leaves its subtree in the
 * shared returnAST field. Unless the parser is guessing, it attaches that subtree to a local
 * ASTPair and takes the pair's root as the result. The result goes back through returnAST, so a
 * caller must read that field right after apiexp returns, before any other rule call overwrites
 * it.
 */
using antlr.collections;

public partial class LuaParser : antlr.LLkParser
{
	/// <summary>
	/// Parses one API-call expression and leaves its tree in returnAST rather than returning it;
	/// that field is how every rule in this parser passes trees upward. C# does not enforce the
	/// trailing throws note. The NoViableAltException from the default branch, or any exception
	/// raised by a sub-rule or by the token stream while LA(1) is read, simply leaves this method
	/// and propagates to the caller.
	/// </summary>
	public void apiexp() //throws RecognitionException, TokenStreamException
	{
		
		// Reset on entry so that, if the default branch throws, a caller looking at returnAST
		// finds null rather than a tree left by whatever rule ran before apiexp. In every other
		// path the field is overwritten twice: first inside the chosen sub-rule, then by the
		// assignment after the switch.
		returnAST = null;
		// A fresh ASTPair starts with no root and no child, so the first addASTChild makes the
		// sub-rule's tree the root instead of a sibling of something else. Because the pair is
		// local and new on every call, trees from separate apiexp calls are never chained
		// together.
		antlr.ASTPair currentAST = new antlr.ASTPair();
		// Stays null unless a case runs. Every case overwrites it with currentAST.root, which is
		// still null while guessing or when the sub-rule produced no tree.
		antlr.collections.AST apiexp_AST = null;
		
		// LA(1) is the token type of the next unconsumed token. It is read once and nothing here
		// consumes it, so that token is still next when the chosen sub-rule starts. One token of
		// lookahead is enough because every case label is a distinct token type and no two
		// alternatives share a first token.
		switch ( LA(1) )
		{
		// Worked trace for one alternative. With LA(1) equal to 70 and guessing at 0, createevt()
		// leaves its tree T in returnAST. addASTChild on the empty pair sets currentAST.root to T,
		// apiexp_AST becomes T, and the statement after the switch copies T back into returnAST.
		// apiexp therefore hands the caller exactly the createevt tree, with no wrapper node
		// around it.
		case 70:  // 'createevt'
			{
				// The sub-rule consumes its own tokens and writes its tree into returnAST. That
				// field is read on the very next statement, because any further rule call would
				// overwrite it before it could be attached.
				createevt();
				// inputState.guessing is above zero while the parser is trying an alternative
				// before committing to it. In that mode no tree is built, so the subtree is not
				// attached and currentAST.root stays null. Putting the literal first reads the
				// same as guessing == 0.
				if (0 == inputState.guessing)
				{
					// addASTChild does nothing with a null child. A non-null child becomes the
					// root, because the pair is still empty. Passing currentAST by ref lets the
					// factory update the pair's root and child in place, so the root read on the
					// next line is the one just set.
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				// Read after the if, so it is set in both modes: the sub-rule's tree when
				// building, null when guessing or when the sub-rule returned no tree.
				apiexp_AST = currentAST.root;
				// C# forbids falling through to the next case, so every alternative ends with
				// break and then reaches the assignment to returnAST after the switch.
				break;
			}
		// Case 73 follows 70 directly. Token types 71 and 72 have no label in this switch, so
		// either one at this point reaches the default branch instead of being parsed as an API
		// call.
		case 73:  // 'createdync'
			{
				createdync();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 82, 84 and 85 belong to three of the first alternatives. 83, between them, has no case,
		// so that token type falls through to the default branch.
		case 82:  // 'getstatic'
			{
				getstatic();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 180 is placed here, far from its numeric neighbours 179 and 182 further down. A switch
		// selects by value, not by position, so this placement changes nothing. Any block can move
		// elsewhere in the switch without changing behaviour, as long as each label stays unique;
		// a repeated label would stop the file from compiling.
		case 180:  // 'getssrunninginfo'
			{
				getssrunninginfo();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 85 is tested before 84 only in reading order. With distinct labels on one token of
		// lookahead there is no precedence between cases, unlike an if-else chain where an earlier
		// test wins.
		case 85:  // 'gettextdata'
			{
				gettextdata();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 84:  // 'updatestatic'
			{
				updatestatic();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 112, 113 and 114 form one consecutive run. 110 and 111 have no label. 109, which would
		// come just before this run numerically, is handled much further down. For example, LA(1)
		// equal to 113 selects sendevent2client() and no other case is examined.
		case 112:  // 'send2clients'
			{
				send2clients();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 113:  // 'sendevent2client'
			{
				sendevent2client();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 114:  // 'querysessionstatus'
			{
				querysessionstatus();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 126 and 129 are the two timer alternatives. 127 and 128, between them, have no case and
		// reach the default branch.
		case 126:  // 'starttimer'
			{
				starttimer();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 129:  // 'stoptimer'
			{
				stoptimer();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// Every token type from 130 through 143 has a case: fourteen in a row, listed in ascending
		// order. Any of these numbers at the start of an API expression always dispatches to its
		// own method and never reaches the default branch.
		case 130:  // 'createportforders'
			{
				createportforders();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 131:  // 'sendorders'
			{
				sendorders();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 132:  // 'getportfid'
			{
				getportfid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 133:  // 'getssversion'
			{
				getssversion();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 134:  // 'getssid'
			{
				getssid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 135:  // 'getportf'
			{
				getportf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 136:  // 'getdealerid'
			{
				getdealerid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 137:  // 'getportfcontent'
			{
				getportfcontent();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 138:  // 'getfileroot'
			{
				getfileroot();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 139:  // 'gethostname'
			{
				gethostname();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 140:  // 'getssport'
			{
				getssport();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 141:  // 'getprocessid'
			{
				getprocessid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 142:  // 'getwsno'
			{
				getwsno();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 143:  // 'getstarttime'
			{
				getstarttime();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 109 is listed after 143 and before 144, although it is the smallest label above 85. Its
		// block behaves exactly like the others, and its place in the listing has no effect on
		// matching.
		case 109:  // 'querymarket'
			{
				querymarket();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 144 through 151 are eight consecutive labels, all for rule methods whose names begin
		// with create. Each follows the same attach-and-take-root steps, so the resulting tree is
		// solely what the called method built.
		case 144:  // 'createbskt'
			{
				createbskt();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 145:  // 'createbasketcancelbskt'
			{
				createbasketcancelbskt();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 146:  // 'createneworder'
			{
				createneworder();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 147:  // 'createcancelodr'
			{
				createcancelodr();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 148:  // 'createmanualnewaccept'
			{
				createmanualnewaccept();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 149:  // 'createmanualnewreject'
			{
				createmanualnewreject();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 150:  // 'createmanualexecution'
			{
				createmanualexecution();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 151:  // 'createcancelexecution'
			{
				createcancelexecution();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// After 151 the labels thin out. 161, 162, 169, 171, 172, 174 and 175 have cases, while
		// 152 to 157, 163 to 168, 170 and 173 do not, so those token types are rejected by the
		// default branch if they appear here.
		case 161:  // 'getnow'
			{
				getnow();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 162:  // 'getnowdate'
			{
				getnowdate();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 169:  // 'getssmode'
			{
				getssmode();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 171:  // 'createinternalexec'
			{
				createinternalexec();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 172:  // 'getnowmicro'
			{
				getnowmicro();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 174:  // 'simpleec'
			{
				simpleec();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 175:  // 'simpledc'
			{
				simpledc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 158, 159 and 160 are listed after 175, out of numeric order. With them, every type from
		// 158 to 162 has a case.
		case 158:  // 'getInvestorID'
			{
				getInvestorID();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 159:  // 'getInvestorPWD'
			{
				getInvestorPWD();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 160:  // 'execperl'
			{
				execperl();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 177 to 179 run consecutively, followed by 182 and 183. 180 is handled near the top and
		// 181 has no case, so LA(1) equal to 181 goes to the default branch.
		case 177:  // 'getloginsequence'
			{
				getloginsequence();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 178:  // 'getloginid'
			{
				getloginid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 179:  // 'getloginroute'
			{
				getloginroute();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 182:  // 'getshmorderdetail'
			{
				getshmorderdetail();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 183:  // 'getfirstshmmessage'
			{
				getfirstshmmessage();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 116, 117 and, just below, 176 are the last of the labels below 196 that are scattered
		// through this part of the switch. 115 and 118 to 125 have no case.
		case 116:  // 'getprice'
			{
				getprice();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 117:  // 'getqueueprice'
			{
				getqueueprice();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 176:  // 'getlasterror'
			{
				getlasterror();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 184 to 191 form an eight-label consecutive run. apiexp passes no arguments to any method
		// it calls, so each works only from the parser's own state, including the lookahead token
		// still waiting in the stream.
		case 184:  // 'createglbunqkey'
			{
				createglbunqkey();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 185:  // 'createaesencrypt'
			{
				createaesencrypt();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 186:  // 'createaesdecrypt'
			{
				createaesdecrypt();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 187:  // 'ismatlabready'
			{
				ismatlabready();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 188:  // 'startmatlab'
			{
				startmatlab();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 189:  // 'setmatlabvar'
			{
				setmatlabvar();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 190:  // 'getmatlabvar'
			{
				getmatlabvar();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 191:  // 'callmatlab'
			{
				callmatlab();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 193 and 195 are two labels apart and 194 has no case. 192, which falls numerically
		// between 191 and 193, is listed after them.
		case 193:  // 'publishunifieldmessage'
			{
				publishunifieldmessage();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 195:  // 'sendreplyunifieldmessage'
			{
				sendreplyunifieldmessage();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 192:  // 'getvartype'
			{
				getvartype();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 196 is the first label whose literal starts with dsl_. From here to the end of the
		// switch every case handles such a literal, and the remaining labels run from 196 up to
		// 582.
		case 196:  // 'dsl_test'
			{
				dsl_test();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 198 comes before 197 in reading order only. The run from 196 to 208 has a case for every
		// number.
		case 198:  // 'dsl_stats_sd'
			{
				dsl_stats_sd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 197:  // 'dsl_stats_variance'
			{
				dsl_stats_variance();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 199:  // 'dsl_stats_mean'
			{
				dsl_stats_mean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 200:  // 'dsl_stats_variance_m'
			{
				dsl_stats_variance_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 201:  // 'dsl_stats_variance_with_fixed_mean'
			{
				dsl_stats_variance_with_fixed_mean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 202:  // 'dsl_stats_sd_with_fixed_mean'
			{
				dsl_stats_sd_with_fixed_mean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 203:  // 'dsl_stats_absdev'
			{
				dsl_stats_absdev();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 204:  // 'dsl_stats_absdev_m'
			{
				dsl_stats_absdev_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 205:  // 'dsl_stats_skew'
			{
				dsl_stats_skew();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 206:  // 'dsl_stats_skew_m_sd'
			{
				dsl_stats_skew_m_sd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 207:  // 'dsl_stats_kurtosis'
			{
				dsl_stats_kurtosis();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 208:  // 'dsl_stats_kurtosis_m_sd'
			{
				dsl_stats_kurtosis_m_sd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 211 and 212 appear before 209 and 210. All four are distinct, so each still selects its
		// own method. Together with 213 to 226 below, every type from 196 through 226 has a case.
		case 211:  // 'dsl_stats_lag1_autocorrelation'
			{
				dsl_stats_lag1_autocorrelation();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 212:  // 'dsl_stats_lag1_autocorrelation_m'
			{
				dsl_stats_lag1_autocorrelation_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 209:  // 'dsl_stats_covariance'
			{
				dsl_stats_covariance();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 210:  // 'dsl_stats_covariance_m'
			{
				dsl_stats_covariance_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 213:  // 'dsl_stats_wmean'
			{
				dsl_stats_wmean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 214:  // 'dsl_stats_wvariance'
			{
				dsl_stats_wvariance();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 215:  // 'dsl_stats_wvariance_m'
			{
				dsl_stats_wvariance_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 216:  // 'dsl_stats_wsd'
			{
				dsl_stats_wsd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 217:  // 'dsl_stats_stats_wsd_m'
			{
				dsl_stats_stats_wsd_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 218:  // 'dsl_stats_wvariance_with_fixed_mean'
			{
				dsl_stats_wvariance_with_fixed_mean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 219:  // 'dsl_stats_stats_wsd_with_fixed_mean'
			{
				dsl_stats_stats_wsd_with_fixed_mean();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 220:  // 'dsl_stats_wabsdev_m'
			{
				dsl_stats_wabsdev_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 221:  // 'dsl_stats_stats_wskew'
			{
				dsl_stats_stats_wskew();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 222:  // 'dsl_stats_wskew_m_sd'
			{
				dsl_stats_wskew_m_sd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 223:  // 'dsl_stats_wkurtosis'
			{
				dsl_stats_wkurtosis();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 224:  // 'dsl_stats_wkurtosis_m_sd'
			{
				dsl_stats_wkurtosis_m_sd();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 225:  // 'dsl_stats_max'
			{
				dsl_stats_max();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 226:  // 'dsl_stats_min'
			{
				dsl_stats_min();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// After 226 the next labels are 228, 229, 231 and 232. 227 and 230 have no case, so those
		// two token types reach the default branch from inside this otherwise dense range.
		case 228:  // 'dsl_stats_max_index'
			{
				dsl_stats_max_index();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 229:  // 'dsl_stats_min_index'
			{
				dsl_stats_min_index();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 231:  // 'dsl_stats_median_from_sorted_data'
			{
				dsl_stats_median_from_sorted_data();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 232:  // 'dsl_stats_quantile_from_sorted_data'
			{
				dsl_stats_quantile_from_sorted_data();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 233 through 264 form a run of thirty-two consecutive labels whose literals all end in
		// _pdf. Each is added to the tree in the same way as every other case.
		case 233:  // 'dsl_ran_gaussian_pdf'
			{
				dsl_ran_gaussian_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 234:  // 'dsl_ran_ugaussian_pdf'
			{
				dsl_ran_ugaussian_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 235:  // 'dsl_ran_gaussian_tail_pdf'
			{
				dsl_ran_gaussian_tail_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 236:  // 'dsl_ran_ugaussian_tail_pdf'
			{
				dsl_ran_ugaussian_tail_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 237:  // 'dsl_ran_bivariate_gaussian_pdf'
			{
				dsl_ran_bivariate_gaussian_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 238:  // 'dsl_ran_exponential_pdf'
			{
				dsl_ran_exponential_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 239:  // 'dsl_ran_laplace_pdf'
			{
				dsl_ran_laplace_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 240:  // 'dsl_ran_exppow_pdf'
			{
				dsl_ran_exppow_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 241:  // 'dsl_ran_cauchy_pdf'
			{
				dsl_ran_cauchy_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 242:  // 'dsl_ran_rayleigh_pdf'
			{
				dsl_ran_rayleigh_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 243:  // 'dsl_ran_rayleigh_tail_pdf'
			{
				dsl_ran_rayleigh_tail_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 244:  // 'dsl_ran_landau_pdf'
			{
				dsl_ran_landau_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 245:  // 'dsl_ran_gamma_pdf'
			{
				dsl_ran_gamma_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 246:  // 'dsl_ran_flat_pdf'
			{
				dsl_ran_flat_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 247:  // 'dsl_ran_lognormal_pdf'
			{
				dsl_ran_lognormal_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 248:  // 'dsl_ran_chisq_pdf'
			{
				dsl_ran_chisq_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 249:  // 'dsl_ran_fdist_pdf'
			{
				dsl_ran_fdist_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 250:  // 'dsl_ran_tdist_pdf'
			{
				dsl_ran_tdist_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 251:  // 'dsl_ran_beta_pdf'
			{
				dsl_ran_beta_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 252:  // 'dsl_ran_logistic_pdf'
			{
				dsl_ran_logistic_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 253:  // 'dsl_ran_pareto_pdf'
			{
				dsl_ran_pareto_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 254:  // 'dsl_ran_weibull_pdf'
			{
				dsl_ran_weibull_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 255:  // 'dsl_ran_gumbel1_pdf'
			{
				dsl_ran_gumbel1_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 256:  // 'dsl_ran_gumbel2_pdf'
			{
				dsl_ran_gumbel2_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 257:  // 'dsl_ran_poisson_pdf'
			{
				dsl_ran_poisson_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 258:  // 'dsl_ran_bernoulli_pdf'
			{
				dsl_ran_bernoulli_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 259:  // 'dsl_ran_binomial_pdf'
			{
				dsl_ran_binomial_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 260:  // 'dsl_ran_negative_binomial_pdf'
			{
				dsl_ran_negative_binomial_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 261:  // 'dsl_ran_pascal_pdf'
			{
				dsl_ran_pascal_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 262:  // 'dsl_ran_geometric_pdf'
			{
				dsl_ran_geometric_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 263:  // 'dsl_ran_hypergeometric_pdf'
			{
				dsl_ran_hypergeometric_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 264:  // 'dsl_ran_logarithmic_pdf'
			{
				dsl_ran_logarithmic_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 265 has no case, so one unlabeled type separates the _pdf run from the run that starts
		// here. 266 to 271 are consecutive, and 272 is unlabeled before 273.
		case 266:  // 'dsl_ran_gaussian'
			{
				dsl_ran_gaussian();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 267:  // 'dsl_ran_gaussian_ratio_method'
			{
				dsl_ran_gaussian_ratio_method();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 268:  // 'dsl_ran_ugaussian'
			{
				dsl_ran_ugaussian();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 269:  // 'dsl_ran_ugaussian_ratio_method'
			{
				dsl_ran_ugaussian_ratio_method();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 270:  // 'dsl_ran_gaussian_tail'
			{
				dsl_ran_gaussian_tail();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 271:  // 'dsl_ran_ugaussian_tail'
			{
				dsl_ran_ugaussian_tail();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 273 to 290 are eighteen consecutive labels. After 290 the next case is 295, so 291 to
		// 294 go to the default branch.
		case 273:  // 'dsl_ran_exponential'
			{
				dsl_ran_exponential();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 274:  // 'dsl_ran_laplace'
			{
				dsl_ran_laplace();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 275:  // 'dsl_ran_exppow'
			{
				dsl_ran_exppow();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 276:  // 'dsl_ran_cauchy'
			{
				dsl_ran_cauchy();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 277:  // 'dsl_ran_rayleigh'
			{
				dsl_ran_rayleigh();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 278:  // 'dsl_ran_rayleigh_tail'
			{
				dsl_ran_rayleigh_tail();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 279:  // 'dsl_ran_landau'
			{
				dsl_ran_landau();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 280:  // 'dsl_ran_levy'
			{
				dsl_ran_levy();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 281:  // 'dsl_ran_levy_skew'
			{
				dsl_ran_levy_skew();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 282:  // 'dsl_ran_gamma'
			{
				dsl_ran_gamma();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 283:  // 'dsl_ran_flat'
			{
				dsl_ran_flat();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 284:  // 'dsl_ran_lognormal'
			{
				dsl_ran_lognormal();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 285:  // 'dsl_ran_chisq'
			{
				dsl_ran_chisq();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 286:  // 'dsl_ran_fdist'
			{
				dsl_ran_fdist();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 287:  // 'dsl_ran_tdist'
			{
				dsl_ran_tdist();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 288:  // 'dsl_ran_beta'
			{
				dsl_ran_beta();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 289:  // 'dsl_ran_logistic'
			{
				dsl_ran_logistic();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 290:  // 'dsl_ran_pareto'
			{
				dsl_ran_pareto();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 295:  // 'dsl_ran_weibull'
			{
				dsl_ran_weibull();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 296:  // 'dsl_ran_gumbel1'
			{
				dsl_ran_gumbel1();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 297:  // 'dsl_ran_gumbel2'
			{
				dsl_ran_gumbel2();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 298, 299 and 300 are consecutive. 301 is unlabeled, so the next case after 300 is 302.
		case 298:  // 'dsl_ran_discrete_preproc'
			{
				dsl_ran_discrete_preproc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 299:  // 'dsl_ran_discrete'
			{
				dsl_ran_discrete();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 300:  // 'dsl_ran_discrete_pdf'
			{
				dsl_ran_discrete_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 302 to 309 run consecutively. 310 and 312 have no case, which leaves 311 as a single
		// label between two gaps.
		case 302:  // 'dsl_ran_poisson'
			{
				dsl_ran_poisson();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 303:  // 'dsl_ran_bernoulli'
			{
				dsl_ran_bernoulli();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 304:  // 'dsl_ran_binomial'
			{
				dsl_ran_binomial();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 305:  // 'dsl_ran_negative_binomial'
			{
				dsl_ran_negative_binomial();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 306:  // 'dsl_ran_pascal'
			{
				dsl_ran_pascal();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 307:  // 'dsl_ran_geometric'
			{
				dsl_ran_geometric();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 308:  // 'dsl_ran_hypergeometric'
			{
				dsl_ran_hypergeometric();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 309:  // 'dsl_ran_logarithmic'
			{
				dsl_ran_logarithmic();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 311:  // 'dsl_ran_choose'
			{
				dsl_ran_choose();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 313 stands alone among the dsl_ran_ labels. 312 and 314 have no case, so 315 and 316
		// form a separate pair, and 317, also unlabeled, separates them from 318.
		case 313:  // 'dsl_rng_alloc'
			{
				dsl_rng_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 315:  // 'dsl_ran_binomial_knuth'
			{
				dsl_ran_binomial_knuth();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 316:  // 'dsl_ran_binomial_tpe'
			{
				dsl_ran_binomial_tpe();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 318 to 325 are eight consecutive labels. 326 has no case, then 327 and 328 follow, and
		// 329 is unlabeled before the block that starts at 330.
		case 318:  // 'dsl_ran_dirichlet_lnpdf'
			{
				dsl_ran_dirichlet_lnpdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 319:  // 'dsl_ran_dirichlet_pdf'
			{
				dsl_ran_dirichlet_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 320:  // 'dsl_ran_erlang'
			{
				dsl_ran_erlang();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 321:  // 'dsl_ran_erlang_pdf'
			{
				dsl_ran_erlang_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 322:  // 'dsl_ran_gamma_int'
			{
				dsl_ran_gamma_int();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 323:  // 'dsl_ran_gamma_knuth'
			{
				dsl_ran_gamma_knuth();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 324:  // 'dsl_ran_gamma_mt'
			{
				dsl_ran_gamma_mt();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 325:  // 'dsl_ran_gaussian_ziggurat'
			{
				dsl_ran_gaussian_ziggurat();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 327:  // 'dsl_ran_multinomial_lnpdf'
			{
				dsl_ran_multinomial_lnpdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 328:  // 'dsl_ran_multinomial_pdf'
			{
				dsl_ran_multinomial_pdf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 330 begins a block of eighty-six consecutive labels ending at 415, the longest unbroken
		// run in the switch. Up to 403, the labels for one distribution sit together in the order
		// _P, _Q, _Pinv, _Qinv; for example, gaussian holds 334 to 337 and gamma holds 338 to 341.
		case 330:  // 'dsl_cdf_ugaussian_P'
			{
				dsl_cdf_ugaussian_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 331:  // 'dsl_cdf_ugaussian_Q'
			{
				dsl_cdf_ugaussian_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 332:  // 'dsl_cdf_ugaussian_Pinv'
			{
				dsl_cdf_ugaussian_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 333:  // 'dsl_cdf_ugaussian_Qinv'
			{
				dsl_cdf_ugaussian_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// Guessing trace for this alternative. With guessing at 1 and LA(1) equal to 334,
		// dsl_cdf_gaussian_P() still runs, but the attach step is skipped. currentAST.root stays
		// null, apiexp_AST becomes null, and apiexp ends with returnAST null.
		case 334:  // 'dsl_cdf_gaussian_P'
			{
				dsl_cdf_gaussian_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 335:  // 'dsl_cdf_gaussian_Q'
			{
				dsl_cdf_gaussian_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 336:  // 'dsl_cdf_gaussian_Pinv'
			{
				dsl_cdf_gaussian_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 337:  // 'dsl_cdf_gaussian_Qinv'
			{
				dsl_cdf_gaussian_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 338:  // 'dsl_cdf_gamma_P'
			{
				dsl_cdf_gamma_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 339:  // 'dsl_cdf_gamma_Q'
			{
				dsl_cdf_gamma_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 340:  // 'dsl_cdf_gamma_Pinv'
			{
				dsl_cdf_gamma_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 341:  // 'dsl_cdf_gamma_Qinv'
			{
				dsl_cdf_gamma_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 342:  // 'dsl_cdf_cauchy_P'
			{
				dsl_cdf_cauchy_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 343:  // 'dsl_cdf_cauchy_Q'
			{
				dsl_cdf_cauchy_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 344:  // 'dsl_cdf_cauchy_Pinv'
			{
				dsl_cdf_cauchy_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 345:  // 'dsl_cdf_cauchy_Qinv'
			{
				dsl_cdf_cauchy_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 346:  // 'dsl_cdf_laplace_P'
			{
				dsl_cdf_laplace_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 347:  // 'dsl_cdf_laplace_Q'
			{
				dsl_cdf_laplace_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 348:  // 'dsl_cdf_laplace_Pinv'
			{
				dsl_cdf_laplace_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 349:  // 'dsl_cdf_laplace_Qinv'
			{
				dsl_cdf_laplace_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 350:  // 'dsl_cdf_rayleigh_P'
			{
				dsl_cdf_rayleigh_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 351:  // 'dsl_cdf_rayleigh_Q'
			{
				dsl_cdf_rayleigh_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 352:  // 'dsl_cdf_rayleigh_Pinv'
			{
				dsl_cdf_rayleigh_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 353:  // 'dsl_cdf_rayleigh_Qinv'
			{
				dsl_cdf_rayleigh_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 354:  // 'dsl_cdf_chisq_P'
			{
				dsl_cdf_chisq_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 355:  // 'dsl_cdf_chisq_Q'
			{
				dsl_cdf_chisq_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 356:  // 'dsl_cdf_chisq_Pinv'
			{
				dsl_cdf_chisq_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 357:  // 'dsl_cdf_chisq_Qinv'
			{
				dsl_cdf_chisq_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 358:  // 'dsl_cdf_exponential_P'
			{
				dsl_cdf_exponential_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 359:  // 'dsl_cdf_exponential_Q'
			{
				dsl_cdf_exponential_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 360:  // 'dsl_cdf_exponential_Pinv'
			{
				dsl_cdf_exponential_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 361:  // 'dsl_cdf_exponential_Qinv'
			{
				dsl_cdf_exponential_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// exppow breaks the four-label pattern, with only _P and _Q at 362 and 363. The tdist
		// block therefore starts at 364, not 366.
		case 362:  // 'dsl_cdf_exppow_P'
			{
				dsl_cdf_exppow_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 363:  // 'dsl_cdf_exppow_Q'
			{
				dsl_cdf_exppow_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 364:  // 'dsl_cdf_tdist_P'
			{
				dsl_cdf_tdist_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 365:  // 'dsl_cdf_tdist_Q'
			{
				dsl_cdf_tdist_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 366:  // 'dsl_cdf_tdist_Pinv'
			{
				dsl_cdf_tdist_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 367:  // 'dsl_cdf_tdist_Qinv'
			{
				dsl_cdf_tdist_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 368:  // 'dsl_cdf_fdist_P'
			{
				dsl_cdf_fdist_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 369:  // 'dsl_cdf_fdist_Q'
			{
				dsl_cdf_fdist_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 370:  // 'dsl_cdf_fdist_Pinv'
			{
				dsl_cdf_fdist_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 371:  // 'dsl_cdf_fdist_Qinv'
			{
				dsl_cdf_fdist_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 372:  // 'dsl_cdf_beta_P'
			{
				dsl_cdf_beta_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 373:  // 'dsl_cdf_beta_Q'
			{
				dsl_cdf_beta_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 374:  // 'dsl_cdf_beta_Pinv'
			{
				dsl_cdf_beta_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 375:  // 'dsl_cdf_beta_Qinv'
			{
				dsl_cdf_beta_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 376:  // 'dsl_cdf_flat_P'
			{
				dsl_cdf_flat_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 377:  // 'dsl_cdf_flat_Q'
			{
				dsl_cdf_flat_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 378:  // 'dsl_cdf_flat_Pinv'
			{
				dsl_cdf_flat_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 379:  // 'dsl_cdf_flat_Qinv'
			{
				dsl_cdf_flat_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 380:  // 'dsl_cdf_lognormal_P'
			{
				dsl_cdf_lognormal_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 381:  // 'dsl_cdf_lognormal_Q'
			{
				dsl_cdf_lognormal_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 382:  // 'dsl_cdf_lognormal_Pinv'
			{
				dsl_cdf_lognormal_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 383:  // 'dsl_cdf_lognormal_Qinv'
			{
				dsl_cdf_lognormal_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 384:  // 'dsl_cdf_gumbel1_P'
			{
				dsl_cdf_gumbel1_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 385:  // 'dsl_cdf_gumbel1_Q'
			{
				dsl_cdf_gumbel1_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 386:  // 'dsl_cdf_gumbel1_Pinv'
			{
				dsl_cdf_gumbel1_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 387:  // 'dsl_cdf_gumbel1_Qinv'
			{
				dsl_cdf_gumbel1_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 388:  // 'dsl_cdf_gumbel2_P'
			{
				dsl_cdf_gumbel2_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 389:  // 'dsl_cdf_gumbel2_Q'
			{
				dsl_cdf_gumbel2_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 390:  // 'dsl_cdf_gumbel2_Pinv'
			{
				dsl_cdf_gumbel2_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 391:  // 'dsl_cdf_gumbel2_Qinv'
			{
				dsl_cdf_gumbel2_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 392:  // 'dsl_cdf_weibull_P'
			{
				dsl_cdf_weibull_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 393:  // 'dsl_cdf_weibull_Q'
			{
				dsl_cdf_weibull_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 394:  // 'dsl_cdf_weibull_Pinv'
			{
				dsl_cdf_weibull_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 395:  // 'dsl_cdf_weibull_Qinv'
			{
				dsl_cdf_weibull_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 396:  // 'dsl_cdf_pareto_P'
			{
				dsl_cdf_pareto_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 397:  // 'dsl_cdf_pareto_Q'
			{
				dsl_cdf_pareto_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 398:  // 'dsl_cdf_pareto_Pinv'
			{
				dsl_cdf_pareto_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 399:  // 'dsl_cdf_pareto_Qinv'
			{
				dsl_cdf_pareto_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 400:  // 'dsl_cdf_logistic_P'
			{
				dsl_cdf_logistic_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 401:  // 'dsl_cdf_logistic_Q'
			{
				dsl_cdf_logistic_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 402:  // 'dsl_cdf_logistic_Pinv'
			{
				dsl_cdf_logistic_Pinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 403:  // 'dsl_cdf_logistic_Qinv'
			{
				dsl_cdf_logistic_Qinv();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// From 404 to 415 each family has only _P and _Q, two labels apiece. Binomial, poisson,
		// geometric, negative_binomial, pascal and hypergeometric fill the twelve numbers in that
		// order.
		case 404:  // 'dsl_cdf_binomial_P'
			{
				dsl_cdf_binomial_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 405:  // 'dsl_cdf_binomial_Q'
			{
				dsl_cdf_binomial_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 406:  // 'dsl_cdf_poisson_P'
			{
				dsl_cdf_poisson_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 407:  // 'dsl_cdf_poisson_Q'
			{
				dsl_cdf_poisson_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 408:  // 'dsl_cdf_geometric_P'
			{
				dsl_cdf_geometric_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 409:  // 'dsl_cdf_geometric_Q'
			{
				dsl_cdf_geometric_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 410:  // 'dsl_cdf_negative_binomial_P'
			{
				dsl_cdf_negative_binomial_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 411:  // 'dsl_cdf_negative_binomial_Q'
			{
				dsl_cdf_negative_binomial_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 412:  // 'dsl_cdf_pascal_P'
			{
				dsl_cdf_pascal_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 413:  // 'dsl_cdf_pascal_Q'
			{
				dsl_cdf_pascal_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 414:  // 'dsl_cdf_hypergeometric_P'
			{
				dsl_cdf_hypergeometric_P();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 415:  // 'dsl_cdf_hypergeometric_Q'
			{
				dsl_cdf_hypergeometric_Q();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 416 is followed directly by 418, because 417 has no case. 418 to 427 are then
		// consecutive.
		case 416:  // 'dsl_multifit_linear_alloc'
			{
				dsl_multifit_linear_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 418:  // 'dsl_fit_linear'
			{
				dsl_fit_linear();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 419:  // 'dsl_fit_wlinear'
			{
				dsl_fit_wlinear();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 420:  // 'dsl_fit_linear_est'
			{
				dsl_fit_linear_est();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 421:  // 'dsl_fit_mul'
			{
				dsl_fit_mul();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 422:  // 'dsl_fit_wmul'
			{
				dsl_fit_wmul();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 423:  // 'dsl_fit_mul_est'
			{
				dsl_fit_mul_est();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 424:  // 'dsl_multifit_linear'
			{
				dsl_multifit_linear();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 425:  // 'dsl_multifit_wlinear'
			{
				dsl_multifit_wlinear();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 426:  // 'dsl_matrix_alloc'
			{
				dsl_matrix_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 427:  // 'dsl_vector_alloc'
			{
				dsl_vector_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 428 and 429 are unlabeled, so after 427 the next cases are 430 and 431. 432 to 434 are
		// unlabeled as well.
		case 430:  // 'dsl_vector_get'
			{
				dsl_vector_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 431:  // 'dsl_matrix_get'
			{
				dsl_matrix_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 435 to 447 are thirteen consecutive labels whose literals start with dsl_rng_. 448, just
		// after them, is unlabeled.
		case 435:  // 'dsl_rng_get'
			{
				dsl_rng_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 436:  // 'dsl_rng_uniform'
			{
				dsl_rng_uniform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 437:  // 'dsl_rng_uniform_pos'
			{
				dsl_rng_uniform_pos();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 438:  // 'dsl_rng_uniform_int'
			{
				dsl_rng_uniform_int();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 439:  // 'dsl_rng_name'
			{
				dsl_rng_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 440:  // 'dsl_rng_max'
			{
				dsl_rng_max();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 441:  // 'dsl_rng_min'
			{
				dsl_rng_min();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 442:  // 'dsl_rng_state'
			{
				dsl_rng_state();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 443:  // 'dsl_rng_size'
			{
				dsl_rng_size();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 444:  // 'dsl_rng_memcpy'
			{
				dsl_rng_memcpy();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 445:  // 'dsl_rng_types_setup'
			{
				dsl_rng_types_setup();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 446:  // 'dsl_rng_env_setup'
			{
				dsl_rng_env_setup();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 447:  // 'dsl_rng_clone'
			{
				dsl_rng_clone();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 449 and 450 are followed by 454, because 451 to 453 have no case.
		case 449:  // 'dsl_combination_alloc'
			{
				dsl_combination_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 450:  // 'dsl_combination_calloc'
			{
				dsl_combination_calloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 454 to 469 run without a gap: sixteen labels covering the remaining combination
		// literals, the two dsl_File literals at 466 and 467, and the first two permutation
		// literals.
		case 454:  // 'dsl_combination_memcpy'
			{
				dsl_combination_memcpy();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 455:  // 'dsl_combination_get'
			{
				dsl_combination_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 456:  // 'dsl_combination_n'
			{
				dsl_combination_n();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 457:  // 'dsl_combination_k'
			{
				dsl_combination_k();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 458:  // 'dsl_combination_data'
			{
				dsl_combination_data();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 459:  // 'dsl_combination_valid'
			{
				dsl_combination_valid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 460:  // 'dsl_combination_next'
			{
				dsl_combination_next();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 461:  // 'dsl_combination_prev'
			{
				dsl_combination_prev();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 462:  // 'dsl_combination_fwrite'
			{
				dsl_combination_fwrite();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 463:  // 'dsl_combination_fread'
			{
				dsl_combination_fread();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 464:  // 'dsl_combination_fprintf'
			{
				dsl_combination_fprintf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 465:  // 'dsl_combination_fscanf'
			{
				dsl_combination_fscanf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 466:  // 'dsl_FileOpen'
			{
				dsl_FileOpen();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 467:  // 'dsl_FileClose'
			{
				dsl_FileClose();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 468:  // 'dsl_permutation_alloc'
			{
				dsl_permutation_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 469:  // 'dsl_permutation_calloc'
			{
				dsl_permutation_calloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 470 and 471 are unlabeled, so the permutation cases resume at 472. 472 to 476 are
		// consecutive, 477 is unlabeled, and 478 begins the next run.
		case 472:  // 'dsl_permutation_get'
			{
				dsl_permutation_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 473:  // 'dsl_permutation_swap'
			{
				dsl_permutation_swap();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 474:  // 'dsl_permutation_size'
			{
				dsl_permutation_size();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 475:  // 'dsl_permutation_data'
			{
				dsl_permutation_data();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 476:  // 'dsl_permutation_valid'
			{
				dsl_permutation_valid();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 478:  // 'dsl_permutation_inverse'
			{
				dsl_permutation_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 479:  // 'dsl_permutation_next'
			{
				dsl_permutation_next();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 480:  // 'dsl_permutation_prev'
			{
				dsl_permutation_prev();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 481:  // 'dsl_permute'
			{
				dsl_permute();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 482:  // 'dsl_permute_inverse'
			{
				dsl_permute_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 483:  // 'dsl_permute_vector'
			{
				dsl_permute_vector();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 484:  // 'dsl_permute_vector_inverse'
			{
				dsl_permute_vector_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 485:  // 'dsl_permutation_fwrite'
			{
				dsl_permutation_fwrite();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 486:  // 'dsl_permutation_fread'
			{
				dsl_permutation_fread();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 487:  // 'dsl_permutation_fprintf'
			{
				dsl_permutation_fprintf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 488:  // 'dsl_permutation_fscanf'
			{
				dsl_permutation_fscanf();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 478 to 497 are twenty consecutive labels, and within them the fft literals begin at 489.
		// After 497, 498 has no case, 499 does, and 500 does not.
		case 489:  // 'dsl_fft_complex_radix2_forward'
			{
				dsl_fft_complex_radix2_forward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 490:  // 'dsl_fft_complex_radix2_transform'
			{
				dsl_fft_complex_radix2_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 491:  // 'dsl_fft_complex_radix2_backward'
			{
				dsl_fft_complex_radix2_backward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 492:  // 'dsl_fft_complex_radix2_inverse'
			{
				dsl_fft_complex_radix2_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 493:  // 'dsl_fft_complex_radix2_dif_forward'
			{
				dsl_fft_complex_radix2_dif_forward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 494:  // 'dsl_fft_complex_radix2_dif_transform'
			{
				dsl_fft_complex_radix2_dif_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 495:  // 'dsl_fft_complex_radix2_dif_backward'
			{
				dsl_fft_complex_radix2_dif_backward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 496:  // 'dsl_fft_complex_radix2_dif_inverse'
			{
				dsl_fft_complex_radix2_dif_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 497:  // 'dsl_fft_complex_wavetable_alloc'
			{
				dsl_fft_complex_wavetable_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 499:  // 'dsl_fft_complex_workspace_alloc'
			{
				dsl_fft_complex_workspace_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 501 to 509 are consecutive. 510 and 511 are unlabeled, then 512 stands alone before 513,
		// which has no case.
		case 501:  // 'dsl_fft_complex_forward'
			{
				dsl_fft_complex_forward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 502:  // 'dsl_fft_complex_transform'
			{
				dsl_fft_complex_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 503:  // 'dsl_fft_complex_backward'
			{
				dsl_fft_complex_backward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 504:  // 'dsl_fft_complex_inverse'
			{
				dsl_fft_complex_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 505:  // 'dsl_fft_real_radix2_transform'
			{
				dsl_fft_real_radix2_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 506:  // 'dsl_fft_halfcomplex_radix2_inverse'
			{
				dsl_fft_halfcomplex_radix2_inverse();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 507:  // 'dsl_fft_halfcomplex_radix2_backward'
			{
				dsl_fft_halfcomplex_radix2_backward();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 508:  // 'dsl_fft_real_wavetable_alloc'
			{
				dsl_fft_real_wavetable_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 509:  // 'dsl_fft_halfcomplex_wavetable_alloc'
			{
				dsl_fft_halfcomplex_wavetable_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 512:  // 'dsl_fft_real_workspace_alloc'
			{
				dsl_fft_real_workspace_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 514 to 538 are twenty-five consecutive labels. They run from the fft transforms through
		// the linalg decompositions to the first complex matrix literal.
		case 514:  // 'dsl_fft_real_transform'
			{
				dsl_fft_real_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 515:  // 'dsl_fft_halfcomplex_transform'
			{
				dsl_fft_halfcomplex_transform();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 516:  // 'dsl_fft_real_unpack'
			{
				dsl_fft_real_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 517:  // 'dsl_fft_halfcomplex_unpack'
			{
				dsl_fft_halfcomplex_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// From 518 to 533 the labels alternate. Each even label has a linalg literal without
		// complex_, and the following odd label has the same literal with complex_ after linalg_;
		// for example, 528 is LU_det and 529 is complex_LU_det.
		case 518:  // 'dsl_linalg_LU_decomp'
			{
				dsl_linalg_LU_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 519:  // 'dsl_linalg_complex_LU_decomp'
			{
				dsl_linalg_complex_LU_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 520:  // 'dsl_linalg_LU_solve'
			{
				dsl_linalg_LU_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 521:  // 'dsl_linalg_complex_LU_solve'
			{
				dsl_linalg_complex_LU_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 522:  // 'dsl_linalg_LU_svx'
			{
				dsl_linalg_LU_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 523:  // 'dsl_linalg_complex_LU_svx'
			{
				dsl_linalg_complex_LU_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 524:  // 'dsl_linalg_LU_refine'
			{
				dsl_linalg_LU_refine();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 525:  // 'dsl_linalg_complex_LU_refine'
			{
				dsl_linalg_complex_LU_refine();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 526:  // 'dsl_linalg_LU_invert'
			{
				dsl_linalg_LU_invert();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 527:  // 'dsl_linalg_complex_LU_invert'
			{
				dsl_linalg_complex_LU_invert();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 528:  // 'dsl_linalg_LU_det'
			{
				dsl_linalg_LU_det();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 529:  // 'dsl_linalg_complex_LU_det'
			{
				dsl_linalg_complex_LU_det();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 530:  // 'dsl_linalg_LU_lndet'
			{
				dsl_linalg_LU_lndet();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 531:  // 'dsl_linalg_complex_LU_lndet'
			{
				dsl_linalg_complex_LU_lndet();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 532:  // 'dsl_linalg_LU_sgndet'
			{
				dsl_linalg_LU_sgndet();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 533:  // 'dsl_linalg_complex_LU_sgndet'
			{
				dsl_linalg_complex_LU_sgndet();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 534:  // 'dsl_linalg_QR_decomp'
			{
				dsl_linalg_QR_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 535:  // 'dsl_linalg_QR_solve'
			{
				dsl_linalg_QR_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 536:  // 'dsl_linalg_QR_lssolve'
			{
				dsl_linalg_QR_lssolve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 537:  // 'dsl_linalg_QR_QTvec'
			{
				dsl_linalg_QR_QTvec();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 538, 540, 542 and 544 are spaced two apart. 539, 541, 543 and 545 have no case, so those
		// four token types are rejected here even though their neighbours dispatch.
		case 538:  // 'dsl_matrix_complex_alloc'
			{
				dsl_matrix_complex_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 540:  // 'dsl_matrix_complex_get'
			{
				dsl_matrix_complex_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 542:  // 'dsl_vector_complex_alloc'
			{
				dsl_vector_complex_alloc();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 544:  // 'dsl_vector_complex_get'
			{
				dsl_vector_complex_get();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 546 to 581 are thirty-six consecutive linalg labels. With 582 below, every type from 546
		// to 582 has a case.
		case 546:  // 'dsl_linalg_QR_Qvec'
			{
				dsl_linalg_QR_Qvec();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 547:  // 'dsl_linalg_QR_Rsvx'
			{
				dsl_linalg_QR_Rsvx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 548:  // 'dsl_linalg_QR_unpack'
			{
				dsl_linalg_QR_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 549:  // 'dsl_linalg_QR_QRsolve'
			{
				dsl_linalg_QR_QRsolve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 550:  // 'dsl_linalg_QR_update'
			{
				dsl_linalg_QR_update();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 551:  // 'dsl_linalg_R_solve'
			{
				dsl_linalg_R_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 552:  // 'dsl_linalg_R_svx'
			{
				dsl_linalg_R_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 553:  // 'dsl_linalg_QRPT_decomp'
			{
				dsl_linalg_QRPT_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 554:  // 'dsl_linalg_QRPT_decomp2'
			{
				dsl_linalg_QRPT_decomp2();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 555:  // 'dsl_linalg_QRPT_solve'
			{
				dsl_linalg_QRPT_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 556:  // 'dsl_linalg_QRPT_svx'
			{
				dsl_linalg_QRPT_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 557:  // 'dsl_linalg_QRPT_QRsolve'
			{
				dsl_linalg_QRPT_QRsolve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 558:  // 'dsl_linalg_QRPT_update'
			{
				dsl_linalg_QRPT_update();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 559:  // 'dsl_linalg_QRPT_Rsolve'
			{
				dsl_linalg_QRPT_Rsolve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 560:  // 'dsl_linalg_QRPT_Rsvx'
			{
				dsl_linalg_QRPT_Rsvx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 561:  // 'dsl_linalg_SV_decomp'
			{
				dsl_linalg_SV_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 562:  // 'dsl_linalg_SV_decomp_mod'
			{
				dsl_linalg_SV_decomp_mod();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 563:  // 'dsl_linalg_SV_decomp_jacobi'
			{
				dsl_linalg_SV_decomp_jacobi();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 564:  // 'dsl_linalg_SV_solve'
			{
				dsl_linalg_SV_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 565:  // 'dsl_linalg_cholesky_decomp'
			{
				dsl_linalg_cholesky_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 566:  // 'dsl_linalg_cholesky_solve'
			{
				dsl_linalg_cholesky_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 567:  // 'dsl_linalg_cholesky_svx'
			{
				dsl_linalg_cholesky_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 568:  // 'dsl_linalg_symmtd_decomp'
			{
				dsl_linalg_symmtd_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 569:  // 'dsl_linalg_symmtd_unpack'
			{
				dsl_linalg_symmtd_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 570:  // 'dsl_linalg_symmtd_unpack_T'
			{
				dsl_linalg_symmtd_unpack_T();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 571:  // 'dsl_linalg_hermtd_decomp'
			{
				dsl_linalg_hermtd_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 572:  // 'dsl_linalg_hermtd_unpack'
			{
				dsl_linalg_hermtd_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 573:  // 'dsl_linalg_hermtd_unpack_T'
			{
				dsl_linalg_hermtd_unpack_T();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 574:  // 'dsl_linalg_bidiag_decomp'
			{
				dsl_linalg_bidiag_decomp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 575:  // 'dsl_linalg_bidiag_unpack'
			{
				dsl_linalg_bidiag_unpack();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 576:  // 'dsl_linalg_bidiag_unpack2'
			{
				dsl_linalg_bidiag_unpack2();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 577:  // 'dsl_linalg_bidiag_unpack_B'
			{
				dsl_linalg_bidiag_unpack_B();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 578:  // 'dsl_linalg_HH_solve'
			{
				dsl_linalg_HH_solve();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 579:  // 'dsl_linalg_HH_svx'
			{
				dsl_linalg_HH_svx();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 580:  // 'dsl_linalg_solve_symm_tridiag'
			{
				dsl_linalg_solve_symm_tridiag();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		case 581:  // 'dsl_linalg_solve_symm_cyc_tridiag'
			{
				dsl_linalg_solve_symm_cyc_tridiag();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// 582 is the highest label and is listed last, away from the other dsl_stats_ labels
		// between 197 and 232; its position does not matter. A new alternative needs three things:
		// a token type not yet used as a label here, a rule method that leaves its tree in
		// returnAST, and the same call, attach-unless-guessing and take-root steps. Without them,
		// its tree would not reach the caller.
		case 582:  // 'dsl_stats_sd_m'
			{
				dsl_stats_sd_m();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				apiexp_AST = currentAST.root;
				break;
			}
		// Reached for any token type without a label. That includes every type below 70, every
		// type above 582, and the unlabeled gaps such as 71, 194 or 417. For example, LA(1) equal
		// to 583 matches no case and lands here. Nothing has been consumed or attached at this
		// point.
		default:
			{
				// LT(1) passes the offending token itself, so the exception can report its text
				// and position, and getFilename() adds the source name. No recovery is tried here,
				// so the exception leaves apiexp at once, skips the final assignment, and leaves
				// returnAST null from the reset at entry.
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
		}
		// Publishes the result through the shared field. This is the only statement that sets
		// apiexp's own output, so it runs only when some case completed. If a sub-rule throws
		// instead, returnAST keeps whatever that sub-rule last stored in it.
		returnAST = apiexp_AST;
	}
}
