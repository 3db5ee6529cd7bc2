/*
 * Reads and writes a tagged text format with a fixed line layout. Each field line begins with a
 * two-character key and a space, continuation lines begin with three spaces, a line starting with
 * ER closes a record, and EF closes the file. ParseFile requires an FN line and then a VR line as
 * the header. It then pulls fields one at a time through GetNextKeyValue and folds them into a
 * STICCIElement, adding it to the DataCollection when the next line is ER. Write goes the other
 * way: it merges the collection's header infos, then emits each element's fields in a fixed order,
 * wrapping long values onto indented continuation lines. Both depend on the inherited reader and
 * writer state (LastLineRead, numLine, the open file), which each call opens and then closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;


namespace STICCI
{
	class ParserWoS : Parser
	{
		/// <summary>
		/// Detects the format from the first raw line only, which must start with "FN ". An empty
		/// file gives null from ReadLine, which is turned into an empty string and so returns false
		/// rather than throwing.
		/// </summary>
		internal static bool IsWoSFile(string path)
		{
			using (StreamReader sr = new StreamReader(path))
			{
				if ((sr.ReadLine() ?? "").StartsWith("FN "))
				{
					return true;
				}
				else
				{
					return false;
				}
			}

		}


		internal ParserWoS()
		{
		}

		public override DataCollection ParseFile(string file)
		{
			DataCollection dataCollection = new DataCollection();
			List<string> readLines = new List<string>();

			InfoFiles infoFiles = new InfoFiles(file);

			// GetNextKeyValue works from LastLineRead, so a first non-empty line has to be loaded
			// before the first call.
			OpenReadFile(file);
			ReadNextLineNotEmpty();

			keyValuesRead dataLine = GetNextKeyValue();
			// The header checks run before the try block, so these errors are not wrapped with the
			// file name. For the same reason the finally below does not cover them, and the file
			// has to be closed here by hand.
			if (dataLine.key != "FN") { CloseReadFile(); throw new Exception("Error reading line " + numLine + ": Expected: \"FN\". Line contains: \"" + LastLineRead +  "\""); }
			infoFiles.fileInternalName = dataLine.values[0];
			dataLine = GetNextKeyValue();
			if (dataLine.key != "VR") { CloseReadFile(); throw new Exception("Error reading line " + numLine + ": Expected: \"VR\". Line contains: \"" + LastLineRead +  "\""); }
			infoFiles.version = dataLine.values[0];
			// Each parsed file adds one InfoFiles entry; Write later merges these into a single FN
			// and VR header.
			dataCollection.fileNameList.Add(infoFiles);

			try
			{
				dataLine = GetNextKeyValue();

				// bEndOfFile is reset to true for every field and cleared only by an EF key or by
				// reaching an ER line. It therefore ends false only if input stops right after a
				// closed record or an EF. A file with a header but no records leaves it true and
				// reaches the throw below.
				bool bEndOfFile = true;
				do
				{
					STICCIElement newElement = new STICCIElement();
					do
					{
						bEndOfFile = true;
						// Keys with no case here, such as NR or SU, are skipped. Text fields are
						// appended with +=, so a key repeated within one record adds to the
						// earlier value. List fields such as AU, C1 and CR are replaced instead.
						switch (dataLine.key)
						{
							case "PT":
							//Do nothing. The key is already read and processed
							break;
							case "AU":
							// Each author line is split at its first comma: "Smith, J A" gives
							// family name "Smith" and first name "J A". A line with no comma
							// becomes a family name with an empty first name.
							newElement.listAuthors = new List<AuthorInfo>();
							foreach (string authorFull in dataLine.values)
							{
								AuthorInfo author = new AuthorInfo();
								int indexComma = authorFull.IndexOf(',');
								if (indexComma == -1) indexComma = authorFull.Length;
								author.familyName = authorFull.Substring(0, indexComma).Trim();
								author.firstName = indexComma < authorFull.Length ? authorFull.Substring(indexComma + 1).Trim() : "";
								newElement.listAuthors.Add(author);
							}
							break;
							case "AF":
							newElement.listAuthorFullNames = dataLine.values;
							break;
							case "CA":
							// Fields joined with "\n", such as this one, keep their original line
							// breaks inside the value, and WriteStringMaxLength turns each "\n"
							// back into an indented continuation line. Fields joined with a space
							// become one flowing line.
							foreach (string value in dataLine.values) newElement.groupAuthors += value + "\n";
							newElement.groupAuthors = newElement.groupAuthors.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "GP":
							foreach (string value in dataLine.values) newElement.bookGroupAuthor += value + " ";
							newElement.bookGroupAuthor = newElement.bookGroupAuthor.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "TI":
							foreach (string value in dataLine.values) newElement.documentTitle += value + " ";
							newElement.documentTitle = newElement.documentTitle.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "ED":
							case "BE":
							// Both editor keys fill the same list; Write picks ED or BE again from
							// the document type.
							newElement.listEditors = dataLine.values;
							break;
							case "SO":
							foreach (string value in dataLine.values) newElement.publicationName += value + "\n";
							newElement.publicationName = newElement.publicationName.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "SE":
							foreach (string value in dataLine.values) newElement.bookSeriesTitle += value + "\n";
							newElement.bookSeriesTitle = newElement.bookSeriesTitle.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "BS":
							foreach (string value in dataLine.values) newElement.bookSeriesSubtitle += value + "\n";
							newElement.bookSeriesSubtitle = newElement.bookSeriesSubtitle.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "LA":
							foreach (string value in dataLine.values) newElement.language += value + "\n";
							newElement.language = newElement.language.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "DT":
							// The type is always built from the first value line; the loop repeats
							// the same assignment once per line.
							foreach (string value in dataLine.values) newElement.documentType = new DocumentTypeWos(dataLine.values[0].Trim());
							break;
							case "CT":
							foreach (string value in dataLine.values) newElement.conferenceTitle += value + "\n";
							newElement.conferenceTitle = newElement.conferenceTitle.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "CY":
							foreach (string value in dataLine.values) newElement.conferenceDate += value + "\n";
							newElement.conferenceDate = newElement.conferenceDate.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "HO":
							foreach (string value in dataLine.values) newElement.conferenceHost += value + "\n";
							newElement.conferenceHost = newElement.conferenceHost.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "CL":
							foreach (string value in dataLine.values) newElement.conferenceLocation += value + "\n";
							newElement.conferenceLocation = newElement.conferenceLocation.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "SP":
							foreach (string value in dataLine.values) newElement.conferenceSponsors += value + "\n";
							newElement.conferenceSponsors = newElement.conferenceSponsors.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "DE":
							newElement.authorKeywords = SplitAndTrim(dataLine.values, ",;");
							break;
							case "ID":
							newElement.indexKeywords = SplitAndTrim(dataLine.values, ",;");
							break;
							case "AB":
							newElement.abstractInfo = dataLine.values;
							break;
							case "C1":
							newElement.authorAddress = new List<FullAddress>();

							foreach (string adress in dataLine.values)
							{
								newElement.authorAddress.Add(new FullAddress(adress));
							}
							break;
							case "RP":
							foreach (string value in dataLine.values) newElement.reprintAddress += value + "\n";
							newElement.reprintAddress = newElement.reprintAddress.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "EM":
							foreach (String value in dataLine.values) newElement.emailAddress += value + " ";
							newElement.emailAddress = newElement.emailAddress.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "FU":
							foreach (String value in dataLine.values) newElement.fundingAgency += value + " ";
							newElement.fundingAgency = newElement.fundingAgency.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "TC":
							// Int32.Parse throws on any non-numeric text, so a bad count stops the
							// whole file through the catch below. BP and EP differ: they use the
							// lenient ParseInt.
							newElement.tC = Int32.Parse(dataLine.values[0]);
							break;
							case "Z9":
							newElement.z9 = Int32.Parse(dataLine.values[0]);
							break;
							case "FX":
							foreach (String value in dataLine.values) newElement.fundingText += value + " ";
							newElement.fundingText = newElement.fundingText.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PU":
							foreach (String value in dataLine.values) newElement.publisher += value + " ";
							newElement.publisher = newElement.publisher.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PI":
							foreach (String value in dataLine.values) newElement.publisherCity += value + " ";
							newElement.publisherCity = newElement.publisherCity.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PA":
							foreach (String value in dataLine.values) newElement.publisherAddress += value + " ";
							newElement.publisherAddress = newElement.publisherAddress.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "BN":
							foreach (String value in dataLine.values) newElement.isbn += value + " ";
							newElement.isbn = newElement.isbn.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "SN":
							foreach (String value in dataLine.values) newElement.issn += value + " ";
							newElement.issn = newElement.issn.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "EI":
							foreach (String value in dataLine.values) newElement.eissn += value + " ";
							newElement.eissn = newElement.eissn.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "J9":
							foreach (String value in dataLine.values) newElement.abreviatedSourceTitle += value + " ";
							newElement.abreviatedSourceTitle = newElement.abreviatedSourceTitle.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "JI":
							foreach (String value in dataLine.values) newElement.iSOSourceAbbreviation += value + " ";
							newElement.iSOSourceAbbreviation = newElement.iSOSourceAbbreviation.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PD":
							foreach (String value in dataLine.values) newElement.publicationDateMonth += value + " ";
							newElement.publicationDateMonth = newElement.publicationDateMonth.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PY":
							newElement.yearPublished = Int32.Parse(dataLine.values[0]);
							break;
							case "VL":
							newElement.volume = dataLine.values[0];
							break;
							case "PN":
							foreach (String value in dataLine.values) newElement.partNumber += value + " ";
							newElement.partNumber = newElement.partNumber.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "IS":
							foreach (String value in dataLine.values) newElement.issue += value + " ";
							newElement.issue = newElement.issue.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "SI":
							foreach (String value in dataLine.values) newElement.specialIssue += value + " ";
							newElement.specialIssue = newElement.specialIssue.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "BP":
							newElement.beginningPage = ParseInt(dataLine.values[0]);
							break;
							case "EP":
							newElement.endingPage = ParseInt(dataLine.values[0]);
							break;
							case "DI":
							foreach (String value in dataLine.values) newElement.digitalObjectIdentifier += value + " ";
							newElement.digitalObjectIdentifier = newElement.digitalObjectIdentifier.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "WC":
							foreach (String value in dataLine.values) newElement.webCategory += value + " ";
							newElement.webCategory = newElement.webCategory.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "RI":
							foreach (String value in dataLine.values) newElement.ringIndex += value + " ";
							newElement.ringIndex = newElement.ringIndex.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "PG":
							// PG gives a page count. With BP 10 and no EP yet, PG 5 sets EP to 10
							// + 5 - 1 = 14. An EP already read wins, and a PG before BP does
							// nothing.
							if (newElement.beginningPage != 0 && newElement.endingPage == 0) newElement.endingPage = ParseInt(dataLine.values[0]) + newElement.beginningPage - 1;
							break;
							case "P2":
							newElement.chapterCount = Int32.Parse(dataLine.values[0]);
							break;
							case "SC":
							foreach (String value in dataLine.values) newElement.subjectCategory += value + " ";
							newElement.subjectCategory = newElement.subjectCategory.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "GA":
							foreach (String value in dataLine.values) newElement.documentDeliveryNumber += value + " ";
							newElement.documentDeliveryNumber = newElement.documentDeliveryNumber.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "UT":
							foreach (String value in dataLine.values) newElement.uniqueArticleIdentifier += value + " ";
							newElement.uniqueArticleIdentifier = newElement.uniqueArticleIdentifier.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "OI":
							foreach (String value in dataLine.values) newElement.identification_ORCID += value + " ";
							newElement.identification_ORCID = newElement.identification_ORCID.Replace("  ", " ").Trim();    //Remove duplicated space
							break;
							case "CR":
							newElement.references = new List<Reference>();

							foreach (string reference in dataLine.values)
							{
								// A reference is split into parts in a fixed order. For example,
								// "Smith J, 2001, J APPL PHYS, V12, P34, DOI 10.1000/abc" ends as
								// author Smith J, year 2001, DOI 10.1000/abc, vol 12, pages 34 and
								// journal J APPL PHYS.
								string ref_ = reference;
								Trace.WriteLine(reference);
								Reference reference_ = new Reference();
								int pos;
								pos = ref_.IndexOf(',');
								if (pos != -1)
								{
									reference_.author = ref_.Substring(0, pos);
									ref_ = ref_.Substring(pos + 1).Trim();
									// If the text before the first comma is a number, the
									// reference has no author and that number is its year.
									if (Int32.TryParse(reference_.author, out reference_.year))
									{
										reference_.author = "";
									}
								}

								// Otherwise the year is looked for in what remains. A remainder
								// that is only a number is taken whole as the year; else the text
								// up to the next comma is tried and removed when it parses.
								if (reference_.year == 0)
								{
									int pos2 = ref_.IndexOf(',');
									if (pos2 == -1)
									{
										if (Int32.TryParse(ref_, out reference_.year)) ref_ = "";
									}
									else
									{
										if (Int32.TryParse(ref_.Substring(0, pos2), out reference_.year))
										{
											ref_ = ref_.Remove(0, pos2 + 1).Trim();
										}
									}
								}

								//DOI
								pos = ref_.IndexOf(", DOI");
								// The DOI is cut out before volume and pages because the pages
								// step keeps everything after ", P" to the end, which would
								// otherwise swallow a trailing DOI.
								if (pos != -1)
								{
									int beginDoi = pos;
									int beginDoiValue = beginDoi + 5;
									int countDoi = -1;

									int removeLength = -1;

									pos = ref_.Substring(beginDoi).IndexOf(',', 5);
									// When a comma follows the DOI and a '[' ... ']' group starts
									// before that comma, the DOI is the text inside the brackets.
									// The whole group, from ", DOI" to ']', is then removed.
									// Otherwise the DOI runs to the end of the string.
									if (pos != -1)
									{
										int beginDoiValue2 = beginDoi + ref_.Substring(beginDoi, pos).IndexOf('[', 5);
										if (beginDoiValue2 != beginDoi - 1)
										{
											int pos2 = ref_.Substring(beginDoiValue2).IndexOf(']');
											if (pos2 != -1)
											{
												beginDoiValue = beginDoiValue2 + 1;
												countDoi = pos2 - 1;
												removeLength = pos2 + (beginDoiValue - beginDoi);
											}
										}
									}
									if (countDoi == -1)
									{
										removeLength = ref_.Length - beginDoi;
										countDoi = ref_.Length - beginDoiValue;
									}

									reference_.doi = ref_.Substring(beginDoiValue, countDoi).Trim();
									ref_ = ref_.Remove(beginDoi, removeLength).Trim();
								}

								//VOL
								pos = ref_.IndexOf(", V");
								// The digit check keeps a piece that merely starts with V, such as
								// a word in the journal name, from being read as a volume. The
								// volume runs to the next comma or the end.
								if (pos != -1 && Char.IsDigit(ref_[pos + 3]))
								{
									int posBegin = pos;
									int posBegin2 = posBegin + 3;
									int posEnd;
									pos = ref_.Substring(posBegin).IndexOf(',', 3);
									if (pos == -1)
									{
										posEnd = ref_.Length;
									}
									else
									{
										posEnd = pos + posBegin;
									}
									reference_.vol = ref_.Substring(posBegin2, posEnd - posBegin2);
									ref_ = ref_.Remove(posBegin, posEnd - posBegin).Trim();
								}

								//PAGES
								pos = ref_.IndexOf(", P");
								// Pages take everything after ", P", so this step assumes pages
								// are the last part left. Any trailing comma left behind is
								// dropped.
								if (pos != -1)
								{
									reference_.pages = ref_.Substring(pos + 3);
									ref_ = ref_.Remove(pos).Trim();
									if (ref_.EndsWith(",")) ref_ = ref_.Remove(ref_.Length - 1).Trim();
								}

								// Whatever remains after author, year, DOI, volume and pages is
								// kept as the journal.
								reference_.journal = ref_;
								ref_ = "";
								newElement.references.Add(reference_);

							}
							break;
							case "EF":
							bEndOfFile = false;
							break;
						}

						// GetNextKeyValue leaves LastLineRead on the line after the field, so an
						// ER there means the field just handled was the record's last. The record
						// is then stored, the ER line skipped and a fresh element started.
						if (LastLineRead != null && LastLineRead.StartsWith("ER"))
						{
							dataCollection.elements.Add(newElement);
							bEndOfFile = false;
							ReadNextLineNotEmpty();
							newElement = new STICCIElement();
						}
						// A null key ends the inner loop at the end of input.
						dataLine = GetNextKeyValue();
					}
					while (dataLine.key != null);
				}
				while (LastLineRead != null) ;

				if (bEndOfFile)
				{
					throw new Exception("The last field read doesn't contain end of block (ER). It could be an incomplete file.");
				}
			}
			catch (Exception e)
			{
				// Every error inside the try is rethrown with the file name and a line number.
				// When a key was read, the reader has already moved past that field, so the number
				// is stepped back by one.
				if (dataLine.key != null && dataLine.key != "") throw new Exception("Error parsing file " + file + " in line " + (numLine - 1) + ". Error: " + e.Message);
				else throw new Exception("Error parsing file " + file + " in line " + numLine + ". Error: " + e.Message);
			}
			finally
			{
				CloseReadFile();
			}
			return dataCollection;
		}

		/// <summary>
		/// Takes the first run of digits and ignores everything around it: "e123" and "123-130"
		/// both give 123. Text with no digits gives 0 instead of throwing.
		/// </summary>
		public int ParseInt(string strInt)
		{
			int i = 0;
			int j = 0;
			while (i < strInt.Length && !Char.IsDigit(strInt[i])) i++;
			j = i;
			while (j < strInt.Length && Char.IsDigit(strInt[j])) j++;
			if (j == i) return 0;
			else return Int32.Parse(strInt.Substring(i, j - i));

		}

		public void WriteStringMaxLength(string key, string value, int maxLength)
		{
			WriteStringMaxLength(key, value, maxLength, ' ');
		}

		/// <summary>
		/// Writes the key, then cuts value into pieces of at most maxLength characters. Each piece
		/// breaks just after its last separator or "\n", or hard at maxLength when there is none.
		/// With maxLength 10, "alpha beta gamma" is written as "alpha" and then "beta gamma" on a
		/// line indented by three spaces.
		/// </summary>
		public void WriteStringMaxLength(string key, string value, int maxLength, char separator)
		{
			Write(key);
			while (value.Length > maxLength)
			{
				string limValue = value.Substring(0, maxLength);
				int lastSpace = limValue.LastIndexOfAny(new Char[] { separator, '\n' });
				if (lastSpace == -1) lastSpace = maxLength;
				else lastSpace = lastSpace + 1;
				// Line breaks already in the value become continuation lines by adding the
				// three-space indent after each one.
				Write(value.Substring(0, lastSpace).Trim().Replace("\n", "\n   ") + "\n");
				value = value.Substring(lastSpace).Trim();
				if (value.Trim() != "") Write("   ");
			}
			if (value.Trim() != "") WriteLine(value.Replace("\n", "\n   "));
		}

		/// <summary>
		/// The first entry goes after the key, and each later entry starts its own three-space
		/// continuation line. Every entry is wrapped at maxLength on spaces.
		/// </summary>
		public void WriteListStringMaxLength(string key, List<string> valueList, int maxLength, string separator)
		{
			if (valueList == null || valueList.Count == 0) return;
			WriteStringMaxLength(key, valueList[0], maxLength);
			for (int i = 1; i < valueList.Count; i++)
			{
				WriteStringMaxLength("   ", valueList[i], maxLength);
			}
		}

		public void WriteListStringMaxLength(string key, List<string> valueList, int maxLength)
		{
			WriteListStringMaxLength(key, valueList, maxLength, null);
		}

		/// <summary>
		/// Writes each entry followed by a period, one per line, with later lines indented by three
		/// spaces. Nothing is written for a null or empty list.
		/// </summary>
		public void WriteListInlines(string key, List<string> valueList)
		{
			if (valueList == null || valueList.Count == 0) return;
			Write(key);
			for (int i = 0; i < valueList.Count - 1; i++)
			{
				Write(valueList[i] + ".\n   ");
			}
			Write(valueList[valueList.Count - 1] + ".\n");
		}

		public override void Write(DataCollection dataCollection, String fileOut, bool writeInCSV)
		{
			try
			{
				OpenWriteFile(fileOut);

				string version = "";
				string intFileName = "";
				// Header values are merged across all parsed files, keeping the first non-empty
				// name and version. If a later file disagrees (ignoring case), the generic name or
				// version "1.0" is used instead. The same defaults apply when none was found.
				foreach (InfoFiles item in dataCollection.fileNameList)
				{
					if (item.fileInternalName != "" && intFileName == "")
					{
						intFileName = item.fileInternalName;
					}
					else if (intFileName != "" && item.fileInternalName != "" && !intFileName.Equals(item.fileInternalName, StringComparison.CurrentCultureIgnoreCase))
						intFileName = "Thomson Reuters Web of Knowledge";

					if (item.version != "" && version == "")
						version = item.version;
					else if (version != "" && item.version != "" && !version.Equals(item.version, StringComparison.CurrentCultureIgnoreCase))
						version = "1.0";

				}
				if (intFileName == "") intFileName = "Thomson Reuters Web of Knowledge";
				if (version == "") version = "1.0";

				WriteLine("FN " + intFileName);
				WriteLine("VR " + version);

				Exception recordError = null;
				foreach (STICCIElement item in dataCollection.elements)
				{
					try
					{
						// PT is written from the document type; the parser ignores PT and reads
						// the type back from DT.
						WriteLine("PT " + DocumentTypeWos.GetDocTypeNameWos(item.DocumentType));

						if (item.ListAuthors != null)
						{
							List<string> authors = new List<string>();
							foreach (AuthorInfo listAuthor in item.ListAuthors)
							{
								string author = listAuthor.FamilyName;
								if (listAuthor.FirstName != null && listAuthor.FirstName != "") author += ", " + listAuthor.FirstName;
								authors.Add(author.Trim());
							}
							WriteListStringMaxLength("AU ", authors, 72);
						}
						if (item.ListAuthorFullNames != null) WriteListStringMaxLength("AF ", item.ListAuthorFullNames, 72);

						if (item.GroupAuthors != null) WriteStringMaxLength("CA ", item.GroupAuthors, 72);

						if (item.ListEditors != null)
						{
							// Editors go out under ED for articles and articles in press and under
							// BE for every other type, matching the two keys the parser merges.
							if (item.documentType.DocType == DocumentTypeClass.DocTypeEnum.Article || item.documentType.DocType == DocumentTypeClass.DocTypeEnum.ArticleInPress)
								WriteListStringMaxLength("ED ", item.ListEditors, 72);
							else
								WriteListStringMaxLength("BE ", item.ListEditors, 72);
						}

						if (item.BookGroupAuthor != null) WriteStringMaxLength("GP ", item.BookGroupAuthor, 72);

						if (item.DocumentTitle != null) WriteStringMaxLength("TI ", item.DocumentTitle, 72);

						if (item.PublicationName != null) WriteStringMaxLength("SO ", item.PublicationName, 72);

						if (item.BookSeriesTitle != null) WriteStringMaxLength("SE ", item.BookSeriesTitle, 72);

						if (item.BookSeriesSubtitle != null) WriteStringMaxLength("BS ", item.BookSeriesSubtitle, 72);

						if (item.Language != null) WriteStringMaxLength("LA ", item.Language, 72);

						if (item.DocumentType != null) WriteStringMaxLength("DT ", item.DocumentType.DocTypeName, 72);

						if (item.ConferenceTitle != null) WriteStringMaxLength("CT ", item.ConferenceTitle, 72);

						if (item.ConferenceDate != null) WriteStringMaxLength("CY ", item.ConferenceDate, 72);

						if (item.ConferenceLocation != null) WriteStringMaxLength("CL ", item.ConferenceLocation, 72);

						if (item.ConferenceHost != null) WriteStringMaxLength("HO ", item.ConferenceHost, 72);

						// Sponsors and reprint address use a 1000-character limit and the abstract
						// uses 1484. These are therefore wrapped far less often than the
						// 72-character fields.
						if (item.ConferenceSponsors != null) WriteStringMaxLength("SP ", item.ConferenceSponsors, 1000);

						if (item.AuthorKeywords != null)
						{
							string keystr = "";
							// Keywords are joined with "; " and the final separator is cut off.
							// The wrap point is then looked for at ';' rather than at spaces.
							for (int i = 0; i < item.AuthorKeywords.Count; i++) keystr += item.AuthorKeywords[i] + "; ";
							keystr = keystr.Substring(0, keystr.Length - 2);
							WriteStringMaxLength("DE ", keystr, 72, ';');
						}

						if (item.indexKeywords != null)
						{
							string keystr = "";
							for (int i = 0; i < item.indexKeywords.Count; i++) keystr += item.indexKeywords[i] + "; ";
							keystr = keystr.Substring(0, keystr.Length - 2);
							WriteStringMaxLength("ID ", keystr, 72, ';');
						}

						if (item.AbstractInfo != null) WriteListStringMaxLength("AB ", item.AbstractInfo, 1484);

						if (item.AuthorAddress != null)
						{
							List<string> outAddress = new List<string>();

							for (int i = 0; i < item.AuthorAddress.Count; i++)
							{
								// Each address is rendered by FullAddress into one string, and
								// each ends up on its own line with a period.
								outAddress.Add(item.AuthorAddress[i].GetFullAddressString());
							}
							WriteListInlines("C1 ", outAddress);
						}

						if (item.ReprintAddress != null) WriteStringMaxLength("RP ", item.ReprintAddress, 1000);

						if (item.EmailAddress != null) WriteStringMaxLength("EM ", item.EmailAddress, 72);

						if (item.RingIndex != null) WriteStringMaxLength("RI ", item.RingIndex, 72);

						if (item.Identification_ORCID != null) WriteStringMaxLength("OI ", item.Identification_ORCID, 72);

						if (item.FundingAgency != null) WriteStringMaxLength("FU ", item.FundingAgency, 72);

						if (item.FundingText != null) WriteStringMaxLength("FX ", item.FundingText, 72);

						// Mirrors the CR parsing order so the output can be read back. NR is written
						// only inside this block; TC and Z9 follow it for every record.
						if (item.References != null)
						{
							Write("CR ");
							for (int i = 0; i < item.References.Count; i++)
							{
								Reference reference = item.References[i];
								if (reference.author != "")
								{
									// Commas are removed from the author because the parser takes
									// the first comma as the end of the author.
									string authr = reference.author.Replace(",", "").Trim();
									Write(authr + ", ");
								}
								if (reference.year != 0)
								{
									Write(reference.year + ", ");
								}
								// A reference with no journal uses its title in that position. If
								// both are empty, the text EMPTY is written there and would be
								// read back as the journal.
								if (reference.journal == "" && reference.title != "") reference.journal = reference.title;
								if (reference.journal != "")
								{
									Write(reference.journal);
								}
								else Write("EMPTY");
								if (reference.vol != "") Write(", V" + reference.vol);
								if (reference.pages != "") Write(", P" + reference.pages);
								if (reference.doi != "")
								{
									// DOI goes last because the parser takes an unbracketed DOI to
									// the end of the line.
									Write(", DOI " + reference.doi);
								}
								Write("\n");
								if (i < item.References.Count - 1) Write("   ");
							}
							// NR counts the reference lines just written and directly follows the
							// last one.
							Write("NR " + item.References.Count + "\n");
						}
						// TC and Z9 are written for every record, even when zero. PY, BP, EP, PG
						// and P2 are left out when zero.
						Write("TC " + item.TC + "\n");
						Write("Z9 " + item.Z9 + "\n");

						if (item.Publisher != null) WriteStringMaxLength("PU ", item.Publisher, 72);

						if (item.PublisherCity != null) WriteStringMaxLength("PI ", item.PublisherCity, 72);

						if (item.PublisherAddress != null) WriteStringMaxLength("PA ", item.PublisherAddress, 72);

						if (item.ISSN != null) WriteStringMaxLength("SN ", item.ISSN, 72);

						if (item.EISSN != null) WriteStringMaxLength("EI ", item.EISSN, 72);

						if (item.ISBN != null) WriteStringMaxLength("BN ", item.ISBN, 72);

						if (item.AbreviatedSourceTitle != null) WriteStringMaxLength("J9 ", item.AbreviatedSourceTitle, 72);

						if (item.ISOSourceAbbreviation != null) WriteStringMaxLength("JI ", item.ISOSourceAbbreviation, 72);

						if (item.PublicationDateMonth != null) WriteStringMaxLength("PD ", item.PublicationDateMonth, 72);

						if (item.YearPublished != 0) Write("PY " + item.YearPublished + "\n");

						if (item.Volume != null) WriteStringMaxLength("VL ", item.Volume, 72);

						if (item.Issue != null) WriteStringMaxLength("IS ", item.Issue, 72);

						if (item.PartNumber != null) WriteStringMaxLength("PN ", item.PartNumber, 72);

						if (item.Supplement != null) WriteStringMaxLength("SU ", item.Supplement, 72);

						if (item.SpecialIssue != null) WriteStringMaxLength("SI ", item.SpecialIssue, 72);

						if (item.BeginningPage != 0) Write("BP " + item.BeginningPage + "\n");

						if (item.EndingPage != 0) Write("EP " + item.EndingPage + "\n");

						if (item.DigitalObjectIdentifier != null) WriteStringMaxLength("DI ", item.DigitalObjectIdentifier, 72);

						// PG is derived as EP - BP + 1, so BP 10 and EP 14 give 5. The parser
						// reverses this only when EP is missing.
						if (item.EndingPage != 0 && item.BeginningPage != 0) Write("PG " + (item.EndingPage - item.BeginningPage + 1) + "\n");

						if (item.ChapterCount != 0) Write("P2 " + item.ChapterCount + "\n");

						if (item.WebCategory != null) WriteStringMaxLength("WC ", item.WebCategory, 72);

						if (item.SubjectCategory != null) WriteStringMaxLength("SC ", item.SubjectCategory, 72);

						if (item.DocumentDeliveryNumber != null) WriteStringMaxLength("GA ", item.DocumentDeliveryNumber, 72);

						if (item.UniqueArticleIdentifier != null) WriteStringMaxLength("UT ", item.UniqueArticleIdentifier, 72);
					}
					catch (Exception e)
					{
						if (recordError == null) recordError = e;
					}
					// Any exception inside a record is caught above, so a partly written record is
					// still closed with ER and later records are not affected. The first such error
					// is reported once the file is complete.
					WriteLine("ER\n");
				}
				// EF closes the file after all records. The parser also accepts input without it,
				// as long as the last record ended with ER.
				WriteLine("EF");
				if (recordError != null) throw new Exception("A record could not be written completely. Error: " + recordError.Message);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// The output is closed both after EF has been written and when an error escapes.
				CloseWriteFile();
			}
		}

		private static string GetStringMaxSize(string strInput, int maxSize)
		{
			string strNorm = LatinToAscii(strInput);
			if (strNorm == strInput)
			{
				return strInput.Substring(0, Math.Min(maxSize, strInput.Length));
			}
			else
			{
				List<int> posSymbols = GetPositionSymbols(strInput);
				int posIndex = posSymbols.Count - 1;
				int strPointer = strInput.Length + posIndex + 1;
				int strPointerOriginal = strPointer;
				int displacement = strPointer - maxSize;

				if (strPointerOriginal > maxSize)
				{
					while (strPointer > maxSize && posIndex >= 0 && posSymbols[posIndex] > (strPointer - displacement))
					{
						strPointer = posSymbols[posIndex] + posIndex + 1;
						posIndex--;
					}

					if (posIndex >= 0)
					{
						strPointer = maxSize - (posIndex + 1);
					}
					strPointer = Math.Min(strPointer, maxSize);

					strInput = strInput.Substring(0, strPointer);
				}
				return strInput;
			}
		}

		/// <summary>
		/// Reads one field, including its continuation lines, and leaves LastLineRead on the next
		/// field. The key stays unset at the end of input; a line whose third character is not a
		/// space throws.
		/// </summary>
		private keyValuesRead GetNextKeyValue()
		{
			keyValuesRead result = new keyValuesRead();
			result.values = new List<String>();
			// At end of input the result has no key and an empty value list; ParseFile uses the
			// null key to stop its loop.
			if (LastLineRead == null) return result;
			if (LastLineRead.Length < 2) throw new Exception("Found a too short line (less than 2 characters)");
			// A bare two-character line such as EF becomes a key with no values.
			if (LastLineRead.Length == 2)
			{
				result.key = LastLineRead;
				ReadNextLineNotEmpty();
				return result;
			}

			if (LastLineRead[2] == ' ')
			{
				result.key = LastLineRead.Substring(0, 2);
				// The first value is everything after the key and its space, not trimmed.
				// Continuation lines must start with three spaces and are trimmed.
				result.values.Add(LastLineRead.Substring(3));
				ReadNextLineNotEmpty();
				while (LastLineRead != null && LastLineRead.StartsWith("   "))
				{
					result.values.Add(LastLineRead.Trim());
					ReadNextLine();
				}

			}
			else throw new Exception("Expected a two-letter key and a space. Line contains: \"" + LastLineRead + "\"");
			return result;
		}
	}


}
