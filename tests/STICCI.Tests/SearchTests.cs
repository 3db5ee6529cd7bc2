/*
 * Exercises the similarity searches of STICCIClass and checks the groups or index pairs they
 * return, along with its counters. Inputs are built with List, and grouping runs through the
 * Search helper. Each test uses a new STICCIClass except the last one. That test shares one
 * instance across calls to show that a stop or skip empties the next external-list search, and
 * that a later GetSimilarities call clears Stopped.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace STICCI.Tests
{
    /// <summary>
    /// The similarity searches of STICCIClass, as step 2 calls them.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Each string array becomes one FieldSearch holding those strings as fields, added in
        /// argument order.
        /// </summary>
        internal static FieldSearchSortedList List(params string[][] entries)
        {
            FieldSearchSortedList list = new FieldSearchSortedList();
            foreach (string[] fields in entries)
            {
                FieldSearch entry = new FieldSearch();
                entry.AddRange(fields);
                list.Add(entry);
            }
            return list;
        }

        /// <summary>
        /// The first argument is list.Count + 2, which later appears as NumTotalCases: with 4
        /// authors it is 6. The int list and the bool array are built new on each call.
        /// </summary>
        private static List<List<int>> Search(STICCIClass sticci, FieldSearchSortedList list, float minSimilarity, float maxLenght, int numCharactersBeginning, FirstSearchOptions first = null)
        {
            return sticci.GetSimilarities(list.Count + 2, list, minSimilarity, maxLenght, numCharactersBeginning, new List<int> { 0 }, first, new bool[list.Count + 2]);
        }

        [Fact]
        public void MisspellingsOfOneAuthorAreGroupedAndAnUnrelatedNameIsNot()
        {
            STICCIClass sticci = new STICCIClass();
            FieldSearchSortedList authors = List(new[] { "Rodriguez A" }, new[] { "Smith J" }, new[] { "Rodrigues A" }, new[] { "Rodriguez AB" });

            List<List<int>> groups = Search(sticci, authors, 80, 20, 0);

            // Rodriguez A, Rodrigues A and Rodriguez AB form one group at indexes 0, 2 and 3,
            // while Smith J at index 1 is left out. Four entries give four processed cases, and
            // the single group counts as one match.
            Assert.Equal(new[] { 0, 2, 3 }, Assert.Single(groups));
            Assert.Equal(6, sticci.NumTotalCases);
            Assert.Equal(4, sticci.NumTotalProcessing);
            Assert.Equal(4, sticci.NumCasesProcessed);
            Assert.Equal(1, sticci.NumMatchesFound);
        }

        [Fact]
        public void CitationsWithOneDoiAreGroupedByTheFirstPass()
        {
            FieldSearchSortedList citations = List(
                new[] { "Rodrigues A. Garcia B.", "Author name variants", "Scientometrics", "2001", "50", "2", "10.1023/A:1010" },
                new[] { "Smith J.", "Citation indexes", "Journal of Documentation", "1999", "55", "", "" },
                new[] { "Rodriguez A. Garcia B.", "Variants of author names", "Scientometrics", "2001", "50", "2", "10.1023/A:1010" });
            // The first pass compares only field 6, which holds the DOI string.
            FirstSearchOptions doi = new FirstSearchOptions { minSimilarity = 90, maxLenght = 80, numCharactersBeginning = 0 };
            doi.listFields.Add(6);

            // At similarity 90 with two starting characters, the two Rodrig citations are not
            // grouped until the pass on field 6 is added.
            Assert.Empty(Search(new STICCIClass(), citations, 90, 20, 2));
            Assert.Equal(new[] { 0, 2 }, Assert.Single(Search(new STICCIClass(), citations, 90, 20, 2, doi)));
        }

        [Fact]
        public void AMisspelledJournalIsMatchedToTheExternalListAndAnUnrelatedOneToNothing()
        {
            STICCIClass sticci = new STICCIClass();
            FieldSearchSortedList external = List(
                new[] { "Journal of Documentation", "J DOC" },
                new[] { "Journal of Informetrics", "J INFORMETR" },
                new[] { "Scientometrics", "SCIENTOMETRICS" });
            FieldSearchSortedList journals = List(new[] { "Nature" }, new[] { "Jounal of Informetrics" }, new[] { "J DOC" });

            // Each pair holds an index into journals and then an index into external. J DOC
            // matches external entry 0 through its second field, and Nature matches nothing, so
            // there are 2 matches out of 3 processed cases.
            List<KeyValuePair<int, int>> pairs = sticci.GetSimilaritiesInList(5, journals, external, 90, 20);

            Assert.Equal(new[] { new KeyValuePair<int, int>(1, 1), new KeyValuePair<int, int>(2, 0) }, pairs);
            Assert.Equal(2, sticci.NumMatchesFound);
            Assert.Equal(3, sticci.NumCasesProcessed);
        }

        /// <summary>
        /// Every row uses similarity 80. Narrowing maxLenght from 20 to 10 splits Smith J from
        /// Smith JA. Requiring one starting character splits Garcia B from Barcia B. Two empty
        /// names are never grouped.
        /// </summary>
        [Theory]
        [InlineData("Smith J", "Smith JA", 20, 0, true)]
        [InlineData("Smith J", "Smith JA", 10, 0, false)]
        [InlineData("Garcia B", "Barcia B", 20, 0, true)]
        [InlineData("Garcia B", "Barcia B", 20, 1, false)]
        [InlineData("", "", 100, 0, false)]
        public void LengthDifferenceAndStartingLettersRejectWhatTheSimilarityAccepts(string a, string b, float maxLenght, int numCharactersBeginning, bool grouped)
        {
            List<List<int>> groups = Search(new STICCIClass(), List(new[] { a }, new[] { b }), 80, maxLenght, numCharactersBeginning);

            Assert.Equal(grouped, groups.Count == 1);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StopAndSkipEndTheSearchInTheExternalList(bool stop)
        {
            STICCIClass sticci = new STICCIClass();
            FieldSearchSortedList journals = List(new[] { "Scientometrics" });
            Search(sticci, journals, 90, 20, 0);

            if (stop)
                sticci.StopSearch();
            else
                sticci.SkipStep();

            // StopSearch sets Stopped but SkipStep does not, yet either one empties the next
            // external-list search despite an exact match.
            Assert.Equal(stop, sticci.Stopped);
            Assert.Empty(sticci.GetSimilaritiesInList(1, journals, List(new[] { "Scientometrics", "SCIENTOMETRICS" }), 90, 20));
            // A further GetSimilarities call clears Stopped, so the same external search finds its
            // one match again.
            Search(sticci, journals, 90, 20, 0);
            Assert.False(sticci.Stopped);
            Assert.Single(sticci.GetSimilaritiesInList(1, journals, List(new[] { "Scientometrics", "SCIENTOMETRICS" }), 90, 20));
        }
    }
}
