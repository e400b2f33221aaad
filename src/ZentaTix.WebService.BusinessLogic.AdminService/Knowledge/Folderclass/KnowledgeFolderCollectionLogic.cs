/*
 * Turns each row of a DataSet's KnowledgeFolder table into a KnowledgeFolderLogic, filled from
 * that row and the DataSet, and keeps them in row order in a public list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Folderclass
{
    [Serializable]
    public class KnowledgeFolderCollectionLogic : BaseLogic
    {
        private List<KnowledgeFolderLogic> knowledgeFolders =
            new List<KnowledgeFolderLogic>();

        public List<KnowledgeFolderLogic> KnowledgeFolders
        {
            get { return knowledgeFolders; }
            set { knowledgeFolders = value; }
        }

        /// <summary>
        /// The dr argument is not read. The list is appended to, so a second FillData on the same
        /// instance adds every folder again.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            foreach (DataRow tempDr in ds.Tables["KnowledgeFolder"].Rows)
            {
                KnowledgeFolderLogic knowledgeFolder = new KnowledgeFolderLogic();
                knowledgeFolder.FillData(tempDr, ds);

                knowledgeFolders.Add(knowledgeFolder);
            }
        }
    }
}
