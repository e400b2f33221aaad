using System;

namespace Pridedor.Liger.Utils
{

    /// <summary>
    /// 取消通知電文
    /// </summary>
    [Serializable]	
    public class OrderCancelTelegram
    {
        /// <summary>
        /// Member ID
        /// </summary>
        private string orderID;
        
        /// <summary>
        /// 連番
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// 訂正日
        /// </summary>
        private string date;

        /// <summary>
        /// 訂正時
        /// </summary>
        private string time;

        /// <summary>
        /// 取消指示フラグ
        /// </summary>
        private string instructionFlag;

        /// <summary>
        /// 訂正取消区分
        /// </summary>
        private string deleteType;

        /// <summary>
        /// 未使用領域
        /// </summary>
        private string reserve1;

        /// <summary>
        /// 未使用領域
        /// </summary>
        private string reserve2;

		/// <summary>
		/// Member ID
		/// </summary>
		public string OrderID {
            // Fields hold text as given, with no length, format or null checks. The class is
            // Serializable, so binary serialization records the private field names, and renaming
            // one breaks reading data written earlier.
            get { return orderID; }
			set { orderID = value; }
		}

		/// <summary>
		/// 連番
		/// </summary>
		public string SerialNumber {
            get { return serialNumber; }
			set { serialNumber = value; }
		}

		/// <summary>
		/// 訂正日
		/// </summary>
		public string Date {
            get { return date; }
			set { date = value; }
		}

		/// <summary>
		/// 訂正時
		/// </summary>
		public string Time {
            get { return time; }
			set { time = value; }
		}

		/// <summary>
		/// 取消指示フラグ
		/// </summary>
		public string InstructionFlag {
            get { return instructionFlag; }
			set { instructionFlag = value; }
		}

		/// <summary>
		/// 訂正取消区分
		/// </summary>
		public string DeleteType {
            get { return deleteType; }
			set { deleteType = value; }
		}

		/// <summary>
		/// 未使用領域
		/// </summary>
		public string Reserve1 {
            get { return reserve1; }
			set { reserve1 = value; }
		}

		/// <summary>
		/// 未使用領域
		/// </summary>
		public string Reserve2 {
            get { return reserve2; }
			set { reserve2 = value; }
		}

    }
}
