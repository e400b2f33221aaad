using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;

namespace GlacialComponents.Controls.ListView
{
	[TypeConverterAttribute("GlacialComponents.Controls.ListView.GLSubItemConverter")]
	[DesignTimeVisible(true)]
	public class GLSubItem
	{
		#region declarations
		//#############################

		private ChangedEventHandler cr;
        private Rectangle m_LastCellRect = new Rectangle(0, 0, 0, 0);
		private string m_Text = "";
		private Color m_ForeColor = Color.Black;
		private HorizontalAlignment m_ImageAlignment;
		private Color m_BackColor;
		private int m_nImageIndex = -1;	
		private bool m_bSelected;
		private object m_Tag;
		private bool m_bForceText;
		private Control m_Control;
		private GlacialListView m_Parent;
		private bool m_bChecked;
		private Hashtable m_EmbeddedControProperties;

		//#############################
		#endregion

        public event ChangedEventHandler ChangedEvent
        {
            add { cr += value; }
            remove { cr -= value; }
        }
 
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle LastCellRect
        {
            get { return m_LastCellRect; }
            set { m_LastCellRect = value; }
        }
        
		#region PROPERTIES
		//#############################

        [Browsable(true)]
        [Description("Item Check State")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Checked
        {
            get
            {
                return m_bChecked;
            }
            set
            {
                if (m_bChecked != value)
                {
                    m_bChecked = value;
                    if (cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
                }
            }
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GlacialListView Parent
		{
			get
			{
				return m_Parent;
			}
			set
			{
				m_Parent = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Hashtable EmbeddedControProperties
		{
			get
			{
				if(m_EmbeddedControProperties == null)
				{
					m_EmbeddedControProperties = new Hashtable();
				}

				return m_EmbeddedControProperties;
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("We can choose to NOT display the control override coming from the column.")]
		public bool ForceText
		{
			get
			{
				return m_bForceText;
			}
			set
			{
				if(m_bForceText != value)
				{
					m_bForceText = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, null));
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Control")]
		[Description("Embed control.")]
		public Control Control
		{
			get
			{
				return m_Control;
			}
			set
			{
				if(m_Control != value)
				{
					m_Control = value;
					if(m_Control != null) m_Control.Visible = false;
				}
			}
		}

		[Description("Index of image to display from imagelist.  This assumes that an imagelist exists.  If it does not, this will do nothing.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("ImageIndex"), Browsable(true)]
		public int ImageIndex
		{
			get
			{
				return this.m_nImageIndex;
			}
			set
			{
				if(this.m_nImageIndex != value)
				{
					this.m_nImageIndex = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
				}
			}
		}
		[Category("Image")]
		[Browsable(true)]
		[Description("Image info for the sub item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HorizontalAlignment ImageAlignment
		{
			get
			{
				return this.m_ImageAlignment;
			}
			set
			{
				if(this.m_ImageAlignment != value)
				{
					this.m_ImageAlignment = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
				}
			}
		}

		[Category("Data")]
		[Description("Extra user information")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get
			{
				return this.m_Tag;
			}
			set
			{
				this.m_Tag = value;
			}
		}

		[Category("Data")]
		[Description("Text")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string Text
		{
			get
			{
                if (Parent != null && Parent.ActivatedEmbeddedControl != null)
                {
                    GLEmbeddedControl ctrl = (GLEmbeddedControl)(object)Parent.ActivatedEmbeddedControl;
                    if (ctrl != null && ctrl.SubItem == this)
                    {
                        return ctrl.GLReturnText();
                    }
                }			
                
                return this.m_Text;
			}
			set
			{
				if(m_Text != value)
				{
					m_Text = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
				}
			}
		}

		[Category("Appearance")]
		[Description("Color of the text")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public Color ForeColor
		{
			get
			{
				return this.m_ForeColor;
			}
			set
			{
                if (m_ForeColor != value)
				{
					m_ForeColor = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
				}
			}
		}

		[Category("Appearance")]
		[Description("Color of background")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public Color BackColor
		{
			get
			{
				return this.m_BackColor;
			}
			set
			{
				if(m_BackColor != value)
				{
					m_BackColor = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.SubItemChanged, null, null, this));
				}
			}
		}

		[Category("Appearance")]
		[Description("Sub item selection state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Selected
		{
			get
			{
				return m_bSelected;
			}
			set
			{
				if(this.m_bSelected != value)
				{
					m_bSelected = value;
					if(cr != null) cr(this, new ChangedEventArgs(ChangedTypes.ItemChanged, null, null, this));
				}
			}
		}
		//#############################
		#endregion
	}
}
