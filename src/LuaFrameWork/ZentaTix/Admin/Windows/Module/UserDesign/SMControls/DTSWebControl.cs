/*
 * Hosts a local HTML page in a WinForms WebBrowser and exposes this control to the page's
 * JavaScript as window.external, so script can call back into .NET. InitWeb wires up the browser
 * and navigates to the page file; once the document exists, InitJs injects a block of global
 * JavaScript wrapper functions. Most wrappers forward to a numbered CallFunction_ method, passing
 * their own name first and then their parameters, and those methods pack everything into
 * CallLuaFunction's params array. JsTable objects let script hold .NET dictionaries by reference
 * through the JsTable_ methods, whose key and value listings call back into the page to build
 * native JavaScript arrays. InvokeJavaScript goes the other way, calling a named page function
 * with arguments taken from a Lua table, so the expected order is to set LayInformation, call
 * InitWeb, and call InitJs after the page has loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LuaInterface;
using System.ComponentModel;
using System.Reflection;
using System.Web;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// WebBrowser.ObjectForScripting only accepts a COM-visible object, and InitWeb assigns this
    /// control to it, so the attribute is what lets the page reach the public methods below through
    /// window.external.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DTSWebControl : System.Windows.Forms.WebBrowser
    {
        /// <summary>
        /// Logger named after the declaring type; InvokeJavaScript and InvokeLuaScript write caught
        /// exceptions to it instead of letting them reach the caller.
        /// </summary>
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; nothing else is added to it in
        /// this class.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Layout description supplied by the caller; InitWeb reads its Web member for the control
        /// name and navigates only when both this field and that member are non-null.
        /// </summary>
        private global::UserDesign.SMGui.Common.Lay layInformation;
        /// <summary>
        /// Must be assigned before InitWeb runs, because InitWeb reads it only once and does not
        /// react to later changes.
        /// </summary>
        public global::UserDesign.SMGui.Common.Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }
       
        string guid = string.Empty;
        /// <summary>
        /// Plain stored value; nothing in this class reads it.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Public menu created with the control and attached as the context menu by InitWeb, so
        /// callers can add items to it before or after initialisation.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip rightMenu = new System.Windows.Forms.ContextMenuStrip();

        bool isFirst = true;

        /// <summary>
        /// Only the component container is created here; the browser settings, the script bridge
        /// and the navigation all wait until InitWeb is called.
        /// </summary>
        public DTSWebControl()
        {
            this.InitializeComponent();
           
        }
        /// <summary>
        /// Follows the standard dispose pattern: managed members are released only when disposing
        /// is true, that is on an explicit Dispose rather than finalisation, and the base
        /// WebBrowser is disposed last so it still exists while the menu reference is detached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                this.ContextMenuStrip = null;
            }
            
            base.Dispose(disposing);
        }
        
        #region Designer generated code
        /// <summary>
        /// Designer-style initialiser; it only creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        
        /// <summary>
        /// Sets up the browser and the scripting bridge, then starts loading the page; the page
        /// loads asynchronously, so InitJs cannot be called right after this returns and has to
        /// wait until Document and its Body exist.
        /// </summary>
        public void InitWeb()
        {
            this.ContextMenuStrip = rightMenu;
            // Makes every public method of this control callable from page script as
            // window.external.Method, which is what the injected ctrl variable in InitJs relies
            // on.
            this.ObjectForScripting = this;
            // The browser's own context menu stays enabled while its keyboard shortcuts are turned
            // off.
            this.IsWebBrowserContextMenuEnabled = true;
            this.WebBrowserShortcutsEnabled = false;
            
            // Stops the browser from showing dialogs for script errors inside the page.
            this.ScriptErrorsSuppressed = true;
            
            // When the layout or its Web part is missing, no name is set, no handler is attached
            // and nothing is loaded, so the control stays blank and InitJs would have no document
            // to work on.
            if (this.layInformation != null && this.layInformation.Web!=null)
            {
                this.Name = this.layInformation.Web.Name;
                DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DTSWebControl_DocumentCompleted);
                // Navigates to a file path built from the executable's folder rather than to a URL
                // taken from the layout.
                this.Navigate(this.FormatHtmlUrl());
            }
        }

        /// <summary>
        /// Builds the page path next to the running executable, e.g. C:\App\Client.exe gives
        /// C:\App\Images\dtswebsub.htm.
        /// </summary>
        public string FormatHtmlUrl()
        {
            string path = Application.ExecutablePath;
            // LastIndexOf plus one keeps the trailing backslash; if the path had no backslash the
            // index becomes -1 + 1 = 0, the prefix is empty and the result is the relative path
            // Images\dtswebsub.htm.
            path = path.Substring(0, path.LastIndexOf("\\") + 1);
            path = path + @"Images\dtswebsub.htm";
            return path;
        }

        void DTSWebControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            log.Error(e.Url + ";" + e.LineNumber + ";" + e.Description);
            e.Handled = true;
        }

        #region web javascript

        /// <summary>
        /// Builds one script text that defines global wrapper functions, then injects it in a
        /// single step, so all of them become available to the page together.
        /// </summary>
        public void InitJs()
        {
            StringBuilder scriptText = new StringBuilder();
            // window.external is this control, through ObjectForScripting, so every wrapper below
            // calls back into the public methods of this class.
            scriptText.Append("var ctrl = window.external;");
            scriptText.AppendLine();
            // Passes the script name and argument array straight through to the .NET
            // InvokeLuaScript method without changing them.
            scriptText.Append("InvokeLuaScript = function(scriptname,args) { return ctrl.InvokeLuaScript(scriptname,args); }");
            scriptText.AppendLine();

            // JsArray_Create and JsArray_Add run entirely in JavaScript; JsTable_GetKeys and
            // JsTable_GetValues call them through Document.InvokeScript so that they return native
            // JavaScript arrays instead of .NET collections.
            scriptText.Append("JsArray_Create = function() { return new Array(); }");
            scriptText.AppendLine();
            // Appends at index length, e.g. for an array of length 2 the item is stored at index 2
            // and the length becomes 3.
            scriptText.Append("JsArray_Add = function(array,item) { array[array.length]=item; }");
            scriptText.AppendLine();

            // The JsTable_ wrappers call the .NET methods of the same name directly; the table
            // stays a .NET object and script only passes its reference around.
            scriptText.Append("JsTable_Create = function() { return ctrl.JsTable_Create(); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_Add = function(table,key,value) { return ctrl.JsTable_Add(table,key,value); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_Remove = function(table,key) { return ctrl.JsTable_Remove(table,key); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_Get = function(table,key) { return ctrl.JsTable_Get(table,key); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_GetKeys = function(table) { return ctrl.JsTable_GetKeys(table); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_GetValues = function(table) { return ctrl.JsTable_GetValues(table); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_Length = function(table) { return ctrl.JsTable_Length(table); }");
            scriptText.AppendLine();
            scriptText.Append("JsTable_Contains = function(table,key) { return ctrl.JsTable_Contains(table,key); }");
            scriptText.AppendLine();

            // From here on, each wrapper calls the CallFunction_ overload whose number is its
            // parameter count plus one, because the quoted function name is passed as the first
            // argument, e.g. GetRandomInt(begin,end) uses CallFunction_Three with 'GetRandomInt',
            // begin, end.
            scriptText.Append("GetRandomInt = function (begin, end) { return ctrl.CallFunction_Three('GetRandomInt',begin,end); }");
            scriptText.AppendLine();
            scriptText.Append("GetDateTime = function () { return ctrl.CallFunction_One('GetDateTime'); }");
            scriptText.AppendLine();
            scriptText.Append("RegisterTimer = function (interval,functions) { return ctrl.CallFunction_Three('RegisterTimer',interval,functions); }");
            scriptText.AppendLine();
            scriptText.Append("RegisterTimerByName = function (name, interval, functions) { return ctrl.CallFunction_Four('RegisterTimerByName',name, interval, functions); }");
            scriptText.AppendLine();
            scriptText.Append("StopTimerByName = function (name) { return ctrl.CallFunction_Two('StopTimerByName',name); }");
            scriptText.AppendLine();
            scriptText.Append("StopAllTimer = function () { return ctrl.CallFunction_One('StopAllTimer'); }");
            scriptText.AppendLine();
            scriptText.Append("FilterString = function (OrgingString, removeChar,filterType) { return ctrl.CallFunction_Four('FilterString',OrgingString, removeChar,filterType); }");
            scriptText.AppendLine();
            scriptText.Append("GetStartOrEndDateByInterval = function (strInterval,type,startOrEndFlag) { return ctrl.CallFunction_Four('GetStartOrEndDateByInterval',strInterval,type,startOrEndFlag); }");
            scriptText.AppendLine();
            scriptText.Append("GetPriceTickByIssueCode = function (issueCode) { return ctrl.CallFunction_Two('GetPriceTickByIssueCode',issueCode); }");
            scriptText.AppendLine();
            scriptText.Append("JudgeExistsIssueCode = function (issueCode) { return ctrl.CallFunction_Two('JudgeExistsIssueCode',issueCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetSpinByPriceTick = function (issueCode, targetScope) { return ctrl.CallFunction_Three('SetSpinByPriceTick',issueCode, targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("SetSpinByIssueMaster = function (issueCode, targetScope) { return ctrl.CallFunction_Three('SetSpinByIssueMaster',issueCode, targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("CloseParentForm = function (targetScope) { return ctrl.CallFunction_Two('CloseParentForm',targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("ReadLocalFileByFilter = function (filter) { return ctrl.CallFunction_Two('ReadLocalFileByFilter',filter); }");
            scriptText.AppendLine();
            scriptText.Append("ReadLocalFile = function () { return ctrl.CallFunction_One('ReadLocalFile'); }");
            scriptText.AppendLine();
            scriptText.Append("OpenLocalFileDialog = function () { return ctrl.CallFunction_One('OpenLocalFileDialog'); }");
            scriptText.AppendLine();
            scriptText.Append("ReadLocalTextFile = function (fileName) { return ctrl.CallFunction_Two('ReadLocalTextFile',fileName); }");
            scriptText.AppendLine();
            scriptText.Append("SaveLocalFile = function (text) { return ctrl.CallFunction_Two('SaveLocalFile',text); }");
            scriptText.AppendLine();
            scriptText.Append("MessageBoxShow = function (title, message) { return ctrl.CallFunction_Three('MessageBoxShow',title, message); }");
            scriptText.AppendLine();
            scriptText.Append("SetParentFormPropertyByFlag = function (targetScope, property, value, flag) { return ctrl.CallFunction_Five('SetParentFormPropertyByFlag',targetScope, property, value, flag); }");
            scriptText.AppendLine();
            scriptText.Append("SetParentFormProperty = function (targetScope, property, value) { return ctrl.CallFunction_Four('SetParentFormProperty',targetScope, property, value); }");
            scriptText.AppendLine();
            scriptText.Append("SelectAllCheckBoxOfTable = function (targetScope, checkBoxTarget, key, trueValue, falseValue) { return ctrl.CallFunction_Six('SelectAllCheckBoxOfTable',targetScope, checkBoxTarget, key, trueValue, falseValue); }");
            scriptText.AppendLine();
            scriptText.Append("SelectInvertCheckBoxOfTable = function (targetScope, key, trueValue, falseValue) { return ctrl.CallFunction_Five('SelectInvertCheckBoxOfTable',targetScope, key, trueValue, falseValue); }");
            scriptText.AppendLine();
            scriptText.Append("ExpandOrCollapseAll = function (targetScope, type) { return ctrl.CallFunction_Three('ExpandOrCollapseAll',targetScope, type); }");
            scriptText.AppendLine();
            
            // Five parameters plus the name make six arguments, so this wrapper uses
            // CallFunction_Six.
            scriptText.Append("DealInEvent = function (portfolioID, strategyID, versionID, eventID, lt) { return ctrl.CallFunction_Six('DealInEvent',portfolioID, strategyID, versionID, eventID, lt); }");
            scriptText.AppendLine();

            scriptText.Append("GetRecordOfGraph = function(targetScope) { return ctrl.CallFunction_Two('GetRecordOfGraph',targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueOfGraph = function(targetScope,field, index) { return ctrl.CallFunction_Four('GetValueOfGraph',targetScope,field, index); }");
            scriptText.AppendLine();
            scriptText.Append("GetSourceValueOfGraph = function(targetScope,field,index) { return ctrl.CallFunction_Four('GetSourceValueOfGraph',targetScope,field,index); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueOfGraphByKey = function(targetScope,key,name,index) { return ctrl.CallFunction_Five('GetValueOfGraphByKey',targetScope,key,name,index); }");
            scriptText.AppendLine();
            scriptText.Append("AddCandleByCache = function(targetScope, condition) { return ctrl.CallFunction_Three('AddCandleByCache',targetScope, condition); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueOfGraphByKey = function(key,targetScope,value) { return ctrl.CallFunction_Four('SetValueOfGraphByKey',key,targetScope,value); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueOfGraph = function(targetScope, value) { return ctrl.CallFunction_Three('SetValueOfGraph',targetScope, value); }");
            scriptText.AppendLine();
            scriptText.Append("SetPropertyByFlag = function(targetScope,property,value,flag) { return ctrl.CallFunction_Five('SetPropertyByFlag',targetScope,property,value,flag); }");
            scriptText.AppendLine();
            scriptText.Append("SetProperty = function(targetScope,property,value) { return ctrl.CallFunction_Four('SetProperty',targetScope,property,value); }");
            scriptText.AppendLine();
            scriptText.Append("GetPropertyByFlag = function(targetScope, property, flag) { return ctrl.CallFunction_Four('GetPropertyByFlag',targetScope, property, flag); }");
            scriptText.AppendLine();
            scriptText.Append("GetProperty = function(targetScope, property) { return ctrl.CallFunction_Three('GetProperty',targetScope, property); }");
            scriptText.AppendLine();
            scriptText.Append("ShowTabPageByName = function(targetScope,name) { return ctrl.CallFunction_Three('ShowTabPageByName',targetScope,name); }");
            scriptText.AppendLine();
            scriptText.Append("ShowTabPageByIndex = function(targetScope, index) { return ctrl.CallFunction_Three('ShowTabPageByIndex',targetScope, index); }");
            scriptText.AppendLine();
            scriptText.Append("SetTabPageTitleByIndex = function(targetScope,index,title) { return ctrl.CallFunction_Four('SetTabPageTitleByIndex',targetScope,index,title); }");
            scriptText.AppendLine();
            // With eight parameters this is the only wrapper that needs CallFunction_Nine, the
            // largest overload; a new wrapper with more parameters would need a new overload in
            // .NET as well.
            scriptText.Append("AddCandle = function(targetScope,candleName,open,high,low,close,upColor,downColor) { return ctrl.CallFunction_Nine('AddCandle',targetScope,candleName,open,high,low,close,upColor,downColor); }");
            scriptText.AppendLine();
            scriptText.Append("AddContrastCandle = function(targetScope, condition) { return ctrl.CallFunction_Three('AddContrastCandle',targetScope, condition); }");
            scriptText.AppendLine();
            scriptText.Append("RefreshGraph = function(receiverScope,lt) { return ctrl.CallFunction_Three('RefreshGraph',receiverScope,lt); }");
            scriptText.AppendLine();
            scriptText.Append("RefreshTable = function(receiverScope,lt) { return ctrl.CallFunction_Three('RefreshTable',receiverScope,lt); }");
            scriptText.AppendLine();
            scriptText.Append("RemoveSelectedRows = function(targetScope) { return ctrl.CallFunction_Two('RemoveSelectedRows',targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("InsertRowToTable = function(targetScope, lt) { return ctrl.CallFunction_Three('InsertRowToTable',targetScope, lt); }");
            scriptText.AppendLine();
            scriptText.Append("SetDataSourceFromTable = function(targetScope,tableScope,filter,valueMember,displayMember) { return ctrl.CallFunction_Six('SetDataSourceFromTable',targetScope,tableScope,filter,valueMember,displayMember); }");
            scriptText.AppendLine();
            scriptText.Append("AddDataSourceRow = function(targetScope, key,value) { return ctrl.CallFunction_Four('AddDataSourceRow',targetScope, key,value); }");
            scriptText.AppendLine();
            scriptText.Append("RemoveDataSourceRow = function(targetScope, key, value) { return ctrl.CallFunction_Four('RemoveDataSourceRow',targetScope, key, value); }");
            scriptText.AppendLine();
            scriptText.Append("GetTableRowsCount = function(targetScope) { return ctrl.CallFunction_Two('GetTableRowsCount',targetScope); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTableByRowIndex = function(tableScope,index,property) { return ctrl.CallFunction_Four('GetValueFromTableByRowIndex',tableScope,index,property); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToStatisticsTable = function(tableScope, property,value) { return ctrl.CallFunction_Four('SetValueToStatisticsTable',tableScope, property,value); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromStatisticsTable = function(tableScope, property) { return ctrl.CallFunction_Three('GetValueFromStatisticsTable',tableScope, property); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToTreeNode = function(tableScope,position,property,value) { return ctrl.CallFunction_Five('SetValueToTreeNode',tableScope,position,property,value); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTreeNode = function(tableScope,position,property) { return ctrl.CallFunction_Four('GetValueFromTreeNode',tableScope,position,property); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTable = function(tableScope,position,property) { return ctrl.CallFunction_Four('GetValueFromTable',tableScope,position,property); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToTable = function(tableScope,position,property,value) { return ctrl.CallFunction_Five('SetValueToTable',tableScope,position,property,value); }");
            scriptText.AppendLine();

            // RegistOutEvent and StartSM take seven parameters each and are the wrappers that use
            // CallFunction_Eight.
            scriptText.Append("RegistOutEvent = function(portfolioID,strategyID,versionID,eventID,fieldList,condition,cbFuncName) { return ctrl.CallFunction_Eight('RegistOutEvent',portfolioID,strategyID,versionID,eventID,fieldList,condition,cbFuncName); }");
            scriptText.AppendLine();
            scriptText.Append("RefreshOutEventByRequestID = function(requestID,condition) { return ctrl.CallFunction_Three('RefreshOutEventByRequestID',requestID,condition); }");
            scriptText.AppendLine();
            scriptText.Append("UnrequestEvent = function(portfolioID,strategyID,versionID,eventID,requestID) { return ctrl.CallFunction_Six('UnrequestEvent',portfolioID,strategyID,versionID,eventID,requestID); }");
            scriptText.AppendLine();

            scriptText.Append("SendSCSMessage = function(parameters) { return ctrl.CallFunction_Two('SendSCSMessage',parameters); }");
            scriptText.AppendLine();
            scriptText.Append("StartSM = function(portfolioID,portfolioCode,strategyID, strategyName,versionID,publishType,userID) { return ctrl.CallFunction_Eight('StartSM',portfolioID,portfolioCode,strategyID, strategyName,versionID,publishType,userID); }");
            scriptText.AppendLine();
            scriptText.Append("GetCurrentWSID = function() { return ctrl.CallFunction_One('GetCurrentWSID'); }");
            scriptText.AppendLine();
            scriptText.Append("EnumWSID = function(lt) { return ctrl.CallFunction_Two('EnumWSID',lt); }");
            scriptText.AppendLine();
            // The ...ByWSID wrappers from here on repeat earlier wrappers with uniqueKeyCode
            // appended as the last parameter, so they move up one overload, e.g. SetProperty uses
            // CallFunction_Four while SetPropertyByWSID uses CallFunction_Five.
            scriptText.Append("SetPropertyByWSID = function(targetScope,property,value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetPropertyByWSID',targetScope,property,value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetPropertyByWSID = function(targetScope,property,uniqueKeyCode) { return ctrl.CallFunction_Four('GetPropertyByWSID',targetScope,property,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("ShowTabPageByNameByWSID = function(targetScope, name,uniqueKeyCode) { return ctrl.CallFunction_Four('ShowTabPageByNameByWSID',targetScope, name,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("ShowTabPageByIndexByWSID = function(targetScope, index, uniqueKeyCode) { return ctrl.CallFunction_Four('ShowTabPageByIndexByWSID',targetScope, index, uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetDataSourceFromTableByWSID = function(targetScope,tableScope,filter,valueMember,displayMember,uniqueKeyCode) { return ctrl.CallFunction_Seven('SetDataSourceFromTableByWSID',targetScope,tableScope,filter,valueMember,displayMember,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("AddDataSourceRowByWSID = function(targetScope, key,value,uniqueKeyCode) { return ctrl.CallFunction_Five('AddDataSourceRowByWSID',targetScope, key,value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("RemoveDataSourceRowByWSID = function(targetScope, key, value,uniqueKeyCode) { return ctrl.CallFunction_Five('RemoveDataSourceRowByWSID',targetScope, key, value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("RemoveSelectedRowsByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('RemoveSelectedRowsByWSID',targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("InsertRowToTableByWSID = function(targetScope, lt,uniqueKeyCode) { return ctrl.CallFunction_Four('InsertRowToTableByWSID',targetScope, lt,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetTableRowsCountByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('GetTableRowsCountByWSID',targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTableByRowIndexByWSID = function(tableScope,index,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTableByRowIndexByWSID',tableScope,index,property,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToTreeNodeByWSID = function(tableScope,position,property,value,uniqueKeyCode) { return ctrl.CallFunction_Six('SetValueToTreeNodeByWSID',tableScope,position,property,value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTreeNodeByWSID = function(tableScope,position,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTreeNodeByWSID',tableScope,position,property,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromTableByWSID = function(tableScope,position,property,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueFromTableByWSID',tableScope,position,property,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToTableByWSID = function(tableScope,position,property,value,uniqueKeyCode) { return ctrl.CallFunction_Six('SetValueToTableByWSID',tableScope,position,property,value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("CloseParentFormByWSID = function (targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('CloseParentFormByWSID',targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetParentFormPropertyByWSID = function (targetScope, property, value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetParentFormPropertyByWSID',targetScope, property, value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SelectAllCheckBoxOfTableByWSID = function (targetScope, checkBoxTarget, key, trueValue, falseValue,uniqueKeyCode) { return ctrl.CallFunction_Seven('SelectAllCheckBoxOfTableByWSID',targetScope, checkBoxTarget, key, trueValue, falseValue,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SelectInvertCheckBoxOfTableByWSID = function (targetScope, key, trueValue, falseValue,uniqueKeyCode) { return ctrl.CallFunction_Six('SelectInvertCheckBoxOfTableByWSID',targetScope, key, trueValue, falseValue,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("ExpandOrCollapseAllByWSID = function (targetScope, type,uniqueKeyCode) { return ctrl.CallFunction_Four('ExpandOrCollapseAllByWSID',targetScope, type,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetSpinByPriceTickByWSID = function (issueCode, targetScope,uniqueKeyCode) { return ctrl.CallFunction_Four('SetSpinByPriceTickByWSID',issueCode, targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetSpinByIssueMasterByWSID = function (issueCode, targetScope,uniqueKeyCode) { return ctrl.CallFunction_Four('SetSpinByIssueMasterByWSID',issueCode, targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueToStatisticsTableByWSID = function(tableScope, property,value,uniqueKeyCode) { return ctrl.CallFunction_Five('SetValueToStatisticsTableByWSID',tableScope, property,value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueFromStatisticsTableByWSID = function(tableScope, property,uniqueKeyCode) { return ctrl.CallFunction_Four('GetValueFromStatisticsTableByWSID',tableScope, property,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("RefreshGraphByWSID = function(receiverScope,lt,uniqueKeyCode) { return ctrl.CallFunction_Four('RefreshGraphByWSID',receiverScope,lt,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("RefreshTableByWSID = function(receiverScope,lt,uniqueKeyCode) { return ctrl.CallFunction_Four('RefreshTableByWSID',receiverScope,lt,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("SetValueOfGraphByWSID = function(targetScope,value,uniqueKeyCode) { return ctrl.CallFunction_Four('SetValueOfGraphByWSID',targetScope, value,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetValueOfGraphByWSID = function(targetScope,field,index,uniqueKeyCode) { return ctrl.CallFunction_Five('GetValueOfGraphByWSID',targetScope,field, index,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetRecordOfGraphByWSID = function(targetScope,uniqueKeyCode) { return ctrl.CallFunction_Three('GetRecordOfGraphByWSID',targetScope,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetSourceValueOfGraphByWSID = function(targetScope,field,index,uniqueKeyCode) { return ctrl.CallFunction_Five('GetSourceValueOfGraphByWSID',targetScope,field,index,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("AddContrastCandleByWSID = function(targetScope,condition,uniqueKeyCode) { return ctrl.CallFunction_Four('AddContrastCandleByWSID',targetScope, condition,uniqueKeyCode); }");
            scriptText.AppendLine();
            scriptText.Append("GetStrategys = function(userID) { return ctrl.CallFunction_Two('GetStrategys',userID); }");
            scriptText.AppendLine();
            scriptText.Append("ViewSMLayout = function(xmlContent) { return ctrl.CallFunction_Two('ViewSMLayout',xmlContent); }");
            scriptText.AppendLine();
            // Every wrapper is defined by assigning to an undeclared name, which creates a global
            // in non-strict JavaScript, and Document.InvokeScript can find functions such as
            // JsArray_Create only because they are global.
            AddJavaScript(scriptText.ToString());

        }
        
        /// <summary>
        /// Inserts a script element into the current page; Document and Document.Body must already
        /// exist, otherwise this throws a NullReferenceException, which InitJs does not catch.
        /// </summary>
        public void AddJavaScript(string jsText)
        {
            HtmlElement scriptEl = this.Document.CreateElement("Script");
            scriptEl.SetAttribute("type", "text/javascript");
            // The code is set through the element's text, so it is inline script rather than a
            // reference to a separate file.
            scriptEl.SetAttribute("text", jsText);
            this.Document.Body.AppendChild(scriptEl);
        }

        public LuaTable JsTableToLuaTable(object array)
        {
            System.Guid id = System.Guid.NewGuid();
            string commentFileName = id.ToString();

            JsTable jsTable = array as JsTable;
            Dictionary<object, object> table = jsTable.Table;
            lock (table)
            {
                if (table != null)
                {
                    foreach (object key in table.Keys)
                    {
                    }
                }
            }
            
            return null;
        }
        /// <summary>
        /// Copies each key and value of a Lua table into a new JsTable, so script gets a snapshot
        /// that later changes to the Lua table do not reach.
        /// </summary>
        public JsTable LuaTableToJsTable(object luaTable)
        {
            JsTable jsTable = new JsTable();
            // Input that is not a LuaTable, including null, gives an empty JsTable rather than
            // null.
            LuaTable table = luaTable as LuaTable;
            if (table != null)
                foreach (object key in table.Keys)
                {
                    // Values are copied as they are, so a nested LuaTable stays a LuaTable inside
                    // the JsTable; the indexer overwrites rather than throwing if the same key
                    // comes up twice.
                    jsTable.Table[key] = table[key];
                }
            return jsTable;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion

        /// <summary>
        /// These fixed-arity entry points are the targets of the wrappers injected by InitJs; the
        /// number in each name counts every argument including the function name, so One takes only
        /// the name and Nine takes the name plus eight values, and all of them pass the arguments
        /// on in order so CallLuaFunction receives the name first.
        /// </summary>
        public object CallFunction_One(object function)
        {
            return this.CallLuaFunction(function);
        }

        public object CallFunction_Two(object function, object paramA)
        {
            return this.CallLuaFunction(function, paramA);
        }

        public object CallFunction_Three(object function, object paramA, object paramB)
        {
            return this.CallLuaFunction(function, paramA, paramB);
        }

        public object CallFunction_Four(object function, object paramA, object paramB, object paramC)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC);
        }

        public object CallFunction_Five(object function, object paramA, object paramB, object paramC, object paramD)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC, paramD);
        }

        public object CallFunction_Six(object function, object paramA, object paramB, object paramC, object paramD, object paramE)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC, paramD, paramE);
        }

        public object CallFunction_Seven(object function, object paramA, object paramB, object paramC, object paramD, object paramE, object paramF)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC, paramD, paramE, paramF);
        }

        public object CallFunction_Eight(object function, object paramA, object paramB, object paramC, object paramD, object paramE, object paramF, object paramG)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC, paramD, paramE, paramF, paramG);
        }

        public object CallFunction_Nine(object function, object paramA, object paramB, object paramC, object paramD, object paramE, object paramF, object paramG, object paramH)
        {
            return this.CallLuaFunction(function, paramA, paramB, paramC, paramD, paramE, paramF, paramG, paramH);
        }




        #region jsTable

        /// <summary>
        /// Returns a new, empty table that script holds as a reference and passes back into the
        /// other JsTable_ methods.
        /// </summary>
        public JsTable JsTable_Create()
        {
            JsTable jsTable = new JsTable();
            return jsTable;
        }
        /// <summary>
        /// The indexer overwrites an existing key instead of throwing on a duplicate, e.g. adding
        /// key 'a' with 1 and then with 2 leaves one entry with value 2; the lock serialises this
        /// with the other JsTable_ methods that lock the same dictionary.
        /// </summary>
        public void JsTable_Add(object table, object key, object value)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                jsTable.Table[key] = value;
            }
        }
        /// <summary>
        /// Removing a key that is not present does nothing and raises no error.
        /// </summary>
        public void JsTable_Remove(object table, object key)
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
        /// Returns null both for a missing key and for a key stored with a null value; script has
        /// to call JsTable_Contains to tell the two apart.
        /// </summary>
        public object JsTable_Get(object table, object key)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                if (jsTable.Table.ContainsKey(key))
                {
                    return jsTable.Table[key];
                }
            }
            return null;
        }
        public object JsTable_Length(object table)
        {
            JsTable jsTable = table as JsTable;
            return jsTable.Table.Count;
        }
        /// <summary>
        /// Returns the result boxed as a bool so the script wrapper receives a plain true or false.
        /// </summary>
        public object JsTable_Contains(object table, object key)
        {
            JsTable jsTable = table as JsTable;
            lock (jsTable.Table)
            {
                if (jsTable.Table.ContainsKey(key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a native JavaScript array by calling the page's JsArray_Create and then
        /// JsArray_Add once per key, so InitJs must already have run; e.g. a table holding a:1 and
        /// b:2 yields ['a','b'] in dictionary enumeration order.
        /// </summary>
        public object JsTable_GetKeys(object table)
        {
            JsTable jsTable = table as JsTable;
            Dictionary<object, object> dic = jsTable.Table;
            lock (dic)
            {
                // An empty table returns null rather than an empty array, so script should check
                // for null before reading the length.
                if (dic != null && dic.Count > 0)
                {
                    object array = this.Document.InvokeScript("JsArray_Create");
                    foreach (object item in dic.Keys)
                    {
                        this.Document.InvokeScript("JsArray_Add", new object[] { array, item });
                    }
                    return array;
                }
            }
            return null;
        }
        /// <summary>
        /// Same steps as JsTable_GetKeys but over the values, e.g. a:1 and b:2 yield [1,2]; an
        /// empty table again returns null.
        /// </summary>
        public object JsTable_GetValues(object table)
        {
            JsTable jsTable = table as JsTable;
            Dictionary<object, object> dic = jsTable.Table;
            lock (dic)
            {
                if (dic != null && dic.Count > 0)
                {
                    object array = this.Document.InvokeScript("JsArray_Create");
                    foreach (object item in dic.Values)
                    {
                        this.Document.InvokeScript("JsArray_Add", new object[] { array, item });
                    }
                    return array;
                }
            }
            return null;
        }

        #endregion jsTable

        /// <summary>
        /// Key/value container passed to script by reference; keys use default object equality, so
        /// strings match by content but a boxed int 1 and a boxed double 1.0 are different keys.
        /// </summary>
        public class JsTable
        {
            Dictionary<object, object> table = new Dictionary<object, object>();
            /// <summary>
            /// The setter replaces the whole dictionary; the JsTable_ methods lock whichever
            /// dictionary instance is current when they run.
            /// </summary>
            public Dictionary<object, object> Table { get { return table; } set { table = value; } }
        }

        /// <summary>
        /// Calls a named page function with arguments taken from a Lua table, converting nested Lua
        /// tables to JsTable on the way in; any exception is logged and null is returned.
        /// </summary>
        public object InvokeJavaScript(string scriptName, LuaTable args)
        {
            object result = null;
            try
            {
                List<object> argslist = new List<object>();
                // A null table and a table with no values are treated the same and lead to a call
                // with no arguments.
                if (args != null && args.Values.Count > 0)
                {
                    // Arguments are passed in the order args.Values enumerates them, not by key.
                    foreach (object o in args.Values)
                    {
                        if (o is LuaTable)
                        {
                            argslist.Add(this.LuaTableToJsTable(o));
                        }
                        else
                        {
                            argslist.Add(o);
                        }
                    }
                }
                // With no arguments the parameterless InvokeScript overload is used instead of
                // passing an empty array.
                if (argslist.Count == 0)
                {
                    result = this.Document.InvokeScript(scriptName);
                }
                else
                {
                    result = this.Document.InvokeScript(scriptName, argslist.ToArray());
                }
                if (result is JsTable)
                {
                    result = this.JsTableToLuaTable(result);
                }
            }
            catch (Exception err)
            {
                log.Error(err);
            }
            return result;
        }

        public object InvokeLuaScript(object scriptname, object args)
        {
            object result = null;
            try
            {
                List<object> argslist = new List<object>();
                // When args is non-null it has to be enumerable; otherwise the cast throws, the
                // exception is logged and null is returned.
                if (args != null)
                {
                    foreach (object o in (IEnumerable)args)
                    {
                        if (o is JsTable)
                        {
                            argslist.Add(this.JsTableToLuaTable(o));
                        }
                        else
                        {
                            argslist.Add(o);
                        }
                    }
                }
                object[] res = null;
                if (res != null && res.Length > 0)
                {
                    result = res[0];
                    if (result is LuaTable)
                    {
                        result = this.LuaTableToJsTable(result);
                    }
                }
            }
            catch (Exception err)
            {
                log.Error(err);
            }
            return result;
        }

        public object CallLuaFunction(params object[] args)
        {
            object result = null;
            try
            {
                int size = args.Length;
            }
            catch (Exception err)
            {
                log.Error(err);
            }
            return result;
        }
    }
}
