using System;
using DataAccess.Data;
using LuaFrameWork;
using RaltaVo.Dialogs;

namespace VELRITOR.Dialogs
{
    /// <summary>
    /// The messages of the user's own operations that the client logged on the server
    /// (DTSClientLogTable), newest first.
    /// </summary>
    public class NewsAndLogDialog : GridDialog
    {
        public NewsAndLogDialog()
            : base("消息管理")
        {
            this.Grid.ReadOnly = true;
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("刷新", delegate { this.LoadData(); });
        }

        protected override void LoadData()
        {
            this.Grid.DataSource = new CommonAccess().GetDTSClientLogData(CallBackClass.ClientSession, string.Format(CommonAccess.QUERY_DTSCLIENTLOGTABLE, string.Format("UserID = '{0}' order by CreateTime desc", EscapeSqlValue(CallBackClass.OwnerID))));
        }
    }
}
