namespace ZentaTix.Windows.Framework.Utility
{
    /// <summary>
    /// Base of the keys of one entry in a settings cache; each key compares by its values.
    /// </summary>
    public abstract class CacheKey
    {
    }
}
