using System.Collections.Generic;

namespace LuaFrameWork
{
    /// <summary>
    /// Receives the key/value messages the DZH terminal sends for strategies
    /// (CallBackClass.DzhKvDataListernerList).
    /// </summary>
    public interface IDzhKVDataListener
    {
        void OnSendDataToStrategy(Dictionary<string, string> message);
    }
}
