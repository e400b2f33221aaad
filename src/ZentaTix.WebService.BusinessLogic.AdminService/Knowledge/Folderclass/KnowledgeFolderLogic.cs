/*
 * Holds one knowledge base folder record: its project, type, title, parent folder, position among
 * siblings, and who created and last modified it and when. FillData copies these from a DataRow,
 * or from the first row of the DataSet's KnowledgeFolder table when no row is given. The class is
 * marked Serializable, so all its fields are included when the object is serialized.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Folderclass
{
    [Serializable]
    public class KnowledgeFolderLogic : BaseLogic
    {
        #region fields
        int projectID = 0;
        int typeID = 0;
        int folderID = 0;
        string folderTitle = "";
        int parentFolderID = 0;
        int displayOrder = 0;
        int createdByPersonID = 0;
        DateTime dateCreated = DateTime.MinValue;
        int modifiedByPersonID = 0;
        DateTime dateModified = DateTime.MinValue;
        #endregion

        #region properties
        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }

        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        public int FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }

        public string FolderTitle
        {
            get { return folderTitle; }
            set { folderTitle = value; }
        }

        public int ParentFolderID
        {
            get { return parentFolderID; }
            set { parentFolderID = value; }
        }

        public int DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        public int CreatedByPersonID
        {
            get { return createdByPersonID; }
            set { createdByPersonID = value; }
        }

        public DateTime DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        public int ModifiedByPersonID
        {
            get { return modifiedByPersonID; }
            set { modifiedByPersonID = value; }
        }

        public DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }

        #endregion

        #region methods
        //Fill record from a datarow
        public void FillData(DataRow dr, DataSet ds)
        {
            // The fallback needs ds to be non-null and to hold a KnowledgeFolder table with at
            // least one row; otherwise indexing throws, and this method catches nothing.
            if (dr == null)
            {
                dr = ds.Tables["KnowledgeFolder"].Rows[0];
            }


            // Integer columns are unboxed directly, so each must be a non-null Int32. Only the
            // title and the two dates have DBNull handling.
            projectID = (int)dr["ProjectID"];
            typeID = (int)dr["TypeID"];
            folderID = (int)dr["FolderID"];
            folderTitle = (dr["FolderTitle"] == System.DBNull.Value ? "" : dr["FolderTitle"].ToString());
            parentFolderID = (int)dr["ParentFolderID"];
            displayOrder = (int)dr["DisplayOrder"];
            createdByPersonID = (int)dr["CreatedByPersonID"];
            // A null date becomes DateTime.Now, the local time at load, rather than the field's
            // DateTime.MinValue default. For example, a folder with no stored DateModified shows
            // the moment it was read.
            dateCreated = (dr["DateCreated"] == System.DBNull.Value ? System.DateTime.Now : Convert.ToDateTime(dr["DateCreated"]));
            modifiedByPersonID = (int)dr["ModifiedByPersonID"];
            dateModified = (dr["DateModified"] == System.DBNull.Value ? System.DateTime.Now : Convert.ToDateTime(dr["DateModified"]));            
        }
        #endregion
    }
}
