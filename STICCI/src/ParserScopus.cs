/*
 * Reads Scopus plain-text exports into a DataCollection and writes a collection back out, either
 * as CSV or in the same text layout. ParseFile checks the "Scopus" and "EXPORT DATE" header, then
 * reads each record as a block of header lines ending in the record URL, followed by "KEY: value"
 * fields. GetNextKeyValue consumes those fields, SaveData stores them, and REFERENCES values go
 * through ParseLineReference, FindAuthorsBlocks and ParseReference. ParseFile and GetNextKeyValue
 * share lastLineReadFixed, the unread rest of the current line, so each call resumes where the
 * previous one stopped. listKeys, filled by the constructor, decides where one field ends and the
 * next begins.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace STICCI
{
    /// <summary>
    /// Line-reading and writing helpers such as ReadNextLine, LastLineRead, numLine, EndOfStream,
    /// Write and WriteLine are not defined here and come from the base Parser.
    /// </summary>
    class ParserScopus : Parser
    {
        /// <summary>
        /// One or more capital letters, each followed by a period and optionally preceded by a
        /// hyphen. For example, "J.K." and "J.-P." each match in full.
        /// </summary>
        static string initials = "([-]?[A-Z][.])+";
        /// <summary>
        /// Same as initials, but allows one whitespace after each period, so spaced initials such
        /// as "J. K. " match.
        /// </summary>
        static string initials2 = "([-]?[A-Z][.]\\s?)+";
        /// <summary>
        /// An optional "de ", one capital, an optional apostrophe plus capital, then lowercase
        /// letters. It matches "Smith", "de Souza" and "O'Brien", but not an all-capital word.
        /// </summary>
        static string firstNameBase = "(de\\s)?[A-Z]('[A-Z])?[a-z]+";
        /// <summary>
        /// The first alternative adds an optional Mac/Mc prefix, trailing roman numerals such as "
        /// II" and hyphenated parts ("McDonald", "Smith II", "Lopez-Garcia"). The third alternative
        /// accepts several space-separated names. Only the first alternative is reused on its own
        /// by FindAuthorsBlocks.
        /// </summary>
        static string[] listFirstNames = new string[] { "(Mac|Mc)?" + firstNameBase + "(\\s[I]+)*([-]\\w+)*", firstNameBase + "[.]\\s" + firstNameBase, firstNameBase + "(\\s" + firstNameBase + ")+" }; // Also considers "Name A. Name B." as a full name.
        /// <summary>
        /// Cache for the joined alternation built by PossibleFirstNames; the empty string means it
        /// has not been built yet.
        /// </summary>
        static string possibleFirstNames = "";
        
        /// <summary>
        /// One author block found by FindAuthorsBlocks: pos is its start index in the searched
        /// string and strAuthor is the text taken for it.
        /// </summary>
        public struct AuthorsInReference
        {
            public int pos;
            public string strAuthor;
        }
        /// <summary>
        /// listKeys holds the field names that GetNextKeyValue accepts as the start of a new field.
        /// "EXPORT DATE" is not among them, so it is only read through the explicit header check in
        /// ParseFile.
        /// </summary>
        internal ParserScopus()
        {
            listKeys = new List<string>();
            listKeys.Add("ABBREVIATED SOURCE TITLE");
            listKeys.Add("ABSTRACT");
            listKeys.Add("AFFILIATIONS");
            listKeys.Add("AUTHOR KEYWORDS");
            listKeys.Add("CODEN");
            listKeys.Add("CONFERENCE CODE");
            listKeys.Add("CONFERENCE DATE");
            listKeys.Add("CONFERENCE LOCATION");
            listKeys.Add("CONFERENCE NAME");
            listKeys.Add("CORRESPONDENCE ADDRESS");
            listKeys.Add("DOCUMENT TYPE");
            listKeys.Add("DOI");
            listKeys.Add("EDITORS");
            listKeys.Add("INDEX KEYWORDS");
            listKeys.Add("ISBN");
            listKeys.Add("ISSN");
            listKeys.Add("LANGUAGE OF ORIGINAL DOCUMENT");
            listKeys.Add("PUBLISHER");
            listKeys.Add("REFERENCES");
            listKeys.Add("SPONSORS");
            listKeys.Add("SOURCE");
        }

        /// <summary>
        /// Builds "(alt1|alt2|alt3)" from listFirstNames on first use and returns the cached string
        /// afterwards, so every pattern that embeds it gets all three alternatives as one group.
        /// </summary>
        private static string PossibleFirstNames
        {
            get
            {
                if (possibleFirstNames == "")
                {
                    possibleFirstNames = "(";
                    for (int i = 0; i < listFirstNames.Length; i++)
                    {
                        possibleFirstNames += listFirstNames[i];
                        if (i < listFirstNames.Length - 1) possibleFirstNames += "|";
                    }
                    possibleFirstNames += ")";
                }
                return possibleFirstNames;
            }
        }

        /// <summary>
        /// Only checks that the first line starts with "Scopus". An empty file is not Scopus.
        /// </summary>
        internal static bool IsScopusFile(string path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                // ReadLine returns null for an empty file; the ?? turns that into "", which does
                // not start with "Scopus", so the method returns false.
                if ((sr.ReadLine() ?? "").StartsWith("Scopus"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads records until end of stream. Each record is 3 or 4 header lines up to the URL,
        /// then fields up to SOURCE or a blank gap. Any exception closes the reader before it
        /// propagates.
        /// </summary>
        public override DataCollection ParseFile(string file)
        {
            DataCollection dataCollection = new DataCollection();
            // Records the source file name in the collection alongside the parsed elements.
            dataCollection.FileNameList.Add(new InfoFiles(file));
            OpenReadFile(file);
            ReadNextLineNotEmpty();
            keyValuesRead keyValue;
            // Read two lines 
            lastLineReadFixed = LastLineRead; // first line
            // The reader is closed before each throw so a rejected file does not stay open.
            if (!lastLineReadFixed.StartsWith("Scopus")) // Expecting: "Scopus"
            {
                CloseReadFile();
                throw new Exception("Error parsing file " + file + ". Expected first line as: \"Scopus\". Line was read as: " + lastLineReadFixed);
            }
            ReadNextLineNotEmpty();
            lastLineReadFixed = LastLineRead; // second line
            // GetNextKeyValue splits at the first colon, so "EXPORT DATE: 5 Jun 2015" gives key
            // "EXPORT DATE" and values[0] "5 Jun 2015". Because this key is not in listKeys,
            // reading continues until a blank line or a listed key.
            keyValue = GetNextKeyValue();
            if (keyValue.key != "EXPORT DATE") // Expecting export date
            {
                CloseReadFile();
                throw new Exception("Error parsing file " + file + ". Expected second line as: \"EXPORT DATE:\". Líne was read as: " + lastLineReadFixed);
            }
            // The date is read in the English culture it is written in.
            try { dataCollection.exportDate = DateTime.Parse(keyValue.values[0], new CultureInfo("en-us")); }
            catch (Exception) { CloseReadFile(); throw; }

            bool oldFormat = dataCollection.exportDate < new DateTime(2015, 6, 1);
            oldFormat = true;
            // Moves to the first non-empty line after the header, which is the first line of the
            // first record.
            ReadNextLineNotEmpty();
            lastLineReadFixed = LastLineRead;
  
            while(!this.EndOfStream)
            {
                try
                {
                    
                    STICCIElement info = new STICCIElement();
                    bool readNext = true;
                    ArrayList headerLines = new ArrayList();
                    // Read the lines before the URL
                    do
                    {
                        headerLines.Add(LastLineRead);
                        ReadNextLine();
                    } while (LastLineRead != null && LastLineRead != "" && !LastLineRead.StartsWith("http://"));
                    // The loop exits on the URL line without adding it, so it is added here and
                    // becomes the last header entry.
                    if (LastLineRead.StartsWith("http://"))
                    {
                        headerLines.Add(LastLineRead);
                    }
                    ReadNextLineNotEmpty();
                    lastLineReadFixed = LastLineRead;
                    info.importedFrom = FormatFile.Scopus;
                    
                    string authorsLine = null;
                    string titleLine = null;
                    string yearLine = null;
                    string scopusURLLine = null;
                    int lineIndex = 0;
                    // The count includes the URL line, so 4 entries mean authors, title, source
                    // line and URL, and 3 entries mean a record without an authors line. Any other
                    // count stops parsing of the whole file.
                    if (headerLines.Count < 3 || headerLines.Count > 4)
                        throw new Exception("Error parsing file " + file + " in line " + numLine + ". Expected 2 or 3 lines before URL and found " + headerLines.Count);
                    // lineIndex only advances past the authors line when one exists, so title,
                    // source line and URL are read from the right positions in both layouts.
                    if (headerLines.Count == 4) authorsLine = (string)headerLines[lineIndex++];
                    titleLine = (string)headerLines[lineIndex++];
                    yearLine = (string)headerLines[lineIndex++];
                    scopusURLLine = (string)headerLines[lineIndex++];

                    if (authorsLine != null) info.listAuthors = ParseAuthorsInfo(authorsLine, oldFormat);
                    if (titleLine != null)
                    {
                        // The greedy match takes the text from the first "[" to the last "]".
                        // "Title [Original title]" gives documentTitleMoreInfo "Original title"
                        // and documentTitle "Title"; WriteTxt and WriteCSV join them back the same
                        // way.
                        Regex regEx = new Regex("\\[(?<value>.*)\\]");
                        if (regEx.Match(titleLine).Success)
                        {
                            info.documentTitleMoreInfo = regEx.Match(titleLine).Result("${value}");
                            info.documentTitle = titleLine.Replace("[" + info.DocumentTitleMoreInfo + "]", "").Trim();
                        }
                        else info.documentTitle = titleLine;
                    }
                    if (yearLine != null)
                    {
                        try
                        {
                            // Any failure inside ParseLine3 (a missing ")", a non-numeric year or
                            // page) is replaced by a message describing the expected layout and
                            // the current line number; the inner exception is not attached.
                            ParseLine3(ref info, yearLine);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error parsing file " + file + " in line " + numLine + ". Format of third line is: \"(XXXX) Title, Issue (Vol), pp.XX-XX. Cited X times\". ");
                        }
                    }
                    if (scopusURLLine != null) info.scopusURL = scopusURLLine;
                    // Positions on the first field line of the record if the header read left a
                    // blank or null line current.
                    if (LastLineRead == null || LastLineRead == "")
                        ReadNextLine();
                    lastLineReadFixed = LastLineRead;
                    // Each GetNextKeyValue call consumes one field and leaves lastLineReadFixed on
                    // the next field's text, or on a blank/null line when the record's fields are
                    // exhausted.
                    while (lastLineReadFixed != null && lastLineReadFixed != "")
                    {
                        keyValue = GetNextKeyValue();

                        // REFERENCES is handled here rather than in SaveData. Each value line may
                        // hold several references, and ParseLineReference splits one line into
                        // separate Reference objects.
                        if (keyValue.key == "REFERENCES")
                        {
                        
                            info.references = new List<Reference>();
                            foreach (string s in keyValue.values)
                            {
                                info.references.AddRange(ParseLineReference(s, oldFormat));
                            }
                        }
                        else
                        {
                            string key = keyValue.key;
                            SaveData(ref info, key, keyValue.values);
                            // SOURCE is the last field in a record, so the loop ends here.
                            // GetNextKeyValue has already read the line after it, so readNext is
                            // cleared to avoid skipping a line.
                            if (key == "SOURCE")
                            {
                                readNext = false;
                                break;
                            }
                        }
                        
                        // A single blank line between fields is skipped and the loop continues if
                        // the next line has text; two blank lines in a row end the record's
                        // fields.
                        if (lastLineReadFixed == null || lastLineReadFixed == "")
                        {
                            ReadNextLine();
                            lastLineReadFixed = LastLineRead;
                        }
                    }
                    // The element is added whether the record ended at SOURCE or at a blank gap.
                    dataCollection.elements.Add(info);
                    // Only when SOURCE did not end the record is the next non-empty line read
                    // here. After SOURCE, the blank-line check below moves past the gap to the
                    // next record's first line.
                    if (readNext)
                    {
                        ReadNextLineNotEmpty();
                        lastLineReadFixed = LastLineRead;
                    }
                    if (lastLineReadFixed != null && lastLineReadFixed == "")
                    {
                        ReadNextLineNotEmpty();
                        lastLineReadFixed = LastLineRead;
                    }
                }
                catch (Exception ex) 
                {
                    // Any error inside a record closes the reader before the exception leaves
                    // ParseFile, so no partial collection is returned.
                    CloseReadFile();
                    throw ex;
                }
            }
                    
            CloseReadFile();
            return dataCollection;
        }
            


       
        /// <summary>
        /// Chooses between the "Family, I., Family, I." layout (old) and the "Family I., Family I."
        /// layout (new). Both return null for a blank line rather than an empty list.
        /// </summary>
        public static List<AuthorInfo> ParseAuthorsInfo(string line, bool oldFormat = true)
        {
            if (oldFormat) return ParseAuthorsInfoOLD(line);
            else return ParseAuthorsInfoNEW(line);
        }
        /// <summary>
        /// Per author, the family name is the text before the first " X." (space, optional
        /// capitals, period). The rest, up to the next comma, becomes the first name with periods
        /// removed. "Smith J.K., Doe A." yields ("Smith", "JK") and (" Doe", "A"), since the family
        /// name is not trimmed here. With no " X." match, the family name is left unset and the
        /// whole chunk becomes the first name.
        /// </summary>
        public static List<AuthorInfo> ParseAuthorsInfoNEW(string line) // New format
        {
            string remainingLine = FixAuthorData(line);
            if (remainingLine == null || remainingLine.Trim() == "") return null;
            int pos = 0;
            List<AuthorInfo> listAuthors = new List<AuthorInfo>();
            while (remainingLine != "")
            {
                AuthorInfo authorInfo = new AuthorInfo();
                //Family name starts at the firstLetter of the firstName until the last letter of the family name.

                // xxx YYY.
                Regex reg = new Regex("\\s[A-Z]*[.]");
                Match match = reg.Match(remainingLine);
                if (match.Success)
                {
                    pos = match.Index;
                    authorInfo.familyName = remainingLine.Substring(0, pos);
                    remainingLine = remainingLine.Substring(pos + 1);
                }
                pos = remainingLine.IndexOf(',');
                // xxx ZZZ, a.b.c.
                if (pos != -1)
                {
                    authorInfo.firstName = remainingLine.Substring(0, pos).Replace(".", "").Trim();
                    remainingLine = remainingLine.Substring(pos + 1);
                }
                else
                {
                    // xxx ZZZ a.b.c.
                    authorInfo.firstName = remainingLine.Replace(".", "").Trim();
                    remainingLine = "";

                }
                listAuthors.Add(authorInfo);
            }
            return listAuthors;
        }

        /// <summary>
        /// Reads alternating comma-separated family names and initials. "Smith, J.K., Doe, A."
        /// yields ("Smith", "JK") and ("Doe", "A"). With an odd number of parts, as in "Smith, J.,
        /// Doe", the last author gets family name "Doe" and an empty first name.
        /// </summary>
        public static List<AuthorInfo> ParseAuthorsInfoOLD(string line)
        { 		
            string remainingLine = FixAuthorData(line);
            if (remainingLine == null || remainingLine.Trim() == "") return null;

            List<AuthorInfo> listAuthors = new List<AuthorInfo>();
            while (remainingLine != "")
            {
                AuthorInfo authorInfo = new AuthorInfo();
                int pos = remainingLine.IndexOf(',');
                // With no comma, the whole remaining text is the family name.
                if (pos == -1) pos = remainingLine.Length;
                authorInfo.familyName = remainingLine.Substring(0, pos).Trim();
                // Math.Min keeps the Substring in range when no comma was found and pos equals the
                // length, leaving remainingLine empty instead of throwing.
                remainingLine = remainingLine.Substring(Math.Min(pos + 1, remainingLine.Length));

                pos = remainingLine.IndexOf(',');
                if (pos != -1)
                {
                    authorInfo.firstName = remainingLine.Substring(0, pos).Replace(".", "").Trim();
                    remainingLine = remainingLine.Substring(pos + 1);
                }
                else
                {
                    authorInfo.firstName = remainingLine.Replace(".", "").Trim();
                    remainingLine = "";

                }
                listAuthors.Add(authorInfo);
            }
            return listAuthors;
        }

        /// <summary>
        /// Removes a run of lowercase letters or apostrophes, with any spaces, that directly
        /// follows a period, keeping the period. "Silva, J.da, Doe, A." becomes "Silva, J., Doe,
        /// A.", so the author parsers see initials followed by a comma. Input without such a run is
        /// returned unchanged.
        /// </summary>
        public static string FixAuthorData(string author)
        {
            string fixedEntry = "";
          
            Regex regEx = new Regex("[.]([a-z']\\s*)+");
            Match match = regEx.Match(author);
            if (!match.Success) return author;
            while (match.Success)
            {
                fixedEntry = fixedEntry + author.Substring(0, match.Index) + ".";
                author = author.Substring(match.Index + match.Length);
                match = regEx.Match(author);
            }
            fixedEntry += author;
            return fixedEntry;
        }


        /// <summary>
        /// data is the List&lt;string&gt; produced by GetNextKeyValue. Keys with no case, such as
        /// EXPORT DATE, are ignored, and most cases keep only the first value line.
        /// </summary>
        private void SaveData(ref STICCIElement element, string key, object data)
        {
            List<string> values = (List<string>)data;
            switch (key)
            {
                // Each affiliation value line becomes one FullAddress, replacing any list set
                // earlier for this element.
                case "AFFILIATIONS":
                    element.authorAddress = new List<FullAddress>();
                    foreach (string s in values)
                    {
                        element.authorAddress.Add(new FullAddress(s));
                    }
                    break;
                // ParseFile handles REFERENCES itself and does not route that key here.
                case "REFERENCES":
                    element.references = (List<Reference>)data;
                    break;

                case "ABBREVIATED SOURCE TITLE":
                    if(values.Count > 0) element.abreviatedSourceTitle = values[0];
                    break;

                case "ABSTRACT":
                    // The whole list is kept, because an abstract can span several lines.
                    if(values.Count > 0) element.abstractInfo = values;
                    break;

                case "AUTHOR KEYWORDS":
                    if (values.Count > 0)
                    {
                        element.authorKeywords = SplitAndTrim(values[0], ",;");
                    }
                    break;

                case "CODEN":
                    if (values.Count > 0)  element.codeN = values[0];
                    break;

                case "CONFERENCE CODE":
                    if (values.Count > 0) element.conferenceCode = values[0];
                    break;

                case "CONFERENCE DATE":
                    if (values.Count > 0) element.conferenceDate = values[0];
                    break;

                case "CONFERENCE LOCATION":
                    if (values.Count > 0) element.conferenceLocation = values[0];
                    break;

                case "CONFERENCE NAME":
                    if (values.Count > 0) element.conferenceTitle = values[0];
                    break;

                case "CORRESPONDENCE ADDRESS":
                    if (values.Count > 0)
                    {
                        // The first item from SeparateEmail becomes the reprint address and the
                        // second, when present, becomes the e-mail address.
                        List<string> address = SeparateEmail(values[0]);
                        element.reprintAddress = address[0];
                        if (address.Count > 1) element.emailAddress = address[1];
                    }
                    break;

                case "DOCUMENT TYPE":
                    if (values.Count > 0)
                    {
                        // documentType and originalPublicationType end up referring to the same
                        // DocumentTypeScopus instance.
                        element.documentType = new DocumentTypeScopus(values[0]);
                        element.originalPublicationType = element.documentType;
                    }
                    break;

                case "DOI":
                    if (values.Count > 0) element.digitalObjectIdentifier = values[0];
                    break;

                case "EDITORS":
                    if (values.Count > 0) element.listEditors = values;
                    break; 

                case "INDEX KEYWORDS":
                    element.indexKeywords = SplitAndTrim(values[0], ';');
                    break;

                case "ISBN":
                    if (values.Count > 0) element.isbn = values[0];
                    break;

                case "ISSN":
                    if (values.Count > 0) element.issn = values[0];
                    break;

                case "LANGUAGE OF ORIGINAL DOCUMENT":
                    if (values.Count > 0) element.language = values[0];
                    break;

                case "PUBLISHER":
                    if (values.Count > 0)
                    {
                        // The publisher line is split at its first comma. "Elsevier, Amsterdam"
                        // gives publisher "Elsevier" and publisherAddress "Amsterdam"; WriteTxt
                        // writes them back joined by ", ".
                        string line = values[0];
                        int pos = line.IndexOf(',');
                        if (pos >= 0)
                        {
                            element.publisherAddress = line.Substring(pos + 1).Trim();
                            line = line.Substring(0, pos).Trim();
                        }
                        element.publisher = line;
                    }
                    break;

                case "SPONSORS":
                    if (values.Count > 0) element.conferenceSponsors = values[0];
                    break;
                // SOURCE stores nothing; ParseFile checks this key to end the record.
                case "SOURCE":
                        break;
                   
            }
        }

        /// <summary>
        /// Finds where each reference's author list starts in a REFERENCES line. One pattern
        /// matches runs of "Family, I., " (old) or "Family I., " (new); the other matches
        /// initials-first runs ending in "and I. Family, ". openMode makes the trailing "and ..."
        /// group optional for text that holds a single reference. If one name sits alone between
        /// two matches, it is joined into the previous block instead of starting a new one.
        /// </summary>
        public static List<AuthorsInReference> FindAuthorsBlocks(string strInput, bool openMode, bool oldFormat = true)
        {
            List<AuthorsInReference> authorsList = new List<AuthorsInReference>();
            try
            {
                // PARTE NOVA - Se tem o nome inteiro, é um autor.
                string regFullNames;
                // In the old format, "Smith, J., Doe, A., " is matched as a single run because of
                // the trailing +, so consecutive authors of one reference form one block.
                if (oldFormat) regFullNames = "(" + PossibleFirstNames + ",\\s" + initials + ",\\s)+";
                else regFullNames = "(" + PossibleFirstNames + "\\s" + initials + ",\\s)+"; // new format
                // PARTE VELHA - Se só tem o sobrenome, é preciso ter tb o último nome completo.
                string regLastNames;
                if (oldFormat) regLastNames = "(" + initials2 + "(" + listFirstNames[0] + "|[A-Z][.]),\\s)+(and\\s" + initials2 + listFirstNames[0] + ",\\s)+";
                else regLastNames = "(" + initials2 + "(" + listFirstNames[0] + "|[A-Z][.])\\s)+(and\\s" + initials2 + listFirstNames[0] + "\\s)+"; // new format


                if (openMode)// If, it's the last one: Accepts only last name
                {
                    if(oldFormat) regLastNames = "(" + initials2 + "(" + listFirstNames[0] + "|[A-Z][.]),\\s)+(and\\s" + initials2 + listFirstNames[0] + ",\\s)*";
                    else regLastNames = "(" + initials2 + "(" + listFirstNames[0] + "|[A-Z][.])\\s)+(and\\s" + initials2 + listFirstNames[0] + "\\s)*"; // new format
                }
                // PARTE NOVA - Separa a string
                Regex regInitialsExp = new Regex("(" + regFullNames + "|" + regLastNames + ")");
                // Matches are found in LatinToAscii's version of the input, while the resulting
                // indices are used to cut strInput itself.
                MatchCollection matches = regInitialsExp.Matches(LatinToAscii(strInput));
                if (matches.Count >= 1)
                {
                    // PARTE VELHA - Agora que já separou, identifica.
                    string regInitialsFinal2;
                    // Single-name pattern used to check the text between blocks: either "Family,
                    // I., " / "Family I., " with an optional middle capital, or a bare family name
                    // from firstNameBase.
                    if (oldFormat) regInitialsFinal2 = "(" + firstNameBase + ")(\\s[A-Z])?,\\s" + initials + ",\\s";
                    else regInitialsFinal2 = "(" + firstNameBase + ")(\\s[A-Z])?\\s" + initials + ",\\s";
                    string regInitialsFinal3 = firstNameBase;
                    regInitialsExp = new Regex("(" + regInitialsFinal2 + "|" + regInitialsFinal3 + ")");
                    // When the first author block does not start at index 0, the text before it is
                    // checked against a single-name pattern. If that text is exactly one name, the
                    // entry starts at 0. Otherwise the matched block is kept, and the leading text
                    // becomes its own block in ParseLineReference. Later blocks follow either way.
                    if (matches[0].Index > 0)
                    {
                        Match matchLastEntry = regInitialsExp.Match(strInput.Substring(0, matches[0].Index));

                        AuthorsInReference author;
                        // The match covers all of the leading text only if it starts at index 0
                        // and its length equals that text's length. In that case the entry records
                        // position 0 with just that leading name as its text.
                        if (matchLastEntry.Success && matchLastEntry.Length == matches[0].Index)
                        {
                            author.pos = 0;
                            author.strAuthor = strInput.Substring(0, matchLastEntry.Length);
                            authorsList.Add(author);
                        }
                        else
                        {
                            author.pos = matches[0].Index;
                            author.strAuthor = strInput.Substring(matches[0].Index, matches[0].Value.Length);
                            authorsList.Add(author); // Add author stored only after entry.
                        }
                    }
                    else
                    {
                        AuthorsInReference author;
                        author.pos = matches[0].Index;
                        author.strAuthor = strInput.Substring(matches[0].Index, matches[0].Value.Length);
                        authorsList.Add(author);
                    }

                    // Each later match either extends the last entry, when the gap before it is
                    // exactly one name, or starts a new entry at its own index. This keeps authors
                    // that the block patterns missed inside the same reference.
                    for (int j = 1; j < matches.Count; j++)
                    {
                        Match match = matches[j - 1];
                        int posEnd = match.Index + match.Value.Length;
                        Match matchLastEntry = regInitialsExp.Match(strInput.Substring(posEnd, matches[j].Index - posEnd));
                        // The gap is measured from the end of the previous match (posEnd) to the
                        // start of this one, and must be matched in full by the single-name
                        // pattern.
                        if (matchLastEntry.Success && matchLastEntry.Length == matches[j].Index - posEnd)
                        {
                            // Is meant to append the last entry the newly found author.
                            AuthorsInReference authorLast = authorsList[authorsList.Count - 1];
                            authorLast.strAuthor += strInput.Substring(posEnd + matchLastEntry.Index, matchLastEntry.Value.Length) + strInput.Substring(matches[j].Index, matches[j].Value.Length);
                            authorsList[authorsList.Count - 1] = authorLast;
                        }
                        else
                        {
                            AuthorsInReference author;
                            author.pos = matches[j].Index;
                            author.strAuthor = strInput.Substring(matches[j].Index, matches[j].Value.Length);
                            authorsList.Add(author);
                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }

            // Any exception during matching is swallowed, so callers receive the entries collected
            // before it, possibly none.
            return authorsList;
        }
        /// <summary>
        /// Cuts one REFERENCES value line into per-reference blocks at each author block's start,
        /// then parses each block. For the line "Smith, J., Doe, A., Title one (2001) J. A, 3;
        /// Brown, K., Title two (2002) J. B, 4", blocks start at "Smith" and at "Brown", giving two
        /// references. Without any author block, the whole line becomes one reference.
        /// </summary>
        public static List<Reference> ParseLineReference(string line, bool oldFormat = true)
        {
            List<Reference> references = new List<Reference>();

            string cleanLine = line.Trim();
            List<string> blocks = new List<string>();
            try
            {
                List<AuthorsInReference> BlocksFound = FindAuthorsBlocks(cleanLine, false, oldFormat);

                int lastPos = 0;
                if (BlocksFound.Count < 1) blocks.Add(cleanLine);
                else
                {
                    int pos = BlocksFound[0].pos;
                    if (pos != 0)
                    {
                        // Text before the first author block becomes a reference of its own,
                        // ending where that block begins.
                        blocks.Add(cleanLine.Substring(lastPos, pos));
                        lastPos = pos;
                    }
                    for (int i = 1; i < BlocksFound.Count; i++)
                    {
                        blocks.Add(cleanLine.Substring(lastPos, BlocksFound[i].pos - lastPos));
                        lastPos = BlocksFound[i].pos;
                    }
                    // The last block runs to the end of the line, so no text is dropped between
                    // blocks.
                    blocks.Add(cleanLine.Substring(lastPos));
                }

                // Any exception stops the loop and the references built so far are returned.
                foreach (string block in blocks) references.Add(ParseReference(block, oldFormat));
            }
            catch (Exception ex)
            {
            }
            
            return references;
        }
        /// <summary>
        /// Splits one reference around its year: author and title come before the year, and
        /// journal, volume, issue, pages, DOI, PII and other come after it. For "Smith, J., A study
        /// (1999) J. Phys., 12 (3), pp. 45-67" this yields author "Smith J.", title "A study", year
        /// 1999, journal "J. Phys.", vol "12", issue "3" and pages "45-67".
        /// </summary>
        private static Reference ParseReference(string line, bool oldFormat)
        {
            Regex reg = null;
            Match match = null;

            Reference reference = new Reference();
            reference.originalText = line;

            // Marker put in journal when ", ," shows the journal is empty. It stops the later
            // journal-from-other step from filling journal, and is cleared to "" afterwards.
            string journalBlank = "*{}=)(";
            if (line.EndsWith(";"))
                line = line.Substring(0, line.LastIndexOf(';'));
            try
            {
                // A parenthesised year such as "(1999)" is preferred; year gets its four digits.
                reg = new Regex("(?<year>[(]\\d{4}[)])");
                string strYear = null;
                if (reg.Match(line).Success)
                {
                    strYear = reg.Match(line).Result("${year}");
                    reference.year = int.Parse(strYear.Substring(1, 4));
                }
                // If not found yet, search in other way:
                if (strYear == null)
                {
                    // Fallback: the first four-digit run not touching other digits. In "12345 p.,
                    // 2001", "1234" is skipped because a digit follows it, and 2001 is taken.
                    reg = new Regex("(?<year>\\d{4})");
                    match = reg.Match(line);
                    while (match.Success)
                    {
                        if ((match.Index == 0 || !Char.IsDigit(line[match.Index - 1]))
                            && (match.Index + match.Length >= line.Length || !Char.IsDigit(line[match.Index + match.Length])))
                        {
                            strYear = match.Result("${year}");
                            reference.year = int.Parse(strYear);
                            break;
                        }
                        match = reg.Match(line, match.Index + match.Length);
                    }
                } 
                if (strYear != null)
                {
                    // Everything before the year text is searched for authors in open mode, since
                    // this text holds a single reference.
                    int posYear = line.IndexOf(strYear);
                    string strToRead = line.Substring(0, posYear);
                    List<AuthorsInReference> authors = FindAuthorsBlocks(strToRead, true, oldFormat);
                    if (authors.Count > 0)
                    {
                        reference.author = authors[0].strAuthor;
                        // Every occurrence of the author text is removed, and what remains becomes
                        // the title.
                        strToRead = strToRead.Replace(reference.author, "");
                    }
                    // Fallbacks when no author block was found. With "Smith J.. Title", the author
                    // is "Smith J." (up to the first period of "..") and the title is " Title".
                    // Otherwise everything before the last comma becomes the author.
                    if (reference.author == "")
                    {
                        int pd = strToRead.IndexOf("..");
                        if (pd != -1)
                        {
                            reference.author = strToRead.Substring(0, ++pd);
                            strToRead = strToRead.Substring(pd + 1);
                        }
                        if (reference.author == "")
                        {
                            int lastcomma = strToRead.LastIndexOf(',');
                            if (lastcomma != -1)
                            {
                                reference.author = strToRead.Substring(0, lastcomma);
                                strToRead = strToRead.Substring(lastcomma + 1);
                            }
                        }
                    }
                    if (reference.author != "")
                    {
                        // Commas become spaces and double spaces are collapsed once. "Smith, J., "
                        // becomes "Smith J. ", and the trailing space is trimmed at the end.
                        reference.author = reference.author.Replace(",", " ");
                        reference.author = reference.author.Replace("  ", " ");
                    }
                    reference.title = strToRead;
                    int pos = posYear + strYear.Length;

                    // A comma directly after the year is skipped so the remaining text does not
                    // start with one.
                    if (pos < line.Length && line[pos] == ',') pos++;
                    line = line.Substring(pos).Trim();

                    string patBlank = ", ,";
                    // With an empty title, ", " followed by "," in the post-year text marks an
                    // empty field. "Report title, , Tech. rep." gives title "Report title" and
                    // other " Tech. rep.", and journal gets the blank marker.
                    if (reference.title == "" && line.Contains(patBlank))
                    {
                        int endPos = line.IndexOf(patBlank);
                        reference.title = line.Substring(0, endPos);
                        reference.journal = journalBlank;
                        reference.other = line.Substring(endPos + patBlank.Length);
                    }
                    else
                    {
                        reference.other = line;
                    }
                    if (reference.title != "" && reference.title.Contains(", ,") && reference.other == "")
                    {
                        int pos2 = reference.title.IndexOf(", ,");
                        reference.other = reference.title.Substring(pos2 + 3);
                        reference.title = reference.title.Substring(0, pos2);
                    }
                    // Each pass cuts the last character, so a title ending in ",," loses both
                    // commas.
                    while (reference.title.EndsWith(","))
                    {
                        reference.title = reference.title.Substring(0, reference.title.LastIndexOf(','));
                    }
                }
                else reference.other = line;
                // When nothing followed the year, the title is split at its first comma. "Title,
                // Journal" gives title "Title," (comma stripped later) and other "Journal",
                // skipping one character after the comma. A title without a comma moves wholly to
                // other.
                if (reference.other == "")
                {
                    int posTitleEnd = reference.title.IndexOf(",");
                    if (posTitleEnd == -1)
                    {
                        //Title
                        reference.other = reference.title;
                        reference.title = "";

                    }
                    else
                    {
                        posTitleEnd++;
                        reference.other = reference.title.Substring(posTitleEnd + 1);
                        reference.title = reference.title.Substring(0, posTitleEnd);
                    }
                }
                // The match runs to the end of other, so anything after the PII marker, a DOI
                // included, becomes part of pii. The matched text is then removed from other.
                reg = new Regex(",\\s?PII\\s.*");
                match = reg.Match(reference.other);
                if (match.Success)
                {
                    reference.pii = match.Value;
                    int lastPos = reference.pii.IndexOf("PII ");
                    reference.pii = reference.pii.Substring(lastPos + 4);
                    if (reference.pii.EndsWith(","))
                    {
                        reference.pii = reference.pii.Substring(0, reference.pii.Length - 1);
                    }
                    reference.other = reference.other.Replace(match.Value, "");
                }
                // Same extraction as PII: doi is the text after "DOI " with one trailing comma
                // dropped, and the matched text is removed from other.
                reg = new Regex(",\\s?DOI\\s.*");
                match = reg.Match(reference.other);
                if (match.Success)
                {
                    reference.doi = match.Value;
                    int lastPos = reference.doi.IndexOf("DOI ");
                    reference.doi = reference.doi.Substring(lastPos + 4);
                    if (reference.doi.EndsWith(","))
                    {
                        reference.doi = reference.doi.Substring(0, reference.doi.Length - 1);
                    }
                    reference.other = reference.other.Replace(match.Value, "");
                }

                // Matches "pp. 45-67" or "pp 45-67". Trailing periods and commas are stripped, the
                // text after the first space is kept (" 45-67", trimmed later), and the match is
                // cut out of other.
                reg = new Regex("\\s?pp(.)? \\d+(-\\d+([.]?[,]?))*");
                match = reg.Match(reference.other);
                if (match.Success)
                {
                    string strPages = match.Value;
                    while (strPages.EndsWith(".") || strPages.EndsWith(",")) strPages = strPages.Substring(0, strPages.Length - 1);
                    strPages = strPages.Trim();
                    int posCut = strPages.IndexOf(" ");
                    reference.pages = strPages.Substring(posCut, strPages.Length - posCut);
                    if (match.Index + match.Length < reference.other.Length)
                        reference.other = reference.other.Substring(0, match.Index) + reference.other.Substring(match.Index + match.Length);
                    else
                        reference.other = reference.other.Substring(0, match.Index);
                }

                // Volume with an optional parenthesised issue, between commas. In "J. Phys., 12
                // (3),", issue is "3", vol is " 12 " (trimmed later), and journal is "J. Phys.",
                // the text before the match.
                reg = new Regex(",\\s*\\d+(\\s[(](\\w|[0-9]|-)+[)])?,");
                match = reg.Match(reference.other);
                if (match.Success)
                {
                    int pos1 = match.Value.IndexOf('(');
                    if (pos1 != -1)
                    {
                        int pos2 = match.Value.IndexOf(')', pos1 + 1);
                        reference.issue = match.Value.Substring(pos1 + 1, pos2 - pos1 - 1);
                    }
                    else
                        pos1 = match.Value.LastIndexOf(',');

                    reference.vol = match.Value.Substring(1, pos1 - 1);

                    reference.journal = reference.other.Substring(0, match.Index);
                    // The match is collapsed to "," and other keeps only what follows the journal.
                    // The leading comma is stripped further down.
                    reference.other = reference.other.Replace(match.Value, ",");
                    reference.other = reference.other.Substring(match.Index);

                }
                else
                {
                    // Without a volume match, journal is the text of other up to its first comma,
                    // or all of other. A journal that already holds the blank marker is instead
                    // cleared to "".
                    if (reference.journal == "")
                    {
                        int pos = reference.other.IndexOf(',');
                        if (pos != -1)
                        {
                            reference.journal = reference.other.Substring(0, pos);
                            reference.other = reference.other.Substring(pos + 1);
                        }
                        else
                        {
                            reference.journal = reference.other;
                            reference.other = "";
                        }
                    }
                    else if (reference.journal == journalBlank) reference.journal = "";
                }
                if (reference.title.StartsWith(",")) reference.title = reference.title.Substring(1);
                if (reference.title.EndsWith(",")) reference.title = reference.title.Substring(0, reference.title.Length - 1);

                reference.journal = reference.journal.Replace(", ,", ",");
                if (reference.journal.StartsWith(",")) reference.journal = reference.journal.Substring(1);
                if (reference.journal.EndsWith(",")) reference.journal = reference.journal.Substring(0, reference.journal.Length - 1);

                reference.other = reference.other.Trim();
                if (reference.other.StartsWith(",")) reference.other = reference.other.Substring(1);
                if (reference.other.EndsWith(",")) reference.other = reference.other.Substring(0, reference.other.Length - 1);

                reference.author = reference.author.Trim();
                reference.doi = reference.doi.Trim();
                reference.journal = reference.journal.Trim();
                reference.pages = reference.pages.Trim();
                reference.pii = reference.pii.Trim();
                reference.title = reference.title.Trim();
                reference.vol = reference.vol.Trim();

            }
            catch (Exception ex)
            {
                // On any exception, other holds the current value of line. That is the whole
                // reference without its trailing ";", or only the text after the year if that
                // split already ran; fields set before the exception are kept.
                reference.other = line;
            }
            return reference;

        }
        
        /// <summary>
        /// Parses the record's source line, e.g. "(1999) Journal Name, 12 (3), pp. 45-67. Cited 5
        /// times.". It takes the year, then strips comma-separated segments from the end while they
        /// parse as pages/citations or volume/issue. This example gives year 1999, pages 45 to 67,
        /// 5 citations, volume "12", issue "3" and publicationName "Journal Name".
        /// </summary>
        private void ParseLine3(ref STICCIElement info, string line)
        {
            int pos, posEnd;
            string strNumber;
            // Read line in format: (YEARPUBLISHED) Publication name, volume.
            if (line.StartsWith("("))
            {
                pos = 1;
                posEnd = line.IndexOf(')');
                strNumber = line.Substring(pos, posEnd - pos);
                // The text between the opening "(" and the first ")" must be an integer, otherwise
                // int.Parse throws and ParseFile reports the line format.
                info.yearPublished = int.Parse(strNumber); // Year published in

                if (posEnd != line.Length)
                    line = line.Substring(posEnd + 1).Trim();
                else
                    line = "";
            }
            // Search "Article in Press":
            Regex article = new Regex("(Article in Press(.)?( )?|( )?Article in Press(.)?)");
            // The "Article in Press" marker is removed before the comma scan so it does not end up
            // in a segment or the publication name.
            if (article.Match(line).Success)
            {
                info.documentType = new DocumentTypeClass(DocumentTypeClass.DocTypeEnum.ArticleInPress);
                line = line.Remove(article.Match(line).Index, article.Match(line).Length);
            }
            // Search for other possible information in last part of 2nd line.
            pos = line.LastIndexOf(',');
            while (pos != -1)
            {
                bool success = false;
                string strLast = line.Substring(pos + 1).Trim();
                line = line.Substring(0, pos).Trim();
                // An empty segment, as after a trailing comma, ends the scan with the text before
                // it left in line.
                if (strLast == null || strLast == "")
                {
                    break; // Reached end of 2nd line. Exit loop.
                }
                // If found page: Ends with "pp.xxx-yyy".
                if (!success && strLast.StartsWith("pp."))
                {
                    // The page range and the "e" edition are optional, but " Cited N time(s)." is
                    // required. "pp. 1-10. Cited 2 times." gives pages 1 and 10 and 2 citations; a
                    // "pp." segment that fails the pattern ends the scan.
                    Regex numberRegEx = new Regex("(pp. (?<begin>[0-9]*)-(?<end>[0-9]*)[.])?(e(?<edition>[0-9]*)[.])? Cited (?<cited>[0-9]*) time[s]?.");
                    Match page = numberRegEx.Match(strLast);
                    if (page.Success)
                    {
                        if (page.Result("${begin}") != null && page.Result("${begin}") != "")
                        {
                            info.beginningPage = int.Parse(page.Result("${begin}"));
                            info.endingPage = int.Parse(page.Result("${end}"));
                        }
                        if (page.Result("${edition}") != null && page.Result("${edition}") != "")
                        {
                            info.edition = int.Parse(page.Result("${edition}"));
                        }
                        if (page.Result("${cited}") != null && page.Result("${cited}") != "")
                        {
                            info.timesCited = int.Parse(page.Result("${cited}"));
                        }
                        success = true;
                    }
                }
                
                // If not found page and starts with number, it's volume info.
                else if (!success && Char.IsDigit(strLast[0]))
                {
                    // A segment counts as volume only if every character before "(" is a digit,
                    // "-" or space. "12-13 (4)" gives volume "12-13" and issue "4", while "2nd
                    // ed." ends the scan.
                    bool successnum = true;
                    pos = 0;
                    posEnd = strLast.IndexOf('(');
                    if (posEnd == -1) posEnd = strLast.Length;
                    for (int i = pos; i < posEnd; i++)
                    {
                        if (!Char.IsDigit(strLast[i]) && strLast[i] != '-' && strLast[i] != ' ')
                        {
                            successnum = false;
                            break;
                        }
                    }
                    if (successnum)
                    {
                        strNumber = strLast.Substring(pos, posEnd - pos).Trim();
                        info.volume = strNumber; // 2=Volume.
                        if (posEnd != strLast.Length) strLast = strLast.Substring(posEnd).Trim();
                        else strLast = ""; 
                        if (strLast != null && strLast.StartsWith("("))
                        {
                            pos = 1;
                            posEnd = strLast.IndexOf(')');
                            strNumber = strLast.Substring(pos, posEnd - pos);
                            info.issue = strNumber; // 3=Issue.
                        }
                        success = true;
                    }
                }
                // The next comma is found before the success test. On failure the segment is put
                // back with ", " and the loop ends, so the publication name keeps any
                // comma-containing text that did not parse.
                pos = line.LastIndexOf(',');
                if (success == false)
                {
                    line = line + ", " + strLast;
                    break;
                }
            }
            info.publicationName = line;
        }
        #region METODOS AUXILIARES

        /// <summary>
        /// Joins the strings with no separator; an empty list gives "".
        /// </summary>
        string ConcatenateListStrings(List<string> list)
        {
            string resultstr = "";
            foreach (string s in list)
                resultstr += s;
            return resultstr;
        }

        /// <summary>
        /// The unread remainder of the current line, shared by ParseFile and GetNextKeyValue. Each
        /// call consumes part of it, and ParseFile reloads it from LastLineRead when it becomes
        /// blank.
        /// </summary>
        string lastLineReadFixed;
        private List<string> listKeys;
        /// <summary>
        /// Takes the key from the text before the first colon, then collects value lines until a
        /// blank line, a line starting with a listed upper-case key, or a listed key later on the
        /// same line. On return, lastLineReadFixed holds the start of the next field or a
        /// blank/null line. A line without a colon throws.
        /// </summary>
        keyValuesRead GetNextKeyValue()
        {
            keyValuesRead keyValue = new keyValuesRead();
            keyValue.values = new List<string>();
            int posSep = lastLineReadFixed.IndexOf(':');
            // Expecting to find a field
            if (posSep == -1) throw new Exception("Expecting field in line " + numLine + " but found: " + lastLineReadFixed);
            keyValue.key = lastLineReadFixed.Substring(0, posSep);
            lastLineReadFixed = lastLineReadFixed.Substring(posSep + 1).Trim();
            // Read all values from this field until there are no more values
            while (true)
            {
                Regex rexit = new Regex("([A-Z]+ )*[A-Z]+:"); // Search next category name: "XXXX XXXX:"
                Match mExit = rexit.Match(lastLineReadFixed);
                // A key in mid-line only ends the value if it appears after index 0 and is listed.
                // Inside REFERENCES only "CORRESPONDENCE ADDRESS:" counts, and elsewhere "ISBN:"
                // does not. "English ABBREVIATED SOURCE TITLE: J. Phys." stores "English " and
                // leaves "ABBREVIATED SOURCE TITLE: J. Phys." for the next call.
                if (mExit.Success && mExit.Index > 0 && (keyValue.key == "REFERENCES" && mExit.Value == "CORRESPONDENCE ADDRESS:" || keyValue.key != "REFERENCES" && mExit.Value != "ISBN:" && listKeys.Contains(mExit.Value.Substring(0, mExit.Value.Length - 1).Trim())))
                {
                    keyValue.values.Add(lastLineReadFixed.Substring(0, mExit.Index));
                    lastLineReadFixed = lastLineReadFixed.Substring(mExit.Index);
                }
                else
                {
                    // A line beginning "coden " in any case is rewritten as "CODEN: ..." and ends
                    // this field, so the next call reads it as the CODEN field.
                    if (lastLineReadFixed.StartsWith("coden ", StringComparison.CurrentCultureIgnoreCase))
                    {
                        lastLineReadFixed = "CODEN: " + lastLineReadFixed.Substring(6);
                        break;
                    }
                    keyValue.values.Add(lastLineReadFixed);
                    ReadNextLine();
                    lastLineReadFixed = LastLineRead;
                }

                if (lastLineReadFixed == null || lastLineReadFixed == "")
                {
                    break; // Ran out of the end of file.
                }
                int posEnt = lastLineReadFixed.IndexOf(':');
                if (posEnt != -1)
                {
                    // Search next field.
                    string strField = lastLineReadFixed.Substring(0, lastLineReadFixed.IndexOf(':'));
                    // Only an all-upper-case listed key starts a new field. Any other line with a
                    // colon, such as an abstract line, continues the current value.
                    if (strField.ToUpper() == strField && listKeys.Contains(strField))
                    {
                        break;
                    }
                }
            }
            return keyValue;
        }
        #endregion
        /// <summary>
        /// Chooses CSV or the Scopus text layout; either way the output file is closed when writing
        /// ends.
        /// </summary>
        public override void Write(DataCollection dataCollection, string fileOut, bool writeInCSV)
        {
            if (writeInCSV)
            {
                WriteCSV(dataCollection, fileOut);
            }
            else
            {
                WriteTxt(dataCollection, fileOut);
            }
        }
        /// <summary>
        /// Writes one header row, then one row per element with fields in header order. Columns
        /// with no source data (Art. No., Page count, Authors with affiliations, Molecular Sequence
        /// Numbers, Chemicals/CAS, Tradenames, Manufacturers, Funding Details, PubMed ID) are left
        /// empty.
        /// </summary>
        private void WriteCSV(DataCollection dataCollection, string fileOut)
        {
            OpenWriteFile(fileOut); 
            WriteLine("Authors,Title,Year,Source title,Volume,Issue,Art. No.,Page start,Page end,Page count,Cited by,Link,Affiliations,Authors with affiliations,Abstract,Author Keywords,Index Keywords,Molecular Sequence Numbers,Chemicals/CAS,Tradenames,Manufacturers,Funding Details,References,Correspondence Address,Editors,Sponsors,Publisher,Conference name,Conference date,Conference location,Conference code,ISSN,ISBN,CODEN,DOI,PubMed ID,Language of Original Document,Abbreviated Source Title,Document Type,Source");
            try
            {
                foreach (STICCIElement element in dataCollection.Elements)
                {
                    // authors
                    string stringauthors = "";
                    foreach (AuthorInfo author in element.ListAuthors)
                    {
                        // Authors are written as "Family Initials", joined by ", ", with the final
                        // separator removed.
                        stringauthors += author.FamilyName;
                        if (author.FirstName != null && author.FirstName != "") stringauthors = stringauthors + " " + author.Initials;
                        stringauthors += ", ";
                    }
                    if (stringauthors.EndsWith(", ")) stringauthors = stringauthors.Substring(0, stringauthors.Length - 2).Trim();

                    // Title and year follow; zero or negative year, pages and citation counts are
                    // written as empty cells.
                    Write(AddQuotesAndComma(stringauthors));
                    // title
                    string title = element.DocumentTitle;
                    if (element.DocumentTitleMoreInfo != null) title += " [" + element.DocumentTitleMoreInfo + "]";

                    Write(AddQuotesAndComma(title));
                    //year = "1990"
                    if ( element.yearPublished > 0) Write(element.yearPublished);
                    Write(",");
                    // source_title
                    Write(AddQuotesAndComma(element.PublicationName));
                    //volume = "36"
                    if (element.volume != "") Write(element.volume);
                    Write(",");
                    // issue = "3"
                    if(element.Issue != "") Write(element.Issue);
                    

                    
                    Write(",");
                    //art_no
                    Write(",");
                    //page_start = "351"

                    if (element.beginningPage> 0) Write(element.beginningPage);
                    Write(",");
                    //page_end
                    if (element.endingPage> 0) Write(element.endingPage);
                    Write(",");
                    //page_count = null,
                    Write(",");
                    //cited_by = "70"
                    if (element.TimesCited > 0) Write(element.TimesCited);
                    Write(",");
                    // link
                    if (element.scopusURL != null && element.scopusURL != "") Write(AddQuotes(element.scopusURL));
                    Write(",");
                    // affiliations
                    if (element.authorAddress != null && element.AuthorAddress.Count > 0)
                    {
                        // Affiliations go inside one quoted cell separated by "; " plus a newline;
                        // the quotes keep the embedded newlines inside the cell.
                        Write("\"");
                        for (int i = 0; i < element.AuthorAddress.Count; i++)
                        {
                            Write(element.AuthorAddress[i].GetFullAddressString());
                            if (i < element.AuthorAddress.Count - 1) Write("; ");
                            Write("\n");
                        }
                        Write("\"");
                    }
                    Write(",");
                    // authors_with_affiliations
                    Write(",");
                    if (element.AbstractInfo != null)
                    {
                        Write("\"");
                        // Abstract lines have embedded quotes doubled and are written one per line
                        // inside a single quoted cell.
                        foreach (string s in element.AbstractInfo) WriteLine(s.Replace("\"", "\"\""));
                        Write("\"");
                    }
                    Write(",");
                    // author_keywords
                    if (element.AuthorKeywords != null)
                    {
                        Write(AddQuotes(string.Join("; ", element.AuthorKeywords)));
                    }

                    Write(",");
                    // index_keywords = "",
                    if (element.IndexKeywords != null)
                    {
                        Write(AddQuotes(string.Join("; ", element.IndexKeywords)));
                    }
                    Write(",");
                    // molecular_sequence_numbers = "",
                    Write(",");
                    // chemicals_cas = "",
                    Write(",");
                    // tradenames = "",
                    Write(",");
                    // Manufacturers = "",
                    Write(",");
                    // Funding_Details = null,
                    Write(",");
                    // references
                    if (element.references != null && element.references.Count > 0)
                    {
                        Write("\"");
                        foreach (Reference r in element.references)
                        {
                            // All references share one quoted cell, each followed by "; ".
                            Write(GetReferenceString(r) + "; ");
                        }
                        Write("\"");
                    }
                    Write(",");
                    // correspondence_address
                    if (element.reprintAddress != null)
                    {
                        Write("\""+element.reprintAddress);
                        if (element.EmailAddress != null) Write("; email: " + element.EmailAddress);
                        Write("\"");
                    }
                    Write(",");
                    // editors = null,
                    if (element.ListEditors != null)
                    {
                        Write("\"");
                        foreach (string s in element.ListEditors) Write(s);
                        Write("\"");
                    }
                    Write(",");
                    // sponsors = "Stanford University",
                    if (element.ConferenceSponsors != null) Write(AddQuotes(element.ConferenceSponsors));
                    Write(",");
                    // publisher = "Elsevier",
                    if (element.Publisher != null) Write(AddQuotes(element.Publisher));
                    Write(",");
                    // conference_name = null,
                    if (element.ConferenceTitle != null) Write(AddQuotes(element.ConferenceTitle));
                    Write(",");
                    // conference_date = null,
                    if (element.ConferenceDate != null) Write(AddQuotes(element.ConferenceDate));
                    Write(",");
                    // conference_location = null,  
                    if (element.ConferenceLocation != null) Write(AddQuotes(element.ConferenceLocation));
                    Write(",");
                    // conference_code = null, 
                    if (element.ConferenceCode != null) Write(AddQuotes(element.ConferenceCode));
                    Write(",");

                    // issn = "01650114"
                    if (element.ISSN != null) Write(element.ISSN);
                    Write(",");
                    // isbn = null,
                    if (element.ISBN != null) Write(element.ISBN);
                    Write(",");
                    // coden = "FSSYD",
                    if (element.CodeN != null) Write(element.CodeN);
                    Write(",");
                    // doi = null,
                    if (element.DigitalObjectIdentifier != null) Write(element.DigitalObjectIdentifier);
                    Write(",");
                    // pubmed_id = null,
                    Write(",");
                    // language_of_original_document = "English",
                    if (element.Language != null) Write(AddQuotes(element.Language));
                    Write(",");
                    // abbreviated_source_title = "Fuzzy sets syst.",
                    if (element.AbreviatedSourceTitle != null) Write(AddQuotes(element.AbreviatedSourceTitle));
                    Write(",");
                    // document_type = "Article",
                    if (element.DocumentType != null) Write(DocumentTypeScopus.GetDocTypeNameScopus( element.DocumentType));
                    Write(",");
                    // source too
                    Write("Scopus\n");
                }
            }
            finally
            {
                // The file is closed even when writing an element throws.
                CloseWriteFile();
            }
        }
        private string AddQuotes(string text)
        {
            // Embedded quotes are doubled for CSV. For null text, ?. yields null and the
            // concatenation gives an empty quoted value "\"\"".
            return "\"" + text?.Replace("\"", "\"\"") + "\"";
        }
        private string AddQuotesAndComma(string text)
        {
            return AddQuotes(text) + ",";
        }
        /// <summary>
        /// Produces the layout ParseFile reads: a "Scopus" line, the EXPORT DATE line, then for
        /// each element a blank line, the header lines (authors, title, source line, URL), a blank
        /// line, the fields, and "SOURCE: Scopus" to close the record.
        /// </summary>
        private void WriteTxt(DataCollection dataCollection, string fileOut)
        {
            try 
            {
                OpenWriteFile(fileOut);
                WriteLine("Scopus");
                // "%d" is the single-specifier day without a leading zero, so dates appear as "5
                // Jun 2015". An unset date (MinValue) is replaced with the current date.
                if (dataCollection.ExportDate != DateTime.MinValue) WriteLine("EXPORT DATE: " + dataCollection.ExportDate.ToString("%d MMM yyyy", new System.Globalization.CultureInfo("en-us")));
                else WriteLine("EXPORT DATE: " + DateTime.Now.ToString("%d MMM yyyy", new System.Globalization.CultureInfo("en-us")));
                
                foreach (STICCIElement info in dataCollection.Elements)
                {
                    WriteLine("");
                    string authorsLine = "";
                    if (info.ListAuthors != null)
                    {
                        foreach (AuthorInfo authorInfo in info.ListAuthors)
                        {
                            authorsLine += authorInfo.FamilyName;
                            // "Family, Initials" pairs joined by ", " match the layout
                            // ParseAuthorsInfoOLD reads.
                            if (authorInfo.FirstName != null && authorInfo.FirstName != "") authorsLine = authorsLine + ", " + authorInfo.Initials;
                            authorsLine += ", ";
                        }
                        if (authorsLine.EndsWith(", ")) authorsLine = authorsLine.Substring(0, authorsLine.Length - 2).Trim();
                        Write(authorsLine + "\n");
                    }
                    string title = info.DocumentTitle;
                    if (info.DocumentTitleMoreInfo != null) title += " [" + info.DocumentTitleMoreInfo + "]";
                    WriteLine(title);
                    // Writes the source line in the form ParseLine3 expects: "(1999) Journal, 12
                    // (3), pp. 45-67. Cited 5 times.", with the edition as "e5." after the page
                    // range.
                    if (info.yearPublished > 0) Write("(" + info.yearPublished.ToString() + ") ");
                    Write(info.PublicationName);
                    if (info.volume != null)
                    {
                        Write(", " + info.volume);
                        if (info.Issue != null && info.Issue != "") Write(" (" + info.Issue + ")");
                    }
                    if (info.beginningPage > 0)
                    {
                        Write(", pp. " + info.beginningPage.ToString());
                        if (info.endingPage > 0) Write("-" + info.endingPage.ToString() + ".");
                        if (info.edition > 0) Write("e" + info.Edition + ".");
                    }
                    if (info.TimesCited > 0) Write(" Cited " + info.TimesCited + (info.TimesCited == 1 ? " time." : " times."));
                    else Write(" ");
                    if (info.DocumentType != null)
                    {
                        switch (info.DocumentType.DocType)
                        {
                            case DocumentTypeClass.DocTypeEnum.ArticleInPress:
                                Write("Article in Press. ");
                                break;
                            default:
                                break;
                        }
                    }
                    Write("\n");
                    if (info.scopusURL != null) WriteLine(info.scopusURL);
                    // The blank line after the URL separates the header from the fields.
                    WriteLine("");
                    if (info.AuthorAddress != null && info.AuthorAddress.Count > 0)
                    {
                        Write("AFFILIATIONS: ");
                        for (int i = 0; i < info.AuthorAddress.Count; i++)
                        {
                            Write(info.AuthorAddress[i].GetFullAddressString());
                            if (i < info.AuthorAddress.Count - 1) Write("; ");
                            Write("\n");
                        }
                    }
                    if (info.AbstractInfo != null)
                    {
                        Write("ABSTRACT: ");
                        foreach (string s in info.AbstractInfo) WriteLine(s);
                    }
                    if (info.AuthorKeywords != null)
                    {
                        Write("AUTHOR KEYWORDS: ");
                        for (int i = 0; i < info.AuthorKeywords.Count; i++)
                        {
                            Write(info.AuthorKeywords[i]);
                            if (i < info.AuthorKeywords.Count - 1) Write("; ");
                        }
                        Write("\n");
                    }

                    if (info.IndexKeywords != null)
                    {
                        Write("INDEX KEYWORDS: ");
                        for (int i = 0; i < info.IndexKeywords.Count; i++)
                        {
                            Write(info.IndexKeywords[i]);
                            if (i < info.IndexKeywords.Count - 1) Write("; ");
                        }
                        Write("\n");
                    }
                    if (info.references != null && info.references.Count > 0)
                    {
                        Write("REFERENCES: ");
                        foreach (Reference r in info.references)
                        {
                            // Each reference goes on its own line ending "; ", so GetNextKeyValue
                            // returns one value line per reference.
                            Write(GetReferenceString(r));
                            Write("; \n");
                        }
                    }
                    if (info.reprintAddress != null)
                    {
                        Write("CORRESPONDENCE ADDRESS: " + info.reprintAddress);
                        if (info.EmailAddress != null) Write("; email: " + info.EmailAddress);
                        Write("\n");
                    }
                    if (info.Publisher != null)
                    {
                        Write("PUBLISHER: " + info.Publisher);
                        // Publisher and address are joined by ", ", which SaveData splits again at
                        // the first comma.
                        if (info.PublisherAddress != null) Write(", " + info.publisherAddress);
                        Write("\n");
                    }
                    if (info.ConferenceSponsors != null) WriteLine("SPONSORS: " + info.ConferenceSponsors);
                    if (info.ConferenceTitle != null) WriteLine("CONFERENCE NAME: " + info.ConferenceTitle);
                    if (info.ConferenceDate != null) WriteLine("CONFERENCE DATE: " + info.ConferenceDate);
                    if (info.ConferenceLocation != null) WriteLine("CONFERENCE LOCATION: " + info.ConferenceLocation);
                    if (info.ConferenceCode != null) WriteLine("CONFERENCE CODE: " + info.ConferenceCode);
                    if (info.ListEditors != null)
                    {
                        Write("EDITORS: ");
                        // Each editor value is written on its own line after the EDITORS key, one
                        // per stored value line.
                        foreach (string s in info.ListEditors) WriteLine(s);
                    }

                    if (info.ISSN != null) WriteLine("ISSN: " + info.ISSN);
                    if (info.ISBN != null) WriteLine("ISBN: " + info.ISBN);
                    if (info.CodeN != null) WriteLine("CODEN: " + info.CodeN);
                    if (info.DigitalObjectIdentifier != null) WriteLine("DOI: " + info.DigitalObjectIdentifier);
                    if (info.Language != null) WriteLine("LANGUAGE OF ORIGINAL DOCUMENT: " + info.Language);
                    if (info.AbreviatedSourceTitle != null) WriteLine("ABBREVIATED SOURCE TITLE: " + info.AbreviatedSourceTitle);
                    // The document type name is written as text; on re-reading, SaveData builds a
                    // DocumentTypeScopus from it.
                    if (info.DocumentType != null) WriteLine("DOCUMENT TYPE: " + info.DocumentType.DocTypeName);
                    WriteLine("SOURCE: Scopus");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The output file is closed whether writing succeeded or threw.
                CloseWriteFile();
            }
        }
        /// <summary>
        /// Rebuilds a reference as "Authors, Title (Year) Journal, Vol (Issue), pp. P, DOI D,
        /// Other", the layout ParseReference reads. A word ending in "." is followed by ", " only
        /// when it looks like initials, such
        /// as "J.K.".
        /// </summary>
        private string GetReferenceString(Reference refer)
        {
            string resultStr = "";
            // Splits the author text at spaces. A token ending in "," is kept as is, a plain word
            // gets ", ", and a token ending in "." gets ", " only when it looks like initials.
            // "Smith J.K. Jr." becomes "Smith, J.K., Jr. ". An empty Author yields a lone ", ".
            string[] authors = refer.Author.Split(new char[] { ' ' });
            foreach (string author in authors)
            {
                if(author.EndsWith(",")) resultStr = resultStr + author + " ";
                else if (author.EndsWith("."))
                {
                    bool allCaps = true;
                    for (int i = 0; i < author.Length - 1; i++)
                    {
                        // Initials must have no lowercase letters and a period at every odd index
                        // before the last character. "J.K." passes, while "Jr." fails because of
                        // the lowercase "r".
                        if ((author[i] >= 'a' && author[i] <= 'z') || (i % 2 == 1 && author[i] != '.'))
                        {
                            allCaps = false;
                            break;
                        }
                    }
                    if(allCaps) resultStr = resultStr + author + ", ";
                    else resultStr = resultStr + author + " ";
                }
                else  resultStr = resultStr + author + ", ";
            }
            if (refer.Title != "") resultStr = resultStr + refer.Title + " ";
            // The year is put in parentheses so ParseReference's "(dddd)" search finds it first.
            if (refer.Year > 0) resultStr += "(" + refer.Year + ") ";
            if (refer.Journal != "") resultStr = resultStr + refer.Journal + ", ";
            if (refer.Vol != "") resultStr += refer.Vol;
            if (refer.Issue != "") resultStr = resultStr + " (" + refer.Issue + ")";
            // Pages are written as ", pp. 45-67", which the page pattern in ParseReference
            // matches.
            if (refer.pages != "") resultStr = resultStr + ", pp. " + refer.pages;
            if (refer.Doi != "") resultStr = resultStr + ", DOI " + refer.Doi;
            if (refer.Other != "") resultStr = resultStr + ", " + refer.Other;
            return resultStr;
        }
    }
} 
