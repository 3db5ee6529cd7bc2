namespace STICCIApp
{
    /// <summary>
    /// Thresholds and external list of the last search of a collection, and whether it was
    /// canceled.
    /// </summary>
    public struct SearchOptions
    {
        public float lastMinSimilarity;
        public float lastMaxDiff;
        public int lastMaxStarting;
        public STICCI.FieldSearchSortedList listExternalSearch;
        public bool canceled;
    }
}
