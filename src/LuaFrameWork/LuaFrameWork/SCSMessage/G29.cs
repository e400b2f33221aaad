/*
 * Fills a native message handle with release-library fields and sends it with G30 as the expected
 * reply, then drops the cached entry for the same function name. SendMsg writes each field through
 * setCharField after InitMsg succeeds. VersionID and UserID are not declared in this class. Send
 * failures are logged and swallowed, while GetMsg logs and rethrows.
 */
using System;
using System.Text;
using LuaFrameWork.Messages;

namespace LuaFrameWork.SCSMessage
{
    public class G29 : SCSBaseMessage
    {
        private string m_functionName = string.Empty;
        private string m_releaseNo = string.Empty;
        private string m_releaseNote = string.Empty;
        private string m_reserveString = string.Empty;

        /// <summary>
        /// 版本库的功能描述字段
        /// </summary>
        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }

        /// <summary>
        /// 物理文件Id
        /// </summary>
        public string ReleaseNo
        {
            get { return m_releaseNo; }
            set { m_releaseNo = value; }
        }

        /// <summary>
        /// 物理文件内容
        /// </summary>
        public string ReleaseNote
        {
            get { return m_releaseNote; }
            set { m_releaseNote = value; }
        }
        

        /// <summary>
        /// 保留字段
        /// </summary>
        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }



        /// <summary>
        /// 发送G29消息
        /// </summary>
        override public void SendMsg()
        {
            // Any exception here, including one from base.SendMsg, is logged and not passed on, so
            // callers cannot tell a failed send from a successful one.
            try
            {
                // When InitMsg returns false, nothing is written or sent and the cache entry is
                // left in place.
                if (!InitMsg()) return;


                // FunctionName, VersionID and UserID pass their character count, while ReleaseNo
                // and ReleaseNote pass their UTF-8 byte count. These differ for non-ASCII text:
                // two Chinese characters count as 2 characters but 6 UTF-8 bytes.
                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "FunctionName", FunctionName, FunctionName.Length);


                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "ReleaseNo", ReleaseNo, Encoding.UTF8.GetByteCount(ReleaseNo));
                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "ReleaseNote", ReleaseNote, Encoding.UTF8.GetByteCount(ReleaseNote));

                // ReserveString is written with a length of 0 whatever its contents.
                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, 0);
                SystemFile.MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                

                // Assigned before base.SendMsg runs, so the base send sees G30 as the response ID.
                ResponseMessgageID = "G30";
                base.SendMsg();
                // Runs only after base.SendMsg returns without throwing, so a failed send keeps
                // the cached strategy info for FunctionName.
                Messages.CachedG04.GetInstance().DeleteStrategyCachInfo(FunctionName);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        override public void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Rethrows after logging, so receive errors reach the caller, unlike send errors.
                throw ex;
            }

        }
    }
}
