/*
 * Loads and saves the sales configuration data of one project: price schedules, discount levels,
 * shipping and payment options, account privileges, order templates, status steps and upgrade
 * prices. Every Load method builds a BaseAccessCollection and one DBAccess, prepares a series of
 * access objects with a select call for the given projectID, adds them to the collection and
 * returns whatever DataSet ExecuteDataSet produces. Every Save method walks the rows of named
 * tables in the incoming DataSet. It turns each Added, Modified or Deleted row into an insert,
 * update or delete call on a fresh access object, queues it, and finishes with one ExecuteNonQuery
 * on the collection. Callers must send the DataSet back with its row states intact, because rows
 * in the Unchanged state produce no work. The bool-returning saves report a missing table or a
 * failed execution as false; the void ones let execution errors escape, and some throw when a
 * required table is absent.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access;
using SalesAccess = ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access;
/// <summary>
/// 销售模块逻辑类
/// </summary>
namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales
{
    /// <summary>
    /// 逻辑类解释
    /// </summary>
    public class SalesLogic : BaseLogic
    {
        /// <summary>
        /// 预加载销售信用额表
        /// </summary>
        /// <returns>包含销售信用额表的DataTable的DataSet</returns>
        public DataSet LoadSalesCredit(int projectID)
        {
            // Each Load method starts with a fresh collection and one DBAccess instance. Every
            // access object receives that same DBAccess in its select call, and the DataSet
            // returned at the end is the one ExecuteDataSet builds from the queued objects.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // The variable is typed as BaseAccess so it can be added to the collection, which is
            // why the next line must cast back to SalesCreditAccess to reach SelectRecord;
            // projectID is passed straight through to that call.
            BaseAccess accessCredit = new SalesCreditAccess();
            ((SalesCreditAccess)accessCredit).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessCredit);

            // Nothing here inspects the result, so an empty set for the project reaches the caller
            // unchanged.
            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 预加载销售服务类型表
        /// </summary>
        /// <returns>包含销售服务类型的DataTable的DataSet</returns>
        public DataSet LoadSalesServiceType(int projectID)
        {
            // Follows the same one-object pattern as LoadSalesCredit, with the service type access
            // object doing the select for projectID.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessServiceType = new SalesServiceTypeAccess();
            ((SalesServiceTypeAccess)accessServiceType).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessServiceType);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 预加载销售服务模板表
        /// </summary>
        /// <returns>包含销售服务模板的DataTable的DataSet</returns>
        public DataSet LoadSalesServiceTemplate(int projectID)
        {
            // Queues only the service template select. LoadSalesProductline queues the same
            // SalesServiceTemplateAccess.SelectRecord call among its five, so both results include
            // the output of that call.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessServiceTemplate = new SalesServiceTemplateAccess();
            ((SalesServiceTemplateAccess)accessServiceTemplate).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessServiceTemplate);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 预加载级别折扣表
        /// </summary>
        /// <returns>包含级别折扣的DataTable的DataSet</returns>
        public DataSet LoadSalesDiscountLevels(int projectID)
        {
            // Returns two result sets from a single execution: the support plan select is queued
            // first and the discount level select second, both with the same DBAccess and
            // projectID.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessSASupportPlan = new SASupportPlanAccess();
            ((SASupportPlanAccess)accessSASupportPlan).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessSASupportPlan);

            BaseAccess accessSalesDiscountLevels = new SalesDiscountLevelsAccess();
            ((SalesDiscountLevelsAccess)accessSalesDiscountLevels).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessSalesDiscountLevels);
            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 预加载运输和付款表
        /// </summary>
        /// <returns>包含运输和付款的DataTable的DataSet</returns>
        public DataSet LoadShippingPayment(int projectID)
        {
            // Queues three selects in a fixed order: ship methods, payment terms and payment
            // methods. These are the same three access classes that SaveShippingPayment writes
            // back through.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // The ship method access class uses its own named select, SelectRecordSalesShipMethod,
            // rather than a SelectRecord method, so the cast must be to SalesShipMethodAccess
            // specifically.
            BaseAccess accessSalesShipMethod = new SalesShipMethodAccess();
            ((SalesShipMethodAccess)accessSalesShipMethod).SelectRecordSalesShipMethod(dbAccess, projectID);
            baseCollection.Add(accessSalesShipMethod);

            //如下为加载付款信息
            BaseAccess accessSalesPaymentTerms = new SalesPaymentTermsAccess();
            ((SalesPaymentTermsAccess)accessSalesPaymentTerms).SelectRecordSalesPaymentTerms(dbAccess, projectID);
            baseCollection.Add(accessSalesPaymentTerms);

            // Payment methods are queued last. LoadSalesTemplate reuses the ship method and
            // payment terms selects but not this one.
            BaseAccess accessSalesPaymentMethod = new SalesPaymentMethodAccess();
            ((SalesPaymentMethodAccess)accessSalesPaymentMethod).SelectRecordSalesPaymentMethod(dbAccess, projectID);
            baseCollection.Add(accessSalesPaymentMethod);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 预加载产品线模板表
        /// </summary>
        /// <returns>包含产品线模板的DataTable的DataSet</returns>
        public DataSet LoadSalesProductline(int projectID)
        {
            // Gathers five result sets for editing product lines: templates, service templates,
            // asset categories, and the two link sets that tie templates and service templates to
            // categories. SalesProductline writes back through these same five access classes and
            // requires all five table names to be present.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // 加载资产模板表
            BaseAccess accessSalesTemplate = new SalesTemplateAccess();
            ((SalesTemplateAccess)accessSalesTemplate).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessSalesTemplate);
            //加载服务模板表
            BaseAccess accessSalesServiceTemplate = new SalesServiceTemplateAccess();
            ((SalesServiceTemplateAccess)accessSalesServiceTemplate).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessSalesServiceTemplate);
            //资产类型
            BaseAccess accessAssetCategory = new AssetCategoryAccess();
            ((AssetCategoryAccess)accessAssetCategory).SelectRecord(dbAccess, projectID);
            baseCollection.Add(accessAssetCategory);
            //资产模板关联
            BaseAccess accessSalesTemplateApplicable = new SalesTemplateApplicableAccess();
            ((SalesTemplateApplicableAccess)accessSalesTemplateApplicable).SelectSalesTemplateApplicable(dbAccess, projectID);
            baseCollection.Add(accessSalesTemplateApplicable);
            //服务模板关联
            BaseAccess accessSalesServiceAPP = new SalesTemplateServiceApplicableAccess();
            ((SalesTemplateServiceApplicableAccess)accessSalesServiceAPP).SelectSalesServiceApp(dbAccess, projectID);
            baseCollection.Add(accessSalesServiceAPP);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存用户对销售信用额表的数据的修改
        /// </summary>
        /// <param name="ds">包含销售信用额的DataSet</param>
        /// <returns>修改失败则为false，否则为true</returns>
        public bool SaveSalesCredit(DataSet ds)
        {
            // Saves exactly one table per call. The else-if chain tests names in a fixed order and
            // stops at the first match. For example, a DataSet holding both SalesServiceCategroy
            // and SalesDiscountLevels saves only the service category rows. A DataSet holding none
            // of the four names returns false before any helper runs.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            if (ds.Tables.Contains("SalesCreditTemplates"))
            {
                // The helper only adds per-row access objects to baseCollection; this method
                // relies on ExecuteNonQuery below to apply them.
                this.SaveSalesCreditTable(baseCollection, dbAccess, ds.Tables["SalesCreditTemplates"]);
            }
            else if (ds.Tables.Contains("SalesServiceCategroy"))
            {
                this.SaveSalesServiceCategroyTable(baseCollection, dbAccess, ds.Tables["SalesServiceCategroy"]);
            }
            else if (ds.Tables.Contains("SalesServiceTemplate"))
            {
                // This branch writes through the same SaveSalesServiceTemplateTable helper that
                // SalesProductline uses, so service template rows can reach the database from
                // either save path.
                this.SaveSalesServiceTemplateTable(baseCollection, dbAccess, ds.Tables["SalesServiceTemplate"]);
            }
            else if (ds.Tables.Contains("SalesDiscountLevels"))
            {
                // Only discount level rows are saved here. The support plan rows that
                // LoadSalesDiscountLevels returns alongside them have no branch in this chain.
                this.SaveSalesDiscountLevelsTable(baseCollection, dbAccess, ds.Tables["SalesDiscountLevels"]);
            }
            else
                return false;

            // Only execution is guarded. A null ds, or an exception raised while the helper
            // prepares rows, escapes to the caller. Any exception from ExecuteNonQuery is caught
            // and turned into false, and its details are discarded.
            try
            {
                baseCollection.ExecuteNonQuery();
                // Nothing in this class calls AcceptChanges. Unless the access classes reset row
                // states, the caller's DataSet keeps its Added, Modified and Deleted rows after
                // success, and sending it again would queue the same rows again.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存用用户对运输和付款信息的修改
        /// </summary>
        /// <param name="ds">包含运输和付款表的DataSet</param>
        /// <returns>修改失败则为false，否则为true</returns>
        public bool SaveShippingPayment(DataSet ds)
        {
            // All three tables are required. The checks run in a fixed order and return false at
            // the first missing name. By then earlier helpers may already have added rows to
            // baseCollection, but ExecuteNonQuery is never reached on that path.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            //保存运输信息
            if (ds.Tables.Contains("SalesShipMethod"))
            {
                // Ship method rows go in first, then payment terms, then payment methods, and the
                // collection receives its entries in that order.
                this.SaveShippingPaymentTable(baseCollection, dbAccess, ds.Tables["SalesShipMethod"]);
            }
            else
                return false;

            //保存付款条件
            if (ds.Tables.Contains("SalesPaymentTerms"))
            {
                this.SavePaymentTermsTable(baseCollection, dbAccess, ds.Tables["SalesPaymentTerms"]);
            }
            else
                return false;

            //保存付款方式
            if (ds.Tables.Contains("SalesPaymentMethod"))
            {
                this.SavePaymentMethodTable(baseCollection, dbAccess, ds.Tables["SalesPaymentMethod"]);
            }
            else
                return false;
            // As in SaveSalesCredit, failures during execution become false, while failures while
            // preparing rows propagate as exceptions.
            try
            {
                baseCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存用户对账户类型表的修改
        /// </summary>
        /// <param name="ds">包含账户类型的DataSet</param>
        /// <returns>修改失败则为false，否则为true</returns>
        public bool SaveAccountTypes(DataSet ds)
        {
            // Needs all three of AccountTypes, AccountPrivilege and AcctOwnerPrivilege; a DataSet
            // missing any of them returns false without reaching ExecuteNonQuery. Account type
            // rows are queued before both privilege tables.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            if (ds.Tables.Contains("AccountTypes"))
            {
                this.SaveAccountTypesTable(baseCollection, dbAccess, ds.Tables["AccountTypes"]);
            }
            else
                return false;

            if (ds.Tables.Contains("AccountPrivilege"))
            {
                this.SaveAccountPrivilegeTable(baseCollection, dbAccess, ds.Tables["AccountPrivilege"]);
            }
            else
                return false;
            // Example: a DataSet with AccountTypes and AccountPrivilege but no AcctOwnerPrivilege
            // has both of the first two tables prepared, then returns false at this check without
            // executing anything.
            if (ds.Tables.Contains("AcctOwnerPrivilege"))
            {
                this.SaveAcctOwnerPrivilegeTable(baseCollection, dbAccess, ds.Tables["AcctOwnerPrivilege"]);
            }
            else
                return false;
            // This is the same catch-all as the other bool saves: the caller learns only that
            // execution failed, not which row or table caused it.
            try
            {
                baseCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存账户类型表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">账户类型表</param>
        private void SaveAccountTypesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Each changed row becomes one queued access object. Added rows map to
            // AddAccountTypes, Modified rows to UpdateAccountTypes, and Deleted rows to
            // DeleteAcctOwnerPrivilege on the account type access class. A table with three rows
            // in the states Added, Unchanged and Deleted therefore adds two entries to the
            // collection.
            foreach (DataRow dr in dt.Rows)
            {
                // A new access object is made for every row, including unchanged rows whose object
                // is never added. Each queued entry therefore stands for exactly one row.
                SalesAccess.AccountTypesAccess types = new SalesAccess.AccountTypesAccess();
                // RowState decides the operation. Unchanged and Detached rows match no case and
                // are skipped, so a table on which AcceptChanges has already run contributes
                // nothing.
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        types.AddAccountTypes(db, dr);
                        collection.Add(types);
                        break;
                    case DataRowState.Modified:
                        types.UpdateAccountTypes(db, dr);
                        collection.Add(types);
                        break;
                    case DataRowState.Deleted:
                        types.DeleteAcctOwnerPrivilege(db,dr);//账户类型记录被删除时,删除该账户类型的所有账户对该账户类型的权限
                        collection.Add(types);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存账户权限表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">账户权限表</param>
        private void SaveAccountPrivilegeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Uses the same row-state mapping as SaveAccountTypesTable, here on
            // AccountPrivilegeAccess. Modified rows go through UpateAccountPrivilege, named as it
            // stands on that class.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.AccountPrivilegeAccess accountPrivilege = new SalesAccess.AccountPrivilegeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        accountPrivilege.AddAccountPrivilege(db, dr);
                        collection.Add(accountPrivilege);
                        break;
                    case DataRowState.Modified:
                        accountPrivilege.UpateAccountPrivilege(db, dr);
                        collection.Add(accountPrivilege);
                        break;
                    case DataRowState.Deleted:
                        accountPrivilege.DeleteAccountPrivilege(db, dr);
                        collection.Add(accountPrivilege);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存账户类型对账户访问权限表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">账户类型对账户访问权限表</param>
        private void SaveAcctOwnerPrivilegeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Handles AcctOwnerPrivilege rows with insert, update and delete calls on
            // AcctOwnerPrivilegeAccess. SaveSalesPrivilege runs the same per-row mapping inline,
            // so a change to one mapping needs the same change in the other to keep the two save
            // paths consistent.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.AcctOwnerPrivilegeAccess aop = new SalesAccess.AcctOwnerPrivilegeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        aop.InsertAcctOwnerPrivilege(db, dr);
                        collection.Add(aop);
                        break;
                    case DataRowState.Modified:
                        aop.UpdateAcctOwnerPrivilege(db, dr);
                        collection.Add(aop);
                        break;
                    case DataRowState.Deleted:
                        aop.DeleteAcctOwnerPrivilege(db, dr);
                        collection.Add(aop);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 销售运输表处理
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售运输表</param>
        private void SaveShippingPaymentTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Despite its name, this helper handles only ship method rows. Payment terms and
            // payment methods go through SavePaymentTermsTable and SavePaymentMethodTable.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesShipMethodAccess ssm = new SalesAccess.SalesShipMethodAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ssm.AddRecordSalesShipMethod(db, dr);
                        collection.Add(ssm);
                        break;
                    case DataRowState.Modified:
                        ssm.UpdateRecordSalesShipMethod(db, dr);
                        collection.Add(ssm);
                        break;
                    case DataRowState.Deleted:
                        ssm.DeleteRecordSalesShipMethod(db, dr);
                        collection.Add(ssm);
                        break;
                }
            }//end of foreach
        }

        /// <summary>
        /// 销售级别折扣表处理
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售级别折扣表</param>
        private void SaveSalesDiscountLevelsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Discount level rows use the generic AddRecord, UpdateRecord and DeleteRecord methods
            // of SalesDiscountLevelsAccess. A separate access object is built for each row, so
            // every queued entry covers one row.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesDiscountLevelsAccess sdla = new SalesAccess.SalesDiscountLevelsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        sdla.AddRecord(db, dr);
                        collection.Add(sdla);
                        break;
                    case DataRowState.Modified:
                        sdla.UpdateRecord(db, dr);
                        collection.Add(sdla);
                        break;
                    case DataRowState.Deleted:
                        sdla.DeleteRecord(db, dr);
                        collection.Add(sdla);
                        break;
                }
            }//end of foreach
        }

        /// <summary>
        /// Maps payment method rows by row state to the three SalesPaymentMethodAccess record
        /// methods; SaveShippingPayment calls this helper last.
        /// </summary>
        private void SavePaymentMethodTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesPaymentMethodAccess spm = new SalesAccess.SalesPaymentMethodAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        spm.AddRecordSalesPaymentMethod(db, dr);
                        collection.Add(spm);
                        break;
                    case DataRowState.Modified:
                        spm.UpdateRecordSalesPaymentMethod(db, dr);
                        collection.Add(spm);
                        break;
                    case DataRowState.Deleted:
                        spm.DeleteRecordSalesPaymentMethod(db, dr);
                        collection.Add(spm);
                        break;
                }
            }//end of foreach
        }

        /// <summary>
        /// Maps payment term rows like the other helpers; SaveShippingPayment calls it between ship
        /// methods and payment methods.
        /// </summary>
        private void SavePaymentTermsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesPaymentTermsAccess spt = new SalesAccess.SalesPaymentTermsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        spt.AddRecordSalesPaymentTerms(db, dr);
                        collection.Add(spt);
                        break;
                    case DataRowState.Modified:
                        spt.UpdateRecordSalesPaymentTerms(db, dr);
                        collection.Add(spt);
                        break;
                    case DataRowState.Deleted:
                        spt.DeleteRecordSalesPaymentTerms(db, dr);
                        collection.Add(spt);
                        break;
                }
            }//end of foreach
        }


        /// <summary>
        /// 保存用户对销售产品线的修改
        /// </summary>
        /// <param name="ds">包含销售产品线的DataSet</param>
        /// <returns>修改失败则为false，否则为true</returns>
        public bool SalesProductline(DataSet ds)
        {
            // Requires all five product line tables, checked and prepared in this order:
            // templates, service templates, asset categories, template links, service template
            // links. A missing name returns false at that point, so earlier tables may have been
            // prepared without ExecuteNonQuery ever being reached.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();


            //保存资产模板
            if (ds.Tables.Contains("SalesTemplate"))
            {
                // Templates are queued ahead of the link tables, so within the collection every
                // template entry precedes every link entry.
                SaveSalesTemplateTable(baseCollection, dbAccess, ds.Tables["SalesTemplate"]);
            }
            else
                return false;
            //保存服务模板
            if (ds.Tables.Contains("SalesServiceTemplate"))
            {
                SaveSalesServiceTemplateTable(baseCollection, dbAccess, ds.Tables["SalesServiceTemplate"]);
            }
            else
                return false;
            //保存资产类型
            if (ds.Tables.Contains("AssetCategory"))
            {
                SaveAssetCategoryTable(baseCollection, dbAccess, ds.Tables["AssetCategory"]);
            }
            else
                return false;
            //保存资产模板与类型的关联
            if (ds.Tables.Contains("SalesTemplateApplicable"))
            {
                // This helper is shared with SavePriceShcedules, so template link rows follow the
                // same mapping on both save paths.
                SaveSalesTemplateApplicable(baseCollection, dbAccess, ds.Tables["SalesTemplateApplicable"]);
            }
            else
                return false;

            //保存服务模板与类型的关联
            if (ds.Tables.Contains("SalesTemplateServiceApplicable"))
            {
                SaveSalesTempServiceAppTable(baseCollection, dbAccess, ds.Tables["SalesTemplateServiceApplicable"]);
            }
            else
                return false;


            // Exceptions from preparation escape, while those from execution become false.
            try
            {
                baseCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存销售产品线表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售产品线表</param>
        private void SaveSalesTemplateTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Maps product line template rows by row state to AddRecord, UpdateRecord and
            // DeleteRecord on SalesTemplateAccess.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesTemplateAccess sta = new SalesAccess.SalesTemplateAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        sta.AddRecord(db, dr);
                        collection.Add(sta);
                        break;
                    case DataRowState.Modified:
                        sta.UpdateRecord(db, dr);
                        collection.Add(sta);
                        break;
                    case DataRowState.Deleted:
                        sta.DeleteRecord(db, dr);
                        collection.Add(sta);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存销售资产类型表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售资产类型表</param>
        private void SaveAssetCategoryTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Maps asset category rows with the same three-way mapping. Only SalesProductline
            // calls this helper, so no other save in this class writes asset categories.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.AssetCategoryAccess aca = new SalesAccess.AssetCategoryAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        aca.AddRecord(db, dr);
                        collection.Add(aca);
                        break;
                    case DataRowState.Modified:
                        aca.UpdateRecord(db, dr);
                        collection.Add(aca);
                        break;
                    case DataRowState.Deleted:
                        aca.DeleteRecord(db, dr);
                        collection.Add(aca);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存销售信用额表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售信用额表</param>
        private void SaveSalesCreditTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Handles credit rows and is reached only from the first branch of SaveSalesCredit;
            // each changed row yields one SalesCreditAccess entry.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesCreditAccess creditAccess = new SalesAccess.SalesCreditAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        creditAccess.AddRecord(db, dr);
                        collection.Add(creditAccess);
                        break;
                    case DataRowState.Modified:
                        creditAccess.UpdateRecord(db, dr);
                        collection.Add(creditAccess);
                        break;
                    case DataRowState.Deleted:
                        creditAccess.DeleteRecord(db, dr);
                        collection.Add(creditAccess);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存销售服务类型表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售服务类型表</param>
        private void SaveSalesServiceCategroyTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Handles service type rows, saved from SaveSalesCredit when the DataSet carries
            // SalesServiceCategroy. The access class is SalesServiceTypeAccess, the same one
            // LoadSalesServiceType selects with.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesServiceTypeAccess ssta = new SalesAccess.SalesServiceTypeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ssta.AddRecord(db, dr);
                        collection.Add(ssta);
                        break;
                    case DataRowState.Modified:
                        ssta.UpdateRecord(db, dr);
                        collection.Add(ssta);
                        break;
                    case DataRowState.Deleted:
                        ssta.DeleteRecord(db, dr);
                        collection.Add(ssta);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存销售服务模板表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售服务模板表</param>
        private void SaveSalesServiceTemplateTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Shared by SaveSalesCredit and SalesProductline; both pass in their
            // SalesServiceTemplate table.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesServiceTemplateAccess ssta = new SalesAccess.SalesServiceTemplateAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        ssta.AddRecord(db, dr);
                        collection.Add(ssta);
                        break;
                    case DataRowState.Modified:
                        ssta.UpdateRecord(db, dr);
                        collection.Add(ssta);
                        break;
                    case DataRowState.Deleted:
                        ssta.DeleteRecord(db, dr);
                        collection.Add(ssta);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存销售服务模板关联表
        /// </summary>
        /// <param name="collection">数据库操作的集合</param>
        /// <param name="db">数据库连接对象</param>
        /// <param name="dt">销售服务模板关联表</param>
        private void SaveSalesTempServiceAppTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Handles service template link rows through AddSalesServiceApp, UpdateSalesServiceAPP
            // and DeleteSalesServiceApp, named as the access class defines them.
            foreach (DataRow dr in dt.Rows)
            {
                SalesAccess.SalesTemplateServiceApplicableAccess saa = new SalesAccess.SalesTemplateServiceApplicableAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        saa.AddSalesServiceApp(db, dr);
                        collection.Add(saa);
                        break;
                    case DataRowState.Modified:
                        saa.UpdateSalesServiceAPP(db, dr);
                        collection.Add(saa);
                        break;
                    case DataRowState.Deleted:
                        saa.DeleteSalesServiceApp(db, dr);
                        collection.Add(saa);
                        break;
                }

            }//end of foreach
        }

        /*价格表*/

        /// <summary>
        /// 预加载价格表
        /// </summary>
        /// <returns>产品线价格的DataTable的DataSet</returns>
        public DataSet LoadSalesPriceSchedules(int projectID)
        {
            // Queues seven result sets for projectID: price schedules, asset categories via
            // SelectSalesTemplates, per-asset prices, per-asset volume prices, templates, schedule
            // links and template links.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            SalesPriceScheduleAccess salesPriceScheduleAccess = new SalesPriceScheduleAccess();
            salesPriceScheduleAccess.SelectSalesPriceSchedules(dbAccess, projectID);
            baseCollection.Add(salesPriceScheduleAccess);//获取价格表

            AssetCategoryAccess assetCategoryAccess = new AssetCategoryAccess();
            assetCategoryAccess.SelectSalesTemplates(dbAccess, projectID);
            baseCollection.Add(assetCategoryAccess);//获取资产类型

            // The asset price and volume price selects are written back by SavePriceShcedules
            // through SaveSalesOrderTemptAssetPrice and SaveSalesOrderTemptAssetVolPrice.
            SalesOrderTemptAssetPriceAccess salesOrderTemptAssetPriceAccess = new SalesOrderTemptAssetPriceAccess();
            salesOrderTemptAssetPriceAccess.SelectSalesOrderTemptAssetPrice(dbAccess, projectID);
            baseCollection.Add(salesOrderTemptAssetPriceAccess);

            SalesOrderTemptAssetVolPriceAccess salesOrderTemptAssetVolPriceAccess = new SalesOrderTemptAssetVolPriceAccess();
            salesOrderTemptAssetVolPriceAccess.SelectSalesOrderTemptAssetVolPrice(dbAccess, projectID);
            baseCollection.Add(salesOrderTemptAssetVolPriceAccess);

            // SavePriceShcedules has no branch for templates or asset categories, so on this path
            // they serve as reference data only.
            SalesTemplateAccess salesTemplateAccess = new SalesTemplateAccess();
            salesTemplateAccess.SelectRecord(dbAccess, projectID);
            baseCollection.Add(salesTemplateAccess);//获取模板

            SalesPriceScheduleApplicableAccess salesPriceScheduleApplicableAccess = new SalesPriceScheduleApplicableAccess();
            salesPriceScheduleApplicableAccess.SelectSalesPriceScheduleApplicable(dbAccess, projectID);
            baseCollection.Add(salesPriceScheduleApplicableAccess);//获取产品线关联类型

            SalesTemplateApplicableAccess salesTemplateApplicableAccess = new SalesTemplateApplicableAccess();
            salesTemplateApplicableAccess.SelectSalesTemplateApplicable(dbAccess, projectID);
            baseCollection.Add(salesTemplateApplicableAccess);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存源数据集
        /// </summary>
        /// <param name="ds">数据集</param>
        public void SavePriceShcedules(DataSet ds)
        {
            // Unlike the other saves, every table here is optional. Each of the five names is
            // checked on its own, missing ones are skipped, and ExecuteNonQuery runs even when
            // none matched. For example, a DataSet holding only SalesTemplateApplicable queues
            // just that table's changed rows. There is no try block and no return value, so errors
            // from preparation or execution propagate.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            //保存产品线
            if (ds.Tables.Contains("SalesPriceSchedule"))
            {
                // Price schedules are queued first, ahead of the prices and links that follow.
                SaveSalesPriceSchedules(baseCollection, dbAccess, ds.Tables["SalesPriceSchedule"]);
            }
            //保存资产报价
            if (ds.Tables.Contains("SalesOrderTemptAssetPrice"))
            {
                SaveSalesOrderTemptAssetPrice(baseCollection, dbAccess, ds.Tables["SalesOrderTemptAssetPrice"]);
            }
            //保存资产量报价
            if (ds.Tables.Contains("SalesOrderTemptAssetVolPrice"))
            {
                SaveSalesOrderTemptAssetVolPrice(baseCollection, dbAccess, ds.Tables["SalesOrderTemptAssetVolPrice"]);
            }
            //保存产品线类型关联
            if (ds.Tables.Contains("SalesPriceScheduleApplicable"))
            {
                SaveSalesPriceScheduleApplicable(baseCollection, dbAccess, ds.Tables["SalesPriceScheduleApplicable"]);
            }
            //保存模板类型关联
            if (ds.Tables.Contains("SalesTemplateApplicable"))
            {
                SaveSalesTemplateApplicable(baseCollection, dbAccess, ds.Tables["SalesTemplateApplicable"]);
            }
            baseCollection.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存SalesPriceSchedules
        /// </summary>
        /// <param name="baseCollection">数据库访问集合类</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="dt">SalesPriceSchedules表</param>
        private void SaveSalesPriceSchedules(BaseAccessCollection baseCollection, DBAccess dbAccess, DataTable dt)
        {
            // Maps price schedule rows by row state to AddSalesPriceSchedules,
            // UpdateSalesPriceSchedules or DeleteSalesPriceSchedules.
            foreach (DataRow dr in dt.Rows)
            {
                SalesPriceScheduleAccess priceScheduleAccess = new SalesPriceScheduleAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        priceScheduleAccess.AddSalesPriceSchedules(dbAccess, dr);
                        baseCollection.Add(priceScheduleAccess);
                        break;
                    case DataRowState.Modified:
                        priceScheduleAccess.UpdateSalesPriceSchedules(dbAccess, dr);
                        baseCollection.Add(priceScheduleAccess);
                        break;
                    case DataRowState.Deleted:
                        priceScheduleAccess.DeleteSalesPriceSchedules(dbAccess, dr);
                        baseCollection.Add(priceScheduleAccess);
                        break;
                }

            }//end of foreach
        }
        /// <summary>
        /// 保存SalesOrderTemptAssetPrice
        /// </summary>
        /// <param name="baseCollection">数据库访问集合类</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="dt">SalesOrderTemptAssetPrice表</param>
        private void SaveSalesOrderTemptAssetPrice(BaseAccessCollection baseCollection, DBAccess dbAccess, DataTable dt)
        {
            // Maps per-asset price rows with the usual three-way mapping; unchanged rows queue
            // nothing.
            foreach (DataRow dr in dt.Rows)
            {
                SalesOrderTemptAssetPriceAccess soap = new SalesOrderTemptAssetPriceAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        soap.AddSalesOrderTemptAssetPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                    case DataRowState.Modified:
                        soap.UpdateSalesOrderTemptAssetPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                    case DataRowState.Deleted:
                        soap.DeleteSalesOrderTemptAssetPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                }

            }//end of foreach
        }
        /// <summary>
        /// 保存SalesOrderTemptAssetVolPrice
        /// </summary>
        /// <param name="baseCollection">数据库访问集合类</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="dt">SalesOrderTemptAssetVolPrice表</param>
        private void SaveSalesOrderTemptAssetVolPrice(BaseAccessCollection baseCollection, DBAccess dbAccess, DataTable dt)
        {
            // Maps volume price rows the same way on SalesOrderTemptAssetVolPriceAccess.
            foreach (DataRow dr in dt.Rows)
            {
                SalesOrderTemptAssetVolPriceAccess soap = new SalesOrderTemptAssetVolPriceAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        soap.AddSalesOrderTemptAssetVolPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                    case DataRowState.Modified:
                        soap.UpdateSalesOrderTemptAssetVolPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                    case DataRowState.Deleted:
                        soap.DeleteSalesOrderTemptAssetVolPrice(dbAccess, dr);
                        baseCollection.Add(soap);
                        break;
                }

            }//end of foreach
        }
        /// <summary>
        /// 保存SalesPriceScheduleApplicable
        /// </summary>
        /// <param name="baseCollection">数据库访问集合类</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="dt">SalesPriceScheduleApplicable表</param>
        private void SaveSalesPriceScheduleApplicable(BaseAccessCollection baseCollection, DBAccess dbAccess, DataTable dt)
        {
            // Maps price schedule link rows to the Add, Update and Delete methods of
            // SalesPriceScheduleApplicableAccess.
            foreach (DataRow dr in dt.Rows)
            {
                SalesPriceScheduleApplicableAccess spsa = new SalesPriceScheduleApplicableAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        spsa.AddSalesPriceScheduleApplicable(dbAccess, dr);
                        baseCollection.Add(spsa);
                        break;
                    case DataRowState.Modified:
                        spsa.UpdateSalesPriceScheduleApplicable(dbAccess, dr);
                        baseCollection.Add(spsa);
                        break;
                    case DataRowState.Deleted:
                        spsa.DeleteSalesPriceScheduleApplicable(dbAccess, dr);
                        baseCollection.Add(spsa);
                        break;
                }

            }//end of foreach
        }

        /// <summary>
        /// 保存SalesTemplateApplicable
        /// </summary>
        /// <param name="baseCollection">数据库访问集合类</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="dt">SalesTemplateApplicable表</param>
        private void SaveSalesTemplateApplicable(BaseAccessCollection baseCollection, DBAccess dbAccess, DataTable dt)
        {
            // Handles template link rows and is called from both SalesProductline and
            // SavePriceShcedules. Added and Modified rows go to AddSalesTemplateApplicable and
            // UpdateSalesTemplateApplicable.
            foreach (DataRow dr in dt.Rows)
            {
                SalesTemplateApplicableAccess sta = new SalesTemplateApplicableAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        sta.AddSalesTemplateApplicable(dbAccess, dr);
                        baseCollection.Add(sta);
                        break;
                    case DataRowState.Modified:
                        sta.UpdateSalesTemplateApplicable(dbAccess, dr);
                        baseCollection.Add(sta);
                        break;
                    case DataRowState.Deleted:
                        sta.DeleteSalesPriceSchedules(dbAccess, dr);
                        baseCollection.Add(sta);
                        break;
                }

            }//end of foreach
        }

        /*销售状态*/
        #region 销售状态

        /// <summary>
        /// 装载销售状态表
        /// </summary>
        public DataSet LoadSalesStatus(int projectID)
        {
            // Queues two result sets for projectID: the progress status type list and the sales
            // progress rows. SaveSalesStatus writes back only the second, as the SalesProgress
            // table.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessStatus = new ProgressStatusTypesAccess();
            ((ProgressStatusTypesAccess)accessStatus).SelectProgressStatusTypesList(dbAccess, projectID);
            baseCollection.Add(accessStatus);

            SalesProgressAccess salesProgressAccess = new SalesProgressAccess();
            salesProgressAccess.SelectSalesProgress(dbAccess, projectID);
            baseCollection.Add(salesProgressAccess);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存销售状态表
        /// </summary>
        public void SaveSalesStatus(DataSet ds)
        {
            // Requires the SalesProgress table and throws a plain Exception if it is absent. There
            // is no return value, so errors from preparation or execution reach the caller as
            // exceptions.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("SalesProgress"))
            {
                DataRow dr;
                foreach (DataRow dataRow in ds.Tables["SalesProgress"].Rows)
                {
                    // dr takes each row in turn and is what the access calls below receive.
                    dr = dataRow;
                    // One SalesProgressAccess is created per row and, for changed rows, mapped by
                    // row state to AddSalesProgress, UpdateSalesProgress or DeleteSalesProgress.
                    SalesAccess.SalesProgressAccess sa = new SalesAccess.SalesProgressAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sa.AddSalesProgress(db, dr);
                            baseCollection.Add(sa);
                            break;
                        case DataRowState.Modified:
                            sa.UpdateSalesProgress(db, dr);
                            baseCollection.Add(sa);
                            break;
                        case DataRowState.Deleted:
                            sa.DeleteSalesProgress(db, dr);
                            baseCollection.Add(sa);
                            break;
                    }

                }//end of foreach

                // Runs only inside the table-present branch, after every changed row has been
                // queued. An empty or all-unchanged table still leads to this call, with nothing
                // added to the collection.
                baseCollection.ExecuteNonQuery();
            }
            else
            {
                // The message names the missing table, so the caller can tell which part of the
                // DataSet was absent.
                throw (new System.Exception("This DataSet does't contain table:SalesProgress"));
            }
        }
        #endregion

        /*访问权限*/
        #region 价格、费用权限

        /// <summary>
        /// 装载销售访问权限表
        /// </summary>
        public DataSet LoadSalesPrivilege(int projectID)
        {
            // Queues three result sets in this order: account types, account-type-to-account
            // privileges and account privileges.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess accountTypesAccess = new AccountTypesAccess();
            ((AccountTypesAccess)accountTypesAccess).SelectAccountTypes(db, projectID);//账户类型
            baseCollection.Add(accountTypesAccess);

            BaseAccess acctOwnerPrivilegeAccess = new SalesAccess.AcctOwnerPrivilegeAccess();
            ((SalesAccess.AcctOwnerPrivilegeAccess)acctOwnerPrivilegeAccess).SelectAcctOwnerPrivilege(db, projectID);//账户类型对账户权限
            baseCollection.Add(acctOwnerPrivilegeAccess);

            BaseAccess accountPrivilege = new SalesAccess.AccountPrivilegeAccess();
            ((SalesAccess.AccountPrivilegeAccess)accountPrivilege).SelectAccountPrivilege(db, projectID);//账户权限
            baseCollection.Add(accountPrivilege);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存销售访问权限表
        /// </summary>
        public void SaveSalesPrivilege(DataSet ds)
        {
            // Writes back only the AcctOwnerPrivilege rows out of what LoadSalesPrivilege returns.
            // In this class, SaveAccountTypes is the method that writes the account type and
            // account privilege tables.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("AcctOwnerPrivilege"))
            {
                DataRow dr;
                foreach (DataRow dataRow in ds.Tables["AcctOwnerPrivilege"].Rows)
                {
                    dr = dataRow;
                    
                    // Uses the same per-row mapping as SaveAcctOwnerPrivilegeTable, written inline
                    // here.
                    SalesAccess.AcctOwnerPrivilegeAccess aacp = new SalesAccess.AcctOwnerPrivilegeAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            aacp.InsertAcctOwnerPrivilege(db, dr);
                            baseCollection.Add(aacp);
                            break;
                        case DataRowState.Modified:
                            aacp.UpdateAcctOwnerPrivilege(db, dr);
                            baseCollection.Add(aacp);
                            break;
                        case DataRowState.Deleted:
                            aacp.DeleteAcctOwnerPrivilege(db, dr);
                            baseCollection.Add(aacp);
                            break;
                    }

                }//end of foreach

                baseCollection.ExecuteNonQuery();
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:AcctOwnerPrivilege"));
            }
        }
        #endregion

        /*预加载销售订单模板*/
        #region Sales order template
        /// <summary>
        /// 预加载销售报价单表
        /// </summary>
        /// <returns>销售价格表</returns>
        public DataSet LoadSalesTemplate(int projectID)
        {
            // Queues fourteen result sets for editing order templates. After the template select,
            // price schedules and payment terms come on their own. Then come pairs in which a
            // reference list (product line templates, discount levels, tax plans, ship methods,
            // account types) is queued just before the set linking order templates to it. The
            // order terms set comes last.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessSalesOrderTemplate = new SalesOrderTemplateAccess();
            ((SalesOrderTemplateAccess)accessSalesOrderTemplate).SelectSalesOrderTemplate(dbAccess, projectID);//报价单
            baseCollection.Add(accessSalesOrderTemplate);

            BaseAccess accessSalePriceSchedule = new SalesPriceScheduleAccess();
            ((SalesPriceScheduleAccess)accessSalePriceSchedule).SelectSalesPriceSchedules(dbAccess, projectID);//产品线价格列表
            baseCollection.Add(accessSalePriceSchedule);

            //获得付款条件支付计划的数据
            BaseAccess accessSalesPaymentTerms = new SalesPaymentTermsAccess();
            ((SalesPaymentTermsAccess)accessSalesPaymentTerms).SelectRecordSalesPaymentTerms(dbAccess, projectID);
            baseCollection.Add(accessSalesPaymentTerms);

            BaseAccess accessSalesTemplate = new SalesTemplateAccess();
            ((SalesTemplateAccess)accessSalesTemplate).SelectRecord(dbAccess, projectID);//销售产品线
            baseCollection.Add(accessSalesTemplate);

            BaseAccess accessSalesOrderTemptProductLines = new SalesOrderTemptProductLinesAccess();
            ((SalesOrderTemptProductLinesAccess)accessSalesOrderTemptProductLines).SelectSalesOrderTemptProductLines(dbAccess, projectID);//报价单产品线
            baseCollection.Add(accessSalesOrderTemptProductLines);

            BaseAccess accessSalesDiscountLevels = new SalesDiscountLevelsAccess();
            ((SalesDiscountLevelsAccess)accessSalesDiscountLevels).SelectRecord(dbAccess, projectID);//级别折扣
            baseCollection.Add(accessSalesDiscountLevels);

            BaseAccess accessSalesOrderTempDiscount = new SalesOrderTempDiscountAccess();
            ((SalesOrderTempDiscountAccess)accessSalesOrderTempDiscount).SelectSalesOrderTempDiscount(dbAccess, projectID);//报价单级别折扣
            baseCollection.Add(accessSalesOrderTempDiscount);

            BaseAccess accessSaTaxPlan = new SATaxPlanAccess();
            ((SATaxPlanAccess)accessSaTaxPlan).SelectSATaxPlan(dbAccess, projectID);//税
            baseCollection.Add(accessSaTaxPlan);

            BaseAccess accessSalesOrderTemptTaxPlans = new SalesOrderTemptTaxPlansAccess();
            ((SalesOrderTemptTaxPlansAccess)accessSalesOrderTemptTaxPlans).SelectSalesOrderTemptTaxPlans(dbAccess, projectID);//报价单税
            baseCollection.Add(accessSalesOrderTemptTaxPlans);

            BaseAccess accessSalesShipMethod = new SalesShipMethodAccess();
            ((SalesShipMethodAccess)accessSalesShipMethod).SelectRecordSalesShipMethod(dbAccess, projectID);//运输
            baseCollection.Add(accessSalesShipMethod);

            BaseAccess accessSalesOrderTemptShipping = new SalesOrderTemptShippingAccess();
            ((SalesOrderTemptShippingAccess)accessSalesOrderTemptShipping).SelectSalesOrderTemptShipping(dbAccess, projectID);//报价单运输
            baseCollection.Add(accessSalesOrderTemptShipping);

            BaseAccess accessAccountTypes = new AccountTypesAccess();
            ((AccountTypesAccess)accessAccountTypes).SelectAccountTypes(dbAccess, projectID);//账户类型
            baseCollection.Add(accessAccountTypes);

            BaseAccess accessSalesOrderTemptPrivileges = new SalesOrderTemptPrivilegesAccess();
            ((SalesOrderTemptPrivilegesAccess)accessSalesOrderTemptPrivileges).SelectSalesOrderTemptPrivileges(dbAccess, projectID);//报价单账户权限
            baseCollection.Add(accessSalesOrderTemptPrivileges);

            //销售确认事宜表
            BaseAccess accoSalesOrderTemptTermsAccess = new SalesOrderTemptTermsAccess();
            ((SalesOrderTemptTermsAccess)accoSalesOrderTemptTermsAccess).SelectSalesOrderTemptTermsAccess(dbAccess, projectID);
            baseCollection.Add(accoSalesOrderTemptTermsAccess);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存销售订单模板
        /// </summary>
        /// <param name="ds">数据集</param>
        public void SaveSalesTemplate(DataSet ds)
        {
            // Needs all seven tables named by the helpers. Each helper throws when its table is
            // missing, and all of them run before ExecuteNonQuery, so one absent table aborts the
            // whole save before this method executes anything. Template rows are queued before the
            // rows of the six related tables.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // Order templates come first, and the six related tables follow in a fixed order that
            // sets their order in the collection.
            SaveSalesOrderTemplate(baseCollection, db, ds);

            SaveTemptProductLines(baseCollection, db, ds);

            SaveTempDiscount(baseCollection, db, ds);

            SaveTemptShipping(baseCollection, db, ds);

            SaveTemptTaxPlans(baseCollection, db, ds);

            SaveTemptPrivileges(baseCollection, db, ds);

            SaveTemptTerms(baseCollection, db, ds);

            // One call covers every row queued by the seven helpers; errors are not caught here.
            baseCollection.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存SalesOrderTemplate表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        private void SaveSalesOrderTemplate(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // dr is declared outside the loop and takes each row in turn. Every helper in this
            // region has the same shape: check the table, map each changed row, and throw when the
            // table is missing.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemplate"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemplate"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemplateAccess soTemplateAccess = new SalesOrderTemplateAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTemplateAccess.InsertSalesOrderTemplate(dbAccess, dr);
                            baseCollection.Add(soTemplateAccess);
                            break;
                        case DataRowState.Modified:
                            soTemplateAccess.UpdateSalesOrderTemplate(dbAccess, dr);
                            baseCollection.Add(soTemplateAccess);
                            break;
                        case DataRowState.Deleted:
                            soTemplateAccess.DeleteSalesOrderTemplate(dbAccess, dr);
                            baseCollection.Add(soTemplateAccess);
                            break;
                    }
                }
            }
            else
            {
                // Thrown before any later helper runs, so SaveSalesTemplate stops here when the
                // template table is absent.
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemplate"));
            }
        }


        /// <summary>
        /// 保存SalesOrderTemptProductLines表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTemptProductLines表</param>
        private void SaveTemptProductLines(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // Maps product line link rows for order templates to the Insert, Update and Delete
            // methods of SalesOrderTemptProductLinesAccess.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptProductLines"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptProductLines"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemptProductLinesAccess soTempPLAccess = new SalesOrderTemptProductLinesAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempPLAccess.InsertSalesOrderTempProductLines(dbAccess, dr);
                            baseCollection.Add(soTempPLAccess);
                            break;
                        case DataRowState.Modified:
                            soTempPLAccess.UpdateSalesOrderTempProductLines(dbAccess, dr);
                            baseCollection.Add(soTempPLAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempPLAccess.DeleteSalesOrderTempProductLines(dbAccess, dr);
                            baseCollection.Add(soTempPLAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptProductLines"));
            }
        }

        /// <summary>
        /// 保存SalesOrderTempDiscount表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTempDiscount表</param>
        private void SaveTempDiscount(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            DataRow dr;
            // The table looked up is SalesOrderTemptDiscount, while the access class is spelled
            // SalesOrderTempDiscountAccess. The DataSet must carry the table under the first name
            // for this check to pass.
            if (ds.Tables.Contains("SalesOrderTemptDiscount"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptDiscount"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTempDiscountAccess soTempDiscountAccess = new SalesOrderTempDiscountAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempDiscountAccess.InsertSalesOrderTempDiscount(dbAccess, dr);
                            baseCollection.Add(soTempDiscountAccess);
                            break;
                        case DataRowState.Modified:
                            soTempDiscountAccess.UpdateSalesOrderTempDiscount(dbAccess, dr);
                            baseCollection.Add(soTempDiscountAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempDiscountAccess.DeleteSalesOrderTempDiscount(dbAccess, dr);
                            baseCollection.Add(soTempDiscountAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptDiscount"));
            }
        }

        /// <summary>
        /// 保存SalesOrderTemptShipping表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTemptShipping表</param>
        private void SaveTemptShipping(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // Maps shipping link rows for order templates with the same mapping as the other
            // helpers.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptShipping"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptShipping"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemptShippingAccess soTempShippingAccess = new SalesOrderTemptShippingAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempShippingAccess.InsertSalesOrderTemptShipping(dbAccess, dr);
                            baseCollection.Add(soTempShippingAccess);
                            break;
                        case DataRowState.Modified:
                            soTempShippingAccess.UpdateSalesOrderTemptShipping(dbAccess, dr);
                            baseCollection.Add(soTempShippingAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempShippingAccess.DeleteSalesOrderTemptShipping(dbAccess, dr);
                            baseCollection.Add(soTempShippingAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptShipping"));
            }
        }

        /// <summary>
        /// 保存SalesOrderTemptTaxPlans表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTemptTaxPlans表</param>
        private void SaveTemptTaxPlans(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // Handles tax plan link rows. Throwing when SalesOrderTemptTaxPlans is missing also
            // stops the two later helpers from running.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptTaxPlans"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptTaxPlans"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemptTaxPlansAccess soTempTPAccess = new SalesOrderTemptTaxPlansAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempTPAccess.InsertSalesOrderTemptTaxPlans(dbAccess, dr);
                            baseCollection.Add(soTempTPAccess);
                            break;
                        case DataRowState.Modified:
                            soTempTPAccess.UpdateSalesOrderTemptTaxPlans(dbAccess, dr);
                            baseCollection.Add(soTempTPAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempTPAccess.DeleteSalesOrderTemptTaxPlans(dbAccess, dr);
                            baseCollection.Add(soTempTPAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptTaxPlans"));
            }
        }

        /// <summary>
        /// 保存SalesOrderTemptPrivileges表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTemptPrivileges表</param>
        private void SaveTemptPrivileges(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // Maps privilege link rows by row state on SalesOrderTemptPrivilegesAccess; this is
            // the second-to-last table that SaveSalesTemplate processes.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptPrivileges"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptPrivileges"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemptPrivilegesAccess soTempPrivilegeAccess = new SalesOrderTemptPrivilegesAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempPrivilegeAccess.InsertSalesOrderTemptPrivileges(dbAccess, dr);
                            baseCollection.Add(soTempPrivilegeAccess);
                            break;
                        case DataRowState.Modified:
                            soTempPrivilegeAccess.UpdateSalesOrderTemptPrivileges(dbAccess, dr);
                            baseCollection.Add(soTempPrivilegeAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempPrivilegeAccess.DeleteSalesOrderTemptPrivileges(dbAccess, dr);
                            baseCollection.Add(soTempPrivilegeAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptPrivileges"));
            }
        }

        /// <summary>
        /// 保存SalesOrderTemptTerms表
        /// </summary>
        /// <param name="baseCollection">数据库操作的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">SalesOrderTemptTerms表</param>
        private void SaveTemptTerms(BaseAccessCollection baseCollection, DBAccess dbAccess, DataSet ds)
        {
            // Handles order terms rows, the last table that SaveSalesTemplate checks. Its throw is
            // the final point at which the save can stop before ExecuteNonQuery.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptTerms"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptTerms"].Rows)
                {
                    dr = dataRow;
                    SalesOrderTemptTermsAccess soTempTermsAccess = new SalesOrderTemptTermsAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soTempTermsAccess.InsertSalesOrderTemptTermsAccess(dbAccess, dr);
                            baseCollection.Add(soTempTermsAccess);
                            break;
                        case DataRowState.Modified:
                            soTempTermsAccess.UpdateSalesOrderTemptTermsAccess(dbAccess, dr);
                            baseCollection.Add(soTempTermsAccess);
                            break;
                        case DataRowState.Deleted:
                            soTempTermsAccess.DeleteSalesOrderTemptTermsAccess(dbAccess, dr);
                            baseCollection.Add(soTempTermsAccess);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptTerms"));
            }
        }
        #endregion

        #region 销售信用额、全局设置

        /// <summary>
        /// 预加载销售全局设置表
        /// </summary>
        /// <returns>销售全局设置表</returns>
        public DataSet LoadSalseGeneralSetting(int projectID)
        {
            // Queues two result sets, currency symbols and tax plans; this class has no matching
            // save method for them.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess accessCurrencySymbol = new CurrencySymbolAccess();
            ((CurrencySymbolAccess)accessCurrencySymbol).SelectCurrencySymbol(dbAccess, projectID);//货币符号
            baseCollection.Add(accessCurrencySymbol);

            BaseAccess saTaxPlanAccess = new SATaxPlanAccess();
            ((SATaxPlanAccess)saTaxPlanAccess).SelectSATaxPlan(dbAccess, projectID);//税
            baseCollection.Add(saTaxPlanAccess);

            return baseCollection.ExecuteDataSet();

        }
        #endregion

        #region 销售升级

        /// <summary>
        /// 预加载销售升级表
        /// </summary>
        /// <returns>销售各升级价格表</returns>
        public DataSet LoadSalesProductUpgrade(int projectID)
        {
            // Queues eight result sets for the upgrade price screen: price schedules and their
            // links, asset categories via SelectSalesTemplates, templates and their links, asset
            // category upgrades, upgrade prices and upgrade volume prices. SaveSalesProductUpgrade
            // writes back only the last two.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            BaseAccess salesPriceScheduleAccess = new SalesPriceScheduleAccess();
            ((SalesPriceScheduleAccess)salesPriceScheduleAccess).SelectSalesPriceSchedules(dbAccess, projectID);//产品线价格
            baseCollection.Add(salesPriceScheduleAccess);

            BaseAccess salesPriceScheduleApplicableAccess = new SalesPriceScheduleApplicableAccess();
            ((SalesPriceScheduleApplicableAccess)salesPriceScheduleApplicableAccess).SelectSalesPriceScheduleApplicable(dbAccess, projectID);//产品线类型
            baseCollection.Add(salesPriceScheduleApplicableAccess);

            BaseAccess accessSalesTemplates = new AssetCategoryAccess();
            ((AssetCategoryAccess)accessSalesTemplates).SelectSalesTemplates(dbAccess, projectID);//销售产品线
            baseCollection.Add(accessSalesTemplates);

            BaseAccess accessSalesTemplate = new SalesTemplateAccess();
            ((SalesTemplateAccess)accessSalesTemplate).SelectRecord(dbAccess, projectID);//销售产品线模板
            baseCollection.Add(accessSalesTemplate);

            BaseAccess accessSalesTemplateApplicable = new SalesTemplateApplicableAccess();
            ((SalesTemplateApplicableAccess)accessSalesTemplateApplicable).SelectSalesTemplateApplicable(dbAccess, projectID);//模板类型
            baseCollection.Add(accessSalesTemplateApplicable);

            // Asset category upgrade rows are loaded for reference only; no save in this class
            // handles them.
            BaseAccess assetCategoryUpgradeAccess = new SalesAccess.AssetCategoryUpgradeAccess();
            ((SalesAccess.AssetCategoryUpgradeAccess)assetCategoryUpgradeAccess).SelectAssetCategoryUpgrade(dbAccess, projectID);
            baseCollection.Add(assetCategoryUpgradeAccess);

            BaseAccess salesOrderTemptUpgdPrice = new SalesAccess.SalesOrderTemptUpgdPriceAccess();
            ((SalesAccess.SalesOrderTemptUpgdPriceAccess)salesOrderTemptUpgdPrice).SelectSalesOrderTemptUpgdPrice(dbAccess, projectID);//升级报价
            baseCollection.Add(salesOrderTemptUpgdPrice);

            BaseAccess salesOrderTemptUpgdVolPrice = new SalesAccess.SalesOrderTemptUpgdVolPriceAccess();
            ((SalesAccess.SalesOrderTemptUpgdVolPriceAccess)salesOrderTemptUpgdVolPrice).SelectSalesOrderTemptUpgdVolPrice(dbAccess, projectID);
            baseCollection.Add(salesOrderTemptUpgdVolPrice);

            return baseCollection.ExecuteDataSet();
        }

        /// <summary>
        /// 保存销售升级表
        /// </summary>
        /// <param name="ds">数据集</param>
        public void SaveSalesProductUpgrade(DataSet ds)
        {
            // Both upgrade tables are required. Each helper throws when its table is absent,
            // before ExecuteNonQuery runs. Upgrade price rows are queued ahead of upgrade volume
            // price rows.
            BaseAccessCollection baseCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            SaveSalesOrderTemptUpgdPrice(baseCollection, dbAccess, ds);

            SaveSalesOrderTemptUpgdVolPrice(baseCollection, dbAccess, ds);

            baseCollection.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存资产升级表
        /// </summary>
        /// <param name="accessCollection">访问数据库的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">资产升级表</param>
        private void SaveSalesOrderTemptUpgdPrice(BaseAccessCollection accessCollection, DBAccess dbAccess, DataSet ds)
        {
            // Maps upgrade price rows to InsertSalesOrderTemptUpgdPrice,
            // UpdateSalesOrderTemptUpgdPrice or DeleteSalesOrderTemptUpgdPrice. The collection is
            // named accessCollection here, but it is the same object that SaveSalesProductUpgrade
            // passes in.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptUpgdPrice"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptUpgdPrice"].Rows)
                {
                    dr = dataRow;
                    SalesAccess.SalesOrderTemptUpgdPriceAccess soupA = new SalesAccess.SalesOrderTemptUpgdPriceAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soupA.InsertSalesOrderTemptUpgdPrice(dbAccess, dr);
                            accessCollection.Add(soupA);
                            break;
                        case DataRowState.Modified:
                            soupA.UpdateSalesOrderTemptUpgdPrice(dbAccess, dr);
                            accessCollection.Add(soupA);
                            break;
                        case DataRowState.Deleted:
                            soupA.DeleteSalesOrderTemptUpgdPrice(dbAccess, dr);
                            accessCollection.Add(soupA);
                            break;
                    }
                }
            }
            else
            {
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptUpgdPrice"));
            }
        }

        /// <summary>
        /// 保存升级资产量价格表
        /// </summary>
        /// <param name="accessCollection">访问数据库的集合</param>
        /// <param name="dbAccess">数据库连接对象</param>
        /// <param name="ds">升级资产量价格表</param>
        private void SaveSalesOrderTemptUpgdVolPrice(BaseAccessCollection accessCollection, DBAccess dbAccess, DataSet ds)
        {
            // Maps upgrade volume price rows the same way; an empty table passes the check and
            // queues nothing.
            DataRow dr;
            if (ds.Tables.Contains("SalesOrderTemptUpgdVolPrice"))
            {
                foreach (DataRow dataRow in ds.Tables["SalesOrderTemptUpgdVolPrice"].Rows)
                {
                    dr = dataRow;
                    SalesAccess.SalesOrderTemptUpgdVolPriceAccess soupVA = new SalesAccess.SalesOrderTemptUpgdVolPriceAccess();
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            soupVA.InsertSalesOrderTemptUpgdVolPrice(dbAccess, dr);
                            accessCollection.Add(soupVA);
                            break;
                        case DataRowState.Modified:
                            soupVA.UpdateSalesOrderTemptUpgdVolPrice(dbAccess, dr);
                            accessCollection.Add(soupVA);
                            break;
                        case DataRowState.Deleted:
                            soupVA.DeleteSalesOrderTemptUpgdVolPrice(dbAccess, dr);
                            accessCollection.Add(soupVA);
                            break;
                    }
                }
            }
            else
            {
                // Because this is the second helper, a missing volume price table is found only
                // after every upgrade price row has been prepared.
                throw (new System.Exception("This DataSet does't contain table:SalesOrderTemptUpgdVolPrice"));
            }
        }


        #endregion
    }
}
