/*
 * Holds a field's name and numeric ID as plain get/set properties on an AdminBaseLogic subclass,
 * and both fill methods accept a data row and a dataset but leave the properties unchanged.
 */
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
   public class FieldsList:AdminBaseLogic
    {
        private string fieldsName;

        public string FieldsName
        {
            get { return fieldsName; }
            set { fieldsName = value; }
        }
        private int fieldID;

        public int FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }

        public override void FillData(DataRow dr, System.Data.DataSet ds)
        {
         }

        public void FillDataCustomer(DataRow dr, System.Data.DataSet ds)
        {
        }
    }
}
