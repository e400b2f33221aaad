using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DonetStock;
using global::UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// The design view's preview of a graph sub: one chart panel per layer (lay) with its title,
    /// colours, border and the line, bar and candle shapes of the layer's Graph; SendVirtualMsg
    /// fills the series with sample records so the layout can be judged without market data.
    /// Shapes draw the layer's conditions, named by their index (DrawPointIndex) in lay.Condition.
    /// </summary>
    public class ChartGraphObj : ChartGraph
    {
        /// <summary>A layer shown in one chart panel.</summary>
        public class Stock
        {
            public Stock(int panelID, Lay lay)
            {
                PanelID = panelID;
                Lay = lay;
                ShapeFields = new List<string>();
            }

            public int PanelID { get; private set; }

            public Lay Lay { get; set; }

            /// <summary>The series fields of this panel's shapes (layID-condition).</summary>
            public List<string> ShapeFields { get; private set; }
        }

        private const int SampleRecords = 60;
        private readonly Dictionary<int, Stock> dicStock = new Dictionary<int, Stock>();
        private readonly Dictionary<BaseSeries, Shape> bsShape = new Dictionary<BaseSeries, Shape>();

        /// <summary>Panel id → layer.</summary>
        public Dictionary<int, Stock> DicStock
        {
            get { return dicStock; }
        }

        /// <summary>Series → the shape that made it (the graph editor edits the shape of a picked series).</summary>
        public Dictionary<BaseSeries, Shape> BsShape
        {
            get { return bsShape; }
        }

        /// <summary>The sub this graph shows.</summary>
        public Sub RelateSub { get; set; }

        /// <summary>The name of the condition at a (string) index of the layer's conditions; empty when there is none.</summary>
        public static string GetConditionByIndex(string index, Lay lay)
        {
            int i;
            if (lay == null || !int.TryParse(index, out i) || i < 0 || i >= lay.Condition.Count)
            {
                return string.Empty;
            }
            return lay.Condition[i].Name;
        }

        private static string GetConditionDisplayNameByIndex(string index, Lay lay)
        {
            string name = GetConditionByIndex(index, lay);
            return lay.ConditionDic.ContainsKey(name) ? lay.ConditionDic[name] : name;
        }

        /// <summary>Series can be picked and dragged in the editor.</summary>
        public void InitEvent()
        {
            canDragSeries = true;
        }

        /// <summary>A chart panel for the layer, configured from its Graph.</summary>
        public void AddChartPanelByLay(Lay lay)
        {
            // A layer without a height of its own (a new one) takes its share: the panels above give up room for it.
            int panelId = lay.Position != null && lay.Position.Size != null && lay.Position.Size.H > 0 ? AddChartPanel(lay.Position.Size.H) : AddChartPanel();
            Stock stock = new Stock(panelId, lay);
            dicStock[panelId] = stock;
            SetBackColor(panelId, lay.BgColor, lay.BgColor);
            if (lay.Border != null && lay.Border.IsDisplay)
            {
                SetBorder(panelId, lay.Border.Color, lay.Border.LineType == 1 ? DashStyle.Dash : DashStyle.Solid, 1);
            }
            SetTitle(panelId, lay.LayName);
            if (lay.Graph == null)
            {
                return;
            }
            Color titleColor = lay.Graph.TitleColor == Color.Empty ? Color.FromArgb(255 - lay.BgColor.R, 255 - lay.BgColor.G, 255 - lay.BgColor.B) : lay.Graph.TitleColor;
            SetTitle(panelId, titleColor, lay.DrawTxtfont == null ? Font : StringHandler.ProcessCustomFont(lay.DrawTxtfont), 3);
            SetCrossHair(panelId, lay.Graph.ReticleColor, 1);
            if (!string.IsNullOrEmpty(lay.Graph.XFieldIndex))
            {
                SetCalenderScaleField(lay.LayID + "-" + GetConditionByIndex(lay.Graph.XFieldIndex, lay));
            }
            foreach (Shape shape in lay.Graph.Shape)
            {
                AddShape(stock, shape);
            }
        }

        private void AddShape(Stock stock, Shape shape)
        {
            Lay lay = stock.Lay;
            if (shape.DrawPointIndex.Count == 0 || shape.DrawShapeElement.Count == 0)
            {
                return;
            }
            string field = lay.LayID + "-" + GetConditionByIndex(shape.DrawPointIndex[0].Value, lay);
            string title = GetConditionDisplayNameByIndex(shape.DrawPointIndex[0].Value, lay);
            DrawShapeElement first = shape.DrawShapeElement[0];
            BaseSeries series = null;
            switch (shape.ShapeType)
            {
                case 0:
                    series = AddLine(field, stock.PanelID);
                    SetLine(field, title, first.LineColor, Math.Max(1, first.LineWidth), 0.01, 2, first.LineType ? DashStyle.Dash : DashStyle.Solid);
                    stock.ShapeFields.Add(field);
                    break;
                case 1:
                    series = AddBar(field, stock.PanelID);
                    DrawShapeElement down = shape.DrawShapeElement.Count > 1 ? shape.DrawShapeElement[1] : first;
                    SetBar(field, title, first.LineColor, down.LineColor, Math.Max(1, down.LineWidth), 0.01, 2,
                        shape.ShapeStyle == 1 ? BarType.Bar : shape.ShapeStyle == 2 ? BarType.ThreeD : BarType.Line);
                    stock.ShapeFields.Add(field);
                    break;
                case 2:
                    if (shape.DrawPointIndex.Count < 4 || shape.DrawShapeElement.Count < 3)
                    {
                        return;
                    }
                    string[] fields = new string[4];
                    for (int i = 0; i < 4; i++)
                    {
                        fields[i] = lay.LayID + "-" + GetConditionByIndex(shape.DrawPointIndex[i].Value, lay);
                        stock.ShapeFields.Add(fields[i]);
                    }
                    string candle = lay.LayID + "-" + shape.ShapeID + "-CANDLE";
                    series = AddCandle(candle, fields[0], fields[1], fields[2], fields[3], stock.PanelID, true);
                    Color middleDown = shape.DrawShapeElement.Count > 3 ? shape.DrawShapeElement[3].LineColor : first.LineColor;
                    SetCandle(candle, shape.DrawShapeElement[1].LineColor, shape.DrawShapeElement[2].LineColor, first.LineColor, middleDown, 0.01, 2,
                        shape.ShapeStyle == 2 ? CandleType.American : CandleType.Standard, false);
                    break;
            }
            if (series != null)
            {
                bsShape[series] = shape;
            }
        }

        /// <summary>Lays the panels out once all layers are added.</summary>
        public void SetMainGraph()
        {
            ResetSize();
        }

        /// <summary>Removes every panel and layer.</summary>
        public void RemoveAllChartPanel()
        {
            RemoveAll();
            dicStock.Clear();
            bsShape.Clear();
        }

        /// <summary>
        /// Fills every shape field with SampleRecords sample records (a random walk; for candles,
        /// open/high/low/close around it), one per minute up to now, and redraws.
        /// </summary>
        public void SendVirtualMsg()
        {
            Random random = new Random(17);
            DateTime start = DateTime.Now.AddMinutes(-SampleRecords);
            foreach (Stock stock in dicStock.Values)
            {
                double value = 100;
                for (int record = 0; record < SampleRecords; record++)
                {
                    value = Math.Max(1, value + (random.NextDouble() - 0.5) * 4);
                    DateTime time = start.AddMinutes(record);
                    for (int i = 0; i < stock.ShapeFields.Count; i++)
                    {
                        SetValue(stock.ShapeFields[i], Math.Round(value + (i % 4 == 1 ? 2 : i % 4 == 2 ? -2 : 0) * random.NextDouble(), 2), time, false);
                    }
                }
            }
            RefreshGraph();
        }
    }
}
