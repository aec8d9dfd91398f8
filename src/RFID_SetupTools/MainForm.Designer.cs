namespace RFID_SetupTools
{
    partial class MainForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源，則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblDeviceFirmware = new System.Windows.Forms.Label();
            this.comboDigitsLength_S50 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboForceCR_S50 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnWriteConfiguration = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageS50 = new System.Windows.Forms.TabPage();
            this.tbxS50Card = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioReadUID_S50 = new System.Windows.Forms.RadioButton();
            this.radioReadDataBlock_S50 = new System.Windows.Forms.RadioButton();
            this.tabPageUltraLight = new System.Windows.Forms.TabPage();
            this.chkEnabledUID_UltraLight = new System.Windows.Forms.CheckBox();
            this.tbxUltraLightCard = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboForceCR_UltraLight = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboDigitsLength_UltraLight = new System.Windows.Forms.ComboBox();
            this.tabReaderTest = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.btnClearText = new System.Windows.Forms.Button();
            this.tbxTestingInput = new System.Windows.Forms.TextBox();
            this.btnExitApplication = new System.Windows.Forms.Button();
            this.pictureCaldanexLogo = new System.Windows.Forms.PictureBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.ckb_Leading_code = new System.Windows.Forms.CheckBox();
            this.tbx_leading_code = new System.Windows.Forms.TextBox();
            this.ckb_Ending_code = new System.Windows.Forms.CheckBox();
            this.tbx_ending_code = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPageS50.SuspendLayout();
            this.tabPageUltraLight.SuspendLayout();
            this.tabReaderTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCaldanexLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDeviceFirmware
            // 
            this.lblDeviceFirmware.AutoSize = true;
            this.lblDeviceFirmware.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDeviceFirmware.Location = new System.Drawing.Point(12, 9);
            this.lblDeviceFirmware.Name = "lblDeviceFirmware";
            this.lblDeviceFirmware.Size = new System.Drawing.Size(128, 19);
            this.lblDeviceFirmware.TabIndex = 1;
            this.lblDeviceFirmware.Text = "Device Firmware:";
            // 
            // comboDigitsLength_S50
            // 
            this.comboDigitsLength_S50.FormattingEnabled = true;
            this.comboDigitsLength_S50.Items.AddRange(new object[] {
            "Free",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboDigitsLength_S50.Location = new System.Drawing.Point(35, 81);
            this.comboDigitsLength_S50.Name = "comboDigitsLength_S50";
            this.comboDigitsLength_S50.Size = new System.Drawing.Size(78, 20);
            this.comboDigitsLength_S50.TabIndex = 4;
            this.comboDigitsLength_S50.SelectedIndexChanged += new System.EventHandler(this.comboDigitsLength_S50_SelectedIndexChanged);
            this.comboDigitsLength_S50.MouseEnter += new System.EventHandler(this.comboDigitsLength_S50_MouseEnter);
            this.comboDigitsLength_S50.MouseLeave += new System.EventHandler(this.ComponentMouseLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "UID Data Length:";
            // 
            // comboForceCR_S50
            // 
            this.comboForceCR_S50.FormattingEnabled = true;
            this.comboForceCR_S50.Items.AddRange(new object[] {
            "None",
            "Enter",
            "TAB"});
            this.comboForceCR_S50.Location = new System.Drawing.Point(86, 112);
            this.comboForceCR_S50.Name = "comboForceCR_S50";
            this.comboForceCR_S50.Size = new System.Drawing.Size(77, 20);
            this.comboForceCR_S50.TabIndex = 6;
            this.comboForceCR_S50.SelectedIndexChanged += new System.EventHandler(this.comboForceCR_S50_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "Termination:";
            // 
            // btnWriteConfiguration
            // 
            this.btnWriteConfiguration.Location = new System.Drawing.Point(16, 272);
            this.btnWriteConfiguration.Name = "btnWriteConfiguration";
            this.btnWriteConfiguration.Size = new System.Drawing.Size(135, 23);
            this.btnWriteConfiguration.TabIndex = 8;
            this.btnWriteConfiguration.Text = "Write Configuration";
            this.btnWriteConfiguration.UseVisualStyleBackColor = true;
            this.btnWriteConfiguration.Click += new System.EventHandler(this.btnWriteConfiguration_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageS50);
            this.tabControl1.Controls.Add(this.tabPageUltraLight);
            this.tabControl1.Controls.Add(this.tabReaderTest);
            this.tabControl1.Location = new System.Drawing.Point(16, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(364, 168);
            this.tabControl1.TabIndex = 9;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageS50
            // 
            this.tabPageS50.Controls.Add(this.tbxS50Card);
            this.tabPageS50.Controls.Add(this.label3);
            this.tabPageS50.Controls.Add(this.radioReadUID_S50);
            this.tabPageS50.Controls.Add(this.comboForceCR_S50);
            this.tabPageS50.Controls.Add(this.radioReadDataBlock_S50);
            this.tabPageS50.Controls.Add(this.label2);
            this.tabPageS50.Controls.Add(this.label1);
            this.tabPageS50.Controls.Add(this.comboDigitsLength_S50);
            this.tabPageS50.Location = new System.Drawing.Point(4, 21);
            this.tabPageS50.Name = "tabPageS50";
            this.tabPageS50.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageS50.Size = new System.Drawing.Size(356, 143);
            this.tabPageS50.TabIndex = 0;
            this.tabPageS50.Text = "S50(1K) Card";
            this.tabPageS50.UseVisualStyleBackColor = true;
            // 
            // tbxS50Card
            // 
            this.tbxS50Card.Location = new System.Drawing.Point(175, 12);
            this.tbxS50Card.Multiline = true;
            this.tbxS50Card.Name = "tbxS50Card";
            this.tbxS50Card.ReadOnly = true;
            this.tbxS50Card.Size = new System.Drawing.Size(165, 122);
            this.tbxS50Card.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(119, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Digits.";
            // 
            // radioReadUID_S50
            // 
            this.radioReadUID_S50.AutoSize = true;
            this.radioReadUID_S50.Location = new System.Drawing.Point(17, 39);
            this.radioReadUID_S50.Name = "radioReadUID_S50";
            this.radioReadUID_S50.Size = new System.Drawing.Size(96, 16);
            this.radioReadUID_S50.TabIndex = 1;
            this.radioReadUID_S50.Text = "Read UID Only";
            this.radioReadUID_S50.UseVisualStyleBackColor = true;
            this.radioReadUID_S50.MouseLeave += new System.EventHandler(this.ComponentMouseLeave);
            this.radioReadUID_S50.MouseEnter += new System.EventHandler(this.radioReadUID_S50_MouseEnter);
            this.radioReadUID_S50.CheckedChanged += new System.EventHandler(this.ReadDataMode_S50_CheckedChanged);
            // 
            // radioReadDataBlock_S50
            // 
            this.radioReadDataBlock_S50.AutoSize = true;
            this.radioReadDataBlock_S50.Checked = true;
            this.radioReadDataBlock_S50.Location = new System.Drawing.Point(17, 15);
            this.radioReadDataBlock_S50.Name = "radioReadDataBlock_S50";
            this.radioReadDataBlock_S50.Size = new System.Drawing.Size(102, 16);
            this.radioReadDataBlock_S50.TabIndex = 0;
            this.radioReadDataBlock_S50.TabStop = true;
            this.radioReadDataBlock_S50.Text = "Read Block Data";
            this.radioReadDataBlock_S50.UseVisualStyleBackColor = true;
            this.radioReadDataBlock_S50.MouseLeave += new System.EventHandler(this.ComponentMouseLeave);
            this.radioReadDataBlock_S50.MouseEnter += new System.EventHandler(this.radioReadDataBlock_S50_MouseEnter);
            this.radioReadDataBlock_S50.CheckedChanged += new System.EventHandler(this.ReadDataMode_S50_CheckedChanged);
            // 
            // tabPageUltraLight
            // 
            this.tabPageUltraLight.Controls.Add(this.chkEnabledUID_UltraLight);
            this.tabPageUltraLight.Controls.Add(this.tbxUltraLightCard);
            this.tabPageUltraLight.Controls.Add(this.label4);
            this.tabPageUltraLight.Controls.Add(this.comboForceCR_UltraLight);
            this.tabPageUltraLight.Controls.Add(this.label5);
            this.tabPageUltraLight.Controls.Add(this.label6);
            this.tabPageUltraLight.Controls.Add(this.comboDigitsLength_UltraLight);
            this.tabPageUltraLight.Location = new System.Drawing.Point(4, 21);
            this.tabPageUltraLight.Name = "tabPageUltraLight";
            this.tabPageUltraLight.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUltraLight.Size = new System.Drawing.Size(356, 143);
            this.tabPageUltraLight.TabIndex = 1;
            this.tabPageUltraLight.Text = "Ultra Light Card";
            this.tabPageUltraLight.UseVisualStyleBackColor = true;
            // 
            // chkEnabledUID_UltraLight
            // 
            this.chkEnabledUID_UltraLight.AutoSize = true;
            this.chkEnabledUID_UltraLight.Location = new System.Drawing.Point(17, 39);
            this.chkEnabledUID_UltraLight.Name = "chkEnabledUID_UltraLight";
            this.chkEnabledUID_UltraLight.Size = new System.Drawing.Size(112, 16);
            this.chkEnabledUID_UltraLight.TabIndex = 17;
            this.chkEnabledUID_UltraLight.Text = "Enabled Read UID";
            this.chkEnabledUID_UltraLight.UseVisualStyleBackColor = true;
            this.chkEnabledUID_UltraLight.MouseLeave += new System.EventHandler(this.ComponentMouseLeave);
            this.chkEnabledUID_UltraLight.MouseEnter += new System.EventHandler(this.chkEnabledUID_UltraLight_MouseEnter);
            this.chkEnabledUID_UltraLight.CheckedChanged += new System.EventHandler(this.chkEnabledUID_UltraLight_CheckedChanged);
            // 
            // tbxUltraLightCard
            // 
            this.tbxUltraLightCard.Location = new System.Drawing.Point(175, 12);
            this.tbxUltraLightCard.Multiline = true;
            this.tbxUltraLightCard.Name = "tbxUltraLightCard";
            this.tbxUltraLightCard.ReadOnly = true;
            this.tbxUltraLightCard.Size = new System.Drawing.Size(165, 122);
            this.tbxUltraLightCard.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "Digits.";
            // 
            // comboForceCR_UltraLight
            // 
            this.comboForceCR_UltraLight.FormattingEnabled = true;
            this.comboForceCR_UltraLight.Items.AddRange(new object[] {
            "None",
            "Enter",
            "TAB"});
            this.comboForceCR_UltraLight.Location = new System.Drawing.Point(86, 112);
            this.comboForceCR_UltraLight.Name = "comboForceCR_UltraLight";
            this.comboForceCR_UltraLight.Size = new System.Drawing.Size(77, 20);
            this.comboForceCR_UltraLight.TabIndex = 12;
            this.comboForceCR_UltraLight.SelectedIndexChanged += new System.EventHandler(this.comboForceCR_UltraLight_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "Termination:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "UID Data Length:";
            // 
            // comboDigitsLength_UltraLight
            // 
            this.comboDigitsLength_UltraLight.FormattingEnabled = true;
            this.comboDigitsLength_UltraLight.Items.AddRange(new object[] {
            "Free",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboDigitsLength_UltraLight.Location = new System.Drawing.Point(35, 81);
            this.comboDigitsLength_UltraLight.Name = "comboDigitsLength_UltraLight";
            this.comboDigitsLength_UltraLight.Size = new System.Drawing.Size(78, 20);
            this.comboDigitsLength_UltraLight.TabIndex = 10;
            this.comboDigitsLength_UltraLight.SelectedIndexChanged += new System.EventHandler(this.comboDigitsLength_UltraLight_SelectedIndexChanged);
            this.comboDigitsLength_UltraLight.MouseEnter += new System.EventHandler(this.comboDigitsLength_UltraLight_MouseEnter);
            this.comboDigitsLength_UltraLight.MouseLeave += new System.EventHandler(this.ComponentMouseLeave);
            // 
            // tabReaderTest
            // 
            this.tabReaderTest.Controls.Add(this.label7);
            this.tabReaderTest.Controls.Add(this.btnClearText);
            this.tabReaderTest.Controls.Add(this.tbxTestingInput);
            this.tabReaderTest.Location = new System.Drawing.Point(4, 21);
            this.tabReaderTest.Name = "tabReaderTest";
            this.tabReaderTest.Size = new System.Drawing.Size(356, 143);
            this.tabReaderTest.TabIndex = 2;
            this.tabReaderTest.Text = "Reader Test";
            this.tabReaderTest.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(188, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "Put your card or tag close to the reader.";
            // 
            // btnClearText
            // 
            this.btnClearText.Location = new System.Drawing.Point(255, 7);
            this.btnClearText.Name = "btnClearText";
            this.btnClearText.Size = new System.Drawing.Size(86, 23);
            this.btnClearText.TabIndex = 1;
            this.btnClearText.Text = "Clear Text";
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new System.EventHandler(this.btnClearText_Click);
            // 
            // tbxTestingInput
            // 
            this.tbxTestingInput.AcceptsTab = true;
            this.tbxTestingInput.Location = new System.Drawing.Point(13, 36);
            this.tbxTestingInput.Multiline = true;
            this.tbxTestingInput.Name = "tbxTestingInput";
            this.tbxTestingInput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxTestingInput.Size = new System.Drawing.Size(328, 100);
            this.tbxTestingInput.TabIndex = 0;
            // 
            // btnExitApplication
            // 
            this.btnExitApplication.Location = new System.Drawing.Point(278, 272);
            this.btnExitApplication.Name = "btnExitApplication";
            this.btnExitApplication.Size = new System.Drawing.Size(102, 23);
            this.btnExitApplication.TabIndex = 10;
            this.btnExitApplication.Text = "Exit Application";
            this.btnExitApplication.UseVisualStyleBackColor = true;
            this.btnExitApplication.Click += new System.EventHandler(this.btnExitApplication_Click);
            // 
            // pictureCaldanexLogo
            // 
            this.pictureCaldanexLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureCaldanexLogo.Image = global::RFID_SetupTools.Properties.Resources.Caldanex;
            this.pictureCaldanexLogo.Location = new System.Drawing.Point(210, 5);
            this.pictureCaldanexLogo.Name = "pictureCaldanexLogo";
            this.pictureCaldanexLogo.Size = new System.Drawing.Size(170, 35);
            this.pictureCaldanexLogo.TabIndex = 11;
            this.pictureCaldanexLogo.TabStop = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ckb_Leading_code
            // 
            this.ckb_Leading_code.AutoSize = true;
            this.ckb_Leading_code.Location = new System.Drawing.Point(16, 221);
            this.ckb_Leading_code.Name = "ckb_Leading_code";
            this.ckb_Leading_code.Size = new System.Drawing.Size(90, 16);
            this.ckb_Leading_code.TabIndex = 18;
            this.ckb_Leading_code.Text = "Leading Code";
            this.ckb_Leading_code.UseVisualStyleBackColor = true;
            // 
            // tbx_leading_code
            // 
            this.tbx_leading_code.Location = new System.Drawing.Point(16, 243);
            this.tbx_leading_code.Name = "tbx_leading_code";
            this.tbx_leading_code.Size = new System.Drawing.Size(63, 22);
            this.tbx_leading_code.TabIndex = 19;
            this.tbx_leading_code.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ckb_Ending_code
            // 
            this.ckb_Ending_code.AutoSize = true;
            this.ckb_Ending_code.Location = new System.Drawing.Point(131, 221);
            this.ckb_Ending_code.Name = "ckb_Ending_code";
            this.ckb_Ending_code.Size = new System.Drawing.Size(86, 16);
            this.ckb_Ending_code.TabIndex = 20;
            this.ckb_Ending_code.Text = "Ending_code";
            this.ckb_Ending_code.UseVisualStyleBackColor = true;
            // 
            // tbx_ending_code
            // 
            this.tbx_ending_code.Location = new System.Drawing.Point(131, 243);
            this.tbx_ending_code.Name = "tbx_ending_code";
            this.tbx_ending_code.Size = new System.Drawing.Size(63, 22);
            this.tbx_ending_code.TabIndex = 21;
            this.tbx_ending_code.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 298);
            this.Controls.Add(this.tbx_ending_code);
            this.Controls.Add(this.ckb_Ending_code);
            this.Controls.Add(this.tbx_leading_code);
            this.Controls.Add(this.ckb_Leading_code);
            this.Controls.Add(this.pictureCaldanexLogo);
            this.Controls.Add(this.btnExitApplication);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnWriteConfiguration);
            this.Controls.Add(this.lblDeviceFirmware);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Caldanex RFID Setup Tool";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageS50.ResumeLayout(false);
            this.tabPageS50.PerformLayout();
            this.tabPageUltraLight.ResumeLayout(false);
            this.tabPageUltraLight.PerformLayout();
            this.tabReaderTest.ResumeLayout(false);
            this.tabReaderTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCaldanexLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDeviceFirmware;
        private System.Windows.Forms.ComboBox comboDigitsLength_S50;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboForceCR_S50;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWriteConfiguration;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageS50;
        private System.Windows.Forms.TabPage tabPageUltraLight;
        private System.Windows.Forms.RadioButton radioReadUID_S50;
        private System.Windows.Forms.RadioButton radioReadDataBlock_S50;
        private System.Windows.Forms.TextBox tbxS50Card;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxUltraLightCard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboForceCR_UltraLight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboDigitsLength_UltraLight;
        private System.Windows.Forms.Button btnExitApplication;
        private System.Windows.Forms.PictureBox pictureCaldanexLogo;
        private System.Windows.Forms.TabPage tabReaderTest;
        private System.Windows.Forms.Button btnClearText;
        private System.Windows.Forms.TextBox tbxTestingInput;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkEnabledUID_UltraLight;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.CheckBox ckb_Leading_code;
        private System.Windows.Forms.TextBox tbx_leading_code;
        private System.Windows.Forms.CheckBox ckb_Ending_code;
        private System.Windows.Forms.TextBox tbx_ending_code;
    }
}
