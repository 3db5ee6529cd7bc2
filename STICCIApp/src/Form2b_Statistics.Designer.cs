namespace STICCIApp
{
    partial class Form2b_Statistics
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2b_Statistics));
            this.dgv_Stats = new System.Windows.Forms.DataGridView();
            this.ColumnCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Counts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.but_Cancel = new System.Windows.Forms.Button();
            this.but_Export = new System.Windows.Forms.Button();
            this.but_Merge = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Stats)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_Stats
            // 
            this.dgv_Stats.AllowUserToAddRows = false;
            this.dgv_Stats.AllowUserToDeleteRows = false;
            this.dgv_Stats.AllowUserToOrderColumns = true;
            this.dgv_Stats.AllowUserToResizeRows = false;
            this.dgv_Stats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Stats.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.dgv_Stats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Stats.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheckBox,
            this.Data,
            this.Counts});
            this.dgv_Stats.Location = new System.Drawing.Point(18, 20);
            this.dgv_Stats.Name = "dgv_Stats";
            this.dgv_Stats.ReadOnly = true;
            this.dgv_Stats.RowHeadersVisible = false;
            this.dgv_Stats.RowHeadersWidth = 4;
            this.dgv_Stats.ShowCellErrors = false;
            this.dgv_Stats.ShowCellToolTips = false;
            this.dgv_Stats.ShowEditingIcon = false;
            this.dgv_Stats.ShowRowErrors = false;
            this.dgv_Stats.Size = new System.Drawing.Size(659, 349);
            this.dgv_Stats.TabIndex = 2;
            this.dgv_Stats.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Stats_CellClick);
            this.dgv_Stats.Sorted += new System.EventHandler(this.dgv_Stats_Sorted);
            // 
            // ColumnCheckBox
            // 
            this.ColumnCheckBox.FalseValue = false;
            this.ColumnCheckBox.HeaderText = "";
            this.ColumnCheckBox.Name = "ColumnCheckBox";
            this.ColumnCheckBox.ReadOnly = true;
            this.ColumnCheckBox.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckBox.TrueValue = true;
            this.ColumnCheckBox.Width = 5;
            // 
            // Data
            // 
            this.Data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            // 
            // Counts
            // 
            this.Counts.HeaderText = "Appearances";
            this.Counts.MinimumWidth = 80;
            this.Counts.Name = "Counts";
            this.Counts.ReadOnly = true;
            this.Counts.ToolTipText = "Number of appearances in file";
            this.Counts.Width = 80;
            // 
            // but_Cancel
            // 
            this.but_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_Cancel.Location = new System.Drawing.Point(436, 391);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(105, 23);
            this.but_Cancel.TabIndex = 1;
            this.but_Cancel.Text = "Exit";
            this.but_Cancel.UseVisualStyleBackColor = true;
            this.but_Cancel.Click += new System.EventHandler(this.but_Cancel_Click);
            // 
            // but_Export
            // 
            this.but_Export.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Export.Location = new System.Drawing.Point(295, 391);
            this.but_Export.Name = "but_Export";
            this.but_Export.Size = new System.Drawing.Size(105, 23);
            this.but_Export.TabIndex = 0;
            this.but_Export.Text = "Export to file";
            this.but_Export.UseVisualStyleBackColor = true;
            this.but_Export.Click += new System.EventHandler(this.but_Export_Click);
            // 
            // but_Merge
            // 
            this.but_Merge.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Merge.Enabled = false;
            this.but_Merge.Location = new System.Drawing.Point(154, 391);
            this.but_Merge.Name = "but_Merge";
            this.but_Merge.Size = new System.Drawing.Size(105, 23);
            this.but_Merge.TabIndex = 3;
            this.but_Merge.Text = "Merge Selected";
            this.but_Merge.UseVisualStyleBackColor = true;
            this.but_Merge.Click += new System.EventHandler(this.but_Merge_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Data";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Appearances";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 80;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.ToolTipText = "Number of appearances in file";
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // Form2b_Statistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.but_Cancel;
            this.ClientSize = new System.Drawing.Size(695, 437);
            this.Controls.Add(this.but_Merge);
            this.Controls.Add(this.but_Export);
            this.Controls.Add(this.but_Cancel);
            this.Controls.Add(this.dgv_Stats);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 205);
            this.Name = "Form2b_Statistics";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form2b_Statistics_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Stats)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgv_Stats;
        private System.Windows.Forms.Button but_Cancel;
        private System.Windows.Forms.Button but_Export;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn Counts;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button but_Merge;
    }
}
