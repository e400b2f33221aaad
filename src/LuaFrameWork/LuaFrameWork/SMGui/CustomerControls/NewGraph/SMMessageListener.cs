/*
 * Routes a message for a subject to a named Lua function, which runs in the workspace of the
 * dialog whose guid was stored at construction.
 */
namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
    using global::LuaFrameWork;

    public class SMMessageListener
    {
        private string m_callBackFunction = "";
        private string m_guid = "";
        private string m_Subject = "";

        public SMMessageListener(string subject, string callbackFunction, string guid)
        {
            this.m_callBackFunction = callbackFunction;
            this.m_guid = guid;
            this.m_Subject = subject;
        }

        public void OnSMMessage(string messageBody)
        {
            // The workspace is looked up again on every message rather than kept, and the message
            // body is passed as the only argument.
            BaseForm.GetDialogWorkSpace(this.m_guid).LuaTools.ExecuteFunction(this.m_callBackFunction, new object[] { messageBody });
        }
    }
}
