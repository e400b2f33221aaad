/*
 * Parses Lua source with an ANTLR lexer and parser, walks the top level of the resulting syntax
 * tree, and records results per file in a StructSet keyed by the file's short name. A StructSet
 * holds global data definitions and function definitions with their parameter names, plus the
 * functions each one calls and the event objects it creates. One shared instance is used, and
 * SubParseLua, meant to run on a worker thread, is the entry point that reports success or a
 * classified parse error through ParseCompleted. The reference searches then scan the recorded
 * sets of every handler kind. Because ClearParseResult empties StructSetDic before each parse,
 * only the most recently parsed file's results remain.
 */
using System;
using System.Collections.Generic;
using LuaMaker.AntlrParser;
using System.IO;
using System.Text;
using antlr;
using antlr.collections;
using log4net;
using StrategyStudio.LuaMaker.LMDataObjects;

namespace LuaMaker.LMDataObjects
{
    // lua解析器
    public class LuaAnalysis
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created eagerly when the type loads and never reset in this class, so GetInstance
        /// returns this object; the protected constructor routes other code through GetInstance.
        /// </summary>
        private static LuaAnalysis m_Instance = new LuaAnalysis();

        // 语法树节点类型
        private const int GlobalDataBlockType = 5;
        /// <summary>
        /// These are compared against AST node Type values, so they must match the node types the
        /// parser produces; a mismatch makes processContext and its helpers skip or misread nodes
        /// without any error.
        /// </summary>
        private const int FunctionBlockType = 18;
        private const int GlobalType = 86;
        private const int GlobalDataIdBlockType = 91;
        private const int GlobalDataDefineType = 93;
        private const int GlobalDataType = 94;
        private const int ExprEvalType = 96;
        private const int FuncBodyType = 103;
        private const int ParamListType = 104;
        private const int ApiDeclareBlockType = 109;
       
        /// <summary>
        /// Payload for ParseCompleted. On success IsError is false and the three error strings are
        /// empty. ArgData carries the short file name only when the tree walk completed, and stays
        /// null when an exception escaped it.
        /// </summary>
        public class LuaAnalysisEventArgs : EventArgs
        {
            private bool m_isError;
            private object m_ArgData;
            private string errmsg;
            private string errsign;
            private string errline;
            public bool IsError
            {
                get { return m_isError; }
                set { m_isError = value; }
            }

            public object ArgData
            {
                get { return m_ArgData; }
                set { m_ArgData = value; }
            }

            public string Errmsg
            {
                get {
                    return errmsg;
                }
                set
                {
                    errmsg = value;
                }
            }

            public string ErrSign
            {
                get
                {
                    return errsign;
                }
                set
                {
                    errsign = value;
                }
            }

            /// <summary>
            /// For a MismatchedTokenException this holds the token's ToString() text rather than a
            /// bare number; for a MismatchedCharException it holds the line number; otherwise it is
            /// empty.
            /// </summary>
            public string ErrLine
            {
                get
                {
                    return errline;
                }
                set
                {
                    errline = value;
                }
            }
        }
        
        /// <summary>
        /// A plain delegate field, invoked synchronously with a null sender on whichever thread ran
        /// SubParseLua, so handlers that touch UI controls must marshal to the UI thread
        /// themselves.
        /// </summary>
        public EventHandler ParseCompleted;      //解析完成后触发，使用者需注册

        // 返回AST树
        public AST AstTree
        {
            // Root of the most recent parse; it can be null when the parser built no tree.
            get { return m_astTree; }
        }

        public List<GlobalDataDef> CopyDefineGlobalDatas
        {
            get { return _copyDefineGlobalDatas; }
        }

        /// <summary>
        /// FindAllCallFuncs leaves any name in this set out of every function's recorded calls; it
        /// is read during the tree walk, so changes affect only later parses.
        /// </summary>
        public Dictionary<string, byte> FuncNameAsKeyDic
        {
            get
            {
                return m_funcNameAsKeyDic;
            }
            set
            {
                m_funcNameAsKeyDic = value;
            }
        }

        public Dictionary<string, FunctionDef> FunctionDefDic
        {
            get
            {
                return m_functionDefDic;
            }
            set
            {
                m_functionDefDic = value;
            }
        }
        /// <summary>
        /// Per-file results keyed by short file name; each parse rebuilds it through
        /// ClearParseResult, so afterwards it holds only that file's entry.
        /// </summary>
        public Dictionary<string, StructSet> StructSetDic
        {
            get
            {
                return m_StructSetDic;
            }
            set
            {
                m_StructSetDic = value;
            }
        }

        /// <summary>
        /// Every caller shares this instance's dictionaries, so two concurrent SubParseLua calls
        /// write into the same StructSetDic.
        /// </summary>
        public static LuaAnalysis GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new LuaAnalysis();
            }
            return LuaAnalysis.m_Instance;
        }
        //构造函数
        protected LuaAnalysis()
        {
        }

        //成员

        //AST树
        private AST m_astTree;                

        // 全局变量
        private List<GlobalDataDef> _copyDefineGlobalDatas = new List<GlobalDataDef>();

        // funcNameAsKeyDic需要加上这些funcname忽略处理
        private Dictionary<string, byte> m_funcNameAsKeyDic = new Dictionary<string, byte>();

        // 函数定义的字典（函数名为键值）
        private Dictionary<string, FunctionDef> m_functionDefDic = new Dictionary<string, FunctionDef>();

        // 一个结构对应一个系统函数集合
        private Dictionary<string, StructSet> m_StructSetDic = new Dictionary<string, StructSet>();

        // 上一次解析的时间
        private DateTime m_lastParseTime = new DateTime(2000, 1, 1);
        private string[] m_splitString = new string[] { "\"" };
        
        /// <summary>
        /// 清除lua文件指定的解析结果
        /// </summary>
        /// <param name="luaShortFile"></param>
        public void ClearParseResult(string luaShortFile)
        {
            // A null or empty name returns without touching the existing results.
            if(string.IsNullOrEmpty(luaShortFile))
            {
                return;
            }
            // Clear runs before re-adding, so results of every previously parsed file are dropped,
            // not only this one's; the fresh StructSet then receives everything the tree walk
            // records.
            m_StructSetDic.Clear();
            m_StructSetDic[luaShortFile] = new StructSet();
            m_StructSetDic[luaShortFile].LuaShortFileName = luaShortFile;
        }

        // 开线程调用
        public void SubParseLua(object obj)
        {            
            // Expects a LuaFileAndCode. Any other argument, or null, throws here before the try,
            // so the exception reaches the thread start and ParseCompleted is not raised.
            string strLua = ((LuaFileAndCode) obj).LuaCode;
            string luaShortFileName = ((LuaFileAndCode)obj).LuaShortFileName;
            // Err信息
            bool isErr = false;
            string strErrmsg = string.Empty;
            string strErrLine = string.Empty;
            string strErrSign = string.Empty;
            // Clearing first means a failure later in the parse still leaves an empty StructSet
            // for this file instead of stale data.
            ClearParseResult(luaShortFileName);
            try
            {                
                // The lexer reads a byte stream, so the source text is encoded with
                // Encoding.Default and wrapped in a MemoryStream.
                byte[] SKbyte = Encoding.Default.GetBytes(strLua);
                Stream s = BytesToStream(SKbyte);

                LuaLexer lexer = new LuaLexer(s);
                // Stepp 01：解析lua代码库，看是否一行代码是否正确
                TokenStreamBasicFilter filter = new TokenStreamBasicFilter(lexer);
                LuaParser prsr = new LuaParser(filter);
                // Syntax errors are caught here instead of aborting the parse, so whatever tree
                // was built is still walked, and the error details travel in the ParseCompleted
                // arguments.
                try
                {
                    // Stepp 02：以 gstart() 即lua程序开始符为入口调用Lua的LL(1)堆栈分析
                    // 它会判断边从前往后写成的代码是否存在错误，并如果存在错误时会返回其大约的行数。
                    prsr.gstart();
                }
                catch(Exception ex)
                {
                    isErr = true;
                    // 缺少关键词错误
                    if (ex is MismatchedTokenException)
                    {
                        // A missing token is reported with the offending token's text form as
                        // ErrLine, not a plain line number.
                        MismatchedTokenException e = (MismatchedTokenException)ex;
                        strErrSign = "Lua解析出错，缺少保留字";
                        strErrLine = e.token.ToString();
                        strErrmsg = ex.Message;
                    }
                    //缺少字符错误
                    else if (ex is MismatchedCharException)
                    {
                        // Character mismatches come from the lexer and carry a line number, which
                        // becomes ErrLine.
                        MismatchedCharException e = (MismatchedCharException)ex;
                        strErrSign = "Lua解析出错，缺少字符";
                        strErrLine = e.line.ToString();
                        strErrmsg = ex.Message;
                    }
                    else
                    {
                        // 其余异常
                        strErrmsg = ex.Message;
                        strErrLine = "";
                        strErrSign = "Lua解析异常";
                    }
                    log.Error(ex);
                }
                // Stepp 03：取得AST树并遍历
                m_astTree = prsr.getAST();
                TraverseASTTree(luaShortFileName, m_astTree);

                s.Close();
                // Any completed walk sets the timestamp, so IsLuaParsed becomes true even when a
                // syntax error was reported. The copy made next is a new list holding the same
                // GlobalDataDef objects, so later additions to DefineGlobalDatas do not change it.
                m_lastParseTime = DateTime.Now;

                // 复制全局变量列表
                m_StructSetDic[luaShortFileName].CopyDefineGlobalDatas =
                    new List<GlobalDataDef>(m_StructSetDic[luaShortFileName].DefineGlobalDatas);

                // Stepp 04：解析完成后调用回调函数输出结果
                if (ParseCompleted != null)
                {
                    // ArgData carries the short file name so a handler can look up StructSetDic;
                    // IsError is true for any syntax error even though the tree was still walked.
                    LuaAnalysisEventArgs luaEntity = new LuaAnalysisEventArgs();
                    luaEntity.IsError = isErr;
                    luaEntity.ArgData = luaShortFileName;
                    luaEntity.Errmsg = strErrmsg;
                    luaEntity.ErrLine = strErrLine;
                    luaEntity.ErrSign = strErrSign;
                    ParseCompleted(null, luaEntity);
                }
            }
            catch (Exception ex)
            {
                // Reached by exceptions outside gstart, such as those from the tree walk or the
                // StructSetDic lookups; ArgData stays null, so the handler is not told which file
                // failed.
                log.Error(ex);
                // 解析完成后调用回调函数输出结果
                if (ParseCompleted != null)
                {
                    LuaAnalysisEventArgs luaEntity = new LuaAnalysisEventArgs();
                    luaEntity.IsError = true;
                    luaEntity.Errmsg = ex.Message;
                    luaEntity.ErrLine = "";
                    luaEntity.ErrSign = "Lua解析异常";
                    ParseCompleted(null, luaEntity);
                }
            }
        }

        /// <summary>
        /// 二进制转码
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public Stream BytesToStream(byte[] bytes)
        {
            // The MemoryStream wraps the given array directly and cannot grow.
            Stream ret = new MemoryStream(bytes);
            return ret;
        }

        
        // 遍历AST树，逐个处理顶层节点
        private void TraverseASTTree(string luaShortFile,AST AstNode)
        {
            // A rule that fails before it builds anything leaves no tree; the error is still reported
            AST firstChildAST = AstNode == null ? null : AstNode.getFirstChild();
            // Only the root's direct children are visited here; deeper structure is handled by
            // processContext and the recursive finders.
            while (firstChildAST != null)
            {
                processContext(luaShortFile,firstChildAST);
                firstChildAST = firstChildAST.getNextSibling();
            }
        }

        /// <summary>
        /// Dispatches on node type: global data blocks, function blocks and api_declare blocks are
        /// recorded into the file's StructSet, and any other top-level node is ignored.
        /// ClearParseResult must already have created the entry for luaShortFile, or each lookup
        /// throws KeyNotFoundException.
        /// </summary>
        private void processContext(string luaShortFile,AST ast)
        {
            int nType = ast.Type;

            switch (nType)
            {
                // 全局变量块
                case GlobalDataBlockType:
                    // The children fill in the ID and value through processGlobalDataBlock; a
                    // block without a recognised ID child leaves _globalDataID null and is dropped
                    // below.
                    GlobalDataDef globalDataDef = new GlobalDataDef();
                    AST astNode = ast.getFirstChild();
                    while (astNode != null)
                    {
                        processGlobalDataBlock(astNode, globalDataDef);
                        astNode = astNode.getNextSibling();
                    }

                    // 检查一下是否已经添加过了
                    // 只有一个全局变量ID满足时，判断相等
                    bool isAdd = false;
                    // Duplicates are detected by ID alone, and the first definition wins. Example:
                    // two blocks with ID a and values 1 and 2 leave only the entry whose value is
                    // 1.
                    foreach (GlobalDataDef g in m_StructSetDic[luaShortFile].DefineGlobalDatas)
                    {
                        if (globalDataDef._globalDataID != null &&
                            globalDataDef._globalDataID == g._globalDataID)
                        {
                            isAdd = true;
                            break;
                        }
                    }
                    if (!isAdd)
                    {
                        if (globalDataDef._globalDataID != null)
                            m_StructSetDic[luaShortFile].DefineGlobalDatas.Add(globalDataDef);    
                    }
                    break;

                // 函数定义块
                case FunctionBlockType:
                    // 函数块
                    FunctionDef FunDef = new FunctionDef();
                    // 查找模块的第一个节点
                    AST firstAST = ast.getFirstChild();
                    // 第一个节点之后的节点
                    AST icNode = firstAST.getNextSibling();
                    string strFuncName;
                    // The name is the first child's text joined, without separators, to the texts
                    // of the following siblings up to the funcbody node. Example: children x, y,
                    // z, funcbody give "xyz". The loop bound of child count minus two caps how
                    // many siblings are joined; if it stops the loop before funcbody, icNode is
                    // some other node and processFunctionBlock records no parameters.
                    string objName = firstAST.getText();
                    strFuncName = objName;
                    int nCount = 0;
                    //拼接函数名，直到遇到函数体
                    for (nCount = 0; nCount < ast.getNumberOfChildren() - 2; nCount++)
                    {
                        //当tag表示 funcbody时 退出循环
                        if ("funcbody" == icNode.getText()) break;
                        strFuncName += icNode.getText();
                        icNode = icNode.getNextSibling();
                    }

                    // 给函数名赋值
                    FunDef._funName = strFuncName;

                    processFunctionBlock(icNode, FunDef);
                    // 将函数名添加到stuct中包含的functions
                    m_StructSetDic[luaShortFile].Functions.Add(FunDef);
                    // Functions keeps every definition in order, while FunctionDefDic keeps only
                    // the last one per name, so a redefined function appears twice in Functions
                    // but once in the dictionary.
                    m_StructSetDic[luaShortFile].FunctionDefDic[FunDef._funName] = FunDef;
                    // 找出该函数中调用其他函数的名称
                    FindAllCallFuncs(ast, FunDef.CallFuncNames);
                    // Both finders search the whole function node recursively, so calls and event
                    // objects inside nested function expressions are attributed to this function
                    // too.
                    FindAllDefinedEventObject(ast, FunDef.DefineEventObjectDic);
                    break;
                // Only nodes whose text is api_declare are handled. The ID is the second
                // grandchild, or the third when the first grandchild's text is "local" in any case
                // ("LOCAL" also matches). Unlike global data blocks, no duplicate check is made,
                // so a repeated ID is added again.
                case ApiDeclareBlockType:
                    // 函数声明语句
                    if (ast.getText() == "api_declare")
                    {
                        GlobalDataDef globalData = new GlobalDataDef();
                        AST IDASTNode = null;
                        // 说明ura里的声明是local a=1这种格式的
                        if (ast.getFirstChild().getFirstChild().getText().ToLower() == "local".ToLower())
                        {
                            IDASTNode = ast.getFirstChild().getFirstChild().getNextSibling().getNextSibling();
                        }
                        else
                        {
                            IDASTNode = ast.getFirstChild().getFirstChild().getNextSibling();
                        }
                        globalData._globalDataID = IDASTNode.getText();
                        // With a GlobalDataType sibling, the value is the first child of its
                        // expression node; if that sibling's first child is not an ExprEvalType
                        // node, _globalDataValue stays null. Otherwise the value is the text of
                        // the node right after the ID.
                        if (IDASTNode.getNextSibling().Type == GlobalDataType)
                        {
                            IDASTNode = IDASTNode.getNextSibling().getFirstChild();
                            if (IDASTNode.Type == ExprEvalType)
                            {
                                IDASTNode = IDASTNode.getFirstChild();
                                globalData._globalDataValue = IDASTNode.getText();
                            }
                        }
                        else
                        {
                            globalData._globalDataValue = IDASTNode.getNextSibling().getText();
                        }
                        if (globalData._globalDataID != null)
                        {
                            m_StructSetDic[luaShortFile].DefineGlobalDatas.Add(globalData);
                        }
                    }
                    break;
            }

        }
        // 全局变量
        private void processGlobalDataBlock(AST ast, GlobalDataDef globalDataDef)
        {
            // Handles one child of a global data block. An ID block sets _globalDataID only when
            // its first child is a GlobalType node, taking that node's first child text. A define
            // block sets _globalDataValue from the first child of the GlobalDataType then
            // ExprEvalType chain. Any other shape leaves the fields unchanged, and a later child
            // of the same kind overwrites an earlier one.
            int nType = ast.Type;
            switch(nType)
            {
                // 全局变量ID块
                case GlobalDataIdBlockType:
                    AST astIDNode = ast.getFirstChild();
                    nType = astIDNode.Type;
                    if (nType == GlobalType)
                    {
                        // 复合全局块
                        astIDNode = astIDNode.getFirstChild();
                        globalDataDef._globalDataID = astIDNode.getText();
                    }
                    break;
                // 定义全局块
                case GlobalDataDefineType:
                    {
                    AST astNode = ast.getFirstChild();
                    nType = astNode.Type;
                    if (nType == GlobalDataType)
                    {
                        // 全局变量表达式
                        astNode = astNode.getFirstChild();
                        nType = astNode.Type;
                        if (nType == ExprEvalType)
                        {
                            astNode = astNode.getFirstChild();
                            globalDataDef._globalDataValue = astNode.getText();
                        }
                    }
                    break;
                    }
                default:
                    break;
            }
        }
        //定义函数事件对象块
        private void processDefineEventObjectBlock(AST ast, EventDef evtDef)
        {
            int nType = ast.Type;
        }

        //函数声明块解析
        private void processFunctionBlock(AST ast, FunctionDef funDef)
        {
            // Only a FuncBodyType node whose first child is the parameter list contributes. Each
            // child of that list adds its text to _paramNames in source order, so a function
            // without such a first child records no parameters.
            int nType = ast.Type;
            switch (nType)
            {
                // 函数体
                case FuncBodyType:
                    // 函数体的第一个子节点
                    AST firstAST = ast.getFirstChild();
                    int shLType = firstAST.Type;

                    // 参数列表
                    if (shLType == ParamListType)
                    {
                        // 找到第一个参数节点   
                        firstAST = firstAST.getFirstChild();
                        while (firstAST != null)
                        {
                            funDef._paramNames.Add(firstAST.getText());
                            firstAST = firstAST.getNextSibling();
                        }
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Searches every file in StructSetDic and every handler kind for a recorded call to
        /// funcName, adding one FunctionReference per matching host. Hosts are named by their ID,
        /// function name, timer, exec or price name, or for OnEventDef by the event type. Results
        /// follow the handler kinds in the order listed here.
        /// </summary>
        public List<FunctionReference> FindAllFunctionReference(string funcName)
        {
            List<FunctionReference> functionRefList = new List<FunctionReference>();
            foreach (var luaShortFile in m_StructSetDic.Keys)
            {
                foreach (OnCommonDataDef s in m_StructSetDic[luaShortFile].DefineOnCommonDatas)
                {
                    SubFindFuncRef(s._onCommonDataID, TargetType._OnCommonData, s.CallFuncNames, functionRefList,
                                   funcName);
                }
                foreach (OnDynamicDataDef s in m_StructSetDic[luaShortFile].DefineOnDynamicDatas)
                {
                    SubFindFuncRef(s._onDynamicDataID, TargetType._OnDynamicData, s.CallFuncNames, functionRefList,
                                   funcName);
                }
                foreach (FunctionDef s in m_StructSetDic[luaShortFile].Functions)
                {
                    SubFindFuncRef(s._funName, TargetType.function, s.CallFuncNames, functionRefList, funcName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventTimerDef s in m_StructSetDic[luaShortFile].DefineOnEventTimers)
                {
                    SubFindFuncRef(s.TimerName, TargetType._OnEventTimer, s.CallFuncNames, functionRefList, funcName);
                }
                foreach (OnEventDef s in m_StructSetDic[luaShortFile].DefineOnEvts)
                {
                    SubFindFuncRef(s._onEventType, TargetType._OnEventDefined, s.CallFuncNames, functionRefList,
                                   funcName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventExecutionDef s in m_StructSetDic[luaShortFile].DefineOnEventExecutions)
                {
                    SubFindFuncRef(s.ExecName, TargetType._OnEventExecution, s.CallFuncNames, functionRefList, funcName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventPriceDef s in m_StructSetDic[luaShortFile].DefineOnEventPrices)
                {
                    SubFindFuncRef(s.PriceName, TargetType._OnEventPrice, s.CallFuncNames, functionRefList, funcName);
                }
            }
            return functionRefList;
        }
        /// <summary>
        /// The same scan as FindAllFunctionReference, but over the event-object sets filled by
        /// FindAllDefinedEventObject; those names have their quotes stripped, so eventName must be
        /// given without quotes.
        /// </summary>
        public List<FunctionReference> FindAllEventReference(string eventName)
        {
            List<FunctionReference> functionRefList = new List<FunctionReference>();
            
            foreach (var luaShortFile in m_StructSetDic.Keys)
            {
                foreach (OnCommonDataDef s in m_StructSetDic[luaShortFile].DefineOnCommonDatas)
                {
                    SubFindFuncRef(s._onCommonDataID, TargetType._OnCommonData, s.DefineEventObjectDic, functionRefList,
                                   eventName);
                }
                foreach (OnDynamicDataDef s in m_StructSetDic[luaShortFile].DefineOnDynamicDatas)
                {
                    SubFindFuncRef(s._onDynamicDataID, TargetType._OnDynamicData, s.DefineEventObjectDic, functionRefList,
                                   eventName);
                }
                foreach (FunctionDef s in m_StructSetDic[luaShortFile].Functions)
                {
                    SubFindFuncRef(s._funName, TargetType.function, s.DefineEventObjectDic, functionRefList, eventName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventTimerDef s in m_StructSetDic[luaShortFile].DefineOnEventTimers)
                {
                    SubFindFuncRef(s.TimerName, TargetType._OnEventTimer, s.DefineEventObjectDic, functionRefList, eventName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventExecutionDef s in m_StructSetDic[luaShortFile].DefineOnEventExecutions)
                {
                    SubFindFuncRef(s.ExecName, TargetType._OnEventExecution, s.DefineEventObjectDic, functionRefList, eventName);
                }
                foreach (LuaMaker.AntlrParser.Struct.OnEventPriceDef s in m_StructSetDic[luaShortFile].DefineOnEventPrices)
                {
                    SubFindFuncRef(s.PriceName, TargetType._OnEventPrice, s.DefineEventObjectDic, functionRefList, eventName);
                }
                foreach (OnEventDef s in m_StructSetDic[luaShortFile].DefineOnEvts)
                {
                    SubFindFuncRef(s._onEventType, TargetType._OnEventDefined, s.DefineEventObjectDic, functionRefList,
                                   eventName);
                }
            }
            return functionRefList;
        }
        /// <summary>
        /// HostObjectTypeStr stores these member names through ToString, so renaming a member
        /// changes the strings callers receive.
        /// </summary>
        public enum TargetType
        {
            GlobalData,     // 全局变量
            _DefineEventObject,
            _OnEventDefined,
            function,       // 函数
            _OnCommonData,
            _OnEventTimer,
            _OnDynamicData,
            _OnEventExecution,
            _OnEventPrice,
            None
        }
        
        private void SubFindFuncRef(string hostObjName, TargetType hostObjType, Dictionary<string, byte> callFuncNames,
                                    List<FunctionReference> functionRefList,string funcName)
        {
            // Keys are compared with ordinal string equality; since dictionary keys are unique, at
            // most one reference is added per host.
            foreach (String name in callFuncNames.Keys)
            {
                if (name == funcName)
                {
                    FunctionReference funRef = new FunctionReference();
                    funRef.HostObjectName = hostObjName;
                    funRef.HostObjectType = hostObjType;
                    funRef.HostObjectTypeStr = hostObjType.ToString();
                    functionRefList.Add(funRef);
                }
            }
        }

        // 递归遍历子树
        public void TraverseASTTreeDepth(AST AstNode,TargetType objType,String content)
        {
            AST firstChildAST = AstNode.getFirstChild();
            //递归遍历所有子节点
            while (firstChildAST != null)
            {
                TraverseASTTreeDepth(firstChildAST, objType, content);
                firstChildAST = firstChildAST.getNextSibling();
            }
        }


        // 递归查找一个函数段中包含的函数
        public void FindAllCallFuncs(AST AstNode,Dictionary<string, byte> callfuncNames)
        {
            // A child whose text is func_call marks a call, and the callee name is that child's
            // first child text. The method checks the first child, recurses into it, then checks
            // and recurses into each following sibling, so every descendant of AstNode is examined
            // but AstNode itself is not. Names in m_funcNameAsKeyDic are skipped, and repeated
            // calls collapse into one key.
            AST firstAST = AstNode.getFirstChild();
            if(firstAST != null && firstAST.getText() == "func_call")
            {
                AST blockAST = firstAST.getFirstChild();
                // 找到被调用函数，如果不在m_funcNameAsKeyDic中则添加到列表
                if (!m_funcNameAsKeyDic.ContainsKey(blockAST.getText()))
                {
                    // 函数名为key
                    callfuncNames[blockAST.getText()] = 1;
                }
            }
            // 递归处理原因：嵌套 function test = function() end 这种情况
            while (firstAST != null)
            {
                FindAllCallFuncs(firstAST, callfuncNames);
                firstAST = firstAST.getNextSibling();
                if (firstAST != null && firstAST.getText() == "func_call")
                {
                    AST blockAST = firstAST.getFirstChild();
                    // 找到被调用函数，如果不在m_funcNameAsKeyDic中则添加到列表
                    if (!m_funcNameAsKeyDic.ContainsKey(blockAST.getText()))
                    {
                        // 函数名为key
                        callfuncNames[blockAST.getText()] = 1;
                    }
                }
            }
        }

        // 查找所有支持事件指向的对象
        private void FindAllDefinedEventObject(AST AstNode, Dictionary<string, byte> usedEventObject)
        {
            // The same walk as FindAllCallFuncs, but it marks children whose text is
            // _CreateEventObject and records the event name found by EventNameNode. Example: a
            // leaf with text "Ev1" in double quotes is stored as Ev1.
            AST firstAST = AstNode.getFirstChild();
            if (firstAST != null && firstAST.getText() == "_CreateEventObject")
            {
                AST blockAST = EventNameNode(firstAST);
                // 去掉引号后作为事件对象名
                string temp = blockAST.getText();
                temp = temp.Replace("\"", "");
                usedEventObject[temp] = 1;
            }
            // 递归处理原因：嵌套 function test = function() end 这种情况
            while (firstAST != null)
            {
                FindAllDefinedEventObject(firstAST, usedEventObject);
                firstAST = firstAST.getNextSibling();
                if (firstAST != null && firstAST.getText() == "_CreateEventObject")
                {
                    AST blockAST = EventNameNode(firstAST);
                    // 去掉引号后作为事件对象名
                    string temp = blockAST.getText();
                    temp = temp.Replace("\"", "");
                    usedEventObject[temp] = 1;
                }
            }
        }

        // The parser puts the call's arguments beside the name node; the event name is their first leaf
        private static AST EventNameNode(AST nameNode)
        {
            AST node = nameNode.getNextSibling();
            // Descends through first children only, so for an argument list the leaf of its first
            // argument is chosen.
            while (node.getFirstChild() != null)
            {
                node = node.getFirstChild();
            }
            return node;
        }

        /// <summary>
        /// 判断是否有解析过Lua文档
        /// </summary>
        /// <returns></returns>
        public bool IsLuaParsed()
        {
            // The year 2000 value comes from the field initializer and means no walk has
            // completed; any completed SubParseLua replaces it with the current time.
            if (m_lastParseTime.Year != 2000)
            {
                return true;
            }
            return false;
        }
    }
}
