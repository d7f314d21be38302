/*
 * Declares startup items, which launch exactly like executable items.
 */
namespace HKPlugin
{
    public interface IHKPluginStartup : IHKPlugin, IHKPluginName
    {
    }

    public abstract class HKPluginStartup : HKPluginExe,IHKPluginStartup
    {

    }
}
