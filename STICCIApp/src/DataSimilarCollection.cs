/*
 * Turns groups of similar bibliographic values into replacement rules and applies them to a
 * DataCollection. A DataSimilarCollection holds DataSimilarItems. Each item is a group of rows of
 * DataItem fields, plus one row index per column that names the chosen replacement, or -1 for
 * none. GetMostRepresentative picks one row per column from the counts and the field text.
 * GetReplaces turns the stored choices into a map from each row's fields to the chosen fields.
 * ChangesSimpleClass maps one old value to one new value and, depending on dataTypeChange,
 * rewrites authors, journals, references, addresses, years or keywords of every STICCIElement.
 * ChangesMultipleClass maps seven reference fields at once, using MyListStringComparer to match
 * list keys by content.
 */
using System.Collections.Generic;
using System;
using STICCI;

namespace STICCIApp
{
    public class DataSimilarCollection
    {
        public STICCI.DataTypeChange dataType;
        public SearchOptions searchOptions;
        /// <summary>
        /// Groups of rows judged similar; Sort orders them and GetReplaces reads each one's chosen
        /// columns.
        /// </summary>
        public List<DataSimilarItem> listDataSimilarItems;
        public List<DataSimilarColumn> fieldsColumns;

        public DataSimilarCollection()
        {
            fieldsColumns = new List<DataSimilarColumn>();
            listDataSimilarItems = new List<DataSimilarItem>();
        }

        /// <summary>
        /// For every item with at least one chosen column, maps the field list of each of its rows
        /// to one replacement list. Keys are new List instances and the dictionary has no comparer,
        /// so every row gets its own entry even when two rows hold equal text.
        /// </summary>
        public Dictionary<List<string>, List<string>> GetReplaces(bool saveSecondField)
        {
            Dictionary<List<string>, List<string>> result = new Dictionary<List<string>, List<string>>();

            foreach (DataSimilarItem item in listDataSimilarItems)
            {
                List<string> fieldsToChange = new List<string>();
                bool isChange = false;
                // The number of columns comes from dataItemsOut, so each row in listDataItemsIn
                // must have at least that many items.
                for (int i=0; i<item.dataItemsOut.Count; i++)
                {
                    // -1 means no row was chosen for this column; a null keeps the position so the
                    // list stays aligned with the columns.
                    if (item.dataItemsOut[i] == -1)
                        fieldsToChange.Add(null);
                    else
                    {
                        // dataItemsOut[i] is a row index and i is the column. For example,
                        // dataItemsOut = [2, -1] takes column 0 from row 2 and leaves column 1 as
                        // null.
                        DataItem dataItemReplace = item.listDataItemsIn[item.dataItemsOut[i]][i];
                        // With saveSecondField set, a DoubleDataItem contributes its alternative
                        // text instead of field; the exact type check means only that class, not
                        // subclasses of it, qualifies.
                        if (saveSecondField && dataItemReplace.GetType() == typeof(DoubleDataItem))
                            fieldsToChange.Add(((DoubleDataItem)dataItemReplace).secondField);
                        else
                            fieldsToChange.Add(dataItemReplace.field);
                        isChange = true;
                    }
                }
                // Items whose columns are all -1 produce no entries at all.
                if (isChange)
                {
                    foreach (List<DataItem> dataItems in item.listDataItemsIn)
                    {
                        List<string> fields = new List<string>();
                        for (int i = 0; i < dataItems.Count; i++)
                        {
                            fields.Add(dataItems[i].field);
                        }
                        // All rows of the item share the same fieldsToChange instance as their
                        // value, including the chosen row itself.
                        result[fields] = fieldsToChange;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses DataSimilarItem.CompareTo, so items are ordered by the text of their first row's
        /// first field.
        /// </summary>
        public void Sort()
        {
            listDataSimilarItems.Sort();
        }
    }


    /// <summary>
    /// One group of similar rows: listDataItemsIn is indexed [row][column] and dataItemsOut holds,
    /// per column, the chosen row or -1.
    /// </summary>
    public class DataSimilarItem: IComparable<DataSimilarItem>
    {
        public List<List<DataItem>> listDataItemsIn;
        public List<int> dataItemsOut;

        public DataSimilarItem()
        {
            listDataItemsIn = new List<List<DataItem>>();
            dataItemsOut = new List<int>();
        }

        /// <summary>
        /// Items with no rows or an empty first row sort ahead of non-empty ones; otherwise the
        /// first field of the first row decides.
        /// </summary>
        public int CompareTo(DataSimilarItem o)
        {
            if (listDataItemsIn.Count == 0 || listDataItemsIn[0].Count == 0)
                return -1;
            if (o.listDataItemsIn.Count == 0 || o.listDataItemsIn[0].Count == 0)
                return 1;

            return listDataItemsIn[0][0].CompareTo(o.listDataItemsIn[0][0]);
        }

        /// <summary>
        /// Returns, for each column, the index of the row that wins the comparison below, or null
        /// if there are no rows. If no row ever beats the starting zeros and empty string, the
        /// default index 0 is returned.
        /// </summary>
        public int[] GetMostRepresentative()
        {
            if (listDataItemsIn.Count == 0 || listDataItemsIn[0].Count == 0)
                return null;
            int[] dataOuts = new int[listDataItemsIn[0].Count];
            int[] dataTotal = new int[listDataItemsIn[0].Count];
            int[] dataPartial = new int[listDataItemsIn[0].Count];
            string[] dataField = new string[listDataItemsIn[0].Count];
            for (int i = 0; i < listDataItemsIn[0].Count; i++)
            {
                dataField[i] = "";
                for (int j = 0; j < listDataItemsIn.Count; j++)
                {
                    bool second = false;
                    // A row flagged itemFromlist always replaces the current pick, so the last
                    // flagged row wins. Otherwise ties fall through: higher total, then higher
                    // partial, then longer field, then more accented characters. For example,
                    // totals 3, 5, 5 with partials 1, 2, 4 pick row 2. On a full tie the earlier
                    // row stays.
                    if (listDataItemsIn[j][i].itemFromlist ||
                        listDataItemsIn[j][i].total > dataTotal[i] ||
                        (listDataItemsIn[j][i].total == dataTotal[i] && listDataItemsIn[j][i].partial > dataPartial[i]) ||
                        (listDataItemsIn[j][i].total == dataTotal[i] && listDataItemsIn[j][i].partial == dataPartial[i] && listDataItemsIn[j][i].field.Length > dataField[i].Length) ||
                        (listDataItemsIn[j][i].total == dataTotal[i] && listDataItemsIn[j][i].partial == dataPartial[i] && listDataItemsIn[j][i].field.Length == dataField[i].Length && GetPositionSymbols(listDataItemsIn[j][i].field).Count > GetPositionSymbols(dataField[i]).Count))
                        second = true;
                    if (second)
                    {
                        dataOuts[i] = j;
                        dataTotal[i] = listDataItemsIn[j][i].total;
                        dataPartial[i] = listDataItemsIn[j][i].partial;
                        dataField[i] = listDataItemsIn[j][i].field;

                    }
                }
            }
            return dataOuts;
        }

        /// <summary>
        /// Convert Latin to Ascii
        /// Source: http://msdn.microsoft.com/en-us/library/system.text.normalizationform.aspx
        /// </summary>
        /// <param name="inputString"> input string. </param>
        /// <returns></returns>
        internal static string LatinToAscii(string inputString)
        {
            // Remove diacritics.
            string remDia = inputString.Normalize(System.Text.NormalizationForm.FormD);
            // Builds the text from the decomposed form, keeping every character except the
            // combining marks.
            System.Text.StringBuilder newSB = new System.Text.StringBuilder();

            for (var i = 0; i < remDia.Length; i++)
            {
                char c = remDia[i];
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    newSB.Append(c);
            }

            // Recomposes what is left, so the result has the same letters without their accents.
            return newSB.ToString().Normalize(System.Text.NormalizationForm.FormC);
        }
        /// <summary>
        /// Lists the indexes where the text changes once accents are removed. For example, "Müller"
        /// becomes "Muller" and the result is [1]. GetMostRepresentative uses the count as its last
        /// tie-break.
        /// </summary>
        internal static List<int> GetPositionSymbols(string inputString)
        {
            string transformed = LatinToAscii(inputString);
            List<int> positions = new List<int>();

            // Compares only up to the shorter length, because recomposition can change the
            // string's length.
            for (var i = 0; i < Math.Min(inputString.Length, transformed.Length); i++)
            {
                if (inputString[i] != transformed[i])
                    positions.Add(i);
            }
            return positions;
        }
    }

    /// <summary>
    /// Per-column display settings; nothing in this document reads them.
    /// </summary>
    public class DataSimilarColumn
    {
        public string columnName;
        public bool totalVisible;
        public bool partialVisible;
        public object nullValue;

        public DataSimilarColumn()
        {
            columnName = "";
            totalVisible = true;
            partialVisible = true;
            nullValue = null;
        }
    }

    /// <summary>
    /// One value in a similar group, with total and partial as its two counts; itemFromlist forces
    /// it to be chosen in GetMostRepresentative.
    /// </summary>
    public class DataItem : IComparable<DataItem>
    {
        public string field;
        public int total;
        public int partial;
        public bool itemFromlist;

        public DataItem()
        {
            field = "";
            total = 0;
            partial = 0;
            itemFromlist = false;
        }

        /// <summary>
        /// Orders by field using string.CompareTo, which is culture-sensitive; DataSimilarItem
        /// ordering relies on this.
        /// </summary>
        public int CompareTo(DataItem other)
        {
            return field.CompareTo(other.field);
        }
    }

    public class DoubleDataItem : DataItem
    {
        /// <summary>
        /// Alternative text that GetReplaces returns instead of field when saveSecondField is set.
        /// </summary>
        public string secondField;

        public DoubleDataItem() { }
    }

    /// <summary>
    /// Base for replacement rule sets; dataTypeChange decides which parts of each element
    /// ApplyChangesInDataCol rewrites.
    /// </summary>
    public abstract class ChangesClass
    {
        public STICCI.DataTypeChange dataTypeChange;

        protected ChangesClass() { }

        public abstract void ApplyChangesInDataCol(DataCollection dataCol);
    }

    /// <summary>
    /// Rules keyed by a single old value. The value is a Reference for References and a string for
    /// the other types.
    /// </summary>
    public class ChangesSimpleClass : ChangesClass
    {
        public Dictionary<string, object> listChanges;

        public ChangesSimpleClass() : base() {
            listChanges = new Dictionary<string, object>();
        }

        public override void ApplyChangesInDataCol(DataCollection dataCol)
        {
            // Unsupported types throw, except that the _Both cases run the citing and cited passes
            // one after the other.
            switch (dataTypeChange)
            {
                case STICCI.DataTypeChange.Authors:
                    ApplyChangesCitingAuthors(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.Authors_Cited:
                    ApplyChangesCitedAuthors(dataCol.Elements, false);
                    break;
                case STICCI.DataTypeChange.Authors_Both:
                    ApplyChangesCitingAuthors(dataCol.Elements);
                    // Cited authors here are matched without a trailing dot, whereas Authors_Cited
                    // matches the text exactly.
                    ApplyChangesCitedAuthors(dataCol.Elements, true);
                    break;
                case STICCI.DataTypeChange.Journals:
                    ApplyChangesCitingJournals(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.Journals_Cited:
                    ApplyChangesCitedJournals(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.Journals_Both:
                    ApplyChangesCitingJournals(dataCol.Elements);
                    ApplyChangesCitedJournals(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.References:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.References != null)
                        {
                            for (int i = 0; i < element.References.Count; i++)
                            {
                                // References are matched by their full reference string, and a
                                // match replaces the whole Reference object in the list.
                                string fullRef = element.References[i].GetFullReferenceString();
                                if (listChanges.ContainsKey(fullRef))
                                {
                                    // A key mapped to null marks a reference that is to be left
                                    // unchanged.
                                    if (listChanges[fullRef] != null)
                                        element.References[i] = (Reference)listChanges[fullRef];
                                }
                            }
                        }
                    }
                    break;
                case STICCI.DataTypeChange.Countries:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.AuthorAddress != null)
                        {
                            for (int i = 0; i < element.AuthorAddress.Count; i++)
                            {
                                // Each address whose country is a key triggers ReplaceCountry with
                                // the old and new names.
                                if (listChanges.ContainsKey(element.AuthorAddress[i].Country))
                                    element.ReplaceCountry(element.AuthorAddress[i].Country, (string)listChanges[element.AuthorAddress[i].Country]);
                            }
                        }
                    }
                    break;
                case STICCI.DataTypeChange.Cities:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.AuthorAddress != null)
                        {
                            for (int i = 0; i < element.AuthorAddress.Count; i++)
                            {
                                if (listChanges.ContainsKey(element.AuthorAddress[i].City))
                                    element.ReplaceCity(element.AuthorAddress[i].City, (string)listChanges[element.AuthorAddress[i].City]);
                            }
                        }
                    }
                    break;
                case STICCI.DataTypeChange.Years:
                    ApplyChangesCitingYears(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.Years_Cited:
                    ApplyChangesCitedYears(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.Years_Both:
                    ApplyChangesCitingYears(dataCol.Elements);
                    ApplyChangesCitedYears(dataCol.Elements);
                    break;
                case STICCI.DataTypeChange.AuthorsKeywords:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.AuthorKeywords != null)
                        {
                            // Every rule is passed to each element that has keywords, whether or
                            // not that element contains the old keyword.
                            foreach (string oldKeyword in listChanges.Keys)
                            {
                                element.ReplaceAuthorKeyword(oldKeyword, (string)listChanges[oldKeyword]);
                            }
                        }
                    }
                    break;
                case STICCI.DataTypeChange.IndexKeywords:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.IndexKeywords != null)
                        {
                            foreach (string oldKeyword in listChanges.Keys)
                            {
                                element.ReplaceIndexKeyword(oldKeyword, (string)listChanges[oldKeyword]);
                            }
                        }
                    }
                    break;
                case STICCI.DataTypeChange.Affiliations:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.AuthorAddress != null)
                        {
                            for (int i = 0; i < element.AuthorAddress.Count; i++)
                            {
                                FullAddress address = element.AuthorAddress[i];
                                if (address.Address != null && address.Address != "")
                                {
                                    // Matches an optional bracketed prefix such as "[A; B] Dept X"
                                    // and captures the text after the first "]", here "Dept X".
                                    System.Text.RegularExpressions.Regex matcher = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape("[") + "(.*?)](?<value>.*)");
                                    string addressClean = address.Address;
                                    if (matcher.Match(address.Address).Success)
                                    {
                                        // Only the text after the prefix is used as the lookup
                                        // key, so rules are written without the bracketed part.
                                        addressClean = matcher.Match(address.Address).Result("${value}").Trim();
                                    }
                                    if (listChanges.ContainsKey(addressClean))
                                    {
                                        // Swaps the matched text inside the full address string
                                        // and stores the result back at the same position.
                                        string fullAddressNew = address.GetFullAddressString().Replace(addressClean, (string)listChanges[addressClean]);
                                        element.ReplaceFullAddress(i, fullAddressNew);
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    throw new Exception("Not implemented");

            }
        }

        /// <summary>
        /// Renames citing authors whose display name is a key with a non-null value.
        /// </summary>
        public void ApplyChangesCitingAuthors(List<STICCIElement> listElements)
        {
            foreach (STICCIElement element in listElements)
            {
                if (element.ListAuthors != null)
                {
                    // Replacements are collected first so that ReplaceAuthor only runs after the
                    // loop over ListAuthors has finished.
                    Dictionary<AuthorInfo, string> replace = new Dictionary<AuthorInfo, string>();
                    foreach (AuthorInfo info in element.ListAuthors)
                    {
                        if (listChanges.ContainsKey(info.NameToShow) && listChanges[info.NameToShow] != null)
                            replace[info] = (string)listChanges[info.NameToShow];
                    }
                    foreach (KeyValuePair<AuthorInfo, string> replaceInfo in replace)
                    {
                        element.ReplaceAuthor(replaceInfo.Key, replaceInfo.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Renames the author of each reference whose author text, optionally stripped of one
        /// trailing dot, matches a rule.
        /// </summary>
        public void ApplyChangesCitedAuthors(List<STICCIElement> listElements, bool excludeEndDot)
        {
            foreach (STICCIElement element in listElements)
            {

                if (element.References != null)
                {
                    foreach (Reference reference in element.References)
                    {
                        string authorToCompare = reference.Author;
                        if (authorToCompare != null && authorToCompare.Trim() != "")
                        {
                            // For example, "Abc D." is looked up as "Abc D".
                            if (excludeEndDot && authorToCompare.EndsWith("."))
                                authorToCompare = authorToCompare.Substring(0, authorToCompare.Length-1);

                            // Rules that map a value to itself, or to null, are skipped.
                            if (listChanges.ContainsKey(authorToCompare) && authorToCompare!= ((string)listChanges[authorToCompare]) && listChanges[authorToCompare] != null)
                            {
                                string authorNew = (string)listChanges[authorToCompare];
                                // The new author always ends with a dot, whether or not the rule
                                // supplies one.
                                if (!authorNew.EndsWith("."))
                                    authorNew += ".";
                                reference.ReplaceAuthor(authorNew);
                            }
                        }
                    }
                }
            }
        }

        public void ApplyChangesCitingJournals(List<STICCIElement> listElements)
        {
            foreach (STICCIElement element in listElements)
            {
                // Elements are looked up by their abbreviated source title, the value that the
                // statistics count.
                if (element.AbreviatedSourceTitle != null && listChanges.ContainsKey(element.AbreviatedSourceTitle))
                {
                    element.ReplaceAbreviatedSourceTitle((string)listChanges[element.AbreviatedSourceTitle]);
                }
            }
        }

        /// <summary>
        /// Renames each reference's journal where a non-null rule maps it to a different name.
        /// </summary>
        public void ApplyChangesCitedJournals(List<STICCIElement> listElements)
        {
            foreach (STICCIElement element in listElements)
            {

                if (element.References != null)
                {
                    foreach (Reference reference in element.References)
                    {
                        if (listChanges.ContainsKey(reference.Journal) && reference.Journal != ((string)listChanges[reference.Journal]) && listChanges[reference.Journal] != null)
                        {
                            reference.ReplaceJournal((string)listChanges[reference.Journal]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Years are looked up as decimal strings, and the new value must parse as an Int32 or
        /// Int32.Parse throws. Elements with a year of zero or less are skipped.
        /// </summary>
        public void ApplyChangesCitingYears(List<STICCIElement> listElements)
        {
            foreach (STICCIElement element in listElements)
            {
                if (element.YearPublished > 0)
                {
                    if (listChanges.ContainsKey(element.YearPublished.ToString()))
                    {
                        element.ReplaceYear(Int32.Parse((string)listChanges[element.YearPublished.ToString()]));
                    }
                }
            }
        }

        /// <summary>
        /// Changes reference years through the same string lookup as the citing years.
        /// </summary>
        public void ApplyChangesCitedYears(List<STICCIElement> listElements)
        {
            foreach (STICCIElement element in listElements)
            {
                if (element.References != null)
                {
                    foreach (Reference reference in element.References)
                    {
                        // Only the year is given, so ReplaceReference changes the year alone.
                        if (reference.Year > 0 && listChanges.ContainsKey(reference.Year.ToString()))
                            reference.ReplaceReference(null, null, null, reference.Year, null, null, null, null, null, null, Int32.Parse((string)listChanges[reference.Year.ToString()]), null, null, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Compares lists element by element over the first list's length.
    /// </summary>
    public class MyListStringComparer : IEqualityComparer<List<string>>
    {
        public bool Equals(List<string> a1, List<string> a2)
        {
            for (int i = 0; i < a1.Count; i++)
            {
                if (a1[i] != a2[i])
                    return false;
            }
            return true;
        }

        public int GetHashCode(List<string> obj)
        {
            // Returns the comparer's own hash, so every list gets the same hash code and lookups
            // always fall through to Equals.
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Rules keyed by the seven fields of a reference at once; only DataTypeChange.References is
    /// handled, and other types do nothing.
    /// </summary>
    public class ChangesMultipleClass : ChangesClass
    {
        /// <summary>
        /// Keys and values are in this order: author, title, journal, year, vol, issue, doi.
        /// </summary>
        public Dictionary<List<string>, List<string>> listChanges;

        public ChangesMultipleClass() : base()
        {
            listChanges = new Dictionary<List<string>, List<string>>(new MyListStringComparer());
        }

        public override void ApplyChangesInDataCol(DataCollection dataCol)
        {
            switch (dataTypeChange)
            {
                case STICCI.DataTypeChange.References:
                    foreach (STICCIElement element in dataCol.Elements)
                    {
                        if (element.References != null)
                        {
                            foreach (Reference reference in element.References)
                            {
                                List<string> listValues = new List<string>();
                                listValues.Add(reference.Author);
                                listValues.Add(reference.Title);
                                listValues.Add(reference.Journal);
                                // A year of 0 is keyed as an empty string, matching how the rules
                                // write a missing year.
                                listValues.Add((reference.Year == 0)? "" : reference.Year.ToString());
                                listValues.Add(reference.Vol);
                                listValues.Add(reference.Issue);
                                listValues.Add(reference.Doi);
                                // The lookup depends on MyListStringComparer, so a newly built
                                // list matches a stored key with the same text.
                                if (listChanges.ContainsKey(listValues))
                                {
                                    // The old fields are passed first, then the new ones; an empty
                                    // or null new year becomes 0, and any other year must parse as
                                    // an integer.
                                    if (listChanges[listValues] != null)
                                        reference.ReplaceReference(
                                            reference.Author, reference.Title, reference.Journal, reference.Year, reference.Vol, reference.Issue, reference.Doi,
                                            listChanges[listValues][0],
                                            listChanges[listValues][1],
                                            listChanges[listValues][2],
                                            (listChanges[listValues][3] == null || listChanges[listValues][3] == "")? 0 : Int32.Parse(listChanges[listValues][3]),
                                            listChanges[listValues][4],
                                            listChanges[listValues][5],
                                            listChanges[listValues][6]);
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }
}
