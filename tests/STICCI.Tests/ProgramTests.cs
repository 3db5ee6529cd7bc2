/*
 * Drives the search, results, statistics and export windows through reflection, calling their
 * private click handlers and reading their private fields by name, then checks how the parsed data
 * changes. ClickAndAnswer is the core: it starts a UI timer before calling a handler that opens a
 * modal window. Each tick runs inside that window's message loop and hands the window to a
 * callback that clicks its controls. Search and SearchWithAndWithoutTheList wrap it for the step-2
 * buttons, waiting until the results window has built listDataGrids before acting. Each test
 * parses a sample, runs one window's job and compares counter statistics through Values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using STICCIApp;
using Xunit;

namespace STICCI.Tests
{
    /// <summary>
    /// The jobs of steps 2 and 3 as the windows join them: a search button builds its options,
    /// runs FindSimilars, the results window fills its grids and is applied with its default picks,
    /// and the changes reach the data. Run under xvfb-run; the windows open on its display.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Reads a field of the runtime type by name, public or not. A misspelled name makes
        /// GetField return null, so the test fails with a NullReferenceException rather than a
        /// clear message.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Calls a non-public instance event handler as a click would, with a null sender and empty
        /// event args. A handler the form declares public would not be found by these flags.
        /// </summary>
        private static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Clicks a button whose handler opens a modal window of type T, and lets act answer that
        /// window once it is ready (act returns true when done).
        /// </summary>
        private static void ClickAndAnswer<T>(object owner, string handler, Func<T, bool> act) where T : Form
        {
            // Thirty seconds bounds the wait. Past it, the tick below closes every modal window,
            // so the blocked handler returns and the test fails on its asserts instead of hanging.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            bool answered = false;
            // A Windows Forms timer ticks on the UI thread, so its ticks run inside the nested
            // message loop of the modal window the handler opens, while Call below is still
            // blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // act is called on each tick until it returns true, so it can wait for a window
                // that is open but not yet filled. Once it has answered, it is not called again.
                T window = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (!answered && window != null)
                    answered = act(window);
                // A window left open (a message, a failed answer) is closed so the test ends.
                if (DateTime.Now > deadline)
                {
                    // Closing works on a copy of OpenForms, because closing a form changes that
                    // collection during the loop.
                    timer.Stop();
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.Modal)
                            open.Close();
                }
            };
            // The timer must start before the handler is called, because a modal window blocks the
            // call and nothing after it runs until the window closes.
            timer.Start();
            Call(owner, handler);
            // Stops the ticks once the handler has returned, so they don't reach later tests.
            timer.Stop();
        }

        /// <summary>
        /// Clicks a grid cell as the user does, so that a radio is checked or unchecked.
        /// </summary>
        private static void ClickCell(CustomDataGridView grid, int column, int row)
        {
            // OnCellClick is protected, so it is reached through reflection. This runs the grid's
            // radio logic, including clearing the other radios and calling its
            // ChangedCellFunction.
            typeof(CustomDataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        private static Form2_SearchSimilarities Step2(DataCollection data)
        {
            // Each step-2 window gets fresh collaborators and shares only data, so the changes can
            // be read back from data after the window is done.
            return new Form2_SearchSimilarities(data, "STICCI.eu", new STICCIClass(), new Form(), new HelpProvider());
        }

        /// <summary>
        /// Runs the search of a step-2 button and applies the results window's default picks.
        /// </summary>
        private static void Search(Form2_SearchSimilarities form2, string button)
        {
            ClickAndAnswer<Form3_SimilaritiesWindow>(form2, button, form3 =>
            {
                // listDataGrids stays null until the results window has built its grids, so
                // returning false makes the next tick try again.
                if (Field(form3, "listDataGrids") == null)
                    return false;
                ((Button)Field(form3, "but_ApplyNow")).PerformClick();
                return true;
            });
        }

        /// <summary>
        /// Runs the search with the list box's file and cancels it, runs it again with the box
        /// cleared and cancels it or closes its message, then puts the file back.
        /// </summary>
        private static void SearchWithAndWithoutTheList(Form2_SearchSimilarities form2, string button, string listBox)
        {
            // The box's current text is kept so the file can be restored after the two rounds.
            TextBox list = (TextBox)Field(form2, listBox);
            string path = list.Text;
            foreach (string text in new[] { path, "" })
            {
                list.Text = text;
                // T is Form, so act runs whenever any window is open. It looks for the results
                // window and the message itself, since either may come up.
                ClickAndAnswer<Form>(form2, button, any =>
                {
                    Form3_SimilaritiesWindow form3 = Application.OpenForms.OfType<Form3_SimilaritiesWindow>().FirstOrDefault();
                    // The message box is matched by its type name, since the test cannot refer to
                    // that type directly.
                    Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    // A round is answered only by closing a message, or a results window that has
                    // filled its grids. Neither is applied.
                    if (message == null && (form3 == null || Field(form3, "listDataGrids") == null))
                        return false;
                    (message ?? form3).Close();
                    return true;
                });
            }
            // Restored so the next Search on this form reads the list again.
            list.Text = path;
        }

        private static List<string> Values(DataCollection data, string counter)
        {
            // The order is the one GetStatistics returns, so tests that compare whole lists also
            // check the order of the counts.
            return data.GetStatistics(data.countersCollection.GetItem(counter)).Select(kv => kv.Key + "=" + kv.Value).ToList();
        }

        /// <summary>
        /// The second sample writes its accent as a separate combining mark.
        /// </summary>
        [Theory]
        [InlineData("sample_wos.txt", "Garcia B=1,Rodriguez A=2,Smith J=1")]
        [InlineData("sample_accents.txt", "Mu\u0308ller J=2")]
        public void CitingAuthorsSearchMergesTheMisspelledName(string file, string expected)
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample(file));

            Search(Step2(data), "but_ResultsCitingAuthors_Click");

            // The accented key is expected with its separate combining mark, so the merge keeps
            // the name's decomposed form.
            Assert.Equal(expected, string.Join(",", Values(data, "Most citing authors")));
        }

        [Fact]
        public void CitedAuthorsSearchMergesTheMisspelledName()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_scopus.txt"));

            Search(Step2(data), "but_ResultsCitedAuthors_Click");

            // The sample's third reference line, led by a corporate author, holds three references.
            Assert.Equal(new[] { "Garcia B.=1", "Lopez C.=1", "Rodrigues A. Garcia B.=2", "Smith J.=1", "World Health Organization=1" }, Values(data, "Most cited authors"));
        }

        [Fact]
        public void CitationsSearchMakesTheCitationsOfOneDoiEqual()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_scopus.txt"));

            Search(Step2(data), "but_ResultsCitations_Click");

            Reference first = data.Elements[0].References[0];
            Reference other = data.Elements[1].References[0];
            Assert.Equal("Rodrigues A. Garcia B.|Variants of author names", first.Author + "|" + first.Title);
            // Comparing full reference strings checks every field of the two citations, not just
            // the author and title read above.
            Assert.Equal(first.GetFullReferenceString(), other.GetFullReferenceString());
            // The second reference of the first element must keep its own title, so the merge
            // touched only the matching citations.
            Assert.Equal("Citation indexes", data.Elements[0].References[1].Title);
        }

        /// <summary>
        /// A field's values are compacted into the first free grid rows, so a picked value's grid
        /// row need not be the row of the citation that brought it.
        /// </summary>
        [Fact]
        public void CitationsSearchGivesTheValuesPickedInEachField()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_citations.txt"));

            ClickAndAnswer<Form3_SimilaritiesWindow>(Step2(data), "but_ResultsCitations_Click", form3 =>
            {
                var grids = (List<KeyValuePair<CustomButton, CustomDataGridView>>)Field(form3, "listDataGrids");
                if (grids == null)
                    return false;
                // Single fails the test if the search produced more than one grid.
                CustomDataGridView grid = grids.Single().Value;
                // The radio sits one column left of its data cell, as CustomDataGridView expects.
                // So for each matching cell, the radio in that row's column to its left is
                // clicked.
                foreach (DataGridViewRow row in grid.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        if ((string)cell.Value == "Waltman L." || (string)cell.Value == "J INFORMETR.")
                            ClickCell(grid, cell.ColumnIndex - 1, row.Index);
                ((Button)Field(form3, "but_ApplyNow")).PerformClick();
                return true;
            });

            // Every reference of every element must end with both picked values.
            Assert.All(data.Elements.SelectMany(e => e.References), r => Assert.Equal("Waltman L.|J INFORMETR.", r.Author + "|" + r.Journal));
        }

        [Fact]
        public void JournalsSearchTakesTheAbbreviationFromTheExternalList()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_wos.txt"));
            Form2_SearchSimilarities form2 = Step2(data);
            ((TextBox)Field(form2, "tb_PathJournals")).Text = FormatTests.Sample("journals.txt");
            ((RadioButton)Field(form2, "rb_Abbreviated")).Checked = true;

            SearchWithAndWithoutTheList(form2, "but_ResultsJournals_Click", "tb_PathJournals");
            Search(form2, "but_ResultsJournals_Click");

            // J INFORMETRS is the form expected from journals.txt with rb_Abbreviated checked. The
            // earlier rounds were closed without Apply, so only the final Search changed the data.
            Assert.Equal(new[] { "J DOC=1", "J INFORMETRS=1", "SCIENTOMETRICS=2" }, Values(data, "Most cited journals"));
        }

        [Theory]
        [InlineData("sample_wos.txt", "Spain=2,USA=1", "Cambridge=1,Granada=2")]
        [InlineData("sample_accents.txt", "Germany=2", "Mo\u0308nchengladbach=2")]
        public void ToponymsSearchMendsCountriesAndThenCities(string file, string countries, string cities)
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample(file));
            Form2_SearchSimilarities form2 = Step2(data);
            ((TextBox)Field(form2, "tb_PathToponyms")).Text = FormatTests.Sample("toponyms.txt");

            // The two unapplied rounds run first. Then Search applies the default picks with the
            // list file restored.
            SearchWithAndWithoutTheList(form2, "but_ResultsToponyms_Click", "tb_PathToponyms");
            Search(form2, "but_ResultsToponyms_Click");

            // Countries and cities are both checked after a single applied search.
            Assert.Equal(countries, string.Join(",", Values(data, "Most citing countries")));
            Assert.Equal(cities, string.Join(",", Values(data, "Most citing cities")));
        }

        [Fact]
        public void ToponymsSearchTakesTheDefaultListOfTheWorkingDirectory()
        {
            // The copy overwrites any Toponyms.txt in the working directory and is deleted in
            // finally, even when an assertion fails.
            string list = Path.Combine(Directory.GetCurrentDirectory(), "Toponyms.txt");
            File.Copy(FormatTests.Sample("toponyms.txt"), list, true);
            try
            {
                DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_wos.txt"));
                Form2_SearchSimilarities form2 = Step2(data);
                // Unlike the other tests, the form is shown and no path is set, so the list has to
                // come from the copied file.
                form2.Show();

                Search(form2, "but_ResultsToponyms_Click");

                Assert.Equal(new[] { "Spain=2", "USA=1" }, Values(data, "Most citing countries"));
                form2.Close();
            }
            finally
            {
                File.Delete(list);
            }
        }

        [Fact]
        public void ToponymsSearchRunsWithoutADisabledList()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_wos.txt"));
            Form2_SearchSimilarities form2 = Step2(data);
            // The enable handler is called once, which this test takes as turning the list off.
            // The path then names a file that does not exist, so the search has to finish without
            // reading it.
            Call(form2, "cb_EnableTopo_Click");
            ((TextBox)Field(form2, "tb_PathToponyms")).Text = FormatTests.Sample("no_such_list.txt");
            ((NumericUpDown)Field(form2, "nud_similarity_Toponyms")).Value = 80;

            Search(form2, "but_ResultsToponyms_Click");

            // Cities are still merged by similarity alone, with the threshold set to 80.
            Assert.Equal(new[] { "Cambridge=1", "Granada=2" }, Values(data, "Most citing cities"));
        }

        /// <summary>
        /// Merges values in the statistics window as the user does: check their rows, Merge, pick
        /// the value to keep in the merge dialog, where the user has moved and widened the window,
        /// and Replace. A row checked afterwards is unchecked by a sort, which leaves nothing to
        /// merge.
        /// </summary>
        [Theory]
        [InlineData("Most citing authors", "Smith J", "Garcia B", "Garcia B=2")]
        [InlineData("Most cited years", "1999", "2001", "2001=3")]
        [InlineData("Most citing journals", "J INFORMETR", "SCIENTOMETRICS", "SCIENTOMETRICS=2")]
        public void StatisticsMergeChangesTheDataThatIsExported(string counter, string merged, string kept, string expected)
        {
            STICCIClass sticci = new STICCIClass();
            DataCollection data = sticci.Parse(FormatTests.Sample("sample_wos.txt"));
            Form2b_Statistics statistics = new Form2b_Statistics(data, counter, new Form());
            DataGridView grid = (DataGridView)Field(statistics, "dgv_Stats");
            // Rows are checked by adding their indices straight to the form's selectedRows list,
            // matching column 1 against the merged and kept values.
            List<int> selectedRows = (List<int>)Field(statistics, "selectedRows");
            for (int i = 0; i < grid.Rows.Count; i++)
                if ((string)grid.Rows[i].Cells[1].Value == merged || (string)grid.Rows[i].Cells[1].Value == kept)
                    selectedRows.Add(i);

            System.Drawing.Point placed = System.Drawing.Point.Empty;
            ClickAndAnswer<Form2c_Merge>(statistics, "but_Merge_Click", merge =>
            {
                // The dialog is moved, then widened. placed records the location after widening,
                // to check that the width change leaves the window where it was put.
                merge.Location = new System.Drawing.Point(7, 7);
                merge.Width += 30;
                placed = merge.Location;
                CustomDataGridView choices = (CustomDataGridView)Field(merge, "dgv_Stats");
                int row = Enumerable.Range(0, choices.Rows.Count).First(i => (string)choices.Rows[i].Cells[1].Value == kept);
                // Column 0 is the radio column of the merge dialog's grid, so clicking it chooses
                // the value to keep.
                ClickCell(choices, 0, row);
                ((Button)Field(merge, "but_Replace")).PerformClick();
                return true;
            });

            Assert.Equal(new System.Drawing.Point(7, 7), placed);
            Assert.Contains(expected, Values(data, counter));
            // No key of the merged value may remain. Matching with the trailing = avoids catching
            // longer keys that share its prefix.
            Assert.DoesNotContain(Values(data, counter), v => v.StartsWith(merged + "="));
            string written = Path.GetTempFileName();
            // Writing to WOS and parsing the file back must give the same statistics, so the merge
            // changed the data itself and not only the counter.
            sticci.Write(data, FormatFile.WOS, written);
            Assert.Equal(Values(data, counter), Values(sticci.Parse(written), counter));

            Button mergeButton = (Button)Field(statistics, "but_Merge");
            // Setting the current cell and calling the handler for row 0 checks that row as a
            // user's click does, which enables Merge.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            statistics.GetType().GetMethod("dgv_Stats_CellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(statistics, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
            Assert.True(mergeButton.Enabled);
            // Sorting by column 2 is expected to uncheck the row and disable Merge.
            grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
            Assert.False(mergeButton.Enabled);
        }
    
        /// <summary>
        /// Exports two statistics to a workbook as the user does: check them, Export, and save
        /// in the file dialog. The offer to open the workbook is answered by closing it.
        /// </summary>
        [Fact]
        public void StatisticsExportWritesASheetAndAChartPerStatistic()
        {
            DataCollection data = new STICCIClass().Parse(FormatTests.Sample("sample_wos.txt"));
            Form4_ExportWindow export = new Form4_ExportWindow(data, "STICCI.eu", new STICCIClass(), new Form(), new HelpProvider());
            CheckedListBox statistics = (CheckedListBox)Field(export, "clb_Statistics");
            statistics.SetItemChecked(statistics.Items.IndexOf("Most citing authors"), true);
            statistics.SetItemChecked(statistics.Items.IndexOf("Most cited years"), true);
            // A fresh name in the temp folder, so no earlier workbook is read.
            string workbook = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

            ClickAndAnswer<Form>(export, "but_ExportStatistics_Click", any =>
            {
                // The offer to open the workbook comes last, so closing it ends the answer.
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (message != null)
                {
                    message.Close();
                    return true;
                }
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog != null)
                {
                    // Controls are gathered breadth-first: each control's children are appended to
                    // the list, and the loop reads Count on every pass, so nested controls of the
                    // file dialog are reached.
                    List<Control> controls = new List<Control> { dialog };
                    for (int i = 0; i < controls.Count; i++)
                        controls.AddRange(controls[i].Controls.Cast<Control>());
                    // The file-name box is found as the combo box already holding a .xlsx name. It
                    // is given the full target path before Save is clicked.
                    controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".xlsx")).Text = workbook;
                    controls.OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                }
                // Returning false keeps the ticks coming after Save, until the message appears.
                return false;
            });

            using (OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage(new FileInfo(workbook)))
            {
                Assert.Equal(new[] { "Most citing authors", "Most cited years" }, excel.Workbook.Worksheets.Select(w => w.Name));
                OfficeOpenXml.ExcelWorksheet years = excel.Workbook.Worksheets[2];
                // Row 2 is the first row below the header, since sheet cells count from 1. The
                // first year row must read 1999 with a count of 1.
                Assert.Equal("1999|1", years.Cells[2, 1].Text + "|" + years.Cells[2, 2].Text);
                OfficeOpenXml.Drawing.Chart.ExcelChart chart = (OfficeOpenXml.Drawing.Chart.ExcelChart)years.Drawings[0];
                // A null MajorUnit means no fixed step was set on the value axis.
                Assert.Null(chart.YAxis.MajorUnit);
            }
        }
    }
}
