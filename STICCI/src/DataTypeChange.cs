namespace STICCI
{
    /// <summary>
    /// Kind of data a change applies to. Names for the same data are aliases of one value.
    /// </summary>
    public enum DataTypeChange
    {
        Authors,
        CitingAuthors = Authors,
        author1 = Authors,
        Authors_Cited,
        CitedAuthors = Authors_Cited,
        author2 = Authors_Cited,
        Authors_Both,
        CitingAndCitedAuthors = Authors_Both,
        Journals,
        CitingJournals = Journals,
        Journals_Cited,
        CitedJournals = Journals_Cited,
        journalWoS = Journals_Cited,
        Journals_Both,
        CitingAndCitedJournals = Journals_Both,
        Years,
        CitingYears = Years,
        Years_Cited,
        CitedYears = Years_Cited,
        Years_Both,
        CitingAndCitedYears = Years_Both,
        AuthorsKeywords,
        AuthorKeywords = AuthorsKeywords,
        IndexKeywords,
        Affiliations,
        Countries,
        Cities,
        Regions = Cities,
        References,
        citingReference = References
    }
}
