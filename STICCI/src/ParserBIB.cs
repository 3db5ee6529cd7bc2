/*
 * Reads and writes bibliographic records in the BibTeX layout Scopus exports, turning each
 * @type{key, entry into a STICCIElement held in a DataCollection. IsBIBFile sniffs a file by its
 * first lines. ParseFile opens the file through the base Parser, skips an optional "Scopus" banner
 * and export date, then pulls one key={value}, line at a time through GetNextKeyValue, which reads
 * into the shared LastLineRead until a lone "}" ends the entry. Write emits the same banner and
 * fields in a form ParseFile accepts again, and both passes close their file in finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace STICCI
{
    class ParserBIB : Parser
    {
        internal static bool IsBIBFile(string path)
        {
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (Regex.Match(sr.ReadLine(), "@.*{.*,$").Success) return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                
            }
            // Any exception ends here as false, for example a missing file, or a file shorter than
            // five lines with no header: ReadLine then returns null and Regex.Match throws on null
            // input.
            return false;
        }

        /// <summary>
        /// Builds one DataCollection for the file. Elements are added only when their closing "}"
        /// is read, and any failure, from a bad header to an unparsable number, propagates after
        /// the reader is closed, so the caller gets no partial collection.
        /// </summary>
        public override DataCollection ParseFile(string file)
        {
            DataCollection dataCollection = new DataCollection();
            dataCollection.FileNameList.Add(new InfoFiles(file));
            List<string> readingLine = new List<string>();
            try
            {
                OpenReadFile(file);
                // Loads the first non-empty line into LastLineRead; every later check reads that
                // shared field.
                ReadNextLineNotEmpty();

                // The Scopus banner is optional, so a file that starts straight at the export date
                // or at an entry still parses.
                if (LastLineRead.StartsWith("Scopus",StringComparison.CurrentCultureIgnoreCase)) ReadNextLineNotEmpty();

                Regex isDate = new Regex(@"(?<ExportDate>Export Date: )(?<value>.*)", RegexOptions.IgnoreCase);
                if (isDate.Match(LastLineRead).Success)
                {
                    // The date is read in the English culture it is written in.
                    dataCollection.exportDate = DateTime.Parse(isDate.Match(LastLineRead).Result("${value}"), new CultureInfo("en-us"));
                    ReadNextLineNotEmpty();
                }
                // Each pass starts with LastLineRead holding an entry header. The inner loop's
                // last GetNextKeyValue call, made after the closing brace, reads the next header,
                // which is why the outer condition only has to check for end of file.
                do
                {
                    bool endOfRegistry = false;
                    keyValuesRead nextKeyValue;
                    STICCIElement element = new STICCIElement();
                    // For "@ARTICLE{Key1," the groups give type "ARTICLE" and value "Key1"; the
                    // line must end with the comma.
                    Regex isType = new Regex(@"@(?<type>.*){(?<value>.*),$");
                    // A line that is not a header stops the parse with an exception, which reaches
                    // the caller after CloseReadFile.
                    if (!isType.Match(LastLineRead).Success) throw new Exception();
                    switch (isType.Match(LastLineRead).Result("${type}").ToUpper()) 
                    {
                        case "ARTICLE":
                            element.documentType = new DocumentTypeBIB(DocumentTypeClass.DocTypeEnum.Article);
                            break;
                        case "CONFERENCE":
                            element.documentType = new DocumentTypeBIB(DocumentTypeClass.DocTypeEnum.Conference);
                            break;
                        // Types other than article and conference keep their original text and are
                        // passed to the string constructor.
                        default:
                            element.documentType = new DocumentTypeBIB(isType.Match(LastLineRead).Result("${type}"));
                            break;
                    }
                    element.uniqueArticleIdentifier = isType.Match(LastLineRead).Result("${value}");

                    nextKeyValue = GetNextKeyValue();
                    // A null key means end of file or a line that is not a single-line
                    // key={value}, field; the entry being built is then not added, since adding
                    // happens on END.
                    while (!endOfRegistry && nextKeyValue.key != null && nextKeyValue.key != "")
                    {
                        // Keys arrive upper-cased from GetNextKeyValue and keys not listed are
                        // skipped. When a key repeats, most cases keep the last value, but
                        // REFERENCES appends.
                        switch (nextKeyValue.key)
                        {
                            case "AUTHOR":
                                {
                                    // BibTeX separates authors with " and "; turning that into
                                    // commas gives the comma list ParseAuthorsInfo takes, e.g. "X,
                                    // A. and Y, B." becomes "X, A., Y, B.".
                                    string nextValues = nextKeyValue.values[0].Replace(" and ", ", ");
                                    element.listAuthors = ParserScopus.ParseAuthorsInfo(nextValues, true);
                                }
                                break;
                            case "TITLE":
                                // The greedy prefix picks the last bracketed part: "A study [In
                                // Spanish]" gives more info "In Spanish" and title "A study " with
                                // the space before the bracket kept.
                                isDate = new Regex(@".*\[(?<value>.*)\]");
                                if (isDate.Match(nextKeyValue.values[0]).Success)
                                {
                                    element.documentTitleMoreInfo = isDate.Match(nextKeyValue.values[0]).Result("${value}");
                                    element.documentTitle = nextKeyValue.values[0].Replace("["+element.DocumentTitleMoreInfo+"]","");
                                }
                                else
                                    element.documentTitle = nextKeyValue.values[0];
                                break;
                            case "JOURNAL":
                                element.publicationName = nextKeyValue.values[0];
                                break;
                            case "YEAR":
                                // int.Parse throws on a non-numeric year, which aborts the whole
                                // file.
                                element.yearPublished = int.Parse(nextKeyValue.values[0]);
                                break;
                            case "VOLUME":
                                element.volume = nextKeyValue.values[0];
                                break;
                            case "NUMBER":
                                element.issue = nextKeyValue.values[0];
                                break;
                            case "PAGE_COUNT":
                                // page_count is kept in chapterCount; Write reads ChapterCount
                                // back into page_count.
                                element.chapterCount = int.Parse(nextKeyValue.values[0]);
                                break;
                            case "PAGES":
                                {
                                    // The match is anchored at the end only, so "pp. 12-19" gives
                                    // 12 and 19 and a single "45" sets both pages to 45; the value
                                    // has to end in digits.
                                    Regex isPages = new Regex(@"(?<begin>\d+)(-(?<end>\d+))?$");
                                    element.beginningPage = int.Parse(isPages.Match(nextKeyValue.values[0]).Result("${begin}"));
                                    if (isPages.Match(nextKeyValue.values[0]).Result("${end}") != "")
                                        element.endingPage = int.Parse(isPages.Match(nextKeyValue.values[0]).Result("${end}"));
                                    else element.endingPage = element.beginningPage;
                                }
                                break;
                            case "ART_NUMBER":
                                element.articleNumber = nextKeyValue.values[0];
                                break;
                            case "NOTE":
                                // Parses the Scopus note, e.g. "Cited by 15; Article in Press"
                                // gives timesCited 15 and rest "; Article in Press". The optional
                                // "(since N)" part fills citedSinceYear, and zero or more spaces
                                // may sit before the count, which matches Write's "(since N)15".
                                isDate = new Regex(@"cited by (\(since (?<year>\d+)\))?( )*(?<value>\d+)(?<rest>.*)", RegexOptions.IgnoreCase);
                                if (isDate.Match(nextKeyValue.values[0]).Success)
                                {
                                    element.timesCited = int.Parse(isDate.Match(nextKeyValue.values[0]).Result("${value}"));
                                    if (isDate.Match(nextKeyValue.values[0]).Result("${year}") != "")
                                        element.citedSinceYear = int.Parse(isDate.Match(nextKeyValue.values[0]).Result("${year}"));
                                    if (isDate.Match(nextKeyValue.values[0]).Result("${rest}") != "")
                                    {
                                        string restString = isDate.Match(nextKeyValue.values[0]).Result("${rest}");
                                        if (restString.StartsWith(";")) restString = restString.Substring(1);
                                        // The marker is cut out of the rest and marks the element
                                        // ArticleInPress; a DOCUMENT_TYPE field later in the same
                                        // entry overwrites originalPublicationType.
                                        isDate = new Regex(@"Article in press", RegexOptions.IgnoreCase);
                                        if (isDate.Match(restString).Success)
                                        {
                                            restString = restString.Remove(isDate.Match(restString).Index, isDate.Match(restString).Length);
                                            element.originalPublicationType = new DocumentTypeBIB(DocumentTypeClass.DocTypeEnum.ArticleInPress);
                                        }
                                        // After the marker is removed the rest can start with a
                                        // leftover ';', e.g. "; Conference X; ..." becomes
                                        // "Conference X; ...".
                                        restString = restString.Trim().TrimStart(';').Trim();
                                        // Only a rest that begins with "conference" is read as
                                        // conference data: the first ';' part is the title and the
                                        // others are matched by their "Conference date:" or
                                        // "Conference code:" labels in any case; other parts are
                                        // ignored.
                                        if (restString.ToLower().StartsWith("conference"))
                                        {
                                            List<string> elementsConference = SplitAndTrim(restString, ';');
                                            element.conferenceTitle = elementsConference[0];
                                            for (int i = 1; i < elementsConference.Count; i++)
                                            {
                                                isDate = new Regex(@"Conference date:(?<value>.*)", RegexOptions.IgnoreCase);
                                                if (isDate.Match(elementsConference[i]).Success)
                                                    element.conferenceDate = isDate.Match(elementsConference[i]).Result("${value}").Trim();
                                                else
                                                {
                                                    isDate = new Regex(@"Conference code:(?<value>.*)", RegexOptions.IgnoreCase);
                                                    if (isDate.Match(elementsConference[i]).Success)
                                                        element.conferenceCode = isDate.Match(elementsConference[i]).Result("${value}").Trim();
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case "URL":
                                element.scopusURL = nextKeyValue.values[0];
                                break;
                            case "AFFILIATION":
                                // Each ';' part becomes one FullAddress, replacing any list from
                                // an earlier AFFILIATION field.
                                List<string> elementsAddress = SplitAndTrim(nextKeyValue.values[0], ';');
                                element.authorAddress = new List<FullAddress>();
                                foreach (string authAdd in elementsAddress)
                                {
                                    element.authorAddress.Add(new FullAddress(authAdd));
                                }
                                break;
                            case "ABSTRACT":
                                // The list holds the one value GetNextKeyValue read, stored whole.
                                element.abstractInfo = nextKeyValue.values;
                                break;
                            case "AUTHOR_KEYWORDS":
                                element.authorKeywords = SplitAndTrim(nextKeyValue.values[0], ';');
                                break;
                            case "KEYWORDS":
                                element.indexKeywords = SplitAndTrim(nextKeyValue.values[0], ';');
                                break;
                            case "REFERENCES":
                                // Each ';' part can yield several Reference objects; they are
                                // appended, so repeated REFERENCES fields accumulate.
                                string[] elementsReference = nextKeyValue.values[0].Split(';');
                                if (element.references == null) element.references = new List<Reference>();
                                foreach (string referenceLine in elementsReference)
                                {
                                    foreach (Reference refer in ParserScopus.ParseLineReference(referenceLine, true))
                                        element.references.Add(refer);
                                }
                                break;
                            case "CORRESPONDENCE_ADDRESS1":
                                // The first part is the correspondence address and a second part,
                                // when present, the e-mail; Write joins them again with "; email:
                                // ".
                                List<string> elementsMail = SeparateEmail(nextKeyValue.values[0]);
                                element.reprintAddress = elementsMail[0];
                                if (elementsMail.Count > 1)
                                    element.emailAddress = elementsMail[1];
                                break;
                            case "EDITOR":
                                element.listEditors = nextKeyValue.values;
                                break;
                            case "PUBLISHER":
                                element.publisher = nextKeyValue.values[0];
                                break;
                            case "SPONSORS":
                                element.conferenceSponsors = nextKeyValue.values[0];
                                break;
                            case "ADDRESS":
                                element.conferenceLocation = nextKeyValue.values[0];
                                break;
                            case "ISSN":
                                element.issn = nextKeyValue.values[0];
                                break;
                            case "ISBN":
                                element.isbn = nextKeyValue.values[0];
                                break;
                            case "CODEN":
                                element.codeN = nextKeyValue.values[0];
                                break;
                            case "DOI":
                                element.digitalObjectIdentifier = nextKeyValue.values[0];
                                break;
                            case "LANGUAGE":
                                element.language = nextKeyValue.values[0];
                                break;
                            case "ABBREV_SOURCE_TITLE":
                                element.abreviatedSourceTitle = nextKeyValue.values[0];
                                break;
                            case "DOCUMENT_TYPE":
                                element.originalPublicationType = new DocumentTypeScopus(nextKeyValue.values[0]);
                                break;
                            case "SOURCE":
                                // Only "scopus", in any case, is accepted; any other source throws
                                // and aborts the parse.
                                switch (nextKeyValue.values[0].ToLower())
                                {
                                    case "scopus":
                                        element.importedFrom = FormatFile.Scopus;
                                        break;
                                    default:
                                        throw new Exception("Source not supported");
                                }
                                break;
                            // END comes from a lone "}" line, and this is where a finished element
                            // joins the collection.
                            case "":
                            case "END":
                                dataCollection.elements.Add(element);
                                endOfRegistry = true;
                                break;
                        }
                        // Runs after END too, which moves LastLineRead onto the next entry header
                        // or to the end of file.
                        nextKeyValue = GetNextKeyValue();
                    }

                } while (LastLineRead != null && LastLineRead != "");
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closing in finally releases the reader whether the parse finished or threw.
                CloseReadFile();
            }
            return dataCollection;
        }
        private void WriteField(string key, string data)
        {
            // Null or empty values are omitted, so optional fields do not appear as empty braces.
            // A value kept on several lines is written on one, as the reader needs.
            if (data != null && data != "")
                WriteLine(key.ToLower() + "={" + data.Replace("\n", " ")+"},");
        }
        /// <summary>
        /// Joins a list into one field as key={a, b}. For authors, the separator " and " plus the
        /// added space gives "X and  Y". An empty or null list writes nothing.
        /// </summary>
        private void WriteField(string key, List<string> listData,string separator)
        {
            if (listData == null || listData.Count == 0) return;
            Write(key.ToLower() + "={" + listData[0]);
            for (int i=1;i<listData.Count;i++ )
                Write(separator + " " + listData[i]);
            Write("},\n");
        }
        /// <summary>
        /// Writes the collection as a Scopus-style BibTeX file that ParseFile reads back: banner,
        /// export date, blank line, then one entry per element with fields in a fixed order.
        /// </summary>
        public override void Write(DataCollection dataCollection, string fileOut, bool writeInCSV)
        {
            try
            {
                OpenWriteFile(fileOut);
                List<STICCIElement>.Enumerator enumerator = dataCollection.Elements.GetEnumerator();

                WriteLine("Scopus");
                // An unset export date (DateTime.MinValue) is replaced by the current time; both
                // use English month names so ParseFile's en-US parse reads them.
                if (dataCollection.ExportDate != DateTime.MinValue)
                    WriteLine("EXPORT DATE: " + dataCollection.ExportDate.ToString("dd MMMM yyyy", new CultureInfo("en-us")));
                else WriteLine("EXPORT DATE: " + DateTime.Now.ToString("dd MMMM yyyy", new CultureInfo("en-us")));
                WriteLine("");

                while (enumerator.MoveNext())
                {
                    STICCIElement element = enumerator.Current;
                    if (element.DocumentType != null) Write("@" + DocumentTypeBIB.GetDocTypeNameBIB(element.DocumentType) + "{");
                    // The entry key is the stored identifier, or else the first family name (or
                    // "author") plus year and beginning page, e.g. "author00" for no authors, year
                    // 0 and page 0.
                    if (element.UniqueArticleIdentifier != null) Write(element.uniqueArticleIdentifier + ",\n");
                    else
                    {
                        if (element.ListAuthors != null && element.ListAuthors.Count > 0)
                            Write(element.ListAuthors[0].FamilyName);
                        else Write("author");
                        Write(element.YearPublished.ToString() + element.BeginningPage.ToString() + ",\n");
                    }
                    if (element.ListAuthors != null && element.ListAuthors.Count > 0)
                    {
                        List<string> tmpListAuthors = new List<string>();
                        foreach (AuthorInfo aInfo in element.ListAuthors)
                        {
                            string authorString = aInfo.FamilyName + ", ";
                            // Initials are written when the first name equals them without dots,
                            // e.g. FirstName "J" and Initials "J." give "Family, J."; otherwise
                            // the full first name follows. Both fields are dereferenced, so each
                            // must be set.
                            if (aInfo.FirstName.Trim() == aInfo.Initials.Replace(".", "").Trim()) authorString+=aInfo.Initials.Trim();
                            else authorString += aInfo.FirstName.Trim();
                            tmpListAuthors.Add(authorString);
                        }
                        WriteField("author", tmpListAuthors, " and ");
                    }
                    string strTitle = element.DocumentTitle;
                    // Re-attaches the bracketed extra as " [..]", the reverse of the TITLE split
                    // in ParseFile.
                    if (element.DocumentTitleMoreInfo != null) strTitle += " [" + element.DocumentTitleMoreInfo + "]";
                    WriteField("title", strTitle);
                    WriteField("journal", element.PublicationName);
                    // The year is always written, as "0" when unset, since ToString never gives an
                    // empty string.
                    WriteField("year", element.yearPublished.ToString());
                    WriteField("volume", element.Volume);
                    WriteField("number", element.Issue);
                    // Pages are written as begin-end even for one page, e.g. "45-45", which
                    // ParseFile reads back as 45 and 45.
                    if (element.beginningPage > 0)
                    {
                        WriteField("pages", element.beginningPage.ToString() + "-" + element.endingPage.ToString());
                    }
                    if (element.ChapterCount > 0)
                    {
                        WriteField("page_count", element.ChapterCount.ToString());
                    }
                    WriteField("art_number", element.ArticleNumber);
                    // The note is always written: a count of 15 with no since-year gives "cited By
                    // 15", and with since-year N gives "cited By (since N)15".
                    string note = "cited By ";
                    if (element.citedSinceYear > 0) note += "(since " + element.citedSinceYear.ToString() + ")";
                    note += element.timesCited.ToString();
                    if (element.OriginalPublicationType != null)
                    {
                        // Conference parts go into the note only when the original type is
                        // Conference; ParseFile reads them back only when the conference title
                        // starts with "conference".
                        if (element.OriginalPublicationType.DocType == DocumentTypeClass.DocTypeEnum.ArticleInPress)
                            note += "; Article in Press";
                        if (element.OriginalPublicationType.DocType == DocumentTypeClass.DocTypeEnum.Conference)
                        {
                            if (element.ConferenceTitle != null && element.ConferenceTitle != "")
                                note += "; "+element.ConferenceTitle;
                            if (element.ConferenceDate != null && element.ConferenceDate != "")
                                note += "; conference date: " +element.ConferenceDate;
                            if (element.ConferenceCode != null && element.ConferenceCode != "")
                                note += "; conference code: " + element.ConferenceCode;
                        }
                    }
                    WriteField("note", note);
                    WriteField("url", element.ScopusURL);
                    string affiliation = "";
                    if (element.AuthorAddress != null)
                    {
                        foreach (FullAddress fAdd in element.AuthorAddress)
                        {
                            affiliation += fAdd.GetFullAddressString() + "; ";
                        }
                    }
                    // Drops the final "; " left by the loop, so two addresses give "A; B".
                    if (affiliation != "") affiliation = affiliation.Substring(0,affiliation.Length-2);
                    WriteField ("affiliation",affiliation);
                    // With the "; " separator and the space WriteField adds, parts come out as "a;
                    // b".
                    WriteField("abstract", element.AbstractInfo, "; ");
                    WriteField("author_keywords", element.AuthorKeywords, "; ");
                    WriteField("keywords", element.IndexKeywords, "; ");
                    if (element.References != null)
                    {
                        string references = "";
                        // Each reference is rebuilt in Scopus order: author, (year), title,
                        // journal, volume (issue), pages, DOI, PII, other, with commas between
                        // parts.
                        foreach (Reference refer in element.references)
                        {
                            if (refer.Author != null && refer.Author != "")
                            {
                                // Spaces in the author become ", ", e.g. "X A." becomes "X, A., ".
                                references += refer.author.Replace(" ", ", ") + ", ";
                            }

                            if (refer.year > 0) references += "(" + refer.Year.ToString() + ") ";
                            if (refer.Title != null && refer.Title != "") references += refer.title + ", , ";
                            if (refer.Journal != null && refer.Journal != "") references += refer.Journal + ", ";
                            if (refer.Vol != null && refer.Vol != "")
                            {
                                references += refer.Vol;
                                if (refer.Issue != null && refer.Issue != "")
                                    references += " (" + refer.Issue + ")";
                                references += ", ";
                            }
                            if (refer.Pages != null && refer.Pages != "") references += "pp. " + refer.Pages + ". , ";
                            if (refer.Doi != null && refer.Doi != "") references += "DOI " + refer.Doi + ", ";
                            if (refer.Pii != null && refer.Pii != "") references += refer.Pii + ", ";
                            if (refer.Other != null && refer.Other != "") references += refer.Other;
                            // Trimming works on the whole accumulated string; earlier references
                            // end in "; ", so only the newest tail changes. Example: title "T" and
                            // pages "1-9" give "T, , pp. 1-9. ," which loses its ". ," and becomes
                            // "T, , pp. 1-9".
                            references = references.Trim();
                            if (references.EndsWith(". ,")) references = references.Substring(0, references.Length - 3).Trim();
                            else if (references[references.Length - 1] == ',') references = references.Substring(0, references.Length - 1).Trim();
                            references += "; ";
                        }
                        // Removes the trailing "; " of the last reference.
                        if (references.Length>0) references = references.Substring(0, references.Length - 2);
                        WriteField("references",references);
                    }
                    string corresAddress = element.reprintAddress;
                    // Rebuilds the "address; email: mail" text that the CORRESPONDENCE_ADDRESS1
                    // case splits with SeparateEmail.
                    if (element.EmailAddress!=null)
                        corresAddress += "; email: " + element.EmailAddress;
                    WriteField("correspondence_address1", corresAddress);
                    // Editors are joined as "a; b" by the ";" separator plus the added space.
                    WriteField("editor", element.ListEditors,";");
                    WriteField("publisher", element.Publisher);
                    WriteField("sponsors", element.ConferenceSponsors);
                    WriteField("address", element.ConferenceLocation);
                    WriteField("issn", element.ISSN);
                    WriteField("isbn", element.ISBN);
                    WriteField("coden", element.CodeN);
                    WriteField("doi", element.DigitalObjectIdentifier);
                    WriteField("language", element.Language);
                    WriteField("abbrev_source_title", element.AbreviatedSourceTitle);
                    // The original publication type wins over DocumentType, and either is written
                    // under its Scopus name.
                    if (element.originalPublicationType != null) WriteField("document_type", DocumentTypeScopus.GetDocTypeNameScopus(element.originalPublicationType));
                    else
                    {
                        if (element.DocumentType != null)
                            WriteField("document_type", DocumentTypeScopus.GetDocTypeNameScopus(element.DocumentType));
                    }
                    // The enum name, e.g. "Scopus", lower-cases to "scopus", the only source
                    // ParseFile accepts.
                    if (element.importedFrom != FormatFile.None)
                        WriteField("source", element.ImportedFrom.ToString());
                    // The closing brace sits on its own line, which GetNextKeyValue turns into
                    // END; the blank line after it is skipped on reading.
                    WriteLine("}\n");
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseWriteFile();
            }
        }
        /// <summary>
        /// Reads the next non-empty line into LastLineRead and classifies it: key null at end of
        /// file or for a line that is not a field, "END" for a lone "}", else the upper-cased key
        /// with one trimmed value.
        /// </summary>
        private keyValuesRead GetNextKeyValue()
        {
            keyValuesRead kvr = new keyValuesRead();
            kvr.values = new List<string>();
            ReadNextLineNotEmpty();
            if (LastLineRead == null) return kvr;

            if (LastLineRead.Trim() == "}")
            {
                kvr.key = "END";
                return kvr;
            }
            // The whole field must sit on one line ending in "},", e.g. " author={X, A.}," gives
            // key "AUTHOR" and value "X, A."; a field written without the trailing comma gives no
            // match. The greedy key splits at the last "={" on the line.
            Regex keyValue = new Regex(@"(?<key>.*)={(?<value>.*)},$");
            if (keyValue.Match(LastLineRead).Success)
            {
                kvr.key = keyValue.Match(LastLineRead).Result("${key}").Trim().ToUpper();
                kvr.values.Add(keyValue.Match(LastLineRead).Result("${value}").Trim());
                return kvr;
            }

            return kvr;
        }
        public ParserBIB()
        {
        }
    }
}
