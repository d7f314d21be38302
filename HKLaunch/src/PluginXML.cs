using System.Collections.Generic;
using System.Xml.Serialization;

namespace HKLaunch {
    /// <summary>
    /// plugins.xml の中身: 機能一覧。
    /// </summary>
    public class PluginXML {
        private string m_xmlFilename;
        private List<PluginStatus> m_plugins;

        /// <summary>
        /// XmlSerializer 用のコンストラクタ
        /// </summary>
        public PluginXML() : this("", new List<PluginStatus>()) {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filename">plugins.xml のパス</param>
        /// <param name="plugins">機能一覧</param>
        public PluginXML(string filename, List<PluginStatus> plugins) {
            m_xmlFilename = filename;
            m_plugins = plugins;
        }

        /// <summary>
        /// plugins.xml のパス(保存しない)
        /// </summary>
        [XmlIgnore]
        public string XmlFilename {
            get { return m_xmlFilename; }
        }

        /// <summary>
        /// 機能一覧
        /// </summary>
        public List<PluginStatus> Plugins {
            get { return m_plugins; }
            set { m_plugins = value; }
        }
    }
}
