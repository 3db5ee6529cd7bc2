/*
 * Second step of the workflow: the user sets thresholds for each category (minimum similarity,
 * maximum length difference and, for authors and citations, number of starting letters) and runs
 * fuzzy grouping of citing authors, cited authors, full citations, journals or toponyms taken from
 * dataCol. Each "Show results" handler gathers the distinct values and how often each occurs. It
 * packs them with a new results window into FindSimilarsOptions and calls DoSearch, which starts
 * FindSimilars on a worker thread and shows that window modally. FindSimilars turns the STICCI
 * clusters into DataSimilarItems, can match them against an external list read from a file, then
 * sorts the collection and hands it to the window. When the window returns OK, the chosen
 * replacements are written back into dataCol through a changes object, so later searches and the
 * next step see the edited data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using STICCI;
using System.IO;
using System.Threading;

namespace STICCIApp
{
    public partial class Form2_SearchSimilarities : Form
    {
        /// <summary>
        /// Source of every search and the target of every accepted replacement; also passed on to
        /// the export window and the statistics window.
        /// </summary>
        DataCollection dataCol;
        STICCIClass STICCI;
        /// <summary>
        /// Form shown before this one; OnClosed either shows it again at this form's position or
        /// closes it too.
        /// </summary>
        Form formPrevious;
        /// <summary>
        /// Set to true only by but_Prev_Click just before Close, so OnClosed can tell "go back"
        /// from closing the window; reset after each close.
        /// </summary>
        bool showPrevious;
        HelpProvider helpProvider;
        string title;

        /// <summary>
        /// Path whose parsed contents are cached in lastJournalsFileInfo; while the text box still
        /// holds this exact path, the file is not read again. Both are cleared once no external
        /// journal file is in use.
        /// </summary>
        string lastJournalsFileLoaded;
        /// <summary>
        /// Toponym counterpart of lastJournalsFileLoaded, paired with lastToponymsFileInfo in the
        /// same way.
        /// </summary>
        string lastToponymsFileLoaded;

        FieldSearchSortedList lastJournalsFileInfo;
        FieldSearchSortedList lastToponymsFileInfo;

        /// <summary>
        /// Placeholder text taken from the designer's text box in the constructor; comparing
        /// against it is how the form tells "no file chosen" from a real path.
        /// </summary>
        string stringDefaultJournals;
        string stringDefaultToponyms;

        /// <summary>
        /// List of the files being processed, built in OnShown and passed to each results window
        /// the search handlers create.
        /// </summary>
        string toolTipText;

        /// <summary>
        /// Wires up the help provider, fills the statistics list and, when default list files exist
        /// in the current working directory, puts their paths in the two path boxes.
        /// </summary>
        public Form2_SearchSimilarities(DataCollection dataCol, string title, STICCIClass STICCI, Form formPrevious, HelpProvider helpProvider)
        {
            InitializeComponent();
            this.dataCol = dataCol;
            this.title = title;
            this.STICCI = STICCI;
            this.formPrevious = formPrevious;
            this.helpProvider = helpProvider;
            // Both the form and the help button are registered with the shared help provider, so
            // help can be opened from either of them.
            helpProvider.SetShowHelp(this, true);
            helpProvider.SetShowHelp(but_Help, true);
            showPrevious = false;

            // Load file with journals
            try
            {
                // The statistics combo starts with no selection, so but_Statistics stays disabled
                // (designer default) until cb_Statistics_SelectedIndexChanged runs.
                cb_Statistics.Items.AddRange(dataCol.countersCollection.GetCountersFullNames());
                // The placeholder must be captured before the box text can be replaced by a real
                // path; otherwise the placeholder comparisons elsewhere would take the path for
                // the placeholder.
                stringDefaultJournals = tb_PathJournals.Text;
                // The path is built from the current working directory, not the executable folder,
                // so the default list is found only when the program runs from the folder that
                // holds it.
                string pathJournal = Directory.GetCurrentDirectory() + "\\Journals_JCR_abbraviated.txt";
                if (File.Exists(pathJournal))
                {
                    // A found file becomes the preset external list; the journals search then uses
                    // it unless the user clears or disables the box.
                    tb_PathJournals.Text = pathJournal;
                }
            }
            catch (Exception) { }
            // Load file with toponyms
            try
            {
                // Same pattern as the journals block: keep the placeholder, then preset the path
                // if the file exists; any exception leaves the placeholder in place.
                stringDefaultToponyms = tb_PathToponyms.Text;
                string pathToponyms = Directory.GetCurrentDirectory() + "\\Toponyms.txt";
                if (File.Exists(pathToponyms))
                {
                    tb_PathToponyms.Text = pathToponyms;
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Runs after the window closes, by the Prev button or by the window's own close; it
        /// decides whether the wizard goes back or shuts down.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (showPrevious)
            {
                // The previous form takes this window's position, so going back does not make the
                // window jump.
                formPrevious.Location = Location;
                formPrevious.Show();
            }
            else
            {
                // Closing without going back closes the previous form as well.
                formPrevious.Close();
            }
            showPrevious = false;
        }

        /// <summary>
        /// Sets the caption, builds the tooltips and the processing-files text, and refreshes the
        /// enabled state of the journal options.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            Text = title;
            // UpdateForm then calls CenterToScreen, so the window ends up centred on screen.
            Location = formPrevious.Location;
            UpdateForm();
            base.OnShown(e);

            // Tool tips
            ToolTip toolTip = new ToolTip();
            // Set up the delays for the ToolTip.
            toolTip.AutoPopDelay = 5000;
            // Delays are in milliseconds: the tip shows 100 ms after hovering, stays 5 s, and 500
            // ms pass before the next tip when moving between controls.
            toolTip.InitialDelay = 100;
            toolTip.ReshowDelay = 500;
            // Set up the ToolTip text for the controls.
            toolTip.SetToolTip(this.but_Help, @"Help");
            toolTip.SetToolTip(this.but_ResultsCitingAuthors, @"Search for matches with the selected criteria");
            toolTip.SetToolTip(this.but_ResultsCitedAuthors, @"Search for matches with the selected criteria");
            toolTip.SetToolTip(this.but_ResultsCitations, @"Search for matches with the selected criteria");
            toolTip.SetToolTip(this.but_ResultsJournals, @"Search for matches with the selected criteria");
            toolTip.SetToolTip(this.but_ResultsToponyms, @"Search for matches with the selected criteria");
            toolTip.SetToolTip(this.but_NextStep, @"Processing the applied matches in order to go to the final step for exporting the results");
            toolTip.SetToolTip(this.but_Prev, @"Returning to Previous Step");
            toolTip.SetToolTip(this.gb_CitingAuthors, @"Enabling the search for matches among Citing authors");
            toolTip.SetToolTip(this.gb_CitedAuthors, @"Enabling the search for matches among Cited authors");
            toolTip.SetToolTip(this.gb_Citations, @"Enabling the search for matches among Full citations (Authors + Title + Source + Vol + Issue + DOI)");
            toolTip.SetToolTip(this.gb_Journals, "Enabling the search for matches among Journal Titles." +
                "\nA default database with a list of several thousands journal titles will be used." +
                "\nIf you want that another dataset is taken into consideration, upload it with the following format:" +
                "\n\tFull title TAB Abbreviated title.");
            toolTip.SetToolTip(this.gb_Toponyms, "Enabling the search for matches among variants of Toponymical names." +
                "\nA default database with a list of several thousands names of countries, cities and regions will be used." +
                "\nIf you want that another dataset is taken into consideration, upload it with the following format:" +
                "\n\tName in English TAB Name in Language 1 TAB Name in Language 2, etc.");
            // Each loaded file's full path goes on its own line under a heading; the same string
            // is later passed to every results window, and it is in place before the user can
            // click a search button.
            toolTipText = "Processing files:";
            foreach(var item in dataCol.FileNameList)
            {
                toolTipText += "\n" + item.fullPath;
            }
            toolTip.SetToolTip(this.lab_Files, toolTipText);
            // ShowAlways keeps the tips working even when this form is not the active window.
            toolTip.ShowAlways = true;

            UpdateForm();
        }

        /// <summary>
        /// Recomputes which journal-option controls are enabled; called on text changes, on focus
        /// loss of the path boxes and at the start of each search handler.
        /// </summary>
        private void UpdateForm()
        {
            // The Full title / Abbreviated choice is enabled only when the journals box holds
            // something other than the placeholder or empty text. The choice matters only when an
            // external list supplies the second form of a title.
            rb_Abbreviated.Enabled = rb_FullText.Enabled = tb_PathJournals.Text != stringDefaultJournals && tb_PathJournals.Text != "";

            // Every call recentres the window on screen.
            CenterToScreen();
        }

        /// <summary>
        /// Moves on to the export step and passes this form as the previous one, so the export
        /// window can return here.
        /// </summary>
        private void but_NextStep_Click(object sender, EventArgs e)
        {
            Form4_ExportWindow form4 = new Form4_ExportWindow(dataCol, title, STICCI, this, helpProvider);
            form4.Show();
            // Hide rather than Close, because Close would run OnClosed and, with showPrevious
            // false, also close the earlier form.
            Hide();
        }

        /// <summary>
        /// Decides whether the grouping must be recomputed, starts FindSimilars on a worker thread
        /// and blocks on the results window. The caller applies changes only if this returns OK.
        /// </summary>
        private DialogResult DoSearch(FindSimilarsOptions options)
        {
            Thread thread = new Thread(FindSimilars);
            // Defaults to reusing existing results; each check below can switch it on.
            options.search = false;
            // Recomputes when any threshold differs from the values stored in the collection's
            // searchOptions, or when the external list changed: present on one side only, or both
            // present but CompareTo is nonzero. Example: last run at similarity 80, now 85, so the
            // first test is true.
            if((options.dataSimilarColletion.searchOptions.lastMinSimilarity != options.minSimilarity) ||
                (options.dataSimilarColletion.searchOptions.lastMaxDiff != options.maxLenght) ||
                (options.dataSimilarColletion.searchOptions.lastMaxStarting != options.numCharactersBeginning) ||
                (options.dataSimilarColletion.searchOptions.listExternalSearch == null && options.listExternalSearch != null) ||
                (options.dataSimilarColletion.searchOptions.listExternalSearch != null && options.listExternalSearch == null) ||
                (options.dataSimilarColletion.searchOptions.listExternalSearch != null && options.listExternalSearch != null 
                        && options.dataSimilarColletion.searchOptions.listExternalSearch.CompareTo(options.listExternalSearch) != 0))
            {
                // Stores the new parameters, so a later call with the same values skips clustering
                // and only sorts and shows the existing items.
                options.dataSimilarColletion.searchOptions.lastMinSimilarity = options.minSimilarity;
                options.dataSimilarColletion.searchOptions.lastMaxDiff = options.maxLenght;
                options.dataSimilarColletion.searchOptions.lastMaxStarting = options.numCharactersBeginning;
                options.dataSimilarColletion.searchOptions.listExternalSearch = options.listExternalSearch;

                options.search = true;
            }
            else if(options.dataSimilarColletion.searchOptions.canceled)
            {
                if(MessageBox.Show("A previous search was canceled. Do you wish to restart?", "Restart", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    options.search = true;
                    options.dataSimilarColletion.listDataSimilarItems.Clear();
                    options.dataSimilarColletion.searchOptions.canceled = false;
                }
            }
            // A collection with no columns yet counts as never searched: it takes its column
            // layout from listColumns and the search is forced.
            if(options.dataSimilarColletion.fieldsColumns.Count == 0)
            {
                options.dataSimilarColletion.fieldsColumns = options.listColumns;
                options.search = true;
            }
            // The worker starts before ShowDialog, so it fills the window while the modal dialog
            // blocks this handler; the window's result is returned unchanged.
            thread.Start(options);

            return options.sw.ShowDialog();
        }

        /// <summary>
        /// Worker-thread body. It clusters the distinct values into DataSimilarItems, optionally
        /// adds matches from an external list, then sorts the collection and hands it to the
        /// results window.
        /// </summary>
        private static void FindSimilars(Object data)
        {
            FindSimilarsOptions options = (FindSimilarsOptions)data;
            // Without a window, a search list or a matcher there is nothing to compute; the method
            // returns before any collection is handed over.
            if(options == null || options.sw == null || options.listDataSearch == null || options.STICCI == null)
            {
                return;
            }
            try
            {
                // When search is false, clustering and external matching are skipped; the existing
                // collection is only re-sorted and handed over again.
                if (options.search)
                {
                    // Sized by the total occurrence count, which is never less than the number of
                    // distinct entries in listDataSearch.
                    bool[] visited = new bool[options.numTotalCases];
                    options.sw.SetDataSimilarCollection(null);
                    // Each returned cluster is a list of indices into listDataSearch;
                    // listOrderSearch and firstSearchOptions are passed through unchanged.
                    List<List<int>> clusters = options.STICCI.GetSimilarities(options.numTotalCases,
                            options.listDataSearch, options.minSimilarity, options.maxLenght,
                            options.numCharactersBeginning, options.listOrderSearch, options.firstSearchOptions, visited);

                    // Maps each search index to the index of its cluster; the external phase uses
                    // it to find entries that joined no cluster.
                    Dictionary<int, int> setPositions = new Dictionary<int, int>();
                    // Starts at -1 and is raised at the top of each pass, so the first cluster is
                    // 0. Each cluster appends exactly one item, so cluster index equals list
                    // position when the list starts empty.
                    int index = -1;
                    foreach (List<int> cluster in clusters)
                    {
                        DataSimilarItem currentDataSimilarItem = new DataSimilarItem();
                        index++;
                        foreach (int item in cluster)
                        {
                            // One entry's row of strings: one column for authors, journals and
                            // toponyms, seven (Author to Doi) for citations.
                            FieldSearch currentFields = options.listDataSearch[item];
                            setPositions[item] = index;
                            // Each non-null column value is filed under the row of this item that
                            // already shows that value in the same column, or under a new row.
                            for (int i = 0; i < currentFields.Count; i++)
                            {
                                try
                                {
                                    int index2 = 0;
                                    // Columns holding their column's null value ("" or "0" for
                                    // Year) are skipped entirely: they neither create rows nor add
                                    // partial counts.
                                    if (currentFields[i] != (string)options.listColumns[i].nullValue)
                                    {
                                        // index2 stops at the first row whose column i equals this
                                        // value, or ends at Count when no row matches.
                                        for (index2 = 0; index2 < currentDataSimilarItem.listDataItemsIn.Count; index2++)
                                        {
                                            if (currentDataSimilarItem.listDataItemsIn[index2][i].field == currentFields[i])
                                            {
                                                break;
                                            }
                                        }
                                        // No row shows this value yet, so a row is built from the
                                        // whole entry. Each non-null column gets its value and its
                                        // total occurrence count, which is why
                                        // dictTotalFieldsAppearances must hold a dictionary for
                                        // every column index.
                                        if (index2 == currentDataSimilarItem.listDataItemsIn.Count)
                                        {
                                            currentDataSimilarItem.listDataItemsIn.Add(new List<DataItem>());
                                            for (int k = 0; k < currentFields.Count; k++)
                                            {
                                                currentDataSimilarItem.listDataItemsIn[index2].Add(new DataItem());
                                                if (currentFields[k] != (string)options.listColumns[k].nullValue)
                                                {
                                                    currentDataSimilarItem.listDataItemsIn[index2][k].field = currentFields[k];
                                                    currentDataSimilarItem.listDataItemsIn[index2][k].total = options.dictTotalFieldsAppearances[k][currentFields[k]];
                                                }
                                            }
                                        }
                                        // Example with citations: entries (A1, T1, …) and (A1, T2,
                                        // …) in one cluster. The second finds row 0 for Author and
                                        // adds its partial count there, but finds no T2 for Title,
                                        // so it adds row 1 and counts Title there.
                                        if (options.partialAppearances != null)
                                        {
                                            // For citations, partialAppearances holds how often
                                            // this exact tuple occurred; a tuple seen 3 times adds
                                            // 3 to each column it touches.
                                            currentDataSimilarItem.listDataItemsIn[index2][i].partial += options.partialAppearances[currentFields];
                                        }
                                        else
                                        {
                                            // Single-column searches pass null; each distinct
                                            // value then adds one, and its real frequency is
                                            // carried by total.
                                            currentDataSimilarItem.listDataItemsIn[index2][i].partial += 1;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    throw (e);
                                }
                            }
                        }
                        // Appended even when every column was null, so cluster index and list
                        // position stay in step.
                        options.dataSimilarColletion.listDataSimilarItems.Add(currentDataSimilarItem);
                    }

                    // The external phase runs only if matching was not stopped and a non-empty
                    // external list was supplied (journals or toponyms).
                    if (!options.STICCI.Stopped && options.listExternalSearch != null && options.listExternalSearch.Count > 0)
                    {
                        FieldSearchSortedList externalSearch2 = new FieldSearchSortedList();
                        Dictionary<int, int> ext_dictOriginPos = new Dictionary<int, int>();
                        // The first entries of externalSearch2 are one representative per cluster,
                        // in cluster order. Position i therefore equals cluster index i; only the
                        // later entries have a place in ext_dictOriginPos.
                        for (int i = 0; i < options.dataSimilarColletion.listDataSimilarItems.Count; i++)
                        {
                            // positions[0] selects the most representative row, and its column 0
                            // value stands for the whole cluster; only column 0 is sent, which
                            // fits the single-column categories that use external lists.
                            int[] positions = options.dataSimilarColletion.listDataSimilarItems[i].GetMostRepresentative();
                            FieldSearch currentSearch = new FieldSearch();
                            currentSearch.Add(options.dataSimilarColletion.listDataSimilarItems[i].listDataItemsIn[positions[0]][0].field);
                            externalSearch2.Add(currentSearch);
                        }

                        // Analyzing now elements in the initial search whose sections don't have any similarity with the external journals
                        // in order to analyze them against the external journal
                        for (int i = 0; i < options.listDataSearch.Count; i++)
                        {
                            // Entries that joined no cluster and have a non-empty value are
                            // queried on their own. Example: with 3 clusters at positions 0–2,
                            // unclustered entry 7 goes to position 3 and ext_dictOriginPos[3] = 7.
                            if(!setPositions.ContainsKey(i) && options.listDataSearch[i][0] != "")
                            {
                                FieldSearch currentSearch = new FieldSearch();
                                currentSearch.Add(options.listDataSearch[i][0]);
                                ext_dictOriginPos[externalSearch2.Count] = i;
                                externalSearch2.Add(currentSearch);
                            }
                        }

                        // Marks the second of two phases; the journal and toponym handlers call
                        // SetIterations(1, 2) before DoSearch when an external list is set.
                        options.sw.SetIterations(2, 2);
                        // Each pair has Key as a position in externalSearch2 and Value as an index
                        // into the external list; the same similarity and length thresholds are
                        // used, with no starting-letter argument.
                        foreach (var item in options.STICCI.GetSimilaritiesInList(options.numTotalCases, externalSearch2, options.listExternalSearch, options.minSimilarity, options.maxLenght))
                        {
                            // A key outside ext_dictOriginPos is a cluster position. The external
                            // entry is added to that cluster's item as an extra row flagged
                            // itemFromlist, holding column 0 as field and column 1 as secondField.
                            if (!ext_dictOriginPos.ContainsKey(item.Key))
                            {
                                List<DataItem> dataItemsIn = new List<DataItem>();
                                DoubleDataItem external = new DoubleDataItem();
                                external.field = options.listExternalSearch[item.Value][0];
                                external.secondField = options.listExternalSearch[item.Value][1];
                                dataItemsIn.Add(external);
                                dataItemsIn[0].itemFromlist = true;
                                options.dataSimilarColletion.listDataSimilarItems[item.Key].listDataItemsIn.Add(dataItemsIn);
                            }
                            else
                            {
                                // Recovers the listDataSearch index of an unclustered entry from
                                // its position in externalSearch2.
                                int pos = ext_dictOriginPos[item.Key];
                                // No item is created when the value already equals the external
                                // entry's second column, such as a toponym already spelled as its
                                // selected denomination.
                                if(options.listDataSearch[pos][0] != options.listExternalSearch[item.Value][1])
                                {
                                    // Creates a new two-row item: the data value with its total
                                    // count, and the external entry as the proposed target.
                                    DataSimilarItem dataSimilarItem = new DataSimilarItem();
                                    List<DataItem> dataItemsIn = new List<DataItem>();
                                    dataItemsIn.Add(new DataItem());
                                    dataItemsIn[0].field = options.listDataSearch[pos][0];
                                    dataItemsIn[0].total = options.dictTotalFieldsAppearances[0][dataItemsIn[0].field];
                                    dataSimilarItem.listDataItemsIn.Add(dataItemsIn);
                                    dataItemsIn = new List<DataItem>();
                                    DoubleDataItem external = new DoubleDataItem();
                                    external.field = options.listExternalSearch[item.Value][0];
                                    external.secondField = options.listExternalSearch[item.Value][1];
                                    dataItemsIn.Add(external);
                                    dataItemsIn[0].itemFromlist = true;
                                    dataSimilarItem.listDataItemsIn.Add(dataItemsIn);
                                    options.dataSimilarColletion.listDataSimilarItems.Add(dataSimilarItem);
                                }
                            }
                        }
                    }
                }
                // Reached on both paths, so a reused collection is re-sorted and handed to the
                // window again.
                options.dataSimilarColletion.Sort();
                options.sw.SetDataSimilarCollection(options.dataSimilarColletion);
            }
            catch (Exception e)
            {
                // On any exception the error is reported and the collection is not handed to the
                // window.
                MessageBox.Show("Error searching matches. Error: " + e.Message);
            }
        }

        /// <summary>
        /// Sets the flag before Close so OnClosed shows the previous form again instead of closing
        /// it.
        /// </summary>
        private void but_Prev_Click(object sender, EventArgs e)
        {
            showPrevious = true;
            Close();
        }

        private void but_Skip_Click(object sender, EventArgs e)
        {
            Form4_ExportWindow form4 = new Form4_ExportWindow(dataCol, title, STICCI, this, helpProvider);
            form4.Show();
            Hide();
        }

        /// <summary>
        /// Groups the citing-author display names of all elements and applies the accepted renames
        /// to dataCol.
        /// </summary>
        private void but_ResultsCitingAuthors_Click(object sender, EventArgs e)
        {
            Form3_SimilaritiesWindow form3 = new Form3_SimilaritiesWindow(STICCI, title, "Citing authors", helpProvider, toolTipText);
            List<Dictionary<string, int>> dictTotalFieldsAppearances = new List<Dictionary<string, int>>();
            FieldSearchSortedList fieldsSearch = new FieldSearchSortedList();
            int numTotalCases = 0;
            // Refreshes the journal-option state; the search itself only reads the citing-author
            // controls.
            UpdateForm();

            // A single dictionary for column 0, counting how often each name occurs across all
            // elements.
            dictTotalFieldsAppearances.Add(new Dictionary<string, int>());
            foreach (var element in dataCol.Elements)
            {
                if (element.ListAuthors != null)
                {
                    // Each author occurrence counts as a case, but each distinct name enters
                    // fieldsSearch once. Example: a name appearing in 3 records gives one entry,
                    // count 3, and adds 3 to numTotalCases.
                    foreach (var author in element.ListAuthors)
                    {
                        string currentAuthor = author.NameToShow;
                        numTotalCases++;
                        FieldSearch currentField = new FieldSearch();
                        currentField.Add(currentAuthor);
                        if (!fieldsSearch.Contains(currentField))
                        {
                            fieldsSearch.Add(currentField);
                            dictTotalFieldsAppearances[0][currentAuthor] = 0;
                        }
                        dictTotalFieldsAppearances[0][currentAuthor]++;
                    }
                }
            }
            // With no names collected, no search or window is run and a message is shown.
            if (fieldsSearch.Count > 0)
            {
                FindSimilarsOptions findSimilarsOptions = new FindSimilarsOptions();
                // One "Author" column with "" as its null value; totals are shown, partial counts
                // hidden.
                List<DataSimilarColumn> columns = new List<DataSimilarColumn>();
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Author";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = false;
                findSimilarsOptions.dataSimilarColletion = new DataSimilarCollection();
                // The data type set here is copied to the changes object below to select what
                // ApplyChangesInDataCol rewrites.
                findSimilarsOptions.dataSimilarColletion.dataType = DataTypeChange.author1;
                findSimilarsOptions.sw = form3;
                findSimilarsOptions.listColumns = columns;
                findSimilarsOptions.listDataSearch = fieldsSearch;
                findSimilarsOptions.dictTotalFieldsAppearances = dictTotalFieldsAppearances;
                findSimilarsOptions.partialAppearances = null;
                findSimilarsOptions.STICCI = STICCI;
                // The NumericUpDown decimals become float thresholds; the starting-letter count is
                // truncated to int.
                findSimilarsOptions.minSimilarity = (float)nud_similarity_Citing.Value;
                findSimilarsOptions.maxLenght = (float)nud_Lenght_Citing.Value;
                findSimilarsOptions.numCharactersBeginning = (int)nud_numChar_Citing.Value;
                // Only column 0 exists, so it is the only search order.
                findSimilarsOptions.listOrderSearch = new List<int> { 0 };
                findSimilarsOptions.numTotalCases = numTotalCases;
                // Replacements are applied only when the results window closes with OK; any other
                // result leaves dataCol untouched.
                if (DoSearch(findSimilarsOptions) == DialogResult.OK)
                {
                    ChangesSimpleClass changes = new ChangesSimpleClass();
                    changes.dataTypeChange = findSimilarsOptions.dataSimilarColletion.dataType;
                    // Each replacement maps a list of fields to a list of fields; with one column
                    // only the first element of each is used, and a repeated key keeps the last
                    // value.
                    foreach (var c in findSimilarsOptions.dataSimilarColletion.GetReplaces(false))
                    {
                        changes.listChanges[c.Key[0]] = c.Value[0];
                    }
                    // The changes go into dataCol, so later searches and the export step work on
                    // the replaced names.
                    changes.ApplyChangesInDataCol(dataCol);
                }
            }
            else
            {
                MessageBox.Show("No citing authors have been found");
            }
        }

        /// <summary>
        /// Same flow as the citing-author search, but over the Author of each reference, skipping
        /// empty authors, with the cited-author thresholds and data type.
        /// </summary>
        private void but_ResultsCitedAuthors_Click(object sender, EventArgs e)
        {
            FieldSearchSortedList fieldsSearch = new FieldSearchSortedList();
            List<Dictionary<string, int>> dictTotalFieldsAppearances = new List<Dictionary<string, int>>();
            int numTotalCases = 0;
            // Unlike the citing-author handler, the results window is created only after values
            // are found.
            UpdateForm();

            dictTotalFieldsAppearances.Add(new Dictionary<string, int>());
            foreach (var element in dataCol.Elements)
            {
                if (element.References != null)
                {
                    foreach (var reference in element.References)
                    {
                        if (reference.Author != "")
                        {
                            FieldSearch currentField = new FieldSearch();
                            currentField.Add(reference.Author);
                            numTotalCases++;
                            if (!fieldsSearch.Contains(currentField))
                            {
                                fieldsSearch.Add(currentField);
                                dictTotalFieldsAppearances[0][reference.Author] = 0;
                            }
                            dictTotalFieldsAppearances[0][reference.Author]++;
                        }
                    }
                }
            }
            if (fieldsSearch.Count > 0)
            {
                Form3_SimilaritiesWindow form3 = new Form3_SimilaritiesWindow(STICCI, title, "Cited authors", helpProvider, toolTipText);
                FindSimilarsOptions findSimilarsOptions = new FindSimilarsOptions();
                List<DataSimilarColumn> columns = new List<DataSimilarColumn>();
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Author";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = false;
                findSimilarsOptions.listColumns = columns;
                findSimilarsOptions.dataSimilarColletion = new DataSimilarCollection();
                findSimilarsOptions.dataSimilarColletion.dataType = DataTypeChange.author2;
                findSimilarsOptions.sw = form3;
                findSimilarsOptions.listDataSearch = fieldsSearch;
                findSimilarsOptions.dictTotalFieldsAppearances = dictTotalFieldsAppearances;
                findSimilarsOptions.partialAppearances = null;
                findSimilarsOptions.STICCI = STICCI;
                findSimilarsOptions.minSimilarity = (float)nud_similarity_Cited.Value;
                findSimilarsOptions.maxLenght = (float)nud_Lenght_Cited.Value;
                findSimilarsOptions.numCharactersBeginning = (int)nud_numChar_Cited.Value;
                findSimilarsOptions.listOrderSearch = new List<int> { 0 };
                findSimilarsOptions.numTotalCases = numTotalCases;
                if (DoSearch(findSimilarsOptions) == DialogResult.OK)
                {
                    ChangesSimpleClass changes = new ChangesSimpleClass();
                    changes.dataTypeChange = findSimilarsOptions.dataSimilarColletion.dataType;
                    foreach (var c in findSimilarsOptions.dataSimilarColletion.GetReplaces(false))
                    {
                        changes.listChanges[c.Key[0]] = c.Value[0];
                    }
                    changes.ApplyChangesInDataCol(dataCol);
                }
            }
            else
            {
                MessageBox.Show("No cited authors have been found");
            }
        }

        /// <summary>
        /// Groups whole references as seven-field tuples and replaces whole tuples in dataCol
        /// through ChangesMultipleClass.
        /// </summary>
        private void but_ResultsCitations_Click(object sender, EventArgs e)
        {
            // Holds one occurrence dictionary per column, in column order, because FindSimilars
            // looks up totals by column index.
            List<Dictionary<string, int>> dictTotalFieldsAppearances = new List<Dictionary<string, int>>();
            Dictionary<string, int> dictAuthors = new Dictionary<string, int>();
            Dictionary<string, int> dictTitles = new Dictionary<string, int>();
            Dictionary<string, int> dictJournals = new Dictionary<string, int>();
            Dictionary<string, int> dictYears = new Dictionary<string, int>();
            Dictionary<string, int> dictVols = new Dictionary<string, int>();
            Dictionary<string, int> dictIssues = new Dictionary<string, int>();
            Dictionary<string, int> dictDois = new Dictionary<string, int>();
            // Counts each full tuple; it becomes partialAppearances, so merged citations add their
            // tuple counts to the partial figures.
            Dictionary<FieldSearch, int> dictCitations = new Dictionary<FieldSearch, int>();
            int numTotalCases = 0;
            UpdateForm();

            foreach (var element in dataCol.Elements)
            {
                if (element.References != null)
                {
                    foreach (var reference in element.References)
                    {
                        FieldSearch item = new FieldSearch();
                        item.Add(reference.Author);
                        // Every reference counts as a case, even one whose fields are all empty.
                        numTotalCases++;
                        if (reference.Author != "")
                        {
                            if (!dictAuthors.ContainsKey(reference.Author))
                            {
                                dictAuthors[reference.Author] = 0;
                            }
                            dictAuthors[reference.Author]++;
                        }
                        item.Add(reference.Title);
                        if (reference.Title != "")
                        {
                            if (!dictTitles.ContainsKey(reference.Title))
                            {
                                dictTitles[reference.Title] = 0;
                            }
                            dictTitles[reference.Title]++;
                        }
                        item.Add(reference.Journal);
                        if (reference.Journal != "")
                        {
                            if (!dictJournals.ContainsKey(reference.Journal))
                            {
                                dictJournals[reference.Journal] = 0;
                            }
                            dictJournals[reference.Journal]++;
                        }
                        // A missing year is stored as "0", matching the Year column's null value,
                        // so FindSimilars skips it.
                        item.Add("" + reference.Year);
                        // Years of 0 are not counted; the other fields are skipped when they are
                        // empty strings.
                        if (reference.Year != 0)
                        {
                            if (!dictYears.ContainsKey("" + reference.Year))
                            {
                                dictYears["" + reference.Year] = 0;
                            }
                            dictYears["" + reference.Year]++;
                        }
                        item.Add("" + reference.Vol);
                        if (reference.Vol != "")
                        {
                            if (!dictVols.ContainsKey(reference.Vol))
                            {
                                dictVols[reference.Vol] = 0;
                            }
                            dictVols[reference.Vol]++;
                        }
                        item.Add("" + reference.Issue);
                        if (reference.Issue != "")
                        {
                            if (!dictIssues.ContainsKey(reference.Issue + ""))
                            {
                                dictIssues[reference.Issue + ""] = 0;
                            }
                            dictIssues[reference.Issue + ""]++;
                        }
                        item.Add(reference.Doi);
                        if (reference.Doi != "")
                        {
                            if (!dictDois.ContainsKey(reference.Doi))
                            {
                                dictDois[reference.Doi] = 0;
                            }
                            dictDois[reference.Doi]++;
                        }

                        // Identical tuples share one entry, counted by occurrence.
                        if (!dictCitations.ContainsKey(item))
                        {
                            dictCitations[item] = 0;
                        }
                        dictCitations[item]++;
                    }
                }
            }
            // The add order (Author, Title, Journal, Year, Vol, Issue, Doi) must match both the
            // tuple order built above and the column order below.
            dictTotalFieldsAppearances.Add(dictAuthors);
            dictTotalFieldsAppearances.Add(dictTitles);
            dictTotalFieldsAppearances.Add(dictJournals);
            dictTotalFieldsAppearances.Add(dictYears);
            dictTotalFieldsAppearances.Add(dictVols);
            dictTotalFieldsAppearances.Add(dictIssues);
            dictTotalFieldsAppearances.Add(dictDois);
            if (dictCitations.Count > 0)
            {
                Form3_SimilaritiesWindow form3 = new Form3_SimilaritiesWindow(STICCI, title, "Citations", helpProvider, toolTipText);
                FindSimilarsOptions findSimilarsOptions = new FindSimilarsOptions();
                FirstSearchOptions firstOptions = new FirstSearchOptions();
                // The distinct tuples are the entries that are clustered.
                FieldSearchSortedList listCitations = new FieldSearchSortedList();
                foreach (var key in dictCitations.Keys)
                {
                    listCitations.Add(key);
                }
                List<DataSimilarColumn> columns = new List<DataSimilarColumn>();
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Author";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Title";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Source";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Year";
                columns[columns.Count - 1].nullValue = "0";
                // Year, Vol and Issue show only partial counts; the other columns show totals too.
                columns[columns.Count - 1].totalVisible = false;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Vol";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = false;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Issue";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = false;
                columns[columns.Count - 1].partialVisible = true;
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Doi";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = true;
                // Adds the Doi column (index 6, the last one added) to a first pass with fixed
                // thresholds of 90 similarity, 80 length difference and no starting-letter
                // requirement, independent of the form's controls; GetSimilarities receives it as
                // firstSearchOptions.
                firstOptions.listFields.Add(columns.Count - 1);
                firstOptions.maxLenght = 80;
                firstOptions.minSimilarity = 90;
                firstOptions.numCharactersBeginning = 0;
                findSimilarsOptions.firstSearchOptions = firstOptions;
                findSimilarsOptions.listColumns = columns;
                findSimilarsOptions.dataSimilarColletion = new DataSimilarCollection();
                findSimilarsOptions.dataSimilarColletion.dataType = DataTypeChange.citingReference;
                findSimilarsOptions.sw = form3;
                findSimilarsOptions.listDataSearch = listCitations;
                findSimilarsOptions.dictTotalFieldsAppearances = dictTotalFieldsAppearances;
                findSimilarsOptions.partialAppearances = dictCitations;
                findSimilarsOptions.STICCI = STICCI;
                findSimilarsOptions.minSimilarity = (float)nud_similarity_Citations.Value;
                findSimilarsOptions.maxLenght = (float)nud_Lenght_Citations.Value;
                findSimilarsOptions.numCharactersBeginning = (int)nud_numChar_Citations.Value;
                // Column 0 (Author) is the search order for the main pass.
                findSimilarsOptions.listOrderSearch = new List<int> { 0 };
                findSimilarsOptions.numTotalCases = numTotalCases;
                if (DoSearch(findSimilarsOptions) == DialogResult.OK)
                {
                    // Whole tuples are replaced, so keys and values are kept as full field lists
                    // rather than their first element.
                    ChangesMultipleClass changes = new ChangesMultipleClass();
                    changes.dataTypeChange = findSimilarsOptions.dataSimilarColletion.dataType;
                    foreach (var c in findSimilarsOptions.dataSimilarColletion.GetReplaces(false))
                    {
                        changes.listChanges[c.Key] = c.Value;
                    }
                    changes.ApplyChangesInDataCol(dataCol);
                }
            }
            else
            {
                MessageBox.Show("No information has been found");
            }
        }

        /// <summary>
        /// Reads a TAB-separated list, one entry per non-empty line, and returns it sorted, or null
        /// after showing an error.
        /// </summary>
        private FieldSearchSortedList GetJournalsFromFile(string filePath, int maxNumFields)
        {
            FieldSearchSortedList list = new FieldSearchSortedList();

            if (!File.Exists(filePath))
            {
                MessageBox.Show("File '" + filePath + "' does not exist. It can't be used. Please change it", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            try
            {
                using (var sr = new StreamReader(filePath))
                {
                    // Counts physical lines from 1, blank ones included, so error messages point
                    // at the real line of the file.
                    int index = 1;
                    int numFields = -1;
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        if (line != null && line != "")
                        {
                            string[] elements = line.Split('\t');
                            // Example with maxNumFields 2: a line with three TAB-separated parts
                            // is rejected.
                            if (elements.Length > maxNumFields)
                            {
                                MessageBox.Show("Error. Found more than " + maxNumFields + " fields in line " + index, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                sr.Close();
                                return null;
                            }
                            // The first non-empty line fixes the field count; any later line with
                            // a different count aborts the read. Example: "A\tB" sets 2, then a
                            // line "C" fails.
                            if (numFields == -1)
                            {
                                numFields = elements.Length;
                            }
                            if (elements.Length != numFields)
                            {
                                MessageBox.Show("Error. Found different number of fields in line " + index + " than the previous lines.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                sr.Close();
                                return null;
                            }
                            FieldSearch items = new FieldSearch();
                            for (int i = 0; i < elements.Length; i++)
                            {
                                items.Add(elements[i]);
                            }
                            list.Add(items);
                        }
                        index++;
                    }
                    // The list is sorted before it is returned; GetToponymsFromFile sorts its
                    // result the same way.
                    list.Sort();
                }
            }
            catch(Exception e)
            {
                MessageBox.Show("An error ocurred while trying to read the file '" + filePath + "'. Error: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return list;
        }

        /// <summary>
        /// Reads lines of the form "Selected; Alt1, Alt2" into (name, selected) pairs, sorted, or
        /// returns null on an aborted read or an error.
        /// </summary>
        private FieldSearchSortedList GetToponymsFromFile(string filePath)
        {
            FieldSearchSortedList returnValue = new FieldSearchSortedList();

            if (!File.Exists(filePath))
            {
                MessageBox.Show("File '" + filePath + "' does not exist. It can't be used. Please change it", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            try
            {
                using (var sr = new StreamReader(filePath))
                {
                    int index = 1;
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        if (line != null && line != "")
                        {
                            int indexSeparator = line.IndexOf(';');
                            // A missing ';' or one in the first position is a format error; Yes
                            // skips the line, No aborts the whole read with null.
                            if(indexSeparator == -1 || indexSeparator == 0)
                            {
                                if (MessageBox.Show("Wrong input line format. Expected syntax: 'Selected_denomination; Alternative_denomination_1, Alternative_denomination_2, etc' in line " + index + ": Line: '" + line + "'. ¿Ignore line?"
                                    , "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                {
                                    index++;
                                    continue;
                                }
                                sr.Close();
                                return null;
                            }
                            string selected = line.Substring(0, indexSeparator).Trim();
                            // Lines whose selected part is blank after trimming are skipped
                            // without a prompt.
                            if(selected == "")
                            {
                                index++;
                                continue;
                            }
                            line = line.Substring(indexSeparator + 1).Trim();
                            var alternatives = line.Split(',');
                            FieldSearch items = new FieldSearch();
                            // The selected name maps to itself, so it matches even when it is
                            // already the chosen spelling; this pair is added without a duplicate
                            // check.
                            items.Add(selected);
                            items.Add(selected);
                            returnValue.Add(items);
                            // Example: "Spain; España, Espanya" gives (Spain, Spain), (España,
                            // Spain) and (Espanya, Spain). Blank alternatives, ones equal to the
                            // selected name and pairs already present are skipped.
                            for(int i = 0; i < alternatives.Length; i++)
                            {
                                string s = alternatives[i].Trim();
                                if(s == "" || s == selected)
                                {
                                    continue;
                                }
                                items = new FieldSearch();
                                items.Add(s);
                                items.Add(selected);
                                if(!returnValue.Contains(items))
                                {
                                    returnValue.Add(items);
                                }
                            }
                        }
                        index++;
                    }
                    returnValue.Sort();
                    return returnValue;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("An error ocurred while trying to read the file '" + filePath + "'. Error: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Groups the journal names of all references and, when an external list is active, matches
        /// them against it; accepted renames are applied as full or abbreviated titles.
        /// </summary>
        private void but_ResultsJournals_Click(object sender, EventArgs e)
        {
            Form3_SimilaritiesWindow form3 = new Form3_SimilaritiesWindow(STICCI, title, "Journals", helpProvider, toolTipText);
            List<Dictionary<string, int>> dictTotalFieldsAppearances = new List<Dictionary<string, int>>();
            FieldSearchSortedList fieldsSearch = new FieldSearchSortedList();
            int numTotalCases = 0;
            UpdateForm();

            FieldSearchSortedList externalJournals = null;
            // The placeholder text and an empty box both mean no external list is used. Clearing
            // lastJournalsFileInfo and its path then drops the cached list.
            if(tb_PathJournals.Enabled && tb_PathJournals.Text != stringDefaultJournals && tb_PathJournals.Text != "")
            {
                // The file is read only when the path differs from the cached one; a failed read
                // has already shown its error and stops the search.
                if (lastJournalsFileLoaded != tb_PathJournals.Text)
                {
                    externalJournals = GetJournalsFromFile(tb_PathJournals.Text, 2);
                    if (externalJournals == null)
                    {
                        return;
                    }
                    lastJournalsFileLoaded = tb_PathJournals.Text;
                    lastJournalsFileInfo = externalJournals;
                }
                else
                {
                    // Same path as last time, so the cached list is reused without reading the
                    // file again.
                    externalJournals = lastJournalsFileInfo;
                }
                if (externalJournals == null)
                {
                    return;
                }
            }
            else{
                externalJournals = null;
                lastJournalsFileInfo = null;
                lastJournalsFileLoaded = null;
            }

            dictTotalFieldsAppearances.Add(new Dictionary<string, int>());
            foreach (var element in dataCol.Elements)
            {
                if (element.References != null)
                {
                    foreach (var reference in element.References)
                    {
                        // References with a null or empty journal are skipped and not counted as
                        // cases.
                        if(reference.Journal != null && reference.Journal != "")
                        {
                            FieldSearch currentField = new FieldSearch();
                            currentField.Add(reference.Journal);
                            numTotalCases++;
                            if (!fieldsSearch.Contains(currentField))
                            {
                                fieldsSearch.Add(currentField);
                                dictTotalFieldsAppearances[0][reference.Journal] = 0;
                            }
                            dictTotalFieldsAppearances[0][reference.Journal]++;
                        }
                    }
                }
            }
            if (fieldsSearch.Count > 0)
            {
                FindSimilarsOptions findSimilarsOptions = new FindSimilarsOptions();
                List<DataSimilarColumn> columns = new List<DataSimilarColumn>();
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Journal";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = false;
                findSimilarsOptions.dataSimilarColletion = new DataSimilarCollection();
                findSimilarsOptions.dataSimilarColletion.dataType = DataTypeChange.journalWoS;
                findSimilarsOptions.sw = form3;
                findSimilarsOptions.listColumns = columns;
                findSimilarsOptions.listDataSearch = fieldsSearch;
                findSimilarsOptions.listExternalSearch = externalJournals;
                findSimilarsOptions.dictTotalFieldsAppearances = dictTotalFieldsAppearances;
                findSimilarsOptions.partialAppearances = null;
                findSimilarsOptions.STICCI = STICCI;
                findSimilarsOptions.minSimilarity = (float)nud_similarity_Journals.Value;
                findSimilarsOptions.maxLenght = (float)nud_Lenght_Journals.Value;
                // Journals have no starting-letter control; 0 is passed.
                findSimilarsOptions.numCharactersBeginning = 0;
                findSimilarsOptions.listOrderSearch = new List<int> { 0 };
                findSimilarsOptions.numTotalCases = numTotalCases;

                // An external list adds a second phase in FindSimilars, so the window is told this
                // is phase 1 of 2.
                if (externalJournals != null)
                {
                    form3.SetIterations(1, 2);
                }
                if (DoSearch(findSimilarsOptions) == DialogResult.OK)
                {
                    ChangesSimpleClass changes = new ChangesSimpleClass();
                    changes.dataTypeChange = findSimilarsOptions.dataSimilarColletion.dataType;
                    // The abbreviated forms are requested only when that option is both enabled
                    // and checked; with no external list the radio buttons are disabled and full
                    // titles are used.
                    bool isAbbreviatedJournals = rb_Abbreviated.Enabled && rb_Abbreviated.Checked;
                    foreach(var c in findSimilarsOptions.dataSimilarColletion.GetReplaces(isAbbreviatedJournals))
                    {
                        changes.listChanges[c.Key[0]] = c.Value[0];
                    }
                    changes.ApplyChangesInDataCol(dataCol);
                }
            }
            else
            {
                MessageBox.Show("No citing authors have been found");
            }
        }

        /// <summary>
        /// Opens the help file's table of contents, using the help provider's namespace and a new
        /// Form as parent.
        /// </summary>
        private void but_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(new Form(), helpProvider.HelpNamespace, HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Clicking the box clears the placeholder so a path can be typed; tb_PathJournals_Leave
        /// puts it back if the box is left empty.
        /// </summary>
        private void tb_PathJournals_Click(object sender, EventArgs e)
        {
            if(tb_PathJournals.Text == stringDefaultJournals)
            {
                tb_PathJournals.Text = "";
            }
        }

        private void tb_PathToponyms_Click(object sender, EventArgs e)
        {
            if (tb_PathToponyms.Text == stringDefaultToponyms)
            {
                tb_PathToponyms.Text = "";
            }
        }

        /// <summary>
        /// Lets the user pick the external journal file; setting Text raises TextChanged, which
        /// runs UpdateForm and can enable the title-form options.
        /// </summary>
        private void but_SearchJournals_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tb_PathJournals.Text = openFileDialog.FileName;
                // Moving the caret to the end keeps the file name visible when the path is longer
                // than the box.
                tb_PathJournals.SelectionStart = tb_PathJournals.Text.Length;
            }
        }

        /// <summary>
        /// Toponym counterpart of but_SearchJournals_Click; this box has no TextChanged handler, so
        /// nothing else is refreshed until it loses focus.
        /// </summary>
        private void but_SearchToponyms_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tb_PathToponyms.Text = openFileDialog.FileName;
                tb_PathToponyms.SelectionStart = tb_PathToponyms.Text.Length;
            }
        }

        /// <summary>
        /// Restores the placeholder on an empty box, so the search handlers treat it as "no
        /// external list".
        /// </summary>
        private void tb_PathJournals_Leave(object sender, EventArgs e)
        {
            if (tb_PathJournals.Text == "")
            {
                tb_PathJournals.Text = stringDefaultJournals;
            }
            UpdateForm();
        }

        /// <summary>
        /// Same restore for the toponym box, followed by an UpdateForm refresh.
        /// </summary>
        private void tb_PathToponyms_Leave(object sender, EventArgs e)
        {
            if (tb_PathToponyms.Text == "")
            {
                tb_PathToponyms.Text = stringDefaultToponyms;
            }
            UpdateForm();
        }

        /// <summary>
        /// Keeps the title-form radio buttons in step with the path as it is typed or chosen.
        /// </summary>
        private void tb_PathJournals_TextChanged(object sender, EventArgs e)
        {
            UpdateForm();
        }

        /// <summary>
        /// Groups countries and cities from author addresses in one pool and applies the accepted
        /// renames to both countries and regions.
        /// </summary>
        private void but_ResultsToponyms_Click(object sender, EventArgs e)
        {
            Form3_SimilaritiesWindow form3 = new Form3_SimilaritiesWindow(STICCI, title, "Toponymical names", helpProvider, toolTipText);
            List<Dictionary<string, int>> dictTotalFieldsAppearances = new List<Dictionary<string, int>>();
            FieldSearchSortedList fieldsSearch = new FieldSearchSortedList();
            int numTotalCases = 0;
            UpdateForm();

            FieldSearchSortedList externalToponymical = null;
            // Same loading and caching rule as for journals: reload only on a changed path, stop
            // if the read fails, and drop the cache when the box is disabled or holds no path.
            if (tb_PathToponyms.Enabled && tb_PathToponyms.Text != stringDefaultToponyms && tb_PathToponyms.Text != "")
            {
                if (lastToponymsFileLoaded != tb_PathToponyms.Text)
                {
                    externalToponymical = GetToponymsFromFile(tb_PathToponyms.Text);
                    if(externalToponymical == null)
                    {
                        return;
                    }
                    lastToponymsFileLoaded = tb_PathToponyms.Text;
                    lastToponymsFileInfo = externalToponymical;
                }
                else
                {
                    externalToponymical = lastToponymsFileInfo;
                }
                if(externalToponymical == null)
                {
                    return;
                }
            }
            else
            {
                externalToponymical = null;
                lastToponymsFileInfo = null;
                lastToponymsFileLoaded = null;
            }

            dictTotalFieldsAppearances.Add(new Dictionary<string, int>());
            foreach (var element in dataCol.Elements)
            {
                if (element.AuthorAddress != null)
                {
                    foreach (var address in element.AuthorAddress)
                    {
                        // Countries and cities share one list and one counter, so a value that is
                        // both a country and a city gives one entry with its combined count.
                        if (address.Country != null && address.Country != "")
                        {
                            FieldSearch currentField = new FieldSearch();
                            currentField.Add(address.Country);
                            numTotalCases++;
                            if (!fieldsSearch.Contains(currentField))
                            {
                                fieldsSearch.Add(currentField);
                                dictTotalFieldsAppearances[0][address.Country] = 0;
                            }
                            dictTotalFieldsAppearances[0][address.Country]++;
                        }
                        if (address.City != null && address.City != "")
                        {
                            FieldSearch currentField = new FieldSearch();
                            currentField.Add(address.City);
                            numTotalCases++;
                            if (!fieldsSearch.Contains(currentField))
                            {
                                fieldsSearch.Add(currentField);
                                dictTotalFieldsAppearances[0][address.City] = 0;
                            }
                            dictTotalFieldsAppearances[0][address.City]++;
                        }
                    }
                }
            }
            if (fieldsSearch.Count > 0)
            {
                FindSimilarsOptions findSimilarsOptions = new FindSimilarsOptions();
                List<DataSimilarColumn> columns = new List<DataSimilarColumn>();
                columns.Add(new DataSimilarColumn());
                columns[columns.Count - 1].columnName = "Toponyms";
                columns[columns.Count - 1].nullValue = "";
                columns[columns.Count - 1].totalVisible = true;
                columns[columns.Count - 1].partialVisible = false;
                findSimilarsOptions.dataSimilarColletion = new DataSimilarCollection();
                findSimilarsOptions.dataSimilarColletion.dataType = DataTypeChange.Countries;
                findSimilarsOptions.sw = form3;
                findSimilarsOptions.listColumns = columns;
                findSimilarsOptions.listDataSearch = fieldsSearch;
                findSimilarsOptions.listExternalSearch = externalToponymical;
                findSimilarsOptions.dictTotalFieldsAppearances = dictTotalFieldsAppearances;
                findSimilarsOptions.partialAppearances = null;
                findSimilarsOptions.STICCI = STICCI;
                findSimilarsOptions.minSimilarity = (float)nud_similarity_Toponyms.Value;
                findSimilarsOptions.maxLenght = (float)nud_Lenght_Toponyms.Value;
                // Toponyms have no starting-letter control; 0 is passed.
                findSimilarsOptions.numCharactersBeginning = 0;
                findSimilarsOptions.listOrderSearch = new List<int> { 0 };
                findSimilarsOptions.numTotalCases = numTotalCases;

                if (externalToponymical != null)
                {
                    form3.SetIterations(1, 2);
                }
                if (DoSearch(findSimilarsOptions) == DialogResult.OK)
                {
                    ChangesSimpleClass changes = new ChangesSimpleClass();
                    changes.dataTypeChange = findSimilarsOptions.dataSimilarColletion.dataType;
                    // Always asks for the second form, which for toponym pairs is the selected
                    // denomination from the file.
                    foreach (var c in findSimilarsOptions.dataSimilarColletion.GetReplaces(true))
                    {
                        changes.listChanges[c.Key[0]] = c.Value[0];
                    }
                    changes.ApplyChangesInDataCol(dataCol);

                    // The same replacement map is applied a second time with the Regions data
                    // type.
                    changes.dataTypeChange = DataTypeChange.Regions;
                    changes.ApplyChangesInDataCol(dataCol);
                }
            }
            else
            {
                MessageBox.Show("No citing authors have been found");
            }
        }

        /// <summary>
        /// Opens the statistics view for the selected counter, or reports that it has nothing to
        /// show.
        /// </summary>
        private void but_Statistics_Click(object sender, EventArgs e)
        {
            // SelectedItem is non-null here because the button is enabled only after a selection
            // has been made.
            Form2b_Statistics form = new Form2b_Statistics(dataCol, cb_Statistics.SelectedItem.ToString(), this);
            if (form.IsEmpty())
            {
                MessageBox.Show("No items to show", "No items to show", MessageBoxButtons.OK);
            }
            else
            {
                form.ShowDialog();
            }
        }

        private void cb_Statistics_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries starting with "----" act as separators and disable the Show button.
            but_Statistics.Enabled = !(sender as ComboBox).SelectedItem.ToString().StartsWith("----");
        }

        /// <summary>
        /// The designer sets AutoCheck to false, so this handler toggles the state itself. The
        /// caption holds it: "Enable" means the options are off and this click turns them on.
        /// </summary>
        private void cb_EnableJournals_Click(object sender, EventArgs e)
        {
            var newEnabled = cb_EnableJournals.Text == "Enable";
            // A disabled path box makes but_ResultsJournals_Click run without an external list and
            // clear its cache.
            rb_FullText.Enabled = rb_Abbreviated.Enabled = tb_PathJournals.Enabled = but_SearchJournals.Enabled = label15.Enabled = newEnabled;
            cb_EnableJournals.Text = newEnabled ? "Disable" : "Enable";
            cb_EnableJournals.Checked = !cb_EnableJournals.Checked;
        }

        /// <summary>
        /// Same toggle for toponyms; only the path box and its browse button change, since this
        /// group has no title-form options.
        /// </summary>
        private void cb_EnableTopo_Click(object sender, EventArgs e)
        {
            var newEnabled = cb_EnableTopo.Text == "Enable";
            tb_PathToponyms.Enabled = but_SearchToponyms.Enabled = newEnabled;
            cb_EnableTopo.Text = newEnabled ? "Disable" : "Enable";
            cb_EnableTopo.Checked = !cb_EnableTopo.Checked;
        }
    }
}
