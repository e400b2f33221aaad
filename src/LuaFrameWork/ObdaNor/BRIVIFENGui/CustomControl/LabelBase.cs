/*
 * Builds WinForms labels whose look comes from a BaseData object. The base class copies that
 * object's fields onto the label when it is constructed, and the category label then replaces the
 * font and colour with fixed values.
 */
using ObdaNor.BRIVIFENGui.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor.BRIVIFENGui.CustomControl
{
    public abstract class LabelBase : Label
    {
        private BaseData baseData;

        public LabelBase(BaseData baseData)
        {
            this.baseData = baseData;
            // Init runs inside the base constructor, so an override executes before the derived
            // constructor body; LabelCategory's override uses only base.Init and constants.
            Init();
        }
        public virtual void Init()
        {
            this.AutoSize = baseData.AutoSize;
            this.BackColor = baseData.BackColor;
            this.Visible = baseData.Visible;
            this.ForeColor = baseData.ForeColor;
            this.Text = baseData.Name;
            this.Font = baseData.Font;
            if (baseData.Position != null)
            {
                this.Size = baseData.Position.Size;
                this.Location = baseData.Position.Location;
            }
        }

        public BaseData BaseData
        {
            get { return baseData; }
            set { baseData = value; }
        }
    }

    public class LabelCategory : LabelBase
    {
        public LabelCategory(Category category)
            : base(category)
        {


        }

        public override void Init()
        {
            base.Init();
            // Overrides whatever BaseData supplied, because it runs after base.Init: a fixed bold
            // 15-point font and white text.
            this.Font = new Font("宋体", 15, FontStyle.Bold);
            this.ForeColor = Color.White;

        }

    }
}
