/*
 * Holds one output field's name, value and type code. ClientSession.replyOutEvent writes each one
 * as a name|value|type line, so FieldValue's ToString text goes on the wire; unset fields give an
 * empty name and type -1.
 */
namespace SMTcpServer.Server
{
    /// <summary>
    /// 输出表中某个字段的信息。
    /// </summary>
    public class FieldInformation
    {
        private string fieldName = string.Empty;
        private int fieldType = -1;
        /// <summary>
        /// A null value appends nothing, so the line becomes name||type.
        /// </summary>
        private object fieldValue;

        #region 属性方法

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        /// <summary>
        /// 字段值
        /// </summary>
        public object FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        /// <summary>
        /// 字段类型
        /// </summary>
        public int FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }

        #endregion
    }
}
