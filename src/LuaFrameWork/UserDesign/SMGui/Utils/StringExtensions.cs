/*
 * Adds an extension method so a string can convert itself to an int through DTSTools, passing the
 * caller's fallback value along.
 */
namespace UserDesign.SMGui.Utils
{
    /// <summary>text.ConvertToInt(default): DTSTools.ConvertToInt written on the string.</summary>
    public static class StringExtensions
    {
        public static int ConvertToInt(this string text, int defaultValue)
        {
            return DTSTools.ConvertToInt(text, defaultValue);
        }
    }
}
