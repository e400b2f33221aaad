using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    /// <summary>
    /// The custom fields of a project's knowledge items with their select items.
    /// </summary>
    [Serializable]
    public class GUIKnowledgeFieldLogicCollection : BaseLogic
    {
        private List<GUIFieldsLogic> knowledgeFields = new List<GUIFieldsLogic>();

        public List<GUIFieldsLogic> KnowledgeFields
        {
            get { return knowledgeFields; }
            set { knowledgeFields = value; }
        }

        /// <summary>
        /// Adds one field per GUIKnowledgeField row, with the GUIKnowledgeFieldSelectItem rows of
        /// its FieldID.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            foreach (DataRow tempDr in ds.Tables["GUIKnowledgeField"].Rows)
            {
                GUIFieldsLogic knowledgeField = new GUIFieldsLogic();
                knowledgeField.FillData(tempDr, ds);
                foreach (DataRow itemDr in ds.Tables["GUIKnowledgeFieldSelectItem"].Select("FieldID = " + knowledgeField.FieldID))
                {
                    GUIFieldSelectItemLogic item = new GUIFieldSelectItemLogic();
                    item.FillData(itemDr, ds);
                    knowledgeField.FieldSelectItems.Add(item);
                }

                knowledgeFields.Add(knowledgeField);
            }
        }
    }
}
