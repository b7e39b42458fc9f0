/*
 * String constants for a plugin's identifier, display name and version.
 */
namespace CardLoaderMod
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "enemyrandomizer";
        public const string PLUGIN_NAME = "enemyrandomizer";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
