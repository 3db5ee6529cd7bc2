/*
 * Shows how often each value of one field occurs in a DataCollection, one row per value with a
 * tick box, the value and its count, in the order GetStatistics returns them. The user can export
 * the list as "value;count" lines to a text file, or tick rows and open Form2c_Merge to pick one
 * replacement value. A merge collapses the ticked rows into the lowest-indexed one with their
 * counts summed and applies the old-to-new mapping to the collection through ChangesSimpleClass.
 * selectedRows holds the ticked row indices and is emptied whenever the grid is sorted, because
 * sorting changes the indices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using STICCI;
using static STICCI.CountersCollection;
using System.IO;
using OfficeOpenXml.FormulaParsing.Excel.Functions.DateTime;
using System.Diagnostics;
using OfficeOpenXml.FormulaParsing.Excel.Functions.Information;

namespace STICCIApp
{
    public partial class Form2b_Statistics : Form
    {
        /// <summary>
        /// Shown again when this form closes.
        /// </summary>
        private Form formPrevious;
        /// <summary>
        /// Indices of ticked rows, in click order until a merge sorts them.
        /// </summary>
        private List<int> selectedRows;
        /// <summary>
        /// Copied from the field's item and passed with every change set so the collection knows
        /// which field to rewrite.
        /// </summary>
        private DataTypeChange dataTypeChange;
        /// <summary>
        /// Stored after FillDBG, which uses the parameter; export and merge read this field.
        /// </summary>
        private DataCollection dataCol;

        // ==========================================
        // Constructor
        // ==========================================
        public Form2b_Statistics(DataCollection dataCol, string field, Form formPrevious)
        {
            this.formPrevious = formPrevious;
            selectedRows = new List<int>();

            InitializeComponent();

            Item item = dataCol.countersCollection.GetItem(field);
            dataTypeChange = item.type.Value;

            FillDBG(dataCol, item);

            CenterToScreen();

            this.dataCol = dataCol;
        }

        public bool IsEmpty()
        {
            return dgv_Stats.Rows.Count == 0;
        }

        public void FillDBG(DataCollection dataCol, CountersCollection.Item item)
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            SortedList<int, List<string>> orderedDict = new SortedList<int, List<string>>(new ListComparer());

            List<KeyValuePair<string, int>> listStats = dataCol.GetStatistics(item);
            // The header becomes the field's full name; export builds its file name from it and
            // merge passes it as the dialog title.
            dgv_Stats.Columns["Data"].HeaderText = item.FullName;
            foreach (KeyValuePair<string, int> entry in listStats)
            {
                // Every row starts unticked; the boolean false is what the click handler later
                // casts and toggles.
                dgv_Stats.Rows.Add(false, entry.Key, entry.Value);
            }

            // Gives the tick-box column no selection highlight, so ticked state is shown only by
            // the box.
            dgv_Stats.Columns[0].DefaultCellStyle.SelectionBackColor = dgv_Stats.DefaultCellStyle.BackColor;
            dgv_Stats.EndEdit();
        }

        private void but_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void but_Export_Click(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            string filename = "";
            // Suggested name example: a header "First Name" gives the output file name followed by
            // "_First_Name.txt".
            s.FileName = dataCol.GetFileNameOut() + "_" + dgv_Stats.Columns[1].HeaderText.Replace(" ", "_") + ".txt";
            s.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            try
            {
                if (s.ShowDialog() == DialogResult.OK)
                {

                    filename = s.FileName;
                    using (var sw = new StreamWriter(s.FileName))
                    {
                        foreach (DataGridViewRow row in dgv_Stats.Rows)
                        {
                            sw.WriteLine(row.Cells[1].Value.ToString() + ";" + row.Cells[2].Value.ToString());
                        }
                    }
                    if (MessageBox.Show(this, "File '" + filename + "' generated successfully. ¿Do you wish to open it?", "Success", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Process.Start(filename);
                    }
                }
                // Runs after either dialog outcome, so cancelling the save dialog also closes this
                // form; on an exception the form stays open.
                this.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show("Error exporting to file '" + filename + "'. Error: " + error.Message);
            }
        }

        private void Form2b_Statistics_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPrevious.Show();
        }

        /// <summary>
        /// One ticked row means renaming a single value, so the button reads "Change Selected"; two
        /// or more read "Merge Selected".
        /// </summary>
        private void UpdateForm()
        {
            // Buttons
            but_Merge.Enabled = selectedRows.Count > 0;

            if (selectedRows.Count > 1)
            {
                but_Merge.Text = "Merge Selected";
            }
            else
            {
                but_Merge.Text = "Change Selected";
            }
        }
        private void but_Merge_Click(object sender, EventArgs e)
        {
            List<string> listData = new List<string>();
            // Ascending order makes selectedRows[0] the surviving row and lets removal run from
            // the highest index down without shifting the indices still to be removed.
            selectedRows.Sort();

            foreach (int id in selectedRows)
            {
                listData.Add(dgv_Stats.Rows[id].Cells[1].Value.ToString());
            }

            Form2c_Merge f = new Form2c_Merge(listData, dgv_Stats.Columns[1].HeaderText, this);
            if (f.ShowDialog() == DialogResult.OK)
            {
                string chosenData = f.GetChosenData();
                int newCount = 0;
                ChangesSimpleClass changes = new ChangesSimpleClass();
                foreach (int id in selectedRows)
                {
                    // Only values that differ from the chosen one go into the change map, so the
                    // chosen value is never mapped to itself.
                    if (dgv_Stats.Rows[id].Cells[1].Value.ToString() != chosenData)
                    {
                        changes.listChanges[dgv_Stats.Rows[id].Cells[1].Value.ToString()] = chosenData;
                    }
                    newCount += (int)dgv_Stats.Rows[id].Cells[2].Value;
                }
                changes.dataTypeChange = dataTypeChange;

                // Example: ticked rows 5, 2, 8 sort to 2, 5, 8; rows 8 and 5 are removed and row 2
                // takes the chosen value and the summed count.
                for (int i = selectedRows.Count - 1; i > 0; i--)
                {
                    dgv_Stats.Rows.RemoveAt(selectedRows[i]);
                }
                dgv_Stats.Rows[selectedRows[0]].Cells[0].Value = false;
                dgv_Stats.Rows[selectedRows[0]].Cells[1].Value = chosenData;
                dgv_Stats.Rows[selectedRows[0]].Cells[2].Value = newCount;

                selectedRows.Clear();
                UpdateForm();

                // The grid is updated first; the data collection is rewritten last with the same
                // mapping.
                changes.ApplyChangesInDataCol(dataCol);
            }
        }
        /// <summary>
        /// The column is read-only, so the tick is toggled here by hand and selectedRows is kept in
        /// step with it.
        /// </summary>
        private void dgv_Stats_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // If we have clicked on a checkbox, we mark/unmark the row
            if (e.RowIndex >= 0 && dgv_Stats.CurrentCell.ColumnIndex == 0)
            {
                DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)dgv_Stats.CurrentCell;
                c.Value = !(bool)c.Value;



                if ((bool)c.Value)
                {
                    selectedRows.Add(c.RowIndex);
                }
                else
                {
                    selectedRows.Remove(c.RowIndex);
                }
                UpdateForm();
            }
        }

        public Dictionary<string, string> GetReplaces()
        {
            Dictionary<string, string> currentValues = new Dictionary<string, string>();
            return currentValues;
        }

        /// <summary>
        /// Sorting reorders rows, so stored indices would point at the wrong values; all ticks and
        /// the list are reset.
        /// </summary>
        private void dgv_Stats_Sorted(object sender, EventArgs e)
        {
            selectedRows.Clear();
            for (int i = 0; i < dgv_Stats.Rows.Count; i++)
            {
                ((DataGridViewCheckBoxCell)dgv_Stats.Rows[i].Cells[0]).Value = false;
            }
            UpdateForm();
        }
    }
    /// <summary>
    /// Reverses the natural order so larger ints sort first: Compare(3, 7) is positive, putting 7
    /// before 3.
    /// </summary>
    public class ListComparer : IComparer<int>
    {
        public int Compare(int x, int y)
        {
            return y.CompareTo(x);
        }
    }
}
