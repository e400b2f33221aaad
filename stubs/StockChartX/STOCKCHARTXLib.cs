// Stand-in for the enums of the StockChartX ActiveX chart's type library (STOCKCHARTXLib), which
// cannot run here. Built into Interop.STOCKCHARTXLib with 014's event interface. Written from the
// callers in 018's CustomStockChart: only the members they use, with the numbers they test.
namespace STOCKCHARTXLib
{
    /// <summary>What a click hit: 497 and 500 to 503 are series, 504, 505 and 604 drawn objects.</summary>
    public enum ObjectType
    {
        otIndicatorSeries = 497,
        otLineSeries = 500,
        otCandleSeries = 501,
        otVolumeSeries = 502,
        otOtherSeries = 503,
        otLineStudy = 504,
        otTextObject = 505,
        otSymbolObject = 604
    }

    public enum SeriesType
    {
        stLineChart,
        stVolumeChart,
        stCandleChart
    }

    /// <summary>The drawing tools, numbered 0 to 13 in the order of StockChartConsts.lineType.</summary>
    public enum StudyType
    {
        lsEllipse,
        lsRectangle,
        lsTrendLine,
        lsSpeedLines,
        lsGannFan,
        lsFibonacciArcs,
        lsFibonacciFan,
        lsFibonacciRetracements,
        lsFibonacciTimeZones,
        lsTironeLevels,
        lsQuadrantLines,
        lsRaffRegression,
        lsErrorChannel,
        lsFreehand
    }

    /// <summary>The two drawing tools of the chart's menu beyond the StudyType list (SelectedType values after it).</summary>
    public enum LineStudyType
    {
        lsHorizontalLine = 14,
        lsText
    }

    /// <summary>The value the chart gives for an empty record.</summary>
    public enum DataType
    {
        ssdtNone = -987654321
    }

    public enum StockChartX_Const
    {
        cscDataNull = -987654321
    }

    public enum Indicator
    {
        indMA,
        indMACD,
        indDEAOSC,
        indSTOCH,
        indWillR,
        indATR,
        indBollingerBands,
        indCommodityChannelIndex,
        indDMI,
        indRSI,
        indROC,
        indTRIX,
        indMomentum
    }
}
