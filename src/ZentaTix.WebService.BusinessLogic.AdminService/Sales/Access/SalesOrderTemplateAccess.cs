/*
 * Builds parameterized SQL that reads, inserts, updates and deletes rows of the SalesOrderTemplate
 * table, where a row is identified by ProjectID together with SalesOrderTemplateID. Each public
 * method appends its SQL text to the inherited sqlCommand and assigns a new array to the inherited
 * sqlParameters. None of them runs the command, and calling a second method before the first
 * command is executed replaces the first one's parameters. Insert and update read every value from
 * a DataRow by column name. Delete also clears rows with the same key from six related tables.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
	/// <summary>
	/// Data access for one table, built on BaseAccess, whose sqlCommand and sqlParameters members
	/// hold the state every method here fills in. That state lives on the instance between building
	/// a command and running it, so one instance should prepare only one command at a time.
	/// </summary>
	public class SalesOrderTemplateAccess : BaseAccess
	{
		#region TableName
		/// <summary>
		/// Names the table this class works on. It matches the table named in the Select, Insert
		/// and Update statements and in the first Delete statement, so renaming the table means
		/// changing this value and the SQL text below together.
		/// </summary>
		protected override string TableName
		{
			// A fixed literal, so the value is the same for every instance and project.
			get { return "SalesOrderTemplate"; }
		}
		#endregion

		#region Select Method
		/// <summary>
		/// Prepares a query for every template of one project. The filter is on ProjectID alone, so
		/// the result may hold zero, one or many rows, one per SalesOrderTemplateID. Here dbAccess
		/// is used only to create the parameter, and nothing is read from the database in this
		/// method.
		/// </summary>
		public void SelectSalesOrderTemplate(DBAccess dbAccess, int projectID)
		{
			// The column list has the same names in the same order as the Insert column list. A
			// row loaded with this query therefore carries every column that
			// InsertSalesOrderTemplate and UpdateSalesOrderTemplate look up by name. If a column
			// is added to those methods but not here, the lookup on dr throws ArgumentException
			// when the DataTable lacks that column.
			sqlCommand.Append(
				@"SELECT 
									ProjectID,
									SalesOrderTemplateID,
									BaseProjectID,
									TemplateName,
									TemplateDescription,
									QuoteRptTmpltName,
									InvoiceRptTmpltName,
									SalesOrderRptTmpltName,
									PackingRptTmpltName,
									IfUseStandardPricing,
									LQuoteRptTmpltName,
									LInvoiceRptTmpltName,
									LSalesOrderRptTmpltName,
									POSignatureOption,
									SalesApplicable,
									ItemDisplayOption,
									InternalNoteOption,
									QuoteTitle,
									InvoiceTitle,
									OrderTitle,
									PriceScheduleID,
									SupportOptionalLineItems,
									SupportOptionalSales,
									SupportProductSpec,
									SupportServiceSpec,
									OptionalSalesItemSectionNote,
									ProductSpecSectionNote,
									ServiceSpecSectionNote,
									OptionalSalesItemSectionTitle,
									ProductSpecSectionTitle,
									ServiceSpecSectionTitle,
									EnableSupportPlanUpgrade,
									EvalSalesOption,
									SupportPlanDays,
									InvoiceCopiesOptions,
									PaymentTermID,
									ExpiredPlanStartDateOption,
									SupportOtherCurrency,
									EnableProductDiscount,
									EnableServiceDiscount,
									EnableSupportDiscount,
									SalesOrderTemplateCode,
									LineItemDiscountOption,
									SalesTaxOption,
									SupportPlanRenewalOption,
									DisplaySupportPlanID,
									ReferSupportAs,
									ReferSupportPlanAs,
									SalesQuotePaperOrientation,
									NewSalesDisplayAssetProperty,
									RenewalDisplayAssetProperty,
									DisplayAssetFormat,
									AssetPropertyDisplayOrder,
									SalesQuoteContactsOption,
									SalesOrderContactsOption,
									BillShipToDisplayOrder,
									PaymentMethodOption,
									OptionalSalesSectionTitle,
									IfSupportOptionalSales,
									PrimaryProductLineID,
									ReferShippingAs,
									ReferHandlingAs,
									TaxDisplayOption,
									IfShippingIsTaxable,
									SalesShippingApplyOption,
									ShippingAllApplicable,
									SalesQuoteOption,
									SalesQuoteMethod,
									SalesPricingMethod,
									IfMultipleEdition,
									AssetEditionID,
									SelectEditionMethod,
									IfSupportPaymentSchedule,
									StandardProductScheduleID,
									StandardServiceScheduleID,
									StandardMaintenanceScheduleID,
									EnableInventoryLocation,
									EnabCustomerLocation,
									DefaultInventoryLocationID
								FROM SalesOrderTemplate
								WHERE ProjectID=@projectID");

			// Only @projectID is bound, typed Int32 to match the integer key. The value travels as
			// a parameter rather than being joined into the SQL text, so projectID never changes
			// the statement's shape.
			sqlParameters = new IDataParameter[]{dbAccess.GetParameter("@projectID",DbType.Int32,projectID)};
		}
		#endregion

		#region Insert Method
		/// <summary>
		/// Prepares an INSERT of one full template row taken from dr, including both key columns.
		/// SalesOrderTemplateID must already hold a value in the row, because the statement does
		/// not generate one. Each value is read through the indexer without a version, which gives
		/// the row's default version: the current value, or the proposed value while an edit is
		/// pending.
		/// </summary>
		public void InsertSalesOrderTemplate(DBAccess dbAccess,DataRow dr)
		{
			// The VALUES list has one parameter per column, in the same order as the column list,
			// which makes it easy to check that each column gets its own parameter. Each
			// parameter's DbType follows the kind of column: IDs, flags, options, days and orders
			// as Int32, and names, titles, notes, codes and labels as String. PaymentMethodOption
			// and TaxDisplayOption are bound as String, unlike most other option columns, which
			// are Int32.
			sqlCommand.Append(@"INSERT INTO SalesOrderTemplate
										   (ProjectID,
										   SalesOrderTemplateID,
										   BaseProjectID,
										   TemplateName,
										   TemplateDescription,
										   QuoteRptTmpltName,
										   InvoiceRptTmpltName,
										   SalesOrderRptTmpltName,
										   PackingRptTmpltName,
										   IfUseStandardPricing,
										   LQuoteRptTmpltName,
										   LInvoiceRptTmpltName,
										   LSalesOrderRptTmpltName,
										   POSignatureOption,
										   SalesApplicable,
										   ItemDisplayOption,
										   InternalNoteOption,
										   QuoteTitle,
										   InvoiceTitle,
										   OrderTitle,
										   PriceScheduleID,
										   SupportOptionalLineItems,
										   SupportOptionalSales,
										   SupportProductSpec,
										   SupportServiceSpec,
										   OptionalSalesItemSectionNote,
										   ProductSpecSectionNote,
										   ServiceSpecSectionNote,
										   OptionalSalesItemSectionTitle,
										   ProductSpecSectionTitle,
										   ServiceSpecSectionTitle,
										   EnableSupportPlanUpgrade,
										   EvalSalesOption,
										   SupportPlanDays,
										   InvoiceCopiesOptions,
										   PaymentTermID,
										   ExpiredPlanStartDateOption,
										   SupportOtherCurrency,
										   EnableProductDiscount,
										   EnableServiceDiscount,
										   EnableSupportDiscount,
										   SalesOrderTemplateCode,
										   LineItemDiscountOption,
										   SalesTaxOption,
										   SupportPlanRenewalOption,
										   DisplaySupportPlanID,
										   ReferSupportAs,
										   ReferSupportPlanAs,
										   SalesQuotePaperOrientation,
										   NewSalesDisplayAssetProperty,
										   RenewalDisplayAssetProperty,
										   DisplayAssetFormat,
										   AssetPropertyDisplayOrder,
										   SalesQuoteContactsOption,
										   SalesOrderContactsOption,
										   BillShipToDisplayOrder,
										   PaymentMethodOption,
										   OptionalSalesSectionTitle,
										   IfSupportOptionalSales,
										   PrimaryProductLineID,
										   ReferShippingAs,
										   ReferHandlingAs,
										   TaxDisplayOption,
										   IfShippingIsTaxable,
										   SalesShippingApplyOption,
										   ShippingAllApplicable,
										   SalesQuoteOption,
										   SalesQuoteMethod,
										   SalesPricingMethod,
										   IfMultipleEdition,
										   AssetEditionID,
										   SelectEditionMethod,
										   IfSupportPaymentSchedule,
										   StandardProductScheduleID,
										   StandardServiceScheduleID,
										   StandardMaintenanceScheduleID,
										   EnableInventoryLocation,
										   EnabCustomerLocation,
										   DefaultInventoryLocationID)
									 VALUES
										   (@projectID,
										   @salesOrderTemplateID,
										   @baseProjectID,
										   @templateName, 
										   @templateDescription, 
										   @quoteRptTmpltName, 
										   @invoiceRptTmpltName, 
										   @salesOrderRptTmpltName, 
										   @packingRptTmpltName, 
										   @ifUseStandardPricing,
										   @lQuoteRptTmpltName, 
										   @lInvoiceRptTmpltName, 
										   @lSalesOrderRptTmpltName, 
										   @pOSignatureOption,
										   @salesApplicable,
										   @itemDisplayOption,
										   @internalNoteOption,
										   @quoteTitle, 
										   @invoiceTitle, 
										   @orderTitle, 
										   @priceScheduleID,
										   @supportOptionalLineItems,
										   @supportOptionalSales,
										   @supportProductSpec,
										   @supportServiceSpec,
										   @optionalSalesItemSectionNote, 
										   @productSpecSectionNote, 
										   @serviceSpecSectionNote, 
										   @optionalSalesItemSectionTitle, 
										   @productSpecSectionTitle, 
										   @serviceSpecSectionTitle, 
										   @enableSupportPlanUpgrade,
										   @evalSalesOption,
										   @supportPlanDays,
										   @invoiceCopiesOptions,
										   @paymentTermID,
										   @expiredPlanStartDateOption,
										   @supportOtherCurrency,
										   @enableProductDiscount,
										   @enableServiceDiscount,
										   @enableSupportDiscount,
										   @salesOrderTemplateCode, 
										   @lineItemDiscountOption,
										   @salesTaxOption,
										   @supportPlanRenewalOption,
										   @displaySupportPlanID,
										   @referSupportAs, 
										   @referSupportPlanAs, 
										   @salesQuotePaperOrientation,
										   @newSalesDisplayAssetProperty,
										   @renewalDisplayAssetProperty,
										   @displayAssetFormat,
										   @assetPropertyDisplayOrder,
										   @salesQuoteContactsOption,
										   @salesOrderContactsOption,
										   @billShipToDisplayOrder,
										   @paymentMethodOption, 
										   @optionalSalesSectionTitle, 
										   @ifSupportOptionalSales,
										   @primaryProductLineID,
										   @referShippingAs, 
										   @referHandlingAs, 
										   @taxDisplayOption,
										   @ifShippingIsTaxable,
										   @salesShippingApplyOption,
										   @shippingAllApplicable,
										   @salesQuoteOption,
										   @salesQuoteMethod,
										   @salesPricingMethod,
										   @ifMultipleEdition,
										   @assetEditionID,
										   @selectEditionMethod,
										   @ifSupportPaymentSchedule,
										   @standardProductScheduleID,
										   @standardServiceScheduleID,
										   @standardMaintenanceScheduleID,
										   @enableInventoryLocation,
										   @enabCustomerLocation,
										   @defaultInventoryLocationID)");
			//Insert Parameter
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
				dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]),
				dbAccess.GetParameter("@baseProjectID",DbType.Int32,dr["BaseProjectID"]),
				dbAccess.GetParameter("@templateName",DbType.String,dr["TemplateName"]),
				dbAccess.GetParameter("@templateDescription",DbType.String,dr["TemplateDescription"]),
				dbAccess.GetParameter("@quoteRptTmpltName",DbType.String,dr["QuoteRptTmpltName"]),
				dbAccess.GetParameter("@invoiceRptTmpltName",DbType.String,dr["InvoiceRptTmpltName"]),
				dbAccess.GetParameter("@salesOrderRptTmpltName",DbType.String,dr["SalesOrderRptTmpltName"]),
				dbAccess.GetParameter("@packingRptTmpltName",DbType.String,dr["PackingRptTmpltName"]),
				dbAccess.GetParameter("@ifUseStandardPricing",DbType.Int32,dr["IfUseStandardPricing"]),
				dbAccess.GetParameter("@lQuoteRptTmpltName",DbType.String,dr["LQuoteRptTmpltName"]),
				dbAccess.GetParameter("@lInvoiceRptTmpltName",DbType.String,dr["LInvoiceRptTmpltName"]),
				dbAccess.GetParameter("@lSalesOrderRptTmpltName",DbType.String,dr["LSalesOrderRptTmpltName"]),
				dbAccess.GetParameter("@pOSignatureOption",DbType.Int32,dr["POSignatureOption"]),
				dbAccess.GetParameter("@salesApplicable",DbType.Int32,dr["SalesApplicable"]),
				dbAccess.GetParameter("@itemDisplayOption",DbType.Int32,dr["ItemDisplayOption"]),
				dbAccess.GetParameter("@internalNoteOption",DbType.Int32,dr["InternalNoteOption"]),
				dbAccess.GetParameter("@quoteTitle",DbType.String,dr["QuoteTitle"]),
				dbAccess.GetParameter("@invoiceTitle",DbType.String,dr["InvoiceTitle"]),
				dbAccess.GetParameter("@orderTitle",DbType.String,dr["OrderTitle"]),
				dbAccess.GetParameter("@priceScheduleID",DbType.Int32,dr["PriceScheduleID"]),
				dbAccess.GetParameter("@supportOptionalLineItems",DbType.Int32,dr["SupportOptionalLineItems"]),
				dbAccess.GetParameter("@supportOptionalSales",DbType.Int32,dr["SupportOptionalSales"]),
				dbAccess.GetParameter("@supportProductSpec",DbType.Int32,dr["SupportProductSpec"]),
				dbAccess.GetParameter("@supportServiceSpec",DbType.Int32,dr["SupportServiceSpec"]),
				dbAccess.GetParameter("@optionalSalesItemSectionNote",DbType.String,dr["OptionalSalesItemSectionNote"]),
				dbAccess.GetParameter("@productSpecSectionNote",DbType.String,dr["ProductSpecSectionNote"]),
				dbAccess.GetParameter("@serviceSpecSectionNote",DbType.String,dr["ServiceSpecSectionNote"]),
				dbAccess.GetParameter("@optionalSalesItemSectionTitle",DbType.String,dr["OptionalSalesItemSectionTitle"]),
				dbAccess.GetParameter("@productSpecSectionTitle",DbType.String,dr["ProductSpecSectionTitle"]),
				dbAccess.GetParameter("@serviceSpecSectionTitle",DbType.String,dr["ServiceSpecSectionTitle"]),
				dbAccess.GetParameter("@enableSupportPlanUpgrade",DbType.Int32,dr["EnableSupportPlanUpgrade"]),
				dbAccess.GetParameter("@evalSalesOption",DbType.Int32,dr["EvalSalesOption"]),
				dbAccess.GetParameter("@supportPlanDays",DbType.Int32,dr["SupportPlanDays"]),
				dbAccess.GetParameter("@invoiceCopiesOptions",DbType.Int32,dr["InvoiceCopiesOptions"]),
				dbAccess.GetParameter("@paymentTermID",DbType.Int32,dr["PaymentTermID"]),
				dbAccess.GetParameter("@expiredPlanStartDateOption",DbType.Int32,dr["ExpiredPlanStartDateOption"]),
				dbAccess.GetParameter("@supportOtherCurrency",DbType.Int32,dr["SupportOtherCurrency"]),
				dbAccess.GetParameter("@enableProductDiscount",DbType.Int32,dr["EnableProductDiscount"]),
				dbAccess.GetParameter("@enableServiceDiscount",DbType.Int32,dr["EnableServiceDiscount"]),
				dbAccess.GetParameter("@enableSupportDiscount",DbType.Int32,dr["EnableSupportDiscount"]),
				dbAccess.GetParameter("@salesOrderTemplateCode",DbType.String,dr["SalesOrderTemplateCode"]),
				dbAccess.GetParameter("@lineItemDiscountOption",DbType.Int32,dr["LineItemDiscountOption"]),
				dbAccess.GetParameter("@salesTaxOption",DbType.Int32,dr["SalesTaxOption"]),
				dbAccess.GetParameter("@supportPlanRenewalOption",DbType.Int32,dr["SupportPlanRenewalOption"]),
				dbAccess.GetParameter("@displaySupportPlanID",DbType.Int32,dr["DisplaySupportPlanID"]),
				dbAccess.GetParameter("@referSupportAs",DbType.String,dr["ReferSupportAs"]),
				dbAccess.GetParameter("@referSupportPlanAs",DbType.String,dr["ReferSupportPlanAs"]),
				dbAccess.GetParameter("@salesQuotePaperOrientation",DbType.Int32,dr["SalesQuotePaperOrientation"]),
				dbAccess.GetParameter("@newSalesDisplayAssetProperty",DbType.Int32,dr["NewSalesDisplayAssetProperty"]),
				dbAccess.GetParameter("@renewalDisplayAssetProperty",DbType.Int32,dr["RenewalDisplayAssetProperty"]),
				dbAccess.GetParameter("@displayAssetFormat",DbType.Int32,dr["DisplayAssetFormat"]),
				dbAccess.GetParameter("@assetPropertyDisplayOrder",DbType.Int32,dr["AssetPropertyDisplayOrder"]),
				dbAccess.GetParameter("@salesQuoteContactsOption",DbType.Int32,dr["SalesQuoteContactsOption"]),
				dbAccess.GetParameter("@salesOrderContactsOption",DbType.Int32,dr["SalesOrderContactsOption"]),
				dbAccess.GetParameter("@billShipToDisplayOrder",DbType.Int32,dr["BillShipToDisplayOrder"]),
				dbAccess.GetParameter("@paymentMethodOption",DbType.String,dr["PaymentMethodOption"]),
				dbAccess.GetParameter("@optionalSalesSectionTitle",DbType.String,dr["OptionalSalesSectionTitle"]),
				dbAccess.GetParameter("@ifSupportOptionalSales",DbType.Int32,dr["IfSupportOptionalSales"]),
				dbAccess.GetParameter("@primaryProductLineID",DbType.Int32,dr["PrimaryProductLineID"]),
				dbAccess.GetParameter("@referShippingAs",DbType.String,dr["ReferShippingAs"]),
				dbAccess.GetParameter("@referHandlingAs",DbType.String,dr["ReferHandlingAs"]),
				dbAccess.GetParameter("@taxDisplayOption",DbType.String,dr["TaxDisplayOption"]),
				dbAccess.GetParameter("@ifShippingIsTaxable",DbType.Int32,dr["IfShippingIsTaxable"]),
				dbAccess.GetParameter("@salesShippingApplyOption",DbType.Int32,dr["SalesShippingApplyOption"]),
				dbAccess.GetParameter("@shippingAllApplicable",DbType.Int32,dr["ShippingAllApplicable"]),
				dbAccess.GetParameter("@salesQuoteOption",DbType.Int32,dr["SalesQuoteOption"]),
				dbAccess.GetParameter("@salesQuoteMethod",DbType.Int32,dr["SalesQuoteMethod"]),
				dbAccess.GetParameter("@salesPricingMethod",DbType.Int32,dr["SalesPricingMethod"]),
				dbAccess.GetParameter("@ifMultipleEdition",DbType.Int32,dr["IfMultipleEdition"]),
				dbAccess.GetParameter("@assetEditionID",DbType.Int32,dr["AssetEditionID"]),
				dbAccess.GetParameter("@selectEditionMethod",DbType.Int32,dr["SelectEditionMethod"]),
				dbAccess.GetParameter("@ifSupportPaymentSchedule",DbType.Int32,dr["IfSupportPaymentSchedule"]),
				dbAccess.GetParameter("@standardProductScheduleID",DbType.Int32,dr["StandardProductScheduleID"]),
				dbAccess.GetParameter("@standardServiceScheduleID",DbType.Int32,dr["StandardServiceScheduleID"]),
				dbAccess.GetParameter("@standardMaintenanceScheduleID",DbType.Int32,dr["StandardMaintenanceScheduleID"]),
				dbAccess.GetParameter("@enableInventoryLocation",DbType.Int32,dr["EnableInventoryLocation"]),
				dbAccess.GetParameter("@enabCustomerLocation",DbType.Int32,dr["EnabCustomerLocation"]),
				dbAccess.GetParameter("@defaultInventoryLocationID",DbType.Int32,dr["DefaultInventoryLocationID"])};
		}
		#endregion

		#region Update Method
		/// <summary>
		/// Prepares an UPDATE of every non-key column of one template, found by ProjectID and
		/// SalesOrderTemplateID. Both key values come from the row's default version, not
		/// DataRowVersion.Original as in DeleteSalesOrderTemplate. A row whose key fields were
		/// edited therefore updates the stored row that has the new key. The key columns themselves
		/// are never changed by this statement. If no stored row matches, the UPDATE affects zero
		/// rows without raising an SQL error.
		/// </summary>
		public void UpdateSalesOrderTemplate(DBAccess dbAccess,DataRow dr)
		{
			// The SET list is the Select column list without the two key columns. The parameter
			// array below binds the same names and types as InsertSalesOrderTemplate, and here
			// @projectID and @salesOrderTemplateID serve only the WHERE clause. Every column is
			// written on each call: whatever dr holds for a column, DBNull.Value included, is
			// passed to GetParameter, with no narrowing to changed columns only.
			sqlCommand.Append(@"UPDATE SalesOrderTemplate
									SET
										BaseProjectID=@baseProjectID,
										TemplateName=@templateName,
										TemplateDescription=@templateDescription,
										QuoteRptTmpltName=@quoteRptTmpltName,
										InvoiceRptTmpltName=@invoiceRptTmpltName,
										SalesOrderRptTmpltName=@salesOrderRptTmpltName,
										PackingRptTmpltName=@packingRptTmpltName,
										IfUseStandardPricing=@ifUseStandardPricing,
										LQuoteRptTmpltName=@lQuoteRptTmpltName,
										LInvoiceRptTmpltName=@lInvoiceRptTmpltName,
										LSalesOrderRptTmpltName=@lSalesOrderRptTmpltName,
										POSignatureOption=@pOSignatureOption,
										SalesApplicable=@salesApplicable,
										ItemDisplayOption=@itemDisplayOption,
										InternalNoteOption=@internalNoteOption,
										QuoteTitle=@quoteTitle,
										InvoiceTitle=@invoiceTitle,
										OrderTitle=@orderTitle,
										PriceScheduleID=@priceScheduleID,
										SupportOptionalLineItems=@supportOptionalLineItems,
										SupportOptionalSales=@supportOptionalSales,
										SupportProductSpec=@supportProductSpec,
										SupportServiceSpec=@supportServiceSpec,
										OptionalSalesItemSectionNote=@optionalSalesItemSectionNote,
										ProductSpecSectionNote=@productSpecSectionNote,
										ServiceSpecSectionNote=@serviceSpecSectionNote,
										OptionalSalesItemSectionTitle=@optionalSalesItemSectionTitle,
										ProductSpecSectionTitle=@productSpecSectionTitle,
										ServiceSpecSectionTitle=@serviceSpecSectionTitle,
										EnableSupportPlanUpgrade=@enableSupportPlanUpgrade,
										EvalSalesOption=@evalSalesOption,
										SupportPlanDays=@supportPlanDays,
										InvoiceCopiesOptions=@invoiceCopiesOptions,
										PaymentTermID=@paymentTermID,
										ExpiredPlanStartDateOption=@expiredPlanStartDateOption,
										SupportOtherCurrency=@supportOtherCurrency,
										EnableProductDiscount=@enableProductDiscount,
										EnableServiceDiscount=@enableServiceDiscount,
										EnableSupportDiscount=@enableSupportDiscount,
										SalesOrderTemplateCode=@salesOrderTemplateCode,
										LineItemDiscountOption=@lineItemDiscountOption,
										SalesTaxOption=@salesTaxOption,
										SupportPlanRenewalOption=@supportPlanRenewalOption,
										DisplaySupportPlanID=@displaySupportPlanID,
										ReferSupportAs=@referSupportAs,
										ReferSupportPlanAs=@referSupportPlanAs,
										SalesQuotePaperOrientation=@salesQuotePaperOrientation,
										NewSalesDisplayAssetProperty=@newSalesDisplayAssetProperty,
										RenewalDisplayAssetProperty=@renewalDisplayAssetProperty,
										DisplayAssetFormat=@displayAssetFormat,
										AssetPropertyDisplayOrder=@assetPropertyDisplayOrder,
										SalesQuoteContactsOption=@salesQuoteContactsOption,
										SalesOrderContactsOption=@salesOrderContactsOption,
										BillShipToDisplayOrder=@billShipToDisplayOrder,
										PaymentMethodOption=@paymentMethodOption,
										OptionalSalesSectionTitle=@optionalSalesSectionTitle,
										IfSupportOptionalSales=@ifSupportOptionalSales,
										PrimaryProductLineID=@primaryProductLineID,
										ReferShippingAs=@referShippingAs,
										ReferHandlingAs=@referHandlingAs,
										TaxDisplayOption=@taxDisplayOption,
										IfShippingIsTaxable=@ifShippingIsTaxable,
										SalesShippingApplyOption=@salesShippingApplyOption,
										ShippingAllApplicable=@shippingAllApplicable,
										SalesQuoteOption=@salesQuoteOption,
										SalesQuoteMethod=@salesQuoteMethod,
										SalesPricingMethod=@salesPricingMethod,
										IfMultipleEdition=@ifMultipleEdition,
										AssetEditionID=@assetEditionID,
										SelectEditionMethod=@selectEditionMethod,
										IfSupportPaymentSchedule=@ifSupportPaymentSchedule,
										StandardProductScheduleID=@standardProductScheduleID,
										StandardServiceScheduleID=@standardServiceScheduleID,
										StandardMaintenanceScheduleID=@standardMaintenanceScheduleID,
										EnableInventoryLocation=@enableInventoryLocation,
										EnabCustomerLocation=@enabCustomerLocation,
										DefaultInventoryLocationID=@defaultInventoryLocationID
									WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID");

			//update Parameter
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID"]),
				dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID"]),
				dbAccess.GetParameter("@baseProjectID",DbType.Int32,dr["BaseProjectID"]),
				dbAccess.GetParameter("@templateName",DbType.String,dr["TemplateName"]),
				dbAccess.GetParameter("@templateDescription",DbType.String,dr["TemplateDescription"]),
				dbAccess.GetParameter("@quoteRptTmpltName",DbType.String,dr["QuoteRptTmpltName"]),
				dbAccess.GetParameter("@invoiceRptTmpltName",DbType.String,dr["InvoiceRptTmpltName"]),
				dbAccess.GetParameter("@salesOrderRptTmpltName",DbType.String,dr["SalesOrderRptTmpltName"]),
				dbAccess.GetParameter("@packingRptTmpltName",DbType.String,dr["PackingRptTmpltName"]),
				dbAccess.GetParameter("@ifUseStandardPricing",DbType.Int32,dr["IfUseStandardPricing"]),
				dbAccess.GetParameter("@lQuoteRptTmpltName",DbType.String,dr["LQuoteRptTmpltName"]),
				dbAccess.GetParameter("@lInvoiceRptTmpltName",DbType.String,dr["LInvoiceRptTmpltName"]),
				dbAccess.GetParameter("@lSalesOrderRptTmpltName",DbType.String,dr["LSalesOrderRptTmpltName"]),
				dbAccess.GetParameter("@pOSignatureOption",DbType.Int32,dr["POSignatureOption"]),
				dbAccess.GetParameter("@salesApplicable",DbType.Int32,dr["SalesApplicable"]),
				dbAccess.GetParameter("@itemDisplayOption",DbType.Int32,dr["ItemDisplayOption"]),
				dbAccess.GetParameter("@internalNoteOption",DbType.Int32,dr["InternalNoteOption"]),
				dbAccess.GetParameter("@quoteTitle",DbType.String,dr["QuoteTitle"]),
				dbAccess.GetParameter("@invoiceTitle",DbType.String,dr["InvoiceTitle"]),
				dbAccess.GetParameter("@orderTitle",DbType.String,dr["OrderTitle"]),
				dbAccess.GetParameter("@priceScheduleID",DbType.Int32,dr["PriceScheduleID"]),
				dbAccess.GetParameter("@supportOptionalLineItems",DbType.Int32,dr["SupportOptionalLineItems"]),
				dbAccess.GetParameter("@supportOptionalSales",DbType.Int32,dr["SupportOptionalSales"]),
				dbAccess.GetParameter("@supportProductSpec",DbType.Int32,dr["SupportProductSpec"]),
				dbAccess.GetParameter("@supportServiceSpec",DbType.Int32,dr["SupportServiceSpec"]),
				dbAccess.GetParameter("@optionalSalesItemSectionNote",DbType.String,dr["OptionalSalesItemSectionNote"]),
				dbAccess.GetParameter("@productSpecSectionNote",DbType.String,dr["ProductSpecSectionNote"]),
				dbAccess.GetParameter("@serviceSpecSectionNote",DbType.String,dr["ServiceSpecSectionNote"]),
				dbAccess.GetParameter("@optionalSalesItemSectionTitle",DbType.String,dr["OptionalSalesItemSectionTitle"]),
				dbAccess.GetParameter("@productSpecSectionTitle",DbType.String,dr["ProductSpecSectionTitle"]),
				dbAccess.GetParameter("@serviceSpecSectionTitle",DbType.String,dr["ServiceSpecSectionTitle"]),
				dbAccess.GetParameter("@enableSupportPlanUpgrade",DbType.Int32,dr["EnableSupportPlanUpgrade"]),
				dbAccess.GetParameter("@evalSalesOption",DbType.Int32,dr["EvalSalesOption"]),
				dbAccess.GetParameter("@supportPlanDays",DbType.Int32,dr["SupportPlanDays"]),
				dbAccess.GetParameter("@invoiceCopiesOptions",DbType.Int32,dr["InvoiceCopiesOptions"]),
				dbAccess.GetParameter("@paymentTermID",DbType.Int32,dr["PaymentTermID"]),
				dbAccess.GetParameter("@expiredPlanStartDateOption",DbType.Int32,dr["ExpiredPlanStartDateOption"]),
				dbAccess.GetParameter("@supportOtherCurrency",DbType.Int32,dr["SupportOtherCurrency"]),
				dbAccess.GetParameter("@enableProductDiscount",DbType.Int32,dr["EnableProductDiscount"]),
				dbAccess.GetParameter("@enableServiceDiscount",DbType.Int32,dr["EnableServiceDiscount"]),
				dbAccess.GetParameter("@enableSupportDiscount",DbType.Int32,dr["EnableSupportDiscount"]),
				dbAccess.GetParameter("@salesOrderTemplateCode",DbType.String,dr["SalesOrderTemplateCode"]),
				dbAccess.GetParameter("@lineItemDiscountOption",DbType.Int32,dr["LineItemDiscountOption"]),
				dbAccess.GetParameter("@salesTaxOption",DbType.Int32,dr["SalesTaxOption"]),
				dbAccess.GetParameter("@supportPlanRenewalOption",DbType.Int32,dr["SupportPlanRenewalOption"]),
				dbAccess.GetParameter("@displaySupportPlanID",DbType.Int32,dr["DisplaySupportPlanID"]),
				dbAccess.GetParameter("@referSupportAs",DbType.String,dr["ReferSupportAs"]),
				dbAccess.GetParameter("@referSupportPlanAs",DbType.String,dr["ReferSupportPlanAs"]),
				dbAccess.GetParameter("@salesQuotePaperOrientation",DbType.Int32,dr["SalesQuotePaperOrientation"]),
				dbAccess.GetParameter("@newSalesDisplayAssetProperty",DbType.Int32,dr["NewSalesDisplayAssetProperty"]),
				dbAccess.GetParameter("@renewalDisplayAssetProperty",DbType.Int32,dr["RenewalDisplayAssetProperty"]),
				dbAccess.GetParameter("@displayAssetFormat",DbType.Int32,dr["DisplayAssetFormat"]),
				dbAccess.GetParameter("@assetPropertyDisplayOrder",DbType.Int32,dr["AssetPropertyDisplayOrder"]),
				dbAccess.GetParameter("@salesQuoteContactsOption",DbType.Int32,dr["SalesQuoteContactsOption"]),
				dbAccess.GetParameter("@salesOrderContactsOption",DbType.Int32,dr["SalesOrderContactsOption"]),
				dbAccess.GetParameter("@billShipToDisplayOrder",DbType.Int32,dr["BillShipToDisplayOrder"]),
				dbAccess.GetParameter("@paymentMethodOption",DbType.String,dr["PaymentMethodOption"]),
				dbAccess.GetParameter("@optionalSalesSectionTitle",DbType.String,dr["OptionalSalesSectionTitle"]),
				dbAccess.GetParameter("@ifSupportOptionalSales",DbType.Int32,dr["IfSupportOptionalSales"]),
				dbAccess.GetParameter("@primaryProductLineID",DbType.Int32,dr["PrimaryProductLineID"]),
				dbAccess.GetParameter("@referShippingAs",DbType.String,dr["ReferShippingAs"]),
				dbAccess.GetParameter("@referHandlingAs",DbType.String,dr["ReferHandlingAs"]),
				dbAccess.GetParameter("@taxDisplayOption",DbType.String,dr["TaxDisplayOption"]),
				dbAccess.GetParameter("@ifShippingIsTaxable",DbType.Int32,dr["IfShippingIsTaxable"]),
				dbAccess.GetParameter("@salesShippingApplyOption",DbType.Int32,dr["SalesShippingApplyOption"]),
				dbAccess.GetParameter("@shippingAllApplicable",DbType.Int32,dr["ShippingAllApplicable"]),
				dbAccess.GetParameter("@salesQuoteOption",DbType.Int32,dr["SalesQuoteOption"]),
				dbAccess.GetParameter("@salesQuoteMethod",DbType.Int32,dr["SalesQuoteMethod"]),
				dbAccess.GetParameter("@salesPricingMethod",DbType.Int32,dr["SalesPricingMethod"]),
				dbAccess.GetParameter("@ifMultipleEdition",DbType.Int32,dr["IfMultipleEdition"]),
				dbAccess.GetParameter("@assetEditionID",DbType.Int32,dr["AssetEditionID"]),
				dbAccess.GetParameter("@selectEditionMethod",DbType.Int32,dr["SelectEditionMethod"]),
				dbAccess.GetParameter("@ifSupportPaymentSchedule",DbType.Int32,dr["IfSupportPaymentSchedule"]),
				dbAccess.GetParameter("@standardProductScheduleID",DbType.Int32,dr["StandardProductScheduleID"]),
				dbAccess.GetParameter("@standardServiceScheduleID",DbType.Int32,dr["StandardServiceScheduleID"]),
				dbAccess.GetParameter("@standardMaintenanceScheduleID",DbType.Int32,dr["StandardMaintenanceScheduleID"]),
				dbAccess.GetParameter("@enableInventoryLocation",DbType.Int32,dr["EnableInventoryLocation"]),
				dbAccess.GetParameter("@enabCustomerLocation",DbType.Int32,dr["EnabCustomerLocation"]),
				dbAccess.GetParameter("@defaultInventoryLocationID",DbType.Int32,dr["DefaultInventoryLocationID"])};
		}
		#endregion

		#region Delete Method

		/// <summary>
		/// Prepares one command holding seven DELETE statements that share the two key parameters.
		/// It removes the template row and the rows keyed to it in six related tables. Keys are
		/// read with DataRowVersion.Original because reading current values of a row already marked
		/// Deleted throws DeletedRowInaccessibleException. An Added row has no Original version, so
		/// this method needs a row that was loaded into, or accepted into, its table.
		/// </summary>
		public void DeleteSalesOrderTemplate(DBAccess dbAccess,DataRow dr)
		{
			#region Main Delete SQL
			// The template row itself goes first. Each related table is matched on its own copy of
			// the key columns rather than through a join with SalesOrderTemplate. Each later
			// DELETE therefore still finds its rows after the parent row is gone.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemplate
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID;");

			// Product line rows for the template follow. A table with no matching rows simply
			// deletes nothing, so a template with no entries in some of these tables needs no
			// special handling.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptProductLines
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID;");

			// Discount rows use the same two-column key, so the same @projectID and
			// @salesOrderTemplateID values serve this statement without extra parameters.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptDiscount
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID;");

			// Shipping rows are removed with the same filter. Every statement filters on ProjectID
			// as well as the template ID, so a template with the same ID in another project is
			// left untouched.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptShipping
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID;");

			// Tax plan rows follow. Each statement except the last ends in a semicolon, so the
			// texts stay separate statements once they are appended one after another.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptTaxPlans
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID;");

			// This table names its template key column SalesTemplateID rather than
			// SalesOrderTemplateID, yet it is bound to the same @salesOrderTemplateID parameter.
			// Renaming either that column or the parameter means editing this statement as well.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptPrivileges
										WHERE ProjectID=@projectID AND SalesTemplateID=@salesOrderTemplateID;");

			// The last statement has no trailing semicolon because nothing follows it. Appending
			// another statement after it needs a semicolon added here first, or the two texts run
			// together.
			sqlCommand.Append(@"DELETE FROM SalesOrderTemptTerms
										WHERE ProjectID=@projectID AND SalesOrderTemplateID=@salesOrderTemplateID");

			#endregion

			//Delete Parameter
			sqlParameters = new IDataParameter[]{
				dbAccess.GetParameter("@projectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
				dbAccess.GetParameter("@salesOrderTemplateID",DbType.Int32,dr["SalesOrderTemplateID",DataRowVersion.Original])};
		}
		#endregion
	}
}
