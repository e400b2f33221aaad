/*
 * Builds a request message from string properties and reads back a reply through a native message
 * handle. SendMsg runs InitMsg_T, copies 13 request properties into ResultHandle as named char
 * fields with MethodFormCppDll.setCharField, and only then calls base.SendMsg. GetMsg runs
 * GetMsg_T and then reads four reply fields into the object. Both methods log any exception and
 * swallow it, so callers see no error and the object keeps whatever values were set before the
 * failure.
 */
using LuaFrameWork.SystemFile;
using System;

namespace LuaFrameWork.SSMessage
{
	public class T01 : SSBaseMessage
	{
		/// <summary>
		/// Every backing field starts as an empty string, so the getters return "" rather than null
		/// until a caller assigns null.
		/// </summary>
		private string m_startDate = "";

		public string StartDate
		{
			get
			{
				return this.m_startDate;
			}
			set
			{
				this.m_startDate = value;
			}
		}

		private string m_endDate = "";

		public string EndDate
		{
			get
			{
				return this.m_endDate;
			}
			set
			{
				this.m_endDate = value;
			}
		}

		private string m_priceInterval = "";

		public string PriceInterval
		{
			get
			{
				return this.m_priceInterval;
			}
			set
			{
				this.m_priceInterval = value;
			}
		}

		private string m_priceDataType = "";

		public string PriceDataType
		{
			get
			{
				return this.m_priceDataType;
			}
			set
			{
				this.m_priceDataType = value;
			}
		}

		private string m_strategyServerIDT = "";

		public string StrategyServerIDT
		{
			get
			{
				return this.m_strategyServerIDT;
			}
			set
			{
				this.m_strategyServerIDT = value;
			}
		}

		private string m_versionIDT = "";

		public string VersionIDT
		{
			get
			{
				return this.m_versionIDT;
			}
			set
			{
				this.m_versionIDT = value;
			}
		}

		private string m_portfolioIDT = "";

		public string PortfolioIDT
		{
			get
			{
				return this.m_portfolioIDT;
			}
			set
			{
				this.m_portfolioIDT = value;
			}
		}

		private string m_eventInfoString = "";

		public string EventInfoString
		{
			get
			{
				return this.m_eventInfoString;
			}
			set
			{
				this.m_eventInfoString = value;
			}
		}

		private string m_executeType = "";

		public string ExecuteType
		{
			get
			{
				return this.m_executeType;
			}
			set
			{
				this.m_executeType = value;
			}
		}

		private string m_isPublishPrice = "";

		public string IsPublishPrice
		{
			get
			{
				return this.m_isPublishPrice;
			}
			set
			{
				this.m_isPublishPrice = value;
			}
		}

		private string m_issueKeyString = "";

		public string IssueKeyString
		{
			get
			{
				return this.m_issueKeyString;
			}
			set
			{
				this.m_issueKeyString = value;
			}
		}

		private string m_dataVersion = "";

		public string DataVersion
		{
			get
			{
				return this.m_dataVersion;
			}
			set
			{
				this.m_dataVersion = value;
			}
		}

		/// <summary>
		/// ResponseType, RejectReason and Detail are filled only by GetMsg; SendMsg never writes
		/// them to the handle.
		/// </summary>
		private string m_responseType = "";

		public string ResponseType
		{
			get
			{
				return this.m_responseType;
			}
			set
			{
				this.m_responseType = value;
			}
		}

		private string m_rejectReason = "";

		public string RejectReason
		{
			get
			{
				return this.m_rejectReason;
			}
			set
			{
				this.m_rejectReason = value;
			}
		}

		private string m_detail = "";

		public string Detail
		{
			get
			{
				return this.m_detail;
			}
			set
			{
				this.m_detail = value;
			}
		}

		/// <summary>
		/// ReserveString goes both ways: SendMsg writes it to the handle, and GetMsg overwrites it
		/// with the reply's value.
		/// </summary>
		private string m_reserveString = "";

		public string ReserveString
		{
			get
			{
				return this.m_reserveString;
			}
			set
			{
				this.m_reserveString = value;
			}
		}

		/// <summary>
		/// The field names passed to setCharField are the keys on the native side, so renaming a
		/// property here does not change what is sent.
		/// </summary>
		public override void SendMsg()
		{
			try
			{
				// When InitMsg_T reports failure, nothing is written and base.SendMsg is not
				// reached.
				if (!this.InitMsg_T())
				{
					return;
				}
				MethodFormCppDll.setCharField(this.ResultHandle, "StartDate", this.m_startDate);
				MethodFormCppDll.setCharField(this.ResultHandle, "EndDate", this.m_endDate);
				MethodFormCppDll.setCharField(this.ResultHandle, "PriceInterval", this.m_priceInterval);
				MethodFormCppDll.setCharField(this.ResultHandle, "PriceDataType", this.m_priceDataType);
				MethodFormCppDll.setCharField(this.ResultHandle, "StrategyServerIDT", this.m_strategyServerIDT);
				MethodFormCppDll.setCharField(this.ResultHandle, "VersionIDT", this.m_versionIDT);
				MethodFormCppDll.setCharField(this.ResultHandle, "PortfolioIDT", this.m_portfolioIDT);
				MethodFormCppDll.setCharField(this.ResultHandle, "EventInfoString", this.m_eventInfoString);
				MethodFormCppDll.setCharField(this.ResultHandle, "ExecuteType", this.m_executeType);
				// This key starts with a lowercase letter, unlike the property name and the other
				// keys, so it must stay spelled as it is.
				MethodFormCppDll.setCharField(this.ResultHandle, "isPublishPrice", this.m_isPublishPrice);
				MethodFormCppDll.setCharField(this.ResultHandle, "IssueKeyString", this.m_issueKeyString);
				MethodFormCppDll.setCharField(this.ResultHandle, "DataVersion", this.m_dataVersion);
				MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", this.m_reserveString);
				// Sending comes last so that every field above is already set on ResultHandle.
				base.SendMsg();
			}
			catch (Exception error)
			{
				// An exception from any setCharField call skips the remaining fields and the send
				// itself.
				SSBaseMessage.log.Error(error);
			}
		}

		public override void GetMsg()
		{
			try
			{
				// GetMsg_T runs before any field read; if a read throws, the fields after it keep
				// their earlier values.
				this.GetMsg_T();
				this.m_responseType = this.GetCharField("ResponseType");
				this.m_rejectReason = this.GetCharField("RejectReason");
				this.m_detail = this.GetCharField("Detail");
				this.m_reserveString = this.GetCharField("ReserveString");
			}
			catch (Exception error)
			{
				SSBaseMessage.log.Error(error);
			}
		}
	}
}
