/*
 * Shows the live progress of a similarity search run by the STICCI object, then lets the user
 * pick, for each group of potential matches, which value to keep in every field. A timer polls the
 * search counters and the show flag. After SetDataSimilarCollection hands in a non-null
 * collection, the next tick stops the timer and FillDGB builds one grid per group, each with a
 * "No" button beside it. FillDGB records the default picks of each grid in cellsMarkedAtInit, and
 * MarkInitCells replays them for Reset and Discard red. Apply writes the picks into each group's
 * dataItemsOut by position, so grid order must match listDataSimilarItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace STICCIApp {
    public partial class Form3_SimilaritiesWindow : Form {
        /// <summary>
        /// Null while the search runs. The timer keeps ticking until SetDataSimilarCollection
        /// stores a non-null value, and then it builds the result grids from it.
        /// </summary>
        DataSimilarCollection dataSimilarCollection;
        /// <summary>
        /// Holds one entry per group, in listDataSimilarItems order: the key is the grid's "No"
        /// button and the value is the grid. The list index equals the grid's Id, which
        /// ChangedCellFunction and but_ClearItem_Click use to find the pair.
        /// </summary>
        List<KeyValuePair<CustomButton, CustomDataGridView>> listDataGrids;
        /// <summary>
        /// Holds one entry per field, built from the first grid only, because every grid gets the
        /// same column layout. idCol is the index of that field's text column, and all grids share
        /// it.
        /// </summary>
        List<ColWidths> listDataGridsColumnsToResize;
        List<PictureBox> listSymbols;
        /// <summary>
        /// The summed width of the radio columns (20 px each) and the Tot/Par columns (30 px each).
        /// UpdateForm subtracts it from a grid's width to get the room left for text columns.
        /// </summary>
        int fixedSize;
        int maxDataGridsWidth;
        /// <summary>
        /// Remembered so that a cancel clicked before the results arrive is still passed on to the
        /// collection in SetDataSimilarCollection.
        /// </summary>
        bool searchCanceled;
        /// <summary>
        /// The requested visibility. It is applied on the next timer tick rather than at the moment
        /// it is set.
        /// </summary>
        bool show;
        /// <summary>
        /// iteration and totalIterations both start at 1, so the first tick uses the
        /// single-iteration label layout and hides Skip step.
        /// </summary>
        int iteration;
        int totalIterations;
        /// <summary>
        /// Drives the Enabled state of Reset through UpdateButtoms.
        /// </summary>
        bool changedData;
        string title;
        string searchTitle;

        STICCI.STICCIClass STICCI;
        Panel gridsPanel = null;
        /// <summary>
        /// The start point for the "Time required" figure in the summary. It is taken in the
        /// constructor, so the figure includes the time before the window is shown.
        /// </summary>
        DateTime initTime;
        HelpProvider helpProvider;
        string toolTipString;
        /// <summary>
        /// helpProvider must not be null, because SetShowHelp is called on it right away.
        /// </summary>
        public Form3_SimilaritiesWindow(STICCI.STICCIClass STICCI, string title, string searchTitle, HelpProvider helpProvider, string toolTipString) {
            InitializeComponent();

            this.STICCI = STICCI;
            this.title = title;
            this.searchTitle = searchTitle;
            this.toolTipString = toolTipString;
            this.label1.Text = " Step 3: Searching " + searchTitle;

            this.helpProvider = helpProvider;
            // Lets F1 on the form or on the help button open the help set up in helpProvider.
            this.helpProvider.SetShowHelp(this, true);
            this.helpProvider.SetShowHelp(but_Help, true);

            initTime = DateTime.Now;

            dataSimilarCollection = null;
            listDataGridsColumnsToResize = null;
            listDataGrids = null;
            fixedSize = 0;
            gridsPanel = null;
            maxDataGridsWidth = -1;
            searchCanceled = false;
            show = true;
            iteration = 1;
            totalIterations = 1;
            changedData = false;
        }

        /// <summary>
        /// Tooltips, the title and the starting size are set here, once the form exists on screen.
        /// Starting the timer last means polling begins only after the layout is ready.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);

            ToolTip toolTip = new ToolTip() {
                AutoPopDelay = 5000,
                InitialDelay = 100,
                ReshowDelay = 500,
            };
            toolTip.SetToolTip(this.but_Help, "Help");
            toolTip.SetToolTip(this.but_Cancel, "Stoping current search, showing potential matches found until cancelling");
            toolTip.SetToolTip(this.but_Cancel2, "Exiting without saving any change");
            toolTip.SetToolTip(this.but_Clean, "Cleaning every selection done up to now, deleting default and user changes");
            toolTip.SetToolTip(this.but_Reset, "Setting the default selections established at the beginning and deleting user changes done up to now");
            toolTip.SetToolTip(this.but_DiscardRed, "Reset to the options marked in blue, e.g. potential matches where there is a  majority of partial or total similarities.");
            toolTip.SetToolTip(this.but_ApplyNow, "Applying the selections made at the screen");
            toolTip.SetToolTip(this.but_SkipStep, "Skip search of sources against external file of standardized items");
            toolTip.SetToolTip(this.lab_Files, toolTipString);
            toolTip.ShowAlways = true;

            Text = title;
            // These values replace the designer's client size for the search phase. FillDGB sets
            // the final size later.
            Width = 500;
            Height = 322;

            // Before the results exist gridsPanel is null, so this returns at once.
            UpdateForm(null, e);

            // From here on every state change is driven by timer1_Tick.
            timer1.Start();
        }

        /// <summary>
        /// This only records the wish. timer1_Tick calls Show or Hide on its next tick.
        /// </summary>
        internal void HideShowWindow(bool show) {
            this.show = show;
        }

        internal void SetDataSimilarCollection(DataSimilarCollection dataSimilarCollection) {
            this.dataSimilarCollection = dataSimilarCollection;
            // The |= keeps a canceled flag that is already true, and it adds an earlier click on
            // Cancel.
            if(dataSimilarCollection != null)
                dataSimilarCollection.searchOptions.canceled |= searchCanceled;
        }

        /// <summary>
        /// Asks STICCI to stop and remembers the cancel, so that a collection arriving later is
        /// flagged as canceled.
        /// </summary>
        private void but_Cancel_Click(object sender, EventArgs e) {
            STICCI.StopSearch();
            searchCanceled = true;
        }

        private void but_SkipStep_Click(object sender, EventArgs e) {
            STICCI.SkipStep();
        }

        /// <summary>
        /// Once currentIteration equals numIterations, the next tick hides Skip step and centers
        /// Cancel.
        /// </summary>
        internal void SetIterations(int currentIteration, int numIterations) {
            iteration = currentIteration;
            totalIterations = numIterations;
        }

        /// <summary>
        /// Runs on every tick until results arrive. It syncs visibility, refreshes the counters
        /// and, once the collection is set, switches the window to result mode.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if(show && !Visible)
                Show();
            else if(!show && Visible)
                Hide();

            // On the last iteration there is no step left to skip. Cancel is centered instead;
            // with a client width of 570 and a 171 px button, Left = (570-171)/2 = 199.
            if(totalIterations == iteration) {
                but_SkipStep.Visible = false;
                but_Cancel.Left = (this.ClientSize.Width - but_Cancel.Width) / 2;
            }

            // With several iterations an extra "Iteration: i/n" line appears. The two labels must
            // keep the same number of lines, or the captions and numbers fall out of line. {0,5}
            // right-aligns a count in five characters.
            if(totalIterations > 1) {
                lab_Searching.Text = "Total cases:\nIteration:\nDifferent cases in this iteration:\nProcessed cases:\nMatches found:";
                lab_NumbersSearching.Text = string.Format("{0,5}\n{1}/{2}\n{3,5}\n{4,5}\n{5,5}", STICCI.NumTotalCases, iteration, totalIterations, STICCI.NumTotalProcessing, STICCI.NumCasesProcessed, STICCI.NumMatchesFound);
            } else {
                lab_Searching.Text = "Total cases:\nDifferent cases:\nProcessed cases:\nMatches found:";
                lab_NumbersSearching.Text = string.Format("{0,5}\n{1,5}\n{2,5}\n{3,5}", STICCI.NumTotalCases, STICCI.NumTotalProcessing, STICCI.NumCasesProcessed, STICCI.NumMatchesFound);
            }
            // Centers the caption and number labels as one block with a 10 px gap. For a width of
            // 500 and label widths of 150 and 60, the caption starts at (500-150-60-10)/2 = 140
            // and the numbers at 300.
            lab_Searching.Left = (this.Width - lab_Searching.Width - lab_NumbersSearching.Width - 10) / 2;
            lab_NumbersSearching.Left = lab_Searching.Left + lab_Searching.Width + 10;

            if(dataSimilarCollection != null) {

                // The timer is stopped before the message box or FillDGB, so that later ticks
                // cannot run the result setup a second time.
                timer1.Stop();

                pb_Searching.MarqueeAnimationSpeed = 0;

                // An empty result closes the window without building any grid.
                if(dataSimilarCollection.listDataSimilarItems.Count == 0) {
                    MessageBox.Show("No potential matches have been found", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }

                FillDGB();
            }

        }

        /// <summary>
        /// Sizes the text columns of every grid so that they fit its width. It returns at once
        /// until FillDGB has created gridsPanel, because the column data does not exist before
        /// that. It is also wired to the form's Resize event.
        /// </summary>
        private void UpdateForm(object sender, EventArgs e) {
            if(gridsPanel == null)
                return;

            this.SuspendLayout();

            foreach(KeyValuePair<CustomButton, CustomDataGridView> kv in listDataGrids) {
                CustomDataGridView dataGrid = kv.Value;

                Font stretchFont = new Font(dataGrid.DefaultCellStyle.Font, FontStyle.Bold);
                // The width left for text columns once the fixed radio, Tot and Par columns are
                // taken out.
                int availableWidth = dataGrid.Width - fixedSize;
                int minWidth = 40;
                int totalNeed = 0;
                List<int> pendingColsWithWords = new List<int>();

                // Measuring uses the bold grid font, the same font FillDGB used to pick
                // maxLenghtText.
                Graphics gfx = dataGrid.CreateGraphics();
                //At first, we place all very small columns to the correct width
                for(int j = 0; j < listDataGridsColumnsToResize.Count; j++) {
                    // First pass: a column whose widest text plus 10 px padding is under 40 px
                    // gets that width at once. Its width comes off availableWidth, and the
                    // remaining columns go to the second pass.
                    int widthText = (int)gfx.MeasureString(listDataGridsColumnsToResize[j].maxLenghtText, stretchFont).Width + 10;
                    if(widthText < minWidth) {
                        // A width below MinimumWidth is raised to it, as .NET does; Mono throws.
                        dataGrid.Columns[listDataGridsColumnsToResize[j].idCol].Width = Math.Max(widthText, dataGrid.Columns[listDataGridsColumnsToResize[j].idCol].MinimumWidth);
                        availableWidth -= widthText;
                    } else {
                        pendingColsWithWords.Add(j);
                        // totalNeed is the sum of the average text lengths of the pending columns.
                        // The second pass shares availableWidth in these proportions.
                        totalNeed += listDataGridsColumnsToResize[j].avgLength;
                    }
                }
                int colForFill = -1;
                foreach(int idColEnum in pendingColsWithWords) {
                    int idCol = listDataGridsColumnsToResize[idColEnum].idCol;
                    int widthText = (int)gfx.MeasureString(listDataGridsColumnsToResize[idColEnum].maxLenghtText, stretchFont).Width;
                    // The integer share is a percentage. With availableWidth 600 and average
                    // lengths 30 and 10, totalNeed is 40, the proportions are 75 and 25, and the
                    // shares are 450 and 150 px.
                    int proportion = listDataGridsColumnsToResize[idColEnum].avgLength * 100 / totalNeed;
                    // A column whose widest text overflows its share is capped at the share, but
                    // never below its MinimumWidth, and becomes the Fill column. If several
                    // overflow, the last one wins. A column that fits gets exactly its text width.
                    if(widthText > availableWidth * proportion / 100) {
                        colForFill = idCol;
                        dataGrid.Columns[idCol].Width = Math.Max(availableWidth * proportion / 100, dataGrid.Columns[idCol].MinimumWidth);
                    } else {
                        dataGrid.Columns[idCol].Width = widthText;
                    }
                }
                //If we don't have enough words to fill the column, we force the first one to stretch
                //and fill the rest
                if(colForFill == -1)
                    colForFill = listDataGridsColumnsToResize[0].idCol;
                // Fill makes this column take any leftover or missing width, so the grid always
                // spans its full width.
                dataGrid.Columns[colForFill].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gfx.Dispose();
                stretchFont.Dispose();
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Handler for the "No" button beside one grid. It clears every radio and removes the cell
        /// colors in that grid only.
        /// </summary>
        private void but_ClearItem_Click(object sender, EventArgs e) {
            CustomButton but = (CustomButton)sender;
            int id = but.Id;
            CustomDataGridView dataGridChange = listDataGrids[id].Value;

            foreach(DataGridViewRow row in dataGridChange.Rows) {
                foreach(DataGridViewCell cell in row.Cells) {
                    if(dataGridChange.Columns[cell.ColumnIndex].GetType() == typeof(DataGridViewRadioButtonColumn))
                        cell.Value = null;
                    else
                        cell.Style = new DataGridViewCellStyle();
                }
            }

            // With no pick left in the grid its own button is disabled. UpdateButtoms then checks
            // whether Clean still has anything to clear.
            but.Enabled = false;
            changedData = true;
            UpdateButtoms();
        }

        /// <summary>
        /// Closing while the search is still running stops it. Once the results have arrived there
        /// is nothing to stop.
        /// </summary>
        private void SimilaritiesWindow_FormClosing(object sender, FormClosingEventArgs e) {
            if(dataSimilarCollection == null)
                STICCI.StopSearch();
        }

        /// <summary>
        /// For each group, the item row that holds the value selected in each radio column is
        /// written into dataItemsOut, in radio-column order. An unselected column gets -1. The list
        /// is cleared first, so the result replaces earlier picks.
        /// </summary>
        private void but_Apply_Click(object sender, EventArgs e) {
            // With no grids, Apply just closes the window and leaves every dataItemsOut unchanged.
            if(listDataGrids.Count > 0) {
                // Find the radio columns in order to see what selections have been done
                List<int> colRadios = new List<int>();
                // The radio column positions are read from the first grid. This is valid for all
                // grids, because FillDGB builds each one with the same column layout.
                for(int j = 0; j < listDataGrids[0].Value.Columns.Count; j++ )
                    if(listDataGrids[0].Value.Columns[j].GetType() == typeof(DataGridViewRadioButtonColumn))
                        colRadios.Add(j);

                // Add to each data the selections
                for(int i = 0; i < dataSimilarCollection.listDataSimilarItems.Count; i++) {
                    dataSimilarCollection.listDataSimilarItems[i].dataItemsOut.Clear();
                    foreach(int j in colRadios) {
                        int selectedRow;
                        for(selectedRow = 0; selectedRow < listDataGrids[i].Value.Rows.Count; selectedRow++)
                            if((string)listDataGrids[i].Value.Rows[selectedRow].Cells[j].Value == "Selected") {
                                // The text cell right after a radio carries in its Tag the item
                                // row index that FillDGB stored. For fields A and B, with A picked
                                // on a grid row tagged 4 and nothing picked for B, the result is
                                // [4, -1].
                                dataSimilarCollection.listDataSimilarItems[i].dataItemsOut.Add((int)listDataGrids[i].Value.Rows[selectedRow].Cells[j + 1].Tag);
                                break;
                            }
                        // The loop ran out without a break, so no row of this column holds
                        // "Selected".
                        if(selectedRow == listDataGrids[i].Value.Rows.Count)
                            dataSimilarCollection.listDataSimilarItems[i].dataItemsOut.Add(-1);
                    }
                }
            }
            // but_ApplyNow also carries DialogResult.OK, so a caller using ShowDialog sees OK
            // after this Close.
            this.Close();
        }

        private void but_Cancel2_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// After Clean every "No" button is disabled, so UpdateButtoms turns Clean off and, because
        /// changedData is now true, turns Reset on.
        /// </summary>
        private void but_Clean_Click(object sender, EventArgs e) {
            Clean();
            UpdateButtoms();
        }

        /// <summary>
        /// Clears every grid: radios lose their value and all other cells lose their marking
        /// colors. The defaults in cellsMarkedAtInit are kept, so Reset can bring them back.
        /// </summary>
        private void Clean() {
            foreach(KeyValuePair<CustomButton, CustomDataGridView> kv in listDataGrids) {
                foreach(DataGridViewRow row in kv.Value.Rows) {
                    foreach(DataGridViewCell cell in row.Cells) {
                        if(kv.Value.Columns[cell.ColumnIndex].GetType() == typeof(DataGridViewRadioButtonColumn))
                            cell.Value = null;
                        else
                            cell.Style = new DataGridViewCellStyle();
                    }
                }
                kv.Key.Enabled = false;
            }

            changedData = true;
        }

        /// <summary>
        /// Clean is enabled while any grid's "No" button is enabled, which ChangedCellFunction
        /// keeps true exactly while that grid holds a pick.
        /// </summary>
        private void UpdateButtoms() {
            bool cleanEnabled = false;
            foreach(KeyValuePair<CustomButton, CustomDataGridView> kv in listDataGrids) {
                if(kv.Key.Enabled) {
                    cleanEnabled = true;
                    break;
                }
            }

            but_Clean.Enabled = cleanEnabled;
            but_Reset.Enabled = changedData;
        }


        /// <summary>
        /// Restores the default picks and colors that FillDGB recorded, with no user selections.
        /// </summary>
        private void but_Reset_Click(object sender, EventArgs e) {
            MarkInitCells(null, false, listDataGrids);
        }

        /// <summary>
        /// Replays the defaults from cellsMarkedAtInit in each grid. First all radios are cleared.
        /// Then a default radio is set only if its text cell holds a value and no user list is
        /// given; the other recorded cells are colored, with Black entries shown in red. With
        /// onlyBlue set, the Black (tied) entries are skipped. Cells in listSelected are marked
        /// "Selected" at the end.
        /// </summary>
        private void MarkInitCells(List<DataGridViewCustomCell> listSelected, bool onlyBlue, List<KeyValuePair<CustomButton, CustomDataGridView>> listDataGridsIn) {
            foreach(KeyValuePair<CustomButton, CustomDataGridView> kv in listDataGridsIn) {
                CustomDataGridView dgb = kv.Value;
                for(int j = 0; j < dgb.Columns.Count; j++) {
                    if(dgb.Columns[j].GetType() == typeof(DataGridViewRadioButtonColumn)) {
                        foreach(DataGridViewRow row in dgb.Rows) {
                            row.Cells[j].Value = null;
                        }
                    }
                }
                // Each recorded radio, text, Tot and Par cell of a default row is stored with the
                // color FillDGB chose for its field.
                foreach(KeyValuePair<DataGridViewCell, Color> pair in dgb.cellsMarkedAtInit) {
                    if(onlyBlue && pair.Value == Color.Black)
                        continue;

                    if(dgb.Columns[pair.Key.ColumnIndex].GetType() == typeof(DataGridViewRadioButtonColumn)) {
                        if(dgb.Rows[pair.Key.RowIndex].Cells[pair.Key.ColumnIndex + 1].Value != null &&
                            (string)dgb.Rows[pair.Key.RowIndex].Cells[pair.Key.ColumnIndex + 1].Value != "" &&
                             listSelected == null)
                            pair.Key.Value = "Selected";
                    } else if(pair.Value != Color.Black)
                        pair.Key.Style.ForeColor = pair.Value;
                    else
                        pair.Key.Style.ForeColor = Color.Red;
                }
                // Updates this grid's "No" button after its radios were rewritten.
                ChangedCellFunction(dgb.Id);
            }

            if(listSelected != null) {
                foreach(DataGridViewCustomCell cell in listSelected) {
                    cell.Value = "Selected";
                }
            }

            // After a reset the grids match their defaults, so Reset is disabled again. Discarding
            // the red (tied) picks leaves them different, so Reset stays enabled.
            changedData = onlyBlue;
            // changedData is assigned before this call on purpose. It replaces the true that
            // ChangedCellFunction set during the loop, so that Reset ends up disabled after a
            // plain reset.
            UpdateButtoms();
        }

        private void but_Help_Click(object sender, EventArgs e) {
            // Opens the contents of the help file named by helpProvider.HelpNamespace.
            Help.ShowHelp(new Form(), helpProvider.HelpNamespace, HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Turns the window into result mode: it hides the progress controls, builds one grid per
        /// group inside a scrolling panel, picks a default value per field, sizes the window and
        /// applies the defaults. It needs a non-null dataSimilarCollection.
        /// </summary>
        private void FillDGB() {
            if(dataSimilarCollection == null)
                return;

            listDataGrids = new List<KeyValuePair<CustomButton, CustomDataGridView>>();
            listSymbols = new List<System.Windows.Forms.PictureBox>();

            List<double> letterAvgs = new List<double>();
            List<int> letterCounts = new List<int>();
            Font stretchFont = null;

            List<DataGridViewCustomCell> dataOutByUsers = null;

            // If no grid is built, the current height is kept.
            Int32 neededHeight = Height;

            FormBorderStyle = FormBorderStyle.Sizable;

            gridsPanel = new Panel();
            gridsPanel.SuspendLayout();

            gridsPanel.AutoScroll = true;
            gridsPanel.MinimumSize = new Size(100, 40);
            gridsPanel.Name = "panel1";
            gridsPanel.TabIndex = 4;
            gridsPanel.Top = lab_Resume.Top + lab_Resume.Height + 15;
            gridsPanel.Left = 20;

            // The panel fills the space between the summary label and the bottom buttons, with a
            // 20 px margin. Its anchors let it grow with the now resizable form.
            gridsPanel.Height = ClientSize.Height - but_ApplyNow.Height - gridsPanel.Top - 20;
            gridsPanel.Width = ClientSize.Width - gridsPanel.Left * 2;
            gridsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(gridsPanel);

            gridsPanel.ResumeLayout(false);
            gridsPanel.PerformLayout();

            // We change the resume
            lab_Resume.Visible = true;
            TimeSpan timeSpent = DateTime.Now - initTime;
            // Whole minutes plus the seconds part; 125 seconds are shown as "2:05".
            int minutes = (int)timeSpent.TotalMinutes;
            int seconds = timeSpent.Seconds;
            lab_Resume.Text = title + " - Total citations: " + STICCI.NumTotalCases + " - Different citations: " + STICCI.NumTotalProcessing + " - Analyzed: " + STICCI.NumCasesProcessed + " - Matches: " + STICCI.NumMatchesFound + " - Time required: " + minutes + ":" + seconds.ToString("00");

            int nextGridTop = 15;
            pb_Searching.Visible = false;
            lab_Searching.Visible = false;
            lab_NumbersSearching.Visible = false;
            but_Cancel.Visible = but_SkipStep.Visible = false;
            // The result buttons are shown only when there is at least one group.
            but_Cancel2.Visible = dataSimilarCollection.listDataSimilarItems.Count > 0;
            but_Clean.Visible = but_Cancel2.Visible;
            but_Reset.Visible = but_Cancel2.Visible;
            but_DiscardRed.Visible = but_Cancel2.Visible;
            but_ApplyNow.Visible = but_Cancel2.Visible;

            if(dataSimilarCollection.listDataSimilarItems.Count == 0) {
                MessageBox.Show("No matches found");
                Close();
                return;
            }

            if(dataSimilarCollection.listDataSimilarItems.Count > 0) {
                MaximizeBox = true;
                // One running sum and one count of text lengths per field, which give the averages
                // UpdateForm uses.
                for(int j = 0; j < dataSimilarCollection.fieldsColumns.Count; j++) {
                    letterAvgs.Add(0);
                    letterCounts.Add(0);
                }

                listDataGridsColumnsToResize = new List<ColWidths>();
                // Becomes true after the first grid, so that the column entries are added only
                // once.
                bool firstDataGrid = false;

                foreach(DataSimilarItem dataSimilar in dataSimilarCollection.listDataSimilarItems) {
                    // DataGridView creation

                    int id = listDataGrids.Count;

                    // The grid gets its list index as Id and ChangedCellFunction as its callback.
                    // The index must equal its later position in listDataGrids.
                    CustomDataGridView dataGrid = new CustomDataGridView(true, id, new ChangedCellFunction(ChangedCellFunction));
                    ((System.ComponentModel.ISupportInitialize)(dataGrid)).BeginInit();
                    dataGrid.AllowUserToAddRows = false;
                    dataGrid.AllowUserToDeleteRows = false;
                    dataGrid.MinimumSize = new System.Drawing.Size(100, 20);
                    dataGrid.RowHeadersVisible = false;
                    dataGrid.AllowUserToResizeRows = false;
                    dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    dataGrid.ColumnHeadersVisible = true;
                    // The grid starts 45 px in, leaving room for the 40 px "No" button at x = 0.
                    dataGrid.Width = gridsPanel.ClientSize.Width - 55;
                    dataGrid.Left = 45;
                    dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    // Clean button for every DataGridView
                    CustomButton button = new CustomButton(id);
                    button.Text = "No";
                    button.Size = new System.Drawing.Size(40, 23);
                    button.Click += new EventHandler(but_ClearItem_Click);

                    // Build columns
                    int currentColNumber = 0;
                    // Recomputed for each grid. All grids share one layout, so the final value
                    // fits every grid.
                    fixedSize = 0;
                    // Each field adds a 20 px radio column, a text column and, when enabled, a 30
                    // px Tot and a 30 px Par column. Two fields, the first with both and the
                    // second with neither, give columns radio 0, text 1, Tot 2, Par 3, radio 4,
                    // text 5.
                    foreach(DataSimilarColumn colHeader in dataSimilarCollection.fieldsColumns) {
                        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

                        // Radiobuttons column
                        DataGridViewRadioButtonColumn radioColumn = new DataGridViewRadioButtonColumn();
                        radioColumn.Resizable = DataGridViewTriState.False;
                        radioColumn.Width = 20;
                        fixedSize += radioColumn.Width;
                        dataGrid.Columns.Add(radioColumn);
                        currentColNumber++;

                        // Column with the text
                        DataGridViewColumn column = new DataGridViewColumn();
                        column.HeaderText = colHeader.columnName;
                        column.CellTemplate = cell;
                        column.MinimumWidth = 25;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dataGrid.Columns.Add(column);
                        if(!firstDataGrid) {
                            ColWidths cw = new ColWidths();
                            // currentColNumber was just advanced past the radio column, so this is
                            // the index of the text column.
                            cw.idCol = currentColNumber;
                            cw.avgLength = 0;
                            cw.maxLenghtText = "";
                            listDataGridsColumnsToResize.Add(cw);
                        }
                        currentColNumber++;

                        // Columns with percentages agreement
                        if(colHeader.totalVisible) {
                            column = new DataGridViewColumn();
                            column.CellTemplate = cell;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 30;
                            column.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                            column.Resizable = DataGridViewTriState.False;
                            fixedSize += column.Width;
                            column.HeaderText = "Tot";
                            dataGrid.Columns.Add(column);
                            currentColNumber++;
                        }

                        if(colHeader.partialVisible) {
                            column = new DataGridViewColumn();
                            column.CellTemplate = cell;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                            column.Width = 30;
                            column.Resizable = DataGridViewTriState.False;
                            fixedSize += column.Width;
                            column.HeaderText = "Par";
                            dataGrid.Columns.Add(column);
                            currentColNumber++;
                        }
                    }
                    firstDataGrid = true;

                    // Rows creation, and selecting forced rows
                    bool selectedFromList = false;
                    // Per field: the best total and partial so far, the grid row holding the best
                    // value (maxCellTotal), its color and its text. All start at 0, Blue and "".
                    List<int> rowMaxTotal = new List<int>();
                    List<int> rowMaxPartial = new List<int>();
                    List<int> maxCellTotal = new List<int>();
                    List<Color> colorMarked = new List<Color>();
                    List<string> maxSelections = new List<string>();
                    for(int i = 0; i < dataSimilarCollection.fieldsColumns.Count; i++) {
                        rowMaxTotal.Add(0);
                        maxCellTotal.Add(0);
                        rowMaxPartial.Add(0);
                        maxSelections.Add("");
                        colorMarked.Add(Color.Blue);
                    }

                    stretchFont = new Font(dataGrid.DefaultCellStyle.Font, FontStyle.Bold);

                    // Fill the resume in the screen and various parameters, such as total selected and partial
                    foreach(List<DataItem> row in dataSimilar.listDataItemsIn) {
                        // startRow indexes listDataGridsColumnsToResize and restarts at 0 for each
                        // item row.
                        int startRow = 0;
                        currentColNumber = 0;
                        for(int i = 0; i < row.Count; i++) {
                            string field = row[i].field;
                            int firstRowEmpty = 0;
                            if(row[i].GetType() == typeof(DoubleDataItem)) {
                                DoubleDataItem doubleItem = (DoubleDataItem)row[i];
                                if(doubleItem.secondField != "")
                                    field += " / " + doubleItem.secondField;
                            }

                            //We skip the columns without words
                            if(field == "") {
                                currentColNumber += 2 + (dataSimilarCollection.fieldsColumns[i].totalVisible ? 1 : 0) + (dataSimilarCollection.fieldsColumns[i].partialVisible ? 1 : 0);
                                continue;
                            } else
                                currentColNumber++;

                            // Moves to the entry whose idCol is this text column. Since there is
                            // one entry per field, startRow also indexes letterAvgs and
                            // letterCounts.
                            while(listDataGridsColumnsToResize[startRow].idCol < currentColNumber)
                                startRow++;

                            if(listDataGridsColumnsToResize[startRow].idCol == currentColNumber) {
                                letterAvgs[startRow] += field.Length;
                                letterCounts[startRow]++;

                                Size sizeText = TextRenderer.MeasureText(field, stretchFont);
                                int widthText = sizeText.Width;
                                sizeText = TextRenderer.MeasureText(listDataGridsColumnsToResize[startRow].maxLenghtText, stretchFont);
                                // The widest text is kept as measured with the bold font, not by
                                // character count.
                                if(widthText > sizeText.Width) {
                                    ColWidths cw = listDataGridsColumnsToResize[startRow];
                                    cw.maxLenghtText = field;
                                    listDataGridsColumnsToResize[startRow] = cw;
                                }
                                startRow++;
                            }

                            // Adding the row, if there isn't a previous one with the same field. Otherwise,
                            // we fill the previous one.
                            firstRowEmpty=0;
                            // Looks for the first grid row whose cell in this column is empty or
                            // already holds the same text, so that equal values share one row. The
                            // values "Cafe", "Cafe" and "Café" fill grid rows 0, 0 and 1.
                            for(; firstRowEmpty < dataGrid.Rows.Count; firstRowEmpty++) {
                                if(dataGrid.Rows[firstRowEmpty].Cells[currentColNumber].Value == null ||
                                    (string)dataGrid.Rows[firstRowEmpty].Cells[currentColNumber].Value == field)
                                    break;
                            }

                            if(firstRowEmpty == dataGrid.Rows.Count) {
                                DataGridViewRow dgvrow = new DataGridViewRow();
                                dgvrow.ReadOnly = true;
                                dataGrid.Rows.Add(dgvrow);
                            }

                            // Fill texts of words and percentages
                            if(dataGrid.Rows[firstRowEmpty].Cells[currentColNumber].Value == null) {
                                // The item row that brings the value is kept for Apply.
                                dataGrid.Rows[firstRowEmpty].Cells[currentColNumber].Tag = dataSimilar.listDataItemsIn.IndexOf(row);
                                // The post-increment moves currentColNumber on to the Tot or Par
                                // cell.
                                dataGrid.Rows[firstRowEmpty].Cells[currentColNumber++].Value = field;
                                if(dataSimilarCollection.fieldsColumns[i].totalVisible) {
                                    if(row[i].itemFromlist)
                                        dataGrid.Rows[firstRowEmpty].Cells[currentColNumber++].Value = "-";
                                    else
                                        dataGrid.Rows[firstRowEmpty].Cells[currentColNumber++].Value = row[i].total.ToString();
                                }

                                if(dataSimilarCollection.fieldsColumns[i].partialVisible) {
                                    if(row[i].itemFromlist)
                                        dataGrid.Rows[firstRowEmpty].Cells[currentColNumber++].Value = "-";
                                    else
                                        dataGrid.Rows[firstRowEmpty].Cells[currentColNumber++].Value = row[i].partial.ToString();
                                }
                            } else {
                                // The text already exists, so the text column and any Tot and Par
                                // columns are skipped without writing.
                                currentColNumber += 1 + (dataSimilarCollection.fieldsColumns[i].totalVisible ? 1 : 0) + (dataSimilarCollection.fieldsColumns[i].partialVisible ? 1 : 0);
                            }

                            // If it's a 100% concordance it's marked in black
                            if((dataSimilarCollection.fieldsColumns[i].totalVisible && row[i].total == rowMaxTotal[i] && row[i].partial == rowMaxPartial[i]) ||
                                (!dataSimilarCollection.fieldsColumns[i].totalVisible && row[i].partial == rowMaxPartial[i])) {
                                colorMarked[i] = Color.Black;
                            }

                            // If it does not have 100% of concordance, the one with more words found will be marked
                            // ("hardcoded selected") in blue, having thus priority over others

                            bool isMax = false;
                            // Ranking with Tot visible: an item from the list wins outright, then
                            // a higher total, then a higher partial, then a longer text, then more
                            // accented letters. With equal counts and equal length, "Café" beats
                            // "Cafe" because GetPositionSymbols finds one changed position.
                            if(!selectedFromList) {
                                if(dataSimilarCollection.fieldsColumns[i].totalVisible &&
                                   (row[i].itemFromlist || row[i].total > rowMaxTotal[i] || (row[i].total == rowMaxTotal[i] && row[i].partial > rowMaxPartial[i]) ||
                                    (row[i].total == rowMaxTotal[i] && row[i].partial == rowMaxPartial[i] && field.Length > maxSelections[i].Length) ||
                                    (row[i].total == rowMaxTotal[i] && row[i].partial == rowMaxPartial[i] && field.Length == maxSelections[i].Length && GetPositionSymbols(field).Count > GetPositionSymbols(maxSelections[i]).Count)))
                                {
                                    isMax = true;
                                    colorMarked[i] = Color.Blue;

                                } else if(!dataSimilarCollection.fieldsColumns[i].totalVisible && (row[i].partial > rowMaxPartial[i] || (row[i].partial == rowMaxPartial[i] && field.Length > maxSelections[i].Length) ||
                                                    (row[i].partial == rowMaxPartial[i] && field.Length == maxSelections[i].Length && GetPositionSymbols(field).Count > GetPositionSymbols(maxSelections[i]).Count)))
                                {
                                    isMax = true;
                                }

                            }

                            if(isMax) {
                                // An item from the list becomes the Green default and ends the
                                // ranking for this grid.
                                if(row[i].itemFromlist) {
                                    selectedFromList = true;
                                    colorMarked[i] = Color.Green;
                                }

                                maxCellTotal[i] = firstRowEmpty;
                                rowMaxTotal[i] = row[i].total;
                                rowMaxPartial[i] = row[i].partial;
                                maxSelections[i] = field;
                            }
                        }
                    } // end rows construction

                    // Check if selection from user inputs (e.g from a opened xlsx file, can be sent back to the screen to be shown in this way)
                    if(dataSimilar.dataItemsOut != null && dataSimilar.dataItemsOut.Count > 0 && dataOutByUsers == null)
                        dataOutByUsers = new List<DataGridViewCustomCell>();
                    currentColNumber = 0;
                    for(int i = 0; i < dataSimilarCollection.fieldsColumns.Count; i++) {
                        // If the best row has no text in this field, the field is skipped.
                        // Otherwise its radio, text, Tot and Par cells are recorded with the
                        // field's color.
                        if(dataGrid.Rows[maxCellTotal[i]].Cells[currentColNumber + 1].Value == null) {
                            currentColNumber += 2 + (dataSimilarCollection.fieldsColumns[i].totalVisible ? 1 : 0) + (dataSimilarCollection.fieldsColumns[i].partialVisible ? 1 : 0);
                        } else {
                            dataGrid.cellsMarkedAtInit[dataGrid.Rows[maxCellTotal[i]].Cells[currentColNumber]] = colorMarked[i];
                            if(dataSimilar.dataItemsOut != null && dataSimilar.dataItemsOut.Count > 0) {
                                for(int j = 0; j < dataGrid.Rows.Count; j++) {
                                    // An earlier pick is taken as a grid row index; -1 means
                                    // nothing was picked. dataItemsOut needs one entry per field
                                    // here.
                                    if(dataSimilar.dataItemsOut[i] != -1 && j == dataSimilar.dataItemsOut[i]) {
                                        dataOutByUsers.Add((DataGridViewCustomCell)dataGrid.Rows[j].Cells[currentColNumber]);
                                        break;
                                    }
                                }
                            }

                            currentColNumber++;
                            dataGrid.cellsMarkedAtInit[dataGrid.Rows[maxCellTotal[i]].Cells[currentColNumber]] = colorMarked[i];

                            currentColNumber++;
                            if(dataSimilarCollection.fieldsColumns[i].totalVisible) {
                                dataGrid.cellsMarkedAtInit[dataGrid.Rows[maxCellTotal[i]].Cells[currentColNumber]] = colorMarked[i];

                                currentColNumber++;
                            }

                            if(dataSimilarCollection.fieldsColumns[i].partialVisible) {
                                dataGrid.cellsMarkedAtInit[dataGrid.Rows[maxCellTotal[i]].Cells[currentColNumber]] = colorMarked[i];

                                currentColNumber++;
                            }
                        }
                    }
                    // Adjust the grid size and put it in the screen
                    int rowHeight = dataGrid.Rows[0].Cells[0].Size.Height - 1;
                    int higherHeight = dataGrid.Rows.Count * rowHeight + dataGrid.ColumnHeadersHeight;
                    dataGrid.Height = higherHeight;
                    gridsPanel.Controls.Add(dataGrid);
                    dataGrid.Location = new Point(dataGrid.Left, nextGridTop);
                    // Grids are stacked in the panel with a 15 px gap.
                    nextGridTop += 15 + dataGrid.Height;

                    dataGrid.EndEdit();

                    // Put a button at the left with the relative position to clean this grid from user checkbox marks
                    int locationY = dataGrid.Location.Y + dataGrid.Size.Height / 2 - button.Size.Height / 2;
                    button.Location = new Point(0, locationY);

                    gridsPanel.Controls.Add(button);
                    listDataGrids.Add(new KeyValuePair<CustomButton, CustomDataGridView>(button, dataGrid));
                } //END end of this grid

                // Turns the sums into average lengths. A field that never had a value keeps 0.
                for(int i = 0; i < letterAvgs.Count; i++) {
                    if(letterCounts[i] > 0)
                        letterAvgs[i] /= letterCounts[i];
                }
                // The sum of the widest measured text of each field, using the bold font of the
                // last grid built. A field with no text adds 40 px.
                this.maxDataGridsWidth = 0;
                for(int i = 0; i < letterAvgs.Count; i++) {
                    ColWidths colWidth = listDataGridsColumnsToResize[i];
                    colWidth.avgLength = (int)letterAvgs[i];
                    listDataGridsColumnsToResize[i] = colWidth;
                    if(colWidth.maxLenghtText != "") {
                        using(Graphics gfx = listDataGrids[0].Value.CreateGraphics()) {
                            maxDataGridsWidth += (int)gfx.MeasureString(colWidth.maxLenghtText, stretchFont).Width;
                        }
                    } else
                        maxDataGridsWidth += 40;
                }
                // This is the needed height to accomodate all data
                neededHeight = gridsPanel.Top + (Height - but_ApplyNow.Top) + 40;
                if(listDataGrids.Count > 0) {
                    int j = 0;
                    if(listDataGrids.Count > 1)
                        j = 1;
                    neededHeight += listDataGrids[j].Value.Top + listDataGrids[j].Value.Height;
                }
                // Applies the defaults, or the earlier user picks, to every grid. It leaves
                // changedData false, so Reset starts disabled.
                MarkInitCells(dataOutByUsers, false, listDataGrids);
            } //END if(dataSimilarCollection.listDataSimilarItems.Count > 0)

            label1.Text = "Step 3: Selecting potential matches to apply (" + searchTitle + ")";
            // At least 576 px, and wide enough for the title row and for the summary plus 50 px.
            int widthTitle = Math.Max(this.label1.Width + lab_Files.Width + but_Help.Width + 120, 576);
            widthTitle = Math.Max(lab_Resume.Width + 50, widthTitle);
            Size = new Size(widthTitle, neededHeight);
            // The starting size is also the smallest size the user can shrink to.
            MinimumSize = Size;

            // gridsPanel now exists, so the text columns are sized for real.
            UpdateForm(null, null);
            this.CenterToScreen();

        }

        /// <summary>
        /// Called when a radio cell changes. The grid's "No" button is enabled only while at least
        /// one radio in the grid holds a value. noneChecked stays true until such a radio is found.
        /// </summary>
        private void ChangedCellFunction(int id) {
            // If no selection is done in a row, then we clean this dataGridView
            KeyValuePair<CustomButton, CustomDataGridView> pair = listDataGrids[id];
            CustomDataGridView dataGridView = pair.Value;
            bool noneChecked = true;
            // Any radio change counts as a change, which enables Reset.
            changedData = true;
            foreach(DataGridViewRow row in dataGridView.Rows) {
                // Stops scanning rows once a pick has been found.
                if(!noneChecked)
                    break;
                foreach(DataGridViewCell cell in row.Cells) {
                    if(dataGridView.Columns[cell.ColumnIndex].GetType() == typeof(DataGridViewRadioButtonColumn) && cell.Value != null && !cell.Value.ToString().Equals("")) {
                        noneChecked = false;
                        break;
                    }
                }
            }
            pair.Key.Enabled = !noneChecked;
            UpdateButtoms();
        }

        /// <summary>
        /// Removes diacritics. It splits characters into base letters and combining marks (FormD),
        /// drops the NonSpacingMark characters and recomposes the rest. "Café" becomes "Cafe".
        /// Characters with no such decomposition are kept as they are.
        /// </summary>
        static internal string LatinToAscii(string inputString) {
            string normalizedString = inputString.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for(int i = 0; i < normalizedString.Length; i++)
                if(System.Globalization.CharUnicodeInfo.GetUnicodeCategory(normalizedString[i]) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(normalizedString[i]);

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Returns the indexes where the text differs from its diacritic-free form. "Crème brûlée"
        /// gives [2, 8, 10]. Only the Count is used, to break ties in the FillDGB ranking.
        /// </summary>
        static internal List<int> GetPositionSymbols(string inputString) {
            string convertedString = LatinToAscii(inputString);
            List<int> positions = new List<int>();

            // The two strings can differ in length, for instance when the input already holds
            // separate combining marks, which are dropped. The shorter length bounds the
            // comparison.
            for(int i = 0; i < Math.Min(inputString.Length, convertedString.Length); i++) {
                if(inputString[i] != convertedString[i])
                    positions.Add(i);
            }

            return positions;
        }

        /// <summary>
        /// Clean runs first, so the tied entries that MarkInitCells now skips lose their red color
        /// and their pick. The non-tied defaults are then applied again, and changedData stays
        /// true.
        /// </summary>
        private void but_KeepBlue_Click(object sender, EventArgs e) {
            Clean();
            MarkInitCells(null, true, listDataGrids);
        }
    }
}
