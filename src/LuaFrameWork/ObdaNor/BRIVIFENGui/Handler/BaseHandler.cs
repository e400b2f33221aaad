/*
 * Base for handlers that load configuration into a flat list of BaseData; a subclass fills Data by
 * calling one of the Layout overloads from its Init methods. Layout splits the source items into
 * Category columns sized to the primary screen, so each column holds as many items as fit
 * vertically and the columns are placed side by side. Only the first category starts visible.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ObdaNor.BRIVIFENGui.Data;
using ObdaNor.BRIVIFENGui.Helper;
using System.Windows.Forms;

namespace ObdaNor.BRIVIFENGui.Handler
{
    public abstract class BaseHandler
    {
        XmlDocument xmlDocument = new XmlDocument();
        string fileName = string.Empty;
        /// <summary>
        /// Receives the categories built by Layout. Each call appends, so calling Init twice adds a
        /// second set.
        /// </summary>
        List<BaseData> data = new List<BaseData>();

        public abstract void Init();
        public abstract void Init(System.Data.DataSet ds);

        public BaseHandler()
        {
        }

        /// <summary>
        /// The file is loaded at once, so a missing or malformed file throws from the constructor.
        /// </summary>
        public BaseHandler(string fileName)
        {
            this.fileName = fileName;
            xmlDocument.Load(fileName);
        }

        public XmlDocument XmlDocument
        {
            get { return xmlDocument; }
            set { xmlDocument = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public List<BaseData> Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// T must have a public constructor taking (XmlNode, int); Activator.CreateInstance throws
        /// if it does not.
        /// </summary>
        public void Layout<T>(XmlNodeList xnl, string name) where T : BaseData
        {
            System.Drawing.Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            if (xnl.Count > 0)
            {
                // Items per column are the working-area height less 250 pixels, divided by 40
                // pixels per row. Example: height 1050 gives 20, and 45 nodes give cate_count 2,
                // so three categories hold items 0–19, 20–39 and 40–44.
                int nodeCount = (rect.Height - 250) / 40;
                int cate_count = xnl.Count / nodeCount;
                int yushu = xnl.Count % nodeCount;
                int toIndex = nodeCount;

                for (int i = 0; i <= cate_count; i++)
                {
                    // Columns step right by a quarter of the width less 200, starting at x = 100;
                    // with width 1920 they sit at 100, 530 and 960.
                    Category cate = new Category
                    {
                        Guid = Guid.NewGuid(),
                        Visible = false,
                        Name = name,
                        ContentShowCount = nodeCount,
                        Position = new Position
                        {
                            X = ((rect.Width-200) / 4 )* i + 100,
                            Y = 120
                        }
                    };

                    if (i == 0)
                    {
                        cate.Visible = true;
                    }

                    // The last category takes every remaining item, which keeps the final partial
                    // column.
                    if (i == cate_count)
                    {
                        toIndex = xnl.Count;
                    }
                    else
                    {
                        toIndex = nodeCount * (i + 1);
                    }

                    for (int j = nodeCount * i; j < toIndex; j++)
                    {
                        // j is passed as the index, so each item knows its position in the whole
                        // node list rather than within its column.
                        T hre = Activator.CreateInstance(typeof(T), new object[] { xnl[j], j }) as T;
                        cate.Children.Add(hre);
                    }

                    this.Data.Add(cate);
                }

            }

        }

        /// <summary>
        /// Splits the rows the same way as the XmlNodeList overload, but T must have a public
        /// constructor taking a single DataRow.
        /// </summary>
        public void Layout<T>(System.Data.DataTable dt, string name) where T : BaseData
        {
            System.Drawing.Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            if (dt.Rows.Count > 0)
            {
                int nodeCount = (rect.Height - 250) / 40;
                int cate_count = dt.Rows.Count / nodeCount;
                int yushu = dt.Rows.Count % nodeCount;
                int toIndex = nodeCount;

                for (int i = 0; i <= cate_count; i++)
                {
                    Category cate = new Category
                    {
                        Guid = Guid.NewGuid(),
                        Visible = false,
                        Name = name,
                        ContentShowCount = nodeCount,
                        Position = new Position
                        {
                            X = ((rect.Width-200) / 4)* i + 100,
                            Y = 120
                        }
                    };

                    if (i == 0)
                    {
                        cate.Visible = true;
                    }

                    if (i == cate_count)
                    {
                        toIndex = dt.Rows.Count;
                    }
                    else
                    {
                        toIndex = nodeCount * (i + 1);
                    }

                    for (int j = nodeCount * i; j < toIndex; j++)
                    {
                        T hre = Activator.CreateInstance(typeof(T), new object[] { dt.Rows[j] }) as T;
                        cate.Children.Add(hre);
                    }

                    this.Data.Add(cate);
                }

            }

        }
    }
}
