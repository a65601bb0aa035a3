namespace 第三代915发卡器V2.FormUI
{
    partial class UpgradeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeForm));
            this.mBtnStart = new CCWin.SkinControl.SkinButton();
            this.mBtnOpenFile = new CCWin.SkinControl.SkinButton();
            this.mTextFileSize = new CCWin.SkinControl.SkinWaterTextBox();
            this.mTextFileName = new CCWin.SkinControl.SkinWaterTextBox();
            this.mLabFileSize = new System.Windows.Forms.Label();
            this.mLabFilePath = new System.Windows.Forms.Label();
            this.mGroupFirmData = new CCWin.SkinControl.SkinGroupBox();
            this.mRichTextBin = new System.Windows.Forms.RichTextBox();
            this.mProgressBar = new CCWin.SkinControl.SkinProgressBar();
            this.mGroupFirmData.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBtnStart
            // 
            this.mBtnStart.BackColor = System.Drawing.Color.Transparent;
            this.mBtnStart.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.mBtnStart.DownBack = ((System.Drawing.Image)(resources.GetObject("mBtnStart.DownBack")));
            this.mBtnStart.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.mBtnStart.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mBtnStart.ForeColor = System.Drawing.Color.Black;
            this.mBtnStart.Location = new System.Drawing.Point(576, 68);
            this.mBtnStart.MouseBack = ((System.Drawing.Image)(resources.GetObject("mBtnStart.MouseBack")));
            this.mBtnStart.Name = "mBtnStart";
            this.mBtnStart.NormlBack = ((System.Drawing.Image)(resources.GetObject("mBtnStart.NormlBack")));
            this.mBtnStart.Size = new System.Drawing.Size(115, 35);
            this.mBtnStart.TabIndex = 6;
            this.mBtnStart.Text = "Start";
            this.mBtnStart.UseVisualStyleBackColor = false;
            this.mBtnStart.Click += new System.EventHandler(this.mBtnStart_Click);
            // 
            // mBtnOpenFile
            // 
            this.mBtnOpenFile.BackColor = System.Drawing.Color.Transparent;
            this.mBtnOpenFile.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.mBtnOpenFile.DownBack = ((System.Drawing.Image)(resources.GetObject("mBtnOpenFile.DownBack")));
            this.mBtnOpenFile.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.mBtnOpenFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mBtnOpenFile.ForeColor = System.Drawing.Color.Black;
            this.mBtnOpenFile.Location = new System.Drawing.Point(576, 21);
            this.mBtnOpenFile.MouseBack = ((System.Drawing.Image)(resources.GetObject("mBtnOpenFile.MouseBack")));
            this.mBtnOpenFile.Name = "mBtnOpenFile";
            this.mBtnOpenFile.NormlBack = ((System.Drawing.Image)(resources.GetObject("mBtnOpenFile.NormlBack")));
            this.mBtnOpenFile.Size = new System.Drawing.Size(115, 35);
            this.mBtnOpenFile.TabIndex = 7;
            this.mBtnOpenFile.Text = "Open File";
            this.mBtnOpenFile.UseVisualStyleBackColor = false;
            this.mBtnOpenFile.Click += new System.EventHandler(this.mBtnOpenFile_Click);
            // 
            // mTextFileSize
            // 
            this.mTextFileSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextFileSize.BackColor = System.Drawing.Color.White;
            this.mTextFileSize.ForeColor = System.Drawing.Color.Black;
            this.mTextFileSize.Location = new System.Drawing.Point(92, 73);
            this.mTextFileSize.Name = "mTextFileSize";
            this.mTextFileSize.ReadOnly = true;
            this.mTextFileSize.Size = new System.Drawing.Size(449, 23);
            this.mTextFileSize.TabIndex = 87;
            this.mTextFileSize.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.mTextFileSize.WaterText = "";
            // 
            // mTextFileName
            // 
            this.mTextFileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextFileName.BackColor = System.Drawing.Color.White;
            this.mTextFileName.ForeColor = System.Drawing.Color.Black;
            this.mTextFileName.Location = new System.Drawing.Point(92, 27);
            this.mTextFileName.Name = "mTextFileName";
            this.mTextFileName.ReadOnly = true;
            this.mTextFileName.Size = new System.Drawing.Size(449, 23);
            this.mTextFileName.TabIndex = 86;
            this.mTextFileName.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.mTextFileName.WaterText = "";
            // 
            // mLabFileSize
            // 
            this.mLabFileSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mLabFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFileSize.ForeColor = System.Drawing.Color.White;
            this.mLabFileSize.Location = new System.Drawing.Point(11, 76);
            this.mLabFileSize.Name = "mLabFileSize";
            this.mLabFileSize.Size = new System.Drawing.Size(75, 17);
            this.mLabFileSize.TabIndex = 84;
            this.mLabFileSize.Text = "FileSize";
            this.mLabFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFilePath
            // 
            this.mLabFilePath.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mLabFilePath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFilePath.ForeColor = System.Drawing.Color.White;
            this.mLabFilePath.Location = new System.Drawing.Point(11, 30);
            this.mLabFilePath.Name = "mLabFilePath";
            this.mLabFilePath.Size = new System.Drawing.Size(77, 17);
            this.mLabFilePath.TabIndex = 85;
            this.mLabFilePath.Text = "FilePath";
            this.mLabFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mGroupFirmData
            // 
            this.mGroupFirmData.BackColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.mGroupFirmData.BorderColor = System.Drawing.Color.Gainsboro;
            this.mGroupFirmData.Controls.Add(this.mRichTextBin);
            this.mGroupFirmData.ForeColor = System.Drawing.Color.White;
            this.mGroupFirmData.Location = new System.Drawing.Point(11, 115);
            this.mGroupFirmData.Name = "mGroupFirmData";
            this.mGroupFirmData.RectBackColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.mGroupFirmData.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.mGroupFirmData.Size = new System.Drawing.Size(709, 219);
            this.mGroupFirmData.TabIndex = 88;
            this.mGroupFirmData.TabStop = false;
            this.mGroupFirmData.Text = "Firmware data";
            this.mGroupFirmData.TitleBorderColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.mGroupFirmData.TitleRectBackColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.mGroupFirmData.TitleRoundStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // mRichTextBin
            // 
            this.mRichTextBin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mRichTextBin.BackColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.mRichTextBin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mRichTextBin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mRichTextBin.ForeColor = System.Drawing.Color.White;
            this.mRichTextBin.Location = new System.Drawing.Point(6, 22);
            this.mRichTextBin.Name = "mRichTextBin";
            this.mRichTextBin.ReadOnly = true;
            this.mRichTextBin.Size = new System.Drawing.Size(697, 191);
            this.mRichTextBin.TabIndex = 78;
            this.mRichTextBin.Text = "";
            // 
            // mProgressBar
            // 
            this.mProgressBar.Back = null;
            this.mProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.mProgressBar.BarBack = null;
            this.mProgressBar.BarRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.mProgressBar.ForeColor = System.Drawing.Color.Blue;
            this.mProgressBar.Location = new System.Drawing.Point(12, 339);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.mProgressBar.Size = new System.Drawing.Size(708, 15);
            this.mProgressBar.TabIndex = 89;
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(88, 93, 99);
            this.ClientSize = new System.Drawing.Size(731, 357);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mGroupFirmData);
            this.Controls.Add(this.mTextFileSize);
            this.Controls.Add(this.mTextFileName);
            this.Controls.Add(this.mLabFileSize);
            this.Controls.Add(this.mLabFilePath);
            this.Controls.Add(this.mBtnStart);
            this.Controls.Add(this.mBtnOpenFile);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "UpgradeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpgradeForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpgradeForm_FormClosed);
            this.Load += new System.EventHandler(this.UpgradeForm_Load);
            this.mGroupFirmData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CCWin.SkinControl.SkinButton mBtnStart;
        private CCWin.SkinControl.SkinButton mBtnOpenFile;
        private CCWin.SkinControl.SkinWaterTextBox mTextFileSize;
        private CCWin.SkinControl.SkinWaterTextBox mTextFileName;
        private System.Windows.Forms.Label mLabFileSize;
        private System.Windows.Forms.Label mLabFilePath;
        private CCWin.SkinControl.SkinGroupBox mGroupFirmData;
        private CCWin.SkinControl.SkinProgressBar mProgressBar;
        private System.Windows.Forms.RichTextBox mRichTextBin;
    }
}
