/*
 * A modal property editor that opens a Lua editing form for a property of an object shown in a
 * property grid. It finds the work space part through the instance's tree node and returns the
 * value unchanged if none is found. For properties named LUASCRIPT or BGLUASCRIPT, the result is
 * the form's script text. For any other property, the current value is treated as a function name
 * and the result is the function picked in the form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using UserDesign.SMGui.Common;
using StrategyStudio.MainForms;
using System.Collections.Generic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// LuaScriptUITypeEditor.
    /// </summary>
    public class LuaScriptUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Modal makes the grid show an ellipsis button, which calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an editor service, the original value goes straight to the base call, which
            // hands it back.
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)
                provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService != null)
            {
                // The editorService can be used to show any type of form.
                // Here a Form called from MainForm

                //
                // get currenttreenode
                //

                WorkSpacePart workSpacePart = null;
                // workSpacePart stays null when the instance is not an IXmlObject; the value is
                // then returned unchanged, as the script below comes from the work space.
                if (context.Instance is IXmlObject)
                {
                    IXmlObject xmlObject = context.Instance as IXmlObject;
                    workSpacePart = XmlHandler.GetInstance4XML().GetWorkSpacePartFromTreeNode(xmlObject.ObjectTreeNode);
                }
                if (workSpacePart == null)
                    return value;
                // A new Lua form is created for each edit.
                LuaMainForm collectionForm = new LuaMainForm(ProgramLanguage.Lua);

                List<string> strArr = new List<string>();
                // Names are stored in upper case and compared with the upper-cased property name,
                // so "LuaScript" matches "LUASCRIPT".
                strArr.Add("BGLUASCRIPT");
                strArr.Add("LUASCRIPT");
                bool isSpecCaseFlag = false;
                collectionForm.CurrentWorkSpacePart = workSpacePart;
                // Saves the main XML editor's current caret position before the modal form takes
                // focus.
                MainForm.Instance.xmlEditorControl.Pos = MainForm.Instance.xmlEditorControl.scintilla.NativeInterface.GetCurrentPos();
                if (strArr.Contains(context.PropertyDescriptor.Name.ToUpper()))
                {
                    // Only LUASCRIPT loads the work space script into the form. BGLUASCRIPT opens
                    // it without InitScript, yet both return the form's script text.
                    if (context.PropertyDescriptor.Name.ToUpper() == "LUASCRIPT")
                    {
                        // A null script is loaded as an empty string.
                        collectionForm.OrignalLuaText = workSpacePart.LuaScript == null ? string.Empty : workSpacePart.LuaScript;
                        collectionForm.InitScript(0, true);
                    }
                    isSpecCaseFlag = true;

                }
                else
                {
                    // The cast needs the value to be a string or null.
                    collectionForm.OriganlFunctionName = (string)value;
                    collectionForm.OrignalLuaText = workSpacePart.LuaScript == null ? string.Empty : workSpacePart.LuaScript;
                    collectionForm.InitScript(0, true);
                }
                // Save requests from the form are handled by the main form's Lua editor handler.
                collectionForm.SaveChangeEvent += new EventHandler(MainForm.Instance.luaEditorMdiForm_SaveChange);

                // Clears the modified state after loading and before the dialog is shown.
                collectionForm.SetModify(false);
                // display the form
                collectionForm.ShowDialog();
                // get the list back
                if (isSpecCaseFlag)
                    value = collectionForm.OrignalLuaText;
                else
                    value = collectionForm.GetSelectedFunction();
            }
            // UITypeEditor.EditValue returns the value it is given, so the chosen text or function
            // becomes the new property value.
            return base.EditValue(context, provider, value);
        }
    }
}
