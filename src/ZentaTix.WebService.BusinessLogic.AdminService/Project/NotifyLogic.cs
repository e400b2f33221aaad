/*
 * Static methods that load, fetch, add, change and delete a project's notifications and list its
 * notification types. Every method follows one path: create a BaseAccessCollection and a DBAccess
 * instance, have a new TaskTopNotifyAccess or TaskTopNotifyTypeAccess build one command, add it to
 * the collection, then run the collection with ExecuteDataSet for reads or ExecuteNonQuery for
 * writes. A method that creates a record first takes a new key from IDGenerator under the name
 * "TaskTopNotify" and writes it into the caller's row, so the row holds that key after the call.
 * No state is kept between calls.
 */
using System;

using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project
{
    public class NotifyLogic : BaseLogic
    {

        /// <summary>
        /// Runs one select for the project and returns the DataSet the collection fills; query is
        /// passed unchanged to TaskTopNotifyAccess.SelectRecord.
        /// </summary>
        public static DataSet LoadProjectNotify(int projectID, string query)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();


            BaseAccess taskTopNotifyAccess = new TaskTopNotifyAccess();
            ((TaskTopNotifyAccess)taskTopNotifyAccess).SelectRecord(access, projectID, query);
            bac.Add(taskTopNotifyAccess);

            DataSet ds = bac.ExecuteDataSet();

            return ds;
        }




        /// <summary>
        /// Fetches a single notification through the SelectRecord overload that takes both the
        /// project and the notification ID.
        /// </summary>
        public static DataSet GetNotify(int projectID, int notifyID)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();


            BaseAccess taskTopNotifyAccess = new TaskTopNotifyAccess();
            ((TaskTopNotifyAccess)taskTopNotifyAccess).SelectRecord(access, projectID, notifyID);
            bac.Add(taskTopNotifyAccess);


            DataSet ds = bac.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Lists the notification types of one project, using TaskTopNotifyTypeAccess instead of
        /// the notification access class.
        /// </summary>
        public static DataSet GetNotifyType(int projectID)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();


            BaseAccess notifyTypeAccess = new TaskTopNotifyTypeAccess();
            ((TaskTopNotifyTypeAccess)notifyTypeAccess).SelectRecord(access, projectID);
            bac.Add(notifyTypeAccess);


            DataSet ds = bac.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Any NotifyID already in dr is overwritten before the insert. For example, if the
        /// generator yields 42, dr["NotifyID"] becomes 42 and 42 is returned; the final unboxing
        /// cast needs the column to hold an Int32.
        /// </summary>
        public static int InsertNotify(DataRow dr)
        {
            //获取主键
            dr["NotifyID"] = IDGenerator.GetID("TaskTopNotify");


            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();

            BaseAccess folderAccess = new TaskTopNotifyAccess();
            ((TaskTopNotifyAccess)folderAccess).InsertRecord(access, dr);
            bac.Add(folderAccess);


            // The key was written into dr before this runs, so if the insert throws, dr still
            // holds the generated ID.
            bac.ExecuteNonQuery();
            return (int)dr["NotifyID"];
        }

        /// <summary>
        /// A row loaded through GetNotify and then edited is Modified, so it is updated under its
        /// existing NotifyID, and that same ID is returned.
        /// </summary>
        public static int UpdateNotify(System.Data.DataRow dr)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();

            //修改技术支持通知
            BaseAccess topicNotifyAccess = new TaskTopNotifyAccess();
            // A Modified or Unchanged row is updated. Any other state, including Added, gets a new
            // NotifyID and is inserted as a new notification.
            if (dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Unchanged)
            {
                //修改技术支持通知
                ((TaskTopNotifyAccess)topicNotifyAccess).UpdateRecord(access, dr);
            }
            else//添加技术支持通知
            {
                dr["NotifyID"] = IDGenerator.GetID("TaskTopNotify");
                ((TaskTopNotifyAccess)topicNotifyAccess).InsertRecord(access, dr);
            }

            bac.Add(topicNotifyAccess);


            bac.ExecuteNonQuery();

            return (int)dr["NotifyID"];
        }


        /// <summary>
        /// Returns the notifyID argument unchanged, whether or not a record was removed.
        /// </summary>
        public static int DeleteNotify(int projectID, int notifyID)
        {
            BaseAccessCollection bac = new BaseAccessCollection();

            DBAccess access = DBAccess.CreateInstance();

            BaseAccess topicNotifyAccess = new TaskTopNotifyAccess();
            ((TaskTopNotifyAccess)topicNotifyAccess).Deleterecord(access, projectID, notifyID);
            bac.Add(topicNotifyAccess);



            bac.ExecuteNonQuery();

            return notifyID;
        }

        public static DataSet GetNotify(int projectID)
        {
            throw new Exception("The method or operation is not implemented.");
        }




    }
}
