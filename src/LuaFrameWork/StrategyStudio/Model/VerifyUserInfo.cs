/*
 * Presets ClientMode to 7 in the constructor and reports the fixed Type name "VerifyUserInfo".
 */
namespace StrategyStudio.Model
{
    public class VerifyUserInfo : VELRITOROpenBase
    {
        public VerifyUserInfo():base()
        {
            ClientMode = 7;
        }
        public int ClientMode { get; set; }

        public override string Type { get { return "VerifyUserInfo"; } }
    }
}
