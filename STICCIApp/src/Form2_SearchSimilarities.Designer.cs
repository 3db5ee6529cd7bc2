namespace STICCIApp
{
    partial class Form2_SearchSimilarities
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2_SearchSimilarities));
            this.but_NextStep = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Prev = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.nud_similarity_Citing = new System.Windows.Forms.NumericUpDown();
            this.nud_similarity_Cited = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nud_Lenght_Citations = new System.Windows.Forms.NumericUpDown();
            this.nud_similarity_Citations = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nud_Lenght_Cited = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nud_Lenght_Citing = new System.Windows.Forms.NumericUpDown();
            this.but_ResultsCitingAuthors = new System.Windows.Forms.Button();
            this.but_ResultsCitedAuthors = new System.Windows.Forms.Button();
            this.but_ResultsCitations = new System.Windows.Forms.Button();
            this.but_ResultsJournals = new System.Windows.Forms.Button();
            this.but_Help = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.nud_numChar_Citations = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nud_numChar_Cited = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.nud_numChar_Citing = new System.Windows.Forms.NumericUpDown();
            this.gb_CitedAuthors = new System.Windows.Forms.GroupBox();
            this.gb_CitingAuthors = new System.Windows.Forms.GroupBox();
            this.gb_Citations = new System.Windows.Forms.GroupBox();
            this.gb_Journals = new System.Windows.Forms.GroupBox();
            this.but_SearchJournals = new System.Windows.Forms.Button();
            this.tb_PathJournals = new System.Windows.Forms.TextBox();
            this.gb_OptionalJournals = new System.Windows.Forms.GroupBox();
            this.cb_EnableJournals = new System.Windows.Forms.CheckBox();
            this.rb_Abbreviated = new System.Windows.Forms.RadioButton();
            this.rb_FullText = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nud_Lenght_Journals = new System.Windows.Forms.NumericUpDown();
            this.nud_similarity_Journals = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.but_ResultsToponyms = new System.Windows.Forms.Button();
            this.gb_Toponyms = new System.Windows.Forms.GroupBox();
            this.cb_EnableTopo = new System.Windows.Forms.CheckBox();
            this.but_SearchToponyms = new System.Windows.Forms.Button();
            this.tb_PathToponyms = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.nud_Lenght_Toponyms = new System.Windows.Forms.NumericUpDown();
            this.nud_similarity_Toponyms = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.but_Statistics = new System.Windows.Forms.Button();
            this.cb_Statistics = new System.Windows.Forms.ComboBox();
            this.lab_Files = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Citing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Cited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Citations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Citations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Cited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Citing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Citations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Cited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Citing)).BeginInit();
            this.gb_CitedAuthors.SuspendLayout();
            this.gb_CitingAuthors.SuspendLayout();
            this.gb_Citations.SuspendLayout();
            this.gb_Journals.SuspendLayout();
            this.gb_OptionalJournals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Journals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Journals)).BeginInit();
            this.gb_Toponyms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Toponyms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Toponyms)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // but_NextStep
            // 
            this.but_NextStep.Location = new System.Drawing.Point(410, 620);
            this.but_NextStep.Name = "but_NextStep";
            this.but_NextStep.Size = new System.Drawing.Size(75, 23);
            this.but_NextStep.TabIndex = 5;
            this.but_NextStep.Text = "Next Step";
            this.but_NextStep.UseVisualStyleBackColor = true;
            this.but_NextStep.Click += new System.EventHandler(this.but_NextStep_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 26);
            this.label1.TabIndex = 8;
            this.label1.Text = "Step 2: Searching similarities";
            // 
            // but_Prev
            // 
            this.but_Prev.Location = new System.Drawing.Point(12, 620);
            this.but_Prev.Name = "but_Prev";
            this.but_Prev.Size = new System.Drawing.Size(75, 23);
            this.but_Prev.TabIndex = 10;
            this.but_Prev.Text = "Prev. Step";
            this.but_Prev.UseVisualStyleBackColor = true;
            this.but_Prev.Click += new System.EventHandler(this.but_Prev_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(184, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Minimum Similarity [MS] (%):";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_similarity_Citing
            // 
            this.nud_similarity_Citing.DecimalPlaces = 1;
            this.nud_similarity_Citing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_similarity_Citing.Location = new System.Drawing.Point(326, 9);
            this.nud_similarity_Citing.Name = "nud_similarity_Citing";
            this.nud_similarity_Citing.Size = new System.Drawing.Size(50, 20);
            this.nud_similarity_Citing.TabIndex = 13;
            this.nud_similarity_Citing.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // nud_similarity_Cited
            // 
            this.nud_similarity_Cited.DecimalPlaces = 1;
            this.nud_similarity_Cited.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_similarity_Cited.Location = new System.Drawing.Point(326, 9);
            this.nud_similarity_Cited.Name = "nud_similarity_Cited";
            this.nud_similarity_Cited.Size = new System.Drawing.Size(50, 20);
            this.nud_similarity_Cited.TabIndex = 18;
            this.nud_similarity_Cited.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(184, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Minimum Similarity [MS] (%):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(126, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(194, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = " Maximum Length Difference [MLD] (%):";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_Lenght_Citations
            // 
            this.nud_Lenght_Citations.DecimalPlaces = 1;
            this.nud_Lenght_Citations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_Lenght_Citations.Location = new System.Drawing.Point(326, 32);
            this.nud_Lenght_Citations.Name = "nud_Lenght_Citations";
            this.nud_Lenght_Citations.Size = new System.Drawing.Size(50, 20);
            this.nud_Lenght_Citations.TabIndex = 23;
            this.nud_Lenght_Citations.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nud_similarity_Citations
            // 
            this.nud_similarity_Citations.DecimalPlaces = 1;
            this.nud_similarity_Citations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_similarity_Citations.Location = new System.Drawing.Point(326, 9);
            this.nud_similarity_Citations.Name = "nud_similarity_Citations";
            this.nud_similarity_Citations.Size = new System.Drawing.Size(50, 20);
            this.nud_similarity_Citations.TabIndex = 22;
            this.nud_similarity_Citations.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(184, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(136, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "Minimum Similarity [MS] (%):";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(129, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(191, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Maximum Length Difference [MLD] (%):";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_Lenght_Cited
            // 
            this.nud_Lenght_Cited.DecimalPlaces = 1;
            this.nud_Lenght_Cited.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nud_Lenght_Cited.Location = new System.Drawing.Point(326, 32);
            this.nud_Lenght_Cited.Name = "nud_Lenght_Cited";
            this.nud_Lenght_Cited.Size = new System.Drawing.Size(50, 20);
            this.nud_Lenght_Cited.TabIndex = 19;
            this.nud_Lenght_Cited.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(129, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(191, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Maximum Length Difference [MLD] (%):";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_Lenght_Citing
            // 
            this.nud_Lenght_Citing.DecimalPlaces = 1;
            this.nud_Lenght_Citing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_Lenght_Citing.Location = new System.Drawing.Point(326, 32);
            this.nud_Lenght_Citing.Name = "nud_Lenght_Citing";
            this.nud_Lenght_Citing.Size = new System.Drawing.Size(50, 20);
            this.nud_Lenght_Citing.TabIndex = 14;
            this.nud_Lenght_Citing.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // but_ResultsCitingAuthors
            // 
            this.but_ResultsCitingAuthors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_ResultsCitingAuthors.Location = new System.Drawing.Point(381, 29);
            this.but_ResultsCitingAuthors.Name = "but_ResultsCitingAuthors";
            this.but_ResultsCitingAuthors.Size = new System.Drawing.Size(75, 23);
            this.but_ResultsCitingAuthors.TabIndex = 25;
            this.but_ResultsCitingAuthors.Text = "Show results";
            this.but_ResultsCitingAuthors.UseVisualStyleBackColor = true;
            this.but_ResultsCitingAuthors.Click += new System.EventHandler(this.but_ResultsCitingAuthors_Click);
            // 
            // but_ResultsCitedAuthors
            // 
            this.but_ResultsCitedAuthors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_ResultsCitedAuthors.Location = new System.Drawing.Point(381, 29);
            this.but_ResultsCitedAuthors.Name = "but_ResultsCitedAuthors";
            this.but_ResultsCitedAuthors.Size = new System.Drawing.Size(75, 23);
            this.but_ResultsCitedAuthors.TabIndex = 26;
            this.but_ResultsCitedAuthors.Text = "Show results";
            this.but_ResultsCitedAuthors.UseVisualStyleBackColor = true;
            this.but_ResultsCitedAuthors.Click += new System.EventHandler(this.but_ResultsCitedAuthors_Click);
            // 
            // but_ResultsCitations
            // 
            this.but_ResultsCitations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_ResultsCitations.Location = new System.Drawing.Point(381, 29);
            this.but_ResultsCitations.Name = "but_ResultsCitations";
            this.but_ResultsCitations.Size = new System.Drawing.Size(75, 23);
            this.but_ResultsCitations.TabIndex = 27;
            this.but_ResultsCitations.Text = "Show results";
            this.but_ResultsCitations.UseVisualStyleBackColor = true;
            this.but_ResultsCitations.Click += new System.EventHandler(this.but_ResultsCitations_Click);
            // 
            // but_ResultsJournals
            // 
            this.but_ResultsJournals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.but_ResultsJournals.Location = new System.Drawing.Point(382, 106);
            this.but_ResultsJournals.Name = "but_ResultsJournals";
            this.but_ResultsJournals.Size = new System.Drawing.Size(75, 23);
            this.but_ResultsJournals.TabIndex = 29;
            this.but_ResultsJournals.Text = "Show results";
            this.but_ResultsJournals.UseVisualStyleBackColor = true;
            this.but_ResultsJournals.Click += new System.EventHandler(this.but_ResultsJournals_Click);
            // 
            // but_Help
            // 
            this.but_Help.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.BackgroundImage = global::STICCIApp.Properties.Resources.Help;
            this.but_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.but_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Help.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.Location = new System.Drawing.Point(461, 16);
            this.but_Help.Name = "but_Help";
            this.but_Help.Size = new System.Drawing.Size(24, 24);
            this.but_Help.TabIndex = 30;
            this.but_Help.UseVisualStyleBackColor = false;
            this.but_Help.Click += new System.EventHandler(this.but_Help_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(157, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(163, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Number of Starting Letters [NSL]:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_numChar_Citations
            // 
            this.nud_numChar_Citations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_numChar_Citations.Location = new System.Drawing.Point(326, 55);
            this.nud_numChar_Citations.Name = "nud_numChar_Citations";
            this.nud_numChar_Citations.Size = new System.Drawing.Size(50, 20);
            this.nud_numChar_Citations.TabIndex = 31;
            this.nud_numChar_Citations.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(163, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(157, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "Number of starting letters [NSL]:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_numChar_Cited
            // 
            this.nud_numChar_Cited.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_numChar_Cited.Location = new System.Drawing.Point(326, 55);
            this.nud_numChar_Cited.Name = "nud_numChar_Cited";
            this.nud_numChar_Cited.Size = new System.Drawing.Size(50, 20);
            this.nud_numChar_Cited.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(163, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(157, 13);
            this.label10.TabIndex = 36;
            this.label10.Text = "Number of starting letters [NSL]:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_numChar_Citing
            // 
            this.nud_numChar_Citing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_numChar_Citing.Location = new System.Drawing.Point(326, 55);
            this.nud_numChar_Citing.Name = "nud_numChar_Citing";
            this.nud_numChar_Citing.Size = new System.Drawing.Size(50, 20);
            this.nud_numChar_Citing.TabIndex = 35;
            // 
            // gb_CitedAuthors
            // 
            this.gb_CitedAuthors.Controls.Add(this.label9);
            this.gb_CitedAuthors.Controls.Add(this.nud_numChar_Cited);
            this.gb_CitedAuthors.Controls.Add(this.but_ResultsCitedAuthors);
            this.gb_CitedAuthors.Controls.Add(this.label4);
            this.gb_CitedAuthors.Controls.Add(this.nud_Lenght_Cited);
            this.gb_CitedAuthors.Controls.Add(this.nud_similarity_Cited);
            this.gb_CitedAuthors.Controls.Add(this.label5);
            this.gb_CitedAuthors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_CitedAuthors.Location = new System.Drawing.Point(15, 132);
            this.gb_CitedAuthors.Name = "gb_CitedAuthors";
            this.gb_CitedAuthors.Size = new System.Drawing.Size(468, 80);
            this.gb_CitedAuthors.TabIndex = 39;
            this.gb_CitedAuthors.TabStop = false;
            this.gb_CitedAuthors.Text = "Cited authors";
            // 
            // gb_CitingAuthors
            // 
            this.gb_CitingAuthors.Controls.Add(this.label10);
            this.gb_CitingAuthors.Controls.Add(this.nud_numChar_Citing);
            this.gb_CitingAuthors.Controls.Add(this.but_ResultsCitingAuthors);
            this.gb_CitingAuthors.Controls.Add(this.label3);
            this.gb_CitingAuthors.Controls.Add(this.nud_Lenght_Citing);
            this.gb_CitingAuthors.Controls.Add(this.nud_similarity_Citing);
            this.gb_CitingAuthors.Controls.Add(this.label2);
            this.gb_CitingAuthors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_CitingAuthors.Location = new System.Drawing.Point(15, 50);
            this.gb_CitingAuthors.Name = "gb_CitingAuthors";
            this.gb_CitingAuthors.Size = new System.Drawing.Size(468, 80);
            this.gb_CitingAuthors.TabIndex = 40;
            this.gb_CitingAuthors.TabStop = false;
            this.gb_CitingAuthors.Text = "Citing authors";
            // 
            // gb_Citations
            // 
            this.gb_Citations.Controls.Add(this.label8);
            this.gb_Citations.Controls.Add(this.nud_numChar_Citations);
            this.gb_Citations.Controls.Add(this.but_ResultsCitations);
            this.gb_Citations.Controls.Add(this.label6);
            this.gb_Citations.Controls.Add(this.nud_Lenght_Citations);
            this.gb_Citations.Controls.Add(this.nud_similarity_Citations);
            this.gb_Citations.Controls.Add(this.label7);
            this.gb_Citations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Citations.Location = new System.Drawing.Point(15, 364);
            this.gb_Citations.Name = "gb_Citations";
            this.gb_Citations.Size = new System.Drawing.Size(468, 80);
            this.gb_Citations.TabIndex = 41;
            this.gb_Citations.TabStop = false;
            this.gb_Citations.Text = "Full citations";
            // 
            // gb_Journals
            // 
            this.gb_Journals.Controls.Add(this.but_SearchJournals);
            this.gb_Journals.Controls.Add(this.tb_PathJournals);
            this.gb_Journals.Controls.Add(this.gb_OptionalJournals);
            this.gb_Journals.Controls.Add(this.label11);
            this.gb_Journals.Controls.Add(this.nud_Lenght_Journals);
            this.gb_Journals.Controls.Add(this.nud_similarity_Journals);
            this.gb_Journals.Controls.Add(this.label12);
            this.gb_Journals.Controls.Add(this.but_ResultsJournals);
            this.gb_Journals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Journals.Location = new System.Drawing.Point(15, 214);
            this.gb_Journals.Name = "gb_Journals";
            this.gb_Journals.Size = new System.Drawing.Size(468, 148);
            this.gb_Journals.TabIndex = 42;
            this.gb_Journals.TabStop = false;
            this.gb_Journals.Text = "Journals: Full title / Abbreviated title";
            // 
            // but_SearchJournals
            // 
            this.but_SearchJournals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.but_SearchJournals.Location = new System.Drawing.Point(383, 38);
            this.but_SearchJournals.Name = "but_SearchJournals";
            this.but_SearchJournals.Size = new System.Drawing.Size(74, 23);
            this.but_SearchJournals.TabIndex = 35;
            this.but_SearchJournals.Text = "Search";
            this.but_SearchJournals.UseVisualStyleBackColor = true;
            this.but_SearchJournals.Click += new System.EventHandler(this.but_SearchJournals_Click);
            // 
            // tb_PathJournals
            // 
            this.tb_PathJournals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_PathJournals.Location = new System.Drawing.Point(79, 39);
            this.tb_PathJournals.Name = "tb_PathJournals";
            this.tb_PathJournals.Size = new System.Drawing.Size(298, 20);
            this.tb_PathJournals.TabIndex = 34;
            this.tb_PathJournals.Text = "Upload file for additional journal titles (optional)";
            this.tb_PathJournals.TextChanged += new System.EventHandler(this.tb_PathJournals_TextChanged);
            this.tb_PathJournals.Click += new System.EventHandler(this.tb_PathJournals_Click);
            this.tb_PathJournals.Leave += new System.EventHandler(this.tb_PathJournals_Leave);
            // 
            // gb_OptionalJournals
            // 
            this.gb_OptionalJournals.Controls.Add(this.cb_EnableJournals);
            this.gb_OptionalJournals.Controls.Add(this.rb_Abbreviated);
            this.gb_OptionalJournals.Controls.Add(this.rb_FullText);
            this.gb_OptionalJournals.Controls.Add(this.label15);
            this.gb_OptionalJournals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_OptionalJournals.Location = new System.Drawing.Point(6, 20);
            this.gb_OptionalJournals.Name = "gb_OptionalJournals";
            this.gb_OptionalJournals.Size = new System.Drawing.Size(456, 70);
            this.gb_OptionalJournals.TabIndex = 39;
            this.gb_OptionalJournals.TabStop = false;
            this.gb_OptionalJournals.Text = "External journals";
            // 
            // cb_EnableJournals
            // 
            this.cb_EnableJournals.Appearance = System.Windows.Forms.Appearance.Button;
            this.cb_EnableJournals.AutoCheck = false;
            this.cb_EnableJournals.AutoSize = true;
            this.cb_EnableJournals.Location = new System.Drawing.Point(12, 18);
            this.cb_EnableJournals.Name = "cb_EnableJournals";
            this.cb_EnableJournals.Size = new System.Drawing.Size(52, 23);
            this.cb_EnableJournals.TabIndex = 41;
            this.cb_EnableJournals.Text = "Disable";
            this.cb_EnableJournals.UseVisualStyleBackColor = true;
            this.cb_EnableJournals.Click += new System.EventHandler(this.cb_EnableJournals_Click);
            // 
            // rb_Abbreviated
            // 
            this.rb_Abbreviated.AutoSize = true;
            this.rb_Abbreviated.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_Abbreviated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Abbreviated.Location = new System.Drawing.Point(370, 46);
            this.rb_Abbreviated.Name = "rb_Abbreviated";
            this.rb_Abbreviated.Size = new System.Drawing.Size(82, 17);
            this.rb_Abbreviated.TabIndex = 38;
            this.rb_Abbreviated.Text = "Abbreviated";
            this.rb_Abbreviated.UseVisualStyleBackColor = true;
            // 
            // rb_FullText
            // 
            this.rb_FullText.AutoSize = true;
            this.rb_FullText.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_FullText.Checked = true;
            this.rb_FullText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_FullText.Location = new System.Drawing.Point(309, 46);
            this.rb_FullText.Name = "rb_FullText";
            this.rb_FullText.Size = new System.Drawing.Size(60, 17);
            this.rb_FullText.TabIndex = 37;
            this.rb_FullText.TabStop = true;
            this.rb_FullText.Text = "Full title";
            this.rb_FullText.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(16, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(295, 13);
            this.label15.TabIndex = 39;
            this.label15.Text = "In case a journal matches any item on the list of journals, use:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.Location = new System.Drawing.Point(129, 123);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(191, 13);
            this.label11.TabIndex = 33;
            this.label11.Text = "Maximum Length Difference [MLD] (%):";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_Lenght_Journals
            // 
            this.nud_Lenght_Journals.DecimalPlaces = 1;
            this.nud_Lenght_Journals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nud_Lenght_Journals.Location = new System.Drawing.Point(326, 119);
            this.nud_Lenght_Journals.Name = "nud_Lenght_Journals";
            this.nud_Lenght_Journals.Size = new System.Drawing.Size(50, 20);
            this.nud_Lenght_Journals.TabIndex = 32;
            this.nud_Lenght_Journals.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nud_similarity_Journals
            // 
            this.nud_similarity_Journals.DecimalPlaces = 1;
            this.nud_similarity_Journals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nud_similarity_Journals.Location = new System.Drawing.Point(326, 96);
            this.nud_similarity_Journals.Name = "nud_similarity_Journals";
            this.nud_similarity_Journals.Size = new System.Drawing.Size(50, 20);
            this.nud_similarity_Journals.TabIndex = 31;
            this.nud_similarity_Journals.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.Location = new System.Drawing.Point(184, 98);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(136, 13);
            this.label12.TabIndex = 30;
            this.label12.Text = "Minimum Similarity [MS] (%):";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // but_ResultsToponyms
            // 
            this.but_ResultsToponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.but_ResultsToponyms.Location = new System.Drawing.Point(381, 63);
            this.but_ResultsToponyms.Name = "but_ResultsToponyms";
            this.but_ResultsToponyms.Size = new System.Drawing.Size(75, 23);
            this.but_ResultsToponyms.TabIndex = 44;
            this.but_ResultsToponyms.Text = "Show results";
            this.but_ResultsToponyms.UseVisualStyleBackColor = true;
            this.but_ResultsToponyms.Click += new System.EventHandler(this.but_ResultsToponyms_Click);
            // 
            // gb_Toponyms
            // 
            this.gb_Toponyms.Controls.Add(this.cb_EnableTopo);
            this.gb_Toponyms.Controls.Add(this.but_SearchToponyms);
            this.gb_Toponyms.Controls.Add(this.tb_PathToponyms);
            this.gb_Toponyms.Controls.Add(this.label13);
            this.gb_Toponyms.Controls.Add(this.nud_Lenght_Toponyms);
            this.gb_Toponyms.Controls.Add(this.nud_similarity_Toponyms);
            this.gb_Toponyms.Controls.Add(this.label14);
            this.gb_Toponyms.Controls.Add(this.but_ResultsToponyms);
            this.gb_Toponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Toponyms.Location = new System.Drawing.Point(15, 446);
            this.gb_Toponyms.Name = "gb_Toponyms";
            this.gb_Toponyms.Size = new System.Drawing.Size(468, 109);
            this.gb_Toponyms.TabIndex = 45;
            this.gb_Toponyms.TabStop = false;
            this.gb_Toponyms.Text = "Toponymical names";
            // 
            // cb_EnableTopo
            // 
            this.cb_EnableTopo.Appearance = System.Windows.Forms.Appearance.Button;
            this.cb_EnableTopo.AutoCheck = false;
            this.cb_EnableTopo.AutoSize = true;
            this.cb_EnableTopo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_EnableTopo.Location = new System.Drawing.Point(18, 25);
            this.cb_EnableTopo.Name = "cb_EnableTopo";
            this.cb_EnableTopo.Size = new System.Drawing.Size(52, 23);
            this.cb_EnableTopo.TabIndex = 51;
            this.cb_EnableTopo.Text = "Disable";
            this.cb_EnableTopo.UseVisualStyleBackColor = true;
            this.cb_EnableTopo.Click += new System.EventHandler(this.cb_EnableTopo_Click);
            // 
            // but_SearchToponyms
            // 
            this.but_SearchToponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.but_SearchToponyms.Location = new System.Drawing.Point(383, 24);
            this.but_SearchToponyms.Name = "but_SearchToponyms";
            this.but_SearchToponyms.Size = new System.Drawing.Size(74, 23);
            this.but_SearchToponyms.TabIndex = 50;
            this.but_SearchToponyms.Text = "Search";
            this.but_SearchToponyms.UseVisualStyleBackColor = true;
            this.but_SearchToponyms.Click += new System.EventHandler(this.but_SearchToponyms_Click);
            // 
            // tb_PathToponyms
            // 
            this.tb_PathToponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_PathToponyms.Location = new System.Drawing.Point(79, 25);
            this.tb_PathToponyms.Name = "tb_PathToponyms";
            this.tb_PathToponyms.Size = new System.Drawing.Size(298, 20);
            this.tb_PathToponyms.TabIndex = 49;
            this.tb_PathToponyms.Text = "Upload file for additional toponomycal names (optional)";
            this.tb_PathToponyms.Click += new System.EventHandler(this.tb_PathToponyms_Click);
            this.tb_PathToponyms.Leave += new System.EventHandler(this.tb_PathToponyms_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label13.Location = new System.Drawing.Point(129, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(191, 13);
            this.label13.TabIndex = 48;
            this.label13.Text = "Maximum Length Difference [MLD] (%):";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nud_Lenght_Toponyms
            // 
            this.nud_Lenght_Toponyms.DecimalPlaces = 1;
            this.nud_Lenght_Toponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nud_Lenght_Toponyms.Location = new System.Drawing.Point(326, 76);
            this.nud_Lenght_Toponyms.Name = "nud_Lenght_Toponyms";
            this.nud_Lenght_Toponyms.Size = new System.Drawing.Size(50, 20);
            this.nud_Lenght_Toponyms.TabIndex = 47;
            this.nud_Lenght_Toponyms.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nud_similarity_Toponyms
            // 
            this.nud_similarity_Toponyms.DecimalPlaces = 1;
            this.nud_similarity_Toponyms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nud_similarity_Toponyms.Location = new System.Drawing.Point(326, 53);
            this.nud_similarity_Toponyms.Name = "nud_similarity_Toponyms";
            this.nud_similarity_Toponyms.Size = new System.Drawing.Size(50, 20);
            this.nud_similarity_Toponyms.TabIndex = 46;
            this.nud_similarity_Toponyms.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label14.Location = new System.Drawing.Point(184, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(136, 13);
            this.label14.TabIndex = 45;
            this.label14.Text = "Minimum Similarity [MS] (%):";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.but_Statistics);
            this.groupBox4.Controls.Add(this.cb_Statistics);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(15, 561);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(468, 53);
            this.groupBox4.TabIndex = 46;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Ranking merging";
            // 
            // but_Statistics
            // 
            this.but_Statistics.Enabled = false;
            this.but_Statistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_Statistics.Location = new System.Drawing.Point(381, 19);
            this.but_Statistics.Name = "but_Statistics";
            this.but_Statistics.Size = new System.Drawing.Size(75, 23);
            this.but_Statistics.TabIndex = 1;
            this.but_Statistics.Text = "Show";
            this.but_Statistics.UseVisualStyleBackColor = true;
            this.but_Statistics.Click += new System.EventHandler(this.but_Statistics_Click);
            // 
            // cb_Statistics
            // 
            this.cb_Statistics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Statistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Statistics.FormattingEnabled = true;
            this.cb_Statistics.Location = new System.Drawing.Point(77, 18);
            this.cb_Statistics.Name = "cb_Statistics";
            this.cb_Statistics.Size = new System.Drawing.Size(298, 24);
            this.cb_Statistics.TabIndex = 0;
            this.cb_Statistics.SelectedIndexChanged += new System.EventHandler(this.cb_Statistics_SelectedIndexChanged);
            // 
            // lab_Files
            // 
            this.lab_Files.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Files.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lab_Files.Location = new System.Drawing.Point(329, 9);
            this.lab_Files.Name = "lab_Files";
            this.lab_Files.Size = new System.Drawing.Size(128, 38);
            this.lab_Files.TabIndex = 47;
            this.lab_Files.Text = "Mouse over here to show files being processed";
            this.lab_Files.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Form2_SearchSimilarities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 658);
            this.Controls.Add(this.lab_Files);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gb_Toponyms);
            this.Controls.Add(this.gb_Journals);
            this.Controls.Add(this.gb_Citations);
            this.Controls.Add(this.gb_CitingAuthors);
            this.Controls.Add(this.gb_CitedAuthors);
            this.Controls.Add(this.but_Help);
            this.Controls.Add(this.but_Prev);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.but_NextStep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form2_SearchSimilarities";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Citing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Cited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Citations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Citations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Cited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Citing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Citations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Cited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_numChar_Citing)).EndInit();
            this.gb_CitedAuthors.ResumeLayout(false);
            this.gb_CitedAuthors.PerformLayout();
            this.gb_CitingAuthors.ResumeLayout(false);
            this.gb_CitingAuthors.PerformLayout();
            this.gb_Citations.ResumeLayout(false);
            this.gb_Citations.PerformLayout();
            this.gb_Journals.ResumeLayout(false);
            this.gb_Journals.PerformLayout();
            this.gb_OptionalJournals.ResumeLayout(false);
            this.gb_OptionalJournals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Journals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Journals)).EndInit();
            this.gb_Toponyms.ResumeLayout(false);
            this.gb_Toponyms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Lenght_Toponyms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_similarity_Toponyms)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button but_NextStep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_Prev;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nud_similarity_Citing;
        private System.Windows.Forms.NumericUpDown nud_similarity_Cited;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nud_Lenght_Citations;
        private System.Windows.Forms.NumericUpDown nud_similarity_Citations;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nud_Lenght_Cited;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nud_Lenght_Citing;
        private System.Windows.Forms.Button but_ResultsCitingAuthors;
        private System.Windows.Forms.Button but_ResultsCitedAuthors;
        private System.Windows.Forms.Button but_ResultsCitations;
        private System.Windows.Forms.Button but_ResultsJournals;
        private System.Windows.Forms.Button but_Help;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nud_numChar_Citations;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nud_numChar_Cited;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nud_numChar_Citing;
        private System.Windows.Forms.GroupBox gb_CitedAuthors;
        private System.Windows.Forms.GroupBox gb_CitingAuthors;
        private System.Windows.Forms.GroupBox gb_Citations;
        private System.Windows.Forms.GroupBox gb_Journals;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nud_Lenght_Journals;
        private System.Windows.Forms.NumericUpDown nud_similarity_Journals;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button but_ResultsToponyms;
        private System.Windows.Forms.GroupBox gb_Toponyms;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown nud_Lenght_Toponyms;
        private System.Windows.Forms.NumericUpDown nud_similarity_Toponyms;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tb_PathJournals;
        private System.Windows.Forms.Button but_SearchJournals;
        private System.Windows.Forms.Button but_SearchToponyms;
        private System.Windows.Forms.TextBox tb_PathToponyms;
        private System.Windows.Forms.RadioButton rb_Abbreviated;
        private System.Windows.Forms.RadioButton rb_FullText;
        private System.Windows.Forms.GroupBox gb_OptionalJournals;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button but_Statistics;
        private System.Windows.Forms.ComboBox cb_Statistics;
        private System.Windows.Forms.Label lab_Files;
        private System.Windows.Forms.CheckBox cb_EnableJournals;
        private System.Windows.Forms.CheckBox cb_EnableTopo;
    }
}
