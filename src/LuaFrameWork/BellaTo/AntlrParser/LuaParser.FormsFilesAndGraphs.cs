/*
 * Parses calls to host built-in functions written as Keyword(arg, ...) and turns each call into a
 * small tree. The root of the tree is the keyword token, and its children are the argument
 * expression trees in source order. Every rule follows the same path: clear the shared returnAST
 * field, build a root node from the lookahead token, match the keyword and an opening parenthesis,
 * then call exp() for each argument and attach the subtree it leaves in returnAST, with a comma
 * matched between arguments. Each rule ends by matching the closing parenthesis and publishing the
 * root through returnAST. Each rule fixes its own argument count, from zero to eight, and too few
 * arguments fail in match.
 */
namespace BellaTo.AntlrParser {
	// Generate header specific to c#

	using antlr;
	using AST = antlr.collections.AST;

public partial class LuaParser : LLkParser
 {
	
	// Close parent form
	public void closeparentform() //throws RecognitionException, TokenStreamException
{		
		// returnAST is the field through which each rule hands its tree to its caller, and through
		// which exp() hands back each argument. It is cleared on entry and receives this rule's
		// root only at the very end, after the closing parenthesis has matched.
		returnAST = null;
		// currentAST is a local root-and-last-child cursor. Because it starts empty, makeASTRoot
		// below simply installs the keyword node as the root, with no earlier siblings to adopt.
		ASTPair currentAST = new ASTPair();
		AST closeparentform_AST = null;
		AST tmp84_AST = null;
		// LT(1) is still the keyword token at this point, so the node must be created before match
		// advances past it. Creating it afterwards would capture the opening parenthesis instead.
		tmp84_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp84_AST);
		// match consumes the expected token or throws a RecognitionException. Parentheses and
		// commas are matched but never added to the tree, so only the keyword and the argument
		// expressions survive.
		match(LITERAL_CloseParentForm);
		match(LPAREN);
		exp();
		// inputState.guessing is above zero while a syntactic predicate tries this input
		// speculatively, and the argument subtree is attached only on a real parse. The keyword
		// root is still created and made root in either case.
		if (0 == inputState.guessing)
		{
			// For CloseParentForm(x), the result is a CloseParentForm root with the single child
			// x.
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		// The pair's root is cast back to AST to give the finished call tree, which returnAST then
		// passes up to whichever rule called this one.
		closeparentform_AST = (AST)currentAST.root;
		returnAST = closeparentform_AST;
	}
	
	// 弹出消息对话框
	public void messageboxshow() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments separated by a comma. MessageBoxShow(a, b) yields a MessageBoxShow
		// root with children a then b. MessageBoxShow(a) fails at match(COMMA), because the next
		// token is the closing parenthesis.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST messageboxshow_AST = null;
		AST tmp85_AST = null;
		tmp85_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp85_AST);
		match(LITERAL_MessageBoxShow);
		match(LPAREN);
		// exp() overwrites returnAST with the first argument's subtree. That subtree has to be
		// attached here, before the second exp() call replaces it.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// addASTChild appends after the existing children, so the second argument lands to the
		// right of the first. Child position therefore always equals argument position.
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		messageboxshow_AST = (AST)currentAST.root;
		returnAST = messageboxshow_AST;
	}
	
	// 保存本地文件
	public void savelocalfile() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument, so the tree is a SaveLocalFile root with exactly one child on a real
		// parse.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST savelocalfile_AST = null;
		AST tmp86_AST = null;
		tmp86_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp86_AST);
		match(LITERAL_SaveLocalFile);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		savelocalfile_AST = (AST)currentAST.root;
		returnAST = savelocalfile_AST;
	}
	
	// 读取本地文件
	public void readlocalfile() //throws RecognitionException, TokenStreamException
{		
		// Takes no arguments: the opening parenthesis must be followed directly by the closing
		// one. The tree is the lone keyword node with no children. ReadLocalFile(x) fails at
		// match(RPAREN) when the first token of x arrives.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST readlocalfile_AST = null;
		AST tmp87_AST = null;
		tmp87_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp87_AST);
		match(LITERAL_ReadLocalFile);
		match(LPAREN);
		match(RPAREN);
		readlocalfile_AST = (AST)currentAST.root;
		returnAST = readlocalfile_AST;
	}
	
	// 打开文件对话框
	public void openlocalfiledialog() //throws RecognitionException, TokenStreamException
{		
		// Takes an empty argument list, as ReadLocalFile does. inputState.guessing is never
		// consulted here because no children are attached, so the lone keyword node is returned in
		// every mode.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST openlocalfiledialog_AST = null;
		AST tmp88_AST = null;
		tmp88_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp88_AST);
		match(LITERAL_OpenLocalFileDialog);
		match(LPAREN);
		match(RPAREN);
		openlocalfiledialog_AST = (AST)currentAST.root;
		returnAST = openlocalfiledialog_AST;
	}
	
	// 读取本地文本文件
	public void readlocaltextfile() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument, unlike ReadLocalFile, which accepts none. The two keywords are
		// distinct token types, so each has its own rule and its own argument count.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST readlocaltextfile_AST = null;
		AST tmp89_AST = null;
		tmp89_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp89_AST);
		match(LITERAL_ReadLocalTextFile);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		readlocaltextfile_AST = (AST)currentAST.root;
		returnAST = readlocaltextfile_AST;
	}
	
	// 根据证券代码获取分价表
	public void getpricetickbyissuecode() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument: GetPriceTickByIssueCode(a) gives the keyword root with child a.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getpricetickbyissuecode_AST = null;
		AST tmp90_AST = null;
		tmp90_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp90_AST);
		match(LITERAL_GetPriceTickByIssueCode);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getpricetickbyissuecode_AST = (AST)currentAST.root;
		returnAST = getpricetickbyissuecode_AST;
	}
	
	// 设置spin控件的值
	public void setspinbyissuemaster() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, whose subtrees become the first and second children of the
		// SetSpinByIssueMaster root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setspinbyissuemaster_AST = null;
		AST tmp91_AST = null;
		tmp91_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp91_AST);
		match(LITERAL_SetSpinByIssueMaster);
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
		setspinbyissuemaster_AST = (AST)currentAST.root;
		returnAST = setspinbyissuemaster_AST;
	}
	
	// 根据图形频率获取开始时间或结束时间
	public void getstartorenddatebyinterval() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments separated by two commas. GetStartOrEndDateByInterval(a, b, c)
		// matches keyword, opening parenthesis, a, comma, b, comma, c and closing parenthesis,
		// then returns the root over a, b, c.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getstartorenddatebyinterval_AST = null;
		AST tmp92_AST = null;
		tmp92_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp92_AST);
		match(LITERAL_GetStartOrEndDateByInterval);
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
		getstartorenddatebyinterval_AST = (AST)currentAST.root;
		returnAST = getstartorenddatebyinterval_AST;
	}
	
	// 交易指令占用成交量统计
	public void dealinevent() //throws RecognitionException, TokenStreamException
{		
		// Takes five arguments, so four commas are required between them. On a real parse the
		// DealInEvent root ends up with five children.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dealinevent_AST = null;
		AST tmp93_AST = null;
		tmp93_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp93_AST);
		match(LITERAL_DealInEvent);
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
		// This is the fifth and last argument. Once it is attached, the only token accepted next
		// is the closing parenthesis.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dealinevent_AST = (AST)currentAST.root;
		returnAST = dealinevent_AST;
	}
	
	// 删除表当前选中行
	public void removeselectedrows() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument: RemoveSelectedRows(a) gives a root with the single child a.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST removeselectedrows_AST = null;
		AST tmp94_AST = null;
		tmp94_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp94_AST);
		match(LITERAL_RemoveSelectedRows);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		removeselectedrows_AST = (AST)currentAST.root;
		returnAST = removeselectedrows_AST;
	}
	
	// 表插入一行
	public void insertrowtotable() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, which become two children in order under the InsertRowToTable root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST insertrowtotable_AST = null;
		AST tmp95_AST = null;
		tmp95_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp95_AST);
		match(LITERAL_InsertRowToTable);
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
		insertrowtotable_AST = (AST)currentAST.root;
		returnAST = insertrowtotable_AST;
	}
	
	// 判断证券代码是否存在
	public void judgeexistsissuecode() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument: JudgeExistsIssueCode(a) gives the keyword root over a.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST judgeexistsissuecode_AST = null;
		AST tmp96_AST = null;
		tmp96_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp96_AST);
		match(LITERAL_JudgeExistsIssueCode);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		judgeexistsissuecode_AST = (AST)currentAST.root;
		returnAST = judgeexistsissuecode_AST;
	}
	
	// 过滤字符串
	public void filterstring() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments. FilterString(a, b, c) produces children a, b, c in that order,
		// since each addASTChild appends at the end.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST filterstring_AST = null;
		AST tmp97_AST = null;
		tmp97_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp97_AST);
		match(LITERAL_FilterString);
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
		filterstring_AST = (AST)currentAST.root;
		returnAST = filterstring_AST;
	}
	
	// 刷新图形x,y轴最大、最小值
	public void refreshgraph() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, which become the two children of the RefreshGraph root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST refreshgraph_AST = null;
		AST tmp98_AST = null;
		tmp98_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp98_AST);
		match(LITERAL_RefreshGraph);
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
		refreshgraph_AST = (AST)currentAST.root;
		returnAST = refreshgraph_AST;
	}
	
	// 刷新表视图
	public void refreshtable() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, with the same shape as RefreshGraph but keyed on its own token
		// type.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST refreshtable_AST = null;
		AST tmp99_AST = null;
		tmp99_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp99_AST);
		match(LITERAL_RefreshTable);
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
		refreshtable_AST = (AST)currentAST.root;
		returnAST = refreshtable_AST;
	}
	
	// 注册timer
	public void registertimer() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments. RegisterTimer(a) fails at match(COMMA), because the closing
		// parenthesis arrives where the comma is required.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST registertimer_AST = null;
		AST tmp100_AST = null;
		tmp100_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp100_AST);
		match(LITERAL_RegisterTimer);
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
		registertimer_AST = (AST)currentAST.root;
		returnAST = registertimer_AST;
	}
	
	// 获取表的行数
	public void gettablerowscount() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument, so the tree is a GetTableRowsCount root with a single child.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST gettablerowscount_AST = null;
		AST tmp101_AST = null;
		tmp101_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp101_AST);
		match(LITERAL_GetTableRowsCount);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		gettablerowscount_AST = (AST)currentAST.root;
		returnAST = gettablerowscount_AST;
	}
	
	// 从表指定行指定列获取值
	public void getvaluefromtablebyrowindex() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments: GetValueFromTableByRowIndex(a, b, c) yields the root over a, b,
		// c.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getvaluefromtablebyrowindex_AST = null;
		AST tmp102_AST = null;
		tmp102_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp102_AST);
		match(LITERAL_GetValueFromTableByRowIndex);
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
		getvaluefromtablebyrowindex_AST = (AST)currentAST.root;
		returnAST = getvaluefromtablebyrowindex_AST;
	}
	
	// 获取当前时间
	public void getdatetime() //throws RecognitionException, TokenStreamException
{		
		// Takes no arguments. The tree is the lone GetDateTime node, and anything between the
		// parentheses fails at match(RPAREN).
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getdatetime_AST = null;
		AST tmp103_AST = null;
		tmp103_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp103_AST);
		match(LITERAL_GetDateTime);
		match(LPAREN);
		match(RPAREN);
		getdatetime_AST = (AST)currentAST.root;
		returnAST = getdatetime_AST;
	}
	
	/// <summary>
	/// Takes seven arguments, separated by six commas. On a real parse the RegistOutEvent root gets
	/// seven children in argument order, so any reader of the tree finds argument i at child
	/// position i.
	/// </summary>
	public void registoutevent() //throws RecognitionException, TokenStreamException
{		
		// As in every rule here, returnAST is cleared first and set to this rule's root only after
		// all seven arguments and the closing parenthesis have matched.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST registoutevent_AST = null;
		AST tmp104_AST = null;
		tmp104_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp104_AST);
		match(LITERAL_RegistOutEvent);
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
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		// This is the seventh and final argument. After it is attached, only a closing parenthesis
		// may follow.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		registoutevent_AST = (AST)currentAST.root;
		returnAST = registoutevent_AST;
	}
	
	/// <summary>
	/// Takes two arguments: RefreshOutEventByRequestID(a, b) yields the keyword root with children
	/// a then b.
	/// </summary>
	public void refreshouteventbyrequestid() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST refreshouteventbyrequestid_AST = null;
		AST tmp105_AST = null;
		tmp105_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp105_AST);
		match(LITERAL_RefreshOutEventByRequestID);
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
		refreshouteventbyrequestid_AST = (AST)currentAST.root;
		returnAST = refreshouteventbyrequestid_AST;
	}
	
	// 设置图形指定坐标线的值
	public void setvalueofgraph() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, which become the two children of the SetValueOfGraph root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setvalueofgraph_AST = null;
		AST tmp106_AST = null;
		tmp106_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp106_AST);
		match(LITERAL_SetValueOfGraph);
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
		setvalueofgraph_AST = (AST)currentAST.root;
		returnAST = setvalueofgraph_AST;
	}
	
	// 向StatisticsTable写值
	public void setvaluetostatisticstable() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments. The matching getter, GetValueFromStatisticsTable, takes two, so
		// each rule checks only its own argument count.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setvaluetostatisticstable_AST = null;
		AST tmp107_AST = null;
		tmp107_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp107_AST);
		match(LITERAL_SetValueToStatisticsTable);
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
		setvaluetostatisticstable_AST = (AST)currentAST.root;
		returnAST = setvaluetostatisticstable_AST;
	}
	
	// 从StatisticsTable取值
	public void getvaluefromstatisticstable() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments: GetValueFromStatisticsTable(a, b) gives the keyword root over a and
		// b.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getvaluefromstatisticstable_AST = null;
		AST tmp108_AST = null;
		tmp108_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp108_AST);
		match(LITERAL_GetValueFromStatisticsTable);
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
		getvaluefromstatisticstable_AST = (AST)currentAST.root;
		returnAST = getvaluefromstatisticstable_AST;
	}
	
	// 获取图形指定坐标线的值
	public void getvalueofgraph() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments, one more than SetValueOfGraph. The trees differ in both root
		// token type and child count.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getvalueofgraph_AST = null;
		AST tmp109_AST = null;
		tmp109_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp109_AST);
		match(LITERAL_GetValueOfGraph);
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
		getvalueofgraph_AST = (AST)currentAST.root;
		returnAST = getvalueofgraph_AST;
	}
	
	// 获取图形的记录数
	public void getrecordofgraph() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument, so the tree is a GetRecordOfGraph root with a single child.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getrecordofgraph_AST = null;
		AST tmp110_AST = null;
		tmp110_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp110_AST);
		match(LITERAL_GetRecordOfGraph);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getrecordofgraph_AST = (AST)currentAST.root;
		returnAST = getrecordofgraph_AST;
	}
	
	// 获取图形指定坐标线的原始值
	public void getsourcevalueofgraph() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments, with the same shape as GetValueOfGraph but rooted on its own
		// distinct token type.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getsourcevalueofgraph_AST = null;
		AST tmp111_AST = null;
		tmp111_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp111_AST);
		match(LITERAL_GetSourceValueOfGraph);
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
		getsourcevalueofgraph_AST = (AST)currentAST.root;
		returnAST = getsourcevalueofgraph_AST;
	}
	
	// 根据价格设置spin控件的值
	public void setspinbypricetick() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments, which become the two children of the SetSpinByPriceTick root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setspinbypricetick_AST = null;
		AST tmp112_AST = null;
		tmp112_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp112_AST);
		match(LITERAL_SetSpinByPriceTick);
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
		setspinbypricetick_AST = (AST)currentAST.root;
		returnAST = setspinbypricetick_AST;
	}
	
	// 添加对比K线数据
	public void addcontrastcandle() //throws RecognitionException, TokenStreamException
{		
		// Takes two arguments: AddContrastCandle(a, b) yields the keyword root over a and b.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST addcontrastcandle_AST = null;
		AST tmp113_AST = null;
		tmp113_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp113_AST);
		match(LITERAL_AddContrastCandle);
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
		addcontrastcandle_AST = (AST)currentAST.root;
		returnAST = addcontrastcandle_AST;
	}
	
	// 添加K线整条数据
	public void addcandle() //throws RecognitionException, TokenStreamException
{		
		// Takes eight arguments, the longest list among these rules. AddCandle(a, b, c, d, e, f,
		// g, h) produces a root with eight children, a through h, in order. Supplying seven fails
		// at the final match(COMMA).
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST addcandle_AST = null;
		AST tmp114_AST = null;
		tmp114_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp114_AST);
		match(LITERAL_AddCandle);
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
		// This is the eighth and last argument. Once it is attached, the rule expects only the
		// closing parenthesis.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		addcandle_AST = (AST)currentAST.root;
		returnAST = addcandle_AST;
	}
	
	// 取消请求
	public void unrequestevent() //throws RecognitionException, TokenStreamException
{		
		// Takes five arguments, so the UnrequestEvent root receives five children on a real parse.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST unrequestevent_AST = null;
		AST tmp115_AST = null;
		tmp115_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp115_AST);
		match(LITERAL_UnrequestEvent);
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
		unrequestevent_AST = (AST)currentAST.root;
		returnAST = unrequestevent_AST;
	}
	
	// 获取当前工作区ID
	public void getcurrentwsid() //throws RecognitionException, TokenStreamException
{		
		// Takes no arguments, so the tree is the lone GetCurrentWSID node with no children.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getcurrentwsid_AST = null;
		AST tmp116_AST = null;
		tmp116_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp116_AST);
		match(LITERAL_GetCurrentWSID);
		match(LPAREN);
		match(RPAREN);
		getcurrentwsid_AST = (AST)currentAST.root;
		returnAST = getcurrentwsid_AST;
	}
	
	// 枚举工作区ID
	public void enumwsid() //throws RecognitionException, TokenStreamException
{		
		// Takes one argument: EnumWSID(a) gives the keyword root with child a.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST enumwsid_AST = null;
		AST tmp117_AST = null;
		tmp117_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp117_AST);
		match(LITERAL_EnumWSID);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		enumwsid_AST = (AST)currentAST.root;
		returnAST = enumwsid_AST;
	}
	
	// 设置指定工作区实例内的属性
	public void setpropertybywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes four arguments, and it is the only four-argument rule here. SetPropertyByWSID(a,
		// b, c, d) yields children a, b, c, d.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setpropertybywsid_AST = null;
		AST tmp118_AST = null;
		tmp118_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp118_AST);
		match(LITERAL_SetPropertyByWSID);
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
		setpropertybywsid_AST = (AST)currentAST.root;
		returnAST = setpropertybywsid_AST;
	}
	
	// 获取指定工作区实例内的属性
	public void getpropertybywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments, one fewer than SetPropertyByWSID. The getter's tree has three
		// children.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getpropertybywsid_AST = null;
		AST tmp119_AST = null;
		tmp119_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp119_AST);
		match(LITERAL_GetPropertyByWSID);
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
		getpropertybywsid_AST = (AST)currentAST.root;
		returnAST = getpropertybywsid_AST;
	}
	
	// 前端：让可切换tabpage显示指定名字的页
	public void showtabpagebynamebywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments, which become three children of the ShowTabPageByNameByWSID root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST showtabpagebynamebywsid_AST = null;
		AST tmp120_AST = null;
		tmp120_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp120_AST);
		match(LITERAL_ShowTabPageByNameByWSID);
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
		showtabpagebynamebywsid_AST = (AST)currentAST.root;
		returnAST = showtabpagebynamebywsid_AST;
	}
	
	// 前端：让可切换tabpage显示指定索引（序号）的页
	public void showtabpagebyindexbywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes three arguments, with the same shape as the by-name rule. The two differ only in
		// the keyword token that becomes the root.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST showtabpagebyindexbywsid_AST = null;
		AST tmp121_AST = null;
		tmp121_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp121_AST);
		match(LITERAL_ShowTabPageByIndexByWSID);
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
		showtabpagebyindexbywsid_AST = (AST)currentAST.root;
		returnAST = showtabpagebyindexbywsid_AST;
	}
	
	// 提交指定CS工作区的表格全部内容
	public void setdatasourcefromtablebywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes six arguments, and it is the only six-argument rule here. Five commas are
		// required, and the root gets six children in order.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setdatasourcefromtablebywsid_AST = null;
		AST tmp122_AST = null;
		tmp122_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp122_AST);
		match(LITERAL_SetDataSourceFromTableByWSID);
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
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		setdatasourcefromtablebywsid_AST = (AST)currentAST.root;
		returnAST = setdatasourcefromtablebywsid_AST;
	}
	
	// 前端：表格增加新行
	public void adddatasourcerowbywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes five arguments: AddDataSourceRowByWSID(a, b, c, d, e) yields the root over a
		// through e.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST adddatasourcerowbywsid_AST = null;
		AST tmp123_AST = null;
		tmp123_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp123_AST);
		match(LITERAL_AddDataSourceRowByWSID);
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
		adddatasourcerowbywsid_AST = (AST)currentAST.root;
		returnAST = adddatasourcerowbywsid_AST;
	}
	
	// 前端：删除表格的指定行
	public void removedatasourcerowbywsid() //throws RecognitionException, TokenStreamException
{		
		// Takes five arguments, the same shape as AddDataSourceRowByWSID. A fifth comma-separated
		// argument would be met where match(RPAREN) expects the closing parenthesis.
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST removedatasourcerowbywsid_AST = null;
		AST tmp124_AST = null;
		tmp124_AST = (AST)astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp124_AST);
		match(LITERAL_RemoveDataSourceRowByWSID);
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
		// The closing parenthesis is matched last, so the root is published through returnAST only
		// after the whole call has been recognised.
		match(RPAREN);
		removedatasourcerowbywsid_AST = (AST)currentAST.root;
		returnAST = removedatasourcerowbywsid_AST;
	}
}
}
