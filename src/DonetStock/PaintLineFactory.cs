/*
 * Turns a PaintLineType value into a new drawing-tool object through one shared factory object.
 * Callers first get the factory with CreateInstance and then call CreatePaintLine once for each
 * tool to be drawn. The switch maps each listed type to its own class and builds a fresh instance
 * on every call, so tools never share state through the factory; the factory holds nothing but its
 * own shared reference.
 */
namespace DonetStock
{
    /// <summary>
    /// 画线工厂
    /// </summary>
    public class PaintLineFactory
    {
        /// <summary>
        /// The one shared factory, created lazily on the first CreateInstance call and never reset
        /// by this class.
        /// </summary>
        private static PaintLineFactory instance;

        /// <summary>
        /// Private, so other code cannot construct a factory and must go through CreateInstance.
        /// </summary>
        private PaintLineFactory()
        {
        }

        /// <summary>
        /// Builds the factory on the first call and returns that same object on every later call.
        /// </summary>
        public static PaintLineFactory CreateInstance()
        {
            if (instance == null)
            {
                instance = new PaintLineFactory();
            }

            return instance;
        }

        /// <summary>
        /// 创建画线，没有实现的类型(SpeedResistanceLines、GannBox)返回null
        /// </summary>
        public PaintLineBase CreatePaintLine(PaintLineType type)
        {
            // Stays null for any type without a case below, and that null is what the caller
            // receives.
            PaintLineBase line = null;

            switch (type)
            {
                // The first four cases are the plain line tools: trend, segment, horizontal and
                // vertical.
                case PaintLineType.Trend:
                    {
                        line = new PaintLineTrend();
                        break;
                    }
                case PaintLineType.Segment:
                    {
                        line = new PaintLineSegment();
                        break;
                    }
                case PaintLineType.Horizontal:
                    {
                        line = new PaintLineHorizontal();
                        break;
                    }
                case PaintLineType.Vertical:
                    {
                        line = new PaintLineVertical();
                        break;
                    }
                // Shape and marker tools follow: ellipse, rectangle, triangle, the two arrows,
                // percent, periodic line and price tag.
                case PaintLineType.Ellipse:
                    {
                        line = new PaintLineEllipse();
                        break;
                    }
                case PaintLineType.Rectangle:
                    {
                        line = new PaintLineRectangle();
                        break;
                    }
                case PaintLineType.Triangle:
                    {
                        line = new PaintLineTriangle();
                        break;
                    }
                case PaintLineType.UpArrow:
                    {
                        line = new PaintLineUpArrow();
                        break;
                    }
                case PaintLineType.DownArrow:
                    {
                        line = new PaintLineDownArrow();
                        break;
                    }
                case PaintLineType.Percent:
                    {
                        line = new PaintLinePercent();
                        break;
                    }
                case PaintLineType.PeriodicLine:
                    {
                        line = new PaintLinePeriodicLine();
                        break;
                    }
                case PaintLineType.PriceTag:
                    {
                        line = new PaintLinePriceTag();
                        break;
                    }
                // For example, FibonacciEllipse yields a PaintLineFibonacciEllipse, whose
                // constructor sets its LineType to FibonacciEllipse, so the returned tool reports
                // the same type that was requested.
                case PaintLineType.FibonacciEllipse:
                    {
                        line = new PaintLineFibonacciEllipse();
                        break;
                    }
                case PaintLineType.FibonacciFanLines:
                    {
                        line = new PaintLineFibonacciFanLines();
                        break;
                    }
                case PaintLineType.FibonacciTimeZones:
                    {
                        line = new PaintLineFibonacciTimeZones();
                        break;
                    }
                // The Gann, golden-ratio, ruler and sine types each map one to one onto a class of
                // matching name.
                case PaintLineType.GannLine:
                    {
                        line = new PaintLineGannLine();
                        break;
                    }
                case PaintLineType.GannGrid:
                    {
                        line = new PaintLineGannGrid();
                        break;
                    }
                case PaintLineType.GoldenRatioLine:
                    {
                        line = new PaintLineGoldenRatioLine();
                        break;
                    }
                case PaintLineType.WaveRuler:
                    {
                        line = new PaintLineWaveRuler();
                        break;
                    }
                case PaintLineType.TimeRuler:
                    {
                        line = new PaintLineTimeRuler();
                        break;
                    }
                case PaintLineType.SineLine:
                    {
                        line = new PaintLineSineLine();
                        break;
                    }
                // The three linear-regression types each get a separate class, and every call
                // builds a new object for them.
                case PaintLineType.LinearRegressionLine:
                    {
                        line = new PaintLineLinearRegressionLine();
                        break;
                    }
                case PaintLineType.LinearRegressionBand:
                    {
                        line = new PaintLineLinearRegressionBand();
                        break;
                    }
                case PaintLineType.LinearRegressionChannel:
                    {
                        line = new PaintLineLinearRegressionChannel();
                        break;
                    }
            }

            // Callers must check for null before using the result, since unmatched types fall
            // through the switch.
            return line;
        }
    }
}
