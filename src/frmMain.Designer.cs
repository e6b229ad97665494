namespace SyncCopy
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnInfo = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCopyFromRToL = new System.Windows.Forms.Button();
            this.btnCopyFromLToR = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv1 = new System.Windows.Forms.TreeView();
            this.tv2 = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOverwriteRightFromLeft = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnOverwriteRightFromLeft);
            this.panel1.Controls.Add(this.btnInfo);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnCopyFromRToL);
            this.panel1.Controls.Add(this.btnCopyFromLToR);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnSetting);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 54);
            this.panel1.TabIndex = 0;
            // 
            // btnInfo
            // 
            this.btnInfo.Location = new System.Drawing.Point(544, 4);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(75, 23);
            this.btnInfo.TabIndex = 5;
            this.btnInfo.Text = "情報";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(625, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCopyFromRToL
            // 
            this.btnCopyFromRToL.Location = new System.Drawing.Point(500, 28);
            this.btnCopyFromRToL.Name = "btnCopyFromRToL";
            this.btnCopyFromRToL.Size = new System.Drawing.Size(200, 23);
            this.btnCopyFromRToL.TabIndex = 3;
            this.btnCopyFromRToL.Text = "右の選択フォルダを左に上書きコピー";
            this.btnCopyFromRToL.UseVisualStyleBackColor = true;
            this.btnCopyFromRToL.Click += new System.EventHandler(this.btnCopyFromRToL_Click);
            // 
            // btnCopyFromLToR
            // 
            this.btnCopyFromLToR.Location = new System.Drawing.Point(294, 28);
            this.btnCopyFromLToR.Name = "btnCopyFromLToR";
            this.btnCopyFromLToR.Size = new System.Drawing.Size(200, 23);
            this.btnCopyFromLToR.TabIndex = 2;
            this.btnCopyFromLToR.Text = "左の選択フォルダを右に上書きコピー";
            this.btnCopyFromLToR.UseVisualStyleBackColor = true;
            this.btnCopyFromLToR.Click += new System.EventHandler(this.btnCopyFromLToR_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(187, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "ゴミ箱へ";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(4, 4);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(75, 23);
            this.btnSetting.TabIndex = 0;
            this.btnSetting.Text = "設定";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 54);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tv1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tv2);
            this.splitContainer1.Size = new System.Drawing.Size(712, 388);
            this.splitContainer1.SplitterDistance = 237;
            this.splitContainer1.TabIndex = 1;
            // 
            // tv1
            // 
            this.tv1.AllowDrop = true;
            this.tv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv1.Location = new System.Drawing.Point(0, 0);
            this.tv1.Name = "tv1";
            this.tv1.Size = new System.Drawing.Size(237, 388);
            this.tv1.TabIndex = 0;
            this.tv1.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tv1_NodeMouseHover);
            this.tv1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv1_NodeMouseClick);
            this.tv1.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv1_DragDrop);
            this.tv1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tv1_DragEnter);
            // 
            // tv2
            // 
            this.tv2.AllowDrop = true;
            this.tv2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv2.Location = new System.Drawing.Point(0, 0);
            this.tv2.Name = "tv2";
            this.tv2.Size = new System.Drawing.Size(471, 388);
            this.tv2.TabIndex = 0;
            this.tv2.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tv2_NodeMouseHover);
            this.tv2.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv2_NodeMouseClick);
            this.tv2.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv2_DragDrop);
            this.tv2.DragEnter += new System.Windows.Forms.DragEventHandler(this.tv2_DragEnter);
            // 
            // btnOverwriteRightFromLeft
            // 
            this.btnOverwriteRightFromLeft.Location = new System.Drawing.Point(58, 28);
            this.btnOverwriteRightFromLeft.Name = "btnOverwriteRightFromLeft";
            this.btnOverwriteRightFromLeft.Size = new System.Drawing.Size(230, 23);
            this.btnOverwriteRightFromLeft.TabIndex = 6;
            this.btnOverwriteRightFromLeft.Text = "左の選択フォルダの配下を日時で同期";
            this.btnOverwriteRightFromLeft.UseVisualStyleBackColor = true;
            this.btnOverwriteRightFromLeft.Click += new System.EventHandler(this.btnOverwriteRightFromLeft_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(85, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "再読み込み";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 442);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "SyncCopy";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tv1;
        private System.Windows.Forms.TreeView tv2;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCopyFromRToL;
        private System.Windows.Forms.Button btnCopyFromLToR;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnOverwriteRightFromLeft;
        private System.Windows.Forms.Button btnRefresh;
    }
}
