/*
 * Bundles references to other objects, numeric limits, a flag and several collections into one
 * object with public fields and no methods, so callers set and read every field directly.
 */
using System.Collections.Generic;

namespace STICCIApp
{
    class FindSimilarsOptions
    {
        public Form3_SimilaritiesWindow sw;
        public STICCI.FieldSearchSortedList listDataSearch;
        public STICCI.FieldSearchSortedList listExternalSearch;
        public STICCI.FirstSearchOptions firstSearchOptions;
        public List<int> listOrderSearch;
        public float minSimilarity;
        public float maxLenght;
        public int numCharactersBeginning;
        public bool search;
        public int numTotalCases;
        public DataSimilarCollection dataSimilarColletion;
        /// <summary>
        /// No field has an initializer, so this list, like every other reference field here, is
        /// null until a caller assigns it.
        /// </summary>
        public List<Dictionary<string, int>> dictTotalFieldsAppearances;
        public Dictionary<STICCI.FieldSearch, int> partialAppearances;
        public List<DataSimilarColumn> listColumns;
        public STICCI.STICCIClass STICCI;
    }
}
