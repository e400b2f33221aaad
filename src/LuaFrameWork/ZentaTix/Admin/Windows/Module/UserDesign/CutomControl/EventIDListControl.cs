/*
 * A borderless ListBox meant to sit in a property-grid drop-down. It is built from the current
 * value, a list of candidate strings and the editor service. The control copies the candidates
 * into its items, preselects the first entry whose text equals the current value, and shrinks its
 * height to fit short lists. Any later change of selection closes the drop-down through the editor
 * service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.CutomControl
{
    public class EventIDListControl : ListBox
    {
        /// <summary>
        /// Used only to close the drop-down. The parameterless constructor leaves it null, so
        /// selection changes need the three-argument constructor.
        /// </summary>
        private IWindowsFormsEditorService editorService;

        /// <summary>
        /// Every element must be a string, because initItems copies it into a string array.
        /// </summary>
        private IList dataSource;
        /// <summary>
        /// Compared by its ToString() text, so it must not be null.
        /// </summary>
        private object currentValue;

        private System.ComponentModel.IContainer components;

        public EventIDListControl()
        {
            InitializeComponent();
        }

        /*重载构造函数*/
        public EventIDListControl(object currentValue, IList dataSource, IWindowsFormsEditorService editorService)
        {

            this.currentValue = currentValue;

            this.dataSource = dataSource;

            this.editorService = editorService;

            //设置边框为无边框样式BorderStyle.None

            this.BorderStyle = BorderStyle.None;

            initItems();

            //当DropDownDialog的Item列表过大，大于12行则不改变DropDownDialog的大小，否则则调整为的ItemHeight的整数倍

            if (dataSource.Count < 12)       //调整大小

            {
                // For example, 5 items with an ItemHeight of 13 give a height of 5 * 13 + 2 = 67
                // pixels. Lists of 12 or more items keep the default size.
                this.Size = new System.Drawing.Size(this.Width, (dataSource.Count * this.ItemHeight) + 2);   //调整高度的技巧：ListBox的大小=Item数量*单个Item的高度+2

            }

        }

        private void initItems()
        {
            string[] dataSourceItems = new string[dataSource.Count];

            // This copy fails if any element of the list is not a string.
            dataSource.CopyTo(dataSourceItems, 0);

            Items.AddRange(dataSourceItems);

            int index = -1;

            for (int i = 0; i < dataSourceItems.Length; i++)
            {

                // Stops at the first match, so with duplicate entries the earliest one is
                // selected.
                if (dataSourceItems[i].Equals(currentValue.ToString()))

                {

                    index = i;

                    break;

                }

            }

            if (index != -1)    //id不存在为"None",返回-1，反之赋值给索引变量index

            {
                this.SelectedIndex = index;

            }
        }


        /// <summary>
        /// Closing the drop-down on every selection change means one click both picks the item and
        /// ends the edit.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            //关闭界面默认选中的编辑界面

            editorService.CloseDropDown();
        }


        /// <summary>
        /// 释放所有正在用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

}
