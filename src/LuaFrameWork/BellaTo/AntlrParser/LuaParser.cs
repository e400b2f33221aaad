/*
 * Gives LuaParser, an ANTLR LL(k) parser, one integer type for each kind of token or node it
 * handles, from end of input at 1 up to 700. The lookahead and match calls inherited from
 * antlr.LLkParser work only in these numbers: lookahead returns a token's type as an int, and
 * matching compares it against one of these constants. Each value must therefore equal the number
 * the lexer gives the same token. Grammar keywords, operators and literal kinds come first, then
 * long runs of keyword words, then non-keyword kinds such as CHUNK and FUNC_CALL, then a small
 * final group. Because every member is a public const, C# copies each value into whatever code
 * reads it at compile time, so a renumbering only takes effect once every user of these constants
 * is rebuilt with it.
 */
using antlr;
using antlr.collections;
using BellaTo.AntlrParser;


namespace BellaTo.AntlrParser
{
	public 	partial class LuaParser : antlr.LLkParser
	{
		/// <summary>
		/// ANTLR 2 reserves 1 for end of input, so when lookahead returns 1 the token stream is
		/// used up and no branch expecting a real token can match.
		/// </summary>
		public const int EOF = 1;
		/// <summary>
		/// ANTLR 2 also reserves 3, for tree walking when the current node is null; the lexer never
		/// produces it. No constant here takes 0 or 2, and grammar-defined types begin at 4.
		/// </summary>
		public const int NULL_TREE_LOOKAHEAD = 3;
		/// <summary>
		/// From SEMI on, the numbers rise by exactly one per declaration with no gaps. Inserting a
		/// token anywhere shifts every later value by one. For example, a new token placed before
		/// ASSIGN would move IDENT to 8, the number DTSIDENT holds now, unless the whole table and
		/// the lexer are renumbered together.
		/// </summary>
		public const int SEMI = 4;
		public const int ASSIGN = 5;
		/// <summary>
		/// In ANTLR 2 naming, a LITERAL_ constant comes from a quoted keyword in the grammar. The
		/// lexer first reads such a word as an identifier and then swaps in the keyword's type from
		/// its literals table, so the word local arrives as 6, not as IDENT (7).
		/// </summary>
		public const int LITERAL_local = 6;
		/// <summary>
		/// IDENT (7), DTSIDENT (8) and SYSIDENT (48) are three unrelated types with no shared
		/// range. A rule that should accept a name of any of these kinds has to compare the
		/// lookahead against all three values.
		/// </summary>
		public const int IDENT = 7;
		public const int DTSIDENT = 8;
		/// <summary>
		/// The block keywords interleave starters and their partner words: while 11, repeat 12,
		/// until 13, if 14, then 15, for 16, in 17. A statement choice made on lookahead therefore
		/// cannot use a range test such as 11 to 16; it must compare each value on its own.
		/// </summary>
		public const int LITERAL_do = 9;
		public const int LITERAL_end = 10;
		/// <summary>
		/// The three bracket pairs are adjacent numbers: LPAREN/RPAREN 20/21, LBRACK/RBRACK 49/50,
		/// LCURLY/RCURLY 52/53. This holds only because of declaration order, so code that pairs an
		/// opener with a closer should name both constants rather than add one.
		/// </summary>
		public const int LITERAL_while = 11;
		public const int LITERAL_repeat = 12;
		/// <summary>
		/// elseif (22) and else (23) sit after the parentheses, away from if (14) and then (15).
		/// Code that tests for the end of an if branch has to check 22, 23 and end (10) as separate
		/// values.
		/// </summary>
		public const int LITERAL_until = 13;
		public const int LITERAL_if = 14;
		/// <summary>
		/// COMMA is a single type used wherever a separator is matched. A list rule usually keeps
		/// looping while lookahead equals 24 and stops on any other value.
		/// </summary>
		public const int LITERAL_then = 15;
		/// <summary>
		/// return (25) and break (26) are next to each other and come after every block keyword. A
		/// check for the last statement of a block can test this pair with two comparisons.
		/// </summary>
		public const int LITERAL_for = 16;
		public const int LITERAL_in = 17;
		/// <summary>
		/// The binary operators run unbroken from 27 to 41: and/or at 27–28, comparisons at 29–34,
		/// arithmetic at 35–40 and concatenation at 41. Whether a given value is a binary operator
		/// is therefore a single range test, 27 ≤ t ≤ 41, as long as nothing is inserted inside it.
		/// </summary>
		public const int LITERAL_function = 18;
		public const int LITERAL_require = 19;
		/// <summary>
		/// LT_ keeps its trailing underscore as written. Any code that refers to the less-than
		/// token must use exactly this name.
		/// </summary>
		public const int LPAREN = 20;
		public const int RPAREN = 21;
		public const int LITERAL_elseif = 22;
		public const int LITERAL_else = 23;
		public const int COMMA = 24;
		public const int LITERAL_return = 25;
		/// <summary>
		/// PLUS (35) through MOD (40) form the arithmetic block. MINUS (36) is the only member here
		/// that also starts an expression, since the unary keyword not is 42, outside the binary
		/// span.
		/// </summary>
		public const int LITERAL_break = 26;
		public const int LITERAL_and = 27;
		public const int LITERAL_or = 28;
		public const int LT_ = 29;
		public const int LE = 30;
		public const int GT = 31;
		/// <summary>
		/// STR_CONCAT (41) closes the binary span. A value of 42 or more can no longer be read as a
		/// binary operator under the 27–41 test.
		/// </summary>
		public const int GE = 32;
		public const int EQUAL = 33;
		/// <summary>
		/// nil, false and true take 43 to 45, followed by LITERAL_HUGE_VAL at 46. A rule that
		/// accepts any of these four constant words can test the range 43 to 46.
		/// </summary>
		public const int NE = 34;
		public const int PLUS = 35;
		public const int MINUS = 36;
		public const int STAR = 37;
		/// <summary>
		/// VAR_ARG (47) is a token type of its own, separate from the DOT token (51). The two can
		/// never be confused by comparing lookahead values.
		/// </summary>
		public const int DIV = 38;
		public const int EXP = 39;
		public const int MOD = 40;
		public const int STR_CONCAT = 41;
		public const int LITERAL_not = 42;
		public const int LITERAL_nil = 43;
		public const int LITERAL_false = 44;
		/// <summary>
		/// NUM_LITERAL (54), HEX_LITERAL (55) and STRING_LITERAL (56) are separate types. Hex and
		/// decimal numbers are told apart only by their token type, so a rule that accepts any
		/// number must test both 54 and 55.
		/// </summary>
		public const int LITERAL_true = 45;
		public const int LITERAL_HUGE_VAL = 46;
		public const int VAR_ARG = 47;
		/// <summary>
		/// From here up to 660, every constant is a LITERAL_ keyword. Each of these words reaches
		/// the parser with its own type instead of IDENT (7), so a script that uses one where a
		/// plain name is expected fails to match there.
		/// </summary>
		public const int SYSIDENT = 48;
		public const int LBRACK = 49;
		public const int RBRACK = 50;
		public const int DOT = 51;
		public const int LCURLY = 52;
		public const int RCURLY = 53;
		public const int NUM_LITERAL = 54;
		public const int HEX_LITERAL = 55;
		public const int STRING_LITERAL = 56;
		/// <summary>
		/// The names in this stretch start with LITERAL_ followed by a second underscore. They are
		/// kept exactly as written, and each maps one to one onto its number.
		/// </summary>
		public const int LITERAL__DefineEventObject = 57;
		public const int LITERAL__AS = 58;
		public const int LITERAL__End = 59;
		public const int LITERAL__DefFld = 60;
		public const int LITERAL__DefKeyField = 61;
		public const int LITERAL__SetBufferedFlag = 62;
		public const int LITERAL__GetBufferedFlag = 63;
		public const int LITERAL__SetDataType = 64;
		public const int LITERAL__GetDataType = 65;
		public const int LITERAL__SetDataInterval = 66;
		public const int LITERAL__GetDataInterval = 67;
		public const int LITERAL__SetTimeKey = 68;
		public const int LITERAL__GetTimeKey = 69;
		public const int LITERAL__CreateEventObject = 70;
		public const int LITERAL__SetFld = 71;
		public const int LITERAL__GetFld = 72;
		public const int LITERAL__CreateDynamicData = 73;
		public const int LITERAL__GetFileType = 74;
		public const int LITERAL__SaveData = 75;
		public const int LITERAL__GetDynamicData = 76;
		public const int LITERAL__OnDynamicData = 77;
		public const int LITERAL__Clear = 78;
		public const int LITERAL__GetCommonData = 79;
		public const int LITERAL__OnCommonData = 80;
		public const int LITERAL__UpdateCommonData = 81;
		public const int LITERAL__GetTextData = 82;
		public const int LITERAL__DefineStrategyParameters = 83;
		public const int LITERAL__Min = 84;
		public const int LITERAL__Max = 85;
		public const int LITERAL__Comment = 86;
		public const int LITERAL__OnEventParameterChanged = 87;
		public const int LITERAL__RegisterEventObject = 88;
		public const int LITERAL__OnEventDefined = 89;
		public const int LITERAL__EventName = 90;
		public const int LITERAL__EventID = 91;
		public const int LITERAL__OnEventTimer = 92;
		public const int LITERAL__EndTime = 93;
		public const int LITERAL__Interval = 94;
		public const int LITERAL__TimerName = 95;
		public const int LITERAL__OnEventPrice = 96;
		public const int LITERAL__PriceName = 97;
		public const int LITERAL__IssueCode = 98;
		public const int LITERAL__MarketCode = 99;
		public const int LITERAL__OnEventPosition = 100;
		public const int LITERAL__OnEventExecution = 101;
		public const int LITERAL__OnEventOrderResponse = 102;
		public const int LITERAL__RegisterExecution = 103;
		public const int LITERAL__QryMarket = 104;
		public const int LITERAL__OnQryMarketResult = 105;
		public const int LITERAL__OnLMConnectedStatus = 106;
		public const int LITERAL__SendToClients = 107;
		public const int LITERAL__SendEventToClient = 108;
		public const int LITERAL__QuerySessionStatus = 109;
		public const int LITERAL__Stop = 110;
		public const int LITERAL__GetPrice = 111;
		public const int LITERAL__RegisterPrice = 112;
		public const int LITERAL__StopPrice = 113;
		public const int LITERAL__StopAllPrice = 114;
		public const int LITERAL__RegisterPosition = 115;
		public const int LITERAL__StopPosition = 116;
		public const int LITERAL__StartTimer = 117;
		public const int LITERAL__StartTime = 118;
		public const int LITERAL__MaxNumber = 119;
		public const int LITERAL__StopTimer = 120;
		public const int LITERAL__CreatePortfolioOrders = 121;
		public const int LITERAL__SendOrders = 122;
		public const int LITERAL__GetPortfolioID = 123;
		public const int LITERAL__GetStrategyVersion = 124;
		public const int LITERAL__GetStrategyID = 125;
		public const int LITERAL__GetPortfolio = 126;
		public const int LITERAL__GetDealerID = 127;
		public const int LITERAL__GetPortfolioContent = 128;
		public const int LITERAL__GetFileRoot = 129;
		public const int LITERAL__GetHostname = 130;
		public const int LITERAL__GetServicePort = 131;
		public const int LITERAL__GetProcessID = 132;
		public const int LITERAL__GetWorkstationNo = 133;
		public const int LITERAL__GetStartTime = 134;
		public const int LITERAL__CreateBasket = 135;
		public const int LITERAL__CreateNewOrder = 136;
		public const int LITERAL__CreateCancelOrder = 137;
		public const int LITERAL__CreateManualNewAccept = 138;
		public const int LITERAL__CreateManualExecution = 139;
		public const int LITERAL__DestroyBasket = 140;
		public const int LITERAL__WriteAplLog = 141;
		public const int LITERAL__WriteErrorLog = 142;
		/// <summary>
		/// LITERAL__Boolean, LITERAL__Number and LITERAL__String take 152 to 154, while
		/// LITERAL__Int (640) and LITERAL__Decimal, LITERAL__BigInteger and LITERAL__Double
		/// (658–660) sit far away. A rule accepting any of these seven words must list both places.
		/// </summary>
		public const int LITERAL__WriteCatchAplLog = 143;
		public const int LITERAL__WriteCatchErrorLog = 144;
		public const int LITERAL__RegAccount = 145;
		public const int LITERAL__GetInvestorID = 146;
		public const int LITERAL__GetInvestorPWD = 147;
		public const int LITERAL__ExecPerl = 148;
		public const int LITERAL__GetNowTime = 149;
		public const int LITERAL__GetNowDate = 150;
		public const int LITERAL__onSubmitStatusChange = 151;
		public const int LITERAL__Boolean = 152;
		public const int LITERAL__Number = 153;
		public const int LITERAL__String = 154;
		/// <summary>
		/// From 164 the names switch to a single underscore after LITERAL. The numbering itself
		/// runs straight on from 163 to 164 with no gap.
		/// </summary>
		public const int LITERAL__UseOrderSmartPrice = 155;
		public const int LITERAL__WriteLogToClient = 156;
		public const int LITERAL__GetSSMode = 157;
		public const int LITERAL__SetHeartBeatField = 158;
		public const int LITERAL__CreateInternalExecution = 159;
		public const int LITERAL__GetNowMicroTime = 160;
		public const int LITERAL__RegistPricePrefix = 161;
		public const int LITERAL__SimpleEncrypt = 162;
		public const int LITERAL__SimpleDecrypt = 163;
		public const int LITERAL_GetProperty = 164;
		public const int LITERAL_SetProperty = 165;
		public const int LITERAL_SetPropertyByFlag = 166;
		public const int LITERAL_GetPropertyByFlag = 167;
		public const int LITERAL_ShowTabPageByName = 168;
		public const int LITERAL_ShowTabPageByIndex = 169;
		public const int LITERAL_SetDataSourceFromTable = 170;
		public const int LITERAL_AddDataSourceRow = 171;
		public const int LITERAL_RemoveDataSourceRow = 172;
		public const int LITERAL_GetValueFromTable = 173;
		public const int LITERAL_SetValueToTable = 174;
		public const int LITERAL_SelectAllCheckBoxOfTable = 175;
		public const int LITERAL_SelectInvertCheckBoxOfTable = 176;
		public const int LITERAL_ExpandOrCollapseAll = 177;
		public const int LITERAL_ReadLocalFileByFilter = 178;
		public const int LITERAL_SetParentFormProperty = 179;
		public const int LITERAL_SetParentFormPropertyByFlag = 180;
		public const int LITERAL_CloseParentForm = 181;
		public const int LITERAL_MessageBoxShow = 182;
		public const int LITERAL_SaveLocalFile = 183;
		public const int LITERAL_ReadLocalFile = 184;
		public const int LITERAL_OpenLocalFileDialog = 185;
		public const int LITERAL_ReadLocalTextFile = 186;
		public const int LITERAL_GetPriceTickByIssueCode = 187;
		public const int LITERAL_SetSpinByIssueMaster = 188;
		public const int LITERAL_GetStartOrEndDateByInterval = 189;
		public const int LITERAL_DealInEvent = 190;
		public const int LITERAL_RemoveSelectedRows = 191;
		public const int LITERAL_InsertRowToTable = 192;
		public const int LITERAL_JudgeExistsIssueCode = 193;
		public const int LITERAL_FilterString = 194;
		public const int LITERAL_RefreshGraph = 195;
		public const int LITERAL_RefreshTable = 196;
		public const int LITERAL_RegisterTimer = 197;
		public const int LITERAL_GetTableRowsCount = 198;
		public const int LITERAL_GetValueFromTableByRowIndex = 199;
		public const int LITERAL_GetDateTime = 200;
		public const int LITERAL_RegistOutEvent = 201;
		public const int LITERAL_RefreshOutEventByRequestID = 202;
		public const int LITERAL_SetValueOfGraph = 203;
		public const int LITERAL_SetValueToStatisticsTable = 204;
		public const int LITERAL_GetValueFromStatisticsTable = 205;
		/// <summary>
		/// The names ending in ByWSID, from 215 to 243, repeat earlier names in this block with
		/// that suffix added. Each gets its own number; for example, LITERAL_SetProperty is 165 and
		/// LITERAL_SetPropertyByWSID is 215, so a rule handling both forms must match two types.
		/// </summary>
		public const int LITERAL_GetValueOfGraph = 206;
		public const int LITERAL_GetRecordOfGraph = 207;
		public const int LITERAL_GetSourceValueOfGraph = 208;
		public const int LITERAL_SetSpinByPriceTick = 209;
		public const int LITERAL_AddContrastCandle = 210;
		public const int LITERAL_AddCandle = 211;
		public const int LITERAL_UnrequestEvent = 212;
		public const int LITERAL_GetCurrentWSID = 213;
		public const int LITERAL_EnumWSID = 214;
		public const int LITERAL_SetPropertyByWSID = 215;
		public const int LITERAL_GetPropertyByWSID = 216;
		public const int LITERAL_ShowTabPageByNameByWSID = 217;
		public const int LITERAL_ShowTabPageByIndexByWSID = 218;
		public const int LITERAL_SetDataSourceFromTableByWSID = 219;
		public const int LITERAL_AddDataSourceRowByWSID = 220;
		public const int LITERAL_RemoveDataSourceRowByWSID = 221;
		public const int LITERAL_RemoveSelectedRowsByWSID = 222;
		public const int LITERAL_InsertRowToTableByWSID = 223;
		public const int LITERAL_GetTableRowsCountByWSID = 224;
		public const int LITERAL_GetValueFromTableByRowIndexByWSID = 225;
		public const int LITERAL_GetValueFromTableByWSID = 226;
		public const int LITERAL_SetValueToTableByWSID = 227;
		public const int LITERAL_CloseParentFormByWSID = 228;
		public const int LITERAL_SetParentFormPropertyByWSID = 229;
		public const int LITERAL_SelectAllCheckBoxOfTableByWSID = 230;
		public const int LITERAL_SelectInvertCheckBoxOfTableByWSID = 231;
		public const int LITERAL_ExpandOrCollapseAllByWSID = 232;
		public const int LITERAL_SetSpinByPriceTickByWSID = 233;
		public const int LITERAL_SetSpinByIssueMasterByWSID = 234;
		public const int LITERAL_SetValueToStatisticsTableByWSID = 235;
		public const int LITERAL_GetValueFromStatisticsTableByWSID = 236;
		public const int LITERAL_RefreshGraphByWSID = 237;
		public const int LITERAL_RefreshTableByWSID = 238;
		/// <summary>
		/// The doubled-underscore naming comes back from 248 to 252. These five words are
		/// contiguous and can be matched with a range test from 248 to 252.
		/// </summary>
		public const int LITERAL_SetValueOfGraphByWSID = 239;
		public const int LITERAL_GetValueOfGraphByWSID = 240;
		public const int LITERAL_GetRecordOfGraphByWSID = 241;
		public const int LITERAL_GetSourceValueOfGraphByWSID = 242;
		public const int LITERAL_AddContrastCandleByWSID = 243;
		/// <summary>
		/// The LITERAL__dsl_ words take 253 to 639, but they are not grouped strictly by family.
		/// The stats words run from 254 to 289, and LITERAL__dsl_stats_sd_m alone is 639, so a
		/// range test over 254 to 289 misses it.
		/// </summary>
		public const int LITERAL_GetRandomInt = 244;
		public const int LITERAL_SetValueOfGraphByKey = 245;
		public const int LITERAL_GetValueOfGraphByKey = 246;
		public const int LITERAL_SetTabPageTitleByIndex = 247;
		public const int LITERAL__GetLoginSequence = 248;
		public const int LITERAL__GetLoginID = 249;
		public const int LITERAL__GetLoginRoute = 250;
		public const int LITERAL__GetSSRunningInfo = 251;
		public const int LITERAL__OnSSRunningInfo = 252;
		public const int LITERAL__dsl_test = 253;
		public const int LITERAL__dsl_stats_variance = 254;
		public const int LITERAL__dsl_stats_sd = 255;
		public const int LITERAL__dsl_stats_mean = 256;
		public const int LITERAL__dsl_stats_variance_m = 257;
		public const int LITERAL__dsl_stats_variance_with_fixed_mean = 258;
		public const int LITERAL__dsl_stats_sd_with_fixed_mean = 259;
		public const int LITERAL__dsl_stats_absdev = 260;
		public const int LITERAL__dsl_stats_absdev_m = 261;
		public const int LITERAL__dsl_stats_skew = 262;
		public const int LITERAL__dsl_stats_skew_m_sd = 263;
		public const int LITERAL__dsl_stats_kurtosis = 264;
		public const int LITERAL__dsl_stats_kurtosis_m_sd = 265;
		public const int LITERAL__dsl_stats_covariance = 266;
		public const int LITERAL__dsl_stats_covariance_m = 267;
		public const int LITERAL__dsl_stats_lag1_autocorrelation = 268;
		public const int LITERAL__dsl_stats_lag1_autocorrelation_m = 269;
		public const int LITERAL__dsl_stats_wmean = 270;
		public const int LITERAL__dsl_stats_wvariance = 271;
		public const int LITERAL__dsl_stats_wvariance_m = 272;
		public const int LITERAL__dsl_stats_wsd = 273;
		public const int LITERAL__dsl_stats_wsd_m = 274;
		public const int LITERAL__dsl_stats_wvariance_with_fixed_mean = 275;
		public const int LITERAL__dsl_stats_wsd_with_fixed_mean = 276;
		public const int LITERAL__dsl_stats_wabsdev_m = 277;
		public const int LITERAL__dsl_stats_wskew = 278;
		public const int LITERAL__dsl_stats_wskew_m_sd = 279;
		public const int LITERAL__dsl_stats_wkurtosis = 280;
		/// <summary>
		/// The words ending in _pdf take 290 to 321 in one contiguous run. Later pdf words such as
		/// LITERAL__dsl_ran_discrete_pdf (357) and LITERAL__dsl_ran_erlang_pdf (378) fall outside
		/// it.
		/// </summary>
		public const int LITERAL__dsl_stats_wkurtosis_m_sd = 281;
		public const int LITERAL__dsl_stats_max = 282;
		public const int LITERAL__dsl_stats_min = 283;
		public const int LITERAL__dsl_stats_minmax = 284;
		public const int LITERAL__dsl_stats_max_index = 285;
		public const int LITERAL__dsl_stats_min_index = 286;
		public const int LITERAL__dsl_stats_minmax_index = 287;
		public const int LITERAL__dsl_stats_median_from_sorted_data = 288;
		public const int LITERAL__dsl_stats_quantile_from_sorted_data = 289;
		public const int LITERAL__dsl_ran_gaussian_pdf = 290;
		public const int LITERAL__dsl_ran_ugaussian_pdf = 291;
		public const int LITERAL__dsl_ran_gaussian_tail_pdf = 292;
		public const int LITERAL__dsl_ran_ugaussian_tail_pdf = 293;
		public const int LITERAL__dsl_ran_bivariate_gaussian_pdf = 294;
		public const int LITERAL__dsl_ran_exponential_pdf = 295;
		public const int LITERAL__dsl_ran_laplace_pdf = 296;
		public const int LITERAL__dsl_ran_exppow_pdf = 297;
		public const int LITERAL__dsl_ran_cauchy_pdf = 298;
		public const int LITERAL__dsl_ran_rayleigh_pdf = 299;
		public const int LITERAL__dsl_ran_rayleigh_tail_pdf = 300;
		public const int LITERAL__dsl_ran_landau_pdf = 301;
		public const int LITERAL__dsl_ran_gamma_pdf = 302;
		public const int LITERAL__dsl_ran_flat_pdf = 303;
		public const int LITERAL__dsl_ran_lognormal_pdf = 304;
		public const int LITERAL__dsl_ran_chisq_pdf = 305;
		public const int LITERAL__dsl_ran_fdist_pdf = 306;
		public const int LITERAL__dsl_ran_tdist_pdf = 307;
		public const int LITERAL__dsl_ran_beta_pdf = 308;
		public const int LITERAL__dsl_ran_logistic_pdf = 309;
		public const int LITERAL__dsl_ran_pareto_pdf = 310;
		public const int LITERAL__dsl_ran_weibull_pdf = 311;
		public const int LITERAL__dsl_ran_gumbel1_pdf = 312;
		public const int LITERAL__dsl_ran_gumbel2_pdf = 313;
		public const int LITERAL__dsl_ran_poisson_pdf = 314;
		public const int LITERAL__dsl_ran_bernoulli_pdf = 315;
		public const int LITERAL__dsl_ran_binomial_pdf = 316;
		public const int LITERAL__dsl_ran_negative_binomial_pdf = 317;
		public const int LITERAL__dsl_ran_pascal_pdf = 318;
		public const int LITERAL__dsl_ran_geometric_pdf = 319;
		public const int LITERAL__dsl_ran_hypergeometric_pdf = 320;
		public const int LITERAL__dsl_ran_logarithmic_pdf = 321;
		/// <summary>
		/// LITERAL__OnEventExecutionReplyEnd (322) sits between the pdf run and the
		/// LITERAL__dsl_ran_ words that start at 323. It is the only non-dsl word anywhere from 253
		/// to 639, so a range check over that span must exclude it explicitly.
		/// </summary>
		public const int LITERAL__OnEventExecutionReplyEnd = 322;
		public const int LITERAL__dsl_ran_gaussian = 323;
		public const int LITERAL__dsl_ran_gaussian_ratio_method = 324;
		public const int LITERAL__dsl_ran_ugaussian = 325;
		public const int LITERAL__dsl_ran_ugaussian_ratio_method = 326;
		public const int LITERAL__dsl_ran_gaussian_tail = 327;
		public const int LITERAL__dsl_ran_ugaussian_tail = 328;
		public const int LITERAL__dsl_ran_bivariate_gaussian = 329;
		public const int LITERAL__dsl_ran_exponential = 330;
		public const int LITERAL__dsl_ran_laplace = 331;
		public const int LITERAL__dsl_ran_exppow = 332;
		public const int LITERAL__dsl_ran_cauchy = 333;
		public const int LITERAL__dsl_ran_rayleigh = 334;
		public const int LITERAL__dsl_ran_rayleigh_tail = 335;
		public const int LITERAL__dsl_ran_landau = 336;
		public const int LITERAL__dsl_ran_levy = 337;
		public const int LITERAL__dsl_ran_levy_skew = 338;
		public const int LITERAL__dsl_ran_gamma = 339;
		public const int LITERAL__dsl_ran_flat = 340;
		public const int LITERAL__dsl_ran_lognormal = 341;
		public const int LITERAL__dsl_ran_chisq = 342;
		public const int LITERAL__dsl_ran_fdist = 343;
		public const int LITERAL__dsl_ran_tdist = 344;
		public const int LITERAL__dsl_ran_beta = 345;
		public const int LITERAL__dsl_ran_logistic = 346;
		public const int LITERAL__dsl_ran_pareto = 347;
		public const int LITERAL__dsl_ran_dir_2d = 348;
		public const int LITERAL__dsl_ran_dir_2d_trig_method = 349;
		public const int LITERAL__dsl_ran_dir_3d = 350;
		public const int LITERAL__dsl_ran_dir_nd = 351;
		public const int LITERAL__dsl_ran_weibull = 352;
		public const int LITERAL__dsl_ran_gumbel1 = 353;
		public const int LITERAL__dsl_ran_gumbel2 = 354;
		public const int LITERAL__dsl_ran_discrete_preproc = 355;
		public const int LITERAL__dsl_ran_discrete = 356;
		public const int LITERAL__dsl_ran_discrete_pdf = 357;
		public const int LITERAL__dsl_ran_discrete_free = 358;
		public const int LITERAL__dsl_ran_poisson = 359;
		public const int LITERAL__dsl_ran_bernoulli = 360;
		public const int LITERAL__dsl_ran_binomial = 361;
		public const int LITERAL__dsl_ran_negative_binomial = 362;
		public const int LITERAL__dsl_ran_pascal = 363;
		public const int LITERAL__dsl_ran_geometric = 364;
		public const int LITERAL__dsl_ran_hypergeometric = 365;
		public const int LITERAL__dsl_ran_logarithmic = 366;
		public const int LITERAL__dsl_ran_shuffle = 367;
		public const int LITERAL__dsl_ran_choose = 368;
		public const int LITERAL__dsl_ran_sample = 369;
		/// <summary>
		/// LITERAL__dsl_rng_alloc (370) and LITERAL__dsl_rng_free (371) sit inside the
		/// LITERAL__dsl_ran_ words. The rest of the rng group is at 491 to 505, so rng words cannot
		/// be found by one range test.
		/// </summary>
		public const int LITERAL__dsl_rng_alloc = 370;
		public const int LITERAL__dsl_rng_free = 371;
		public const int LITERAL__dsl_ran_binomial_knuth = 372;
		public const int LITERAL__dsl_ran_binomial_tpe = 373;
		public const int LITERAL__dsl_ran_dirichlet = 374;
		public const int LITERAL__dsl_ran_dirichlet_lnpdf = 375;
		public const int LITERAL__dsl_ran_dirichlet_pdf = 376;
		public const int LITERAL__dsl_ran_erlang = 377;
		public const int LITERAL__dsl_ran_erlang_pdf = 378;
		public const int LITERAL__dsl_ran_gamma_int = 379;
		public const int LITERAL__dsl_ran_gamma_knuth = 380;
		public const int LITERAL__dsl_ran_gamma_mt = 381;
		public const int LITERAL__dsl_ran_gaussian_ziggurat = 382;
		public const int LITERAL__dsl_ran_multinomial = 383;
		public const int LITERAL__dsl_ran_multinomial_lnpdf = 384;
		public const int LITERAL__dsl_ran_multinomial_pdf = 385;
		public const int LITERAL__dsl_ran_poisson_array = 386;
		/// <summary>
		/// The cdf words take 387 to 472 and mostly come in fours ordered P, Q, Pinv, Qinv.
		/// Stepping by 4 from 387 gives each family's P up to LITERAL__dsl_cdf_exponential_P at
		/// 415. The step then breaks: exppow has only P and Q (419–420), so 387 + 4×9 = 423 lands
		/// on LITERAL__dsl_cdf_tdist_Pinv, not tdist_P at 421.
		/// </summary>
		public const int LITERAL__dsl_cdf_ugaussian_P = 387;
		public const int LITERAL__dsl_cdf_ugaussian_Q = 388;
		public const int LITERAL__dsl_cdf_ugaussian_Pinv = 389;
		public const int LITERAL__dsl_cdf_ugaussian_Qinv = 390;
		public const int LITERAL__dsl_cdf_gaussian_P = 391;
		public const int LITERAL__dsl_cdf_gaussian_Q = 392;
		public const int LITERAL__dsl_cdf_gaussian_Pinv = 393;
		public const int LITERAL__dsl_cdf_gaussian_Qinv = 394;
		public const int LITERAL__dsl_cdf_gamma_P = 395;
		public const int LITERAL__dsl_cdf_gamma_Q = 396;
		public const int LITERAL__dsl_cdf_gamma_Pinv = 397;
		public const int LITERAL__dsl_cdf_gamma_Qinv = 398;
		public const int LITERAL__dsl_cdf_cauchy_P = 399;
		public const int LITERAL__dsl_cdf_cauchy_Q = 400;
		public const int LITERAL__dsl_cdf_cauchy_Pinv = 401;
		public const int LITERAL__dsl_cdf_cauchy_Qinv = 402;
		public const int LITERAL__dsl_cdf_laplace_P = 403;
		public const int LITERAL__dsl_cdf_laplace_Q = 404;
		public const int LITERAL__dsl_cdf_laplace_Pinv = 405;
		public const int LITERAL__dsl_cdf_laplace_Qinv = 406;
		public const int LITERAL__dsl_cdf_rayleigh_P = 407;
		public const int LITERAL__dsl_cdf_rayleigh_Q = 408;
		public const int LITERAL__dsl_cdf_rayleigh_Pinv = 409;
		public const int LITERAL__dsl_cdf_rayleigh_Qinv = 410;
		public const int LITERAL__dsl_cdf_chisq_P = 411;
		public const int LITERAL__dsl_cdf_chisq_Q = 412;
		public const int LITERAL__dsl_cdf_chisq_Pinv = 413;
		public const int LITERAL__dsl_cdf_chisq_Qinv = 414;
		public const int LITERAL__dsl_cdf_exponential_P = 415;
		public const int LITERAL__dsl_cdf_exponential_Q = 416;
		public const int LITERAL__dsl_cdf_exponential_Pinv = 417;
		public const int LITERAL__dsl_cdf_exponential_Qinv = 418;
		public const int LITERAL__dsl_cdf_exppow_P = 419;
		public const int LITERAL__dsl_cdf_exppow_Q = 420;
		public const int LITERAL__dsl_cdf_tdist_P = 421;
		public const int LITERAL__dsl_cdf_tdist_Q = 422;
		public const int LITERAL__dsl_cdf_tdist_Pinv = 423;
		public const int LITERAL__dsl_cdf_tdist_Qinv = 424;
		public const int LITERAL__dsl_cdf_fdist_P = 425;
		public const int LITERAL__dsl_cdf_fdist_Q = 426;
		public const int LITERAL__dsl_cdf_fdist_Pinv = 427;
		public const int LITERAL__dsl_cdf_fdist_Qinv = 428;
		public const int LITERAL__dsl_cdf_beta_P = 429;
		public const int LITERAL__dsl_cdf_beta_Q = 430;
		public const int LITERAL__dsl_cdf_beta_Pinv = 431;
		public const int LITERAL__dsl_cdf_beta_Qinv = 432;
		public const int LITERAL__dsl_cdf_flat_P = 433;
		public const int LITERAL__dsl_cdf_flat_Q = 434;
		public const int LITERAL__dsl_cdf_flat_Pinv = 435;
		public const int LITERAL__dsl_cdf_flat_Qinv = 436;
		public const int LITERAL__dsl_cdf_lognormal_P = 437;
		public const int LITERAL__dsl_cdf_lognormal_Q = 438;
		public const int LITERAL__dsl_cdf_lognormal_Pinv = 439;
		public const int LITERAL__dsl_cdf_lognormal_Qinv = 440;
		public const int LITERAL__dsl_cdf_gumbel1_P = 441;
		public const int LITERAL__dsl_cdf_gumbel1_Q = 442;
		public const int LITERAL__dsl_cdf_gumbel1_Pinv = 443;
		public const int LITERAL__dsl_cdf_gumbel1_Qinv = 444;
		public const int LITERAL__dsl_cdf_gumbel2_P = 445;
		public const int LITERAL__dsl_cdf_gumbel2_Q = 446;
		public const int LITERAL__dsl_cdf_gumbel2_Pinv = 447;
		public const int LITERAL__dsl_cdf_gumbel2_Qinv = 448;
		public const int LITERAL__dsl_cdf_weibull_P = 449;
		public const int LITERAL__dsl_cdf_weibull_Q = 450;
		public const int LITERAL__dsl_cdf_weibull_Pinv = 451;
		public const int LITERAL__dsl_cdf_weibull_Qinv = 452;
		public const int LITERAL__dsl_cdf_pareto_P = 453;
		public const int LITERAL__dsl_cdf_pareto_Q = 454;
		public const int LITERAL__dsl_cdf_pareto_Pinv = 455;
		public const int LITERAL__dsl_cdf_pareto_Qinv = 456;
		public const int LITERAL__dsl_cdf_logistic_P = 457;
		public const int LITERAL__dsl_cdf_logistic_Q = 458;
		public const int LITERAL__dsl_cdf_logistic_Pinv = 459;
		public const int LITERAL__dsl_cdf_logistic_Qinv = 460;
		/// <summary>
		/// From 461 the families again have only P and Q, in pairs up to 472. A four-step over this
		/// stretch would mix families.
		/// </summary>
		public const int LITERAL__dsl_cdf_binomial_P = 461;
		public const int LITERAL__dsl_cdf_binomial_Q = 462;
		public const int LITERAL__dsl_cdf_poisson_P = 463;
		public const int LITERAL__dsl_cdf_poisson_Q = 464;
		public const int LITERAL__dsl_cdf_geometric_P = 465;
		public const int LITERAL__dsl_cdf_geometric_Q = 466;
		public const int LITERAL__dsl_cdf_negative_binomial_P = 467;
		public const int LITERAL__dsl_cdf_negative_binomial_Q = 468;
		public const int LITERAL__dsl_cdf_pascal_P = 469;
		public const int LITERAL__dsl_cdf_pascal_Q = 470;
		public const int LITERAL__dsl_cdf_hypergeometric_P = 471;
		public const int LITERAL__dsl_cdf_hypergeometric_Q = 472;
		/// <summary>
		/// The fitting words take 473 to 482. The matrix and vector words that follow are not
		/// ordered by operation: matrix_alloc 483, vector_alloc 484, vector_free 485, matrix_free
		/// 486. Code must pick each word by name, not by its offset from 483.
		/// </summary>
		public const int LITERAL__dsl_multifit_linear_alloc = 473;
		public const int LITERAL__dsl_multifit_linear_free = 474;
		public const int LITERAL__dsl_fit_linear = 475;
		public const int LITERAL__dsl_fit_wlinear = 476;
		public const int LITERAL__dsl_fit_linear_est = 477;
		public const int LITERAL__dsl_fit_mul = 478;
		public const int LITERAL__dsl_fit_wmul = 479;
		public const int LITERAL__dsl_fit_mul_est = 480;
		public const int LITERAL__dsl_multifit_linear = 481;
		public const int LITERAL__dsl_multifit_wlinear = 482;
		public const int LITERAL__dsl_matrix_alloc = 483;
		public const int LITERAL__dsl_vector_alloc = 484;
		public const int LITERAL__dsl_vector_free = 485;
		public const int LITERAL__dsl_matrix_free = 486;
		public const int LITERAL__dsl_vector_get = 487;
		public const int LITERAL__dsl_matrix_get = 488;
		public const int LITERAL__dsl_vector_set = 489;
		public const int LITERAL__dsl_matrix_set = 490;
		public const int LITERAL__dsl_rng_set = 491;
		public const int LITERAL__dsl_rng_get = 492;
		public const int LITERAL__dsl_rng_uniform = 493;
		public const int LITERAL__dsl_rng_uniform_pos = 494;
		public const int LITERAL__dsl_rng_uniform_int = 495;
		public const int LITERAL__dsl_rng_name = 496;
		public const int LITERAL__dsl_rng_max = 497;
		public const int LITERAL__dsl_rng_min = 498;
		public const int LITERAL__dsl_rng_state = 499;
		public const int LITERAL__dsl_rng_size = 500;
		public const int LITERAL__dsl_rng_memcpy = 501;
		public const int LITERAL__dsl_rng_types_setup = 502;
		public const int LITERAL__dsl_rng_env_setup = 503;
		public const int LITERAL__dsl_rng_clone = 504;
		public const int LITERAL__dsl_rng_print_state = 505;
		/// <summary>
		/// The combination words take 506 to 522, LITERAL__dsl_FileOpen and LITERAL__dsl_FileClose
		/// take 523 and 524, and the permutation words follow at 525 to 545. The two file words
		/// thus split the combination and permutation runs.
		/// </summary>
		public const int LITERAL__dsl_combination_alloc = 506;
		public const int LITERAL__dsl_combination_calloc = 507;
		public const int LITERAL__dsl_combination_init_first = 508;
		public const int LITERAL__dsl_combination_init_last = 509;
		public const int LITERAL__dsl_combination_free = 510;
		public const int LITERAL__dsl_combination_memcpy = 511;
		public const int LITERAL__dsl_combination_get = 512;
		public const int LITERAL__dsl_combination_n = 513;
		public const int LITERAL__dsl_combination_k = 514;
		public const int LITERAL__dsl_combination_data = 515;
		public const int LITERAL__dsl_combination_valid = 516;
		public const int LITERAL__dsl_combination_next = 517;
		public const int LITERAL__dsl_combination_prev = 518;
		public const int LITERAL__dsl_combination_fwrite = 519;
		public const int LITERAL__dsl_combination_fread = 520;
		public const int LITERAL__dsl_combination_fprintf = 521;
		public const int LITERAL__dsl_combination_fscanf = 522;
		public const int LITERAL__dsl_FileOpen = 523;
		public const int LITERAL__dsl_FileClose = 524;
		public const int LITERAL__dsl_permutation_alloc = 525;
		public const int LITERAL__dsl_permutation_calloc = 526;
		public const int LITERAL__dsl_permutation_init = 527;
		public const int LITERAL__dsl_permutation_free = 528;
		public const int LITERAL__dsl_permutation_get = 529;
		public const int LITERAL__dsl_permutation_swap = 530;
		public const int LITERAL__dsl_permutation_size = 531;
		public const int LITERAL__dsl_permutation_data = 532;
		public const int LITERAL__dsl_permutation_valid = 533;
		public const int LITERAL__dsl_permutation_reverse = 534;
		public const int LITERAL__dsl_permutation_inverse = 535;
		public const int LITERAL__dsl_permutation_next = 536;
		/// <summary>
		/// The fft words run unbroken from 546 to 574. Radix-2 complex forms come first at 546 to
		/// 553, then the wavetable and workspace words, then the real and halfcomplex words.
		/// </summary>
		public const int LITERAL__dsl_permutation_prev = 537;
		public const int LITERAL__dsl_permute = 538;
		public const int LITERAL__dsl_permute_inverse = 539;
		public const int LITERAL__dsl_permute_vector = 540;
		public const int LITERAL__dsl_permute_vector_inverse = 541;
		public const int LITERAL__dsl_permutation_fwrite = 542;
		public const int LITERAL__dsl_permutation_fread = 543;
		public const int LITERAL__dsl_permutation_fprintf = 544;
		public const int LITERAL__dsl_permutation_fscanf = 545;
		public const int LITERAL__dsl_fft_complex_radix2_forward = 546;
		public const int LITERAL__dsl_fft_complex_radix2_transform = 547;
		public const int LITERAL__dsl_fft_complex_radix2_backward = 548;
		public const int LITERAL__dsl_fft_complex_radix2_inverse = 549;
		public const int LITERAL__dsl_fft_complex_radix2_dif_forward = 550;
		public const int LITERAL__dsl_fft_complex_radix2_dif_transform = 551;
		public const int LITERAL__dsl_fft_complex_radix2_dif_backward = 552;
		public const int LITERAL__dsl_fft_complex_radix2_dif_inverse = 553;
		public const int LITERAL__dsl_fft_complex_wavetable_alloc = 554;
		public const int LITERAL__dsl_fft_complex_wavetable_free = 555;
		public const int LITERAL__dsl_fft_complex_workspace_alloc = 556;
		public const int LITERAL__dsl_fft_complex_workspace_free = 557;
		public const int LITERAL__dsl_fft_complex_forward = 558;
		public const int LITERAL__dsl_fft_complex_transform = 559;
		public const int LITERAL__dsl_fft_complex_backward = 560;
		public const int LITERAL__dsl_fft_complex_inverse = 561;
		public const int LITERAL__dsl_fft_real_radix2_transform = 562;
		public const int LITERAL__dsl_fft_halfcomplex_radix2_inverse = 563;
		public const int LITERAL__dsl_fft_halfcomplex_radix2_backward = 564;
		public const int LITERAL__dsl_fft_real_wavetable_alloc = 565;
		/// <summary>
		/// From 575 to 590 each LU word is followed straight away by its complex twin, so the real
		/// forms take the odd numbers and the complex forms the even ones. For example,
		/// LITERAL__dsl_linalg_LU_det is 585 and LITERAL__dsl_linalg_complex_LU_det is 586.
		/// </summary>
		public const int LITERAL__dsl_fft_halfcomplex_wavetable_alloc = 566;
		public const int LITERAL__dsl_fft_real_wavetable_free = 567;
		public const int LITERAL__dsl_fft_halfcomplex_wavetable_free = 568;
		public const int LITERAL__dsl_fft_real_workspace_alloc = 569;
		public const int LITERAL__dsl_fft_real_workspace_free = 570;
		public const int LITERAL__dsl_fft_real_transform = 571;
		public const int LITERAL__dsl_fft_halfcomplex_transform = 572;
		public const int LITERAL__dsl_fft_real_unpack = 573;
		public const int LITERAL__dsl_fft_halfcomplex_unpack = 574;
		public const int LITERAL__dsl_linalg_LU_decomp = 575;
		public const int LITERAL__dsl_linalg_complex_LU_decomp = 576;
		public const int LITERAL__dsl_linalg_LU_solve = 577;
		public const int LITERAL__dsl_linalg_complex_LU_solve = 578;
		public const int LITERAL__dsl_linalg_LU_svx = 579;
		public const int LITERAL__dsl_linalg_complex_LU_svx = 580;
		public const int LITERAL__dsl_linalg_LU_refine = 581;
		public const int LITERAL__dsl_linalg_complex_LU_refine = 582;
		public const int LITERAL__dsl_linalg_LU_invert = 583;
		public const int LITERAL__dsl_linalg_complex_LU_invert = 584;
		public const int LITERAL__dsl_linalg_LU_det = 585;
		public const int LITERAL__dsl_linalg_complex_LU_det = 586;
		public const int LITERAL__dsl_linalg_LU_lndet = 587;
		public const int LITERAL__dsl_linalg_complex_LU_lndet = 588;
		public const int LITERAL__dsl_linalg_LU_sgndet = 589;
		public const int LITERAL__dsl_linalg_complex_LU_sgndet = 590;
		public const int LITERAL__dsl_linalg_QR_decomp = 591;
		public const int LITERAL__dsl_linalg_QR_solve = 592;
		public const int LITERAL__dsl_linalg_QR_lssolve = 593;
		public const int LITERAL__dsl_linalg_QR_QTvec = 594;
		/// <summary>
		/// The complex matrix and vector words (595–602) sit between LITERAL__dsl_linalg_QR_QTvec
		/// (594) and LITERAL__dsl_linalg_QR_Qvec (603), splitting the QR words into two runs.
		/// </summary>
		public const int LITERAL__dsl_matrix_complex_alloc = 595;
		public const int LITERAL__dsl_matrix_complex_set = 596;
		public const int LITERAL__dsl_matrix_complex_get = 597;
		public const int LITERAL__dsl_matrix_complex_free = 598;
		public const int LITERAL__dsl_vector_complex_alloc = 599;
		public const int LITERAL__dsl_vector_complex_set = 600;
		public const int LITERAL__dsl_vector_complex_get = 601;
		public const int LITERAL__dsl_vector_complex_free = 602;
		public const int LITERAL__dsl_linalg_QR_Qvec = 603;
		public const int LITERAL__dsl_linalg_QR_Rsvx = 604;
		public const int LITERAL__dsl_linalg_QR_unpack = 605;
		public const int LITERAL__dsl_linalg_QR_QRsolve = 606;
		public const int LITERAL__dsl_linalg_QR_update = 607;
		public const int LITERAL__dsl_linalg_R_solve = 608;
		public const int LITERAL__dsl_linalg_R_svx = 609;
		public const int LITERAL__dsl_linalg_QRPT_decomp = 610;
		public const int LITERAL__dsl_linalg_QRPT_decomp2 = 611;
		public const int LITERAL__dsl_linalg_QRPT_solve = 612;
		public const int LITERAL__dsl_linalg_QRPT_svx = 613;
		public const int LITERAL__dsl_linalg_QRPT_QRsolve = 614;
		public const int LITERAL__dsl_linalg_QRPT_update = 615;
		public const int LITERAL__dsl_linalg_QRPT_Rsolve = 616;
		public const int LITERAL__dsl_linalg_QRPT_Rsvx = 617;
		public const int LITERAL__dsl_linalg_SV_decomp = 618;
		public const int LITERAL__dsl_linalg_SV_decomp_mod = 619;
		public const int LITERAL__dsl_linalg_SV_decomp_jacobi = 620;
		public const int LITERAL__dsl_linalg_SV_solve = 621;
		public const int LITERAL__dsl_linalg_cholesky_decomp = 622;
		public const int LITERAL__dsl_linalg_cholesky_solve = 623;
		public const int LITERAL__dsl_linalg_cholesky_svx = 624;
		public const int LITERAL__dsl_linalg_symmtd_decomp = 625;
		public const int LITERAL__dsl_linalg_symmtd_unpack = 626;
		public const int LITERAL__dsl_linalg_symmtd_unpack_T = 627;
		public const int LITERAL__dsl_linalg_hermtd_decomp = 628;
		public const int LITERAL__dsl_linalg_hermtd_unpack = 629;
		public const int LITERAL__dsl_linalg_hermtd_unpack_T = 630;
		public const int LITERAL__dsl_linalg_bidiag_decomp = 631;
		public const int LITERAL__dsl_linalg_bidiag_unpack = 632;
		public const int LITERAL__dsl_linalg_bidiag_unpack2 = 633;
		public const int LITERAL__dsl_linalg_bidiag_unpack_B = 634;
		public const int LITERAL__dsl_linalg_HH_solve = 635;
		public const int LITERAL__dsl_linalg_HH_svx = 636;
		public const int LITERAL__dsl_linalg_solve_symm_tridiag = 637;
		public const int LITERAL__dsl_linalg_solve_symm_cyc_tridiag = 638;
		public const int LITERAL__dsl_stats_sd_m = 639;
		/// <summary>
		/// LITERAL__Int (640) and the words LITERAL__Meta through LITERAL__Delete (641–646) follow
		/// the last dsl word. They are ordinary keyword types like the rest.
		/// </summary>
		public const int LITERAL__Int = 640;
		public const int LITERAL__Meta = 641;
		public const int LITERAL__Input = 642;
		public const int LITERAL__Output = 643;
		public const int LITERAL__Insert = 644;
		public const int LITERAL__Modify = 645;
		public const int LITERAL__Delete = 646;
		/// <summary>
		/// There are six Event…Type words (647–652) and five Data…Type words (653–657). The two
		/// runs are contiguous, so each can be recognised with a range test.
		/// </summary>
		public const int LITERAL__EventYearType = 647;
		public const int LITERAL__EventMonthType = 648;
		public const int LITERAL__EventWeekType = 649;
		public const int LITERAL__EventDayType = 650;
		public const int LITERAL__EventMinuteType = 651;
		public const int LITERAL__EventOtherType = 652;
		public const int LITERAL__DataYearType = 653;
		public const int LITERAL__DataMonthType = 654;
		public const int LITERAL__DataWeekType = 655;
		public const int LITERAL__DataDayType = 656;
		public const int LITERAL__DataOtherType = 657;
		public const int LITERAL__Decimal = 658;
		public const int LITERAL__BigInteger = 659;
		public const int LITERAL__Double = 660;
		/// <summary>
		/// CHUNK (661) starts the capitalised names without the LITERAL_ prefix, which run to
		/// TABLE_SIZE (694). None of them has a keyword spelling in the literals table, so the
		/// keyword swap described earlier never produces them.
		/// </summary>
		public const int CHUNK = 661;
		public const int FUNC_CALL = 662;
		public const int VAR = 663;
		public const int FOR = 664;
		public const int GENERIC_FOR = 665;
		public const int LOCAL_FUNC = 666;
		public const int LOCAL_VAR = 667;
		public const int VARLIST = 668;
		public const int NAMELIST = 669;
		public const int EXPLIST = 670;
		public const int LEXP = 671;
		public const int CALL_APIFUNC = 672;
		public const int POSTFIXEXP = 673;
		public const int EXP_IN_PAREN = 674;
		public const int EXP_IN_BRACK = 675;
		public const int SUB_FUNC_CALL = 676;
		public const int TABLE_MEMBER = 677;
		public const int ARGS = 678;
		public const int FUNCBODY = 679;
		public const int PARLIST = 680;
		public const int TABLE_CONSTRUCTOR = 681;
		public const int TABLE_FIELD = 682;
		public const int API_ARG = 683;
		public const int PARAM_DEF = 684;
		public const int API_ASSIGN = 685;
		public const int FOREXP = 686;
		public const int DTS_FILTER = 687;
		public const int DTSITEM = 688;
		public const int PRICE_FILTER = 689;
		public const int C_FUNC = 690;
		public const int SIMPLE_EXP_LIST = 691;
		public const int SIMPLE_ARG = 692;
		/// <summary>
		/// COLON is numbered 693 here, far from the punctuation at the start of the table. Any rule
		/// that compares against it must use this exact value.
		/// </summary>
		public const int COLON = 693;
		public const int TABLE_SIZE = 694;
		/// <summary>
		/// WS (695) through EXPONENT (700) are the last and largest types. An array indexed by
		/// token type therefore needs at least 701 entries. In a token set stored as 64-bit words,
		/// type 700 falls in word 10 at bit 60, since 700 = 10 × 64 + 60.
		/// </summary>
		public const int WS = 695;
		public const int SL_ML_COMMENT = 696;
		public const int ESC = 697;
		public const int HEX_DIGIT = 698;
		public const int NUM_INT_CONCAT_VA = 699;
		/// <summary>
		/// EXPONENT holds the highest value, 700. A new type added after it would take 701 without
		/// shifting any earlier number.
		/// </summary>
		public const int EXPONENT = 700;
	}
}
