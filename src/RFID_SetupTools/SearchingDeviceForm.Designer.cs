namespace RFID_SetupTools
{
    partial class SearchingDeviceForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受處め件，則為 true，否則為 false。</param>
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
            this.lblSearchingDevice = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSearchingDevice
            // 
            this.lblSearchingDevice.AutoSize = true;
            this.lblSearchingDevice.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchingDevice.Location = new System.Drawing.Point(12, 20);
            this.lblSearchingDevice.Name = "lblSearchingDevice";
            this.lblSearchingDevice.Size = new System.Drawing.Size(296, 19);
            this.lblSearchingDevice.TabIndex = 0;
            this.lblSearchingDevice.Text = "Searching Caldanex RFID reader, please wait...";
            // 
            // SearchingDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblSearchingDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SearchingDeviceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Caldanex RFID Setup Tool";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSearchingDevice;
    }
}
