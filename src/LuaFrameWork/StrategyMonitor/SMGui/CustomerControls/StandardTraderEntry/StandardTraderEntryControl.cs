/*
 * Turns one server message into one of four record types: a price record, an account record, an
 * underlying issue record or a future master record. Each method first checks the event's declared
 * field name list, and only a non-null, non-empty list leads to a record being created. The method
 * then walks the message's own field dictionary and assigns each recognised key to the matching
 * property. The class keeps no fields, so the methods do not depend on each other and can be
 * called in any order.
 */
using System.Collections.Generic;
using StrategyMonitor.Server;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    /// <summary>
    /// Builds record objects from server messages, copying only the known, non-empty fields as
    /// strings.
    /// </summary>
    class StandardTraderEntryControl
    {
        #region create info bean

        #region create PriceInfoBean
        /// <summary>
        /// create PriceInfoBean
        /// </summary>
        public PriceInfoBean createPriceInfoBean(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // The result stays null when the event declares no fields, so callers must handle
            // null.
            PriceInfoBean returnValue = null;

            // 先判断需要的field是否在响应事件中
            List<string> eventFieldNames = ssEventFieldInfo.FieldNameList;
            // The declared field list only gates whether a record is built. The fields actually
            // copied come from the message itself.
            if (eventFieldNames != null && eventFieldNames.Count > 0)
            {
                // A new record is created on each call. Any property whose key is missing from the
                // message keeps whatever value the record type starts with.
                returnValue = new PriceInfoBean();
                // The loop walks this dictionary, not the declared list. A field that is declared
                // but absent from the message is simply not set. A field that is present but
                // undeclared is still copied if its name appears in the switch.
                Dictionary<string, SSMessageContainer.FieldInfo> xFieldInfoDic = ssMsgContainer.FieldInfoDic;

                // Dictionary keys are unique, so each property is assigned at most once per call.
                // The order of the keys does not affect the result.
                foreach (string eventFieldName in xFieldInfoDic.Keys)
                {
                    // The value is looked up a second time by key. It is turned into text with its
                    // own ToString, so a numeric value is formatted the way its type formats
                    // itself, which for floating-point numbers follows the current culture.
                    SSMessageContainer.FieldInfo xFieldInfo = xFieldInfoDic[eventFieldName];
                    // Null or empty values are skipped, so the record keeps its default for that
                    // field instead of an empty string.
                    if (xFieldInfo.FieldValue == null || xFieldInfo.FieldValue.ToString().Length == 0)
                    {
                        // Skipping here means an empty value in the message never overwrites
                        // anything. A message that carries only empty values still produces a
                        // record, but no property on it is set.
                        continue;
                    }

                    // Names are matched exactly and case-sensitively. "totalAskQty" and
                    // "totalBidQty" start lower case, unlike the others, and unlisted names are
                    // ignored.
                    switch (eventFieldName)
                    {
                        // Example: a message with IssueCode "X1", AskPrice_1 "" and Foo "1" yields
                        // a record with IssueCode "X1". AskPrice_1 is skipped as empty, and Foo
                        // falls through to default.
                        case "IssueCode":
                            returnValue.IssueCode = xFieldInfo.FieldValue.ToString();
                            break;
                        case "IssueName":
                            returnValue.IssueName = xFieldInfo.FieldValue.ToString();
                            break;
                        // Ask and bid depth run from level 1 to level 5. Each level's price and
                        // quantity are separate keys, so a level can end up with a price but no
                        // quantity, or the reverse.
                        case "AskPrice_1":
                            returnValue.AskPrice_1 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskQty_1":
                            returnValue.AskQty_1 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskPrice_2":
                            returnValue.AskPrice_2 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskQty_2":
                            returnValue.AskQty_2 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskPrice_3":
                            returnValue.AskPrice_3 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskQty_3":
                            returnValue.AskQty_3 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskPrice_4":
                            returnValue.AskPrice_4 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskQty_4":
                            returnValue.AskQty_4 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskPrice_5":
                            returnValue.AskPrice_5 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AskQty_5":
                            returnValue.AskQty_5 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidPrice_1":
                            returnValue.BidPrice_1 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidQty_1":
                            returnValue.BidQty_1 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidPrice_2":
                            returnValue.BidPrice_2 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidQty_2":
                            returnValue.BidQty_2 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidPrice_3":
                            returnValue.BidPrice_3 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidQty_3":
                            returnValue.BidQty_3 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidPrice_4":
                            returnValue.BidPrice_4 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidQty_4":
                            returnValue.BidQty_4 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidPrice_5":
                            returnValue.BidPrice_5 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "BidQty_5":
                            returnValue.BidQty_5 = xFieldInfo.FieldValue.ToString();
                            break;
                        case "LastPrice":
                            returnValue.LastPrice = xFieldInfo.FieldValue.ToString();
                            break;
                        case "Volume":
                            returnValue.Volume = xFieldInfo.FieldValue.ToString();
                            break;
                        // A key spelled "TotalAskQty" or "TotalBidQty" does not match these cases.
                        // It reaches default, and the Total properties stay unset.
                        case "totalAskQty":
                            returnValue.TotalAskQty = xFieldInfo.FieldValue.ToString();
                            break;
                        case "totalBidQty":
                            returnValue.TotalBidQty = xFieldInfo.FieldValue.ToString();
                            break;
                        case "AdjustedLNC":
                            returnValue.AdjustedLNC = xFieldInfo.FieldValue.ToString();
                            break;
                        case "UpperLimitPrice":
                            returnValue.UpperLimitPrice = xFieldInfo.FieldValue.ToString();
                            break;
                        case "LowerLimitPrice":
                            returnValue.LowerLimitPrice = xFieldInfo.FieldValue.ToString();
                            break;
                        default:
                            break;
                    }

                }
            }

            // The caller gets null when the declared list is null or empty, and a record
            // otherwise, even if none of its properties were filled.
            return returnValue;
        }
        #endregion

        #region create AccountInfoBean
        /// <summary>
        /// create AccountInfoBean
        /// </summary>
        public AccountInfoBean createAccountInfoBean(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // Returns null when the event declares no fields, and the fields copied come from the
            // message.
            AccountInfoBean returnValue = null;

            // 先判断需要的field是否在响应事件中
            List<string> eventFieldNames = ssEventFieldInfo.FieldNameList;
            // This is the same gate as in the price method. The declared names are only counted
            // and are never compared with the message keys.
            if (eventFieldNames != null && eventFieldNames.Count > 0)
            {
                returnValue = new AccountInfoBean();
                Dictionary<string, SSMessageContainer.FieldInfo> xFieldInfoDic = ssMsgContainer.FieldInfoDic;

                // Each key is visited once. Its value is fetched by key and then screened for null
                // or empty text before the switch.
                foreach (string eventFieldName in xFieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo xFieldInfo = xFieldInfoDic[eventFieldName];
                    // Empty values leave the property at its default rather than blanking it.
                    if (xFieldInfo.FieldValue == null || xFieldInfo.FieldValue.ToString().Length == 0)
                    {
                        continue;
                    }

                    // Only the four account keys below are mapped. Keys meant for other records,
                    // such as price keys, reach default and are dropped.
                    switch (eventFieldName)
                    {
                        case "AvlibBuyCloseQty":
                            returnValue.AvlibBuyCloseQty = xFieldInfo.FieldValue.ToString();
                            break;

                        case "AvlibSellCloseQty":
                            returnValue.AvlibSellCloseQty = xFieldInfo.FieldValue.ToString();
                            break;

                        case "AvlibOpenatQty":
                            returnValue.AvlibOpenatQty = xFieldInfo.FieldValue.ToString();
                            break;

                        case "AvlibFund":
                            returnValue.AvlibFund = xFieldInfo.FieldValue.ToString();
                            break;

                        default:
                            break;
                    }
                }
            }

            // The result is null or an account record. Its properties are set only for the account
            // keys that had non-empty values.
            return returnValue;
        }
        #endregion

        #region create UnderlyingIssueInfo
        /// <summary>
        /// create UnderlyingIssueInfo
        /// </summary>
        public UnderlyingIssueInfo createUnderlyingIssue(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // Null when the event declares no fields. Unknown message fields are ignored.
            UnderlyingIssueInfo returnValue = null;

            // 先判断需要的field是否在响应事件中
            List<string> eventFieldNames = ssEventFieldInfo.FieldNameList;
            // A null or empty declared list returns null without the message dictionary being
            // read.
            if (eventFieldNames != null && eventFieldNames.Count > 0)
            {
                returnValue = new UnderlyingIssueInfo();
                Dictionary<string, SSMessageContainer.FieldInfo> xFieldInfoDic = ssMsgContainer.FieldInfoDic;

                // Keys are visited in the dictionary's own order. Since each one maps to a
                // different property, that order does not change the result.
                foreach (string eventFieldName in xFieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo xFieldInfo = xFieldInfoDic[eventFieldName];
                    // Null or empty values are skipped, so the matching property keeps its
                    // starting value.
                    if (xFieldInfo.FieldValue == null || xFieldInfo.FieldValue.ToString().Length == 0)
                    {
                        continue;
                    }

                    // Three keys are mapped here. "UnderlyingIssueCode" is also mapped in the
                    // future master method, so one message can fill that code in both record
                    // types.
                    switch (eventFieldName)
                    {
                        case "UnderlyingIssueCode":
                            returnValue.UnderlyingIssueCode = xFieldInfo.FieldValue.ToString();
                            break;

                        case "UnderlyingIssueName":
                            returnValue.UnderlyingIssueName = xFieldInfo.FieldValue.ToString();
                            break;

                        case "MarketCode":
                            returnValue.MarketCode = xFieldInfo.FieldValue.ToString();
                            break;

                        default:
                            break;
                    }
                }
            }

            // The result is null or an underlying issue record. A record can be returned with none
            // of its three properties set.
            return returnValue;
        }
        #endregion

        #region create IssueMasterFuture
        /// <summary>
		/// create IssueMasterFuture
		/// </summary>
		public IssueMasterFutureInfo createIssueMasterFuture(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
		{
			// Null when the event declares no fields. Only the four listed fields are copied.
			IssueMasterFutureInfo returnValue = null;

            // 先判断需要的field是否在响应事件中
            List<string> eventFieldNames = ssEventFieldInfo.FieldNameList;
            // This is the same gate as the other methods. If it fails, returnValue stays null and
            // the ShowName step below is skipped.
            if (eventFieldNames != null && eventFieldNames.Count > 0)
            {
                returnValue = new IssueMasterFutureInfo();
                Dictionary<string, SSMessageContainer.FieldInfo> xFieldInfoDic = ssMsgContainer.FieldInfoDic;

                // Every message key is examined. Only the four future master keys lead to an
                // assignment.
                foreach (string eventFieldName in xFieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo xFieldInfo = xFieldInfoDic[eventFieldName];
                    // An empty short name or code is skipped here, so it will appear as the
                    // property's starting value when ShowName is built.
                    if (xFieldInfo.FieldValue == null || xFieldInfo.FieldValue.ToString().Length == 0)
                    {
                        continue;
                    }

                    // "IssueCode" is the same key the price method reads. A message carrying it
                    // fills the code in either record type.
                    switch (eventFieldName)
                    {
                        case "IssueCode":
                            returnValue.IssueCode = xFieldInfo.FieldValue.ToString();
                            break;
                        case "IssueShortName":
                            returnValue.IssueShortName = xFieldInfo.FieldValue.ToString();
                            break;
                        case "IssueShortLocalName":
                            returnValue.IssueShortLocalName = xFieldInfo.FieldValue.ToString();
                            break;
                        case "UnderlyingIssueCode":
                            returnValue.UnderlyingIssueCode = xFieldInfo.FieldValue.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }
            // ShowName is built after all fields are read, so it uses whatever short name and code
            // were present. A missing one leaves its part empty, or as the property's default,
            // e.g. "ABC (X1)".
            if (returnValue != null)
            {
                // String concatenation treats a null operand as empty. For example, a null
                // IssueShortName with IssueCode "X1" gives " (X1)", with a leading space.
                returnValue.ShowName = returnValue.IssueShortName + " (" + returnValue.IssueCode + ")";
            }
			// Callers get null only when the declared field list was null or empty. Otherwise
			// ShowName has been set, even if both of its parts were missing.
			return returnValue;
		}
        #endregion

        #endregion
    }
}
