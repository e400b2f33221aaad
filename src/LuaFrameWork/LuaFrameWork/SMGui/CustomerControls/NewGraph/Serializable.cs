using Newtonsoft.Json;

namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
    /// <summary>
    /// Turns an object into text that keeps its type, and back, for the local chart cache.
    /// </summary>
    public static class Serializable
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        public static string SerializeObjectToString(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static object DeserializeObjectByString(string text)
        {
            try
            {
                return JsonConvert.DeserializeObject(text, settings);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
