using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Collections.Generic;
using STICCI;

namespace STICCIApp
{
    public partial class Form1_Main : Form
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Form1_Main));
            this.but_Search = new System.Windows.Forms.Button();
            this.but_NextStep = new System.Windows.Forms.Button();
            this.pb_Parsing = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Help = new System.Windows.Forms.Button();
            this.lab_Info = new System.Windows.Forms.Label();
            this.gb_Files = new System.Windows.Forms.GroupBox();
            this.clb_Files = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.format = new System.Windows.Forms.ColumnHeader();
            this.gb_Files.SuspendLayout();
            this.SuspendLayout();
            // 
            // but_Search
            // 
            this.but_Search.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.but_Search.Location = new System.Drawing.Point(265, 49);
            this.but_Search.Name = "but_Search";
            this.but_Search.Size = new System.Drawing.Size(75, 23);
            this.but_Search.TabIndex = 1;
            this.but_Search.Text = "Add files...";
            this.but_Search.UseVisualStyleBackColor = true;
            this.but_Search.Click += new System.EventHandler(this.but_Search_Click);
            // 
            // but_NextStep
            // 
            this.but_NextStep.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.but_NextStep.Enabled = false;
            this.but_NextStep.Location = new System.Drawing.Point(515, 278);
            this.but_NextStep.Name = "but_NextStep";
            this.but_NextStep.Size = new System.Drawing.Size(75, 23);
            this.but_NextStep.TabIndex = 4;
            this.but_NextStep.Text = "Next Step";
            this.but_NextStep.UseVisualStyleBackColor = true;
            this.but_NextStep.Click += new System.EventHandler(this.but_NextStep_Click);
            // 
            // pb_Parsing
            // 
            this.pb_Parsing.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_Parsing.Location = new System.Drawing.Point(119, 88);
            this.pb_Parsing.Name = "pb_Parsing";
            this.pb_Parsing.Size = new System.Drawing.Size(366, 23);
            this.pb_Parsing.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pb_Parsing.TabIndex = 10;
            this.pb_Parsing.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(24, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 26);
            this.label1.TabIndex = 12;
            this.label1.Text = "Step 1: Selecting input files";
            // 
            // but_Help
            // 
            this.but_Help.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.but_Help.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.BackgroundImage = global::STICCIApp.Properties.Resources.Help;
            this.but_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.but_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Help.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.Location = new System.Drawing.Point(566, 16);
            this.but_Help.Name = "but_Help";
            this.but_Help.Size = new System.Drawing.Size(24, 24);
            this.but_Help.TabIndex = 13;
            this.but_Help.UseVisualStyleBackColor = false;
            this.but_Help.Click += new System.EventHandler(this.but_Help_Click);
            // 
            // lab_Info
            // 
            this.lab_Info.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_Info.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lab_Info.Location = new System.Drawing.Point(29, 208);
            this.lab_Info.Name = "lab_Info";
            this.lab_Info.Size = new System.Drawing.Size(550, 65);
            this.lab_Info.TabIndex = 14;
            this.lab_Info.Text = "Select files of any of the following formats: ISI Web of Science (.txt), Elsevier" +
                " Scopus (.txt), RIS format (.ris) or BibTeX (.bib).";
            // 
            // gb_Files
            // 
            this.gb_Files.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Files.Controls.Add(this.clb_Files);
            this.gb_Files.Location = new System.Drawing.Point(21, 74);
            this.gb_Files.Name = "gb_Files";
            this.gb_Files.Size = new System.Drawing.Size(557, 131);
            this.gb_Files.TabIndex = 15;
            this.gb_Files.TabStop = false;
            this.gb_Files.Text = "Files";
            // 
            // clb_Files
            // 
            this.clb_Files.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.clb_Files.CheckBoxes = true;
            this.clb_Files.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.format});
            this.clb_Files.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clb_Files.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.clb_Files.Location = new System.Drawing.Point(3, 16);
            this.clb_Files.MultiSelect = false;
            this.clb_Files.Name = "clb_Files";
            this.clb_Files.Size = new System.Drawing.Size(551, 112);
            this.clb_Files.TabIndex = 0;
            this.clb_Files.UseCompatibleStateImageBehavior = false;
            this.clb_Files.View = System.Windows.Forms.View.Details;
            this.clb_Files.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.UpdateForm);
            // 
            // name
            // 
            this.name.Text = "Path and name";
            this.name.Width = 402;
            // 
            // format
            // 
            this.format.Text = "Format";
            this.format.Width = 80;
            // 
            // Form1_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 314);
            this.Controls.Add(this.but_Search);
            this.Controls.Add(this.gb_Files);
            this.Controls.Add(this.lab_Info);
            this.Controls.Add(this.but_Help);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.but_NextStep);
            this.Controls.Add(this.pb_Parsing);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(515, 352);
            this.Name = "Form1_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            this.Resize += new System.EventHandler(this.Form1_Main_Resize);
            this.gb_Files.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Button but_Search;
        private Button but_NextStep;
        private ProgressBar pb_Parsing;
        private Label label1;
        private Button but_Help;
        private Label lab_Info;
        private GroupBox gb_Files;
        private ListView clb_Files;
        private ColumnHeader name;
        private ColumnHeader format;
    }
}
