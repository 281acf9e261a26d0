namespace QUADANIX.iLEANTools.Calculators
{
    partial class frmAdderSettings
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
            this.grbTag = new System.Windows.Forms.GroupBox();
            this.txtScale = new System.Windows.Forms.TextBox();
            this.cbxTagName = new System.Windows.Forms.ComboBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblTagName = new System.Windows.Forms.Label();
            this.lstvAdderSettings = new System.Windows.Forms.ListView();
            this.colTagName = new System.Windows.Forms.ColumnHeader();
            this.colScale = new System.Windows.Forms.ColumnHeader();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAddUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbTag
            // 
            this.grbTag.Controls.Add(this.txtScale);
            this.grbTag.Controls.Add(this.cbxTagName);
            this.grbTag.Controls.Add(this.lblScale);
            this.grbTag.Controls.Add(this.lblTagName);
            this.grbTag.Location = new System.Drawing.Point(15, 9);
            this.grbTag.Name = "grbTag";
            this.grbTag.Size = new System.Drawing.Size(617, 92);
            this.grbTag.TabIndex = 26;
            this.grbTag.TabStop = false;
            this.grbTag.Text = "Tag";
            // 
            // txtScale
            // 
            this.txtScale.Location = new System.Drawing.Point(59, 58);
            this.txtScale.Name = "txtScale";
            this.txtScale.Size = new System.Drawing.Size(547, 23);
            this.txtScale.TabIndex = 5;
            // 
            // cbxTagName
            // 
            this.cbxTagName.FormattingEnabled = true;
            this.cbxTagName.Location = new System.Drawing.Point(59, 27);
            this.cbxTagName.Name = "cbxTagName";
            this.cbxTagName.Size = new System.Drawing.Size(547, 23);
            this.cbxTagName.TabIndex = 4;
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(7, 62);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(38, 15);
            this.lblScale.TabIndex = 2;
            this.lblScale.Text = "Scale";
            // 
            // lblTagName
            // 
            this.lblTagName.AutoSize = true;
            this.lblTagName.Location = new System.Drawing.Point(7, 31);
            this.lblTagName.Name = "lblTagName";
            this.lblTagName.Size = new System.Drawing.Size(41, 15);
            this.lblTagName.TabIndex = 0;
            this.lblTagName.Text = "Name";
            // 
            // lstvAdderSettings
            // 
            this.lstvAdderSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTagName,
            this.colScale});
            this.lstvAdderSettings.FullRowSelect = true;
            this.lstvAdderSettings.GridLines = true;
            this.lstvAdderSettings.HideSelection = false;
            this.lstvAdderSettings.Location = new System.Drawing.Point(15, 110);
            this.lstvAdderSettings.MultiSelect = false;
            this.lstvAdderSettings.Name = "lstvAdderSettings";
            this.lstvAdderSettings.Size = new System.Drawing.Size(617, 197);
            this.lstvAdderSettings.TabIndex = 27;
            this.lstvAdderSettings.UseCompatibleStateImageBehavior = false;
            this.lstvAdderSettings.View = System.Windows.Forms.View.Details;
            // 
            // colTagName
            // 
            this.colTagName.Text = "Tag Name";
            this.colTagName.Width = 400;
            // 
            // colScale
            // 
            this.colScale.Text = "Weight";
            this.colScale.Width = 200;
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
            // frmAdderSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 356);
            this.Controls.Add(this.grbTag);
            this.Controls.Add(this.lstvAdderSettings);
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
            this.Name = "frmAdderSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adder Settings";
            this.grbTag.ResumeLayout(false);
            this.grbTag.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grbTag;
        private System.Windows.Forms.ComboBox cbxTagName;
        private System.Windows.Forms.TextBox txtScale;
        private System.Windows.Forms.Label lblTagName;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.ListView lstvAdderSettings;
        private System.Windows.Forms.ColumnHeader colTagName;
        protected System.Windows.Forms.ColumnHeader colScale;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAddUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
