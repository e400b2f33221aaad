/*
 * Shows one selectable option as a row with a radio button, a zoomed picture and a rich-text
 * description, laid out left to right. Most public properties read and write the child controls
 * directly, while XmlPath and Index are only stored for callers. ImagePath loads a bitmap from
 * disk and owns it, disposing the previously loaded bitmap on each new assignment. Checkedchange
 * reports when this item's radio button becomes checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.SMGui.Common;
using log4net;
using System.Reflection;

namespace RaltaVo.Dialogs
{
    public partial class SMItem : UserControl
    {
        protected  readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public bool IsClear = false;
        private int m_index;

        private string imagePath = "";

        private string m_xmlPath = "";

        public SMItem()
        {
            InitializeComponent();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked raises the event, so unchecking raises nothing; the
            // sender is this control and the event args are null.
            if (radioButton.Checked)
            {
                if (checkedchangeHandler != null)
                {
                    checkedchangeHandler(this, null);
                }
            }
        }

        public string XmlPath
        {
            get { return m_xmlPath; }
            set { m_xmlPath = value; }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        event EventHandler checkedchangeHandler;

        public event EventHandler Checkedchange
        {
            // Both accessors lock on the instance, so concurrent subscribe and unsubscribe calls
            // are serialized.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { checkedchangeHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { checkedchangeHandler -= value; }
        }

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image Image
        {
            get
            {
                return pictureBoxPic.Image;
            }
            set
            {
                // A picture set here is not tracked in MyImage, so a later ImagePath assignment
                // will not dispose it.
                pictureBoxPic.Image = value;
            }
        }

        Bitmap MyImage;

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string ImagePath
        {
            get { return imagePath; }
            set 
            { 
                imagePath = value;
                if (MyImage != null)
                {
                    // The picture is cleared first so the box never keeps a disposed bitmap.
                    if (pictureBoxPic.Image == MyImage)
                    {
                        pictureBoxPic.Image = null;
                    }
                    MyImage.Dispose();
                    MyImage = null;
                }
                // With an empty or missing path, any bitmap loaded from a previous path is already
                // gone and nothing is shown in its place.
                if (imagePath != "" && System.IO.File.Exists(imagePath))
                {
                    try
                    {
                        MyImage = new Bitmap(imagePath);
                    }
                    catch (Exception ex)
                    {
                        // On a load failure MyImage stays null, so the next lines clear the
                        // picture.
                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name,ex);
                    }
                    pictureBoxPic.ClientSize = new Size(this.Width, this.Height);
                    pictureBoxPic.Image = MyImage;
                }
            }
        }

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool isChecked
        {
            get { return radioButton.Checked; }
            // Setting true raises Checkedchange through the radio button's handler.
            set { radioButton.Checked = value; }
        }

        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Description
        {
            get { return richTextBoxDescription.Text; }
            set { richTextBoxDescription.Text = value; }
        }

        private void SMItem_Load(object sender, EventArgs e)
        {

        }

    }
}
