/*
 * Converts between RIS text records and the program's DataCollection of STICCIElement entries, and
 * also maps Web of Science document-type names. ParseFile opens the file, primes LastLineRead with
 * ReadNextLineNotEmpty, then calls GetNextKeyValue over and over. GetNextKeyValue matches one "XX
 * - value" tag line, gathers its continuation lines and repeated tags into one value list, and
 * leaves LastLineRead on the first line of the next tag. Each record must start with TY and runs
 * until ER; the tags between are mapped to element fields, and notes are recognised by phrase.
 * Write walks the elements and emits tags in a fixed order, with GetReferenceString building each
 * reference line, using layouts for pages, dates, ISSN/ISBN and notes that ParseFile's patterns
 * accept again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace STICCI
{
    /// <summary>
    /// Parser Class for files from the RIS format
    /// </summary>
    internal class ParserRIS : Parser
    {

        #region Static Methods

        /// <summary>
        /// Checks if the path selected is Valid
        /// </summary>
        internal static bool IsRISFile(string path)
        {
            // Any exception gives false rather than propagating: an unreadable or missing path, or
            // an empty file, where ReadLine returns null and the StartsWith call then throws.
            try
            {
                // Only the first line is read, and the using block closes the reader on every exit
                // path, including the early return true.
                using (StreamReader sr = new StreamReader(path))
                {
                    // A RIS format file always starts with "TY  -"
                    if (sr.ReadLine().StartsWith("TY  -"))
                        return true;
                }
            }
            catch (Exception) { }
            // Reached when the first line lacks the "TY  -" prefix or when reading failed.
            return false;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor of this class
        /// </summary>
        public ParserRIS() : base() { }
        #endregion

        #region parent class methods

        /// <summary>
        /// Parses the given file
        /// </summary>
        public override DataCollection ParseFile(string file)
        {
            // One collection per call, holding every record of the file; the export date found in
            // any record is stored on the collection itself, not on an element.
            DataCollection dataCol = new DataCollection();
            List<string> listDigitalObjectAuthorKeyword = new List<string>();

            // add to file list
            dataCol.FileNameList.Add(new InfoFiles(file));

            // The try/finally guarantees CloseReadFile runs whether parsing finishes or any tag
            // handler throws (unsupported DB source, bad number, bad date), so a failed parse
            // never leaves the reader open.
            try
            {
                // open the file for reading
                OpenReadFile(file);

                // read the first line
                ReadNextLineNotEmpty();

                // Each pass builds one element from a TY...ER record. Because GetNextKeyValue
                // reads ahead, after ER LastLineRead already holds the following line, so the loop
                // goes on while another non-empty line exists and stops at end of file (null) or
                // an empty line.
                do
                {
                    // The first line of every record must be TY; anything else aborts the whole
                    // parse with the line number and text in the message.
                    keyValuesRead keyValue = GetNextKeyValue();

                    STICCIElement stiEl = new STICCIElement();

                    //Read the document type
                    if (keyValue.key != "TY")
                        throw new Exception("Error reading line "+numLine+": Expected: \"TY\". Line contains: \""
                            + LastLineRead + "\"");

                    // The type comes from the first TY value; a later "Article in Press" note can
                    // still replace it.
                    stiEl.documentType = new DocumentTypeRIS(keyValue.values[0]);

                    // read the rest of the data
                    while (true)
                    {
                        // Returns the next tag with all its values and moves LastLineRead past
                        // them, so nothing else in this loop advances the reader.
                        keyValue = GetNextKeyValue();

                        // skip empty strings
                        if(keyValue.key == "ER")
                        {
                            // ER closes the element; its own value is ignored.
                            break;
                        }
                        else if (keyValue.values.Count == 1 && keyValue.values[0].Trim() == "")
                        {
                            // A tag whose only value is blank is dropped, so empty tags never
                            // overwrite a field or reach the note matching below.
                            continue;
                        }

                        switch (keyValue.key)
                        {
                            // Consecutive AU lines arrive as one value list, and the list is
                            // created only once, so every AU group in a record adds to the same
                            // authors.
                            case "AU":
                                if (stiEl.listAuthors == null)
                                stiEl.listAuthors = new List<AuthorInfo>();
                                   
                                    foreach (string authorString in keyValue.values)
                                    {
                                        AuthorInfo newAuthorInfo = new AuthorInfo();
                                        // The name is split at the first comma: "Smith, J.A."
                                        // gives familyName "Smith" and firstName "J.A.", the same
                                        // "Family, Initials" form that Write emits.
                                        int i = authorString.IndexOf(',');
                                        
                                        // no comma, is a non-roman character
                                        if (i == -1)
                                           i = authorString.Length-1;

                                        newAuthorInfo.familyName = authorString.Substring(0, i).Trim();
                                        newAuthorInfo.firstName = authorString.Substring(i + 1).Trim();
                                        
                                        stiEl.listAuthors.Add(newAuthorInfo);
                                    }
                                
                                break;
                            // For single-valued tags such as these, only the first value is kept;
                            // continuation lines gathered by GetNextKeyValue are dropped.
                            case "TI":
                            case "T1":
                                stiEl.documentTitle = keyValue.values[0];
                                break;
                            case "T2":
                                stiEl.documentTitleMoreInfo = keyValue.values[0];
                                break;
                            case "Y2":
                                stiEl.conferenceDate = keyValue.values[0];
                                break;
                            case "T3":
                                stiEl.conferenceTitle = keyValue.values[0];
                                break;
                            // Editors take the whole value list, replacing any earlier A2/ED group
                            // of the same record rather than adding to it.
                            case "A2":
                            case "ED":
                                stiEl.listEditors = keyValue.values;
                                break;
                            case "DB":
                                // The source name is compared lower-cased, so "Scopus" from Write
                                // is accepted; any other source throws and stops the parse of the
                                // file.
                                switch (keyValue.values[0].ToLower()) 
                                {
                                    case "scopus":
                                        stiEl.importedFrom = FormatFile.Scopus;
                                        break;
                                    default:
                                        throw new Exception("Source not supported");
                                }
                                break;
                            // The pattern is not anchored, so the first run of four digits is the
                            // year. "2010/05//" gives year 2010 and month "05"; "2010" alone
                            // leaves the month group empty, so publicationDateMonth stays unset.
                            // With several PY values, the last matching one wins.
                            case "PY":
                                //  (?<year>\d{4})/?((?<month>(\d{0,2}))/)?(((?<day>\d{0,2}))/)?(?<other>.*)
                                Regex regexpd = new Regex(@"(?<year>\d{4})/?((?<month>(\d{0,2}))/)?(((?<day>\d{0,2}))/)?(?<other>.*)");
                                foreach (string tempStr in keyValue.values)
                                {
                                    Match m = regexpd.Match(tempStr);
                                    if (m.Success)
                                    {
                                        // Exactly four digits are captured, so int.Parse here
                                        // cannot overflow or fail.
                                        stiEl.yearPublished = int.Parse(m.Result("${year}").Trim());
                                        if (m.Result("${month}") != "")
                                            stiEl.publicationDateMonth = m.Result("${month}").Trim();
                                    }
                                }
                                break;
                            case "DO":
                                stiEl.digitalObjectIdentifier = keyValue.values[0];
                                break;
                            case "N2":
                            case "AB":
                                stiEl.abstractInfo = keyValue.values;
                                break;
                            // Keywords are split on commas and semicolons into separate entries;
                            // each KW group replaces any earlier one of the same record.
                            case "KW":
                                stiEl.indexKeywords = SplitAndTrim(keyValue.values, ",;");
                                break;
                            case "SP":
                                // All three groups may be empty, so the pattern matches from the
                                // start of any value. "S123a" gives beginningPageExtraBefore "S",
                                // beginningPage 123 and beginningPageExtraAfter "a". A digit run
                                // beyond the int range makes int.Parse throw and aborts the parse.
                                Regex regex1 = new Regex(@"(?<lettersBefore>[^0-9]*)(?<numbers>[0-9]*)(?<lettersAfter>.*)");
                                Match m1 = regex1.Match(keyValue.values[0]);
                                if (m1.Success)
                                {
                                    if (m1.Result("${lettersBefore}") != "")
                                        stiEl.beginningPageExtraBefore = m1.Result("${lettersBefore}");
                                    if ((m1.Result("${numbers}") != "") )
                                        stiEl.beginningPage = int.Parse(m1.Result("${numbers}"));
                                    if (m1.Result("${lettersAfter}") != "")
                                        stiEl.beginningPageExtraAfter = m1.Result("${lettersAfter}");
                                }
                                else 
                                    stiEl.beginningPage = int.Parse(keyValue.values[0]);
                                break;
                            case "EP":
                                // Same split as SP, applied to the ending page: "e45" gives
                                // endingPageExtraBefore "e" and endingPage 45; the pieces are
                                // written back in that order by Write.
                                Regex regex2 = new Regex(@"(?<lettersBefore>^[^0-9]*)(?<numbers>[0-9]*)(?<lettersAfter>.*)");
                                Match m2 = regex2.Match(keyValue.values[0]);
                                if (m2.Success)
                                {
                                    if (m2.Result("${lettersBefore}") != "")
                                        stiEl.endingPageExtraBefore = m2.Result("${lettersBefore}");
                                    if ((m2.Result("${numbers}") != ""))
                                        stiEl.endingPage = int.Parse(m2.Result("${numbers}"));
                                    if (m2.Result("${lettersAfter}") != "")
                                        stiEl.endingPageExtraAfter = m2.Result("${lettersAfter}");
                                }
                                else
                                    stiEl.endingPage = int.Parse(keyValue.values[0]);
                                break;
                            case "RP":
                                // SeparateEmail divides the value; the first piece is the reprint
                                // address and a second piece, when present, is taken as the e-mail
                                // address.
                                List<string> emailArray = SeparateEmail(keyValue.values[0]);
                                stiEl.reprintAddress = emailArray[0];

                                if (emailArray.Count > 1)
                                    stiEl.emailAddress = emailArray[1];
                                break;
                            case "VL":
                                stiEl.volume = keyValue.values[0];
                                break;
                            case "IS":
                                stiEl.issue = keyValue.values[0];
                                break;
                            case "CY":
                                stiEl.publisherCity = keyValue.values[0];
                                break;
                            case "PB":
                                stiEl.publisher = keyValue.values[0];
                                break;
                            case "CP":
                                stiEl.publisherAddress = keyValue.values[0];
                                break;
                            case "SN":
                                {
                                    foreach(string tempStr in keyValue.values)
                                    {
                                        string valueStr = tempStr;

                                        // Every part is optional, so the pattern matches any value
                                        // and only the named groups decide what is kept. For
                                        // "1234-5678 (ISSN) ; 978000 (ISBN) " it yields issn
                                        // "1234-5678" and isbn "978000", which is the exact layout
                                        // Write produces; a value without the "(ISSN)" or "(ISBN)"
                                        // suffix sets neither field.
                                        Regex regex = new Regex(@"((?<valueIssn>.*)(?<issn> \(ISSN\)))?(( )*;( )*)?((?<valueIsbn>.*)(?<isbn> \(ISBN\)))?", RegexOptions.IgnoreCase);
                                        if (regex.Match(valueStr).Success)
                                        {
                                            if (regex.Match(valueStr).Result("${valueIssn}")!="" && regex.Match(valueStr).Result("${issn}")!="")
                                                stiEl.issn = regex.Match(valueStr).Result("${valueIssn}").Trim();
                                            if (regex.Match(valueStr).Result("${valueIsbn}")!= "" && regex.Match(valueStr).Result("${isbn}") != "")
                                                stiEl.isbn = regex.Match(valueStr).Result("${valueIsbn}").Trim();
                                        }
                                    }
                                    break;
                                }
                            case "AD":
                                // Each AD value becomes its own FullAddress, and all AD groups of
                                // a record add to one list.
                                if (stiEl.authorAddress == null)
                                    stiEl.authorAddress = new List<FullAddress>();
                                    foreach (string authorAdd in keyValue.values)
                                    {
                                        FullAddress newAF = new FullAddress(authorAdd);
                                        stiEl.authorAddress.Add(newAF);
                                    }
                                break;
                            case "UR":
                                stiEl.scopusURL =  keyValue.values[0];
                                break;
                            case "JF":
                                stiEl.publicationName = keyValue.values[0];
                                break;
                            case "J2":
                            case "JA":
                                stiEl.abreviatedSourceTitle = keyValue.values[0];
                                break;
                            case "LA":
                                stiEl.language = keyValue.values[0];
                                break;
                            // Notes and any tag not handled above land here. Only the first value
                            // is tested, against a fixed sequence of phrases; the first match sets
                            // its field and the break leaves the switch, so the order of the tests
                            // decides which field a note goes to. Phrases other than doi may
                            // appear anywhere in the value.
                            default:
                                {
                                    string stringVal = keyValue.values[0];
                                    Regex regexp;

                                    // A "Source: Scopus" note marks the element as
                                    // Scopus-imported, the same result as a DB tag.
                                    regexp = new Regex(@"Source: Scopus", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        stiEl.importedFrom = FormatFile.Scopus;
                                        break;
                                    }
                                    regexp = new Regex(@"Article in Press", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        // Replaces the type read from TY; Write emits this note
                                        // again whenever the element's type is ArticleInPress.
                                        stiEl.documentType = new DocumentTypeRIS(DocumentTypeClass.DocTypeEnum.ArticleInPress);
                                        break;
                                    }
                                    // Only the text after "CODEN: " is stored, trimmed; a note
                                    // with nothing after it still ends the matching without
                                    // setting codeN.
                                    regexp = new Regex(@"(?<CODEN>CODEN: )(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        if (regexp.Match(stringVal).Result("${CODEN}") != "" && regexp.Match(stringVal).Result("${value}") != "")
                                            stiEl.codeN = regexp.Match(stringVal).Result("${value}").Trim();
                                        break;
                                    }
                                    // This test for "doi" is checked after CODEN, and only at the
                                    // start of the note, so notes that merely contain a DOI, such
                                    // as references, reach their own tests below.
                                    regexp = new Regex(@"^(?<doi>doi)(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        if (regexp.Match(stringVal).Result("${doi}") != "" && regexp.Match(stringVal).Result("${value}") != "")
                                            stiEl.digitalObjectIdentifier = regexp.Match(stringVal).Result("${value}").Trim();
                                        break;
                                    }
                                    regexp = new Regex(@"(?<language>Language of Original Document:)(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        if (regexp.Match(stringVal).Result("${language}") != "" && regexp.Match(stringVal).Result("${value}") != "")
                                            stiEl.language = regexp.Match(stringVal).Result("${value}").Trim();
                                        break;
                                    }
                                    // The text after the label is split by SeparateEmail exactly
                                    // as an RP tag is, so a "Correspondence Address" note and RP
                                    // fill the same two fields.
                                    regexp = new Regex(@"(?<address>Correspondence Address:)(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        string address = regexp.Match(stringVal).Result("${value}");
                                        List<string> emailArray2 = SeparateEmail(address);
                                        stiEl.reprintAddress = emailArray2[0];

                                        if (emailArray2.Count > 1)
                                            stiEl.emailAddress = emailArray2[1];

                                        break;
                                    }
                                    // The first value holds the text after "References:"; each
                                    // further value is a continuation line gathered by
                                    // GetNextKeyValue, one reference per line, as Write lays them
                                    // out. Every line goes through
                                    // ParserScopus.ParseLineReference, and the list is recreated,
                                    // so a second References note replaces the first.
                                    regexp = new Regex(@"(?<References>References:)(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        stiEl.references = new List<Reference>();
                                        stiEl.references.AddRange(ParserScopus.ParseLineReference(regexp.Match(stringVal).Result("${value}").Trim(),true));
                                        for (int i = 1; i < keyValue.values.Count; i++)
                                        {
                                            stiEl.references.AddRange(ParserScopus.ParseLineReference(keyValue.values[i].Trim(),true));
                                        }
                                        break;
                                    }
                                    // "Cited By (since 1996):12" gives timesCited 12 and
                                    // citedSinceYear 1996; without the "(since ...)" part only
                                    // timesCited is set. Text after the colon that is not an
                                    // integer makes int.Parse throw.
                                    regexp = new Regex(@"(?<Citedby>Cited by )(\(since (?<year>\d+)\))?:(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        stiEl.timesCited = int.Parse(regexp.Match(stringVal).Result("${value}"));
                                        if (regexp.Match(stringVal).Result("${year}") != null && regexp.Match(stringVal).Result("${year}") != "")
                                            stiEl.citedSinceYear = int.Parse(regexp.Match(stringVal).Result("${year}"));
                                        break;
                                    }
                                    regexp = new Regex(@"(?<ExportDate>Export Date: )(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        // The date is read with en-US rules and stored on the
                                        // collection, so the last Export Date note in the file
                                        // applies to every element, and an unparseable date aborts
                                        // the parse.
                                        dataCol.exportDate = DateTime.Parse(regexp.Match(stringVal).Result("${value}"), new System.Globalization.CultureInfo("en-us"));
                                        break;
                                    }
                                    regexp = new Regex(@"(?<conferenceCode>Conference code: )(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        stiEl.conferenceCode = regexp.Match(stringVal).Result("${value}");
                                        break;
                                    }
                                    regexp = new Regex(@"(?<sponsors>Sponsors: )(?<value>.*)", RegexOptions.IgnoreCase);
                                    if (regexp.Match(stringVal).Success)
                                    {
                                        stiEl.conferenceSponsors = regexp.Match(stringVal).Result("${value}");
                                        break;
                                    }

                                    {
                                        // Notes that matched no phrase are kept verbatim with
                                        // their tag, so Write can emit them again; only the first
                                        // value survives.
                                        if (stiEl.otherInfo == null)
                                            stiEl.otherInfo = new List<OTHERINFO>();

                                        OTHERINFO obtherInfo;
                                        obtherInfo.key = keyValue.key;
                                        obtherInfo.value = stringVal;
                                        stiEl.otherInfo.Add(obtherInfo);
                                    }
                                    break;
                                }
                        }
                    }

                    // The element is added only after its ER line, so a parse that throws partway
                    // leaves nothing returned.
                    dataCol.elements.Add(stiEl);
                }
                while (LastLineRead != null && LastLineRead != "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, releasing the reader opened by OpenReadFile.
                CloseReadFile();
            }

            return dataCol;
        }

       
        /// <summary>
        /// Writes the data from the given dataCollection into the given file
        /// </summary>
        public override void Write(DataCollection dataCollection, string fileOut, bool writeInCSV)
        {
            // Like ParseFile, the try/finally ensures CloseWriteFile runs even when writing an
            // element throws.
            try
            {
                // open the file for writing
                OpenWriteFile(fileOut);

                // Every element becomes one record whose tags follow a fixed order, closed by an
                // ER line with a trailing space; that space gives GetNextKeyValue's pattern the
                // character it needs after the dash.
                foreach (STICCIElement stiEl in dataCollection.Elements)
                {
                    // document type
                    if (stiEl.DocumentType != null)
                        WriteLine("TY  - " + DocumentTypeRIS.GetDocTypeNameRIS(stiEl.DocumentType));

                    // documentTitle
                    if (stiEl.DocumentTitle != null)
                        WriteLine("TI  - " + stiEl.DocumentTitle);

                    if (stiEl.DocumentTitleMoreInfo != null)
                        WriteLine("T2  - " + stiEl.DocumentTitleMoreInfo);

                    // publicationName / sourceTitle
                    if (stiEl.PublicationName != null)
                    {
                        WriteLine("JF  - " + stiEl.PublicationName);
                    }

                    // abreviatedSourceTitle / ISO Source Abbreviation
                    if (stiEl.AbreviatedSourceTitle != null)
                        WriteLine("JA  - " + stiEl.AbreviatedSourceTitle);

                    // volume
                    if (stiEl.Volume != null)
                        WriteLine("VL  - " + stiEl.Volume);

                    // issue
                    if (stiEl.Issue != null)
                        WriteLine("IS  - " + stiEl.Issue);


                    // Pages are written only when the number is above zero, so the letter parts
                    // kept by ParseFile are written around it, as in "SP  - S123a".
                    if (stiEl.BeginningPage > 0)
                    {
                        Write("SP  - ");
                        if (stiEl.BeginningPageExtraBefore != null)
                            Write(stiEl.BeginningPageExtraBefore);
                        
                        Write(stiEl.BeginningPage.ToString());

                        if (stiEl.BeginningPageExtraAfter != null)
                            Write(stiEl.BeginningPageExtraAfter);

                        Write("\n");
                    }

                    if (stiEl.EndingPage > 0)
                    {
                        Write("EP  - ");
                        if (stiEl.EndingPageExtraBefore != null)
                            Write(stiEl.EndingPageExtraBefore);
                       
                        Write(stiEl.EndingPage.ToString());

                        if (stiEl.EndingPageExtraAfter != null)
                            Write(stiEl.EndingPageExtraAfter);

                        Write("\n");
                    }

                    // A month is written as year/month followed by "//", e.g. year 2010 and month
                    // "05" give "PY  - 2010/05//", which ParseFile's PY pattern splits back into
                    // year and month.
                    if (stiEl.yearPublished > 0)
                    {
                        string sy = stiEl.yearPublished.ToString();

                        if (stiEl.publicationDateMonth != null)
                            sy += "/" + stiEl.publicationDateMonth + "//";

                        WriteLine("PY  - " + sy);
                    }
                    
                    // digitalObjectIdentifier
                    if (stiEl.DigitalObjectIdentifier != null)
                        WriteLine("DO  - " + stiEl.DigitalObjectIdentifier);

                    // ISSN and ISBN share one SN line, each followed by its marker and joined by
                    // "; ", matching the SN pattern in ParseFile.
                    if (stiEl.ISSN != null || stiEl.ISBN != null)
                    {
                        Write("SN  - ");
                        if (stiEl.ISSN != null)
                            Write(stiEl.ISSN + " (ISSN) ");
                        if (stiEl.ISBN != null)
                        {
                            if (stiEl.ISSN != null)
                                Write("; ");
                            Write(stiEl.ISBN + " (ISBN) ");
                        }
                        Write("\n");
                    }

                    // author list
                    if (stiEl.ListAuthors != null)
                    {
                        // Authors are written as family name plus initials from the Initials
                        // property, not the full first name; an author with an empty first name
                        // gets the family name alone.
                        foreach (AuthorInfo authorTemp in stiEl.ListAuthors)
                        {
                            string tempStr = authorTemp.FamilyName;
                            if (authorTemp.FirstName != null && authorTemp.FirstName != "")
                                tempStr += ", " + authorTemp.Initials;

                            WriteLine("AU  - " + tempStr.Trim());
                        }
                    }

                        // authorAddress
                        if (stiEl.authorAddress != null)
                        {
                            foreach (FullAddress auth in stiEl.authorAddress)
                            {
                                WriteLine("AD  - " + auth.GetFullAddressString().Trim());
                            }
                        }
                       
                        // Only the first abstract line gets the "AB  - " prefix; the rest are bare
                        // lines, which GetNextKeyValue reads back as further values of AB.
                        if (stiEl.AbstractInfo != null)
                        {
                            Write("AB  - ");
                            foreach (string tempStr in stiEl.AbstractInfo)
                                Write(tempStr + "\n");
                        }

                        // Both author and index keywords are split on semicolons and commas and
                        // written as one KW line per word, so on reading they all end up in
                        // indexKeywords.
                        if (stiEl.AuthorKeywords != null)
                        {
                            List<string> tempList = SplitAndTrim(stiEl.AuthorKeywords, ";,");
                            foreach (string word in tempList)
                                WriteLine("KW  - " + word.Trim());
                        }

                        if (stiEl.IndexKeywords != null)
                        {
                            List<string> tempList = SplitAndTrim(stiEl.IndexKeywords, ";,");
                            foreach (string word in tempList)
                                WriteLine("KW  - " + word.Trim());
                        }

                        if (stiEl.ConferenceTitle != null)
                            WriteLine("T3  - " + stiEl.ConferenceTitle);
                        if (stiEl.ConferenceDate != null)
                            WriteLine("Y2  - " + stiEl.ConferenceDate);
                        if (stiEl.ConferenceLocation != null)
                            WriteLine("CY  - " + stiEl.ConferenceLocation);
                        if (stiEl.ListEditors != null)
                        {
                            foreach (string tempStr in stiEl.ListEditors)
                            {
                                WriteLine("ED  - " + tempStr.Trim());
                            }
                        }
                        if (stiEl.Publisher != null)
                            WriteLine("PB  - " + stiEl.Publisher);

                        if (stiEl.PublisherAddress != null)
                            WriteLine("CP  - " + stiEl.PublisherAddress);

                        // conferenceCode
                        if (stiEl.ConferenceCode != null)
                            WriteLine("N1  - Conference code:" + stiEl.ConferenceCode);

                        if (stiEl.timesCited > 0)
                        {
                            // Writes "Cited By (since N):C", the spacing the ParseFile pattern
                            // expects; the match ignores case.
                            Write("N1  - Cited By ");
                            if (stiEl.citedSinceYear > 0)
                                Write("(since " + stiEl.citedSinceYear.ToString() + ")");
                            
                            WriteLine(":" + stiEl.timesCited.ToString());
                        }

                        // exportDate
                        if (dataCollection.exportDate != DateTime.MinValue)
                        {
                            // The collection's export date is repeated in every record, written
                            // with en-US month names so ParseFile's en-US parse accepts it;
                            // DateTime.MinValue means no date and writes nothing.
                            WriteLine("N1  - Export Date: " + dataCollection.ExportDate.ToString("dd MMMM yyyy", new System.Globalization.CultureInfo("en-us")));
                        }
                        // importedFrom
                        if (stiEl.ImportedFrom != FormatFile.None)
                        {
                            // The enum name is written as is; for Scopus this is "Scopus", which
                            // ParseFile accepts after lower-casing.
                            WriteLine("DB  - " + stiEl.ImportedFrom.ToString());
                        }
                        // articlein press
                        if (stiEl.DocumentType != null && stiEl.DocumentType.DocType == DocumentTypeClass.DocTypeEnum.ArticleInPress)
                            WriteLine("N1  - Article in Press");

                        // CODEN
                        if (stiEl.CodeN != null)
                            WriteLine("N1  - CODEN: " + stiEl.CodeN);

                        // Language
                        if (stiEl.Language != null)
                            WriteLine("LA  - " + stiEl.language);

                        // reprint
                        if (stiEl.reprintAddress != null)
                        {
                            // The reprint address and an e-mail address are joined on one note, in
                            // the order SeparateEmail splits them on reading.
                            Write("N1  - Correspondence Address: " + stiEl.reprintAddress);
                            if (stiEl.EmailAddress != null)
                                Write("; email: " + stiEl.EmailAddress);
                            Write("\n");
                        }

                        // references
                        if (stiEl.references != null)
                        {
                            // Only the first reference carries the note prefix; the rest follow on
                            // bare lines so that reading gathers them as continuation values of
                            // the same note. Each string ends with "; " from GetReferenceString.
                            WriteLine("N1  - References: " + GetReferenceString(stiEl.references[0]));
                            for (int i = 1; i < stiEl.references.Count; i++)
                                WriteLine(GetReferenceString(stiEl.references[i]));
                        }

                        // Conference Sponsors
                        if (stiEl.ConferenceSponsors != null)
                            WriteLine("N1  - Sponsors: " + stiEl.ConferenceSponsors);

                        // scopus URL
                        if (stiEl.scopusURL != null)
                            WriteLine("UR  - " + stiEl.scopusURL);

                        if (stiEl.otherInfo != null)
                        {
                            foreach(OTHERINFO otherInfo in stiEl.otherInfo)
                            {
                                // Unrecognised notes are written back with their original tag and
                                // stored value.
                                WriteLine(otherInfo.key + "  - " + otherInfo.value);
                            }
                        }




                    // end tag
                    WriteLine("ER  - \n");
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // close open files
                CloseWriteFile();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Gets the one line string that represents the reference.
        /// It is the same line that Scopus uses in exports
        /// </summary>
        /// <param name="refer"></param>
        /// <returns></returns>
        private string GetReferenceString(Reference refer)
        {
            // Builds the text in the order authors, title, year, journal, volume, issue, pages,
            // DOI, other, then strips trailing commas and periods and ends with "; ". Example:
            // author "Smith J.A.", title "A study", year 2001, journal "J. Test", volume "5",
            // issue "2", pages "10-20" give "Smith, J.A., A study (2001) J. Test, 5 (2), pp.
            // 10-20; ".
            string temp = "";
 
            // An author string that is empty or only spaces skips the author loop, and the year is
            // then put in front of the title instead of after it.
            string[] arrayAuthor = refer.Author.Split(' ');
            bool hadAuthorLastNameFirstNameInitials = (refer.Author.Trim() != "");

            if (hadAuthorLastNameFirstNameInitials)
            {
                foreach (string tempAuth in arrayAuthor)
                {
                    if (tempAuth.EndsWith(","))
                        temp = temp + tempAuth + " ";
                    else if (tempAuth.EndsWith("."))
                    { // see if is acronyms 
                        // A token ending in '.' counts as initials when no character before the
                        // final one is a lowercase letter and every odd position is '.': "J.A."
                        // qualifies and gets ", " after it, while "Jr." does not and gets a single
                        // space. Tokens that already end in ',' keep that comma; all other tokens
                        // get ", ".
                        bool isAcronyms = true;

                        // verify if is ACRONYMS
                        for (int i = 0; i < tempAuth.Length - 1; i++)
                        {
                            if ((tempAuth[i] >= 'a' && tempAuth[i] <= 'z')
                                 || (i % 2 == 1 && tempAuth[i] != '.'))
                            {
                                isAcronyms = false;
                                break;
                            }
                        }

                        // is ACRONYMS
                        if (isAcronyms)
                            temp = temp + tempAuth + ", ";
                        else
                            temp = temp + tempAuth + " ";

                    }
                    else
                        temp = temp + tempAuth + ", ";
                }
            }
            else 
            { // only M_Author

                // YEAR
                if (refer.Year > 0)
                    temp += "(" + refer.Year + ") ";
            }

            // Title   
            if (refer.Title != "")
                temp = temp + refer.Title + ", ";

            // YEAR
            if (hadAuthorLastNameFirstNameInitials)
            {
                // With an author, the year goes after the title: the trimmed text loses its final
                // character, the comma just added after the title, before " (year) " is appended,
                // so "Smith, J.A., A study," becomes "Smith, J.A., A study (2001) ".
                if (refer.Year > 0)
                {
                    temp = temp.Trim();

                    // has Title
                    if (refer.Title != "")
                    {
                        // no point, add it  
                        temp = temp.Substring(0, temp.Length - 1) + " (" + refer.Year + ") ";
                    }
                    // has no title
                    else
                    {
                        temp = temp + " (" + refer.Year + ") ";
                    }
                }
            }
           
            // Journal
            if (refer.Journal != "")
                temp = temp + refer.Journal + ", ";

            // Volume
            if (refer.Vol != "")
                temp += refer.Vol;
            
            // Issue
            if (refer.Issue != "")
            {
                temp = temp + " (" + refer.Issue + ")";
            }

            // This separator is added even when volume and issue are empty; the trailing strip
            // below removes any commas left dangling at the end.
            temp += ", ";
            
            // Start/End pages
            if (refer.pages != "")
                temp = temp + "pp. " + refer.pages + ". "
                    + ", ";

            // DOI
            if (refer.Doi != "")
                temp = temp + "DOI " + refer.Doi + ", ";

            // Other
            if (refer.Other.Trim() != "")
            {
                int i;
                // Leading spaces and commas of the other text are skipped, so it is not preceded
                // by a doubled separator; text made only of those characters adds nothing.
                for (i = 0; (i < refer.Other.Length &&
                    (refer.Other[i] == ' ' || refer.Other[i] == ',')); i++) ;

                if (i < refer.Other.Length)
                    temp = temp + refer.Other.Substring(i) + ", ";
            }

            // Trailing commas and periods are removed one at a time, with trimming in between,
            // until neither ends the text; "pp. 10-20. , " is reduced to "pp. 10-20".
            while (temp.Trim().EndsWith(",") || temp.Trim().EndsWith("."))
            {
                temp = temp.Trim();
                temp = temp.Substring(0, temp.Length - 1);
            }
            temp = temp.Trim();

            // A reference with nothing to write is left empty by the stripping above and still
            // gets its separator.
            if (!temp.EndsWith(";"))
                temp += "; ";
            
            return temp;
        }

        /// <summary>
        ///  Gets the next key value from the last line read
        /// </summary>
        /// <returns></returns>
        private keyValuesRead GetNextKeyValue()
        {
            // Returns a tag with a null key and no values when there is no current line or the
            // current line is not a tag line; in the second case the reader is not advanced.
            keyValuesRead keyValue = new keyValuesRead();
            keyValue.values = new List<string>();


            if (LastLineRead == null)
                return keyValue;


            // A tag line is two word characters, two spaces, a dash and at least one more
            // character; key and first value are trimmed.
            Regex regex = new Regex(@"^(?<key>[\w]{2})  -(?<value>.+)$");
            Match m = regex.Match(LastLineRead);
            if (m.Success)
            {
                keyValue.key = regex.Match(LastLineRead).Result("${key}").Trim();
                keyValue.values.Add(regex.Match(LastLineRead).Result("${value}").Trim());
                ReadNextLineNotEmpty();
                while (LastLineRead != null)
                {
                    // A repeated tag right after the first, such as a run of AU lines, is folded
                    // into the same value list.
                    if (regex.Match(LastLineRead).Success && regex.Match(LastLineRead).Result("${key}").Trim() == keyValue.key)                    
                    {
                        // Each N1 note is kept separate, because the note matching in ParseFile
                        // inspects only the first value of a group.
                        if (keyValue.key == "N1")
                        {

                            break;
                        }
                        keyValue.values.Add(regex.Match(LastLineRead).Result("${value}").Trim());
                    }
                    else if (!regex.Match(LastLineRead).Success)
                    {
                        // A line that is not a tag line is a continuation and is kept untrimmed as
                        // another value, which is how multi-line abstracts and reference lists
                        // come back together.
                        keyValue.values.Add(LastLineRead);
                    }
                    else
                    {
                        // A different tag ends the group, leaving its line in LastLineRead for the
                        // next call.
                        break;
                    }
                    ReadNextLineNotEmpty();
                }
            }

            return keyValue;
        }
        #endregion
    }

    /// <summary>
    /// DocumentType class for Web of Science
    /// </summary>
    internal class DocumentTypeWos : DocumentTypeClass
    {
        #region Constructors

        /// <summary>
        /// Constructor for pre divined types
        /// </summary>
        /// <param name="docTypeEnum">Document type</param>
        internal DocumentTypeWos(DocTypeEnum docTypeEnum) : base(docTypeEnum) { }

        /// <summary>
        /// Constructor for the given string of types
        /// </summary>
        /// <param name="docTypeName">Document type Name</param>
        internal DocumentTypeWos(string docTypeName) : base(docTypeName) 
        {
            // WOS-EXCLUSIVE
            switch (docTypeName)
            {
                // After the base constructor runs, the switch sets docType from the four names
                // known here.
                case "Patent": docType = DocTypeEnum.Patent; break;
                case "Book": docType = DocTypeEnum.Book; break;
                case "Series": docType = DocTypeEnum.Series; break;
                case "Article": docType = DocTypeEnum.Article; break;
                // An empty or null name is treated as an article.
                case "":
                case null:
                    docType = DocTypeEnum.Article; break;
                default:
                    // Any other name becomes Custom and keeps its text, so GetDocTypeNameWos can
                    // return it.
                    docType = DocTypeEnum.Custom;
                    this.docTypeName = docTypeName;
                    break;
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// Static method that gets the respective Web of Science type name
        /// </summary>
        /// <param name="documentType"></param>
        /// <returns></returns>
        public static string GetDocTypeNameWos(DocumentTypeClass documentType)
        {
            // naming convention listed in ris for to WOS exclusively
            if (documentType != null)
                switch (documentType.docType)
                {
                    // The four known types map to the codes P, B, S and J.
                    case DocTypeEnum.Patent: return "P";
                    case DocTypeEnum.Book: return "B";
                    case DocTypeEnum.Series: return "S";
                    case DocTypeEnum.Article: return "J";
                    default:
                        // Only an object of exactly DocumentTypeWos returns its stored name; other
                        // types, including subclasses, fall through to "J".
                        if (documentType.GetType() == typeof(DocumentTypeWos))
                            return documentType.docTypeName;
                        break;
                }

            // Null input and unmatched types default to "J", the code also used for Article.
            return "J";
        }
        #endregion
    }
}
