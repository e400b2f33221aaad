/*
 * Builds and sends a G31 request carrying release information for a strategy server, and reads the
 * merge result from its reply. SendMsg stops quietly if InitMsg fails. Otherwise it fills the
 * fields on ResultHandle, names G32 as the reply, sends through the base class, and only then
 * removes CodeID's entry from CachedG04. GetMsg reads the base fields and then MergedFlag and
 * MergedCode. Errors in either path are logged and not rethrown.
 */
using System;
using System.Text;
using log4net;
using LuaFrameWork.SystemFile;
using LuaFrameWork.Messages;

namespace LuaFrameWork.SCSMessage
{
    public class G31 : SCSBaseMessage
    {
        private string m_functionName = string.Empty;
        private string m_releaseNo = string.Empty;
        private string m_releaseNote = string.Empty;
        private string m_reserveString = string.Empty;
        private string m_mergedFlag = string.Empty;
        private string m_mergedCode = string.Empty;
        private string m_publishType = String.Empty;

        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }

        public string ReleaseNo
        {
            get { return m_releaseNo; }
            set { m_releaseNo = value; }
        }

        public string ReleaseNote
        {
            get { return m_releaseNote; }
            set { m_releaseNote = value; }
        }

        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }

        public string MergedFlag
        {
            get { return m_mergedFlag; }
            set { m_mergedFlag = value; }
        }

        public string MergedCode
        {
            get { return m_mergedCode; }
            set { m_mergedCode = value; }
        }

        public string PublishType
        {
            get { return m_publishType; }
            set { m_publishType = value; }
        }

        public override void SendMsg()
        {
            try
            {
                if (!InitMsg()) return;

                // Identifier fields pass their char count as the length, while free-text fields
                // pass their UTF-8 byte count. For a note of 版本, Length is 2 but the byte count is
                // 6.
                MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, CodeID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "ReleaseNo", ReleaseNo, Encoding.UTF8.GetByteCount(ReleaseNo));
                MethodFormCppDll.setCharField(ResultHandle, "ReleaseNote", ReleaseNote, Encoding.UTF8.GetByteCount(ReleaseNote));
                MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                // Any value a caller set in ReserveString is overwritten, so it is always sent
                // empty with length 0.
                ReserveString = "";
                MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                MethodFormCppDll.setCharField(ResultHandle, "Details", Details, Encoding.UTF8.GetByteCount(Details));
                MethodFormCppDll.setCharField(ResultHandle, "PublishType", PublishType, Encoding.UTF8.GetByteCount(PublishType));

                ResponseMessgageID = "G32";
                base.SendMsg();

                // If base.SendMsg throws, this cache removal is skipped and the exception is only
                // logged.
                CachedG04.GetInstance().DeleteStrategyCachInfo(CodeID);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();

                MergedFlag = GetCharField("MergedFlag");
                MergedCode = GetCharField("MergedCode");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
