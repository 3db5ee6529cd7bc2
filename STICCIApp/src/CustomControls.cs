/*
 * Provides the pieces of a grid with a radio-button column: a read-only text column whose cells
 * hold either "Selected" or an empty string, a static painter that draws a radio button into a
 * cell, and a grid subclass that gives those cells single-choice behaviour. Each radio cell is
 * tied to the data cell just to its right, and rows whose data cell is empty cannot be chosen. A
 * click clears every radio cell in the column and then marks the clicked one, records its row in
 * idLastRowSelected, and notifies an optional callback with the grid's id. CustomButton only
 * carries a fixed integer id.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace STICCIApp
{
    public class DataGridViewRadioButtonColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Target height in pixels of the drawn radio button; Paint centres a box of about this
        /// height vertically in the cell.
        /// </summary>
        internal const int radioButtonSize = 14;

        public DataGridViewRadioButtonColumn()
        {
            this.ReadOnly = true;
            // Cells of this column use the custom cell type, so they get its doubled left border.
            this.CellTemplate = new DataGridViewCustomCell();
        }

        /// <summary>
        /// The rectangle is first shrunk by one pixel on each side so the fill leaves the cell
        /// border visible. Then the vertical inflate brings the height to about radioButtonSize: a
        /// 22-pixel-high rectangle gives -(22-14)/2 = -4 and ends 14 high; a 23-pixel one ends 15
        /// high because of integer division; a 10-pixel one gives +2 and grows to 14.
        /// </summary>
        static internal void Paint(Graphics g, Rectangle cellBounds, bool state)
        {
            cellBounds.Inflate(-1, -1);
            Brush brush = new SolidBrush(SystemColors.Control);
            g.FillRectangle(brush, cellBounds);
            cellBounds.Inflate(0, -((cellBounds.Height - radioButtonSize) / 2));
            ControlPaint.DrawRadioButton(g, cellBounds, state ? ButtonState.Checked : ButtonState.Normal);
            brush.Dispose();
        }
    }
    public class DataGridViewCustomCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// The input style is ignored; only the Left side of the placeholder is changed before it
        /// is returned.
        /// </summary>
        public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool firstVisibleColumn, bool firstVisibleRow)
        {
            dataGridViewAdvancedBorderStylePlaceHolder.Left = DataGridViewAdvancedCellBorderStyle.OutsetDouble;
            return dataGridViewAdvancedBorderStylePlaceHolder;
        }
    }

    public class CustomButton : Button
    {
        /// <summary>
        /// Set only by the constructor; the Id property exposes it read-only.
        /// </summary>
        private int id;


        public int Id
        {
            get
            {
                return id;
            }
        }
        public CustomButton(int id) : base()
        {
            this.id = id;
        }
    }
    public class CustomDataGridView : DataGridView
    {
        public Dictionary<DataGridViewCell, Color> cellsMarkedAtInit;
        private int id;

        /// <summary>
        /// When false, clicking the row that is already chosen leaves it chosen; when true the same
        /// click clears the choice.
        /// </summary>
        private bool allowUncheck;
        /// <summary>
        /// Called with this grid's id after each accepted click; it stays null with the
        /// one-argument constructor, so no callback runs.
        /// </summary>
        private ChangedCellFunction functionChanged;
        /// <summary>
        /// Index of the chosen row, or -1 when no row is chosen.
        /// </summary>
        public int idLastRowSelected;

        public int Id
        {
            get
            {
                return id;
            }
        }

        public CustomDataGridView(bool allowUncheck) : base()
        {
            this.cellsMarkedAtInit = new Dictionary<DataGridViewCell, Color>();
            this.allowUncheck = allowUncheck;
            this.idLastRowSelected = -1;
            this.id = 0;
        }

        public CustomDataGridView(bool allowUncheck, int id, ChangedCellFunction functionChanged) : base()
        {
            this.cellsMarkedAtInit = new Dictionary<DataGridViewCell, Color>();
            this.allowUncheck = allowUncheck;
            this.idLastRowSelected = -1;
            this.id = id;
            this.functionChanged = functionChanged;
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) skip every check and go straight to the callback and base
            // handler.
            if (e.RowIndex > -1)
            {
                DataGridViewCell dataCell = this[e.ColumnIndex, e.RowIndex];
                if (dataCell.OwningColumn is DataGridViewRadioButtonColumn)
                {
                    // The radio cell's data lives in the next column; an empty data cell makes the
                    // row unselectable and returns early, so neither the callback nor the
                    // CellClick event runs.
                    if (Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value == null
                        || (string)Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value == "")
                    {
                        dataCell.Selected = false;
                        return;
                    }

                    // True when the clicked radio cell is currently unset, meaning this click
                    // selects it.
                    bool valueCellBool = (string)dataCell.Value == string.Empty || dataCell.Value == null;

                    // All radio cells in the column are cleared first, so at most one row holds
                    // "Selected" afterwards.
                    for (int rowId = 0; rowId < this.RowCount; rowId++)
                    {
                        this[e.ColumnIndex, rowId].Value = string.Empty;
                    }
                    // With allowUncheck true, clicking the chosen row leaves all rows cleared and
                    // idLastRowSelected at -1.
                    if (valueCellBool || !allowUncheck)
                    {
                        dataCell.Value = "Selected";
                        idLastRowSelected = dataCell.RowIndex;
                    }
                    else
                    {
                        idLastRowSelected = -1;
                    }

                }

                else if (Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null
                    || (string)Rows[e.RowIndex].Cells[e.ColumnIndex].Value == "")
                {
                    dataCell.Selected = false;
                    return;
                }
            }
            if (functionChanged != null)
            {
                functionChanged.Invoke(id);
            }
            // The base call raises CellClick, so form handlers run after the callback and see the
            // updated selection.
            base.OnCellClick(e);
        }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && Columns[e.ColumnIndex] is DataGridViewRadioButtonColumn)
            {
                // Rows with a null data cell are not painted as radio buttons and are kept
                // unselected.
                if (Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value != null)
                {
                    e.PaintBackground(e.CellBounds, true);
                    // FormattedValue is "Selected" or empty, so a non-empty string draws the
                    // checked state; Handled stops the default text drawing.
                    DataGridViewRadioButtonColumn.Paint(e.Graphics, e.CellBounds, e.FormattedValue.ToString().Length > 0);
                    e.Handled = true;
                }
                else
                {
                    Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
                }
            }
            base.OnCellPainting(e);

        }

    }
}
