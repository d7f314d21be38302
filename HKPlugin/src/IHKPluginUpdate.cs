/*
 * Lets a plugin report whether it is current and run an update.
 */
namespace HKPlugin
{
    public interface IHKPluginUpdate : IHKPlugin
    {
        bool IsNewest { get; }
        void Update();
    }
}
