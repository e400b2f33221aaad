using StrategyStudio.LuaMaker;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's market data (009): its data manager asks the market-data proxy, as its K-line dialog does.</summary>
    public class MarketDataTests
    {
        [Fact]
        public void StudioReceivesTheDailyBarsItAsksFor()
        {
            DZHDataManager data = DZHDataManager.GetInstance();
            // The Studio makes its data manager at start and asks once the proxy has reported its root
            // (MainForm.SetProxyRoot4DP waits up to a second for it).
            System.Threading.Thread.Sleep(1000);
            string bars;
            Assert.True(data.SyncReqData(
                "service=quote&type=day&title=Date,Close&where=obj=IF2401;time>=20240104;time<=20240105&response_times=1", out bars) > 0);
            Assert.Equal("{[\"IF2401\"]={{[\"Date\"]=\"20240104\",[\"Close\"]=3547.7},{[\"Date\"]=\"20240105\",[\"Close\"]=3558.2}}}", bars);
        }
    }
}
