/*
 * Hosts an HTML page in a WinForms WebBrowser and connects the page's JavaScript to Lua functions
 * run by the dialog workspace that BaseForm looks up by this control's guid. InitWeb registers the
 * control as window.external, builds the page URL from the layout's field map (some values
 * computed by Lua) and navigates. On the first completed load it reads the owner's stored password
 * and hands it to the page's InitInfo script. InitJs then injects global wrapper functions that
 * call CallFunction_One to CallFunction_Nine, all of which lead into CallLuaFunction, while
 * JsTable objects carry key/value data across the boundary and are converted to and from LuaTable
 * by the workspace's LuaTools.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using LuaInterface;
using StrategyMonitor.SMGui.Common;
using log4net;
using System.Reflection;
using System.Collections;
using System.Runtime.InteropServices;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// WinForms requires the object given to ObjectForScripting to be COM-visible, and InitWeb
    /// passes this instance, so this attribute is what lets page script reach the public methods
    /// below through window.external.
    /// </summary>
    [ComVisible(true)]
    public class DTSWebControl : WebBrowser
    {
        /// <summary>
        /// One logger per declaring type, resolved through reflection when the instance is created;
        /// used by Window_Error.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Layout description read by InitWeb and FormatHtmlUrl for the control name, the page
        /// address and the query field map.
        /// </summary>
        private StrategyMonitor.SMGui.Common.Lay layInformation;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key passed to BaseForm.GetDialogWorkSpace and GetSystemDataHandler on every Lua call and
        /// table conversion; it starts empty, so it must be set before InitWeb or any script call
        /// reaches Lua.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Gate for DocumentCompleted: that event can fire more than once, and this flag limits the
        /// password lookup and InitInfo call to the first time.
        /// </summary>
        private bool isFirst = true;

        /// <summary>
        /// Dictionary holder handed to page script as an opaque COM object; script cannot index it,
        /// so it reads and writes it only through the JsTable_* methods of this control.
        /// </summary>
        public class JsTable
        {
            /// <summary>
            /// The JsTable_* methods lock on this dictionary instance, so assigning a new
            /// dictionary here also switches the object they lock on.
            /// </summary>
            public Dictionary<object, object> Table
            {
                get { return table; }
                set { table = value; }
            }
            private Dictionary<object, object> table = new Dictionary<object, object>();
        }

        /// <summary>
        /// Public menu that InitWeb installs as the control's ContextMenuStrip, so items added to
        /// it show in the right-click menu.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip rightMenu = new System.Windows.Forms.ContextMenuStrip();
        
        /// <summary>
        /// Only the component container is created here; browser settings, scripting and navigation
        /// wait for InitWeb.
        /// </summary>
        public DTSWebControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before InitWeb; FormatHtmlUrl reads its Web part without checking it for
        /// null.
        /// </summary>
        public StrategyMonitor.SMGui.Common.Lay LayInformation
        {
            set { layInformation = value; }
            get { return layInformation; }
        }

        /// <summary>
        /// Must be set before any call that reaches the dialog workspace.
        /// </summary>
        public string Guid
        {
            set { guid = value; }
            get { return guid; }
        }

        /// <summary>
        /// Sets up the browser and starts the first navigation; if the layout or its Web part is
        /// null, the settings are still applied but no page is loaded and the DocumentCompleted
        /// handler is not attached.
        /// </summary>
        public void InitWeb()
        {
            this.ContextMenuStrip = rightMenu;
            // Makes this control the window.external object, which the injected script stores in
            // ctrl and calls for every bridge function.
            this.ObjectForScripting = this;
            this.IsWebBrowserContextMenuEnabled = true;
            // Turns off the browser's own keyboard shortcuts inside the hosted page.
            this.WebBrowserShortcutsEnabled = false;
            // Script errors in the page do not open the browser's error dialogs.
            this.ScriptErrorsSuppressed = true;
            if (layInformation != null && layInformation.Web != null)
            {
                this.Name = layInformation.Web.Name;
                   
                // Attached before Navigate so that the first completion is caught; calling InitWeb
                // again adds another subscription, but isFirst keeps the body to a single run.
                this.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DTSWebControl_DocumentCompleted);
                this.Navigate(FormatHtmlUrl());
            }
            
        }

        /// <summary>
        /// Builds the page address: HtmlUrl, then, when the field map has entries, "Field=value"
        /// pairs joined with '&amp;'. For example, HtmlUrl "page.html" with fields a (Param "1")
        /// and b (Function returning 5) gives "page.html?a=1&amp;b=5".
        /// </summary>
        public string FormatHtmlUrl()
        {
            StringBuilder str = new StringBuilder();
            str.Append(layInformation.Web.HtmlUrl);
            if (layInformation.Web.FieldMap != null && layInformation.Web.FieldMap.Count > 0)
            {
                // A '?' is added only when HtmlUrl does not already contain one.
                if (layInformation.Web.HtmlUrl.IndexOf("?") == -1)
                {
                    str.Append("?");
                }
                List<String> fieldAndParams = new List<String>();
                foreach (FieldMapField field in layInformation.Web.FieldMap.Values)
                {
                    // Field becomes the name in the pair; Param is the default value.
                    String fieldValue = field.Field;
                    String paramValue = field.Param;
                    String url = paramValue;
                    // A Lua function named in the map overrides the Param value, but only when the
                    // workspace has LuaTools and the function name is not empty.
                    if (BaseForm.GetDialogWorkSpace(guid).LuaTools != null && field.Function != null && field.Function.Length > 0)
                    {
                        // The function is called with no arguments (null parameter array); only
                        // its first return value is used.
                        object[] objs = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(field.Function, null);
                        if (objs != null && objs.Length > 0)
                        {
                            // If the function returns nothing, url keeps the Param value.
                            url = objs[0].ToString();
                        }
                    }
                    // Pairs are built in the order the map's Values enumerate.
                    String str_a = fieldValue + "=" + url;
                    fieldAndParams.Add(str_a);
                }
                // Joins the pairs with '&' between them and none after the last; for three pairs,
                // k = 0 and 1 append '&' and k = 2 does not.
                for (int k = 0; k < fieldAndParams.Count; k++)
                {
                    str.Append(fieldAndParams[k]);
                    if (k != fieldAndParams.Count - 1)
                    {
                        str.Append("&");
                    }
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// On the first completed load, queries the user table for the row of CallBackClass.OwnerID
        /// through the SSL client session and, when a row with a Password value comes back, calls
        /// the page's InitInfo(ownerID, password) with the trimmed password after
        /// CommonClass.EncryptPassward.
        /// </summary>
        void DTSWebControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (isFirst)
            {
                StrategyMonitor.SMGui.CustomerControls.UserTableAccess userTableAccess = new StrategyMonitor.SMGui.CustomerControls.UserTableAccess();
                // Single quotes in the owner ID are doubled so the value stays inside the quoted
                // SQL literal; for example O'Neil becomes ' UserID = 'O''Neil''.
                String whereClause = " UserID = '" + Convert.ToString((object)CallBackClass.OwnerID).Replace("'", "''") + "'";
                DataTable data = userTableAccess.QueryTableSyncDBData(CallBackClass.SSLClientSession, whereClause);
                // Only the first returned row is used.
                if (data != null && data.Rows.Count > 0 && data.Rows[0]["Password"] != null)
                {
                    string passward = CommonClass.EncryptPassward(data.Rows[0]["Password"].ToString().Trim());
                    Document.InvokeScript("InitInfo", new object[] { CallBackClass.OwnerID, passward });
                }
                // Cleared whether or not a row was found, so later loads never repeat the query or
                // the InitInfo call.
                isFirst = false;
            }
        }

        /// <summary>
        /// Error handler with the HtmlElementErrorEventHandler signature: writes the URL, line
        /// number and description to the log, separated by ';', and sets Handled so the browser
        /// does not report the error itself.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            log.Error(e.Url + ";" + e.LineNumber + ";" + e.Description);
            e.Handled = true;
        }

        /// <summary>
        /// Builds one script that defines global wrapper functions in the loaded page and appends
        /// it with AddJavaScript, so it needs a loaded document with a body. Each wrapper passes
        /// its own name as the first argument to ctrl.CallFunction_N, where N counts that name plus
        /// the wrapper's arguments. For example, GetRandomInt(1, 10) becomes
        /// CallFunction_Three('GetRandomInt', 1, 10) and then the Lua function GetRandomInt(1, 10)
        /// in the workspace. The calls reach this control only if InitWeb has already set
        /// ObjectForScripting.
        /// </summary>
        public void InitJs()
        {
            StringBuilder js = new StringBuilder();
            // ctrl is this control, exposed through ObjectForScripting.
            js.Append("var ctrl = window.external;");
            js.AppendLine();
            // Generic entry point: calls any named Lua function with the argument list that
            // InvokeLuaScript enumerates on the C# side.
            js.Append("InvokeLuaScript = function(scriptname,args) { return ctrl.InvokeLuaScript(scriptname,args); }");
            js.AppendLine();
            // JsArray_Create and JsArray_Add run in the page because JsTable_GetKeys and
            // JsTable_GetValues build their results by calling them through Document.InvokeScript.
            js.Append("JsArray_Create = function() { return new Array(); }");
            js.AppendLine();
            js.Append("JsArray_Add = function(array,item) { array[array.length]=item; }");
            js.AppendLine();

            // The JsTable wrappers call the matching JsTable_* methods of this control directly,
            // not through Lua.
            js.Append("JsTable_Create = function() { return ctrl.JsTable_Create(); }");
            js.AppendLine();
            js.Append("JsTable_Add = function(table,key,value) { return ctrl.JsTable_Add(table,key,value); }");
            js.AppendLine();
            js.Append("JsTable_Remove = function(table,key) { return ctrl.JsTable_Remove(table,key); }");
            js.AppendLine();
            js.Append("JsTable_Get = function(table,key) { return ctrl.JsTable_Get(table,key); }");
            js.AppendLine();
            js.Append("JsTable_GetKeys = function(table) { return ctrl.JsTable_GetKeys(table); }");
            js.AppendLine();
            js.Append("JsTable_GetValues = function(table) { return ctrl.JsTable_GetValues(table); }");
            js.AppendLine();
            js.Append("JsTable_Length = function(table) { return ctrl.JsTable_Length(table); }");
            js.AppendLine();
            js.Append("JsTable_Contains = function(table,key) { return ctrl.JsTable_Contains(table,key); }");
            js.AppendLine();

            // From here on, each wrapper reaches a Lua function of the same name through
            // CallLuaFunction.
            js.Append("GetRandomInt = function (begin, end) { return ctrl.CallFunction_Three('GetRandomInt',begin,end); }");
            js.AppendLine();
            js.Append("GetDateTime = function () { return ctrl.CallFunction_One('GetDateTime'); }");
            js.AppendLine();
            js.Append("RegisterTimer = function (interval,functions) { return ctrl.CallFunction_Three('RegisterTimer',interval,functions); }");
            js.AppendLine();
            js.Append("RegisterTimerByName = function (name, interval, functions) { return ctrl.CallFunction_Four('RegisterTimerByName',name, interval, functions); }");
            js.AppendLine();
            js.Append("StopTimerByName = function (name) { return ctrl.CallFunction_Two('StopTimerByName',name); }");
            js.AppendLine();
            js.Append("StopAllTimer = function () { return ctrl.CallFunction_One('StopAllTimer'); }");
            js.AppendLine();
            js.Append("FilterString = function (OrgingString, removeChar,filterType) { return ctrl.CallFunction_Four('FilterString',OrgingString, removeChar,filterType); }");
            js.AppendLine();
            js.Append("GetStartOrEndDateByInterval = function (strInterval,type,startOrEndFlag) { return ctrl.CallFunction_Four('GetStartOrEndDateByInterval',strInterval,type,startOrEndFlag); }");
            js.AppendLine();
            js.Append("GetPriceTickByIssueCode = function (issueCode) { return ctrl.CallFunction_Two('GetPriceTickByIssueCode',issueCode); }");
            js.AppendLine();
            js.Append("JudgeExistsIssueCode = function (issueCode) { return ctrl.CallFunction_Two('JudgeExistsIssueCode',issueCode); }");
            js.AppendLine();
            js.Append("SetSpinByPriceTick = function (issueCode, targetScope) { return ctrl.CallFunction_Three('SetSpinByPriceTick',issueCode, targetScope); }");
            js.AppendLine();
            js.Append("SetSpinByIssueMaster = function (issueCode, targetScope) { return ctrl.CallFunction_Three('SetSpinByIssueMaster',issueCode, targetScope); }");
            js.AppendLine();
            js.Append("CloseParentForm = function (targetScope) { return ctrl.CallFunction_Two('CloseParentForm',targetScope); }");
            js.AppendLine();
            js.Append("ReadLocalFileByFilter = function (filter) { return ctrl.CallFunction_Two('ReadLocalFileByFilter',filter); }");
            js.AppendLine();
            js.Append("ReadLocalFile = function () { return ctrl.CallFunction_One('ReadLocalFile'); }");
            js.AppendLine();
            js.Append("OpenLocalFileDialog = function () { return ctrl.CallFunction_One('OpenLocalFileDialog'); }");
            js.AppendLine();
            js.Append("ReadLocalTextFile = function (fileName) { return ctrl.CallFunction_Two('ReadLocalTextFile',fileName); }");
            js.AppendLine();
            js.Append("SaveLocalFile = function (text) { return ctrl.CallFunction_Two('SaveLocalFile',text); }");
            js.AppendLine();
            js.Append("MessageBoxShow = function (title, message) { return ctrl.CallFunction_Three('MessageBoxShow',title, message); }");
            js.AppendLine();
            // Four arguments plus the name need five slots, hence CallFunction_Five.
            js.Append("SetParentFormPropertyByFlag = function (targetScope, property, value, flag) { return ctrl.CallFunction_Five('SetParentFormPropertyByFlag',targetScope, property, value, flag); }");
            js.AppendLine();
            js.Append("SetParentFormProperty = function (targetScope, property, value) { return ctrl.CallFunction_Four('SetParentFormProperty',targetScope, property, value); }");
            js.AppendLine();
            js.Append("SelectAllCheckBoxOfTable = function (targetScope, checkBoxTarget, key, trueValue, falseValue) { return ctrl.CallFunction_Six('SelectAllCheckBoxOfTable',targetScope, checkBoxTarget, key, trueValue, falseValue); }");
            js.AppendLine();
            js.Append("SelectInvertCheckBoxOfTable = function (targetScope, key, trueValue, falseValue) { return ctrl.CallFunction_Five('SelectInvertCheckBoxOfTable',targetScope, key, trueValue, falseValue); }");
            js.AppendLine();
            js.Append("ExpandOrCollapseAll = function (targetScope, type) { return ctrl.CallFunction_Three('ExpandOrCollapseAll',targetScope, type); }");
            js.AppendLine();
            js.Append("DealInEvent = function (portfolioID, strategyID, versionID, eventID, lt) { return ctrl.CallFunction_Six('DealInEvent',portfolioID, strategyID, versionID, eventID, lt); }");
            js.AppendLine();
            js.Append("GetRecordOfGraph = function(targetScope) { return ctrl.CallFunction_Two('GetRecordOfGraph',targetScope); }");
            js.AppendLine();
            js.Append("GetValueOfGraph = function(targetScope,field, index) { return ctrl.CallFunction_Four('GetValueOfGraph',targetScope,field, index); }");
            js.AppendLine();
            js.Append("GetSourceValueOfGraph = function(targetScope,field,index) { return ctrl.CallFunction_Four('GetSourceValueOfGraph',targetScope,field,index); }");
            js.AppendLine();
            js.Append("GetValueOfGraphByKey = function(targetScope,key,name,index) { return ctrl.CallFunction_Five('GetValueOfGraphByKey',targetScope,key,name,index); }");
            js.AppendLine();
            js.Append("AddCandleByCache = function(targetScope, condition) { return ctrl.CallFunction_Three('AddCandleByCache',targetScope, condition); }");
            js.AppendLine();
            js.Append("SetValueOfGraphByKey = function(key,targetScope,value) { return ctrl.CallFunction_Four('SetValueOfGraphByKey',key,targetScope,value); }");
           
            js.AppendLine();
            js.Append("SetValueOfGraph = function(targetScope, value) { return ctrl.CallFunction_Three('SetValueOfGraph',targetScope, value); }");
            js.AppendLine();
            js.Append("SetPropertyByFlag = function(targetScope,property,value,flag) { return ctrl.CallFunction_Five('SetPropertyByFlag',targetScope,property,value,flag); }");
            js.AppendLine();
            js.Append("SetProperty = function(targetScope,property,value) { return ctrl.CallFunction_Four('SetProperty',targetScope,property,value); }");
            js.AppendLine();
            js.Append("GetPropertyByFlag = function(targetScope, property, flag) { return ctrl.CallFunction_Four('GetPropertyByFlag',targetScope, property, flag); }");
            js.AppendLine();
            js.Append("GetProperty = function(targetScope, property) { return ctrl.CallFunction_Three('GetProperty',targetScope, property); }");
            js.AppendLine();
            js.Append("ShowTabPageByName = function(targetScope,name) { return ctrl.CallFunction_Three('ShowTabPageByName',targetScope,name); }");
            js.AppendLine();
            js.Append("ShowTabPageByIndex = function(targetScope, index) { return ctrl.CallFunction_Three('ShowTabPageByIndex',targetScope, index); }");
            js.AppendLine();
            js.Append("SetTabPageTitleByIndex = function(targetScope,index,title) { return ctrl.CallFunction_Four('SetTabPageTitleByIndex',targetScope,index,title); }");
            js.AppendLine();
            // Eight arguments, the largest set, use CallFunction_Nine, the widest overload.
            js.Append("AddCandle = function(targetScope,candleName,open,high,low,close,upColor,downColor) { return ctrl.CallFunction_Nine('AddCandle',targetScope,candleName,open,high,low,close,upColor,downColor); }");
            js.AppendLine();
            js.Append("AddContrastCandle = function(targetScope, condition) { return ctrl.CallFunction_Three('AddContrastCandle',targetScope, condition); }");
           
            js.AppendLine();

            js.Append("RefreshGraph = function(receiverScope,lt) { return ctrl.CallFunction_Three('RefreshGraph',receiverScope,lt); }");
            js.AppendLine();
            js.Append("RefreshTable = function(receiverScope,lt) { return ctrl.CallFunction_Three('RefreshTable',receiverScope,lt); }");
            js.AppendLine();
            js.Append("RemoveSelectedRows = function(targetScope) { return ctrl.CallFunction_Two('RemoveSelectedRows',targetScope); }");
            js.AppendLine();
            js.Append("InsertRowToTable = function(targetScope, lt) { return ctrl.CallFunction_Three('InsertRowToTable',targetScope, lt); }");
            js.AppendLine();
            js.Append("SetDataSourceFromTable = function(targetScope,tableScope,filter,valueMember,displayMember) { return ctrl.CallFunction_Six('SetDataSourceFromTable',targetScope,tableScope,filter,valueMember,displayMember); }");
            js.AppendLine();
            js.Append("AddDataSourceRow = function(targetScope, key,value) { return ctrl.CallFunction_Four('AddDataSourceRow',targetScope, key,value); }");
            js.AppendLine();
            js.Append("RemoveDataSourceRow = function(targetScope, key, value) { return ctrl.CallFunction_Four('RemoveDataSourceRow',targetScope, key, value); }");
            js.AppendLine();
            js.Append("GetTableRowsCount = function(targetScope) { return ctrl.CallFunction_Two('GetTableRowsCount',targetScope); }");
            js.AppendLine();
            js.Append("GetValueFromTableByRowIndex = function(tableScope,index,property) { return ctrl.CallFunction_Four('GetValueFromTableByRowIndex',tableScope,index,property); }");
            js.AppendLine();
            js.Append("SetValueToStatisticsTable = function(tableScope, property,value) { return ctrl.CallFunction_Four('SetValueToStatisticsTable',tableScope, property,value); }");
            js.AppendLine();
            js.Append("GetValueFromStatisticsTable = function(tableScope, property) { return ctrl.CallFunction_Three('GetValueFromStatisticsTable',tableScope, property); }");
            js.AppendLine();
            js.Append("SetValueToTreeNode = function(tableScope,position,property,value) { return ctrl.CallFunction_Five('SetValueToTreeNode',tableScope,position,property,value); }");
            js.AppendLine();
            js.Append("GetValueFromTreeNode = function(tableScope,position,property) { return ctrl.CallFunction_Four('GetValueFromTreeNode',tableScope,position,property); }");
            js.AppendLine();
            js.Append("GetValueFromTable = function(tableScope,position,property) { return ctrl.CallFunction_Four('GetValueFromTable',tableScope,position,property); }");
            js.AppendLine();
            js.Append("SetValueToTable = function(tableScope,position,property,value) { return ctrl.CallFunction_Five('SetValueToTable',tableScope,position,property,value); }");
            js.AppendLine();

            // Seven arguments plus the name use CallFunction_Eight.
            js.Append("RegistOutEvent = function(portfolioID,strategyID,versionID,eventID,fieldList,condition,cbFuncName) { return ctrl.CallFunction_Eight('RegistOutEvent',portfolioID,strategyID,versionID,eventID,fieldList,condition,cbFuncName); }");
            js.AppendLine();
            js.Append("RefreshOutEventByRequestID = function(requestID,condition) { return ctrl.CallFunction_Three('RefreshOutEventByRequestID',requestID,condition); }");
            js.AppendLine();
            js.Append("UnrequestEvent = function(portfolioID,strategyID,versionID,eventID,requestID) { return ctrl.CallFunction_Six('UnrequestEvent',portfolioID,strategyID,versionID,eventID,requestID); }");
            js.AppendLine();

            // The parameters value is passed on as given; a JsTable becomes a LuaTable in
            // CallLuaFunction.
            js.Append("SendSCSMessage = function(parameters) { return ctrl.CallFunction_Two('SendSCSMessage',parameters); }");
            js.AppendLine();
            js.Append("StartSM = function(portfolioID,portfolioCode,strategyID, strategyName,versionID,publishType,userID) { return ctrl.CallFunction_Eight('StartSM',portfolioID,portfolioCode,strategyID, strategyName,versionID,publishType,userID); }");
            js.AppendLine();

            js.Append("GetCurrentWSID = function() { return ctrl.CallFunction_One('GetCurrentWSID'); }");
            js.AppendLine();
            js.Append("EnumWSID = function(lt) { return ctrl.CallFunction_Two('EnumWSID',lt); }");
            js.AppendLine();
            
            // Each ByWSID wrapper takes the same arguments as its plain form plus a trailing
            // uniqueKeyCode, so it uses the CallFunction overload one size larger.
            js.Append("SetPropertyByWSID = function(targetScope,property,value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetPropertyByWSID',targetScope,property,value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetPropertyByWSID = function(targetScope,property,uniqueKeyCode) { return ctrl.CallFunction_Four('GetPropertyByWSID',targetScope,property,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("ShowTabPageByNameByWSID = function(targetScope, name,uniqueKeyCode) { return ctrl.CallFunction_Four('ShowTabPageByNameByWSID',targetScope, name,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("ShowTabPageByIndexByWSID = function(targetScope, index, uniqueKeyCode) { return ctrl.CallFunction_Four('ShowTabPageByIndexByWSID',targetScope, index, uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetDataSourceFromTableByWSID = function(targetScope,tableScope,filter,valueMember,displayMember,uniqueKeyCode) { return ctrl.CallFunction_Seven('SetDataSourceFromTableByWSID',targetScope,tableScope,filter,valueMember,displayMember,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("AddDataSourceRowByWSID = function(targetScope, key,value,uniqueKeyCode) { return ctrl.CallFunction_Five('AddDataSourceRowByWSID',targetScope, key,value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("RemoveDataSourceRowByWSID = function(targetScope, key, value,uniqueKeyCode) { return ctrl.CallFunction_Five('RemoveDataSourceRowByWSID',targetScope, key, value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("RemoveSelectedRowsByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('RemoveSelectedRowsByWSID',targetScope,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("InsertRowToTableByWSID = function(targetScope, lt,uniqueKeyCode) { return ctrl.CallFunction_Four('InsertRowToTableByWSID',targetScope, lt,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetTableRowsCountByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('GetTableRowsCountByWSID',targetScope,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetValueFromTableByRowIndexByWSID = function(tableScope,index,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTableByRowIndexByWSID',tableScope,index,property,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetValueToTreeNodeByWSID = function(tableScope,position,property,value,uniqueKeyCode) { return ctrl.CallFunction_Six('SetValueToTreeNodeByWSID',tableScope,position,property,value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetValueFromTreeNodeByWSID = function(tableScope,position,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTreeNodeByWSID',tableScope,position,property,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetValueFromTableByWSID = function(tableScope,position,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTableByWSID',tableScope,position,property,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetValueToTableByWSID = function(tableScope,position,property,value,uniqueKeyCode) { return ctrl.CallFunction_Six('SetValueToTableByWSID',tableScope,position,property,value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("CloseParentFormByWSID = function (targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('CloseParentFormByWSID',targetScope,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetParentFormPropertyByWSID = function (targetScope, property, value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetParentFormPropertyByWSID',targetScope, property, value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SelectAllCheckBoxOfTableByWSID = function (targetScope, checkBoxTarget, key, trueValue, falseValue,uniqueKeyCode) { return ctrl.CallFunction_Seven('SelectAllCheckBoxOfTableByWSID',targetScope, checkBoxTarget, key, trueValue, falseValue,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SelectInvertCheckBoxOfTableByWSID = function (targetScope, key, trueValue, falseValue,uniqueKeyCode) { return ctrl.CallFunction_Six('SelectInvertCheckBoxOfTableByWSID',targetScope, key, trueValue, falseValue,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("ExpandOrCollapseAllByWSID = function (targetScope, type,uniqueKeyCode) { return ctrl.CallFunction_Four('ExpandOrCollapseAllByWSID',targetScope, type,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetSpinByPriceTickByWSID = function (issueCode, targetScope,uniqueKeyCode) { return ctrl.CallFunction_Four('SetSpinByPriceTickByWSID',issueCode, targetScope,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("SetSpinByIssueMasterByWSID = function (issueCode, targetScope,uniqueKeyCode) { return ctrl.CallFunction_Four('SetSpinByIssueMasterByWSID',issueCode, targetScope,uniqueKeyCode); }");
            js.AppendLine();

            js.Append("SetValueToStatisticsTableByWSID = function(tableScope, property,value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetValueToStatisticsTableByWSID',tableScope, property,value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetValueFromStatisticsTableByWSID = function(tableScope, property,uniqueKeyCode) { return ctrl.CallFunction_Four('GetValueFromStatisticsTableByWSID',tableScope, property,uniqueKeyCode); }");
            js.AppendLine();

            js.Append("RefreshGraphByWSID = function(receiverScope,lt,uniqueKeyCode) { return ctrl.CallFunction_Four('RefreshGraphByWSID',receiverScope,lt,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("RefreshTableByWSID = function(receiverScope,lt,uniqueKeyCode) { return ctrl.CallFunction_Four('RefreshTableByWSID',receiverScope,lt,uniqueKeyCode); }");
            js.AppendLine();
            
            js.Append("SetValueOfGraphByWSID = function(targetScope,value,uniqueKeyCode) { return ctrl.CallFunction_Four('SetValueOfGraphByWSID',targetScope, value,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetValueOfGraphByWSID = function(targetScope,field,index,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueOfGraphByWSID',targetScope,field, index,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetRecordOfGraphByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('GetRecordOfGraphByWSID',targetScope,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetSourceValueOfGraphByWSID = function(targetScope,field,index,uniqueKeyCode) { return ctrl.CallFunction_Five('GetSourceValueOfGraphByWSID',targetScope,field,index,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("AddContrastCandleByWSID = function(targetScope,condition,uniqueKeyCode) { return ctrl.CallFunction_Four('AddContrastCandleByWSID',targetScope, condition,uniqueKeyCode); }");
            js.AppendLine();
            js.Append("GetStrategys = function(userID) { return ctrl.CallFunction_Two('GetStrategys',userID); }");
            js.AppendLine();
            js.Append("ViewSMLayout = function(xmlContent) { return ctrl.CallFunction_Two('ViewSMLayout',xmlContent); }");
            js.AppendLine();
            // The whole script is added as one element, with a line break after each definition.
            AddJavaScript(js.ToString());
        }

        /// <summary>
        /// Creates a script element, sets its text and appends it to the body, which makes its
        /// definitions global in the page; Document and Document.Body must exist, so this only
        /// works after a page has loaded.
        /// </summary>
        public void AddJavaScript(string jsText)
        {
            HtmlElement downscript = this.Document.CreateElement("Script");
            downscript.SetAttribute("type", "text/javascript");
            downscript.SetAttribute("text", jsText);
            this.Document.Body.AppendChild(downscript);
        }

        /// <summary>
        /// Conversion is done by the LuaTools of the workspace found by guid; CallLuaFunction,
        /// InvokeLuaScript and InvokeJavaScript all use it.
        /// </summary>
        public LuaTable JsTableToLuaTable(Object array)
        {
            return BaseForm.GetDialogWorkSpace(guid).LuaTools.JsTableToLuaTable(array);
        }


        /// <summary>
        /// Returns the JsTable built by the workspace's LuaTools, which is what page script then
        /// reads with the JsTable_* functions.
        /// </summary>
        public JsTable LuaTableToJsTable(Object luaTable)
        {
            return BaseForm.GetDialogWorkSpace(guid).LuaTools.LuaTableToJsTable(luaTable);
        }

        /// <summary>
        /// Adds nothing to the base painting.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// The CallFunction_* overloads exist because script calls window.external methods with
        /// positional arguments; each packs the function name and its parameters, in order, into
        /// one array for CallLuaFunction and returns its result.
        /// </summary>
        public Object CallFunction_One(Object function)
        {
            return CallLuaFunction(new Object[] { function });
        }

        public Object CallFunction_Two(Object function, Object paramA)
        {
            return CallLuaFunction(new Object[] { function, paramA });
        }

        public Object CallFunction_Three(Object function, Object paramA, Object paramB)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB });
        }

        public Object CallFunction_Four(Object function, Object paramA, Object paramB, Object paramC)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC });
        }

        public Object CallFunction_Five(Object function, Object paramA, Object paramB, Object paramC, Object paramD)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC, paramD });
        }

        public Object CallFunction_Six(Object function, Object paramA, Object paramB, Object paramC, Object paramD, Object paramE)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC, paramD, paramE });
        }

        public Object CallFunction_Seven(Object function, Object paramA, Object paramB, Object paramC, Object paramD, Object paramE, Object paramF)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC, paramD, paramE, paramF });
        }

        public Object CallFunction_Eight(Object function, Object paramA, Object paramB, Object paramC, Object paramD, Object paramE, Object paramF, Object paramG)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC, paramD, paramE, paramF, paramG });
        }

        public Object CallFunction_Nine(Object function, Object paramA, Object paramB, Object paramC, Object paramD, Object paramE, Object paramF, Object paramG, Object paramH)
        {
            return CallLuaFunction(new Object[] { function, paramA, paramB, paramC, paramD, paramE, paramF, paramG, paramH });
        }

        /// <summary>
        /// Gives script a new empty table that it keeps as a handle for the other JsTable_* calls.
        /// </summary>
        public JsTable JsTable_Create()
        {
            JsTable jsTable = new JsTable();
            return jsTable;
        }

        /// <summary>
        /// table must be a JsTable, from JsTable_Create or a Lua conversion; the indexer overwrites
        /// the value of a key that is already present, so a duplicate key never throws.
        /// </summary>
        public void JsTable_Add(Object table, Object key, Object value)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                jsTable.Table[key] = value;
            }
        }

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void JsTable_Remove(Object table, Object key)
        {
            JsTable jsTable = table as JsTable;

            lock (jsTable.Table)
            {
                if (jsTable.Table.ContainsKey(key))
                {
                    jsTable.Table.Remove(key);
                }
            }
        }


        /// <summary>
        /// Returns null both for a missing key and for a key whose stored value is null, so script
        /// cannot tell the two apart.
        /// </summary>
        public Object JsTable_Get(Object table, Object key)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                if (jsTable.Table.ContainsKey(key))
                    return jsTable.Table[key];
            }
            return null;
        }

        /// <summary>
        /// Returns the entry count boxed as an object for the COM boundary.
        /// </summary>
        public Object JsTable_Length(Object table)
        {
            JsTable jsTable = table as JsTable;
            return jsTable.Table.Count;
        }

        /// <summary>
        /// Returns a boxed bool; a key whose value is null still counts as present.
        /// </summary>
        public Object JsTable_Contains(Object table, Object key)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                if (jsTable.Table.ContainsKey(key))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a page-side array by calling the injected JsArray_Create and then JsArray_Add for
        /// each key, so InitJs must have run first. An empty table gives null rather than an empty
        /// array, and the key order is the order the dictionary enumerates them.
        /// </summary>
        public Object JsTable_GetKeys(Object table)
        {
            JsTable jsTable = table as JsTable;
            Dictionary<object, object> tmpTable = jsTable.Table;
            lock (tmpTable)
            {	
                if (tmpTable != null && tmpTable.Count > 0)
                {
                    // The lock on the dictionary is held while these calls go into the page.
                    Object jsArray = Document.InvokeScript("JsArray_Create");
                    foreach (object key in tmpTable.Keys)
                    {
                        Document.InvokeScript("JsArray_Add", new Object[] { jsArray, key });
                    }
                    return jsArray;
                }
            }
            return null;
        }

        /// <summary>
        /// Same as JsTable_GetKeys but copies the values, with null for an empty table.
        /// </summary>
        public Object JsTable_GetValues(Object table)
        {
            JsTable jsTable = table as JsTable;
            Dictionary<object, object> tmpTable = jsTable.Table;
            lock (tmpTable)
            {
                if (tmpTable != null && tmpTable.Count > 0)
                {
                    Object jsArray = Document.InvokeScript("JsArray_Create");
                    foreach (Object value in tmpTable.Values)
                    {
                        Document.InvokeScript("JsArray_Add", new Object[] { jsArray, value });
                    }
                    return jsArray;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a page script function from the C# or Lua side. The values of the Lua table become
        /// positional arguments in the order its Values enumerate, and any nested LuaTable is first
        /// converted to a JsTable. A JsTable result is converted back to a LuaTable. Exceptions are
        /// logged and give null.
        /// </summary>
        public Object InvokeJavaScript(String scriptName, LuaTable args)
        {
            Object returnObj = null;
            try
            {
                List<Object> jsParams = new List<Object>();
                if (args != null && args.Values.Count > 0)
                {
                    foreach (Object obj in args.Values)
                    {
                        if (obj is LuaTable)
                        {
                            jsParams.Add(LuaTableToJsTable(obj));
                        }
                        else jsParams.Add(obj);
                    }
                }
                // With no arguments the parameterless overload of InvokeScript is used.
                if (jsParams.Count == 0)
                {
                    returnObj = Document.InvokeScript(scriptName);
                }
                else
                    returnObj = Document.InvokeScript(scriptName, jsParams.ToArray());
                if (returnObj is JsTable)
                {
                    returnObj = JsTableToLuaTable(returnObj);
                }
            }
            catch (Exception exception)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InvokeJavaScript", exception);
            }
            return returnObj;
        }

        /// <summary>
        /// Called by the page's InvokeLuaScript wrapper: enumerates args, converts each top-level
        /// JsTable to a LuaTable and runs the named Lua function. Only the first return value is
        /// kept, converted to a JsTable if it is a LuaTable. Null args give an empty parameter
        /// array; failures are logged and return null.
        /// </summary>
        public Object InvokeLuaScript(Object scriptname, Object args)
        {
            Object returnObj = null;
            try
            {
                List<Object> paramValues = new List<Object>();
                if (args != null)
                {
                    foreach (Object obj in ((IEnumerable)args))
                    {
                        if (obj is JsTable)
                        {
                            paramValues.Add(JsTableToLuaTable(obj));
                        }
                        else
                            paramValues.Add(obj);
                    }
                }
                object[] objs = null;
                // Unlike CallLuaFunction, this does not first check that the workspace and
                // LuaTools exist; if either is missing, the exception is caught below.
                objs = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(scriptname.ToString(), paramValues.ToArray());
                if (objs != null && objs.Length > 0)
                {
                    returnObj = objs[0];
                    if (returnObj is LuaTable)
                    {
                        returnObj = LuaTableToJsTable(returnObj);
                    }
                }
            }
            catch (Exception exception)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InvokeLuaScript", exception);
            }
            return returnObj;
        }

        /// <summary>
        /// args[0] is the Lua function name and the rest are its parameters. For ['SetProperty',
        /// scope, 'Text', 'abc'] it runs SetProperty(scope, 'Text', 'abc'). It returns null without
        /// calling anything when args is empty or when the system data handler, workspace or
        /// LuaTools for guid is missing.
        /// </summary>
        public Object CallLuaFunction(params Object[] args)
        {
            Object returnObj = null;
            try
            {
                if (args.Length > 0 && BaseForm.GetSystemDataHandler(guid) != null && BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).LuaTools!=null)
                {                    
                    String scriptName = args[0].ToString();
                    object[] scriptParam = null;
                    // With only a name, scriptParam stays null, and ExecuteFunction gets null just
                    // as in FormatHtmlUrl.
                    if (args.Length > 1)
                    {
                        scriptParam = new object[args.Length - 1];
                        for(int i=1;i<args.Length;i++)
                        {
                            scriptParam[i - 1] = args[i];
                        }
                    }
                    // Only direct JsTable elements are converted here; they are replaced in place
                    // in the copied array.
                    if (scriptParam != null && scriptParam.Length > 0)
                    {                        
                        for (int i = 0; i < scriptParam.Length; i++)
                        {
                            Object obj = scriptParam[i];
                            if (obj is JsTable)
                            {
                                scriptParam[i] = JsTableToLuaTable(obj);
                            }
                        }
                    }
                    object[] objs = null;
                    objs = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(scriptName,scriptParam);
                    // Only the first Lua return value is passed back to the caller.
                    if (objs != null && objs.Length > 0)
                    {
                        returnObj = objs[0];
                        if (returnObj is LuaTable)
                        {
                            returnObj = LuaTableToJsTable(returnObj);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged under the name "CallFunction", since every CallFunction_* overload ends
                // here.
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "CallFunction", exception);
            }
            return returnObj;
        }




        /// <summary>
        /// Disposes the component container before the base browser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
