/*
 * Builds a request that carries a code's ID, type, version and user. After InitMsg succeeds it
 * writes those fields onto the native message handle, sets G06 as the expected reply and hands the
 * message to the base send; any exception is logged instead of thrown.
 */
using System;
using log4net;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 发送上传EXE/LUA
    /// </summary>
    public class  G05 : SCSBaseMessage
    {
        private string m_reserveString = "";
        /// <summary>
        /// 保留字段
        /// </summary>
        public string ReserveString
        {
            get { return m_reserveString; }
            set { m_reserveString = value; }
        }

        /// <summary>
        /// Returns quietly when InitMsg fails, so no field is written to a handle that was not set
        /// up.
        /// </summary>
        public override void SendMsg()
        {


            try
            {
                if (false == this.InitMsg())
                {
                    return;
                }
				// The lengths passed here are .NET character counts of the ID-style strings.
				MethodFormCppDll.setCharField(this.ResultHandle, "CodeID", this.CodeID, this.CodeID.Length);
				MethodFormCppDll.setCharField(this.ResultHandle, "CodeType", this.CodeType, this.CodeType.Length);
				MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", string.Empty, 0);
				MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", this.VersionID, this.VersionID.Length);
				MethodFormCppDll.setCharField(this.ResultHandle, "UserID", this.UserID, this.UserID.Length);
                // The expected reply ID must be set before base.SendMsg runs, because the send
                // reads it.
                ResponseMessgageID = "G06";
                base.SendMsg();
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
