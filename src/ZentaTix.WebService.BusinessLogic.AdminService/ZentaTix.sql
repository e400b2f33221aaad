-- Tables of the admin service (part 001), in their plainest form: the columns its queries use.
-- Create the database with: sqlite3 ZentaTix.db < ZentaTix.sql
CREATE TABLE AccountPrivilege (
  ProjectID int,
  AccountTypeID int,
  CanSubmit int,
  CanAssign int,
  CanClose int,
  CanModifyDesc int,
  IsAdmin int,
  CanDelete int,
  AutoActive int,
  CanChangeActive int,
  CanViewOnly int,
  CanSubmitAssign int,
  CanChangeProjectSetting int,
  CanViewReport int,
  CanReceiveSubmit int,
  CanReceiveForward int,
  CanReceiveNotes int,
  CanReceiveClose int,
  CanReceiveReopen int,
  CanPublish int,
  CanUseVSS int,
  CanForwardOwnInGroup int,
  CanForwardOwnOutGroup int,
  CanViewInGroup int,
  CanAssignInGroup int,
  CanDefineQuery int,
  CanSubmittToOtherProject int,
  CanAttachFile int,
  CanDetachFile int,
  CanLockFile int,
  CanUnlockFile int,
  CanCheckOut int,
  CanGetCopyOfClosedFile int,
  CanGetReadonlyCopy int,
  CanCloseFile int,
  CanReopenFile int,
  CanAssignDocumentTeam int,
  CanChangeFolder int,
  CanAssignFileToTopSecret int,
  CanModifyTopSecretFile int,
  CanGetReadonlyTopSecretFile int,
  CanChangeProgressStates int,
  CanWorkOnAllCustomer int,
  CanWorkOnOwnGroups int,
  ReadonlyCustomerAccess int,
  NoCustomerAccess int,
  CanEditRateInfo int,
  CanViewRateInfo int,
  CanAssignSalesperson int,
  CanAssignSupportMember int,
  CanAssignDistributor int,
  CanSendAnnouncement int,
  CanViewServiceAgreement int,
  CanAssignServiceAgreement int,
  CanModifyServiceAgreement int,
  CanEditCustomerCreditCard int,
  CanViewPaymentDetail int,
  CanEditPaymentDetail int,
  CanViewInvoiceDetail int,
  CanEditInvoiceDetail int,
  CanViewCustomerProfile int,
  CanEditCustomerProfile int,
  CanViewWebPoints int,
  CanEditWebPoints int,
  EnableLiveSupport int,
  CanPublishPublic int,
  CanBuildProtected int,
  CanPublishProtected int,
  CanReadProtected int,
  CanDeleteKnowledge int,
  CanDeleteCustomer int,
  CanSendEmails int,
  CanViewOtherProjectMemo int,
  CanDefineIncidentTemplate int,
  CanCreateCustomer int,
  CanSelectCustomer int,
  CanViewCustomer int,
  CanAssignTeamMember3 int,
  CanGrabOthersLock int,
  CanGrabOwnBugLock int,
  CanAccurevAssociate int,
  CanAccurevRemove int,
  CanReassignWorkflow int
);
CREATE TABLE AccountTypes (
  ProjectID int,
  AccountTypeID int,
  AccountTypeName nvarchar(4000),
  AccountDesc nvarchar(4000),
  DefaultHourlyRate float
);
CREATE TABLE AcctOwnerPrivilege (
  ProjectID int,
  AccountTypeID int,
  CanEditSalesTax int,
  CanEditPriorityOrder int,
  CanImportSalesTax int,
  CanEditSalesQuota int,
  CanViewSalesQuota int,
  SalesAccountAccess int,
  CustomerAccountAccess int,
  CanAssignTeam int,
  CanView int,
  CanChange int,
  CanViewOwnCust int,
  CanChangeOwnCust int,
  TrustForwardToOption int,
  TrustForwardFromOption int,
  TrusViewOption int,
  CanCreateInstallSite int,
  CanEditInstallSite int,
  CanCreateCustomer int,
  CanEditSystemEvent int,
  CanEditSupportEvent int,
  CanEditAssetOpEvent int,
  CanEditPowerUserEvent int,
  CanDeleteSystemEvent int,
  CanDeleteSupportEvent int,
  CanDeleteAssetOpEvent int,
  CanDeletePowerUserEvent int,
  CanEditSalesContract int,
  SalesDiscountContractAccess int,
  CanEditLinkedIssue int,
  CanAssignSalesperson int,
  CanAssignRenewalContact int,
  CanSaveCustomerPublicQuery int,
  CanDefineCustomerViewList int,
  CanDefineIncidentViewList int,
  CanDefineEventViewList int,
  CanDefineKBViewList int,
  CanDefineOthersList int,
  CanEditGlobalEvent int,
  CanDeleteGlobalEvent int,
  CanDefinePublicCustomerVw int,
  CanDefinePrivateCustomerVw int,
  CanDefinePublicReportVw int,
  CanDefinePrivateReportVw int,
  CanAssignTeamMember3 int,
  ReportViewSchemaID int,
  CanEditFirstContactDates int,
  CanEditLifecycleDates int,
  CanEditSalesAnalysis int,
  CanEditOwnWorkHours int,
  CanEditOtherWorkHours int
);
CREATE TABLE AssetCategory (
  ProjectID int,
  AssetCategoryID int,
  AssetTemplateID int,
  CategoryTypeID int,
  Name int
);
CREATE TABLE AssetCategoryUpgrade (
  BaseProjectID int,
  AssetUpgradeID int,
  AssetTemplateToID int,
  AssetTemplateFromID int,
  UpgradeName nvarchar(4000),
  UpgradeNote nvarchar(4000),
  NewAssetOption int,
  OldAssetOption int,
  RequireOldAssetOption int,
  ReassignAssetPropertyOption int,
  IfActive4Sales int
);
CREATE TABLE BusinessTypeName (
  BaseProjectID int,
  BusinessTypeID int,
  BusinessTypeName int
);
CREATE TABLE CompanyTypes (
  ProjectID int,
  CompanyTypeID int,
  CompanyTypeName nvarchar(4000)
);
CREATE TABLE ContactType (
  ProjectID int,
  ContactTypeID int,
  ContactTypeName nvarchar(4000),
  Caneditown int,
  CanEditOthers int,
  CanViewOthers int,
  CanAssignByPContact int,
  CanSearchKB int,
  CanViewReports int,
  CanEditOwnData int,
  CanEditUserType int,
  CanSubmit int,
  CanEditCompanyInfo int,
  CanEditOtherContacts int,
  CanAddNewContact int
);
CREATE TABLE CurrencySymbol (
  ProjectID int,
  SymbolID int,
  SymbolType int,
  SymbolName nvarchar(4000),
  Hexadecimal nvarchar(4000),
  CountryNo nvarchar(4000),
  CountryName nvarchar(4000)
);
CREATE TABLE CustomerTypers (
  ProjectID int,
  CustomerTypeName nvarchar(4000),
  CustomerTypeID int,
  LifecycleStatusID int,
  CompanyTypeID int
);
CREATE TABLE CustomerUIFields (
  ProjectID int,
  UIFieldlID int,
  LabelName nvarchar(4000)
);
CREATE TABLE DepartmentHierarchy (
  DepartmentID int,
  ParentID int,
  DepartmentName nvarchar(4000),
  DefaultManagerID int
);
CREATE TABLE DepartmentHierarchyUsers (
  DepartmentID int,
  UserID int,
  UserOption int
);
CREATE TABLE EmailEscalationActions (
  ProjectID int,
  ActionID int,
  RuleID int,
  StartAfterHours int,
  StartAfterMinutes int,
  RepeatInHours int,
  RepeatInMinutes int,
  RepeatNumber int,
  EnableReassignment int,
  ReassignDefaultID int,
  ReassignByRoutingRule int,
  ChangeToStateID int,
  IfByEmail int,
  EmailFormatID int,
  IfAfter int
);
CREATE TABLE EmailFormats (
  ProjectID int,
  EmailFormatID int,
  EmailFormatName nvarchar(4000),
  EmailFormatBody nvarchar(4000),
  EmailFormatSubject nvarchar(4000),
  EmailFormatType int
);
CREATE TABLE EmailNotificationActions (
  ProjectID int,
  ActionID int,
  RuleID int,
  IfByEmail int,
  EmailFormatID int
);
CREATE TABLE EmailNotificationTrigger (
  ProjectID int,
  TriggerID int,
  TriggerType int,
  TriggerName nvarchar(4000),
  FieldID int,
  ChangeFromValue nvarchar(4000),
  ChangeToValue nvarchar(4000)
);
CREATE TABLE EmailNotificationTriggerTransitions (
  ProjectID int,
  TriggerID int,
  WorkFlowID int,
  TransitionID int
);
CREATE TABLE EmailRuleCondition (
  ProjectID int,
  ConditionID int,
  ConditionName nvarchar(4000),
  ConditionDescription nvarchar(4000),
  ConditionType int,
  MemberID int
);
CREATE TABLE EmailRuleConditionFields (
  ProjectID int,
  ConditionID int,
  FieldID int,
  FieldType int,
  DisplayName nvarchar(4000),
  Operator nvarchar(4000),
  FieldValue nvarchar(4000)
);
CREATE TABLE EmailRuleConditionLogic (
  ProjectID int,
  ConditionID int,
  LogicExpression nvarchar(4000)
);
CREATE TABLE EmailRuleRecipient (
  ProjectID int,
  RuleID int,
  RecipientTypeID int,
  RecipientID int,
  CCEmailAddress nvarchar(4000),
  RecipientScope int,
  TaskID int,
  workFlowID int,
  WorkFlowStateID int
);
CREATE TABLE EmailRuleRecipientScope (
  ProjectID int,
  RuleID int,
  RecipientTypeID int,
  RecipientID int,
  ScopeItemID int
);
CREATE TABLE EmailRules (
  ProjectID int,
  RuleID int,
  RuleTypeID int,
  RuleOrderNo int,
  RuleName nvarchar(4000),
  TriggerID int,
  ConditionID int,
  RuleDescription nvarchar(4000),
  TaskIDS nvarchar(4000),
  Enable int
);
CREATE TABLE EmailSummaryReportActions (
  ProjectID int,
  ActionID int,
  RuleID int,
  ReportID int
);
CREATE TABLE EmailSummaryReportList (
  ProjectID int,
  ReportID int,
  ReportName nvarchar(4000),
  ReportDescription nvarchar(4000),
  DllName nvarchar(4000),
  DllFunctionName nvarchar(4000)
);
CREATE TABLE EmailSummaryReportParameter (
  ProjectID int,
  ReportID int,
  ParamFieldID int,
  Description nvarchar(4000)
);
CREATE TABLE EmailSummaryReportTrigger (
  ProjectID int,
  TriggerID int,
  WorkDay nvarchar(4000),
  SendTime nvarchar(4000)
);
CREATE TABLE EscalationRuleChecking (
  ProjectID int,
  RuleID int,
  LastCheckedTime datetime
);
CREATE TABLE EventApplicableState (
  ProjectID int,
  EventTemplateID int,
  StateID int
);
CREATE TABLE EventApplicableSubmitters (
  ProjectID int,
  EventTemplateID int,
  SubmitterID int,
  TypeID int
);
CREATE TABLE EventAutoCreate (
  ProjectID int,
  EventTemplateID int,
  StateID int,
  IfAutoCreate int,
  QueryConditionID int,
  QueryCondition nvarchar(4000),
  CreateOption int
);
CREATE TABLE EventWhoCanDelete (
  ProjectID int,
  EventTemplateID int,
  RoleID int,
  TypeID int
);
CREATE TABLE EventWhoCanEdit (
  ProjectID int,
  EventTemplateID int,
  RoleID int,
  TypeID int
);
CREATE TABLE FAQConfig (
  KBProjectID int
);
CREATE TABLE FullTextSearchSettings (
  Value nvarchar(4000),
  Type int,
  Name nvarchar(4000)
);
CREATE TABLE GridPageSize (
  ProjectID int,
  UserID int,
  PageSize int
);
CREATE TABLE GroupMembers (
  ProjectID int,
  GroupID int,
  UserID int,
  EmailNotifyFlag int
);
CREATE TABLE GUIFieldReferentItems (
  ProjectID int,
  FieldID int,
  DictionaryTable nvarchar(4000),
  IDColumn nvarchar(4000),
  ValueColumn nvarchar(4000)
);
CREATE TABLE GUIFields (
  ProjectID int,
  FieldID int,
  FieldName nvarchar(4000),
  FieldType int,
  TableName nvarchar(4000),
  LabelName nvarchar(4000),
  FieldHasSelectItem int,
  FieldSelectItemType int,
  FieldDefaultValue nvarchar(4000),
  IsSystemField int,
  PRIMARY KEY (ProjectID, FieldID)
);
CREATE TABLE GUIFieldSelectItems (
  ProjectID int,
  ItemValue int,
  FieldID int,
  ItemID int,
  ItemText nvarchar(4000),
  Isvalid int,
  PRIMARY KEY (ProjectID, FieldID, ItemID)
);
CREATE TABLE GUIKnowledgeField (
  ProjectID int,
  FieldID int,
  FieldName nvarchar(4000),
  FieldType int,
  TableName nvarchar(4000),
  LabelName nvarchar(4000),
  FieldHasSelectItem int,
  FieldSelectItemType int,
  FieldDefaultValue nvarchar(4000),
  IsSystemField int,
  PRIMARY KEY (ProjectID, FieldID)
);
CREATE TABLE GUIKnowledgeFieldSelectItem (
  ProjectID int,
  ItemValue int,
  FieldID int,
  ItemID int,
  ItemText nvarchar(4000),
  Isvalid int,
  PRIMARY KEY (ProjectID, FieldID, ItemID)
);
CREATE TABLE GUIPageControl (
  ProjectID int,
  FieldID int,
  PageID int,
  ControlID int,
  ControlType int,
  ControlName nvarchar(4000),
  TabOrder int,
  LabelPositionX int,
  LabelPositionY int,
  LabelWidth int,
  LabelHeight int,
  PositionX int,
  PositionY int,
  Width int,
  Height int,
  IsMandatory int,
  IsVisible int,
  ForeColor int,
  ControlText nvarchar(4000),
  ControlFont image,
  BackColor int,
  IsReadonly int,
  LabelIsVisible int,
  DataMaskType int,
  DataMaskText nvarchar(4000),
  IsEnable int,
  IsMultiLine int,
  PRIMARY KEY (ProjectID, PageID, ControlID)
);
CREATE TABLE GUIPages (
  ProjectID int,
  PageID int,
  PageType int,
  TabText nvarchar(4000),
  Notes nvarchar(4000),
  TabOrder int,
  IsVisible int,
  PageWidth int,
  PageHeight int,
  PRIMARY KEY (ProjectID, PageID)
);
CREATE TABLE IDGenerator (
  KeyName nvarchar(4000),
  CurrentID int
);
CREATE TABLE IncidentTemplate (
  ITProjectID int,
  ITemplateID int,
  ITTitle nvarchar(4000),
  ITDescription nvarchar(4000),
  EventTypeID int,
  LinkedStandardAssetOpID int,
  IfEveryOneCanCreate int,
  IfCustomerCanCreate int,
  IfEveryOneCanEdit int,
  IfCustomerCanEdit int,
  IfCustomerCanDelete int,
  IfEveryOneCanDelete int,
  AssetPriceScheduleID int,
  IfAttachmentMandatory int,
  IfNewDocument int,
  IfAllDocTemplates int,
  IfNewDocFromTemplate int,
  AttachmentTypeID int
);
CREATE TABLE IncidentTmpltAssetApplicable (
  ProjectID int,
  AssetCategoryID int,
  AssetTemplateID int,
  EventTemplateID int
);
CREATE TABLE Issue (
  Submitter int,
  CurrentOwner int,
  ClosedByPerson int,
  ProjectID int,
  IssueID int,
  DateCreated datetime,
  ProblemID nvarchar(4000),
  IssueTitle nvarchar(4000),
  IssueDescription nvarchar(4000),
  SubmitterType int,
  CurrentOwnerType int,
  StateID int,
  AssignedByPersonID int,
  DateAssigned datetime,
  DateClosed datetime,
  WorkflowDescription nvarchar(4000),
  CrntPriorityID int,
  ComponentTypeID int,
  CrntIssueTypeID int,
  CrntPlatformID int,
  CrntVersionID int,
  TargetReleaseID int,
  EstimatedHours float,
  CrntForwardTypeID int,
  PlanedStartDate datetime,
  PlanedEndDate datetime,
  DateModified datetime,
  EstimatedCost float,
  TaskID int,
  WorkflowID int,
  Description_Custom1 nvarchar(4000),
  Description_Custom2 nvarchar(4000),
  Description_Custom3 nvarchar(4000),
  CurrentStatus_Custom1 nvarchar(4000),
  CurrentStatus_Custom2 nvarchar(4000)
);
CREATE TABLE IssueCCList (
  ProjectID int,
  IssueID int
);
CREATE TABLE IssueColumns (
  FieldID int,
  ColumnName nvarchar(4000)
);
CREATE TABLE IssueCustomizeColumns (
  ProjectID int,
  UserID int,
  FieldID int,
  FieldLength int,
  FieldSequence int
);
CREATE TABLE IssueEmailNotificationTrigger (
  ProjectID int,
  IssueID int,
  ifDone int,
  NotificationTriggerID int,
  NotificationDate datetime,
  TriggeredByPerson int
);
CREATE TABLE IssueEscalationEmail (
  ProjectID int,
  IssueID int,
  EscalationRuleID int,
  EscalationRuleActionID int,
  RuleStartTime datetime,
  NextSendTime datetime,
  LastSendTime datetime,
  Count int,
  Ifdone int
);
CREATE TABLE IssueLinks (
  ProjectID int,
  IssueID int
);
CREATE TABLE IssueLinkType (
  ProjectID int,
  LinkTypeID int,
  LinkTypeName nvarchar(4000),
  LinkTypeClass int,
  LinkActionClass int,
  LinkTypeDescription nvarchar(4000)
);
CREATE TABLE IssueNotes (
  ProjectID int,
  IssueID int
);
CREATE TABLE IssueNotificationEmailHistory (
  ProjectID int,
  IssueID int,
  NotificationTriggerID int,
  NotificationRuleID int,
  SendTime datetime,
  RecipientList nvarchar(4000)
);
CREATE TABLE IssueSnapShot4SummaryReport (
  ProjectID int,
  IssueID int,
  SnapShotTime datetime,
  RuleID int
);
CREATE TABLE IssueSortColumns (
  ProjectID int,
  UserID int,
  FieldID int,
  SortType int
);
CREATE TABLE IssueTemplate (
  CreateByID int
);
CREATE TABLE IssueTracking (
  PreviousUserID int,
  ProjectID int,
  IssueID int,
  CurrentUserID int,
  TrackingID int
);
CREATE TABLE KBPortalItemsInCWP (
  ProjectID int,
  KBItemTypeID int,
  KBItemID int,
  DisplayOrder int,
  ItemDisplayName nvarchar(4000)
);
CREATE TABLE KnowledgeFolder (
  ProjectID int,
  TypeID int,
  FolderID int,
  FolderTitle nvarchar(4000),
  ParentFolderID int,
  DisplayOrder int,
  CreatedByPersonID int,
  DateCreated datetime,
  ModifiedByPersonID int,
  DateModified datetime
);
CREATE TABLE KnowledgeFolderPriviledges (
  ProjectID int,
  FolderID int,
  OwnerID int,
  Ownertype int,
  WorkProjectID int,
  IsFolderOwner int,
  CanAddSubFolder int,
  CanAddKnowledgeItem int,
  CanListKnowledgeItem int,
  CanDeleteKnowledgeItem int,
  CanOpenKnowledgeItem int,
  CanDeleteFolder int,
  CanCheckinCheckOutKnowledgeItem int,
  CanRename int
);
CREATE TABLE LifecycleStatus (
  ProjectID int,
  CompanyTypeID int,
  LifecycleID int,
  LifecycleName nvarchar(4000)
);
CREATE TABLE PageFieldAccess (
  ProjectID int,
  RoleID int,
  AccessControl int,
  PageID int,
  FieldId int,
  PRIMARY KEY (ProjectID, PageID, FieldId, RoleID)
);
CREATE TABLE PrivilegeItems (
  PrivilegeItemID int,
  PrivilegeItemText nvarchar(4000),
  Description nvarchar(4000)
);
CREATE TABLE ProgressStatusTypes (
  ProjectID int,
  ProgressStatusID int,
  ProgressStatusName nvarchar(4000),
  Weight int,
  CanBeInitialState int,
  CanBeCloseState int,
  CanBeReopenState int,
  Comments nvarchar(4000),
  DefaultOwnerID int,
  StatusID int,
  CustomerAccess int,
  IfResolved int,
  IfResponded int,
  DisplayOrder int,
  IfSetSLAStartTime int,
  IfClosed int
);
CREATE TABLE Project (
  ProjectID int,
  ProjectName nvarchar(4000),
  ProjectTypeID int,
  Memo nvarchar(4000),
  IsActiveProject int,
  PlanedStartDate datetime,
  PlanedEndDate datetime,
  KnowledgeProjectID int,
  BaseProjectID nvarchar(4000),
  IsClosed int
);
CREATE TABLE ProjectAdministrators (
  ProjectID int,
  UserID int
);
CREATE TABLE ProjectBaseline (
  ProjectID int,
  BaselineID int,
  CreateDate datetime,
  CreatedBy int,
  CreatedByPerson nvarchar(4000),
  BaselineTitle nvarchar(4000),
  BaselineNotes nvarchar(4000),
  BaselineDetails nvarchar(4000)
);
CREATE TABLE ProjectCustomers (
  ProjectID int,
  EnableFileUpload int,
  FileSizeLimitInBytes int,
  SizeLimitMessage nvarchar(4000),
  CustomerCanRegisterAsNew int,
  NewlyRegisteredIsActive int,
  DefaultCustomerTypeID int,
  DefaultContactTypeID int,
  ContactCanEditOwnProfile int
);
CREATE TABLE ProjectKBPortal (
  BaseProjectID int,
  KBPortalID int,
  KBPortalName nvarchar(4000),
  BrowseDisplayFormat int,
  SearchResultFormat int,
  BrowseSummaryVarChar int,
  SearchSummaryVarChar int,
  BrowsePageSize int,
  SearchPageSize int,
  SearchOption int
);
CREATE TABLE ProjectLoginSetting (
  BaseProjectID int,
  NewUserAccessOption int,
  IfEmailNewUser int,
  NewUserEmailTitle nvarchar(4000),
  NewUserEmailBody nvarchar(4000),
  IfAutoSetPassword int,
  AutoSetPwdEmailTitle nvarchar(4000),
  AutoSetPwdEmailBody nvarchar(4000),
  IfSupportRequestPwd int,
  RequestPwdEmailTitle nvarchar(4000),
  RequestPwdEmailBody nvarchar(4000)
);
CREATE TABLE ProjectMembers (
  ProjectID int,
  RuleID int,
  RoleID int,
  UserID int
);
CREATE TABLE ProjectPOP3Settings (
  ProjectID int,
  POP3MailServer nvarchar(4000),
  POP3LogonNeeded int,
  POP3Account nvarchar(4000),
  POP3Password nvarchar(4000),
  POP3Port int
);
CREATE TABLE ProjectSettingList (
  ProjectID int,
  SettingItemID int,
  SettingValueInteger int,
  SettingValueText nvarchar(4000),
  SettingDescription nvarchar(4000)
);
CREATE TABLE ProjectSettings (
  ProjectID int,
  parentcompanyoption int,
  supportreseller int,
  WorkOrderRptTemplate nvarchar(4000),
  businesstypename nvarchar(4000),
  SupportWhoCanChangeStatus int,
  SupportPartner int,
  EnableEventWorkflow int,
  EnableEventApplicableState int,
  EnableEventAutoClosure int,
  EnableEventAutoCreation int,
  SupportInternalCompany int,
  SupportCompetitor int,
  SupportVendor int
);
CREATE TABLE ProjectSMTPSettings (
  ProjectID int,
  SMTPMailServer nvarchar(4000),
  SMTPLogonNeeded int,
  SMTPAccount nvarchar(4000),
  SMTPPassword nvarchar(4000),
  CharSetSetting nvarchar(4000),
  LineBreakCount int,
  SMTPPort int,
  SettingChanged int
);
CREATE TABLE QueryCondition (
  ProjectID int,
  QConditionID int,
  QCFieldID int,
  QCSelectionType int,
  QCSelections nvarchar(4000)
);
CREATE TABLE ReportSetting (
  ProjectID int,
  ReportID int,
  ReportTitle int,
  ReportCategoryID int,
  FormatID int,
  ReportSubTitle int,
  PageFooter int,
  PageForNewGroup int,
  SortBy int,
  SelectedFieldsOnDetail int,
  SelectedFieldsOnBrief int,
  GroupBy int
);
CREATE TABLE RolePrivileges (
  ProjectID int,
  RoleID int,
  PrivilegeItemID int,
  PrivilegeItemValue int
);
CREATE TABLE SalesCreditTemplates (
  BaseProjectID int,
  ServiceTemplateID int,
  ItemName nvarchar(4000),
  Quantity float,
  ItemDesc nvarchar(4000),
  StartDate datetime,
  EndDate datetime,
  CreditType int
);
CREATE TABLE SalesDiscountLevels (
  BaseProjectID int,
  DiscontLevelID int,
  DiscountType int,
  SalesDiscountName nvarchar(4000),
  DiscountAmount float,
  DiscountPercent float,
  LineDiscountType int,
  ProductLineID int,
  SupportPlanTmpltID int,
  DiscountNote nvarchar(4000)
);
CREATE TABLE SalesEventTemplate (
  ProjectID int,
  SalesEventTemplateID int,
  SalesEventTemplateName nvarchar(4000),
  SalesEventTemplateDescription nvarchar(4000),
  BaseProjectID int,
  WorkflowID int,
  SalesActivityID int,
  RepeatNotify int,
  IfToNotifyOnlyPerson int,
  InitialDueDateLatency int,
  RecurDueDateIfNoneWorking int,
  RepeatNotifyIfModifyNextDD int,
  RecurTypeID int,
  OnlyDuringWorkingTime int,
  DailyNumber int,
  HourlyNumber int,
  MinuteNumber int,
  SecondNumber int,
  MonthlyMonthNumber int,
  MonthlyOrdinalNumber int,
  MonthlyDayNumber int,
  MonthlyDayMonthNumber int,
  AnnualMonthID int,
  AnnualMonthDayNumber int,
  AnnualOrdinalNumber int,
  AnnualDayNumber int,
  AnnualDayMonthID int,
  IfStartImmediately int,
  OperationTemplateID int,
  EmailBccAddress nvarchar(4000),
  IssueTitle nvarchar(4000)
);
CREATE TABLE SalesOrderTemplate (
  ProjectID int,
  SalesOrderTemplateID int,
  BaseProjectID int,
  TemplateName nvarchar(4000),
  TemplateDescription nvarchar(4000),
  QuoteRptTmpltName nvarchar(4000),
  InvoiceRptTmpltName nvarchar(4000),
  SalesOrderRptTmpltName nvarchar(4000),
  PackingRptTmpltName nvarchar(4000),
  IfUseStandardPricing int,
  LQuoteRptTmpltName nvarchar(4000),
  LInvoiceRptTmpltName nvarchar(4000),
  LSalesOrderRptTmpltName nvarchar(4000),
  POSignatureOption int,
  SalesApplicable int,
  ItemDisplayOption int,
  InternalNoteOption int,
  QuoteTitle nvarchar(4000),
  InvoiceTitle nvarchar(4000),
  OrderTitle nvarchar(4000),
  PriceScheduleID int,
  SupportOptionalLineItems int,
  SupportOptionalSales int,
  SupportProductSpec int,
  SupportServiceSpec int,
  OptionalSalesItemSectionNote nvarchar(4000),
  ProductSpecSectionNote nvarchar(4000),
  ServiceSpecSectionNote nvarchar(4000),
  OptionalSalesItemSectionTitle nvarchar(4000),
  ProductSpecSectionTitle nvarchar(4000),
  ServiceSpecSectionTitle nvarchar(4000),
  EnableSupportPlanUpgrade int,
  EvalSalesOption int,
  SupportPlanDays int,
  InvoiceCopiesOptions int,
  PaymentTermID int,
  ExpiredPlanStartDateOption int,
  SupportOtherCurrency int,
  EnableProductDiscount int,
  EnableServiceDiscount int,
  EnableSupportDiscount int,
  SalesOrderTemplateCode nvarchar(4000),
  LineItemDiscountOption int,
  SalesTaxOption int,
  SupportPlanRenewalOption int,
  DisplaySupportPlanID int,
  ReferSupportAs nvarchar(4000),
  ReferSupportPlanAs nvarchar(4000),
  SalesQuotePaperOrientation int,
  NewSalesDisplayAssetProperty int,
  RenewalDisplayAssetProperty int,
  DisplayAssetFormat int,
  AssetPropertyDisplayOrder int,
  SalesQuoteContactsOption int,
  SalesOrderContactsOption int,
  BillShipToDisplayOrder int,
  PaymentMethodOption nvarchar(4000),
  OptionalSalesSectionTitle nvarchar(4000),
  IfSupportOptionalSales int,
  PrimaryProductLineID int,
  ReferShippingAs nvarchar(4000),
  ReferHandlingAs nvarchar(4000),
  TaxDisplayOption nvarchar(4000),
  IfShippingIsTaxable int,
  SalesShippingApplyOption int,
  ShippingAllApplicable int,
  SalesQuoteOption int,
  SalesQuoteMethod int,
  SalesPricingMethod int,
  IfMultipleEdition int,
  AssetEditionID int,
  SelectEditionMethod int,
  IfSupportPaymentSchedule int,
  StandardProductScheduleID int,
  StandardServiceScheduleID int,
  StandardMaintenanceScheduleID int,
  EnableInventoryLocation int,
  EnabCustomerLocation int,
  DefaultInventoryLocationID int
);
CREATE TABLE SalesOrderTemptAssetPrice (
  ProjectID int,
  PriceScheduleID int,
  AssetTemplateID int,
  UnitPrice float,
  IfTaxable int,
  IfSupportVolumePrice int,
  PriceOption int
);
CREATE TABLE SalesOrderTemptAssetVolPrice (
  ProjectID int,
  VolumeSalesPriceID int,
  PriceScheduleID int,
  AssetTemplateID int,
  QuantityFrom int,
  QuantityTo int,
  UnitPrice float
);
CREATE TABLE SalesOrderTemptDiscount (
  ProjectID int,
  SalesOrderTemplateID int,
  DiscountLevelID int,
  ApplyOption int
);
CREATE TABLE SalesOrderTemptPrivileges (
  ProjectID int,
  AccountTypeID int,
  SalesTemplateID int,
  CanEditSalesDiscount int,
  CanEditSalesContract int,
  CanApproveSalesContract int,
  CanEditSalesOrder int,
  CanEditSalesPrice int,
  CanEditSalesTerms int,
  SalesAccountAccess int,
  CustomerAccountAccess int
);
CREATE TABLE SalesOrderTemptProductLines (
  ProjectID int,
  SalesOrderTemplateID int,
  SalesTemplateID int,
  DisplayOrderNo int
);
CREATE TABLE SalesOrderTemptShipping (
  ProjectID int,
  SalesOrderTemplateID int,
  ShipMethodID int,
  DisplayOrderNo int
);
CREATE TABLE SalesOrderTemptTaxPlans (
  ProjectID int,
  SalesOrderTemplateID int,
  TaxPlanID int,
  DisplayOrderNo int
);
CREATE TABLE SalesOrderTemptTerms (
  ProjectID int,
  SalesTermTemplateID int,
  SalesOrderTemplateID int,
  SalesTerm int,
  Applicable int,
  DisplayOrderNo int,
  SalesTermName int,
  IfActive int
);
CREATE TABLE SalesOrderTemptUpgdPrice (
  ProjectID int,
  ProductUpgradeID int,
  PriceScheduleID int,
  UnitPrice float,
  IfTaxable int,
  IfSupportVolumePrice int,
  PriceOption int,
  IfDiscountWithAnyPlan int,
  StdDiscountWithSupport int,
  SalesPercentage int
);
CREATE TABLE SalesOrderTemptUpgdVolPrice (
  ProjectID int,
  PUpgradeVolumeSalesPriceID int,
  PriceScheduleID int,
  ProductUpgradeID int,
  QuantityFrom int,
  QuantityTo int,
  UnitPrice float
);
CREATE TABLE SalesPaymentMethod (
  ProjectID int,
  PaymentMethodID int,
  Name nvarchar(4000)
);
CREATE TABLE SalesPaymentTerms (
  BaseProjectID int,
  PaymentTermID int,
  PaymentTermName nvarchar(4000),
  IfTermActive int,
  NetDueInDays int,
  DiscountPercent float,
  DiscountIfPaidWithinDays int,
  PaymentTermType int,
  NetDueMonthDay int,
  NetDueDays4NextMonth int,
  DiscountIfPaidOnMonthDay int
);
CREATE TABLE SalesPriceSchedule (
  BaseProjectID int,
  PriceScheduleID int,
  IfAllProductLines int,
  PriceScheduleName nvarchar(4000),
  AssetEditionID int,
  SalesScheduleType int
);
CREATE TABLE SalesPriceScheduleApplicable (
  BaseProjectID int,
  PriceScheduleID int,
  ProductLineID int
);
CREATE TABLE SalesProgress (
  ProjectID int,
  ProgressStatusID int,
  SalesStatusID int,
  IfResetSalesPossibility int,
  SalesPossibility int,
  IfSalesPossibilityReadOnly int,
  IfPONumberMandatory int,
  IfQuoteIsReady int,
  IfInvoiceIsReady int,
  IfSalesOrderIsReady int,
  IfShippingIsReady int,
  IfSalseOrderClosed int,
  QuoteRevisionControl int,
  IfSalseQuoteClosed int,
  IfQuoteValidMandatory int,
  SetProbabilityOption int,
  IfSalesOrderMustCreated int,
  SalesApplicable int,
  QuoteMustBeSent int,
  IfEnablePrintSalesOrder int,
  IfQuoteDateMandatory int,
  IfExpPODateMandatory int,
  SalesPersonOption int,
  IfSalesTaxMandatory int
);
CREATE TABLE SalesServiceCategory (
  ProjectID int,
  ServiceCategoryID int,
  ServiceCategoryName nvarchar(4000)
);
CREATE TABLE SalesServiceCategroy (
  BaseProjectID int,
  ServiceCategroyID int,
  ServiceCategroyName nvarchar(4000)
);
CREATE TABLE SalesServiceTemplate (
  BaseProjectID int,
  SalesServiceTemplateID int,
  ServiceCategroyID int,
  ServiceTemplateName nvarchar(4000),
  UnitPrice float,
  ServiceCode nvarchar(4000),
  MaximumQuantity int,
  ServiceDescription nvarchar(4000)
);
CREATE TABLE SalesShipMethod (
  ProjectID int,
  ShipMethodID int,
  Name nvarchar(4000),
  Cost float,
  IfDefaultTaxable int,
  IfShippingOrHandling int
);
CREATE TABLE SalesTemplate (
  ProjectID int,
  SalesTemplateID int,
  BaseProjectID int,
  AssetTemplateID int,
  SalesTemplateName nvarchar(4000),
  SalesTemplateDescription nvarchar(4000),
  ShortNameAsColumnName nvarchar(4000)
);
CREATE TABLE SalesTemplateApplicable (
  ProjectID int,
  SalesTemplateID int,
  AssetTemplateID int,
  IfSupportPlanApplicable int,
  DisplayOrderNo int,
  IfShippingItemOnly int,
  IfAutoAdd int
);
CREATE TABLE SalesTemplateServiceApplicable (
  ProjectID int,
  SalesTemplateID int,
  ServiceTemplateID int,
  TypeID int,
  AutoAddIfApplicable int,
  DisplayOrderNo int
);
CREATE TABLE Sample (
  SampleID int,
  SampleName nvarchar(4000)
);
CREATE TABLE SAPaymentMethod (
  ProjectID int,
  PaymentMethodID int,
  Name nvarchar(4000)
);
CREATE TABLE SAShipMethod (
  ProjectID int,
  ShipMethodID int,
  Name nvarchar(4000),
  Cost float
);
CREATE TABLE SASupportPlan (
  ProjectID int
);
CREATE TABLE SATaxPlan (
  ProjectID int,
  TaxPlanID int,
  Name nvarchar(4000),
  Description nvarchar(4000),
  AccountingMainAccount nvarchar(4000),
  AccountingSubAccount nvarchar(4000),
  AccountingMainAccountID int,
  AccountingSubAccountID int,
  TaxLocationApplicableOption int,
  TaxLineItemApplicableOption int,
  ThisTaxIsTaxableByOtherTax int,
  DefaultTaxValue int
);
CREATE TABLE StateFieldsInvisible (
  ProjectID int,
  WorkflowID int,
  StateID int,
  FieldID int
);
CREATE TABLE StateFieldsMandatory (
  ProjectID int,
  WorkflowID int,
  StateID int,
  FieldID int
);
CREATE TABLE StateFieldsReadonly (
  ProjectID int,
  WorkflowID int,
  StateID int,
  FieldID int
);
CREATE TABLE StatePossibleOwner (
  ProjectID int,
  WorkflowID int,
  StateID int,
  OwnerID int,
  OwnerType int
);
CREATE TABLE SubProject (
  ProjectID int
);
CREATE TABLE SubProjectSettings (
  ProjectID int,
  IfSupportSubproject int,
  IfSupportPrimaryOwner int,
  IfSupportSecondaryOwner int,
  SubProjectStatusOption int,
  SubProjectPriorityOption int,
  LinkedPriorityField int,
  IfSupportDeadlineDate datetime,
  AssignTeamMemberOption int,
  AssignCustomerOption int,
  AssignContactOption int,
  IfLimitedTeamMembers int,
  IfLimitedCustomer int,
  IfLimitedContact int,
  IfSupportIncidentTemplate int,
  IfSupportDeliverDate int,
  SupportMSProject int,
  MSProjectID int,
  MSProjectOption int,
  ImportOption int,
  SubProjectTreeLevels int,
  IfImportOtherTasks int,
  TaskUpdateOption int,
  DisplayOption int,
  EnableCostBudget int,
  EnableSalesBudget int,
  IfAssignTeamMembers int,
  IfSubProjectApplicableStatus int,
  IfSubProjectApplicableEvent int,
  IfLimitEventOwners int,
  ReferSubProjectAs nvarchar(4000),
  EnableTeamMemberAccess int,
  CustomFieldInt1Option int,
  CustomFieldInt2Option int,
  CustomFieldInt3Option int,
  CustomFieldInt4Option int,
  SelectedSubProjectOption int
);
CREATE TABLE SubProjectTree (
  ProjectID int,
  ParentID int,
  ChildID int,
  DisplayOrder int
);
CREATE TABLE SummaryReportMailTaskColour (
  ProjectID int,
  RuleID int,
  TaskID int,
  ColourCode nvarchar(4000)
);
CREATE TABLE SummaryReportSendHistory (
  ProjectID int,
  RuleID int
);
CREATE TABLE Task (
  ProjectID int,
  TaskID int,
  TaskTitle nvarchar(4000),
  ParentID int,
  SubProjectID int,
  TaskType int,
  TaskDescription nvarchar(4000),
  StatusID int,
  PriorityID int,
  PercentComplete int,
  StartDate datetime,
  EndDate datetime,
  DueDate datetime,
  DeliverDate datetime,
  CreatedByPerson int,
  DateCreated datetime,
  ModifiedByPerson int,
  DateModified datetime,
  DateClosed datetime,
  DisplayOrder int,
  LockedByPerson int,
  DateLocked datetime,
  CrntLogItemID int,
  NotesInheritanceOption int,
  NotesEnforcedByParentID int,
  DueDateInheritanceOption int,
  DueDateEnforcedByParentID int,
  DeliverDateInheritanceOption int,
  DeliverDateEnforcedByParentID int,
  TeamMemberOption int,
  TeamMemberInheritanceOption int,
  TeamMemberEnforcedByParentID int,
  TeamMemberAccessOption int,
  TMAccessInheritanceOption int,
  TMAccessEnforcedByParentID int,
  UserID int
);
CREATE TABLE TaskPriority (
  ProjectID int,
  TaskPriorityID int,
  PriorityName nvarchar(4000),
  PriorityRank int
);
CREATE TABLE TaskRolePrivileges (
  ProjectID int,
  roleID int,
  CanCreateTask nvarchar(4000),
  CanEditTask int,
  CanDeleteTask int,
  CanAccessProtectedTask int,
  CanAssignWorkflow int,
  CanDefineAccessControl int
);
CREATE TABLE TaskSettings (
  ProjectID int,
  IfSupportTask int,
  TaskStatusOption int,
  TaskPriorityOption int,
  LinkedPriorityField int,
  IfLimitedTeamMembers int,
  TaskTreeLevels int,
  IfTaskApplicableStatus int,
  EnableTeamMemberAccess int,
  SelectedTaskOption int
);
CREATE TABLE TaskStatus (
  ProjectID int,
  TaskStatusID int,
  StatusName nvarchar(4000),
  IfClosed int,
  StatusRank int
);
CREATE TABLE TaskTopNotify (
  ProjectID int,
  NotifyID int,
  NotifyTypeID int,
  Title nvarchar(4000),
  CreatedByUserID int,
  CreateDate datetime,
  ModifyDate datetime,
  BeginDate datetime,
  EndDate datetime,
  NotiryContent nvarchar(4000),
  HitCount int
);
CREATE TABLE TaskTopNotifyType (
  ProjectID int,
  NotifyTypeID int,
  NotifyTypeTitle nvarchar(4000),
  CreatedDate datetime,
  CreatedByUserID int
);
CREATE TABLE TransitionFieldsInvisible (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  FieldID int
);
CREATE TABLE TransitionFieldsMandatory (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  FieldID int
);
CREATE TABLE TransitionFieldsReadOnly (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  FieldID int
);
CREATE TABLE TransitionWhoCanPerform (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  MemberID int,
  MemberType int
);
CREATE TABLE UIFields (
  ProjectID int,
  LabelName nvarchar(4000),
  UIFieldID int
);
CREATE TABLE UserLogin (
  UserID int,
  IsLogin nvarchar(4000),
  LastLoginTime datetime,
  LastLogoutTime datetime
);
CREATE TABLE UserPrefList (
  ProjectID int,
  UserID int,
  FieldID int,
  PreferenceValue nvarchar(4000),
  PreferenceText nvarchar(4000),
  PreferenceMemo nvarchar(4000)
);
CREATE TABLE Users (
  UserID int
);
CREATE TABLE Workflow (
  ProjectID int,
  WorkflowID int,
  WorkflowName nvarchar(4000)
);
CREATE TABLE WorkflowGraphicSettings (
  ProjectID int,
  StateNodeShape int,
  StateDrawWidth int,
  StateColor int,
  StateBorderColor int,
  StateTextColor int,
  TransitionArrowShape int,
  TransitionLineStyle int,
  TransitionDrawStyle int,
  TransitionDrawWidth int,
  TransitionColor int,
  TransitionTextOriented int
);
CREATE TABLE WorkflowOptions (
  ProjectID int,
  EnableStateOwner int,
  EnableStateWhoCanChange int,
  EnableStateMandatoryField int,
  EnableStateInvisibleFields int,
  EnableStateReadOnlyFields int,
  EnableTransitionWhoCanPerform int,
  EnableTransitionMandatoryFields int,
  EnableTransitionInvisibleFields int,
  EnableTransitionReadOnlyFields int,
  WorkflowID int
);
CREATE TABLE WorkflowStateGraphicSettings (
  ProjectID int,
  WorkflowID int,
  StateID int,
  PositionX int,
  PositionY int,
  Width int,
  Height int,
  StateNodeShape int,
  StateDrawStyle int,
  StateDrawWidth int,
  StateColor int,
  StateBorderColor int,
  StateTextColor int
);
CREATE TABLE WorkflowStateTypes (
  ProjectID int,
  WorkflowID int,
  StateID int,
  StateName nvarchar(4000),
  StateType int,
  BeginStateID int,
  EndStateID int,
  StateComments nvarchar(4000),
  DefaultOwnerID int,
  DefaultTransitionID int,
  StateStatus int
);
CREATE TABLE WorkflowTransitionGraphicSettings (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  TransitionArrowShape int,
  TransitionLineStyle int,
  TransitionDrawStyle int,
  TransitionDrawWidth int,
  TransitionColor int,
  TransitionTextOriented int
);
CREATE TABLE WorkflowTransitionPoints (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  PointID int,
  PositionX int,
  PositionY int
);
CREATE TABLE WorkflowTransitionTypes (
  ProjectID int,
  WorkflowID int,
  TransitionID int,
  TransitionName nvarchar(4000),
  CurrentStateID int,
  NextStateID int
);
CREATE TABLE zentaTixGroups (
  ProjectID int,
  GroupID int,
  GroupName nvarchar(4000),
  GroupDescription nvarchar(4000),
  IsBranchOffice int,
  ShowThisGroup int
);
CREATE TABLE zentaTixRoles (
  ProjectID int,
  RoleID int,
  RoleName nvarchar(4000),
  RoleDescription nvarchar(4000),
  DefaultHourlyRate float
);
CREATE TABLE zentaTixSystemTables (
  TableID int,
  TableName nvarchar(4000),
  TypeID int
);
CREATE TABLE zentaTixUsers (
  UserID int,
  FName nvarchar(4000),
  LName nvarchar(4000),
  Address nvarchar(4000),
  Phone nvarchar(4000),
  HomePhone nvarchar(4000),
  LoginName nvarchar(4000),
  Password nvarchar(4000),
  Memo nvarchar(4000),
  EmailAddress nvarchar(4000),
  DateAccountCreated datetime,
  DateAccountClosed datetime,
  IsManager int,
  IsActivePerson int,
  IsAdministrator int,
  IsInSampleProject int,
  ShortName nvarchar(4000),
  Pager nvarchar(4000),
  PagerType int,
  PagerServiceProvider nvarchar(4000),
  PagerEmailAddress nvarchar(4000),
  MobilePhone nvarchar(4000),
  MobileServiceProvider nvarchar(4000),
  MobileEmailAddress nvarchar(4000),
  IfPalmByPassLogin nvarchar(4000),
  PalmID nvarchar(4000),
  NumPerPalmPage int,
  NTLoginName nvarchar(4000),
  TimeZoneID int,
  EmailSignature nvarchar(4000),
  CompanyName nvarchar(4000),
  BaseProjectID int,
  CompanyDivisionID int,
  City nvarchar(4000),
  State nvarchar(4000),
  Zip nvarchar(4000),
  Country nvarchar(4000),
  FaxNumber nvarchar(4000),
  LicenseType int,
  PagerUserID nvarchar(4000),
  MobileUserID nvarchar(4000),
  IsiPracTrackUser int,
  IsActiveiPracPlanUser int,
  Photo nvarchar(4000)
);
