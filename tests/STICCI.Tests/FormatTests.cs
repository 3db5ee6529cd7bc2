/*
 * Drives STICCIClass against sample files in the WoS, Scopus, RIS and BibTeX formats. Each sample
 * must be recognised, read as two records and written back in its own format, and the written file
 * must read back to the same records. Other tests check that CSV output has a header and one
 * record per row, that WoS data survives conversion to BibTeX, how FullAddress picks a city, and
 * that bad input surfaces as exceptions. Samples come from a Samples folder next to the test
 * assembly, and every file the tests write is a fresh temporary file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace STICCI.Tests
{
    /// <summary>
    /// The four file formats, recognised, read and written through STICCIClass.
    /// </summary>
    public class FormatTests
    {
        internal static string Sample(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", name);
        }

        /// <summary>
        /// Everything a record holds that the four formats carry: the record, its references and
        /// its citation counts, a line each.
        /// </summary>
        private static string Describe(STICCIElement e)
        {
            // Null keyword lists count as empty, so a record with no keyword list and one with an
            // empty list describe the same way. Authors appear as "Family First" and are separated
            // by commas.
            string text = string.Join(",", e.ListAuthors.Select(a => a.FamilyName + " " + a.FirstName)) + "|" + e.DocumentTitle + "|" + e.PublicationName + "|" +
                e.AbreviatedSourceTitle + "|" + e.YearPublished + "|" + e.Volume + "|" + e.Issue + "|" + e.BeginningPage + "-" + e.EndingPage + "|" + e.DigitalObjectIdentifier + "|" +
                string.Join(";", (e.AuthorKeywords ?? new System.Collections.Generic.List<string>()).Concat(e.IndexKeywords ?? new System.Collections.Generic.List<string>())) + "|" +
                string.Join(";", e.AuthorAddress.Select(a => a.GetFullAddressString())) + "|" + e.ReprintAddress + "|" + e.EmailAddress;
            foreach (Reference r in e.References)
                text += "\n" + r.Author + "|" + r.Year + "|" + r.Title + "|" + r.Journal + "|" + r.Vol + "|" + r.Issue + "|" + r.Pages + "|" + r.Doi;
            return text + "\n" + e.TimesCited + "/" + e.CitedSinceYear;
        }

        /// <summary>
        /// Each expected text is only a prefix of Describe's output. It covers the record line and
        /// its first reference but not the counts line, which the round-trip comparison covers
        /// instead. In the WoS case the reprint address keeps its line break, and in the BibTeX
        /// case the first reference ends with an empty DOI.
        /// </summary>
        [Theory]
        [InlineData("sample_wos.txt", FormatFile.WOS, "Rodriguez A,Smith J|Similarity of author names in citation indexes|JOURNAL OF INFORMETRICS|J INFORMETR|2010|4|1|10-20|10.1016/j.joi.2009.01.001|name disambiguation;citation analysis;AUTHORS;INDEXES|Univ Granada, Dept Informat, E-18071 Granada, Spain;MIT, Cambridge, MA 02139, USA|Rodriguez, A (reprint author), Univ Granada,\nGranada, Spain.|ana@ugr.es\nRodrigues A|2001||SCIENTOMETRICS|50||100|10.1023/A:1010")]
        [InlineData("sample_scopus.txt", FormatFile.Scopus, "Rodriguez A,Smith J|Similarity of author names in citation indexes|Journal of Informetrics|J. Informetr.|2010|4|1|10-20|10.1016/j.joi.2009.01.001|name disambiguation;\"citation\" analysis;authors;indexes|Univ Granada, Dept Informat, Granada, Spain;MIT, Cambridge, MA 02139, USA|Univ Granada, Granada, Spain|ana@ugr.es\nRodrigues A. Garcia B.|2001|Author name variants|Scientometrics|50|2|100-110|10.1023/A:1010")]
        [InlineData("sample_ris.ris", FormatFile.RIS, "Garcia B.,Lopez C.|Name variants of cited authors|Journal of Documentation|J. Doc.|2005|61|3|300-318|10.1108/00220410510598526|author names;citations|Univ Sevilla, Dept Comunicac, Sevilla, Spain|Univ Sevilla, Sevilla, Spain|bgarcia@us.es\nRodriguez A. Smith J.|2010|Similarity of author names|Journal of Informetrics|4|1|10-20|10.1016/j.joi.2009.01.001")]
        [InlineData("sample_bib.bib", FormatFile.BIB, "Smith J,Rodriguez A|Cleaning toponyms of affiliations|Journal of Informetrics|J. Informetr.|2015|9|4|101-120|10.1016/j.joi.2015.01.001|toponyms;data cleaning;affiliations;geography|MIT, Cambridge, MA 02139, USA;Univ Granada, Dept Informat, Granada, Spain|MIT, Cambridge, MA 02139, USA|jsmith@mit.edu\nGarcia B.|2012|Toponyms in affiliations|Scientometrics|90|2|200-215|")]
        public void EachFormatIsRecognisedReadAndWrittenBack(string file, FormatFile format, string expectedFirstRecord)
        {
            STICCIClass sticci = new STICCIClass();
            Assert.Equal(format, sticci.GetFormatFile(Sample(file)));

            // A copy of its own, as the other test classes read the samples at the same time.
            string copy = Path.GetTempFileName();
            File.Copy(Sample(file), copy, true);
            DataCollection data = sticci.Parse(copy);
            // Both records of each sample must be read.
            Assert.Equal(2, data.Elements.Count);
            Assert.StartsWith(expectedFirstRecord, Describe(data.Elements[0]));
            // The reader has let go of the file, so it can be overwritten.
            File.Open(copy, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

            // Writing to a second file checks that the writer produces a file the format detection
            // recognises again.
            string written = Path.GetTempFileName();
            sticci.Write(data, format, written);
            Assert.Equal(format, sticci.GetFormatFile(written));
            // The written file is read back on a system with another calendar.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar by default, so a year read or formatted
            // through the current culture would be shifted by 543. The finally block restores the
            // culture even when parsing throws.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            DataCollection again;
            try { again = sticci.Parse(written); }
            finally { CultureInfo.CurrentCulture = culture; }
            // Comparing every record, in order, together with the export date shows that
            // references and citation counts also survive the round trip.
            Assert.Equal(data.Elements.Select(Describe), again.Elements.Select(Describe));
            Assert.Equal(data.ExportDate, again.ExportDate);
        }

        [Fact]
        public void CsvHasAHeaderAndARowPerRecord()
        {
            STICCIClass sticci = new STICCIClass();
            DataCollection data = sticci.Parse(Sample("sample_scopus.txt"));
            string written = Path.GetTempFileName();

            sticci.Write(data, FormatFile.CSV, written);

            string[] lines = File.ReadAllLines(written);
            // The parse uses the sample directly, without a copy, and the first CSV line must be
            // the header.
            Assert.StartsWith("Authors,Title,Year,Source title,Volume,Issue", lines[0]);
            // A record's quoted fields may hold line breaks; each record ends with its Source.
            int firstEnd = Array.FindIndex(lines, l => l.EndsWith(",Scopus"));
            // There must be exactly two record ends, and the last line of the file must be the
            // second one, so nothing follows the last record.
            Assert.Equal(2, lines.Count(l => l.EndsWith(",Scopus")));
            Assert.Equal(lines.Length - 1, Array.FindLastIndex(lines, l => l.EndsWith(",Scopus")));
            // CSV authors keep their trailing dots and are quoted as a single field. The second
            // record must start on the line right after the first record's end.
            Assert.StartsWith("\"Rodriguez A., Smith J.\",\"Similarity of author names in citation indexes\",2010,\"Journal of Informetrics\",4,1,", lines[1]);
            Assert.StartsWith("\"Garcia B.\",\"Toponyms in affiliations\",2012,\"Scientometrics\",90,2,", lines[firstEnd + 1]);

            // Each keyword list is one field, as is the correspondence address with its e-mail.
            using (var reader = new Microsoft.VisualBasic.FileIO.TextFieldParser(written) { Delimiters = new[] { "," }, HasFieldsEnclosedInQuotes = true })
            {
                // Skips the header so that the next call gives the first record's fields.
                reader.ReadFields();
                string[] fields = reader.ReadFields();
                // By this expectation, column 15 holds the author keywords, column 16 the index
                // keywords and column 23 the correspondence address with "; email: " before the
                // e-mail. The quoted keyword comes back with its quotes once the CSV reader undoes
                // the quote doubling.
                Assert.Equal("name disambiguation; \"citation\" analysis|authors; indexes|Univ Granada, Granada, Spain; email: ana@ugr.es", fields[15] + "|" + fields[16] + "|" + fields[23]);
            }
        }

        /// <summary>
        /// The sample's reprint address spans two lines and its second record has two editors.
        /// </summary>
        [Fact]
        public void WoSRecordsAreWrittenAsBibTeXAndReadBack()
        {
            STICCIClass sticci = new STICCIClass();
            DataCollection data = sticci.Parse(Sample("sample_wos.txt"));
            string written = Path.GetTempFileName();

            sticci.Write(data, FormatFile.BIB, written);

            DataCollection again = sticci.Parse(written);
            Assert.Equal(data.Elements.Select(e => e.DocumentTitle), again.Elements.Select(e => e.DocumentTitle));
            // The two editors of the second WoS record must come back in WoS form "Family,
            // Initial", in their original order.
            Assert.Equal("Brown, A; Green, B", string.Join("; ", again.Elements[1].ListEditors));
        }

        /// <summary>
        /// The city is the last field before the country, without its postal code.
        /// </summary>
        [Theory]
        [InlineData("Univ Granada, Dept Informat, E-18071 Granada, Spain.", "Granada")]
        [InlineData("Univ Aix Marseille, Lab Parole, Aix-en Provence, France.", "Aix-en Provence")]
        public void TheCityOfAnAddressLosesItsPostalCodeOnly(string address, string city)
        {
            // The first case drops the postal code E-18071 in front of Granada. The second keeps
            // the hyphenated Aix-en Provence whole.
            Assert.Equal(city, new FullAddress(address).City);
        }

        private static string WoSFile(string record)
        {
            string file = Path.GetTempFileName();
            // Builds a one-record WoS file with a header, one author, a title and a year. The
            // caller's lines go between the title and PY, and each must end with "\n".
            File.WriteAllText(file, "FN Thomson Reuters Web of Science\nVR 1.0\nPT J\nAU Smith, J\nTI A record without references\n" + record + "PY 2001\nER\n\nEF\n");
            return file;
        }

        [Fact]
        public void AWoSRecordWithoutReferencesKeepsItsCounts()
        {
            STICCIClass sticci = new STICCIClass();
            string written = Path.GetTempFileName();

            // The record has TC and Z9 lines but no reference lines.
            sticci.Write(sticci.Parse(WoSFile("TC 4\nZ9 5\n")), FormatFile.WOS, written);

            STICCIElement again = sticci.Parse(written).Elements.Single();
            // Both counts must survive the WoS round trip, reading TC then Z9 as "4/5".
            Assert.Equal("4/5", again.TC + "/" + again.Z9);
        }

        [Fact]
        public async Task AWoSLineWithoutAKeyAndARecordThatCannotBeWrittenAreReported()
        {
            STICCIClass sticci = new STICCIClass();
            string badLine = WoSFile("DE name disambiguation;\n  citation analysis\n");
            // The parse runs on its own task and gets at most 10 seconds, so a reader that loops
            // on a line it cannot place fails the test instead of hanging it.
            Task<Exception> parse = Task.Run(() => Assert.Throws<Exception>(() => sticci.Parse(badLine)));
            Assert.True(await Task.WhenAny(parse, Task.Delay(10000)) == parse, "The read did not end");
            // The second DE line begins with two spaces and has no key. The error message must
            // quote that line exactly as read, spaces included.
            Assert.Contains("\"  citation analysis\"", (await parse).Message);

            // An empty keyword field cannot be written; the rest of the file still is.
            string written = Path.GetTempFileName();
            Exception error = Assert.Throws<Exception>(() => sticci.Write(sticci.Parse(WoSFile("DE \n")), FormatFile.WOS, written));
            Assert.Contains("could not be written", error.Message);
            Assert.EndsWith("EF", File.ReadAllText(written).Trim());
        }

        [Fact]
        public void AFileInNoFormatIsNoneAndCannotBeParsed()
        {
            STICCIClass sticci = new STICCIClass();
            string file = Path.GetTempFileName();
            // A CSV header with a row matches none of the readable formats.
            File.WriteAllText(file, "Authors,Title,Year\nSmith J.,A title,2001\n");

            Assert.Equal(FormatFile.None, sticci.GetFormatFile(file));
            // Parse rejects such a file with an exception instead of returning an empty
            // collection.
            Exception error = Assert.Throws<Exception>(() => sticci.Parse(file));
            Assert.Contains("not recognised", error.Message);
        }
    }
}
