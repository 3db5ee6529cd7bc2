/*
 * Modal dialog that lists candidate values beside a radio column and returns the one the user
 * picks, possibly after editing its text. The grid is a CustomDataGridView built with allowUncheck
 * false, so once a row is chosen a choice always remains. The constructor fills the grid, sizes it
 * to its rows and puts it in a scrolling panel. UpdateForm re-lays out the controls and enables
 * Replace only when a row is chosen and, for a single value, only when its text has changed; it
 * runs on resize, cell click and when the grid loses focus. After ShowDialog returns OK, the
 * caller reads GetChosenData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace STICCIApp
{
    public partial class Form2c_Merge : Form
    {
        private Form formPrevious;
        /// <summary>
        /// Created in InitializeComponent as CustomDataGridView(false).
        /// </summary>
        private CustomDataGridView dgv_Stats;
        /// <summary>
        /// Original text when only one value is given; UpdateForm compares against it to detect an
        /// edit.
        /// </summary>
        private string rowContent;
        public Form2c_Merge(List<string> listData, string title, Form formPrevious)
        {
            this.formPrevious = formPrevious;

            InitializeComponent();
            this.SuspendLayout();
            dgv_Stats.Height = 20;
            FillDBG(listData, title);
            // listData needs at least one entry because Rows[0] is read here. Example: 22-pixel
            // cells, 3 rows and a 23-pixel header give 20 * 3 + 23 = 83.
            int height_data_grid = (dgv_Stats.Rows[0].Cells[0].Size.Height - 2) * dgv_Stats.Rows.Count + dgv_Stats.ColumnHeadersHeight;
            dgv_Stats.Top = 0;
            dgv_Stats.Left = 0;
            dgv_Stats.Height = height_data_grid;
            pan_DGV.Height = dgv_Stats.Height;
            pan_DGV.Width = dgv_Stats.Width;
            pan_DGV.AutoScroll = true;
            // The extra 100 pixels leave room for the note label, the buttons and the margins that
            // UpdateForm uses.
            this.Height = pan_DGV.Height + but_Cancel.Height + 100;
            this.MinimumSize = new Size ( 300, Math.Min(200, height_data_grid));
            this.MaximumSize = new Size(1000, Math.Max(height_data_grid + but_Cancel.Height + 100, this.Height));
            this.ResumeLayout();
            UpdateForm();
            CenterToScreen();
        }

        public void UpdateForm()
        {
            // Keeps a 25-pixel margin on each side; the panel's height mirrors the +100 allowance
            // used in the constructor.
            pan_DGV.Width = ClientSize.Width - 50;
            pan_DGV.Height = this.Height - but_Cancel.Height - 100;
            pan_DGV.Left = 25;
            pan_DGV.Top = 25;
            // Narrows the grid by the scroll bar width when the panel scrolls vertically, so the
            // bar does not cover the grid.
            dgv_Stats.Width = pan_DGV.Width -(pan_DGV.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0);
            // Centres the pair of buttons: 138 is the offset from Replace to Cancel. With a client
            // width of 466, (466 - 105 - 138) / 2 = 111 and Cancel sits at 249.
            but_Replace.Left = (ClientSize.Width - but_Replace.Width -138) / 2;
            but_Replace.Top = ClientSize.Height - 43;

            lb_Note.Left = 20;
            lb_Note.Top = but_Replace.Top - 30;

            but_Cancel.Left = but_Replace.Left + 138;
            but_Cancel.Top = ClientSize.Height - 43;

            if (dgv_Stats.idLastRowSelected == -1)
            {
                but_Replace.Enabled = false;
            }
            else
            {
                but_Replace.Enabled = true;
            }
            // With one value, Replace stays disabled until the text differs from the original,
            // since choosing it unchanged would change nothing.
            if (dgv_Stats.Rows.Count == 1 && rowContent == (string)dgv_Stats.Rows[0].Cells[1].Value)
            {
                but_Replace.Enabled = false;
            }
        }
        public void FillDBG(List<string> listData, string title)
        {
            ((ISupportInitialize)dgv_Stats).BeginInit();
            dgv_Stats.AllowUserToAddRows = false;
            dgv_Stats.AllowUserToDeleteRows = false;
            dgv_Stats.RowHeadersVisible = false;
            dgv_Stats.AllowUserToResizeRows = false;
            dgv_Stats.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_Stats.ColumnHeadersVisible = true;



            // The radio column is column 0 and the data column is column 1, matching the grid's
            // rule that a radio cell's data sits one column to its right.
            DataGridViewRadioButtonColumn dgv_radio = new DataGridViewRadioButtonColumn();
            dgv_radio.Resizable = DataGridViewTriState.False;
            dgv_radio.Width = 20;

            dgv_radio.DefaultCellStyle.SelectionBackColor = dgv_Stats.DefaultCellStyle.BackColor;
            dgv_Stats.Columns.Add(dgv_radio);


            DataGridViewCell data_cell = new DataGridViewTextBoxCell();
            data_cell.Style.WrapMode = DataGridViewTriState.True;
            DataGridViewColumn dgv_data = new DataGridViewColumn();
            dgv_data.HeaderText = title;
            dgv_data.CellTemplate = data_cell;
            dgv_data.MinimumWidth = 25;
            dgv_data.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_data.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv_Stats.Columns.Add(dgv_data);

            


            foreach (string s in listData)
            {
                dgv_Stats.Rows.Add();
                dgv_Stats.Rows[dgv_Stats.Rows.Count - 1].Cells[1].Value = s;
            }

            if (listData.Count == 1)
            {
                rowContent = listData[0];
            }
        }

        public string GetChosenData()
        {
            if (dgv_Stats.idLastRowSelected == -1)
            {
                return null;
            }
            else
            {
                // Returns the current cell text, so an edit made in the dialog is what the caller
                // receives.
                return dgv_Stats.Rows[dgv_Stats.idLastRowSelected].Cells[1].Value.ToString();
            }
        }

        private void but_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void Form2c_Merge_FormClosed(object sender, FormClosedEventArgs e)
        {
            formPrevious.Show();
        }

        private void Form2c_Merge_Resize(object sender, EventArgs e)
        {
            UpdateForm();
        }

        private void but_Replace_Click(object sender, EventArgs e)
        {
            // The caller's ShowDialog check reads this OK result; Cancel gets its result from the
            // button's DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void dgv_Stats_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UpdateForm();
        }

        /// <summary>
        /// Rerunning UpdateForm when the grid loses focus lets the Replace rule see text the user
        /// just edited.
        /// </summary>
        private void Dgv_Stats_LostFocus(object sender, EventArgs e)
        {
            UpdateForm();
        }
    }
}
