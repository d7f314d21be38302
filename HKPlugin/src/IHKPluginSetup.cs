/*
 * Lets a plugin name its settings file and load or save its settings.
 */
namespace HKPlugin
{
    public interface IHKPluginSetup : IHKPlugin
    {
        /// <summary>
        /// 作業ディレクトリから設定物理名を取得します。
        /// </summary>
        string SetupFilename { get; }

        void LoadSetup();
        void SaveSetup();
    }
}
