/*
 * Pairs a subject with a Lua function name. OnSMMessage calls that function on the VM reached
 * through Mainform.Instance, passing the message body as its only argument; the subject and guid
 * are only stored.
 */
namespace VMSSLua
{
    /// <summary>
    ///  虚拟机内的SM消息监听：收到某主题的消息时，以消息体为参数调用策略中的lua函数
    /// </summary>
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
            Mainform.Instance.PureCLILuaVM.ExecuteFunction(this.m_callBackFunction, messageBody);
        }
    }
}
