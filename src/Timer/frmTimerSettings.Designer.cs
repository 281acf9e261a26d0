namespace QUADANIX.iLEANTools.Timer
{
    partial class frmTimerSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grbTriggerTag = new System.Windows.Forms.GroupBox();
            this.txtTriggerValue = new System.Windows.Forms.TextBox();
            this.cbxTriggerName = new System.Windows.Forms.ComboBox();
            this.lblTriggerValue = new System.Windows.Forms.Label();
            this.lblTriggerName = new System.Windows.Forms.Label();
            this.lstvLeanTimerSettings = new System.Windows.Forms.ListView();
            this.colTriggerName = new System.Windows.Forms.ColumnHeader();
            this.colTriggerValue = new System.Windows.Forms.ColumnHeader();
            this.colTimeSpanName = new System.Windows.Forms.ColumnHeader();
            this.colTimeSpanType = new System.Windows.Forms.ColumnHeader();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAddUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbTimeSpandTag = new System.Windows.Forms.GroupBox();
            this.cbxTimeSpanType = new System.Windows.Forms.ComboBox();
            this.cbxTimeSpanName = new System.Windows.Forms.ComboBox();
            this.lblTimeSpanType = new System.Windows.Forms.Label();
            this.lblTimeSpanName = new System.Windows.Forms.Label();
            this.grbTriggerTag.SuspendLayout();
            this.grbTimeSpandTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbTriggerTag
            // 
            this.grbTriggerTag.Controls.Add(this.txtTriggerValue);
            this.grbTriggerTag.Controls.Add(this.cbxTriggerName);
            this.grbTriggerTag.Controls.Add(this.lblTriggerValue);
            this.grbTriggerTag.Controls.Add(this.lblTriggerName);
            this.grbTriggerTag.Location = new System.Drawing.Point(15, 9);
            this.grbTriggerTag.Name = "grbTriggerTag";
            this.grbTriggerTag.Size = new System.Drawing.Size(304, 92);
            this.grbTriggerTag.TabIndex = 26;
            this.grbTriggerTag.TabStop = false;
            this.grbTriggerTag.Text = "Trigger Tag";
            // 
            // txtTriggerValue
            // 
            this.txtTriggerValue.Location = new System.Drawing.Point(59, 58);
            this.txtTriggerValue.Multiline = true;
            this.txtTriggerValue.Name = "txtTriggerValue";
            this.txtTriggerValue.Size = new System.Drawing.Size(234, 23);
            this.txtTriggerValue.TabIndex = 34;
            // 
            // cbxTriggerName
            // 
            this.cbxTriggerName.FormattingEnabled = true;
            this.cbxTriggerName.Location = new System.Drawing.Point(59, 27);
            this.cbxTriggerName.Name = "cbxTriggerName";
            this.cbxTriggerName.Size = new System.Drawing.Size(234, 23);
            this.cbxTriggerName.TabIndex = 4;
            // 
            // lblTriggerValue
            // 
            this.lblTriggerValue.AutoSize = true;
            this.lblTriggerValue.Location = new System.Drawing.Point(7, 62);
            this.lblTriggerValue.Name = "lblTriggerValue";
            this.lblTriggerValue.Size = new System.Drawing.Size(38, 15);
            this.lblTriggerValue.TabIndex = 2;
            this.lblTriggerValue.Text = "Value";
            // 
            // lblTriggerName
            // 
            this.lblTriggerName.AutoSize = true;
            this.lblTriggerName.Location = new System.Drawing.Point(7, 31);
            this.lblTriggerName.Name = "lblTriggerName";
            this.lblTriggerName.Size = new System.Drawing.Size(41, 15);
            this.lblTriggerName.TabIndex = 0;
            this.lblTriggerName.Text = "Name";
            // 
            // lstvLeanTimerSettings
            // 
            this.lstvLeanTimerSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTriggerName,
            this.colTriggerValue,
            this.colTimeSpanName,
            this.colTimeSpanType});
            this.lstvLeanTimerSettings.FullRowSelect = true;
            this.lstvLeanTimerSettings.GridLines = true;
            this.lstvLeanTimerSettings.HideSelection = false;
            this.lstvLeanTimerSettings.Location = new System.Drawing.Point(15, 110);
            this.lstvLeanTimerSettings.MultiSelect = false;
            this.lstvLeanTimerSettings.Name = "lstvLeanTimerSettings";
            this.lstvLeanTimerSettings.Size = new System.Drawing.Size(617, 197);
            this.lstvLeanTimerSettings.TabIndex = 27;
            this.lstvLeanTimerSettings.UseCompatibleStateImageBehavior = false;
            this.lstvLeanTimerSettings.View = System.Windows.Forms.View.Details;
            // 
            // colTriggerName
            // 
            this.colTriggerName.Text = "Trigger Tag Name";
            this.colTriggerName.Width = 220;
            // 
            // colTriggerValue
            // 
            this.colTriggerValue.Text = "Value";
            this.colTriggerValue.Width = 80;
            // 
            // colTimeSpanName
            // 
            this.colTimeSpanName.Text = "TimeSpan Tag Name";
            this.colTimeSpanName.Width = 220;
            // 
            // colTimeSpanType
            // 
            this.colTimeSpanType.Text = "Time Type";
            this.colTimeSpanType.Width = 92;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(306, 315);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(89, 28);
            this.btnDown.TabIndex = 33;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(209, 315);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(89, 28);
            this.btnUp.TabIndex = 32;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(112, 315);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(89, 28);
            this.btnRemove.TabIndex = 31;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // btnAddUpdate
            // 
            this.btnAddUpdate.Location = new System.Drawing.Point(15, 315);
            this.btnAddUpdate.Name = "btnAddUpdate";
            this.btnAddUpdate.Size = new System.Drawing.Size(89, 28);
            this.btnAddUpdate.TabIndex = 30;
            this.btnAddUpdate.Text = "Add/Update";
            this.btnAddUpdate.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(543, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 28);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(446, 315);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 28);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // grbTimeSpandTag
            // 
            this.grbTimeSpandTag.Controls.Add(this.cbxTimeSpanType);
            this.grbTimeSpandTag.Controls.Add(this.cbxTimeSpanName);
            this.grbTimeSpandTag.Controls.Add(this.lblTimeSpanType);
            this.grbTimeSpandTag.Controls.Add(this.lblTimeSpanName);
            this.grbTimeSpandTag.Location = new System.Drawing.Point(328, 9);
            this.grbTimeSpandTag.Name = "grbTimeSpandTag";
            this.grbTimeSpandTag.Size = new System.Drawing.Size(304, 92);
            this.grbTimeSpandTag.TabIndex = 35;
            this.grbTimeSpandTag.TabStop = false;
            this.grbTimeSpandTag.Text = "TimeSpan Tag";
            // 
            // cbxTimeSpanType
            // 
            this.cbxTimeSpanType.FormattingEnabled = true;
            this.cbxTimeSpanType.Location = new System.Drawing.Point(59, 58);
            this.cbxTimeSpanType.Name = "cbxTimeSpanType";
            this.cbxTimeSpanType.Size = new System.Drawing.Size(234, 23);
            this.cbxTimeSpanType.TabIndex = 5;
            // 
            // cbxTimeSpanName
            // 
            this.cbxTimeSpanName.FormattingEnabled = true;
            this.cbxTimeSpanName.Location = new System.Drawing.Point(59, 27);
            this.cbxTimeSpanName.Name = "cbxTimeSpanName";
            this.cbxTimeSpanName.Size = new System.Drawing.Size(234, 23);
            this.cbxTimeSpanName.TabIndex = 4;
            // 
            // lblTimeSpanType
            // 
            this.lblTimeSpanType.AutoSize = true;
            this.lblTimeSpanType.Location = new System.Drawing.Point(7, 62);
            this.lblTimeSpanType.Name = "lblTimeSpanType";
            this.lblTimeSpanType.Size = new System.Drawing.Size(33, 15);
            this.lblTimeSpanType.TabIndex = 2;
            this.lblTimeSpanType.Text = "Type";
            // 
            // lblTimeSpanName
            // 
            this.lblTimeSpanName.AutoSize = true;
            this.lblTimeSpanName.Location = new System.Drawing.Point(7, 31);
            this.lblTimeSpanName.Name = "lblTimeSpanName";
            this.lblTimeSpanName.Size = new System.Drawing.Size(41, 15);
            this.lblTimeSpanName.TabIndex = 0;
            this.lblTimeSpanName.Text = "Name";
            // 
            // frmTimerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 356);
            this.Controls.Add(this.grbTimeSpandTag);
            this.Controls.Add(this.grbTriggerTag);
            this.Controls.Add(this.lstvLeanTimerSettings);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTimerSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Timer Settings";
            this.grbTriggerTag.ResumeLayout(false);
            this.grbTriggerTag.PerformLayout();
            this.grbTimeSpandTag.ResumeLayout(false);
            this.grbTimeSpandTag.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox grbTriggerTag;
        private System.Windows.Forms.ComboBox cbxTriggerName;
        private System.Windows.Forms.Label lblTriggerValue;
        private System.Windows.Forms.Label lblTriggerName;
        private System.Windows.Forms.ListView lstvLeanTimerSettings;
        private System.Windows.Forms.ColumnHeader colTriggerName;
        private System.Windows.Forms.ColumnHeader colTriggerValue;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAddUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtTriggerValue;
        private System.Windows.Forms.GroupBox grbTimeSpandTag;
        private System.Windows.Forms.ComboBox cbxTimeSpanName;
        private System.Windows.Forms.Label lblTimeSpanType;
        private System.Windows.Forms.Label lblTimeSpanName;
        private System.Windows.Forms.ComboBox cbxTimeSpanType;
        private System.Windows.Forms.ColumnHeader colTimeSpanName;
        private System.Windows.Forms.ColumnHeader colTimeSpanType;
    }
}
