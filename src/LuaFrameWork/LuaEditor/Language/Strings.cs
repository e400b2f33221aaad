/*
 * Gives typed access to the editor's localized messages through one lazily created
 * ResourceManager.
 */
namespace LuaEditor.Language
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The Lua editor's message texts, read from Strings.resx.
    /// </summary>
    internal class Strings
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // Created on first use and then reused. The base name must match the embedded
                    // resource name, or every lookup throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("LuaEditor.Language.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, lookups use the current UI culture. Each property returns null when
        /// its key is absent.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string NoStrategySelected
        {
            get { return ResourceManager.GetString("NoStrategySelected", Culture); }
        }

        internal static string CppDllError
        {
            get { return ResourceManager.GetString("CppDllError", Culture); }
        }

        internal static string DidNotSelectFunction
        {
            get { return ResourceManager.GetString("DidNotSelectFunction", Culture); }
        }

        internal static string CanNotPublish
        {
            get { return ResourceManager.GetString("CanNotPublish", Culture); }
        }
    }
}
