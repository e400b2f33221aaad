/*
 * Holds two settable options, an encrypt method string and a password-check flag; Empty builds a
 * new instance on every read.
 */
namespace StrategyStudio.Model
{
    public class GlobalVariableTable
    {
        public static GlobalVariableTable Empty
        {
            get
            {
                GlobalVariableTable var = new GlobalVariableTable();
                return var;
            }
        }

        public string EncryptMethod { get; set; }
        public bool IsCheckPSVPassword { get; set; }
       
    }
}
