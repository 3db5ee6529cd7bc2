/*
 * Holds a collection of publication records together with the list of source files they came from.
 * It can append another collection's records, build an output file name, and produce sorted
 * frequency tables. GetStatistics reads only the element list, while GetFileNameOut reads the file
 * list and a timestamp fixed when the object is constructed. FirstSearchOptions is a plain holder
 * of search settings. FieldSearch gives a list of strings value equality and element-wise
 * ordering, and FieldSearchSortedList orders lists of those by length first, then by the first
 * differing FieldSearch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using MiscellaneousUtilities;


namespace STICCI
{
    //This class contains the following attributes:
    //- exportDate:     the date and the hour of the elements        
    //- elements:       the list containing the publication found (from file or query)

    [Serializable()]    
    public class DataCollection
    {       
        /// <summary>
        /// The constructor sets this to DateTime.MinValue, and nothing shown here changes it, so
        /// outside code sees MinValue until an internal caller assigns a real value.
        /// </summary>
        internal DateTime exportDate;

        public DateTime ExportDate
        {
            get
            {
                return exportDate;
            }
        }

        /// <summary>
        /// GetFileNameOut decides the output name from this list: exactly one entry gives a name
        /// based on that file, and any other count gives the generic timestamped name.
        /// </summary>
        internal List<InfoFiles> fileNameList;

        public List<InfoFiles> FileNameList
        {
            get { return fileNameList; }
        }

        internal List<STICCIElement> elements;

        /// <summary>
        /// Captured once in the constructor, so every later call to GetFileNameOut on the same
        /// instance returns the same generic name, even if the calls are minutes apart.
        /// </summary>
        private string fileNameOut;

        public List<STICCIElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// A public field rather than a property, so callers can replace the whole counters object
        /// as well as change its contents.
        /// </summary>
        public CountersCollection countersCollection;

        /// <summary>
        /// Only internal code can construct this, and every list starts empty rather than null, so
        /// the loops in Merge and GetStatistics can run without null checks on the collections
        /// themselves.
        /// </summary>
        internal DataCollection()
        {                        
            elements = new List<STICCIElement>();
            fileNameList = new List<InfoFiles>();
            
            countersCollection = new CountersCollection();

            // The literal "h_" and "m" sit outside the braces, so the text becomes the date
            // digits, an underscore and the two-digit hour followed by "h_", then the two-digit
            // minute followed by "m".
            fileNameOut = string.Format("{0:yyyyMMdd_HH}h_{0:mm}m",DateTime.Now);
            exportDate = DateTime.MinValue;
        }
        /// <summary>
        /// To create a clone of the object (and not a copy by reference) use this method.
        /// </summary>
        /// <returns></returns>
        /// <see href="http://stackoverflow.com/questions/78536/cloning-objects-in-c-sharp"/>
        public object Clone()
        {
            // The result is whatever Utils.Copy returns for this instance, typed as object, so
            // callers must cast it back to DataCollection.
            return Utils.Copy(this);            
        }
        
        /// <summary>
        /// Appends every element of dataMerge to this collection's element list in order.
        /// Duplicates are not filtered, and the other collection's file list, export date and
        /// counters are left out of the merge.
        /// </summary>
        public void Merge(DataCollection dataMerge)
        {
            bool add = true;
            foreach (STICCIElement e in dataMerge.elements)
            {
                if (add)
                    elements.Add(e);
            }          
        }

        /// <summary>
        /// Comparer to sort in Descending order
        /// </summary>
        public class ListComparer : IComparer<int>
        {
            /// <summary>
            /// Reverses the natural int order: Compare(3, 5) returns 5.CompareTo(3), which is
            /// positive, so 5 sorts before 3 and keys come out largest first.
            /// </summary>
            public int Compare(int x, int y)
            {
                return y.CompareTo(x);
            }
        }

        public string GetFileNameOut()
        {
            // With a single source file whose fullPath is dir\records.txt and whose fileName is
            // records.txt, the result is "dir\records", with the extension dropped and a backslash
            // used as the separator.
            if (FileNameList.Count == 1)
                return Path.GetDirectoryName(FileNameList[0].fullPath) + "\\" + Path.GetFileNameWithoutExtension(FileNameList[0].fileName);
            else
                return "Sticci.eu_Output_" + fileNameOut;            
        }

        /// <summary>
        /// Builds a frequency table for the statistic whose ShortName matches one of the cases. An
        /// unmatched name or "----" leaves the dictionary empty and returns an empty list. The
        /// result is sorted by key text, not by count, so the caller must re-sort if it wants the
        /// most frequent entries first.
        /// </summary>
        public List<KeyValuePair<string, int>> GetStatistics(CountersCollection.Item item)
        {
            List<KeyValuePair<string, int>> listOut = new List<KeyValuePair<string, int>>();
            Dictionary<string, int> countingDic = new Dictionary<string, int>();
            // A SortedList built with the descending comparer, so if it were filled, the largest
            // count would come first.
            SortedList<int, List<string>> countingList = new SortedList<int, List<string>>(new ListComparer());

            switch (item.ShortName)
            {
                case "----":
                    break;
                case "Citing Authors":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.ListAuthors == null)
                            continue;
                        foreach (AuthorInfo author in elem.ListAuthors)
                        {
                            // Null or empty display names are skipped so that blank authors do not
                            // form a bucket of their own.
                            if (author.NameToShow == null || author.NameToShow == "")
                                continue;
                            if (!countingDic.ContainsKey(author.NameToShow))
                                countingDic[author.NameToShow] = 0;
                            // Counts once per occurrence, so an author listed on three records
                            // ends with a value of 3.
                            countingDic[author.NameToShow]++;
                        }
                    }                                   
                    break;
                case "Cited Authors":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            // Reference authors are counted as they are written, so "Doe J." and
                            // "Doe J" stay separate keys in this case.
                            if (reference.Author == null || reference.Author == "")
                                continue;
                            if (!countingDic.ContainsKey(reference.Author))
                                countingDic[reference.Author] = 0;
                            countingDic[reference.Author]++;
                        }
                    }             
                    break;
                // Counts both the record authors and the cited authors in one table, so a name
                // that appears as an author and in two references reaches 3.
                case "Citing+cited Authors":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.ListAuthors != null)
                        {
                            foreach (AuthorInfo author in elem.ListAuthors)
                            {
                                if (author.NameToShow == null || author.NameToShow == "")
                                    continue;
                                if (!countingDic.ContainsKey(author.NameToShow))
                                    countingDic[author.NameToShow] = 0;
                                countingDic[author.NameToShow]++;
                            }
                        }                        
                        if (elem.References != null)
                        {
                            foreach (Reference reference in elem.References)
                            {
                                if (reference.Author == null || reference.Author == "")
                                    continue;
                                string authorToCheck = reference.Author;
                                //To remove a '.' at the end                                
                                if (authorToCheck.EndsWith("."))
                                    authorToCheck = authorToCheck.Substring(0, authorToCheck.Length - 1);
                                if (!countingDic.ContainsKey(authorToCheck))
                                    countingDic[authorToCheck] = 0;
                                countingDic[authorToCheck]++;
                            }
                        }
                    }
                    break;
                case "Citing Journals":
                    foreach (STICCIElement elem in Elements)
                    {
                        // Only null is skipped here, so an empty abbreviated title is still
                        // counted under the empty key, unlike the reference journals below.
                        if (elem.AbreviatedSourceTitle == null)
                            continue;
                        if (!countingDic.ContainsKey(elem.AbreviatedSourceTitle))
                            countingDic[elem.AbreviatedSourceTitle] = 0;
                        countingDic[elem.AbreviatedSourceTitle]++;
                    }                    
                    break;
                case "Cited Journals":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            if (reference.Journal == null || reference.Journal == "")
                                continue;
                            if (!countingDic.ContainsKey(reference.Journal))
                                countingDic[reference.Journal] = 0;
                            countingDic[reference.Journal]++;
                        }
                    }                    
                    break;
                case "Citing+cited Journals":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.AbreviatedSourceTitle != null)
                        {
                            if (!countingDic.ContainsKey(elem.AbreviatedSourceTitle))
                                countingDic[elem.AbreviatedSourceTitle] = 0;
                            countingDic[elem.AbreviatedSourceTitle]++;
                        }
                        // The record's own journal is counted before the check on References, so
                        // records with no references still add their source title.
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            if (reference.Journal == null || reference.Journal == "")
                                continue;
                            if (!countingDic.ContainsKey(reference.Journal))
                                countingDic[reference.Journal] = 0;
                            countingDic[reference.Journal]++;
                        }
                    }                    
                    break;
                case "Citing Years":
                    foreach (STICCIElement elem in Elements)
                    {
                        // Years of zero or less count as missing and are skipped. Valid years are
                        // stored as text keys such as "2005", which for four-digit years makes the
                        // final text sort match numeric order.
                        if (elem.YearPublished <= 0)
                            continue;
                        if (!countingDic.ContainsKey("" + elem.YearPublished))
                            countingDic["" + elem.YearPublished] = 0;
                        countingDic["" + elem.YearPublished]++;
                    }                    
                    break;
                case "Cited Years":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            if (reference.Year <= 0)
                                continue;
                            if (!countingDic.ContainsKey("" + reference.Year))
                                countingDic["" + reference.Year] = 0;
                            countingDic[""+reference.Year]++;
                        }
                    }                    
                    break;
                case "Citing+cited Years":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.YearPublished > 0)
                        {
                            if (!countingDic.ContainsKey("" + elem.YearPublished))
                                countingDic["" + elem.YearPublished] = 0;
                            countingDic["" + elem.YearPublished]++;
                        }
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            if (reference.Year <= 0)
                                continue;
                            if (!countingDic.ContainsKey("" + reference.Year))
                                countingDic["" + reference.Year] = 0;                            
                            countingDic["" + reference.Year]++;
                        }
                    }                    
                    break;
                // Each reference is keyed by its full reference string with no null or empty
                // check, so identical citations across records accumulate, and every reference is
                // counted.
                case "Citations":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.References == null)
                            continue;
                        foreach (Reference reference in elem.References)
                        {
                            string key = reference.GetFullReferenceString();
                            if (!(countingDic.ContainsKey(key)))
                            {
                                countingDic[key] = 0;
                            }                            
                            countingDic[key]++;
                        }
                    }                    
                    break;
                case "Author Keywords":
                    foreach (STICCIElement elem in Elements)
                    {
                        // An empty keyword list is skipped early, and inside it blank keywords are
                        // skipped, so only non-empty keyword strings become keys.
                        if (elem.AuthorKeywords == null || elem.AuthorKeywords.Count == 0)
                            continue;
                        foreach (string keyword in elem.AuthorKeywords)
                        {
                            if (keyword == null || keyword == "")
                                continue;
                            if (!countingDic.ContainsKey(keyword))
                                countingDic[keyword] = 0;
                            countingDic[keyword]++;
                        }
                    }                    
                    break;
                case "Index Keywords":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.IndexKeywords == null || elem.IndexKeywords.Count == 0)
                            continue;
                        foreach (string keyword in elem.IndexKeywords)
                        {
                            if (keyword == null || keyword == "")
                                continue;
                            if (!countingDic.ContainsKey(keyword))
                                countingDic[keyword] = 0;
                            countingDic[keyword]++;
                        }
                    }                    
                    break;
                case "Affiliations":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.AuthorAddress == null || elem.AuthorAddress.Count == 0)
                            continue;
                        foreach (FullAddress aa in elem.AuthorAddress)
                        {
                            if (aa.Address == null || aa.Address == "")
                                continue;
                            // Matches the first '[', then the shortest text up to the next ']',
                            // and captures everything after it as "value". For "[A. B.] Dept. of
                            // Physics, City", the key becomes "Dept. of Physics, City". The
                            // pattern is not anchored, so any text before the '[' is dropped too.
                            Regex regex = new Regex(Regex.Escape("[") + "(.*?)](?<value>.*)");
                            string toUse = aa.Address;
                            // An address with no bracketed prefix fails the match and is counted
                            // as it stands, untrimmed.
                            if (regex.Match(aa.Address).Success)
                            {                                
                                toUse = regex.Match(aa.Address).Result("${value}").Trim();
                            }
                            if (!countingDic.ContainsKey(toUse))
                                countingDic[toUse] = 0;
                            countingDic[toUse]++;
                        }
                    }                                        
                    break;
                case "Countries":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.AuthorAddress == null || elem.AuthorAddress.Count == 0)
                            continue;
                        foreach (FullAddress aa in elem.AuthorAddress)
                        {
                            // Countries and cities use the already-split FullAddress fields, so,
                            // unlike Affiliations, no bracket stripping is applied.
                            if (aa.Country == null || aa.Country == "")
                                continue;
                            if (!countingDic.ContainsKey(aa.Country))
                                countingDic[aa.Country] = 0;
                            countingDic[aa.Country]++;
                        }
                    }                    
                    break;
                case "Cities":
                    foreach (STICCIElement elem in Elements)
                    {
                        if (elem.AuthorAddress == null || elem.AuthorAddress.Count == 0)
                            continue;
                        foreach (FullAddress aa in elem.AuthorAddress)
                        {
                            if (aa.City == null || aa.City == "")
                                continue;
                            if (!countingDic.ContainsKey(aa.City))
                                countingDic[aa.City] = 0;
                            countingDic[aa.City]++;
                        }
                    }
                    break;
            }
            // Copies each dictionary entry into the list, because Dictionary has no defined order
            // and the output needs a sortable list.
            foreach (KeyValuePair<string, int> kvp in countingDic)
                listOut.Add(new KeyValuePair<string, int>(kvp.Key, kvp.Value));
            // Sorts in place with CompareKeys, which is the ascending key comparison below.
            listOut.Sort(CompareKeys);
            return listOut;
        }

        /// <summary>
        /// Sorting by key
        /// </summary>
        private static int CompareKeys(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
        {
            // Uses string.CompareTo, which is culture-sensitive rather than ordinal. Keys are
            // never null here, because every case skips null keys, and the Citations key comes
            // from a method call.
            return a.Key.CompareTo(b.Key);
        }        
    }

    /// <summary>
    /// A set of public fields with no validation. Only listFields is initialised, so the two floats
    /// and the int start at zero until a caller sets them.
    /// </summary>
    public class FirstSearchOptions
    {        
        public List<int> listFields;
        public float minSimilarity;
        public float maxLenght;        
        public int numCharactersBeginning;

        public FirstSearchOptions()
        {
            listFields = new List<int>();
        }
    }

    /// <summary>
    /// A list of strings that compares by content, so two separately built lists with the same
    /// strings in the same order are equal.
    /// </summary>
    public class FieldSearch : List<string>, IComparable<FieldSearch>
    {
        public override bool Equals(object obj)
        {
            // Requires the exact type FieldSearch, so an instance of a subclass is never equal to
            // a FieldSearch, even with the same contents.
            if (obj == null || !(obj.GetType() == typeof(FieldSearch)))
                return false;
            FieldSearch y = (FieldSearch)obj;            
            if (!(Count == y.Count))
                return false;
            // The string != operator compares text, not references, so equal strings built
            // separately still match. The first position that differs ends the check.
            for (int i = 0; i < Count; i++)
                if (this[i] != y[i])
                    return false;
            return true;
        }

        public override int GetHashCode()
        {            
            if (Count == 0)
                return 0;
            // XOR of the element hashes ignores order, so ["a","b"] and ["b","a"] share a hash,
            // and equal pairs cancel, so ["x","x"] hashes to 0. This stays consistent with Equals,
            // because equal lists always give the same value.
            int result = this[0].GetHashCode();
            for (int i = 1; i < Count; i++)
                result = result ^ this[i].GetHashCode();
            return result;
        }

        public int CompareTo(FieldSearch other)
        {
            // Walks only this list's length and compares each position with string.CompareTo. If
            // this list is a prefix of other, the loop finds no difference and the method returns
            // 0, so length alone never decides the order here.
            for (int i = 0; i < Count; i++)
            {
                int result = this[i].CompareTo(other[i]);
                if (result != 0)
                    return result;
            }
            return 0;
        }        
    }

    public class FieldSearchSortedList : List<FieldSearch>, IComparable<FieldSearchSortedList>
    {
        public int CompareTo(FieldSearchSortedList other)
        {
            // A null other returns -1, and a shorter list comes first without looking at the
            // contents. Lists of equal length are then ordered by their first differing
            // FieldSearch.
            if (other == null)
                return -1;
            if (!(Count == other.Count))
                return Count.CompareTo(other.Count);
            for (int i = 0; i < Count; i++)
            {
                // Delegates to FieldSearch.CompareTo, so two lists of equal length are ordered by
                // the first string that differs inside the first FieldSearch that differs.
                int result = this[i].CompareTo(other[i]);
                if (result != 0)
                    return result;
            }
            return 0;
        }
    }
}
