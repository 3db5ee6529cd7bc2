/*
 * Drives the first wizard step: the user picks bibliographic input files, each is labelled with
 * the format STICCI.GetFormatFile reports, and the checked ones are parsed on a BackgroundWorker
 * into one DataCollection. Next Step swaps the file list for a marquee progress bar, Parse gathers
 * the checked paths, bgWorker_DoWork parses them, and bgWorker_RunWorkerCompleted either opens
 * Form2_SearchSimilarities with the result and hides this form or marks the failed file. The
 * worker and the completion handler share currentFile and lastError so the failure can be pinned
 * to one list item. Gray items are files that failed, and UpdateForm keeps them unchecked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections.Generic;
using STICCI;

namespace STICCIApp
{
    public partial class Form1_Main : Form
    {
        /// <summary>
        /// Caption applied in OnShown and handed on to the next form.
        /// </summary>
        string title;
        STICCIClass STICCI;
        HelpProvider helpProvider;

        /// <summary>
        /// Set by the worker for each file it starts; the completion handler matches it against the
        /// first column to find the item that failed.
        /// </summary>
        string currentFile;
        string lastError;
        /// <summary>
        /// Count of checked files, used as the denominator in the progress label.
        /// </summary>
        int totalFiles;

        public Form1_Main(STICCIClass STICCIIn, String titleIn)
        {
            InitializeComponent();
            title = titleIn;
            STICCI = STICCIIn;

            // F1 on this form or on the help button opens STICCI.chm, and but_Help_Click reuses
            // the same path.
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "STICCI.chm";
            helpProvider.SetShowHelp(this, true);
            helpProvider.SetShowHelp(but_Help, true);
        }

        // ------------------------------------------------------------------------------------------------------
        // --------------------------------------- Help Button_Click --------------------------------------------
        // ------------------------------------------------------------------------------------------------------
        private void but_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(new Form(), helpProvider.HelpNamespace, HelpNavigator.TableOfContents);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Replaces the designer's fixed caption with the title given to the constructor.
            Text = title;

            // Custom code to set up tips (tooltips)
            ToolTip tt = new ToolTip();
            tt.AutoPopDelay = 5000;
            tt.InitialDelay = 100;
            tt.ReshowDelay = 500;
            tt.SetToolTip(but_Help, "Help");
            tt.SetToolTip(but_Search, "Search for WoS, Scopus, CSV, RIS or BIB files");
            tt.ShowAlways = true;

            // e is typed EventArgs, so this picks the general overload, not the ItemChecked one
            // that reads e.Item, and sets Next Step and the column widths before any user action.
            UpdateForm(null, e);
        }

        private void but_NextStep_Click(object sender, EventArgs e)
        {
            gb_Files.Visible = false;
            pb_Parsing.Visible = true;
            but_Search.Visible = false;
            but_NextStep.Visible = false;

            UpdateForm(sender, e); 
            // Parsing runs in the background; the hidden controls come back in
            // bgWorker_RunWorkerCompleted.
            Parse();
        }

        private void UpdateForm(object sender, EventArgs e)
        {
            UpdateForm();
        }


        private void but_Search_Click(object sender, EventArgs e)
        {
            UpdateForm(sender, e);

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = "txt,csv,ris,bib files (*.txt;*.csv;*.ris;*.bib)|*.txt;*.csv;*.ris;*.bib|txt files (*.txt)|*.txt|csv files (*.csv)|*.csv|ris files (*.ris)|*.ris|bib files (*.bib)|*.bib|All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in dlg.FileNames)
                {
                    try
                    {
                        // The full path becomes the item text, which Parse later reads back from
                        // SubItems[0].
                        clb_Files.Items.Add(fileName);
                        int ii = clb_Files.Items.Count - 1;
                        
                        clb_Files.Items[ii].SubItems.Add(STICCI.GetFormatFile(fileName).ToString());
                        // Checking fires ItemChecked, which unchecks every other item, so after a
                        // multi-file pick only the last recognized file stays checked.
                        clb_Files.Items[ii].Checked = true;
                    }
                    catch (Exception ex)
                    {
                        // If GetFormatFile threw, the new item has only its text, so it is padded
                        // until SubItems[1] exists before that cell is overwritten.
                        while (clb_Files.Items[clb_Files.Items.Count - 1].SubItems.Count < 2)
                        {
                            clb_Files.Items[clb_Files.Items.Count - 1].SubItems.Add("Error");
                        }

                        clb_Files.Items[clb_Files.Items.Count - 1].SubItems[1].Text = "Format Not Recognized";
                        clb_Files.Items[clb_Files.Items.Count - 1].ForeColor = System.Drawing.Color.Gray;

                        MessageBox.Show("Error reading file " + fileName + ". Error: " + ex.Message);
                        // Stops at the first failure: later files in the selection are not added
                        // and the closing UpdateForm call is skipped.
                        return;
                    }

                }
            }
            UpdateForm(sender, e);
        }

        private void Parse()
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.WorkerReportsProgress = true;
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
            List<string> filesToParse = new List<string>();
            for (int i = 0; i < clb_Files.Items.Count; i++)
            {
                if (clb_Files.Items[i].Checked)
                {
                    filesToParse.Add(clb_Files.Items[i].SubItems[0].Text);
                }
            }
            totalFiles = filesToParse.Count;

            bgWorker.RunWorkerAsync(filesToParse);
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries the 1-based file index sent by DoWork, not a percent, so
            // one file shows as "(1/1)".
            lab_Info.Text = "Parsing file (" + e.ProgressPercentage + "/" + totalFiles + "): '" + e.UserState + "'";
            
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pb_Parsing.Visible = false;
            but_Search.Visible = true;
            but_NextStep.Visible = true;
            gb_Files.Visible = true;

            // This also resets lab_Info to the instructions, replacing the last progress message.
            UpdateForm(sender, e);
            if (!e.Cancelled)
            {
                // Result is read only on this branch because RunWorkerCompletedEventArgs.Result
                // throws when the run was cancelled.
                DataCollection searchDB = (DataCollection)e.Result;
                Form2_SearchSimilarities p = new Form2_SearchSimilarities(searchDB, title, STICCI, this, helpProvider);
                p.Show();
                // This form is hidden, not closed, after being handed to the next form.
                this.Hide();
            }
            else
            {
                for (int i = 0; i < clb_Files.Items.Count ; i++)
                {
                    // currentFile still holds the path the worker was on when it threw.
                    if (clb_Files.Items[i].SubItems[0].Text == currentFile)
                    {
                        clb_Files.Items[i].Checked = false;
                        clb_Files.Items[i].ForeColor = System.Drawing.Color.Gray;
                        // The error text replaces the format column so the grayed item shows why
                        // it failed.
                        clb_Files.Items[i].SubItems[1].Text = lastError;
                    }
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread and writes currentFile and lastError, which the completion
        /// handler reads; each progress report carries its own file name. The first file's
        /// collection becomes the merge target and each later one is merged into it, appending its
        /// first file name so FileNameList follows the order of the checked files.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DataCollection globalDB = null;

            List <string> filesToParse = (List<string>) e.Argument;
            try
            {
                for (int i = 0; i < filesToParse.Count; i++)
                {
                    BackgroundWorker b = (BackgroundWorker)sender;
                    currentFile = filesToParse[i];
                    // Cleared per file so an error message can only come from the file that
                    // failed.
                    lastError = "";

                    // Reported before parsing so the label names the file now in progress.
                    b.ReportProgress(i + 1, currentFile);
                    DataCollection localDB = STICCI.Parse(currentFile);
                    if (i == 0)
                    {
                        globalDB = localDB;
                    }
                    else
                    {
                        globalDB.Merge(localDB);
                        globalDB.FileNameList.Add(localDB.FileNameList[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure discards every collection parsed so far.
                globalDB = null;
                lastError = ex.Message;
                MessageBox.Show("An error has ocurred trying to parse file '" + currentFile + "'. Error: '" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting Cancel makes the completion handler see Cancelled and take its error
                // branch instead of reading Result.
                e.Cancel = true;
            }

            e.Result = globalDB;
        }

        private void Form1_Main_Resize(object sender, EventArgs e)
        {
            // Keeps the path column filling the list width as the form resizes.
            UpdateForm();
        }

        private void UpdateForm(object sender, ItemCheckedEventArgs e)
        {
            // Checking one item unchecks all others, so at most one file is selected at a time;
            // each uncheck fires this handler again but skips the loop because that item is no
            // longer checked.
            if (e.Item.Checked)
            {
                for (int i = 0; i < clb_Files.Items.Count; i++)
                {
                    if (i != e.Item.Index)
                    {
                        clb_Files.Items[i].Checked = false;
                    }
                }
            }
            UpdateForm();
        }
        private void UpdateForm()
        {
            but_NextStep.Enabled = clb_Files.CheckedIndices.Count > 0;
            // Format column is fixed at 80 px and the path column takes the rest less 4 px, so a
            // 551 px list gives 551 - 80 - 4 = 467.
            clb_Files.Columns[1].Width = 80;
            clb_Files.Columns[0].Width = clb_Files.Width - clb_Files.Columns[1].Width - 4;
            for (int i = 0;  i < clb_Files.Items.Count; i++)
            {
                // Gray items are files that failed to load or parse, so a check on them is always
                // undone here.
                if (clb_Files.Items[i].ForeColor == System.Drawing.Color.Gray && clb_Files.Items[i].Checked)
                {
                    clb_Files.Items[i].Checked = false;
                }
            }
            // Also clears any progress text the worker left in the label.
            lab_Info.Text = "Select files of any of the following formats: ISI Web of Science (.txt), "+
                "Elsevier Scopus (.txt), RIS format (.ris) or BibTeX (.bib).\r\n";
        }
    }
}
