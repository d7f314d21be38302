/*
 * A text box that captures a hotkey: every key press is swallowed instead of typed, and the
 * pressed key together with its held modifiers becomes HotKey, whose Keys name is shown as the
 * text.
 */
using System.Windows.Forms;

namespace HKLaunch {
    /// <summary>
    /// ホットキー入力欄。押されたキーを修飾キーと合わせて HotKey に持ち、その名前を表示します。
    /// </summary>
    public class HotkeyControl : TextBox {
        private Keys m_hotKey = Keys.None;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HotkeyControl() {
            ShortcutsEnabled = false;
            Text = m_hotKey.ToString();
        }

        /// <summary>
        /// 入力されたホットキー(修飾キーを含む)
        /// </summary>
        public Keys HotKey {
            get { return m_hotKey; }
            set {
                m_hotKey = value;
                Text = value.ToString();
            }
        }

        /// <summary>
        /// 修飾キーだけでなければ、押されたキーをホットキーにします。
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e) {
            e.SuppressKeyPress = true;
            // A modifier pressed alone is ignored, so holding Ctrl and then pressing A stores
            // Control|A, not just Control.
            if (e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu) {
                HotKey = e.KeyData;
            }
            base.OnKeyDown(e);
        }
    }
}
