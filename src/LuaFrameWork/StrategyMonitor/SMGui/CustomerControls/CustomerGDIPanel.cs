/*
 * Draws a list of shape descriptions on a panel each time it paints. InitGDIPanel must be called
 * after LayInformation is set. It attaches the public right-click menu and replaces the panel's
 * empty draw list with the list held by the lay's DrawGDI object, sharing that list rather than
 * copying it. The Paint handler, wired in InitializeComponent, walks the list in order, so later
 * items are drawn over earlier ones. For each item it picks a Graphics call from the item's
 * concrete type, and fills or outlines the shape according to its IsFill flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using StrategyMonitor.SMGui.Common;
using GDIHelper = StrategyMonitor.SMGui.Common.GDIHelper;
using LuaFrameWork.SystemFile;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// the panel which can be drawn gdi object
    /// </summary>
    public class CustomerGDIPanel : CustomPanel
    {

        #region <<Base Property>>

        //Components
        private IContainer components;

        //relative lay informations stored in xmlinquire 
        private Lay layInformation;

        /// <summary>
        /// get or set the relative lay information
        /// </summary>
        public Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }

        #endregion

        /// <summary>
        /// gdi draw control list
        /// </summary>
        private List<GDIHelper.DrawBase> gdiList = new List<GDIHelper.DrawBase>();

        #region <<Function method>>

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Any exception thrown while disposing the components or the base panel is caught and
            // discarded, so Dispose always returns normally.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {

            }
        }

        #region Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomerGDIPanel_Paint);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// input some informations into each control
        /// </summary>
        public CustomerGDIPanel()
        {

            // Hooks the Paint handler; until InitGDIPanel runs, the draw list is the empty list
            // created at the field, so painting draws nothing.
            InitializeComponent();

            this.SuspendLayout();
            this.ResumeLayout(false);

            #endregion
        }

        #region <<>>

        //this right menu strip
        public ContextMenuStrip rightMenu = new ContextMenuStrip();

        /// <summary>
        /// init gdi panel
        /// </summary>
        public void InitGDIPanel()
        {
            // If LayInformation has not been set yet, the next line throws a
            // NullReferenceException, since layInformation is dereferenced without a check.
            this.ContextMenuStrip = rightMenu;

            // Both fields now refer to the same list object, so items added to or removed from the
            // lay's list appear at the next repaint.
            gdiList = layInformation.DrawGDI.GdiList;
        }
        #endregion

        #region Events

        private void CustomerGDIPanel_Paint(object sender, PaintEventArgs e)
        {
            // Types are tested in the order below, so an item of a subclass of a tested type takes
            // the first branch that matches; an item of none of these types is skipped without
            // drawing.
            foreach (GDIHelper.DrawBase item in gdiList)
            {
                if (item is GDIHelper.DrawArc)
                {
                    // The arc's bounding box comes from Upleft and Size; angles are in degrees,
                    // measured clockwise from the x-axis as GDI+ defines them.
                    e.Graphics.DrawArc(item.Pen, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H,
                        (item as GDIHelper.DrawArc).StartAngle, (item as GDIHelper.DrawArc).SweepAngle);
                }
                else if (item is GDIHelper.DrawEllipse)
                {
                    // Only the exact string "1" fills with the item's brush; any other value,
                    // including null, draws the outline with the item's Pen.
                    if ((item as GDIHelper.DrawEllipse).IsFill == "1")//填充
                    {
                        e.Graphics.FillEllipse((item as GDIHelper.DrawEllipse).GDIBrush.Brush, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H);
                    }
                    else
                    {
                        e.Graphics.DrawEllipse(item.Pen, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H);
                    }
                }
                else if (item is GDIHelper.DrawLine)
                {
                    // A line runs from Upleft to (X2, Y2); the Size of its Position is not used.
                    e.Graphics.DrawLine(item.Pen, item.Position.Upleft.X, item.Position.Upleft.Y, (item as GDIHelper.DrawLine).X2, (item as GDIHelper.DrawLine).Y2);
                }
                else if (item is GDIHelper.DrawPie)
                {
                    if ((item as GDIHelper.DrawPie).IsFill == "1")
                    {
                        e.Graphics.FillPie((item as GDIHelper.DrawPie).GDIBrush.Brush, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H, (item as GDIHelper.DrawPie).StartAngle, (item as GDIHelper.DrawPie).SweepAngle);
                    }
                    else
                    {
                        e.Graphics.DrawPie(item.Pen, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H,
                        (item as GDIHelper.DrawPie).StartAngle, (item as GDIHelper.DrawPie).SweepAngle);
                    }

                }
                else if (item is GDIHelper.DrawRectangle)
                {
                    if ((item as GDIHelper.DrawRectangle).IsFill == "1")//填充
                    {
                        e.Graphics.FillRectangle((item as GDIHelper.DrawRectangle).GDIBrush.Brush, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(item.Pen, item.Position.Upleft.X, item.Position.Upleft.Y, item.Position.Size.W, item.Position.Size.H);
                    }
                }
                else if (item is GDIHelper.DrawString)
                {
                    // Text is anchored at Upleft and laid out by the item's StringFormat; Size is
                    // not used here.
                    e.Graphics.DrawString((item as GDIHelper.DrawString).Text, (item as GDIHelper.DrawString).DrawTxtfontProperty, (item as GDIHelper.DrawString).TextColor, item.Position.Upleft.X, item.Position.Upleft.Y, (item as GDIHelper.DrawString).StringFormat);
                }
                else if (item is GDIHelper.DrawPolygon)
                {
                    if ((item as GDIHelper.DrawPolygon).IsFill == "1") //填充
                    {
                        // Polygons take their vertices from PointList instead of Position, so
                        // Upleft and Size play no part; the list is copied to a new array on every
                        // paint.
                        e.Graphics.FillPolygon((item as GDIHelper.DrawPolygon).GDIBrush.Brush, (item as GDIHelper.DrawPolygon).PointList.ToArray());
                    }
                    else
                    {
                        e.Graphics.DrawPolygon(item.Pen, (item as GDIHelper.DrawPolygon).PointList.ToArray());
                    }
                }
                else if (item is GDIHelper.DrawPath)
                {
                    if ((item as GDIHelper.DrawPath).IsFill == "1")//填充
                    {
                        // Paths draw the GraphicsPath object held inside the item's GraphicsPath
                        // wrapper; Position is not used.
                        e.Graphics.FillPath((item as GDIHelper.DrawPath).GDIBrush.Brush, (item as GDIHelper.DrawPath).GraphicsPath.GraphicsPath);
                    }
                    else
                    {
                        e.Graphics.DrawPath(item.Pen, (item as GDIHelper.DrawPath).GraphicsPath.GraphicsPath);
                    }
                }
            }
        }
        #endregion
    }
}
