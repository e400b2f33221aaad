/*
 * Holds a custom-page field's Name and integer Xtype as plain get/set properties; the FillData
 * override and FillDataCustomer both leave the passed row and DataSet untouched.
 */
using System.Data;

using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
	/// <summary>
	/// Summary description for FieldType.
	/// </summary>
	public class FieldTypeLogic : AdminBaseLogic
	{
		public FieldTypeLogic()
		{
		}
		public override void FillData(DataRow dr, DataSet ds)
		{			
		}

        public void FillDataCustomer(DataRow dr, DataSet ds)
        {
        }

		private	string	name ;
		private	int xtype ;

		public	string	Name
		{
			get {return name;}
			set {name=value;}
		}

		public	int Xtype
		{
			get {return xtype;}
			set {xtype=value;}
		}
	}
}
