/*
 * Builds and sends a G45 message carrying a strategy attach ID, a deal type and the inherited
 * Details text, naming G46 as the expected reply. It also reads the same two fields back from a
 * received message. Both paths log any exception and do not rethrow it.
 */
using System;
using System.Text;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    public class G45 : SCSBaseMessage
    {
        private string m_strategyAttachID = string.Empty;
        private int m_dealType;
        #region <属性>
        public string StrategyAttachID
        {
            get { return m_strategyAttachID; }
            set { m_strategyAttachID = value; }
        }
        public int DealType
        {
            get { return m_dealType; }
            set { m_dealType = value; }
        }
        #endregion

        /// <summary>
        /// If InitMsg fails, nothing is sent. Otherwise the three fields are set on ResultHandle
        /// before base.SendMsg runs. StrategyAttachID passes its character count as the length,
        /// while Details passes its UTF-8 byte count.
        /// </summary>
        public override void SendMsg()
        {
            try
            {
                if (!this.InitMsg())
                {
                    return;
                }
                MethodFormCppDll.setCharField(this.ResultHandle, "StrategyAttachID", this.StrategyAttachID, this.StrategyAttachID.Length);
                MethodFormCppDll.setIntField(this.ResultHandle, "DealType", this.DealType);
                MethodFormCppDll.setCharField(this.ResultHandle, "Details", this.Details, System.Text.Encoding.UTF8.GetByteCount(this.Details));
                this.ResponseMessgageID = "G46";
                base.SendMsg();
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }
        }

        public override void GetMsg()
        {
            try
            {
                // Runs first so the base fields are filled in before the two G45 fields are read.
                base.GetMsg();
                this.m_strategyAttachID = GetCharField("StrategyAttachID");
                this.m_dealType = GetIntField("DealType");
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }
        }


    }
}
