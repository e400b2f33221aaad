using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    /// <summary>
    /// The GUI fields of a project with their select items, as the custom-page designer loads them.
    /// </summary>
    [Serializable]
    public class GUIFieldLogicCollection : BaseLogic
    {
        private List<GUIFieldsLogic> guiFields = new List<GUIFieldsLogic>();

        public List<GUIFieldsLogic> GUIFields
        {
            get { return guiFields; }
            set { guiFields = value; }
        }

        /// <summary>
        /// Adds one field per GUIField row; each takes its items from the GUIFieldSelectItems table.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            foreach (DataRow tempDr in ds.Tables["GUIField"].Rows)
            {
                GUIFieldsLogic guiField = new GUIFieldsLogic();
                guiField.FillData(tempDr, ds);

                guiFields.Add(guiField);
            }
        }
    }
}
