namespace STICCIApp
{
    partial class Form2c_Merge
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2c_Merge));
            this.but_Cancel = new System.Windows.Forms.Button();
            this.but_Replace = new System.Windows.Forms.Button();
            this.pan_DGV = new System.Windows.Forms.Panel();
            this.lb_Note = new System.Windows.Forms.Label();
            this.pan_DGV.SuspendLayout();
            this.dgv_Stats = new CustomDataGridView(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Stats)).BeginInit();
            this.SuspendLayout();
            // 
            // but_Cancel
            // 
            this.but_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_Cancel.Location = new System.Drawing.Point(249, 213);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(105, 23);
            this.but_Cancel.TabIndex = 1;
            this.but_Cancel.Text = "Cancel";
            this.but_Cancel.UseVisualStyleBackColor = true;
            this.but_Cancel.Click += new System.EventHandler(this.but_Cancel_Click);
            // 
            // but_Replace
            // 
            this.but_Replace.Location = new System.Drawing.Point(111, 213);
            this.but_Replace.Name = "but_Replace";
            this.but_Replace.Size = new System.Drawing.Size(105, 23);
            this.but_Replace.TabIndex = 3;
            this.but_Replace.Text = "Replace";
            this.but_Replace.UseVisualStyleBackColor = true;
            this.but_Replace.Click += new System.EventHandler(this.but_Replace_Click);
            // 
            // pan_DGV
            // 
            this.pan_DGV.Controls.Add(this.dgv_Stats);
            this.pan_DGV.Location = new System.Drawing.Point(15, 12);
            this.pan_DGV.Name = "pan_DGV";
            this.pan_DGV.Size = new System.Drawing.Size(169, 75);
            this.pan_DGV.TabIndex = 4;
            // 
            // dgv_Stats
            // 
            this.dgv_Stats.Location = new System.Drawing.Point(14, 12);
            this.dgv_Stats.Name = "dgv_Stats";
            this.dgv_Stats.RowHeadersVisible = false;
            this.dgv_Stats.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_Stats.Size = new System.Drawing.Size(128, 29);
            this.dgv_Stats.TabIndex = 2;
            this.dgv_Stats.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Stats_CellClick);
            this.dgv_Stats.LostFocus += new System.EventHandler(this.Dgv_Stats_LostFocus);
            // 
            // lb_Note
            // 
            this.lb_Note.AutoSize = true;
            this.lb_Note.Location = new System.Drawing.Point(40, 184);
            this.lb_Note.Name = "lb_Note";
            this.lb_Note.Size = new System.Drawing.Size(132, 13);
            this.lb_Note.TabIndex = 5;
            this.lb_Note.Text = "Note: you can edit the text";
            // 
            // Form2c_Merge
            // 
            this.AcceptButton = this.but_Replace;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.but_Cancel;
            this.ClientSize = new System.Drawing.Size(466, 256);
            this.Controls.Add(this.lb_Note);
            this.Controls.Add(this.pan_DGV);
            this.Controls.Add(this.but_Replace);
            this.Controls.Add(this.but_Cancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 205);
            this.Name = "Form2c_Merge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form2c_Merge_FormClosed);
            this.Resize += new System.EventHandler(this.Form2c_Merge_Resize);
            this.pan_DGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Stats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button but_Cancel;
        private System.Windows.Forms.Button but_Replace;
        private System.Windows.Forms.Panel pan_DGV;
        private System.Windows.Forms.Label lb_Note;
    }
}
