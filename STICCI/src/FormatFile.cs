namespace STICCI
{
    /// <summary>
    /// Formats of the files read and written.
    /// </summary>
    public enum FormatFile
    {
        None,
        WOS,
        Scopus,
        RIS,
        BIB,
        CSV
    }
}
