namespace STICCIApp
{
    /// <summary>
    /// A text column of the results grids, with its average text length and its widest text.
    /// </summary>
    public struct ColWidths
    {
        public int idCol;
        public int avgLength;
        public string maxLenghtText;
    }

    /// <summary>
    /// Called by a CustomDataGridView with its id when one of its cells is clicked.
    /// </summary>
    public delegate void ChangedCellFunction(int id);
}
