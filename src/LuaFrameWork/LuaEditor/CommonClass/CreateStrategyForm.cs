/*
 * Builds or reuses a StrategyForm for an open, new or update action and fills it with a strategy's
 * ID, name, version and text. GetStrateyForm picks the path from the action. The open and update
 * paths first search the shared CommonSettings.StrategyFormCollection for a form with the same ID
 * and version number and reuse it; otherwise they create one and add it to the collection. The new
 * path always creates and registers a fresh form, and any other action yields null.
 */
using LuaEditor.MDIForms;
using LuaEditor.StrategyEnums;

namespace LuaEditor.CommonClass
{
    public class CreateStrategyForm
    {
        /// <summary>
        /// Returns null for any action other than Open, New or Update; versionTree and content are
        /// ignored for New.
        /// </summary>
        public static StrategyForm GetStrateyForm(string strategyID,string strategyName,string versionNumber,string versionTree,string content,LuaActionType action)
        {
            StrategyForm editorForm = null;
            switch (action)
            {
                case LuaActionType.Open:
                    editorForm = OpenStrategyForm(strategyID, strategyName, versionNumber, versionTree, content);
                    break;
                case LuaActionType.New:
                    editorForm = NewStrategyForm(strategyID, strategyName, versionNumber);
                    break;
                case LuaActionType.Update:
                    editorForm = UpdateStrategyForm(strategyID, strategyName, versionNumber, versionTree, content);
                    break;
                default:
                    editorForm = null;
                    break;
            }
            return editorForm;
        }
         static StrategyForm UpdateStrategyForm(string strategyID, string strategyName, string versionNumber, string versionTree, string content)
         {
             StrategyForm form = null;

             foreach (StrategyForm editorForm2 in CommonSettings.StrategyFormCollection)
             {
                 // A match needs both ID and version equal, so a second version of the same
                 // strategy gets its own form.
                 if (editorForm2.StrategyID == strategyID && editorForm2.VersionNumber == versionNumber)
                 {
                     form = editorForm2;
                     break;
                 }
             }
             // Only a newly created form is added to the shared collection; a reused one is
             // already in it.
             if (form == null)
             {
                 form = new StrategyForm();
                 form.LuaMainForm = LuaEditorHandler.ExistStrategy;
                 CommonSettings.StrategyFormCollection.Add(form);
             }
             form.VersionTree = versionTree;
             // Setting the editor text replaces whatever a reused form held, so edits in that form
             // are overwritten.
             form.codeEditorControlCode.ScintillaControl.Text = content;
             form.StrategyName = strategyName;
             form.StrategyID = strategyID;
             form.VersionNumber = versionNumber;
             form.ActionType = LuaActionType.Update;
       
             return form;
         }
         static StrategyForm NewStrategyForm(string strategyID, string strategyName, string versionNumber)
         {
             StrategyForm form = new StrategyForm();
            
               form.LuaMainForm = LuaEditorHandler.ExistStrategy;
               // The tree view gets one node named after the strategy; unlike Open and Update, no
               // version tree or content is set.
               form.treeViewStrategy.Nodes.Add(strategyName);
               form.VersionNumber = versionNumber;
               form.StrategyID = strategyID;
               form.StrategyName = strategyName;
               form.ActionType = LuaActionType.New;
               // No lookup happens first, so calling New twice with the same ID and version adds
               // two forms.
               CommonSettings.StrategyFormCollection.Add(form);      
             return form;
         }

         static StrategyForm OpenStrategyForm(string strategyID, string strategyName, string versionNumber, string versionTree, string content)
         {
           
            StrategyForm form = null;
            foreach (StrategyForm editorForm in CommonSettings.StrategyFormCollection)
            {
                if (editorForm.StrategyID == strategyID && editorForm.VersionNumber == versionNumber)
                {
                    form = editorForm;
                    break;
                }
            }
            if (form == null)
            { 
                form = new StrategyForm();
            form.LuaMainForm = LuaEditorHandler.ExistStrategy;
            CommonSettings.StrategyFormCollection.Add(form);
            }
            form.VersionTree = versionTree;
            form.codeEditorControlCode.ScintillaControl.Text = content;
            form.StrategyName = strategyName;
            form.StrategyID = strategyID;
            form.VersionNumber = versionNumber;
            form.ActionType = LuaActionType.Open;
            return form;
         }
    }
}
