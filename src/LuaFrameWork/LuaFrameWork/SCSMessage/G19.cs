/*
 * Builds and sends a G19 request that carries user, portfolio, strategy server, version and
 * property version fields, and waits for its G20 reply. SendMsg fills the native message fields,
 * registers the message in the shared CallBackClass.G19MsgList under a key made from the
 * portfolio, strategy and version IDs, and then sends it. GetResponse polls that list until the
 * entry is marked as called back or the timeout passes. GetMsg reads the same fields back from a
 * received packet.
 */
using System;


namespace LuaFrameWork.SCSMessage
{
  public class G19 : SCSBaseMessage
   {
     private string m_propertyVersionID = String.Empty;
     public string PropertyVersionID
     {
       set { m_propertyVersionID = value; }
       get { return m_propertyVersionID; }
     }

     private string m_reserveString = String.Empty;     
     public string ReserveString
     {
       set { m_reserveString = value; }
       get { return m_reserveString; }
     }

 //初始化将要被发送的数据包
     public override void SendMsg()
     {
       try
       {
         if (!InitMsg())
            return ;

        //给参数赋值
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, (int)UserID.Length);
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "PortfolioID", PortfolioID, (int)PortfolioID.Length);
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "StrategyServerID", CodeID, (int)CodeID.Length);
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "PropertyVersionID", m_propertyVersionID, (int)PropertyVersionID.Length);
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, (int)VersionID.Length);
         LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(ResultHandle, "ReserveString", m_reserveString);
//设置返回数据的消息类型
         this.ResponseMessgageID = "G20";

        //添加参数回调对象
         CallBackClass.PSV psv;
         lock (CallBackClass.G19MsgList)
         {
           psv = new CallBackClass.PSV();
           psv.portfolioID = this.PortfolioID;
           psv.strategyID = this.CodeID;
           psv.versionID = this.VersionID;
           // Stored before the send, under the portfolio, strategy and version IDs, which are the
           // same three values GetResponse later builds its key from.
           CallBackClass.G19MsgList[psv] = this;
         }
         base.SendMsg();
       }
       catch (Exception ex)
       {
         log.Error(ex);
       }
     }

     public void InitParameterFromList(string parametersXml)
     {

     }

    //解析收到的数据包
     public override void GetMsg()
     {
       try
       {
         base.GetMsg();
         this.UserID = GetCharField("UserID");
         this.PortfolioID = GetCharField("PortfolioID");
         // StrategyServerID maps to CodeID, mirroring SendMsg.
         this.CodeID = GetCharField("StrategyServerID");
         this.VersionID = GetCharField("VersionID");
         m_propertyVersionID = GetCharField("PropertyVersionID");
         m_reserveString = GetCharField("ReserveString");
       }
       catch (Exception ex)
       {
         log.Error(ex);
       }
     }

     public SCSBaseMessage GetResponse()
     {
       DateTime startTime = DateTime.Now;

       while (true)
       {
         CallBackClass.PSV psv = new CallBackClass.PSV();
         psv.portfolioID = this.PortfolioID;
         psv.strategyID = this.CodeID;
         psv.versionID = this.VersionID;
         lock (CallBackClass.G19MsgList)
         {
           // Only an entry whose IsCallBacked is set is taken; it is removed from the shared list
           // so the next G19 with the same key starts fresh.
           if (CallBackClass.G19MsgList.ContainsKey(psv) && CallBackClass.G19MsgList[psv].IsCallBacked)
           {
             SCSBaseMessage retval = CallBackClass.G19MsgList[psv];
             CallBackClass.G19MsgList.Remove(psv);
             return retval;
           }
         }
         System.Threading.Thread.Sleep(100);
         TimeSpan duringTime = DateTime.Now - startTime;
         // The elapsed time is checked after each 100 ms sleep, so with a limit of 3 seconds about
         // 30 polls run before null is returned.
         if (duringTime.TotalSeconds >= CallBackClass.GetOverTimeSecond())
         {
           log.DebugFormat("服务器操作超时!无法取得{0}的回调!", this.MessageType);
           return null;
         }
       }
     }
   }
}
