using System.Drawing;
using System.Globalization;
using System.Resources;

namespace StrategyStudio.Properties
{
    /// <summary>
    /// The Studio's images and messages, from StrategyStudio.Properties.Resources.resources. An image
    /// that the resources do not hold is a blank placeholder of the usual 16x16 size.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("StrategyStudio.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Image(string name)
        {
            return ResourceManager.GetObject(name, Culture) as Bitmap ?? new Bitmap(16, 16);
        }

        private static Icon GetIcon(string name)
        {
            return ResourceManager.GetObject(name, Culture) as Icon ?? System.Drawing.Icon.FromHandle(new Bitmap(16, 16).GetHicon());
        }

        internal static string itemValueDupicated { get { return ResourceManager.GetString("itemValueDupicated", Culture); } }
        internal static string itemValueDupicatedWithID { get { return ResourceManager.GetString("itemValueDupicatedWithID", Culture); } }
        internal static string itemValueEmpty { get { return ResourceManager.GetString("itemValueEmpty", Culture); } }
        internal static string itemValueInValidChar { get { return ResourceManager.GetString("itemValueInValidChar", Culture); } }
        internal static string itemValueNotBeZero { get { return ResourceManager.GetString("itemValueNotBeZero", Culture); } }

        internal static Bitmap AddBottom { get { return Image("AddBottom"); } }
        internal static Bitmap AddLeft { get { return Image("AddLeft"); } }
        internal static Bitmap AddRight { get { return Image("AddRight"); } }
        internal static Bitmap AddSolution { get { return Image("AddSolution"); } }
        internal static Bitmap AddSolution_Enter { get { return Image("AddSolution_Enter"); } }
        internal static Bitmap AddTop { get { return Image("AddTop"); } }
        internal static Icon BRIVIFEN_Icon_New { get { return GetIcon("BRIVIFEN_Icon_New"); } }
        internal static Bitmap BlackButtonCloseAH { get { return Image("BlackButtonCloseAH"); } }
        internal static Bitmap ButtonDisable { get { return Image("ButtonDisable"); } }
        internal static Bitmap ButtonNormal { get { return Image("ButtonNormal"); } }
        internal static Bitmap ButtonSelected { get { return Image("ButtonSelected"); } }
        internal static Bitmap CLOSE_BUTTON { get { return Image("CLOSE_BUTTON"); } }
        internal static Bitmap Collapse { get { return Image("Collapse"); } }
        internal static Bitmap Comment { get { return Image("Comment"); } }
        internal static Bitmap DTSClient_Client_Login_BRIVIFEN { get { return Image("DTSClient_Client_Login_BRIVIFEN"); } }
        internal static Bitmap DTSClient_Client_Login_DZH { get { return Image("DTSClient_Client_Login_DZH"); } }
        internal static Icon DZH_Icon_New { get { return GetIcon("DZH_Icon_New"); } }
        internal static Bitmap DebugRunStrategy { get { return Image("DebugRunStrategy"); } }
        internal static Bitmap DeleteHS { get { return Image("DeleteHS"); } }
        internal static Bitmap DeleteStrategy { get { return Image("DeleteStrategy"); } }
        internal static Bitmap EditStrategy { get { return Image("EditStrategy"); } }
        internal static Bitmap EnvironmentBackGround { get { return Image("EnvironmentBackGround"); } }
        internal static Bitmap Expend { get { return Image("Expend"); } }
        internal static Bitmap F_Close_Normal { get { return Image("F_Close_Normal"); } }
        internal static Bitmap F_Max_Normal { get { return Image("F_Max_Normal"); } }
        internal static Bitmap F_Min_Normal { get { return Image("F_Min_Normal"); } }
        internal static Bitmap GoBack { get { return Image("GoBack"); } }
        internal static Bitmap GoNext { get { return Image("GoNext"); } }
        internal static Bitmap GoToNextMessage { get { return Image("GoToNextMessage"); } }
        internal static Bitmap GoToPreviousMessage { get { return Image("GoToPreviousMessage"); } }
        internal static Bitmap Goto { get { return Image("Goto"); } }
        internal static Bitmap GroupBackGround { get { return Image("GroupBackGround"); } }
        internal static Bitmap GroupLogo { get { return Image("GroupLogo"); } }
        internal static Bitmap LeftArrowDisable { get { return Image("LeftArrowDisable"); } }
        internal static Bitmap LeftArrowNormal { get { return Image("LeftArrowNormal"); } }
        internal static Bitmap LineColorHS { get { return Image("LineColorHS"); } }
        internal static Bitmap LocNext { get { return Image("LocNext"); } }
        internal static Bitmap LocPrev { get { return Image("LocPrev"); } }
        internal static Bitmap Logo { get { return Image("Logo"); } }
        internal static Bitmap N_NavigateBack { get { return Image("N_NavigateBack"); } }
        internal static Bitmap NewStrategy { get { return Image("NewStrategy"); } }
        internal static Bitmap PopupOrderEntryMarket { get { return Image("PopupOrderEntryMarket"); } }
        internal static Bitmap RefreshDisable { get { return Image("RefreshDisable"); } }
        internal static Bitmap RefreshNormal { get { return Image("RefreshNormal"); } }
        internal static Bitmap RightArrowDisable { get { return Image("RightArrowDisable"); } }
        internal static Bitmap RightArrowNormal { get { return Image("RightArrowNormal"); } }
        internal static Bitmap RunStrategy { get { return Image("RunStrategy"); } }
        internal static Bitmap SelectedEnvironment { get { return Image("SelectedEnvironment"); } }
        internal static Bitmap SelectedItem { get { return Image("SelectedItem"); } }
        internal static Bitmap SimulateUserLoggedIn { get { return Image("SimulateUserLoggedIn"); } }
        internal static Bitmap SolutionSpliter { get { return Image("SolutionSpliter"); } }
        internal static Bitmap SubmitStrategy { get { return Image("SubmitStrategy"); } }
        internal static Bitmap TestStrategy { get { return Image("TestStrategy"); } }
        internal static Bitmap Title { get { return Image("Title"); } }
        internal static Bitmap Tools { get { return Image("Tools"); } }
        internal static Bitmap TransactionUserLoggedIn { get { return Image("TransactionUserLoggedIn"); } }
        internal static Bitmap UnLoggedInUser { get { return Image("UnLoggedInUser"); } }
        internal static Bitmap Uncomment { get { return Image("Uncomment"); } }
        internal static Bitmap UpdateStrategy { get { return Image("UpdateStrategy"); } }
        internal static Bitmap WorkSpace { get { return Image("WorkSpace"); } }
        internal static Bitmap ZoomIn { get { return Image("ZoomIn"); } }
        internal static Bitmap ZoomOut { get { return Image("ZoomOut"); } }
        internal static Bitmap back { get { return Image("back"); } }
        internal static Bitmap callstack { get { return Image("callstack"); } }
        internal static Bitmap code { get { return Image("code"); } }
        internal static Bitmap code_NextMarket { get { return Image("code_NextMarket"); } }
        internal static Bitmap code_SelectAll1 { get { return Image("code_SelectAll1"); } }
        internal static Bitmap code_SelectAll2 { get { return Image("code_SelectAll2"); } }
        internal static Bitmap code_UnSelectAll { get { return Image("code_UnSelectAll"); } }
        internal static Bitmap code_addMarket { get { return Image("code_addMarket"); } }
        internal static Bitmap code_check { get { return Image("code_check"); } }
        internal static Bitmap code_copy1 { get { return Image("code_copy1"); } }
        internal static Bitmap code_cut { get { return Image("code_cut"); } }
        internal static Bitmap code_find { get { return Image("code_find"); } }
        internal static Bitmap code_find2 { get { return Image("code_find2"); } }
        internal static Bitmap code_findNext1 { get { return Image("code_findNext1"); } }
        internal static Bitmap code_parse1 { get { return Image("code_parse1"); } }
        internal static Bitmap code_preMarket { get { return Image("code_preMarket"); } }
        internal static Bitmap code_redu { get { return Image("code_redu"); } }
        internal static Bitmap code_replace { get { return Image("code_replace"); } }
        internal static Bitmap code_save { get { return Image("code_save"); } }
        internal static Bitmap code_saveall { get { return Image("code_saveall"); } }
        internal static Bitmap code_toLeft { get { return Image("code_toLeft"); } }
        internal static Bitmap code_toLine1 { get { return Image("code_toLine1"); } }
        internal static Bitmap code_toRight { get { return Image("code_toRight"); } }
        internal static Bitmap code_undo { get { return Image("code_undo"); } }
        internal static Bitmap codepart { get { return Image("codepart"); } }
        internal static Bitmap deleteEmptyLine { get { return Image("deleteEmptyLine"); } }
        internal static Bitmap deleteLine { get { return Image("deleteLine"); } }
        internal static Bitmap editbgxmllua { get { return Image("editbgxmllua"); } }
        internal static Bitmap editxmllua { get { return Image("editxmllua"); } }
        internal static Bitmap function { get { return Image("function"); } }
        internal static Bitmap fxrun { get { return Image("fxrun"); } }
        internal static Bitmap gotodefine { get { return Image("gotodefine"); } }
        internal static Bitmap home { get { return Image("home"); } }
        internal static Bitmap homemenuback { get { return Image("homemenuback"); } }
        internal static Bitmap hometoolsback { get { return Image("hometoolsback"); } }
        internal static Bitmap localfunction { get { return Image("localfunction"); } }
        internal static Bitmap luaanalysis { get { return Image("luaanalysis"); } }
        internal static Bitmap print { get { return Image("print"); } }
        internal static Bitmap printView { get { return Image("printView"); } }
        internal static Bitmap process { get { return Image("process"); } }
        internal static Bitmap property { get { return Image("property"); } }
        internal static Bitmap refresh { get { return Image("refresh"); } }
        internal static Bitmap reusexml { get { return Image("reusexml"); } }
        internal static Bitmap run { get { return Image("run"); } }
        internal static Bitmap setup { get { return Image("setup"); } }
        internal static Bitmap stepinto { get { return Image("stepinto"); } }
        internal static Bitmap stepout { get { return Image("stepout"); } }
        internal static Bitmap stepover { get { return Image("stepover"); } }
        internal static Bitmap stop { get { return Image("stop"); } }
        internal static Bitmap subvar { get { return Image("subvar"); } }
        internal static Bitmap synStrategy { get { return Image("synStrategy"); } }
        internal static Bitmap userfunction { get { return Image("userfunction"); } }
        internal static Bitmap var { get { return Image("var"); } }
        internal static Bitmap vars { get { return Image("vars"); } }
        internal static Bitmap xmlErr { get { return Image("xmlErr"); } }
        internal static Bitmap zoom { get { return Image("zoom"); } }
    }
}
