/*
 * Runs the export step for an already analyzed data collection, either as a bibliographic file in
 * one of five formats through STICCI.Write, or as an xlsx workbook with one sheet and chart per
 * checked counter. The constructor fills the statistics checklist, and OnShown sets up tooltips
 * and calls UpdateForm once. Radio button clicks and text box edits all pass through UpdateForm,
 * which proposes an output path until the user has picked one with Save As, and enables Export
 * only when a path and a format are both set. On close, the window either shows the previous form
 * again (after Prev. Step) or closes the previous form as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using STICCI;

using System.Diagnostics;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using System.Linq;

namespace STICCIApp
{
    /// <summary>
    /// Window Export.
    /// </summary>
    public class Form4_ExportWindow : Form
    {
        /// <value>Shows previous form.</value>
        private bool showPrevious;
        /// <value>The output path is not generated automatically once the user has chosen it.</value>
        private bool notChangePathOut;

        /// <value>The form before.</value>
        private Form formPrevious;
        /// <value>The object containing all the results of the different files to be analyzed.</value>
        private DataCollection dataCol;
        /// <value>Window title.</value>
        private string title;
        /// <value>The object containing the STICCI method.</value>
        private STICCIClass STICCI;
        /// <value>Help provider object.</value>
        private HelpProvider helpProvider;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbScopus;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBIB;
        private System.Windows.Forms.RadioButton rbWoS;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tb_FileOut;
        private System.Windows.Forms.Button but_SaveAs;
        private System.Windows.Forms.Button but_Prev;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_Help;
        private System.Windows.Forms.RadioButton rbCSV;
        /// <summary>
        /// Designer-created provider used only to turn help off for the Check All button; the
        /// provider passed to the constructor serves the rest of the window.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button but_Export;
        private System.Windows.Forms.RadioButton rbRIS;
        private System.Windows.Forms.Label lab_Files;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button but_ExportStatistics;
        private System.Windows.Forms.CheckedListBox clb_Statistics;
        private System.Windows.Forms.GroupBox gb_OutputFile;
        private System.Windows.Forms.Button but_UncheckAll;
        private System.Windows.Forms.Button but_CheckAll;

        /// <summary>
        /// Initializes a new instance of Export Window.
        /// </summary>
        public Form4_ExportWindow(DataCollection dataCol, string title, STICCIClass STICCI, Form formPrevious, HelpProvider helpProvider)
        {
            // Must run first, because every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();
            this.formPrevious = formPrevious;
            this.STICCI = STICCI;
            this.dataCol = dataCol;
            this.title = title;
            this.helpProvider = helpProvider;
            // The help provider is shared with the previous form, so help is switched on here for
            // this window and its help button explicitly.
            this.helpProvider.SetShowHelp(this, true);
            this.helpProvider.SetShowHelp(but_Help, true);
            // No format starts selected, so the Export button stays disabled until the user clicks
            // one of the five radio buttons.
            rbWoS.Checked = false; rbScopus.Checked = false; rbBIB.Checked = false; rbCSV.Checked = false; rbRIS.Checked = false;
            // Entries whose text starts with "--" act as separators; clb_Statistics_ItemCheck
            // refuses to check them.
            clb_Statistics.Items.AddRange(dataCol.countersCollection.GetCountersFullNames());
        }

        /// <summary>
        /// Close Export Window.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // showPrevious is true only after Prev. Step; any other way of closing this window
            // also closes the previous form.
            if (showPrevious)
            {
                formPrevious.Location = this.Location;
                formPrevious.Show();
                // Reset so that a later close of this same window is not treated as a return to
                // the previous step.
                showPrevious = false;
            }
            else
            {
                formPrevious.Close();
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Export Window is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Text = title;
            this.Location = formPrevious.Location;
            // Create the ToolTip and associate with the Form container.
            ToolTip toolTip1 = new ToolTip();

            // Set up the delays for the ToolTip.
            toolTip1.AutoPopDelay = 5000;
            // Delays are in milliseconds.
            toolTip1.InitialDelay = 100;
            toolTip1.ReshowDelay = 500;
            // Associate the ToolTip with the various controls on the form.
            toolTip1.SetToolTip(this.but_Help, "Help");
            toolTip1.SetToolTip(this.but_Prev, "Returning to Previous Step");
            toolTip1.SetToolTip(this.rbWoS, "Selecting this option will export results to a txt file with WoS format");
            toolTip1.SetToolTip(this.rbScopus, "Selecting this option will export results to a txt file with Scopus format");
            toolTip1.SetToolTip(this.rbCSV, "Selecting this option will export results to a csv file with Scopus format");
            toolTip1.SetToolTip(this.rbBIB, "Selecting this option will export results to a bib file");
            toolTip1.SetToolTip(this.rbRIS, "Selecting this option will export results to a ris file");
            toolTip1.SetToolTip(this.tb_FileOut, "Select the path and name of the output file");
            // With two input files A and B, the tooltip reads "Processing files:" followed by A
            // and B, each on its own line.
            string listNames = "Processing files:";
            foreach (InfoFiles Info in dataCol.FileNameList) {
                listNames += "\n" + Info.fullPath;
            }
            toolTip1.SetToolTip(this.lab_Files, listNames);
            toolTip1.ShowAlways = true;
            // A null sender updates only the Export button state; the path is not generated yet.
            // The window is then centred once, over the location copied from the previous form.
            UpdateForm(null, e);
            CenterToScreen();
        }

        /// <summary>
        /// Update information shown in window.
        /// </summary>
        private void UpdateForm(object sender, EventArgs e) 
        {
            // The path is proposed only for radio button clicks and only while the user has not
            // chosen one with Save As. Setting tb_FileOut.Text below raises TextChanged, which
            // calls back here with the text box as sender; excluding that sender skips this block
            // on the re-entry and on every keystroke, so typed text is not overwritten.
            if ((!notChangePathOut)  && ((sender != null) && (sender != tb_FileOut)))
            {
                // For example, if the base name is "C:\out\res" and CSV is checked, the box
                // becomes "C:\out\res_Scopus.csv".
                string auxPathOut= dataCol.GetFileNameOut();
                if (rbWoS.Checked) 
                {
                    tb_FileOut.Text = auxPathOut + "_WoS.txt";     
                }

                else if (rbScopus.Checked) 
                {
                    tb_FileOut.Text = auxPathOut + "_Scopus.txt";
                }
                else if (rbCSV.Checked) 
                {
                    tb_FileOut.Text = auxPathOut + "_Scopus.csv";
                }
                else if (rbBIB.Checked) 
                {
                    tb_FileOut.Text = auxPathOut + "_Scopus.bib";
                }
                else if (rbRIS.Checked)
                {
                    tb_FileOut.Text = auxPathOut + "_Scopus.ris";
                }
            }

            // Recomputed on every call, including the null-sender call from OnShown and each text
            // change, so clearing the box disables Export immediately.
            but_Export.Enabled = (tb_FileOut.Text != "" && (rbWoS.Checked || rbBIB.Checked || rbScopus.Checked || rbCSV.Checked || rbRIS.Checked));
        }

        /// <summary>
        /// The form is loaded.
        /// </summary>
        private void Form4_ExportWindow_Load(object sender, EventArgs e)
        {
            // Load runs before OnShown, and this again leaves no format selected at startup.
            rbWoS.Checked = false; rbScopus.Checked = false; rbBIB.Checked = false; rbCSV.Checked = false; rbRIS.Checked = false;
        }

        /// <summary>
        /// Button save as is pressed.
        /// </summary>
        private void but_SaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // The dialog opens at the currently proposed path so the user can just confirm it.
            sfd.FileName = tb_FileOut.Text;
            if (sfd.ShowDialog() == DialogResult.OK) 	
            {
                // After this, radio clicks no longer replace the path. The flag is never cleared
                // in this form. Typing in the box by hand does not set it, so a later radio click
                // can still replace typed text.
                notChangePathOut = true;
                tb_FileOut.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Button previous step is pressed.
        /// </summary>
        private void but_Prev_Click(object sender, EventArgs e)
        {
            // Read by OnClosed to show the previous form instead of closing it.
            showPrevious = true;
            Close();
        }

        /// <summary>
        /// The path of output file is changed.
        /// </summary>
        private void tb_FileOut_TextChanged(object sender, EventArgs e)
        {
            // Passing the text box as sender makes UpdateForm refresh only the Export button.
            UpdateForm(sender, e);
        }

        /// <summary>
        /// Launch the export action.
        /// </summary>
        private void but_Export_Click(object sender, EventArgs e)
        {
            FormatFile ff;
            
            // Maps the checked radio button to a FormatFile value. If none is checked, it returns
            // without writing, which matches the disabled state UpdateForm sets.
            if (rbWoS.Checked) { ff = FormatFile.WOS; }
            else if (rbScopus.Checked) { ff = FormatFile.Scopus; }
            else if (rbBIB.Checked) { ff = FormatFile.BIB; }
            else if (rbCSV.Checked) { ff = FormatFile.CSV; }
            else if (rbRIS.Checked) { ff = FormatFile.RIS; }
            else { return; }
            try {
                // Any exception from writing, and also from opening the file afterwards, ends in
                // the catch below and is reported as a write error.
                STICCI.Write(dataCol, ff, tb_FileOut.Text);
                if (MessageBox.Show("File '" + tb_FileOut.Text + "' generated successfully. ¿Do you wish to open it?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // Passing a file path opens it with the application the shell associates with
                    // its extension.
                    Process.Start(tb_FileOut.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has ocurred trying to write file '" + tb_FileOut.Text + "'. Error: '" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the table of contents of the help file named by the shared provider's
        /// HelpNamespace, using a new empty form as the parent.
        /// </summary>
        private void but_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(new Form(), helpProvider.HelpNamespace, HelpNavigator.TableOfContents);
        }

        private void but_ExportStatistics_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // A default name and an xlsx-only filter are used; this export does not use the text
            // box path.
            sfd.FileName = "Sticci_Statistics.xlsx";
            sfd.Filter = "xlsx files (*.xlsx)|*.xlsx";

            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // we need to set file path from an instance of FileInfo object
                    FileInfo file = new FileInfo(sfd.FileName);
                    // ExcelPackage built on an existing file loads that workbook, so the old file
                    // is deleted first to start an empty one in which worksheet names cannot
                    // collide.
                    if (file.Exists)
                    {
                        file.Delete();
                        file = new FileInfo(sfd.FileName);
                    }
                    using (ExcelPackage excel = new ExcelPackage(file))
                    {
                        // Each checked counter becomes one worksheet named by its full name,
                        // holding a two-column table and a column chart.
                        foreach (string item in clb_Statistics.CheckedItems)
                        {

                            // The checklist shows full names, so the item is looked up by the same
                            // text.
                            CountersCollection.Item cc = dataCol.countersCollection.GetItem(item);
                            List<KeyValuePair<string, int>> statistics = dataCol.GetStatistics(cc);
                            // Add new woksheet
                            ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(cc.FullName);
                            // Choose rows and columns where you want to save values
                            int rowCC = 1;
                            // Row 1 holds headers, and data starts at row 2, which is why the
                            // chart ranges below start at row 2.
                            worksheet.SetValue(rowCC, 1, cc.ShortName);
                            worksheet.SetValue(rowCC, 2, "Appearances");
                            rowCC++;
                            foreach (KeyValuePair<string, int> dcc in statistics)
                            {
                                worksheet.SetValue(rowCC, 1, dcc.Key);
                                worksheet.SetValue(rowCC, 2, dcc.Value);
                                rowCC++;
                            }

                            ExcelChart chart = worksheet.Drawings.AddChart("chart", eChartType.ColumnClustered3D);
                            // rowCC ends one past the last data row. With three statistics, rows 2
                            // to 4 are filled and rowCC is 5, so values come from B2:B4 and
                            // categories from A2:A4.
                            chart.Series.Add(ExcelCellBase.GetAddress(2, 2, rowCC - 1, 2), ExcelCellBase.GetAddress(2, 1, rowCC - 1, 1));
                            chart.Style = eChartStyle.Style21;

                            chart.Title.Text = cc.FullName;
                            chart.XAxis.Title.Text = cc.ShortName;
                            chart.YAxis.Title.Text = "Appearances";
                            chart.Legend.Position = eLegendPosition.Right;
                            // add a legend
                            chart.Legend.Add();
                            // set position and size                            
                            chart.SetPosition(1, 0, 5, 0);
                            // SetPosition uses zero-based row and column indexes with pixel
                            // offsets, which places the chart to the right of the two data
                            // columns. The size is 600 by 400 pixels.
                            chart.SetSize(600, 400);
                        }
                        // save changes
                        excel.Save();
                        // Open file
                        Process.Start(sfd.FileName);
                    }
                }
            }
            catch (Exception ec)
            {
                // Covers a cancelled overwrite of a locked file, workbook errors and failure to
                // open the saved file alike.
                MessageBox.Show("Unable to export to xlsx. Reason: " + ec.Message);
            }
        }

        /// <summary>
        /// Keeps Check All and Uncheck All in step with the checklist and blocks checking of
        /// separator rows.
        /// </summary>
        private void clb_Statistics_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so CheckedIndices still holds the old set,
            // while e.NewValue holds the pending state.
            CheckedListBox chk = (CheckedListBox)sender;
            // Overriding NewValue is what keeps "--" separator rows from ever being checked,
            // including during Check All.
            if (chk.Items[e.Index].ToString().StartsWith("--")) {
                e.NewValue = CheckState.Unchecked;
            }
            // One item checked before and that item being unchecked means none will remain
            // checked.
            if (chk.CheckedIndices.Count == 1  && e.NewValue==CheckState.Unchecked)
            {
                but_UncheckAll.Enabled = false;
                but_CheckAll.Enabled = true;
            }
            else if (chk.CheckedIndices.Count == dataCol.countersCollection.GetNumberNotSeparators()-1 && e.NewValue == CheckState.Checked)
            {
                // The count before the change equals the selectable total minus one and one more
                // is being checked, so all become checked. For example, with 5 non-separators and
                // 4 already checked, checking the fifth disables Check All.
                but_CheckAll.Enabled = false;
                but_UncheckAll.Enabled = true;
            }
            else {
                // Any mixed state allows both buttons.
                but_CheckAll.Enabled = true;
                but_UncheckAll.Enabled = true;
            }
        }

        /// <summary>
        /// Checks every row; each call raises ItemCheck, so separators are still refused by the
        /// handler.
        /// </summary>
        private void but_CheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_Statistics.Items.Count; i++) {
                clb_Statistics.SetItemChecked(i, true);
            }
            // Set after the loop so they override whatever states the per-item ItemCheck calls
            // left.
            but_CheckAll.Enabled = false;
            but_UncheckAll.Enabled = true;
        }

        /// <summary>
        /// Clears every row; the button states are set after the loop, as in Check All.
        /// </summary>
        private void but_UncheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_Statistics.Items.Count; i++)
            {
                clb_Statistics.SetItemChecked(i, false);
            }
            but_CheckAll.Enabled = true;
            but_UncheckAll.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-held components only when called from Dispose rather than from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form4_ExportWindow));
            this.rbScopus = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRIS = new System.Windows.Forms.RadioButton();
            this.rbCSV = new System.Windows.Forms.RadioButton();
            this.rbBIB = new System.Windows.Forms.RadioButton();
            this.rbWoS = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.but_SaveAs = new System.Windows.Forms.Button();
            this.tb_FileOut = new System.Windows.Forms.TextBox();
            this.but_Prev = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Export = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.but_Help = new System.Windows.Forms.Button();
            this.lab_Files = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.but_ExportStatistics = new System.Windows.Forms.Button();
            this.clb_Statistics = new System.Windows.Forms.CheckedListBox();
            this.gb_OutputFile = new System.Windows.Forms.GroupBox();
            this.but_CheckAll = new System.Windows.Forms.Button();
            this.but_UncheckAll = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gb_OutputFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbScopus
            // 
            this.rbScopus.AutoSize = true;
            this.rbScopus.Location = new System.Drawing.Point(127, 26);
            this.rbScopus.Name = "rbScopus";
            this.rbScopus.Size = new System.Drawing.Size(91, 17);
            this.rbScopus.TabIndex = 4;
            this.rbScopus.Text = "TXT (Scopus)";
            this.rbScopus.UseVisualStyleBackColor = true;
            this.rbScopus.Click += new System.EventHandler(this.UpdateForm);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbRIS);
            this.groupBox1.Controls.Add(this.rbCSV);
            this.groupBox1.Controls.Add(this.rbBIB);
            this.groupBox1.Controls.Add(this.rbScopus);
            this.groupBox1.Controls.Add(this.rbWoS);
            this.groupBox1.Location = new System.Drawing.Point(7, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 94);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Format Exportation:";
            // 
            // rbRIS
            // 
            this.rbRIS.AutoSize = true;
            this.rbRIS.Location = new System.Drawing.Point(20, 59);
            this.rbRIS.Name = "rbRIS";
            this.rbRIS.Size = new System.Drawing.Size(88, 17);
            this.rbRIS.TabIndex = 7;
            this.rbRIS.Text = "RIS (Scopus)";
            this.rbRIS.UseVisualStyleBackColor = true;
            this.rbRIS.Click += new System.EventHandler(this.UpdateForm);
            // 
            // rbCSV
            // 
            this.rbCSV.AutoSize = true;
            this.rbCSV.Location = new System.Drawing.Point(246, 26);
            this.rbCSV.Name = "rbCSV";
            this.rbCSV.Size = new System.Drawing.Size(91, 17);
            this.rbCSV.TabIndex = 6;
            this.rbCSV.Text = "CSV (Scopus)";
            this.rbCSV.UseVisualStyleBackColor = true;
            this.rbCSV.Click += new System.EventHandler(this.UpdateForm);
            // 
            // rbBIB
            // 
            this.rbBIB.AutoSize = true;
            this.rbBIB.Location = new System.Drawing.Point(127, 59);
            this.rbBIB.Name = "rbBIB";
            this.rbBIB.Size = new System.Drawing.Size(86, 17);
            this.rbBIB.TabIndex = 5;
            this.rbBIB.Text = "BIB (BibTeX)";
            this.rbBIB.UseVisualStyleBackColor = true;
            this.rbBIB.Click += new System.EventHandler(this.UpdateForm);
            // 
            // rbWoS
            // 
            this.rbWoS.AutoSize = true;
            this.rbWoS.Location = new System.Drawing.Point(20, 26);
            this.rbWoS.Name = "rbWoS";
            this.rbWoS.Size = new System.Drawing.Size(79, 17);
            this.rbWoS.TabIndex = 3;
            this.rbWoS.Text = "TXT (WoS)";
            this.rbWoS.UseVisualStyleBackColor = true;
            this.rbWoS.Click += new System.EventHandler(this.UpdateForm);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.but_SaveAs);
            this.groupBox3.Controls.Add(this.tb_FileOut);
            this.groupBox3.Location = new System.Drawing.Point(7, 125);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 62);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "File Destination";
            // 
            // but_SaveAs
            // 
            this.but_SaveAs.Location = new System.Drawing.Point(364, 28);
            this.but_SaveAs.Name = "but_SaveAs";
            this.but_SaveAs.Size = new System.Drawing.Size(75, 23);
            this.but_SaveAs.TabIndex = 3;
            this.but_SaveAs.Text = "Save as...";
            this.but_SaveAs.UseVisualStyleBackColor = true;
            this.but_SaveAs.Click += new System.EventHandler(this.but_SaveAs_Click);
            // 
            // tb_FileOut
            // 
            this.tb_FileOut.Location = new System.Drawing.Point(11, 28);
            this.tb_FileOut.Name = "tb_FileOut";
            this.tb_FileOut.Size = new System.Drawing.Size(347, 20);
            this.tb_FileOut.TabIndex = 2;
            this.tb_FileOut.TextChanged += new System.EventHandler(this.tb_FileOut_TextChanged);
            // 
            // but_Prev
            // 
            this.but_Prev.Location = new System.Drawing.Point(12, 454);
            this.but_Prev.Name = "but_Prev";
            this.but_Prev.Size = new System.Drawing.Size(75, 23);
            this.but_Prev.TabIndex = 11;
            this.but_Prev.Text = "Prev. Step";
            this.but_Prev.UseVisualStyleBackColor = true;
            this.but_Prev.Click += new System.EventHandler(this.but_Prev_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(24, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(186, 26);
            this.label1.TabIndex = 13;
            this.label1.Text = "Step 4: Exportations";
            // 
            // but_Export
            // 
            this.but_Export.Location = new System.Drawing.Point(183, 201);
            this.but_Export.Name = "but_Export";
            this.but_Export.Size = new System.Drawing.Size(75, 23);
            this.but_Export.TabIndex = 13;
            this.but_Export.Text = "Export";
            this.but_Export.UseVisualStyleBackColor = true;
            this.but_Export.Click += new System.EventHandler(this.but_Export_Click);
            // 
            // but_Help
            // 
            this.but_Help.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.BackgroundImage = global::STICCIApp.Properties.Resources.Help;
            this.but_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.but_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Help.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.but_Help.Location = new System.Drawing.Point(463, 16);
            this.but_Help.Name = "but_Help";
            this.but_Help.Size = new System.Drawing.Size(24, 24);
            this.but_Help.TabIndex = 32;
            this.but_Help.UseVisualStyleBackColor = false;
            this.but_Help.Click += new System.EventHandler(this.but_Help_Click);
            // 
            // lab_Files
            // 
            this.lab_Files.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_Files.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Files.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lab_Files.Location = new System.Drawing.Point(331, 9);
            this.lab_Files.Name = "lab_Files";
            this.lab_Files.Size = new System.Drawing.Size(128, 38);
            this.lab_Files.TabIndex = 47;
            this.lab_Files.Text = "Mouse over here to show files being processed";
            this.lab_Files.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.but_UncheckAll);
            this.groupBox2.Controls.Add(this.but_CheckAll);
            this.groupBox2.Controls.Add(this.but_ExportStatistics);
            this.groupBox2.Controls.Add(this.clb_Statistics);
            this.groupBox2.Location = new System.Drawing.Point(25, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 157);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Statistics Exportation";
            // 
            // but_ExportStatistics
            // 
            this.but_ExportStatistics.Location = new System.Drawing.Point(357, 119);
            this.but_ExportStatistics.Name = "but_ExportStatistics";
            this.but_ExportStatistics.Size = new System.Drawing.Size(77, 23);
            this.but_ExportStatistics.TabIndex = 1;
            this.but_ExportStatistics.Text = "Export to xlsx";
            this.but_ExportStatistics.UseVisualStyleBackColor = true;
            this.but_ExportStatistics.Click += new System.EventHandler(this.but_ExportStatistics_Click);
            // 
            // clb_Statistics
            // 
            this.clb_Statistics.CheckOnClick = true;
            this.clb_Statistics.FormattingEnabled = true;
            this.clb_Statistics.Location = new System.Drawing.Point(14, 33);
            this.clb_Statistics.Name = "clb_Statistics";
            this.clb_Statistics.Size = new System.Drawing.Size(327, 109);
            this.clb_Statistics.TabIndex = 0;
            this.clb_Statistics.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_Statistics_ItemCheck);
            // 
            // gb_OutputFile
            // 
            this.gb_OutputFile.Controls.Add(this.groupBox1);
            this.gb_OutputFile.Controls.Add(this.groupBox3);
            this.gb_OutputFile.Controls.Add(this.but_Export);
            this.gb_OutputFile.Location = new System.Drawing.Point(22, 213);
            this.gb_OutputFile.Name = "gb_OutputFile";
            this.gb_OutputFile.Size = new System.Drawing.Size(473, 235);
            this.gb_OutputFile.TabIndex = 49;
            this.gb_OutputFile.TabStop = false;
            this.gb_OutputFile.Text = "Output File Exportation";
            // 
            // but_CheckAll
            // 
            this.but_CheckAll.Location = new System.Drawing.Point(357, 33);
            this.but_CheckAll.Name = "but_CheckAll";
            this.helpProvider1.SetShowHelp(this.but_CheckAll, false);
            this.but_CheckAll.Size = new System.Drawing.Size(75, 23);
            this.but_CheckAll.TabIndex = 2;
            this.but_CheckAll.Text = "Check All";
            this.but_CheckAll.UseVisualStyleBackColor = true;
            this.but_CheckAll.Click += new System.EventHandler(this.but_CheckAll_Click);
            // 
            // but_UncheckAll
            // 
            this.but_UncheckAll.Enabled = false;
            this.but_UncheckAll.Location = new System.Drawing.Point(357, 63);
            this.but_UncheckAll.Name = "but_UncheckAll";
            this.but_UncheckAll.Size = new System.Drawing.Size(75, 23);
            this.but_UncheckAll.TabIndex = 3;
            this.but_UncheckAll.Text = "Uncheck All";
            this.but_UncheckAll.UseVisualStyleBackColor = true;
            this.but_UncheckAll.Click += new System.EventHandler(this.but_UncheckAll_Click);
            // 
            // Form4_ExportWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 489);
            this.Controls.Add(this.gb_OutputFile);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lab_Files);
            this.Controls.Add(this.but_Help);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.but_Prev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form4_ExportWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STICCI.eu";
            this.Load += new System.EventHandler(this.Form4_ExportWindow_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gb_OutputFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
