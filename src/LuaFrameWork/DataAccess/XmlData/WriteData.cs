/*
 * Saves DataSets and DataTables as XML files in a Data folder under the application's startup
 * directory, one fixed file name per kind of data. Every write embeds the schema, so reading the
 * file back restores column types along with the rows. On failure each method logs through
 * SMExceptionLog and rethrows, so callers still see the exception.
 */
namespace DataAccess.XmlData
{
    using LuaFrameWork.SMGui.Common;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class WriteData
    {
        /// <summary>
        /// Computed once when the class is first used, and ends in a separator so file names can be
        /// appended directly.
        /// </summary>
        private static string m_ApplicationPath = Application.StartupPath + "\\Data\\";

        public static void WriteAllManages(DataSet ds)
        {
            try
            {
                // WriteSchema puts the table definitions in the same file as the data.
                ds.WriteXml(m_ApplicationPath + "\\AllSelectedManages.xml", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                // throw; keeps the original stack trace, so the caller gets the same exception
                // after it is logged.
                throw;
            }
        }

        public static void WriteCustomDS(DataSet ds)
        {
            try
            {
                // Writing to a file path replaces any existing file; a missing Data folder makes
                // the write throw, and the exception is logged and rethrown.
                ds.WriteXml(m_ApplicationPath + "CustomTemplate.XML", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                throw;
            }
        }

        public static void WriteCustomerModelDT(DataTable dt)
        {
            try
            {
                // Writes a single table with its schema; the DataSet methods above write every
                // table in the set.
                dt.WriteXml(m_ApplicationPath + "CustomerModel.XML", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                throw;
            }
        }

        public static void WriteDTSDS(DataSet ds)
        {
            try
            {
                // Uses the same fixed folder as the other writers, so all files land side by side.
                ds.WriteXml(m_ApplicationPath + "DTS.xml", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                throw;
            }
        }

        public static void WriteFunctionDT(DataTable dt)
        {
            try
            {
                dt.WriteXml(m_ApplicationPath + "Function.XML", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                throw;
            }
        }

        public static void WriteStrategyDT(DataTable dt)
        {
            try
            {
                // Same log-and-rethrow handling as the other writers, under the same "WriteData"
                // source label.
                dt.WriteXml(m_ApplicationPath + "Strategies.XML", XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog("WriteData", ex);
                throw;
            }
        }
    }
}
