using HKPlugin;

namespace HKLaunch {
    /// <summary>
    /// The launcher's own items, made from the settings of an entry rather than loaded from the
    /// plugin folder.
    /// </summary>
    public interface IHKDynamicPlugin : IHKPlugin {
    }
}
