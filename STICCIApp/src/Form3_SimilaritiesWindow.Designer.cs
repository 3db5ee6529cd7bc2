namespace STICCIApp {
    partial class Form3_SimilaritiesWindow {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3_SimilaritiesWindow));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pb_Searching = new System.Windows.Forms.ProgressBar();
            this.lab_Searching = new System.Windows.Forms.Label();
            this.but_Cancel = new System.Windows.Forms.Button();
            this.lab_Resume = new System.Windows.Forms.Label();
            this.but_ApplyNow = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Reset = new System.Windows.Forms.Button();
            this.but_Clean = new System.Windows.Forms.Button();
            this.but_Cancel2 = new System.Windows.Forms.Button();
            this.but_DiscardRed = new System.Windows.Forms.Button();
            this.but_Help = new System.Windows.Forms.Button();
            this.lab_NumbersSearching = new System.Windows.Forms.Label();
            this.lab_Files = new System.Windows.Forms.Label();
            this.but_SkipStep = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pb_Searching
            // 
            this.pb_Searching.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pb_Searching.Location = new System.Drawing.Point(145, 212);
            this.pb_Searching.Name = "pb_Searching";
            this.pb_Searching.Size = new System.Drawing.Size(282, 23);
            this.pb_Searching.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pb_Searching.TabIndex = 0;
            // 
            // lab_Searching
            // 
            this.lab_Searching.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lab_Searching.AutoSize = true;
            this.lab_Searching.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Searching.Location = new System.Drawing.Point(132, 69);
            this.lab_Searching.Name = "lab_Searching";
            this.lab_Searching.Size = new System.Drawing.Size(114, 26);
            this.lab_Searching.TabIndex = 1;
            this.lab_Searching.Text = "Searching...";
            this.lab_Searching.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // but_Cancel
            // 
            this.but_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Cancel.Location = new System.Drawing.Point(280, 150);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(171, 28);
            this.but_Cancel.TabIndex = 0;
            this.but_Cancel.Text = "Cancel";
            this.but_Cancel.UseVisualStyleBackColor = true;
            this.but_Cancel.Click += new System.EventHandler(this.but_Cancel_Click);
            // 
            // lab_Resume
            // 
            this.lab_Resume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_Resume.AutoSize = true;
            this.lab_Resume.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Resume.Location = new System.Drawing.Point(25, 53);
            this.lab_Resume.Name = "lab_Resume";
            this.lab_Resume.Size = new System.Drawing.Size(113, 16);
            this.lab_Resume.TabIndex = 4;
            this.lab_Resume.Text = "Summarized data";
            this.lab_Resume.Visible = false;
            // 
            // but_ApplyNow
            // 
            this.but_ApplyNow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_ApplyNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.but_ApplyNow.Location = new System.Drawing.Point(459, 166);
            this.but_ApplyNow.Name = "but_ApplyNow";
            this.but_ApplyNow.Size = new System.Drawing.Size(105, 23);
            this.but_ApplyNow.TabIndex = 1;
            this.but_ApplyNow.Text = "Apply changes";
            this.but_ApplyNow.UseVisualStyleBackColor = true;
            this.but_ApplyNow.Visible = false;
            this.but_ApplyNow.Click += new System.EventHandler(this.but_Apply_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(24, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 26);
            this.label1.TabIndex = 14;
            // 
            // but_Reset
            // 
            this.but_Reset.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Reset.Location = new System.Drawing.Point(233, 166);
            this.but_Reset.Name = "but_Reset";
            this.but_Reset.Size = new System.Drawing.Size(105, 23);
            this.but_Reset.TabIndex = 15;
            this.but_Reset.Text = "Reset";
            this.but_Reset.UseVisualStyleBackColor = true;
            this.but_Reset.Visible = false;
            this.but_Reset.Click += new System.EventHandler(this.but_Reset_Click);
            // 
            // but_Clean
            // 
            this.but_Clean.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Clean.Location = new System.Drawing.Point(120, 166);
            this.but_Clean.Name = "but_Clean";
            this.but_Clean.Size = new System.Drawing.Size(105, 23);
            this.but_Clean.TabIndex = 16;
            this.but_Clean.Text = "Clean";
            this.but_Clean.UseVisualStyleBackColor = true;
            this.but_Clean.Visible = false;
            this.but_Clean.Click += new System.EventHandler(this.but_Clean_Click);
            // 
            // but_Cancel2
            // 
            this.but_Cancel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_Cancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_Cancel2.Location = new System.Drawing.Point(7, 166);
            this.but_Cancel2.Name = "but_Cancel2";
            this.but_Cancel2.Size = new System.Drawing.Size(105, 23);
            this.but_Cancel2.TabIndex = 32;
            this.but_Cancel2.Text = "Cancel";
            this.but_Cancel2.UseVisualStyleBackColor = true;
            this.but_Cancel2.Visible = false;
            this.but_Cancel2.Click += new System.EventHandler(this.but_Cancel2_Click);
            // 
            // but_DiscardRed
            // 
            this.but_DiscardRed.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_DiscardRed.Location = new System.Drawing.Point(346, 166);
            this.but_DiscardRed.Name = "but_DiscardRed";
            this.but_DiscardRed.Size = new System.Drawing.Size(105, 23);
            this.but_DiscardRed.TabIndex = 34;
            this.but_DiscardRed.Text = "Discard red entries";
            this.but_DiscardRed.UseVisualStyleBackColor = true;
            this.but_DiscardRed.Visible = false;
            this.but_DiscardRed.Click += new System.EventHandler(this.but_KeepBlue_Click);
            // 
            // but_Help
            // 
            this.but_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.but_Help.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.BackgroundImage = global::STICCIApp.Properties.Resources.Help;
            this.but_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.but_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Help.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.Location = new System.Drawing.Point(534, 16);
            this.but_Help.Name = "but_Help";
            this.but_Help.Size = new System.Drawing.Size(24, 24);
            this.but_Help.TabIndex = 31;
            this.but_Help.UseVisualStyleBackColor = false;
            this.but_Help.Click += new System.EventHandler(this.but_Help_Click);
            // 
            // lab_NumbersSearching
            // 
            this.lab_NumbersSearching.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lab_NumbersSearching.AutoSize = true;
            this.lab_NumbersSearching.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.lab_NumbersSearching.Location = new System.Drawing.Point(325, 69);
            this.lab_NumbersSearching.Name = "lab_NumbersSearching";
            this.lab_NumbersSearching.Size = new System.Drawing.Size(0, 26);
            this.lab_NumbersSearching.TabIndex = 35;
            this.lab_NumbersSearching.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab_Files
            // 
            this.lab_Files.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_Files.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Files.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lab_Files.Location = new System.Drawing.Point(402, 9);
            this.lab_Files.Name = "lab_Files";
            this.lab_Files.Size = new System.Drawing.Size(128, 38);
            this.lab_Files.TabIndex = 47;
            this.lab_Files.Text = "Mouse over here to show files being processed";
            this.lab_Files.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // but_SkipStep
            // 
            this.but_SkipStep.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.but_SkipStep.Location = new System.Drawing.Point(90, 150);
            this.but_SkipStep.Name = "but_SkipStep";
            this.but_SkipStep.Size = new System.Drawing.Size(171, 28);
            this.but_SkipStep.TabIndex = 48;
            this.but_SkipStep.Text = "Skip step";
            this.but_SkipStep.UseVisualStyleBackColor = true;
            this.but_SkipStep.Click += new System.EventHandler(this.but_SkipStep_Click);
            // 
            // Form3_SimilaritiesWindow
            // 
            this.AcceptButton = this.but_ApplyNow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 198);
            this.Controls.Add(this.but_SkipStep);
            this.Controls.Add(this.lab_Files);
            this.Controls.Add(this.lab_NumbersSearching);
            this.Controls.Add(this.but_DiscardRed);
            this.Controls.Add(this.but_Cancel2);
            this.Controls.Add(this.but_Help);
            this.Controls.Add(this.but_Clean);
            this.Controls.Add(this.but_Reset);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.but_ApplyNow);
            this.Controls.Add(this.lab_Resume);
            this.Controls.Add(this.lab_Searching);
            this.Controls.Add(this.pb_Searching);
            this.Controls.Add(this.but_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form3_SimilaritiesWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SimilaritiesWindow_FormClosing);
            this.Resize += new System.EventHandler(this.UpdateForm);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar pb_Searching;
        private System.Windows.Forms.Label lab_Searching;
        private System.Windows.Forms.Button but_Cancel;
        private System.Windows.Forms.Label lab_Resume;
        private System.Windows.Forms.Button but_ApplyNow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_Reset;
        private System.Windows.Forms.Button but_Clean;
        private System.Windows.Forms.Button but_Help;
        private System.Windows.Forms.Button but_Cancel2;
        private System.Windows.Forms.Button but_DiscardRed;
        private System.Windows.Forms.Label lab_NumbersSearching;
        private System.Windows.Forms.Label lab_Files;
        private System.Windows.Forms.Button but_SkipStep;
    }
}
