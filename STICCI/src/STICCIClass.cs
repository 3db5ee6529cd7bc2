using System;
using System.Collections.Generic;

namespace STICCI
{
    /// <summary>
    /// Front of the library: reads and writes the file formats and searches for similar values.
    /// The search counters and flags are read and set from other threads while a search runs.
    /// </summary>
    public class STICCIClass
    {
        /// <summary>
        /// One instance for all, since its constructor rebuilds static groups.
        /// </summary>
        private static readonly AbstractSubstitutionSubCost5_3_Minus3 substitution = new AbstractSubstitutionSubCost5_3_Minus3();
        private static readonly AffineGap5_1 gap = new AffineGap5_1();
        /// <summary>
        /// Substitution costs of Latin-1 character pairs, filled as they are first asked for
        /// (NaN: not yet), since getCost itself is slow and a search asks for the same pairs
        /// millions of times.
        /// </summary>
        private static readonly float[,] substitutionCosts = NewSubstitutionCosts();

        private volatile int numTotalCases;
        private volatile int numTotalProcessing;
        private volatile int numCasesProcessed;
        private volatile int numMatchesFound;
        private volatile bool stopped;
        private volatile bool skipped;

        public STICCIClass()
        {
        }

        /// <summary>
        /// Number of cases of the running search, repetitions included.
        /// </summary>
        public int NumTotalCases
        {
            get
            {
                return numTotalCases;
            }
        }

        /// <summary>
        /// Number of different entries the running search goes through.
        /// </summary>
        public int NumTotalProcessing
        {
            get
            {
                return numTotalProcessing;
            }
        }

        /// <summary>
        /// Number of entries the running search has finished.
        /// </summary>
        public int NumCasesProcessed
        {
            get
            {
                return numCasesProcessed;
            }
        }

        /// <summary>
        /// Groups found by GetSimilarities, or pairs found by GetSimilaritiesInList.
        /// </summary>
        public int NumMatchesFound
        {
            get
            {
                return numMatchesFound;
            }
        }

        /// <summary>
        /// True after StopSearch, until the next GetSimilarities starts.
        /// </summary>
        public bool Stopped
        {
            get
            {
                return stopped;
            }
        }

        /// <summary>
        /// Format of the file, or None when no parser recognises it.
        /// </summary>
        public FormatFile GetFormatFile(string path)
        {
            if (ParserWoS.IsWoSFile(path))
                return FormatFile.WOS;
            if (ParserRIS.IsRISFile(path))
                return FormatFile.RIS;
            // BibTeX files written here start with the same "Scopus" line as the Scopus text files,
            // so they are recognised first.
            if (ParserBIB.IsBIBFile(path))
                return FormatFile.BIB;
            if (ParserScopus.IsScopusFile(path))
                return FormatFile.Scopus;
            return FormatFile.None;
        }

        public DataCollection Parse(string path)
        {
            switch (GetFormatFile(path))
            {
                case FormatFile.WOS:
                    return new ParserWoS().ParseFile(path);
                case FormatFile.Scopus:
                    return new ParserScopus().ParseFile(path);
                case FormatFile.RIS:
                    return new ParserRIS().ParseFile(path);
                case FormatFile.BIB:
                    return new ParserBIB().ParseFile(path);
                default:
                    throw new Exception("Format not recognised");
            }
        }

        public void Write(DataCollection dataCol, FormatFile format, string path)
        {
            switch (format)
            {
                case FormatFile.WOS:
                    new ParserWoS().Write(dataCol, path, false);
                    break;
                case FormatFile.Scopus:
                    new ParserScopus().Write(dataCol, path, false);
                    break;
                case FormatFile.CSV:
                    new ParserScopus().Write(dataCol, path, true);
                    break;
                case FormatFile.BIB:
                    new ParserBIB().Write(dataCol, path, false);
                    break;
                case FormatFile.RIS:
                    new ParserRIS().Write(dataCol, path, false);
                    break;
                default:
                    throw new Exception("Format not recognised");
            }
        }

        /// <summary>
        /// The running search returns at once with what it has found.
        /// </summary>
        public void StopSearch()
        {
            stopped = true;
        }

        /// <summary>
        /// The search against the external list returns at once.
        /// </summary>
        public void SkipStep()
        {
            skipped = true;
        }

        /// <summary>
        /// Groups of two or more indices of listDataSearch whose entries are similar. Each group
        /// starts from the first entry not yet visited and takes every later unvisited entry similar
        /// to it. When firstSearchOptions has fields, a first pass groups the entries on those fields
        /// alone, with its own thresholds.
        /// </summary>
        public List<List<int>> GetSimilarities(int numTotalCases, FieldSearchSortedList listDataSearch, float minSimilarity, float maxLenght, int numCharactersBeginning, List<int> listOrderSearch, FirstSearchOptions firstSearchOptions, bool[] visited)
        {
            stopped = false;
            skipped = false;
            this.numTotalCases = numTotalCases;
            numTotalProcessing = listDataSearch.Count;
            numCasesProcessed = 0;
            numMatchesFound = 0;

            List<List<int>> groups = new List<List<int>>();
            if (firstSearchOptions != null && firstSearchOptions.listFields.Count > 0)
                FindGroups(listDataSearch, firstSearchOptions.listFields, true, firstSearchOptions.minSimilarity, firstSearchOptions.maxLenght, firstSearchOptions.numCharactersBeginning, visited, groups, false);
            FindGroups(listDataSearch, listOrderSearch, false, minSimilarity, maxLenght, numCharactersBeginning, visited, groups, true);
            return groups;
        }

        private void FindGroups(FieldSearchSortedList listDataSearch, List<int> listOrderSearch, bool onlyListed, float minSimilarity, float maxLenght, int numCharactersBeginning, bool[] visited, List<List<int>> groups, bool countProcessed)
        {
            for (int i = 0; i < listDataSearch.Count && !stopped; i++)
            {
                if (!visited[i])
                {
                    List<int> group = new List<int> { i };
                    List<int> fields = GetFieldsOrder(listDataSearch[i].Count, listOrderSearch, onlyListed);
                    for (int j = i + 1; j < listDataSearch.Count && !stopped; j++)
                    {
                        if (!visited[j] && AreSimilar(listDataSearch[i], listDataSearch[j], fields, minSimilarity, maxLenght, numCharactersBeginning))
                            group.Add(j);
                    }
                    if (group.Count > 1)
                    {
                        foreach (int index in group)
                            visited[index] = true;
                        groups.Add(group);
                        numMatchesFound++;
                    }
                }
                if (countProcessed)
                    numCasesProcessed++;
            }
        }

        /// <summary>
        /// For each entry of listSearch (its field 0), the index of the most similar entry of
        /// listExternal, any of whose fields may match. Candidates come first from the cluster of
        /// external entries closest to the entry, then from the whole list.
        /// </summary>
        public List<KeyValuePair<int, int>> GetSimilaritiesInList(int numTotalCases, FieldSearchSortedList listSearch, FieldSearchSortedList listExternal, float minSimilarity, float maxLenght)
        {
            this.numTotalCases = numTotalCases;
            numTotalProcessing = listSearch.Count;
            numCasesProcessed = 0;
            numMatchesFound = 0;
            List<KeyValuePair<int, int>> result = new List<KeyValuePair<int, int>>();

            MyFunctionDistance distance = (el1, el2) => 100 - GetBestSimilarity(GetFields(el1, listExternal), GetFields(el2, listExternal));
            Clustering clustering = new Clustering(true);
            for (int k = 0; k < listExternal.Count; k++)
            {
                if (stopped || skipped)
                    return result;
                clustering.AddNewElement(new Element(k, distance));
            }

            List<int> allExternal = new List<int>();
            for (int k = 0; k < listExternal.Count; k++)
                allExternal.Add(k);

            for (int i = 0; i < listSearch.Count; i++)
            {
                if (stopped || skipped)
                    return result;
                FieldSearch searched = new FieldSearch { listSearch[i][0] };
                List<Element> closest = clustering.FindClosestElements(new Element(searched, distance));
                int best = -1;
                if (closest != null)
                {
                    List<int> closestIndices = new List<int>();
                    foreach (Element el in closest)
                        closestIndices.Add((int)el.ElementData);
                    best = GetMostSimilar(searched[0], closestIndices, listExternal, minSimilarity, maxLenght);
                }
                if (best == -1)
                    best = GetMostSimilar(searched[0], allExternal, listExternal, minSimilarity, maxLenght);
                if (best != -1)
                {
                    result.Add(new KeyValuePair<int, int>(i, best));
                    numMatchesFound++;
                }
                numCasesProcessed++;
            }
            return result;
        }

        private static FieldSearch GetFields(Element el, FieldSearchSortedList listExternal)
        {
            if (el.ElementData is int)
                return listExternal[(int)el.ElementData];
            return (FieldSearch)el.ElementData;
        }

        private static float GetBestSimilarity(FieldSearch fields1, FieldSearch fields2)
        {
            float best = 0;
            foreach (string s1 in fields1)
                foreach (string s2 in fields2)
                    best = Math.Max(best, GetSimilarity(s1, s2));
            return best;
        }

        /// <summary>
        /// Index of the candidate with the highest similarity that passes the thresholds, or -1.
        /// </summary>
        private static int GetMostSimilar(string value, List<int> candidates, FieldSearchSortedList listExternal, float minSimilarity, float maxLenght)
        {
            int best = -1;
            float bestScore = -1;
            foreach (int k in candidates)
            {
                foreach (string field in listExternal[k])
                {
                    float score = GetScore(value, field, minSimilarity, maxLenght, 0);
                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = k;
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// The fields of listOrderSearch first, then (unless onlyListed) the others in their order.
        /// </summary>
        private static List<int> GetFieldsOrder(int numFields, List<int> listOrderSearch, bool onlyListed)
        {
            List<int> fields = new List<int>(listOrderSearch);
            if (!onlyListed)
            {
                for (int f = 0; f < numFields; f++)
                    if (!fields.Contains(f))
                        fields.Add(f);
            }
            return fields;
        }

        /// <summary>
        /// Every field non-empty in both entries must pass the thresholds, in the order given; the
        /// first that fails ends the comparison. At least one field must be compared.
        /// </summary>
        private static bool AreSimilar(FieldSearch a, FieldSearch b, List<int> fields, float minSimilarity, float maxLenght, int numCharactersBeginning)
        {
            bool compared = false;
            foreach (int f in fields)
            {
                if (f >= a.Count || f >= b.Count || string.IsNullOrEmpty(a[f]) || string.IsNullOrEmpty(b[f]))
                    continue;
                compared = true;
                if (GetScore(a[f], b[f], minSimilarity, maxLenght, numCharactersBeginning) < 0)
                    return false;
            }
            return compared;
        }

        /// <summary>
        /// Similarity of two strings when it passes the thresholds, or -1: the length difference
        /// (percentage of the longer) at most maxLenght, the first numCharactersBeginning characters
        /// equal and the similarity at least minSimilarity. An empty string is similar to nothing.
        /// </summary>
        private static float GetScore(string a, string b, float minSimilarity, float maxLenght, int numCharactersBeginning)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return -1;
            if (Math.Abs(a.Length - b.Length) * 100f / Math.Max(a.Length, b.Length) > maxLenght)
                return -1;
            if (numCharactersBeginning > 0 && string.CompareOrdinal(a, 0, b, 0, numCharactersBeginning) != 0)
                return -1;
            float score = a == b ? 100 : GetSimilarity(a, b);
            return score >= minSimilarity ? score : -1;
        }

        private static float[,] NewSubstitutionCosts()
        {
            float[,] costs = new float[256, 256];
            for (int i = 0; i < 256; i++)
                for (int j = 0; j < 256; j++)
                    costs[i, j] = float.NaN;
            return costs;
        }

        private static float GetSubstitutionCost(char c1, char c2)
        {
            if (c1 > 255 || c2 > 255)
                return substitution.getCost(c1.ToString(), 0, c2.ToString(), 0);
            if (float.IsNaN(substitutionCosts[c1, c2]))
                substitutionCosts[c1, c2] = substitution.getCost(c1.ToString(), 0, c2.ToString(), 0);
            return substitutionCosts[c1, c2];
        }

        /// <summary>
        /// Smith-Waterman-Gotoh local alignment score as a percentage of the best score possible
        /// for the shorter string. Gaps cost AffineGap5_1's opening and then its extension per
        /// extra position.
        /// </summary>
        private static float GetSimilarity(string a, string b)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return 0;
            float gapOpen = gap.getCost(a, 0, 1);
            float gapExtend = gap.getCost(a, 0, 2) - gapOpen;
            float[] previous = new float[b.Length + 1];
            float[] current = new float[b.Length + 1];
            float[] gapInA = new float[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
                gapInA[j] = float.NegativeInfinity;
            float best = 0;
            for (int i = 1; i <= a.Length; i++)
            {
                float gapInB = float.NegativeInfinity;
                current[0] = 0;
                for (int j = 1; j <= b.Length; j++)
                {
                    gapInB = Math.Max(current[j - 1] - gapOpen, gapInB - gapExtend);
                    gapInA[j] = Math.Max(previous[j] - gapOpen, gapInA[j] - gapExtend);
                    float score = Math.Max(0, previous[j - 1] + GetSubstitutionCost(a[i - 1], b[j - 1]));
                    current[j] = Math.Max(score, Math.Max(gapInB, gapInA[j]));
                    best = Math.Max(best, current[j]);
                }
                float[] swap = previous;
                previous = current;
                current = swap;
            }
            return best * 100 / (Math.Min(a.Length, b.Length) * substitution.getMaxCost());
        }
    }
}
