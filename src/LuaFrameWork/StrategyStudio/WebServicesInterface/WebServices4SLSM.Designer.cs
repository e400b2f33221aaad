using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace StrategyStudio.WebServicesInterface
{
	public partial class WebServices4SLSM : SoapHttpClientProtocol
	{
		public void BackTestUploadAsync(string strategyGUID, string strategyVersion, byte[] fileStreamBytes, string backTestZipFileName, object userState)
		{
			if (this.BackTestUploadOperationCompleted == null)
			{
				this.BackTestUploadOperationCompleted = OnBackTestUploadOperationCompleted;
			}
			base.InvokeAsync("BackTestUpload", new object[4]
			{
				strategyGUID,
				strategyVersion,
				fileStreamBytes,
				backTestZipFileName
			}, this.BackTestUploadOperationCompleted, userState);
		}

		private void OnBackTestUploadOperationCompleted(object arg)
		{
			if (this.BackTestUploadCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.BackTestUploadCompleted(this, new BackTestUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/BackTestGet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataTable BackTestGet(string strategyGUID, string strategyVersion)
		{
			object[] array = base.Invoke("BackTestGet", new object[2]
			{
				strategyGUID,
				strategyVersion
			});
			return (DataTable)array[0];
		}

		public void BackTestGetAsync(string strategyGUID, string strategyVersion)
		{
			BackTestGetAsync(strategyGUID, strategyVersion, null);
		}

		public void BackTestGetAsync(string strategyGUID, string strategyVersion, object userState)
		{
			if (this.BackTestGetOperationCompleted == null)
			{
				this.BackTestGetOperationCompleted = OnBackTestGetOperationCompleted;
			}
			base.InvokeAsync("BackTestGet", new object[2]
			{
				strategyGUID,
				strategyVersion
			}, this.BackTestGetOperationCompleted, userState);
		}

		private void OnBackTestGetOperationCompleted(object arg)
		{
			if (this.BackTestGetCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.BackTestGetCompleted(this, new BackTestGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/BackTestDownload", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] BackTestDownload(string strategyGUID, string strategyVersion, string backTestZipFileName)
		{
			object[] array = base.Invoke("BackTestDownload", new object[3]
			{
				strategyGUID,
				strategyVersion,
				backTestZipFileName
			});
			return (byte[])array[0];
		}

		public void BackTestDownloadAsync(string strategyGUID, string strategyVersion, string backTestZipFileName)
		{
			BackTestDownloadAsync(strategyGUID, strategyVersion, backTestZipFileName, null);
		}

		public void BackTestDownloadAsync(string strategyGUID, string strategyVersion, string backTestZipFileName, object userState)
		{
			if (this.BackTestDownloadOperationCompleted == null)
			{
				this.BackTestDownloadOperationCompleted = OnBackTestDownloadOperationCompleted;
			}
			base.InvokeAsync("BackTestDownload", new object[3]
			{
				strategyGUID,
				strategyVersion,
				backTestZipFileName
			}, this.BackTestDownloadOperationCompleted, userState);
		}

		private void OnBackTestDownloadOperationCompleted(object arg)
		{
			if (this.BackTestDownloadCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.BackTestDownloadCompleted(this, new BackTestDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyAllowApplyInsert", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool GDTSStrategyAllowApplyInsert(GDTSStrategyAllowApply item)
		{
			object[] array = base.Invoke("GDTSStrategyAllowApplyInsert", new object[1]
			{
				item
			});
			return (bool)array[0];
		}

		public void GDTSStrategyAllowApplyInsertAsync(GDTSStrategyAllowApply item)
		{
			GDTSStrategyAllowApplyInsertAsync(item, null);
		}

		public void GDTSStrategyAllowApplyInsertAsync(GDTSStrategyAllowApply item, object userState)
		{
			if (this.GDTSStrategyAllowApplyInsertOperationCompleted == null)
			{
				this.GDTSStrategyAllowApplyInsertOperationCompleted = OnGDTSStrategyAllowApplyInsertOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyAllowApplyInsert", new object[1]
			{
				item
			}, this.GDTSStrategyAllowApplyInsertOperationCompleted, userState);
		}

		private void OnGDTSStrategyAllowApplyInsertOperationCompleted(object arg)
		{
			if (this.GDTSStrategyAllowApplyInsertCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyAllowApplyInsertCompleted(this, new GDTSStrategyAllowApplyInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyAllowApplyGet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataTable GDTSStrategyAllowApplyGet(string strategyGUID)
		{
			object[] array = base.Invoke("GDTSStrategyAllowApplyGet", new object[1]
			{
				strategyGUID
			});
			return (DataTable)array[0];
		}

		public void GDTSStrategyAllowApplyGetAsync(string strategyGUID)
		{
			GDTSStrategyAllowApplyGetAsync(strategyGUID, null);
		}

		public void GDTSStrategyAllowApplyGetAsync(string strategyGUID, object userState)
		{
			if (this.GDTSStrategyAllowApplyGetOperationCompleted == null)
			{
				this.GDTSStrategyAllowApplyGetOperationCompleted = OnGDTSStrategyAllowApplyGetOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyAllowApplyGet", new object[1]
			{
				strategyGUID
			}, this.GDTSStrategyAllowApplyGetOperationCompleted, userState);
		}

		private void OnGDTSStrategyAllowApplyGetOperationCompleted(object arg)
		{
			if (this.GDTSStrategyAllowApplyGetCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyAllowApplyGetCompleted(this, new GDTSStrategyAllowApplyGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyAllowApplyGetBySV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataTable GDTSStrategyAllowApplyGetBySV(string strategyGUID, string strategyVersion)
		{
			object[] array = base.Invoke("GDTSStrategyAllowApplyGetBySV", new object[2]
			{
				strategyGUID,
				strategyVersion
			});
			return (DataTable)array[0];
		}

		public void GDTSStrategyAllowApplyGetBySVAsync(string strategyGUID, string strategyVersion)
		{
			GDTSStrategyAllowApplyGetBySVAsync(strategyGUID, strategyVersion, null);
		}

		public void GDTSStrategyAllowApplyGetBySVAsync(string strategyGUID, string strategyVersion, object userState)
		{
			if (this.GDTSStrategyAllowApplyGetBySVOperationCompleted == null)
			{
				this.GDTSStrategyAllowApplyGetBySVOperationCompleted = OnGDTSStrategyAllowApplyGetBySVOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyAllowApplyGetBySV", new object[2]
			{
				strategyGUID,
				strategyVersion
			}, this.GDTSStrategyAllowApplyGetBySVOperationCompleted, userState);
		}

		private void OnGDTSStrategyAllowApplyGetBySVOperationCompleted(object arg)
		{
			if (this.GDTSStrategyAllowApplyGetBySVCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyAllowApplyGetBySVCompleted(this, new GDTSStrategyAllowApplyGetBySVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyAllowApplyDelete", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("MySoapHeaderValue")]
		public bool GDTSStrategyAllowApplyDelete(string strategyGUID)
		{
			object[] array = base.Invoke("GDTSStrategyAllowApplyDelete", new object[1]
			{
				strategyGUID
			});
			return (bool)array[0];
		}

		public void GDTSStrategyAllowApplyDeleteAsync(string strategyGUID)
		{
			GDTSStrategyAllowApplyDeleteAsync(strategyGUID, null);
		}

		public void GDTSStrategyAllowApplyDeleteAsync(string strategyGUID, object userState)
		{
			if (this.GDTSStrategyAllowApplyDeleteOperationCompleted == null)
			{
				this.GDTSStrategyAllowApplyDeleteOperationCompleted = OnGDTSStrategyAllowApplyDeleteOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyAllowApplyDelete", new object[1]
			{
				strategyGUID
			}, this.GDTSStrategyAllowApplyDeleteOperationCompleted, userState);
		}

		private void OnGDTSStrategyAllowApplyDeleteOperationCompleted(object arg)
		{
			if (this.GDTSStrategyAllowApplyDeleteCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyAllowApplyDeleteCompleted(this, new GDTSStrategyAllowApplyDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyAllowApplyDeleteBySV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("MySoapHeaderValue")]
		public bool GDTSStrategyAllowApplyDeleteBySV(string strategyGUID, string strategyVersion)
		{
			object[] array = base.Invoke("GDTSStrategyAllowApplyDeleteBySV", new object[2]
			{
				strategyGUID,
				strategyVersion
			});
			return (bool)array[0];
		}

		public void GDTSStrategyAllowApplyDeleteBySVAsync(string strategyGUID, string strategyVersion)
		{
			GDTSStrategyAllowApplyDeleteBySVAsync(strategyGUID, strategyVersion, null);
		}

		public void GDTSStrategyAllowApplyDeleteBySVAsync(string strategyGUID, string strategyVersion, object userState)
		{
			if (this.GDTSStrategyAllowApplyDeleteBySVOperationCompleted == null)
			{
				this.GDTSStrategyAllowApplyDeleteBySVOperationCompleted = OnGDTSStrategyAllowApplyDeleteBySVOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyAllowApplyDeleteBySV", new object[2]
			{
				strategyGUID,
				strategyVersion
			}, this.GDTSStrategyAllowApplyDeleteBySVOperationCompleted, userState);
		}

		private void OnGDTSStrategyAllowApplyDeleteBySVOperationCompleted(object arg)
		{
			if (this.GDTSStrategyAllowApplyDeleteBySVCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyAllowApplyDeleteBySVCompleted(this, new GDTSStrategyAllowApplyDeleteBySVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyInsert", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool GDTSStrategyApproveApplyInsert(GDTSStrategyApproveApply item)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyInsert", new object[1]
			{
				item
			});
			return (bool)array[0];
		}

		public void GDTSStrategyApproveApplyInsertAsync(GDTSStrategyApproveApply item)
		{
			GDTSStrategyApproveApplyInsertAsync(item, null);
		}

		public void GDTSStrategyApproveApplyInsertAsync(GDTSStrategyApproveApply item, object userState)
		{
			if (this.GDTSStrategyApproveApplyInsertOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyInsertOperationCompleted = OnGDTSStrategyApproveApplyInsertOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyInsert", new object[1]
			{
				item
			}, this.GDTSStrategyApproveApplyInsertOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyInsertOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyInsertCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyInsertCompleted(this, new GDTSStrategyApproveApplyInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyUpdateApplyStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool GDTSStrategyApproveApplyUpdateApplyStatus(string StrategyGUID, string ApplyUserID, string ApplyDZHUserID, int ApplyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyUpdateApplyStatus", new object[4]
			{
				StrategyGUID,
				ApplyUserID,
				ApplyDZHUserID,
				ApplyStatus
			});
			return (bool)array[0];
		}

		public void GDTSStrategyApproveApplyUpdateApplyStatusAsync(string StrategyGUID, string ApplyUserID, string ApplyDZHUserID, int ApplyStatus)
		{
			GDTSStrategyApproveApplyUpdateApplyStatusAsync(StrategyGUID, ApplyUserID, ApplyDZHUserID, ApplyStatus, null);
		}

		public void GDTSStrategyApproveApplyUpdateApplyStatusAsync(string StrategyGUID, string ApplyUserID, string ApplyDZHUserID, int ApplyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted = OnGDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyUpdateApplyStatus", new object[4]
			{
				StrategyGUID,
				ApplyUserID,
				ApplyDZHUserID,
				ApplyStatus
			}, this.GDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyUpdateApplyStatusOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyUpdateApplyStatusCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyUpdateApplyStatusCompleted(this, new GDTSStrategyApproveApplyUpdateApplyStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyUpdateApplyStatusBySV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Result GDTSStrategyApproveApplyUpdateApplyStatusBySV(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyUpdateApplyStatusBySV", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				applyStatus
			});
			return (Result)array[0];
		}

		public void GDTSStrategyApproveApplyUpdateApplyStatusBySVAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus)
		{
			GDTSStrategyApproveApplyUpdateApplyStatusBySVAsync(strategyGUID, strategyVersionID, applyUserIDs, applyStatus, null);
		}

		public void GDTSStrategyApproveApplyUpdateApplyStatusBySVAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted = OnGDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyUpdateApplyStatusBySV", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				applyStatus
			}, this.GDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyUpdateApplyStatusBySVOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyUpdateApplyStatusBySVCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyUpdateApplyStatusBySVCompleted(this, new GDTSStrategyApproveApplyUpdateApplyStatusBySVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyAssignation", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("MySoapHeaderValue")]
		public Result GDTSStrategyApproveApplyAssignation(string strategyGUID, string strategyVersionID, string[] applyUserIDs, GDTSStrategyMapServerpsv smsPSV)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyAssignation", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				smsPSV
			});
			return (Result)array[0];
		}

		public void GDTSStrategyApproveApplyAssignationAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, GDTSStrategyMapServerpsv smsPSV)
		{
			GDTSStrategyApproveApplyAssignationAsync(strategyGUID, strategyVersionID, applyUserIDs, smsPSV, null);
		}

		public void GDTSStrategyApproveApplyAssignationAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, GDTSStrategyMapServerpsv smsPSV, object userState)
		{
			if (this.GDTSStrategyApproveApplyAssignationOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyAssignationOperationCompleted = OnGDTSStrategyApproveApplyAssignationOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyAssignation", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				smsPSV
			}, this.GDTSStrategyApproveApplyAssignationOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyAssignationOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyAssignationCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyAssignationCompleted(this, new GDTSStrategyApproveApplyAssignationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyBatchApprove", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Result GDTSStrategyApproveApplyBatchApprove(string strategyGUID, string[] applyUserIDs, int applyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyBatchApprove", new object[3]
			{
				strategyGUID,
				applyUserIDs,
				applyStatus
			});
			return (Result)array[0];
		}

		public void GDTSStrategyApproveApplyBatchApproveAsync(string strategyGUID, string[] applyUserIDs, int applyStatus)
		{
			GDTSStrategyApproveApplyBatchApproveAsync(strategyGUID, applyUserIDs, applyStatus, null);
		}

		public void GDTSStrategyApproveApplyBatchApproveAsync(string strategyGUID, string[] applyUserIDs, int applyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyBatchApproveOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyBatchApproveOperationCompleted = OnGDTSStrategyApproveApplyBatchApproveOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyBatchApprove", new object[3]
			{
				strategyGUID,
				applyUserIDs,
				applyStatus
			}, this.GDTSStrategyApproveApplyBatchApproveOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyBatchApproveOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyBatchApproveCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyBatchApproveCompleted(this, new GDTSStrategyApproveApplyBatchApproveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyBatchApproveBySV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("MySoapHeaderValue")]
		public Result GDTSStrategyApproveApplyBatchApproveBySV(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyBatchApproveBySV", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				applyStatus
			});
			return (Result)array[0];
		}

		public void GDTSStrategyApproveApplyBatchApproveBySVAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus)
		{
			GDTSStrategyApproveApplyBatchApproveBySVAsync(strategyGUID, strategyVersionID, applyUserIDs, applyStatus, null);
		}

		public void GDTSStrategyApproveApplyBatchApproveBySVAsync(string strategyGUID, string strategyVersionID, string[] applyUserIDs, int applyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyBatchApproveBySVOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyBatchApproveBySVOperationCompleted = OnGDTSStrategyApproveApplyBatchApproveBySVOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyBatchApproveBySV", new object[4]
			{
				strategyGUID,
				strategyVersionID,
				applyUserIDs,
				applyStatus
			}, this.GDTSStrategyApproveApplyBatchApproveBySVOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyBatchApproveBySVOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyBatchApproveBySVCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyBatchApproveBySVCompleted(this, new GDTSStrategyApproveApplyBatchApproveBySVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyGet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("MySoapHeaderValue")]
		public DataTable GDTSStrategyApproveApplyGet(string strategyGUID, int applyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyGet", new object[2]
			{
				strategyGUID,
				applyStatus
			});
			return (DataTable)array[0];
		}

		public void GDTSStrategyApproveApplyGetAsync(string strategyGUID, int applyStatus)
		{
			GDTSStrategyApproveApplyGetAsync(strategyGUID, applyStatus, null);
		}

		public void GDTSStrategyApproveApplyGetAsync(string strategyGUID, int applyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyGetOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyGetOperationCompleted = OnGDTSStrategyApproveApplyGetOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyGet", new object[2]
			{
				strategyGUID,
				applyStatus
			}, this.GDTSStrategyApproveApplyGetOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyGetOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyGetCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyGetCompleted(this, new GDTSStrategyApproveApplyGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapHeader("MySoapHeaderValue")]
		[SoapDocumentMethod("http://tempuri.org/GDTSStrategyApproveApplyGetBySV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataTable GDTSStrategyApproveApplyGetBySV(string strategyGUID, string strategyVersionID, int applyStatus)
		{
			object[] array = base.Invoke("GDTSStrategyApproveApplyGetBySV", new object[3]
			{
				strategyGUID,
				strategyVersionID,
				applyStatus
			});
			return (DataTable)array[0];
		}

		public void GDTSStrategyApproveApplyGetBySVAsync(string strategyGUID, string strategyVersionID, int applyStatus)
		{
			GDTSStrategyApproveApplyGetBySVAsync(strategyGUID, strategyVersionID, applyStatus, null);
		}

		public void GDTSStrategyApproveApplyGetBySVAsync(string strategyGUID, string strategyVersionID, int applyStatus, object userState)
		{
			if (this.GDTSStrategyApproveApplyGetBySVOperationCompleted == null)
			{
				this.GDTSStrategyApproveApplyGetBySVOperationCompleted = OnGDTSStrategyApproveApplyGetBySVOperationCompleted;
			}
			base.InvokeAsync("GDTSStrategyApproveApplyGetBySV", new object[3]
			{
				strategyGUID,
				strategyVersionID,
				applyStatus
			}, this.GDTSStrategyApproveApplyGetBySVOperationCompleted, userState);
		}

		private void OnGDTSStrategyApproveApplyGetBySVOperationCompleted(object arg)
		{
			if (this.GDTSStrategyApproveApplyGetBySVCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GDTSStrategyApproveApplyGetBySVCompleted(this, new GDTSStrategyApproveApplyGetBySVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}
}
