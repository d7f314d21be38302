/*
 * A fixed-size About dialog showing the application's product name and version; its single OK
 * button is both the accept and the cancel button, so Enter and Escape each close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HKLaunch {
    /// <summary>
    /// バージョン情報ダイアログ: 製品名、バージョン、OK ボタン
    /// </summary>
    public class AboutBox : Form {
        private Label lbl_productName;
        private Label lbl_version;
        private Button cmd_ok;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AboutBox() {
            // The labels only exist once the layout is built, so this call must come before their
            // text is set.
            InitializeComponent();
            lbl_productName.Text = Application.ProductName;
            lbl_version.Text = "バージョン " + Application.ProductVersion;
        }

        private void InitializeComponent() {
            this.lbl_productName = new Label();
            this.lbl_version = new Label();
            this.cmd_ok = new Button();
            this.SuspendLayout();
            // 
            // lbl_productName
            // 
            this.lbl_productName.AutoSize = true;
            this.lbl_productName.Location = new Point(12, 12);
            this.lbl_productName.Name = "lbl_productName";
            // 
            // lbl_version
            // 
            this.lbl_version.AutoSize = true;
            this.lbl_version.Location = new Point(12, 36);
            this.lbl_version.Name = "lbl_version";
            // 
            // cmd_ok
            // 
            this.cmd_ok.DialogResult = DialogResult.OK;
            this.cmd_ok.Location = new Point(157, 64);
            this.cmd_ok.Name = "cmd_ok";
            this.cmd_ok.Size = new Size(75, 23);
            this.cmd_ok.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.cmd_ok;
            this.CancelButton = this.cmd_ok;
            this.ClientSize = new Size(244, 99);
            this.Controls.Add(this.lbl_productName);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.cmd_ok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
