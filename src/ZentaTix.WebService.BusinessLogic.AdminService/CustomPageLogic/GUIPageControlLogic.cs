/*
 * Holds the layout, appearance and behaviour settings of one control placed on a custom page,
 * keyed by project, page and control IDs. FillData, which overrides the base loader, copies a
 * single DataRow into the fields behind the get/set properties. Database nulls become zero or
 * empty text, or leave the field's current value in place. When the row links to a field and the
 * supplied DataSet carries a GUIFields table, FillData also builds a nested GUIFieldsLogic from
 * the matching row of that table. RowState is never read or written by FillData and stays
 * Unchanged unless set through its property.
 */
using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    public class GUIPageControlLogic : AdminBaseLogic
    {
        #region fields
        int projectID = 0;
        int pageID = 0;
        int controlID = 0;
        int fieldID = 0;
        /// <summary>
        /// Unlike its neighbours this field has no initializer, but as an int field it still starts
        /// at 0.
        /// </summary>
        int controlType;
        string controlName = string.Empty;
        int tabOrder = 0;
        bool labelIsVisible = false;
        int labelPositionX = 0;
        int labelPositionY = 0;
        int labelWidth = 0;
        int labelHeigh = 0;
        int positionX = 0;
        int positionY = 0;
        int width = 0;
        int height = 0;
        bool isMandatory = false;
        bool isVisible = false;
        bool isReadonly = false;
        bool isMultiLine = false;
        int backColor = 0;
        int foreColor = 0;
        /// <summary>
        /// Raw bytes from the ControlFont column; it stays null until FillData reads a non-null
        /// value.
        /// </summary>
        byte[] controlFont = null;
        string controlText = string.Empty;
        int dataMaskType = 0;
        string dataMaskText = string.Empty;
        /// <summary>
        /// The nested field definition. Only FillData sets it, when FieldID is nonzero and a
        /// matching GUIFields row exists; otherwise it keeps its previous value, which is null on a
        /// new instance.
        /// </summary>
        GUIFieldsLogic fields = null; 
        /// <summary>
        /// The only flag that starts true; FillData overwrites it from the isEnable column whenever
        /// the fill gets that far.
        /// </summary>
        bool isEnable = true;
        DataRowState rowState = DataRowState.Unchanged;
        #endregion
        #region properties
        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }
        public int PageID
        {
            get { return pageID; }
            set { pageID = value; }
        }
        public int ControlID
        {
            get { return controlID; }
            set { controlID = value; }
        }
        public int FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }
        public int ControlType
        {
            get { return controlType; }
            set { controlType = value; }
        }
        public string ControlName
        {
            get { return controlName; }
            set { controlName = value; }
        }
        public int TabOrder
        {
            get { return tabOrder; }
            set { tabOrder = value; }
        }
        public bool LabelIsVisible
        {
            get { return labelIsVisible; }
            set { labelIsVisible = value; }
        }
        public int LabelPositionX
        {
            get { return labelPositionX; }
            set { labelPositionX = value; }
        }
        public int LabelPositionY
        {
            get { return labelPositionY; }
            set { labelPositionY = value; }
        }
        public int LabelWidth
        {
            get { return labelWidth; }
            set { labelWidth = value; }
        }
        public int LabelHeigh
        {
            get { return labelHeigh; }
            set { labelHeigh = value; }
        }
        public int PositionX
        {
            get { return positionX; }
            set { positionX = value; }
        }
        public int PositionY
        {
            get { return positionY; }
            set { positionY = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        public bool IsReadonly
        {
            get { return isReadonly; }
            set { isReadonly = value; }
        }
        public bool IsMultiLine
        {
            get { return isMultiLine; }
            set { isMultiLine = value; }
        }
        public int BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        public int ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        public byte[] ControlFont
        {
            get { return controlFont; }
            set { controlFont = value; }
        }
        public string ControlText
        {
            get { return controlText; }
            set { controlText = value; }
        }
        public int DataMaskType
        {
            get { return dataMaskType; }
            set { dataMaskType = value; }
        }
        public string DataMaskText
        {
            get { return dataMaskText; }
            set { dataMaskText = value; }
        }
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; }
        }
        public GUIFieldsLogic Fields
        {
            get { return fields; }
            set { fields = value; }
        }
        public DataRowState RowState
        {
            get { return rowState; }
            set { rowState = value; }
        }
        #endregion

        /// <summary>
        /// Columns are read in a fixed order inside one try block. A bad value leaves the fields
        /// before it updated and those after it as they were, and the exception is swallowed, so
        /// the caller gets no signal. ds may be null, in which case only the row itself is read.
        /// </summary>
        public override void FillData(DataRow dr, DataSet ds)
        {
            try
            {
                // The three key columns are unboxed directly, so each must be a non-null Int32.
                // DBNull or another numeric type throws InvalidCastException and ends the fill.
                projectID = (int)dr["ProjectID"];
                pageID = (int)dr["PageID"];
                controlID = (int)dr["ControlID"];
                // Nullable integer columns map DBNull to 0; a non-null value must still be a boxed
                // Int32 for the cast to succeed.
                fieldID = (dr["FieldID"] == System.DBNull.Value ? 0 : (int)dr["FieldID"]);
                // ControlType goes through Convert.ToInt32, so a byte or short value is also
                // accepted; for example, a byte 3 becomes 3.
                controlType = Convert.ToInt32(dr["ControlType"]);
                tabOrder = (dr["TabOrder"] == System.DBNull.Value ? 0 : (int)dr["TabOrder"]);
                labelPositionX = (dr["LabelPositionX"] == System.DBNull.Value ? 0 : (int)dr["LabelPositionX"]);
                labelPositionY = (dr["LabelPositionY"] == System.DBNull.Value ? 0 : (int)dr["LabelPositionY"]);
                labelWidth = (dr["LabelWidth"] == System.DBNull.Value ? 0 : (int)dr["LabelWidth"]);
                labelHeigh = (dr["LabelHeight"] == System.DBNull.Value ? 0 : (int)dr["LabelHeight"]);
                positionX = (dr["PositionX"] == System.DBNull.Value ? 0 : (int)dr["PositionX"]);
                positionY = (dr["PositionY"] == System.DBNull.Value ? 0 : (int)dr["PositionY"]);
                width = (dr["Width"] == System.DBNull.Value ? 0 : (int)dr["Width"]);
                height = (dr["Height"] == System.DBNull.Value ? 0 : (int)dr["Height"]);
                backColor = (dr["BackColor"] == System.DBNull.Value ? 0 : (int)dr["BackColor"]);
                foreColor = (dr["ForeColor"] == System.DBNull.Value ? 0 : (int)dr["ForeColor"]);
                dataMaskType = (dr["DataMaskType"] == System.DBNull.Value ? 0 : (int)dr["DataMaskType"]);

                // Flags are assigned only when the column is non-null, so a null keeps whatever
                // the instance already held. That is false on a new object, but the previous row's
                // value when the same object is refilled.
                if (dr["LabelIsVisible"] != System.DBNull.Value)
                    labelIsVisible = Convert.ToBoolean(dr["LabelIsVisible"]);

                if (dr["IsMandatory"] != System.DBNull.Value)
                    isMandatory = Convert.ToBoolean(dr["IsMandatory"]);

                if (dr["IsVisible"] != System.DBNull.Value)
                    isVisible = Convert.ToBoolean(dr["IsVisible"]);

                if (dr["IsReadonly"] != System.DBNull.Value)
                    isReadonly = Convert.ToBoolean(dr["IsReadonly"]);

                if (dr["IsMultiLine"] != System.DBNull.Value)
                    isMultiLine = Convert.ToBoolean(dr["IsMultiLine"]);

                // Text columns map DBNull to an empty string and otherwise use ToString, so
                // non-string values are also accepted.
                controlName = (dr["ControlName"] == System.DBNull.Value ? "" : dr["ControlName"].ToString());
                // A non-null font must be a byte array; as with the flags, a null leaves the
                // earlier value in place.
                if (dr["ControlFont"] != System.DBNull.Value)
                    controlFont = (byte[])dr["ControlFont"];
                controlText = (dr["ControlText"] == System.DBNull.Value ? "" : dr["ControlText"].ToString());
                dataMaskText = (dr["DataMaskText"] == System.DBNull.Value ? "" : dr["DataMaskText"].ToString());

                // Convert.ToInt32 followed by a comparison with zero turns any nonzero number into
                // true; for example, 2 gives true and 0 gives false.
                isEnable = ((Convert.ToInt32(dr["isEnable"]) == 0 ? 0 : 1) != 0);

                // The nested lookup runs only for a bound control (FieldID nonzero), and only when
                // the caller passed a DataSet that contains a GUIFields table.
                if (fieldID != 0 && ds != null && ds.Tables.Contains("GUIFields"))
                {
                    // Builds a DataTable filter expression from the integer, so fieldID 42 gives
                    // "FieldID = 42"; being an int, the value needs no quoting.
                    DataRow[] drs = ds.Tables["GUIFields"].Select("FieldID = " + fieldID);
                    // With no match, fields keeps its previous value; with several matches, only
                    // the first row returned by Select is used.
                    if (drs.Length > 0)
                    {
                        // A new GUIFieldsLogic is created on each fill rather than refilling the
                        // existing one.
                        fields = new GUIFieldsLogic();
                        fields.FillData(drs[0], ds);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
