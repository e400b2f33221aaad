namespace LuaEditor.CommonClass
{
    using LuaEditor.MDIForms;
    using LuaEditor.StrategyEnums;

    /// <summary>
    /// The way into the open editor window for code outside it (the merged-code dialog, the output
    /// window, new strategy windows).
    /// </summary>
    public class LuaEditorHandler
    {
        private static LuaMainForm m_ExistStrategy;

        /// <summary>
        /// The editor window that is open; null when there is none.
        /// </summary>
        public static LuaMainForm ExistStrategy
        {
            get { return m_ExistStrategy; }
            set { m_ExistStrategy = value; }
        }

        /// <summary>
        /// Opens a strategy in the editor. The merged code names a strategy's file
        /// "uuid.lua(version)": strategyUUID is the code the server knows it by and strategyID the
        /// part in brackets, the version to show (the last one when empty).
        /// </summary>
        public static void OpenStrategyForm(string strategyUUID, string strategyID, string strategyName, string publicType, string userID, string category)
        {
            if (IsEditorOpen())
            {
                StrategyForm form = m_ExistStrategy.OpenCode(strategyUUID, "2", strategyName, userID, strategyID, null, LuaActionType.Open);
                if (form != null)
                {
                    form.Category = category;
                }
            }
        }

        /// <summary>
        /// Opens a version of a shared function in the editor.
        /// </summary>
        public static void OpenFunctionForm(string functionName, string functionVersion, string userID, string publicType, string category)
        {
            if (IsEditorOpen())
            {
                StrategyForm form = m_ExistStrategy.OpenCode(functionName, "1", functionName, userID, functionVersion, null, LuaActionType.Open);
                if (form != null)
                {
                    form.Category = category;
                }
            }
        }

        /// <summary>
        /// Moves the active document's caret to a 0-based line and selects that line; a line past
        /// the end is ignored.
        /// </summary>
        public static void SetHighLightLine(int line)
        {
            if (!IsEditorOpen())
            {
                return;
            }
            StrategyForm form = m_ExistStrategy.ActiveMdiChild as StrategyForm;
            if (form == null || line < 0 || line >= form.codeEditorControlCode.ScintillaControl.Lines.Count)
            {
                return;
            }
            form.ErrorLineNumber = line;
            form.codeEditorControlCode.ScintillaControl.Lines[line].Goto();
            form.codeEditorControlCode.ScintillaControl.Lines[line].Select();
        }

        private static bool IsEditorOpen()
        {
            return m_ExistStrategy != null && !m_ExistStrategy.IsDisposed;
        }
    }
}
