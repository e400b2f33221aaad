/*
 * Holds one folder-permission record for the knowledge base: the project, folder and work project
 * it belongs to, the owner and owner type, and a set of int flags for what that owner may do in
 * the folder. FillData loads every field from one DataRow, or from the first row of the dataset's
 * KnowledgeFolderPriviledges table when no row is given. Until FillData runs, or until the setters
 * are used, every value is 0. The class is marked Serializable so that whole instances can be
 * serialized.
 */
using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge
{
	//==============================================================================
	//
	//	类名：KnowledgeFolderPriviledgesLogic
	//	概述：知识文件夹权限，后台代码
	//
	//==============================================================================
	[Serializable()]
	public class KnowledgeFolderPriviledgesLogic : ZentaTix.WebService.Framework.DataUtility.BaseLogic
	{
		#region 数据属性

		// 项目ID
		public int ProjectID
		{
			// The properties read and write the backing fields directly, with no checks or range
			// limits.
			get { return projectID; }
			set { projectID = value; }
		}

		// 目录ID
		public int FolderID
		{
			get { return folderID; }
			set { folderID = value; }
		}

		// 工作项目ID
		public int WorkProjectID
		{
			get { return workProjectID; }
			set { workProjectID = value; }
		}

		// Owner ID
		public int OwnerID
		{
			get { return ownerID; }
			set { ownerID = value; }
		}

		// Owner Type
		public int OwnerType
		{
			get { return ownerType; }
			set { ownerType = value; }
		}

		// 是否是Folder的Owner
		public int IsFolderOwner
		{
			get { return isFolderOwner; }
			set { isFolderOwner = value; }
		}

		// 能否添加子目录
		public int CanAddSubFolder
		{
			get { return canAddSubFolder; }
			set { canAddSubFolder = value; }
		}

		// 能否添加知识项目
		public int CanAddKnowledgeItem
		{
			get { return canAddKnowledgeItem; }
			set { canAddKnowledgeItem = value; }
		}

		// 能否列出目录里所有知识条目
		public int CanListKnowledgeItem
		{
			get { return canListKnowledgeItem; }
			set { canListKnowledgeItem = value; }
		}

		// 能否删除目录里知识条目
		public int CanDeleteKnowledgeItem
		{
			get { return canDeleteKnowledgeItem; }
			set { canDeleteKnowledgeItem = value; }
		}

        // 能否删除目录
        public int CanDeleteFolder
        {
            get { return canDeleteFolder; }
            set { canDeleteFolder = value; }
        }

		// 能否打开目录里知识条目
		public int CanOpenKnowledgeItem
		{
			get { return canOpenKnowledgeItem; }
			set { canOpenKnowledgeItem = value; }
		}

		// 能否改名
		public int CanRename
		{
			get { return canRename; }
			set { canRename = value; }
		}

		// 能否Check_in,Check_out知识条目
		public int CanCheckinCheckOutKnowledgeItem
		{
			get { return canCheckinCheckOutKnowledgeItem; }
			set { canCheckinCheckOutKnowledgeItem = value; }
		}

		#endregion

		#region 内部数据
		/// <summary>
		/// All fields start at 0, which is what a caller sees for any value not yet loaded or set.
		/// </summary>
		private int projectID = 0;
		private int folderID = 0;
		private int workProjectID = 0;
		private int ownerID = 0;
		private int ownerType = 0;
		private int isFolderOwner = 0;
		private int canAddSubFolder = 0;
		private int canAddKnowledgeItem = 0;
		private int canListKnowledgeItem = 0;
		private int canDeleteKnowledgeItem = 0;
        private int canDeleteFolder = 0;
		private int canOpenKnowledgeItem = 0;
		private int canRename = 0;
		private int canCheckinCheckOutKnowledgeItem = 0;
		#endregion

		#region 接口方法
		/// <summary>
		/// 得到传入的DataRow中的数据,如果Row为Null的话就读入DataSet.Tables("KnowledgeFolderPriviledges").Rows[0]
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="ds"></param>
		public void FillData(DataRow dr, DataSet ds)
		{
			// A null row makes the method fall back to the first row of the
			// KnowledgeFolderPriviledges table in ds. In that case a null ds, a missing table (the
			// name lookup returns null) or an empty table (Rows[0] throws
			// IndexOutOfRangeException) ends in an exception.
			if (dr == null)
			{
				dr = ds.Tables["KnowledgeFolderPriviledges"].Rows[0];
			}

			// Each value is unboxed with (int). A DBNull or a non-Int32 value throws
			// InvalidCastException, and a missing column throws ArgumentException, so the source
			// row must contain all fourteen columns as non-null integers.
			projectID = (int)dr["ProjectID"];
			folderID = (int)dr["FolderID"];
			workProjectID = (int)dr["WorkProjectID"];

			ownerID = (int)dr["OwnerID"];
			ownerType = (int)dr["OwnerType"];
			isFolderOwner = (int)dr["IsFolderOwner"];

			canAddSubFolder = (int)dr["CanAddSubFolder"];
			canAddKnowledgeItem = (int)dr["CanAddKnowledgeItem"];
			canDeleteKnowledgeItem = (int)dr["CanDeleteKnowledgeItem"];
			canOpenKnowledgeItem = (int)dr["CanOpenKnowledgeItem"];
			canListKnowledgeItem = (int)dr["CanListKnowledgeItem"];
			canRename = (int)dr["CanRename"];
			canCheckinCheckOutKnowledgeItem = (int)dr["CanCheckinCheckOutKnowledgeItem"];
            canDeleteFolder = (int)dr["CanDeleteFolder"];
		}
		#endregion

	}
}
