/*
 * A base form that remembers its window position and size per form Name in one shared XML file.
 * OnLoad looks up the entry for this Name and applies location and/or size before the base load
 * runs. OnFormClosed reloads the whole list, replaces this Name's entry and rewrites the file.
 * Both steps are skipped unless SaveWindowLocation or SaveWindowSize is set, so a subclass must
 * set them before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace HKLaunch {
    /// <summary>
    /// フォームの基底クラス。閉じたときの位置と大きさをフォームの Name ごとに
    /// windowStyle.xml へ保存し、次に開いたときに元に戻します。
    /// </summary>
    public class form_base : Form {
        #region フィールド
        private bool m_saveWindowLocation = false;
        private bool m_saveWindowSize = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// 閉じたときの位置を保存するかどうか
        /// </summary>
        public bool SaveWindowLocation {
            get { return m_saveWindowLocation; }
            set { m_saveWindowLocation = value; }
        }

        /// <summary>
        /// 閉じたときの大きさを保存するかどうか
        /// </summary>
        public bool SaveWindowSize {
            get { return m_saveWindowSize; }
            set { m_saveWindowSize = value; }
        }
        #endregion

        #region 内部サブルーチン／関数
        /// <summary>
        /// 保存された位置と大きさを読み込みます。ファイルが無いか読めなければ空の一覧です。
        /// </summary>
        private static List<WindowStyle> loadWindowStyles() {
            // Any failure, such as a missing file or unreadable XML, yields an empty list, so the
            // first run simply starts with no saved entries.
            try {
                XmlSerializer xs = new XmlSerializer(typeof(List<WindowStyle>));
                // The path is read from the main form's singleton, so every derived form depends
                // on it.
                using (FileStream fs = new FileStream(form_HKLaunch.Instance.WindowStyleFilename, FileMode.Open)) {
                    return (List<WindowStyle>)xs.Deserialize(fs);
                }
            } catch {
                return new List<WindowStyle>();
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 保存された位置と大きさに戻してから表示します。
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            if (SaveWindowLocation || SaveWindowSize) {
                // Entries are matched by form Name only; forms sharing a Name share one entry, and
                // Find takes the first match.
                WindowStyle style = loadWindowStyles().Find(item => item.Name == Name);
                if (style != null) {
                    if (SaveWindowLocation) {
                        // Switched to Manual before base.OnLoad runs, so that a centering start
                        // position does not move the form away from the restored point.
                        StartPosition = FormStartPosition.Manual;
                        Location = style.Location;
                    }
                    if (SaveWindowSize) {
                        Size = style.Size;
                    }
                }
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 閉じたときの位置と大きさを保存します。
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Only a normal window is recorded, because a minimized or maximized form's Location
            // and Size are not its normal bounds; in those states the previously saved entry is
            // kept.
            if ((SaveWindowLocation || SaveWindowSize) && WindowState == FormWindowState.Normal) {
                List<WindowStyle> styles = loadWindowStyles();
                // Removing every match before adding leaves at most one entry for this Name, now
                // at the end of the list.
                styles.RemoveAll(item => item.Name == Name);
                WindowStyle style = new WindowStyle();
                style.Name = Name;
                style.Location = Location;
                style.Size = Size;
                styles.Add(style);
                try {
                    XmlSerializer xs = new XmlSerializer(typeof(List<WindowStyle>));
                    using (FileStream fs = new FileStream(form_HKLaunch.Instance.WindowStyleFilename, FileMode.Create)) {
                        xs.Serialize(fs, styles);
                    }
                } catch {
                    // 保存できなくても閉じる
                }
            }
            base.OnFormClosed(e);
        }
        #endregion
    }

    /// <summary>
    /// windowStyle.xml の一項目: フォームの Name と、その位置と大きさ
    /// </summary>
    public class WindowStyle {
        private string m_name = "";
        private Point m_location;
        private Size m_size;

        public string Name {
            get { return m_name; }
            set { m_name = value; }
        }
        public Point Location {
            get { return m_location; }
            set { m_location = value; }
        }
        public Size Size {
            get { return m_size; }
            set { m_size = value; }
        }
    }
}
