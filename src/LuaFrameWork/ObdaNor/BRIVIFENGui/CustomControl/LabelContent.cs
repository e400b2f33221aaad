/*
 * Label for a content item that highlights on hover: mouse movement applies a hand cursor, a
 * sunken border and a grey background, and leaving restores the default cursor, no border and a
 * transparent background. The styling sits in virtual methods so derived labels can replace it,
 * and Init sets the text font and orange colour after the base setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor.BRIVIFENGui.CustomControl
{
    public class LabelContent : LabelBase
    {
        /// <summary>
        /// 鼠标第一次移动的标志
        /// </summary>
        private bool isMouseMove = false;

        public LabelContent(Data.Content content)
            : base(content)
        {
            // Both handlers are wired in the constructor, so every instance gets the hover
            // behaviour with no further setup.
            this.MouseMove += new MouseEventHandler(LabelContent_MouseMove);
            this.MouseLeave += new EventHandler(LabelContent_MouseLeave);
        }

        private void LabelContent_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isMouseMove)
            {
                this.LMouseMove();
            }
        }

        private void LabelContent_MouseLeave(object sender, EventArgs e)
        {
            this.LMouseLeave();
        }

        /// <summary>
        /// 鼠标移动操作
        /// </summary>
        public virtual void LMouseMove()
        {
            this.Cursor = Cursors.Hand;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.BackColor = Color.FromArgb(255, 128, 128, 128);

        }

        /// <summary>
        /// 鼠标离开操作
        /// </summary>
        public virtual void LMouseLeave()
        {
            isMouseMove = false;
            this.Cursor = Cursors.Default;
            this.BorderStyle = BorderStyle.None;
            this.BackColor = Color.Transparent;
        }

        public override void Init()
        {
            // The base setup runs first so the font and colour set below replace any the base
            // applied.
            base.Init();
            this.Font = new Font("宋体", 15f);
            this.ForeColor = System.Drawing.Color.DarkOrange;
        }
    }
}
