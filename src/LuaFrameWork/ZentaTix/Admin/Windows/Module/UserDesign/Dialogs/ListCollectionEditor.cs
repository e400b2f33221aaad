/*
 * Provides a property-grid editor that opens ListCollectionEditorDialog for a property holding a
 * list or a dictionary. For a list, an OK result is reported through OnCollectionChanged with the
 * dialog's CompositeCommand. For certain named properties of a custom control, the command is also
 * tagged with the owner and property name and the control is invalidated so it redraws. When the
 * owner is an IXmlObject, the dialog also receives the owner's XML node and tree node.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// 用于面板属性列表添加功能使用的editor
    /// </summary>
    public class ListCollectionEditor : BaseCollectionEditor
    {
        #region Editor Methods

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no dialog can be shown, and the method
            // returns null.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                ListCollectionEditorDialog dlg = new ListCollectionEditorDialog();
                // Only IXmlObject owners pass their XML node and tree node to the dialog; the else
                // branch below leaves both unset.
                if (context.Instance is global::UserDesign.SMGui.Common.IXmlObject)
                {
                    dlg.ParentNode = (context.Instance as global::UserDesign.SMGui.Common.IXmlObject).ObjectXmlNode;
                    dlg.ParentTreeNode = (context.Instance as global::UserDesign.SMGui.Common.IXmlObject).ObjectTreeNode;

                    if (value is System.Collections.IList)
                    {
                        dlg.IList = value as System.Collections.IList;
                        // Only an OK result leads to the redraw and the change notification;
                        // cancelling skips both.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            //如果是定制面板宣布需要重绘
                            if (context.Instance is global::UserDesign.SMGui.Common.ICustomControl)
                            {
                                // In this branch FieldList also qualifies; the branch for other
                                // owners checks only HeadNameList, TabPages and LayGroup.
                                if (context.PropertyDescriptor.Name == "HeadNameList" ||
                                context.PropertyDescriptor.Name == "TabPages" ||
                                context.PropertyDescriptor.Name == "LayGroup" || context.PropertyDescriptor.Name == "FieldList")
                                {
                                    // The command is tagged before the redraw, so
                                    // OnCollectionChanged below receives it already filled.
                                    dlg.CompositeCommand.Instance = context.Instance;
                                    dlg.CompositeCommand.PropertyName = context.PropertyDescriptor.Name;
                                    (context.Instance as global::UserDesign.SMGui.Common.ICustomControl).Invalidate();
                                }
                            }
                            // Raised for every OK on a list, whether or not the command was tagged
                            // above.
                            OnCollectionChanged(context.Instance, dlg.CompositeCommand);
                        }
                    }
                    else if (value is System.Collections.IDictionary)
                    {
                        // A dictionary is shown without checking the dialog result and without a
                        // change notification.
                        dlg.IDictionary = value as System.Collections.IDictionary;
                        dlg.ShowDialog();
                    }
                }
                else
                {

                    // Same flow as the IXmlObject branch, but without the parent node and tree
                    // node.
                    if (value is System.Collections.IList)
                    {
                        dlg.IList = value as System.Collections.IList;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            //如果是定制面板宣布需要重绘
                            if (context.Instance is global::UserDesign.SMGui.Common.ICustomControl)
                            {
                                if (context.PropertyDescriptor.Name == "HeadNameList" ||
                                context.PropertyDescriptor.Name == "TabPages" ||
                                context.PropertyDescriptor.Name == "LayGroup")
                                {
                                    dlg.CompositeCommand.Instance = context.Instance;
                                    dlg.CompositeCommand.PropertyName = context.PropertyDescriptor.Name;
                                    (context.Instance as global::UserDesign.SMGui.Common.ICustomControl).Invalidate();
                                }
                            }
                            OnCollectionChanged(context.Instance, dlg.CompositeCommand);
                        }
                    }
                    else if (value is System.Collections.IDictionary)
                    {
                        dlg.IDictionary = value as System.Collections.IDictionary;
                        dlg.ShowDialog();
                    }
                }
                // The value handed back comes from the base editor, given the same context,
                // provider and value.
                return base.EditValue(context, provider, value);
            }
            return null;
        }

        #endregion
    }

}
