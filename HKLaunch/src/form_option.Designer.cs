namespace HKLaunch
{
    partial class form_option
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.chk_showButton = new System.Windows.Forms.CheckBox();
            this.grp_button = new System.Windows.Forms.GroupBox();
            this.cmb_flowDirection = new System.Windows.Forms.ComboBox();
            this.lbl_flowDirection = new System.Windows.Forms.Label();
            this.rad_largeIcon = new System.Windows.Forms.RadioButton();
            this.rad_smallIcon = new System.Windows.Forms.RadioButton();
            this.lbl_iconSize = new System.Windows.Forms.Label();
            this.num_opacity = new System.Windows.Forms.NumericUpDown();
            this.lbl_opacity = new System.Windows.Forms.Label();
            this.chk_topMost = new System.Windows.Forms.CheckBox();
            this.lbl_popupMenuHotKey = new System.Windows.Forms.Label();
            this.key_popupMenuHotKey = new HotkeyControl();
            this.lbl_menuHotKey = new System.Windows.Forms.Label();
            this.key_menuHotKey = new HotkeyControl();
            this.chk_showTaskTrayIcon = new System.Windows.Forms.CheckBox();
            this.cmd_ok = new System.Windows.Forms.Button();
            this.cmd_cancel = new System.Windows.Forms.Button();
            this.lbl_toggleHotKey = new System.Windows.Forms.Label();
            this.key_toggleHotKey = new HotkeyControl();
            this.lbl_pluginFolder = new System.Windows.Forms.Label();
            this.txt_pluginFolder = new System.Windows.Forms.TextBox();
            this.cmd_pluginFolder = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_popupMenuHotKeyLWin = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chk_menuHotKeyLWin = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chk_toggleHotKeyLWin = new System.Windows.Forms.CheckBox();
            this.grp_button.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_opacity)).BeginInit();
            this.SuspendLayout();
            // 
            // chk_showButton
            // 
            this.chk_showButton.AutoSize = true;
            this.chk_showButton.Location = new System.Drawing.Point(12, 12);
            this.chk_showButton.Name = "chk_showButton";
            this.chk_showButton.Size = new System.Drawing.Size(155, 16);
            this.chk_showButton.TabIndex = 0;
            this.chk_showButton.Text = "ボタンフォームを表示する(&V)";
            this.chk_showButton.UseVisualStyleBackColor = true;
            this.chk_showButton.CheckedChanged += new System.EventHandler(this.chk_showButton_CheckedChanged);
            // 
            // grp_button
            // 
            this.grp_button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grp_button.Controls.Add(this.cmb_flowDirection);
            this.grp_button.Controls.Add(this.lbl_flowDirection);
            this.grp_button.Controls.Add(this.rad_largeIcon);
            this.grp_button.Controls.Add(this.rad_smallIcon);
            this.grp_button.Controls.Add(this.lbl_iconSize);
            this.grp_button.Controls.Add(this.num_opacity);
            this.grp_button.Controls.Add(this.lbl_opacity);
            this.grp_button.Controls.Add(this.chk_topMost);
            this.grp_button.Location = new System.Drawing.Point(32, 30);
            this.grp_button.Name = "grp_button";
            this.grp_button.Size = new System.Drawing.Size(438, 115);
            this.grp_button.TabIndex = 1;
            this.grp_button.TabStop = false;
            this.grp_button.Text = "ボタンフォームの設定";
            // 
            // cmb_flowDirection
            // 
            this.cmb_flowDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_flowDirection.FormattingEnabled = true;
            this.cmb_flowDirection.Location = new System.Drawing.Point(91, 82);
            this.cmb_flowDirection.Name = "cmb_flowDirection";
            this.cmb_flowDirection.Size = new System.Drawing.Size(121, 20);
            this.cmb_flowDirection.TabIndex = 7;
            // 
            // lbl_flowDirection
            // 
            this.lbl_flowDirection.AutoSize = true;
            this.lbl_flowDirection.Location = new System.Drawing.Point(14, 85);
            this.lbl_flowDirection.Name = "lbl_flowDirection";
            this.lbl_flowDirection.Size = new System.Drawing.Size(71, 12);
            this.lbl_flowDirection.TabIndex = 6;
            this.lbl_flowDirection.Text = "表示方向(&D):";
            // 
            // rad_largeIcon
            // 
            this.rad_largeIcon.AutoSize = true;
            this.rad_largeIcon.Location = new System.Drawing.Point(239, 60);
            this.rad_largeIcon.Name = "rad_largeIcon";
            this.rad_largeIcon.Size = new System.Drawing.Size(103, 16);
            this.rad_largeIcon.TabIndex = 5;
            this.rad_largeIcon.TabStop = true;
            this.rad_largeIcon.Text = "大きいアイコン(&L)";
            this.rad_largeIcon.UseVisualStyleBackColor = true;
            // 
            // rad_smallIcon
            // 
            this.rad_smallIcon.AutoSize = true;
            this.rad_smallIcon.Location = new System.Drawing.Point(128, 60);
            this.rad_smallIcon.Name = "rad_smallIcon";
            this.rad_smallIcon.Size = new System.Drawing.Size(105, 16);
            this.rad_smallIcon.TabIndex = 4;
            this.rad_smallIcon.TabStop = true;
            this.rad_smallIcon.Text = "小さいアイコン(&S):";
            this.rad_smallIcon.UseVisualStyleBackColor = true;
            // 
            // lbl_iconSize
            // 
            this.lbl_iconSize.AutoSize = true;
            this.lbl_iconSize.Location = new System.Drawing.Point(14, 62);
            this.lbl_iconSize.Name = "lbl_iconSize";
            this.lbl_iconSize.Size = new System.Drawing.Size(108, 12);
            this.lbl_iconSize.TabIndex = 3;
            this.lbl_iconSize.Text = "ボタンのアイコンサイズ:";
            // 
            // num_opacity
            // 
            this.num_opacity.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.num_opacity.Location = new System.Drawing.Point(178, 35);
            this.num_opacity.Name = "num_opacity";
            this.num_opacity.Size = new System.Drawing.Size(52, 19);
            this.num_opacity.TabIndex = 2;
            this.num_opacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_opacity
            // 
            this.lbl_opacity.AutoSize = true;
            this.lbl_opacity.Location = new System.Drawing.Point(14, 37);
            this.lbl_opacity.Name = "lbl_opacity";
            this.lbl_opacity.Size = new System.Drawing.Size(158, 12);
            this.lbl_opacity.TabIndex = 1;
            this.lbl_opacity.Text = "アクティブでないときの透明度(&O):";
            // 
            // chk_topMost
            // 
            this.chk_topMost.AutoSize = true;
            this.chk_topMost.Location = new System.Drawing.Point(14, 18);
            this.chk_topMost.Name = "chk_topMost";
            this.chk_topMost.Size = new System.Drawing.Size(136, 16);
            this.chk_topMost.TabIndex = 0;
            this.chk_topMost.Text = "常に手前に表示する(&T)";
            this.chk_topMost.UseVisualStyleBackColor = true;
            // 
            // lbl_popupMenuHotKey
            // 
            this.lbl_popupMenuHotKey.AutoSize = true;
            this.lbl_popupMenuHotKey.Location = new System.Drawing.Point(12, 158);
            this.lbl_popupMenuHotKey.Name = "lbl_popupMenuHotKey";
            this.lbl_popupMenuHotKey.Size = new System.Drawing.Size(176, 12);
            this.lbl_popupMenuHotKey.TabIndex = 2;
            this.lbl_popupMenuHotKey.Text = "機能一覧を表示させるホットキー(&H):";
            // 
            // key_popupMenuHotKey
            // 
            this.key_popupMenuHotKey.HotKey = System.Windows.Forms.Keys.None;
            this.key_popupMenuHotKey.Location = new System.Drawing.Point(201, 155);
            this.key_popupMenuHotKey.Name = "key_popupMenuHotKey";
            this.key_popupMenuHotKey.Size = new System.Drawing.Size(150, 19);
            this.key_popupMenuHotKey.TabIndex = 3;
            // 
            // lbl_menuHotKey
            // 
            this.lbl_menuHotKey.AutoSize = true;
            this.lbl_menuHotKey.Location = new System.Drawing.Point(12, 183);
            this.lbl_menuHotKey.Name = "lbl_menuHotKey";
            this.lbl_menuHotKey.Size = new System.Drawing.Size(164, 12);
            this.lbl_menuHotKey.TabIndex = 6;
            this.lbl_menuHotKey.Text = "メニューを表示させるホットキー(&M):";
            // 
            // key_menuHotKey
            // 
            this.key_menuHotKey.HotKey = System.Windows.Forms.Keys.None;
            this.key_menuHotKey.Location = new System.Drawing.Point(201, 180);
            this.key_menuHotKey.Name = "key_menuHotKey";
            this.key_menuHotKey.Size = new System.Drawing.Size(150, 19);
            this.key_menuHotKey.TabIndex = 7;
            // 
            // chk_showTaskTrayIcon
            // 
            this.chk_showTaskTrayIcon.AutoSize = true;
            this.chk_showTaskTrayIcon.Location = new System.Drawing.Point(12, 234);
            this.chk_showTaskTrayIcon.Name = "chk_showTaskTrayIcon";
            this.chk_showTaskTrayIcon.Size = new System.Drawing.Size(187, 16);
            this.chk_showTaskTrayIcon.TabIndex = 14;
            this.chk_showTaskTrayIcon.Text = "タスクトレイにアイコンを表示する(&C)";
            this.chk_showTaskTrayIcon.UseVisualStyleBackColor = true;
            // 
            // cmd_ok
            // 
            this.cmd_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_ok.Location = new System.Drawing.Point(314, 293);
            this.cmd_ok.Name = "cmd_ok";
            this.cmd_ok.Size = new System.Drawing.Size(75, 23);
            this.cmd_ok.TabIndex = 18;
            this.cmd_ok.Text = "OK";
            this.cmd_ok.UseVisualStyleBackColor = true;
            this.cmd_ok.Click += new System.EventHandler(this.cmd_ok_Click);
            // 
            // cmd_cancel
            // 
            this.cmd_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_cancel.Location = new System.Drawing.Point(395, 293);
            this.cmd_cancel.Name = "cmd_cancel";
            this.cmd_cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_cancel.TabIndex = 19;
            this.cmd_cancel.Text = "キャンセル";
            this.cmd_cancel.UseVisualStyleBackColor = true;
            // 
            // lbl_toggleHotKey
            // 
            this.lbl_toggleHotKey.AutoSize = true;
            this.lbl_toggleHotKey.Location = new System.Drawing.Point(12, 208);
            this.lbl_toggleHotKey.Name = "lbl_toggleHotKey";
            this.lbl_toggleHotKey.Size = new System.Drawing.Size(183, 12);
            this.lbl_toggleHotKey.TabIndex = 10;
            this.lbl_toggleHotKey.Text = "ホットキーの有効/無効の切り替え(&G):";
            // 
            // key_toggleHotKey
            // 
            this.key_toggleHotKey.HotKey = System.Windows.Forms.Keys.None;
            this.key_toggleHotKey.Location = new System.Drawing.Point(201, 205);
            this.key_toggleHotKey.Name = "key_toggleHotKey";
            this.key_toggleHotKey.Size = new System.Drawing.Size(150, 19);
            this.key_toggleHotKey.TabIndex = 11;
            // 
            // lbl_pluginFolder
            // 
            this.lbl_pluginFolder.AutoSize = true;
            this.lbl_pluginFolder.Location = new System.Drawing.Point(12, 259);
            this.lbl_pluginFolder.Name = "lbl_pluginFolder";
            this.lbl_pluginFolder.Size = new System.Drawing.Size(101, 12);
            this.lbl_pluginFolder.TabIndex = 15;
            this.lbl_pluginFolder.Text = "プラグインフォルダ(&F):";
            // 
            // txt_pluginFolder
            // 
            this.txt_pluginFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_pluginFolder.Location = new System.Drawing.Point(117, 256);
            this.txt_pluginFolder.Name = "txt_pluginFolder";
            this.txt_pluginFolder.Size = new System.Drawing.Size(287, 19);
            this.txt_pluginFolder.TabIndex = 16;
            // 
            // cmd_pluginFolder
            // 
            this.cmd_pluginFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_pluginFolder.Location = new System.Drawing.Point(410, 254);
            this.cmd_pluginFolder.Name = "cmd_pluginFolder";
            this.cmd_pluginFolder.Size = new System.Drawing.Size(60, 23);
            this.cmd_pluginFolder.TabIndex = 17;
            this.cmd_pluginFolder.Text = "参照(&B)";
            this.cmd_pluginFolder.UseVisualStyleBackColor = true;
            this.cmd_pluginFolder.Click += new System.EventHandler(this.cmd_pluginFolder_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "HKLaunch.NETのプラグインフォルダを指定してください。";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(357, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "+";
            // 
            // chk_popupMenuHotKeyLWin
            // 
            this.chk_popupMenuHotKeyLWin.AutoSize = true;
            this.chk_popupMenuHotKeyLWin.Location = new System.Drawing.Point(374, 157);
            this.chk_popupMenuHotKeyLWin.Name = "chk_popupMenuHotKeyLWin";
            this.chk_popupMenuHotKeyLWin.Size = new System.Drawing.Size(88, 16);
            this.chk_popupMenuHotKeyLWin.TabIndex = 5;
            this.chk_popupMenuHotKeyLWin.Text = "&Windowsキー";
            this.chk_popupMenuHotKeyLWin.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 183);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "+";
            // 
            // chk_menuHotKeyLWin
            // 
            this.chk_menuHotKeyLWin.AutoSize = true;
            this.chk_menuHotKeyLWin.Location = new System.Drawing.Point(374, 182);
            this.chk_menuHotKeyLWin.Name = "chk_menuHotKeyLWin";
            this.chk_menuHotKeyLWin.Size = new System.Drawing.Size(88, 16);
            this.chk_menuHotKeyLWin.TabIndex = 9;
            this.chk_menuHotKeyLWin.Text = "W&indowsキー";
            this.chk_menuHotKeyLWin.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(357, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "+";
            // 
            // chk_toggleHotKeyLWin
            // 
            this.chk_toggleHotKeyLWin.AutoSize = true;
            this.chk_toggleHotKeyLWin.Location = new System.Drawing.Point(374, 207);
            this.chk_toggleHotKeyLWin.Name = "chk_toggleHotKeyLWin";
            this.chk_toggleHotKeyLWin.Size = new System.Drawing.Size(88, 16);
            this.chk_toggleHotKeyLWin.TabIndex = 13;
            this.chk_toggleHotKeyLWin.Text = "Wi&ndowsキー";
            this.chk_toggleHotKeyLWin.UseVisualStyleBackColor = true;
            // 
            // form_option
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmd_cancel;
            this.ClientSize = new System.Drawing.Size(482, 328);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chk_toggleHotKeyLWin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chk_menuHotKeyLWin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chk_popupMenuHotKeyLWin);
            this.Controls.Add(this.cmd_pluginFolder);
            this.Controls.Add(this.txt_pluginFolder);
            this.Controls.Add(this.lbl_pluginFolder);
            this.Controls.Add(this.key_toggleHotKey);
            this.Controls.Add(this.lbl_toggleHotKey);
            this.Controls.Add(this.cmd_cancel);
            this.Controls.Add(this.cmd_ok);
            this.Controls.Add(this.chk_showTaskTrayIcon);
            this.Controls.Add(this.key_menuHotKey);
            this.Controls.Add(this.lbl_menuHotKey);
            this.Controls.Add(this.key_popupMenuHotKey);
            this.Controls.Add(this.lbl_popupMenuHotKey);
            this.Controls.Add(this.grp_button);
            this.Controls.Add(this.chk_showButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_option";
            this.SaveWindowLocation = true;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.form_option_Load);
            this.grp_button.ResumeLayout(false);
            this.grp_button.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_opacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.CheckBox chk_showButton;
        private System.Windows.Forms.GroupBox grp_button;
        private System.Windows.Forms.CheckBox chk_topMost;
        private System.Windows.Forms.Label lbl_opacity;
        private System.Windows.Forms.NumericUpDown num_opacity;
        private System.Windows.Forms.RadioButton rad_largeIcon;
        private System.Windows.Forms.RadioButton rad_smallIcon;
        private System.Windows.Forms.Label lbl_iconSize;
        private System.Windows.Forms.Label lbl_flowDirection;
        private System.Windows.Forms.ComboBox cmb_flowDirection;
        private System.Windows.Forms.Label lbl_popupMenuHotKey;
        private HotkeyControl key_popupMenuHotKey;
        private System.Windows.Forms.Label lbl_menuHotKey;
        private HotkeyControl key_menuHotKey;
        private System.Windows.Forms.CheckBox chk_showTaskTrayIcon;
        private System.Windows.Forms.Button cmd_ok;
        private System.Windows.Forms.Button cmd_cancel;
        private System.Windows.Forms.Label lbl_toggleHotKey;
        private HotkeyControl key_toggleHotKey;
        private System.Windows.Forms.Label lbl_pluginFolder;
        private System.Windows.Forms.TextBox txt_pluginFolder;
        private System.Windows.Forms.Button cmd_pluginFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chk_popupMenuHotKeyLWin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chk_menuHotKeyLWin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chk_toggleHotKeyLWin;

    }
}
