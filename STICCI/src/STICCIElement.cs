/*
 * Holds one bibliographic record read from an import file, along with the operations used to edit,
 * compare and combine records. Parsers in the same assembly fill the internal fields, and other
 * code reads them through the getter properties. The Replace methods change single values in
 * place, such as countries, cities, keywords, authors or addresses. Equals decides whether two
 * records describe the same document, first by unique article identifier and then by a
 * field-by-field match. Merge folds a second record into this one, field by field, through the
 * MergeStrings, MergeInts, MergeStringsLists and MergeDocumentTypes helpers. The author display
 * string is cached in unionAuthors, and the author-editing methods clear it so the next read
 * rebuilds it.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Linq;
using System.Collections.Concurrent;
using MiscellaneousUtilities;

#pragma warning disable 162

namespace STICCI
{
	/// <summary>
	/// Fields are internal, so code in the same assembly can set them directly; outside the
	/// assembly only the read-only properties and the public methods are reachable.
	/// </summary>
	[Serializable]
	/// <summary>
	/// Class that represents every relevant information inside an Importable File (.txt type (WOS version - summary file) or .bib (BibTex Scopus))
	/// </summary>
	public class STICCIElement //For any new information, add the field, constructor parameter and check for equality (and maybe for HashCode; merge usually works for all)
	{
		/// <summary>
		/// Source for the UnionAuthors text; ReplaceAuthor swaps single entries and
		/// ReplaceListAuthors swaps the whole list.
		/// </summary>
		internal List<AuthorInfo> listAuthors;
		/// <summary>
		/// Cache of the joined author names; null or empty means it must be rebuilt on the next
		/// UnionAuthors read.
		/// </summary>
		internal string unionAuthors;
		internal List<string> listAuthorFullNames;
		internal string groupAuthors;
		internal List<Reference> references;
		internal string versionNumber;
		internal DocumentTypeClass documentType;
		internal string bookGroupAuthor;
		internal string documentTitle;
		internal string documentTitleMoreInfo;
		internal List<string> listEditors;
		internal string publicationName;
		internal string bookSeriesTitle;
		internal string bookSeriesSubtitle;
		internal string language;
		internal string conferenceTitle;
		internal string conferenceDate;
		internal string conferenceHost;
		internal string conferenceLocation;
		internal string conferenceSponsors;
		internal List<string> authorKeywords;
		internal List<string> abstractInfo;
		/// <summary>
		/// Each entry is replaced or appended as a whole by ReplaceCountry, ReplaceCity,
		/// ReplaceFullAddress and Merge rather than edited through a shared reference.
		/// </summary>
		internal List<FullAddress> authorAddress;
		internal string fundingAgency;
		internal string fundingText;
		internal int timesCited;
		internal int citedSinceYear;
		internal string publisher;
		internal string publisherCity;
		internal string publisherAddress;
		internal string subjectCategory;
		internal string issn;
		internal string eissn;
		internal string reprintAddress;
		internal string emailAddress;
		internal string isbn;
		internal string abreviatedSourceTitle;
		internal string iSOSourceAbbreviation;
		internal string publicationDateMonth;
		internal int yearPublished;
		internal string volume;
		internal string issue;
		internal string partNumber;
		internal string supplement;
		internal string specialIssue;
		/// <summary>
		/// The numeric page is kept apart from any text before or after it; Equals compares all
		/// three parts, and Merge takes the larger number but the longer text parts.
		/// </summary>
		internal int beginningPage;
		internal string beginningPageExtraBefore;
		internal string beginningPageExtraAfter;
		internal int endingPage;
		internal string endingPageExtraBefore;
		internal string endingPageExtraAfter;
		internal int chapterCount;
		internal string articleNumber;
		internal string webCategory;
		internal string ringIndex;
		internal string digitalObjectIdentifier;
		internal string documentDeliveryNumber;
		internal string uniqueArticleIdentifier;
		internal string identification_ORCID;
		internal string codeN;
		internal string conferenceCode;
		internal List<string> indexKeywords;
		internal string scopusURL;
		/// <summary>
		/// Both counters are combined by taking the larger value in Merge.
		/// </summary>
		internal int tC;
		internal int z9;
		internal List<OTHERINFO> otherInfo;
		internal FormatFile importedFrom;
		internal DocumentTypeClass originalPublicationType;
		internal int edition;

		public List<AuthorInfo> ListAuthors { get { return listAuthors; } }
		public string UnionAuthors { get {
				// A null author list gives null even if a cached string exists.
				if (listAuthors == null)
					return null;
				// An empty or missing cached string is rebuilt from the author display names,
				// joined by ", ", and the trailing separator is cut off. Once built it is cached
				// until ReplaceAuthor or ReplaceListAuthors clears it.
				if ((unionAuthors == null || unionAuthors == "") && listAuthors.Count > 0)
				{
					// With display names X and Y the loop builds "X, Y, " and the Substring leaves
					// "X, Y".
					foreach (AuthorInfo author in listAuthors)
						unionAuthors += author.NameToShow + ", ";
					unionAuthors = unionAuthors.Substring(0, unionAuthors.Length - 2).Trim();
				}
				// With an empty author list and no cache, the stored null or empty string is
				// returned unchanged.
				return unionAuthors; //let the possibility to change it manually
			} }
		public List<string> ListAuthorFullNames { get { return listAuthorFullNames; } }
		public string GroupAuthors { get { return groupAuthors; } }
		public List<Reference> References { get { return references; } }
		public string VersionNumber { get { return versionNumber; } }
		public DocumentTypeClass DocumentType { get { return documentType; } }
		public string BookGroupAuthor { get { return bookGroupAuthor; } }
		public string DocumentTitle { get { return documentTitle; } }
		public string DocumentTitleMoreInfo { get { return documentTitleMoreInfo; } }
		public List<string> ListEditors { get { return listEditors; } }
		public string PublicationName { get { return publicationName; } }
		public string BookSeriesTitle { get { return bookSeriesTitle; } }
		public string BookSeriesSubtitle { get { return bookSeriesSubtitle; } }
		public string Language { get { return language; } }
		public string ConferenceTitle { get { return conferenceTitle; } }
		public string ConferenceDate { get { return conferenceDate; } }
		public string ConferenceHost { get { return conferenceHost; } }
		public string ConferenceLocation { get { return conferenceLocation; } }
		public string ConferenceSponsors { get { return conferenceSponsors; } }
		public List<string> AuthorKeywords { get { return authorKeywords; } }
		public List<string> AbstractInfo { get { return abstractInfo; } }
		public List<FullAddress> AuthorAddress { get { return authorAddress; } }
		public string FundingAgency { get { return fundingAgency; } }
		public string FundingText { get { return fundingText; } }
		public int TimesCited { get { return timesCited; } }
		public int CitedSinceYear { get { return citedSinceYear; } }
		public string Publisher { get { return publisher; } }
		public string PublisherCity { get { return publisherCity; } }
		public string PublisherAddress { get { return publisherAddress; } }
		public string SubjectCategory { get { return subjectCategory; } }
		public string ISSN { get { return issn; } }
		public string EISSN { get { return eissn; } }
		public string ReprintAddress { get { return reprintAddress; } }
		public string EmailAddress { get { return emailAddress; } }
		public string ISBN { get { return isbn; } }
		public string AbreviatedSourceTitle { get { return abreviatedSourceTitle; } }
		public string ISOSourceAbbreviation { get { return iSOSourceAbbreviation; } }
		public string PublicationDateMonth { get { return publicationDateMonth; } }
		public int YearPublished { get { return yearPublished; } }
		public string Volume { get { return volume; } }
		public string Issue { get { return issue; } }
		public string PartNumber { get { return partNumber; } }
		public string Supplement { get { return supplement; } }
		public string SpecialIssue { get { return specialIssue; } }
		public int BeginningPage { get { return beginningPage; } }
		public string BeginningPageExtraBefore { get { return beginningPageExtraBefore; } }
		public string BeginningPageExtraAfter { get { return beginningPageExtraAfter; } }
		public int EndingPage { get { return endingPage; } }
		public string EndingPageExtraBefore { get { return endingPageExtraBefore; } }
		public string EndingPageExtraAfter { get { return endingPageExtraAfter; } }
		public int ChapterCount { get { return chapterCount; } }
		public string ArticleNumber { get { return articleNumber; } }
		public string WebCategory { get { return webCategory; } }
		public string RingIndex { get { return ringIndex; } }
		public string DigitalObjectIdentifier { get { return digitalObjectIdentifier; } }
		public string DocumentDeliveryNumber { get { return documentDeliveryNumber; } }
		public string UniqueArticleIdentifier { get { return uniqueArticleIdentifier; } }
		public string Identification_ORCID { get { return identification_ORCID; } }
		public string CodeN { get { return codeN; } }
		public string ConferenceCode { get { return conferenceCode; } }
		public List<string> IndexKeywords { get { return indexKeywords; } }
		public string ScopusURL { get { return scopusURL; } }
		public int TC { get { return tC; } }
		public int Z9 { get { return z9; } }
		public List<OTHERINFO> OtherInfo { get { return otherInfo; } }
		public FormatFile ImportedFrom { get { return importedFrom; } }
		public DocumentTypeClass OriginalPublicationType { get { return originalPublicationType; } }
		public int Edition { get { return edition; } }

		/// <summary>
		/// Empty constructor (all fields are set to their default values)
		/// </summary>
		internal STICCIElement()
		{
			// Lists start as null rather than empty, so code reading them must handle null;
			// ReplaceAuthorKeyword, ReplaceIndexKeyword and ReplaceFullAddress check for it before
			// touching their lists.
			listAuthors = null;
			listAuthorFullNames = null;
			groupAuthors = null;
			references = null;
			versionNumber = null;
			documentTitle = null; // Ti FIELD IN WOS - ART_TITLE FIELD IN ISI TAGGED FILES
			documentTitleMoreInfo = null;
			listEditors = null;
			publicationName = null;
			bookSeriesTitle = null;
			bookSeriesSubtitle = null;
			language = null;
			documentType = null;
			conferenceTitle = null;
			conferenceDate = null;
			conferenceHost = null;
			conferenceLocation = null;
			conferenceSponsors = null;
			authorKeywords = null;
			abstractInfo = null;
			authorAddress = null;
			fundingAgency = null;
			fundingText = null;
			timesCited = 0;
			citedSinceYear = 0;
			publisher = null;
			publisherCity = null;
			publisherAddress = null;
			subjectCategory = null;
			issn = null;
			eissn = null;
			reprintAddress = null;
			emailAddress = null;
			isbn = null;
			abreviatedSourceTitle = null;
			iSOSourceAbbreviation = null;
			publicationDateMonth = null;
			yearPublished = 0;
			volume = null;
			issue = null;
			partNumber = null;
			supplement = null;
			specialIssue = null;
			beginningPage = 0;
			beginningPageExtraBefore = null;
			beginningPageExtraAfter = null;
			endingPage = 0;
			endingPageExtraBefore = null;
			endingPageExtraAfter = null;
			articleNumber = null;
			webCategory = null;
			ringIndex = null;
			digitalObjectIdentifier = null;
			documentDeliveryNumber = null;
			uniqueArticleIdentifier = null;
			codeN = null;
			conferenceCode = null;
			indexKeywords = null;
			scopusURL = null;
			tC = 0;
			z9 = 0;
			otherInfo = null;
			// FormatFile.None marks a record whose source format has not been set yet.
			importedFrom = FormatFile.None;
			originalPublicationType = null;
			edition = 0;
		}

        /// <summary>
        /// Renames a country in every author address that matches oldCountry exactly, with case
        /// counting.
        /// </summary>
        public void ReplaceCountry(string oldCountry, string newCountry)
        {
			// An empty replacement is ignored, so a country can't be blanked through this method.
			if (newCountry.Length > 0)
			{
				for (int i = 0; i < authorAddress.Count; i++)
				{
					if (authorAddress[i].country == oldCountry)
                    {
						// A copy carrying the new country is stored back at the same index instead
						// of editing the entry that is already in the list.
						var fAddressCopy = new FullAddress(authorAddress[i]);
						fAddressCopy.country = newCountry;
						authorAddress[i] = fAddressCopy;
                    }
				}
			}
        }

		/// <summary>
		/// Same pattern as ReplaceCountry, applied to the city of every matching address; an empty
		/// newCity leaves everything as it was.
		/// </summary>
		public void ReplaceCity(string oldCity, string newCity)
		{
			if (newCity.Length > 0)
			{
				for (int i = 0; i < authorAddress.Count; i++)
				{
					if (authorAddress[i].city == oldCity)
					{
						var fAddressCopy = new FullAddress(authorAddress[i]);
						fAddressCopy.city = newCity;
						authorAddress[i] = fAddressCopy;
					}
				}
			}
		}

		/// <summary>
		/// Overwrites the value without any merging; the argument is stored as given.
		/// </summary>
		public void ReplacePublicationName(string newPublicationName)
		{
			publicationName = newPublicationName;
		}

		public void ReplaceAbreviatedSourceTitle(string newAbreviatedSourceTitle)
		{
			abreviatedSourceTitle = newAbreviatedSourceTitle;
		}

		public void ReplaceYear(int yearNew)
		{
			yearPublished = yearNew;
		}

		/// <summary>
		/// Only the first keyword equal to oldAuthorKeyword is replaced; later duplicates keep the
		/// old text.
		/// </summary>
		public void ReplaceAuthorKeyword(string oldAuthorKeyword, string newAuthorKeyword)
		{
			if (authorKeywords == null)
				return;
			for (int i = 0; i < authorKeywords.Count; i++)
				if (authorKeywords[i] == oldAuthorKeyword)
				{
					authorKeywords[i] = newAuthorKeyword;
					return;
				}
		}

		/// <summary>
		/// Same first-match-only rule as ReplaceAuthorKeyword, applied to the index keywords.
		/// </summary>
		public void ReplaceIndexKeyword(string oldIndexKeyword, string newIndexKeyword)
		{
			if (indexKeywords == null)
				return;
			for (int i = 0; i < indexKeywords.Count; i++)
				if (indexKeywords[i] == oldIndexKeyword)
				{
					indexKeywords[i] = newIndexKeyword;
					return;
				}
		}

		/// <summary>
		/// id is a position in authorAddress, and a position at or past the end is silently
		/// ignored.
		/// </summary>
		public void ReplaceFullAddress(int id, string newLine)
		{
			if (authorAddress == null || id >= authorAddress.Count)
				return;
			// The new line is parsed into a fresh FullAddress, replacing all parts of the old one.
			authorAddress[id] = new FullAddress(newLine);
			return;
		}

		/// <summary>
		/// Parses strAuthor as "family first", splitting at the last space: "Smith J" gives
		/// familyName "Smith" and firstName "J". A string with no space becomes the family name
		/// only, and an empty string leaves a blank AuthorInfo.
		/// </summary>
		public void ReplaceAuthor(AuthorInfo authorOriginal, string strAuthor)
		{
			AuthorInfo newAuthor = new AuthorInfo();
			if (strAuthor.Length > 0)
			{
				int indexOfSpace = strAuthor.LastIndexOf(' ');
				if (indexOfSpace != -1)
				{
					newAuthor.firstName = strAuthor.Substring(indexOfSpace).Trim();
					strAuthor = strAuthor.Substring(0, indexOfSpace).Trim();
				}
				newAuthor.familyName = strAuthor;
			}
			int i=0;
			for (; i < listAuthors.Count; i++)
			{
				// The first entry that == reports equal to authorOriginal is the one replaced.
				if (listAuthors[i] == authorOriginal)
				{
					break;
				}
			}
			// If nothing matched, the list stays as it was.
			if(i<listAuthors.Count)
				listAuthors[i] = newAuthor;
			// The cache is cleared even when nothing was replaced, so UnionAuthors rebuilds from
			// the current list.
			unionAuthors = null;
		}

		/// <summary>
		/// Parses a comma-separated string such as "Smith J, Doe A" into a new author list. Each
		/// comma-separated piece is split at its last space, so the example becomes family "Smith"
		/// with first "J", then family "Doe" with first "A". An empty string yields an empty list.
		/// </summary>
		public void ReplaceListAuthors(string newAuthors)
		{
			List<AuthorInfo> newListAuthors = new List<AuthorInfo>();
			while (newAuthors.Length > 0)
			{
				AuthorInfo newAuthor = new AuthorInfo();
				int commaPosition = newAuthors.IndexOf(',');
				do
				{
					string firstNameOriginal;
					// No comma left means the rest of the string is the last name in the list;
					// emptying newAuthors ends both loops.
					if (commaPosition == -1)
					{
						commaPosition = newAuthors.Length;
						firstNameOriginal = newAuthors;
						newAuthors = "";
					}
					else
					{
						firstNameOriginal = newAuthors.Substring(0, commaPosition).Trim();
						newAuthors = newAuthors.Substring(commaPosition + 1).Trim();
					}
					// commaPosition is reused here to hold the position of the last space inside
					// the current name.
					commaPosition = firstNameOriginal.LastIndexOf(' ');
					if (commaPosition != -1)
					{
						newAuthor.firstName = firstNameOriginal.Substring(commaPosition).Trim();
						firstNameOriginal = firstNameOriginal.Substring(0, commaPosition).Trim();
					}
					newAuthor.familyName = firstNameOriginal;
					newListAuthors.Add(newAuthor);
					// A fresh AuthorInfo is made for each name so the next one starts with no
					// first name carried over.
					newAuthor = new AuthorInfo();
					if (newAuthors == "") break;
					commaPosition = newAuthors.IndexOf(',');
				} while (newAuthors != "");				
			}
			// The whole list is replaced, and clearing the cache makes UnionAuthors rebuild from
			// it.
			listAuthors = newListAuthors;
			unionAuthors = null;
		}

		/// <summary>
		/// Check if two instances are the same
		/// </summary>
		/// <param name="obj">STICCI element to compare with the current one</param>
		/// <returns>true if both elements are considered the same or false if they are not</returns>
		public override bool Equals(object obj)
		{
			// Null or a non-STICCIElement is not equal.
			STICCIElement elem = obj as STICCIElement;
			if (elem == null) return false;
			// Matching identifiers, compared case-insensitively in the current culture, decide
			// equality at once; different or missing identifiers do not rule it out but fall
			// through to the field comparison.
			if (uniqueArticleIdentifier != null && elem.uniqueArticleIdentifier != null && uniqueArticleIdentifier.Equals(elem.uniqueArticleIdentifier, StringComparison.CurrentCultureIgnoreCase))
				return true;

			// Without an identifier match, records are the same only when authors, title, pages,
			// journal, volume, year and references all agree. A field missing on both sides agrees.
			if (Utils.EqualLists(listAuthors, elem.listAuthors) &&
				string.Equals(documentTitle, elem.documentTitle, StringComparison.CurrentCultureIgnoreCase) &&
				beginningPage == elem.beginningPage && beginningPageExtraBefore == elem.beginningPageExtraBefore && beginningPageExtraAfter == elem.beginningPageExtraAfter &&
				string.Equals(publicationName, elem.publicationName, StringComparison.CurrentCultureIgnoreCase) &&
				endingPage == elem.endingPage && endingPageExtraBefore == elem.endingPageExtraBefore && endingPageExtraAfter == elem.endingPageExtraAfter &&
				string.Equals(volume, elem.volume, StringComparison.CurrentCultureIgnoreCase) &&
				yearPublished == elem.yearPublished &&
				(references == null ? elem.references == null : elem.references != null && references.Count == elem.references.Count)) {
				// Counts already match here; each of this record's references must also be found
				// in elem.references through Contains. Two null lists compare over an empty list
				// and count as equal.
				foreach (Reference reference in references ?? new List<Reference>())
					if (!elem.references.Contains(reference)) 
						return false;
				return true;
			}
			return false;	
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Merge a reference with the current references in the element
		/// </summary>
		/// <param name="reference">Reference</param>
		public void MergeReference(Reference reference)
		{

		}

		/// <summary>
		/// Merge two lists of strings
		/// </summary>
		/// <param name="str1">First list</param>
		/// <param name="str2">Second list</param>
		/// <returns>Union between the two lists (without repetitions)</returns>
		public List<string> MergeStringsLists(List<string> str1, List<string> str2)
		{
			// The result is str1 itself with new items appended, so the caller's first list is
			// changed in place. Example: ["a","b"] with ["b","c"] gives ["a","b","c"]. When str1
			// is null, str2 is returned, and when both are null the result is null.
			List<string> retorno = str1;
			if (str1 == null && str2 != null) return str2;
			if (str2 == null) return str1;
			foreach (string sec in str2)
				if (!retorno.Contains(sec)) retorno.Add(sec);
			return retorno;
		}

		/// <summary>
		/// Merge two document types (the more general type will prevail over the others)
		/// </summary>
		/// <param name="type1">Document type 1</param>
		/// <param name="type2">Document type 2</param>
		/// <returns>Resulting document type after merge</returns>
		public DocumentTypeClass MergeDocumentTypes(DocumentTypeClass type1, DocumentTypeClass type2)
		{
			// Equal kinds keep type1. A Custom type1 gives way to a non-Custom type2. In every
			// other case type1 is kept, so type1 wins when both kinds are specific but different.
			if (type1.DocType == type2.DocType) return type1;
			if (type1.DocType == DocumentTypeClass.DocTypeEnum.Custom && type2.DocType != DocumentTypeClass.DocTypeEnum.Custom) return type2;
			return type1;
		}

		/// <summary>
		/// Merge two integer variables (resulting one will be the maximum value of both)
		/// </summary>
		/// <param name="int1">Integer variable 1</param>
		/// <param name="int2">Integer variable 2</param>
		/// <returns>Resulting integer after merge</returns>
		public int MergeInts(int int1, int int2)
		{
			// Example: timesCited 12 and 15 merge to 15; for yearPublished this keeps the later
			// year.
			return Math.Max(int1, int2);
		}

		/// <summary>
		/// Merge two strings (the resulting one will be the longest of both strings)
		/// </summary>
		/// <param name="str1">String 1</param>
		/// <param name="str2">String 2</param>
		/// <returns>Resulting string after merge</returns>
		public string MergeStrings(string str1, string str2)
		{
			// A null str1 takes str2. When both are set, the longer wins and a tie keeps str1:
			// "Vol 3" against "3" gives "Vol 3".
			if (str1 == null && str2 != null) return str2;
			if(str1==null && str2==null) return null;
			if(str1!=null && str2!=null)
				if(str1.Length >= str2.Length)
					return str1;
			return str2;
		}

		/// <summary>
		/// Merge two instances of STICCIElement, MergeReference(newElement) of each reference
		/// </summary>
		/// <param name="newElement">STICCIElement to be merged with current one</param>
		public void Merge(STICCIElement newElement)
		{
			// newElement.references and both authorAddress lists are iterated directly, so they
			// must be non-null before Merge is called.
			foreach (Reference reference in newElement.references)
				MergeReference(reference);
			groupAuthors = MergeStrings(groupAuthors, newElement.groupAuthors);
			issue = MergeStrings(issue, newElement.issue);
			issn = MergeStrings(issn, newElement.issn);
			eissn = MergeStrings(eissn, newElement.eissn);
			reprintAddress = MergeStrings(reprintAddress, newElement.reprintAddress);
			edition = MergeInts(edition, newElement.edition);
			chapterCount = MergeInts(chapterCount, newElement.chapterCount);
			versionNumber = MergeStrings(versionNumber, newElement.versionNumber);
			// Reads DocType from both sides, so both document types must be set before merging.
			documentType = MergeDocumentTypes(documentType, newElement.documentType);
			listEditors = MergeStringsLists(listEditors, newElement.listEditors);
			publicationName = MergeStrings(publicationName, newElement.publicationName);
			bookSeriesTitle = MergeStrings(bookSeriesTitle, newElement.bookSeriesTitle);
			bookSeriesSubtitle = MergeStrings(bookSeriesSubtitle, newElement.bookSeriesSubtitle);
			language = MergeStrings(language, newElement.language);
			conferenceTitle = MergeStrings(conferenceTitle, newElement.conferenceTitle);
			conferenceDate = MergeStrings(conferenceDate, newElement.conferenceDate);
			conferenceHost = MergeStrings(conferenceHost, newElement.conferenceHost);
			conferenceLocation = MergeStrings(conferenceLocation, newElement.conferenceLocation);
			conferenceSponsors = MergeStrings(conferenceSponsors, newElement.conferenceSponsors);
			authorKeywords = MergeStringsLists(authorKeywords, newElement.authorKeywords);
			abstractInfo = MergeStringsLists(abstractInfo, newElement.abstractInfo);
			fundingAgency = MergeStrings(fundingAgency, newElement.fundingAgency);
			fundingText = MergeStrings(fundingText, newElement.fundingText);
			timesCited = MergeInts(timesCited, newElement.timesCited);
			citedSinceYear = MergeInts(citedSinceYear, newElement.citedSinceYear);
			publisher = MergeStrings(publisher, newElement.publisher);
			publisherCity = MergeStrings(publisherCity, newElement.publisherCity);
			publisherAddress = MergeStrings(publisherAddress, newElement.publisherAddress);
			subjectCategory = MergeStrings(subjectCategory, newElement.subjectCategory);
			emailAddress = MergeStrings(emailAddress, newElement.emailAddress);
			isbn = MergeStrings(isbn, newElement.isbn);
			abreviatedSourceTitle = MergeStrings(abreviatedSourceTitle, newElement.abreviatedSourceTitle);
			// The ISOSourceAbbreviation property returns the same field, so this acts like the
			// neighbouring lines.
			iSOSourceAbbreviation = MergeStrings(ISOSourceAbbreviation, newElement.ISOSourceAbbreviation);
			publicationDateMonth = MergeStrings(publicationDateMonth, newElement.publicationDateMonth);
			yearPublished = MergeInts(yearPublished, newElement.yearPublished);
			volume = MergeStrings(volume, newElement.volume);
			partNumber = MergeStrings(partNumber, newElement.partNumber);
			supplement = MergeStrings(supplement, newElement.supplement);
			specialIssue = MergeStrings(specialIssue, newElement.specialIssue);
			webCategory = MergeStrings(webCategory, newElement.webCategory);
			ringIndex = MergeStrings(ringIndex, newElement.ringIndex);
			digitalObjectIdentifier = MergeStrings(digitalObjectIdentifier, newElement.digitalObjectIdentifier);
			documentDeliveryNumber = MergeStrings(documentDeliveryNumber, newElement.documentDeliveryNumber);
			// Carrying the identifier over lets a later Equals call match this record by
			// identifier alone.
			uniqueArticleIdentifier = MergeStrings(uniqueArticleIdentifier, newElement.uniqueArticleIdentifier);
			identification_ORCID = MergeStrings(identification_ORCID, newElement.identification_ORCID);
			codeN = MergeStrings(codeN, newElement.codeN);
			conferenceCode = MergeStrings(conferenceCode, newElement.conferenceCode);
			indexKeywords = MergeStringsLists(indexKeywords, newElement.indexKeywords);
			scopusURL = MergeStrings(scopusURL, newElement.scopusURL);
			beginningPage = MergeInts(beginningPage, newElement.beginningPage);
			beginningPageExtraBefore = MergeStrings(beginningPageExtraBefore, newElement.beginningPageExtraBefore);
			beginningPageExtraAfter = MergeStrings(beginningPageExtraAfter, newElement.beginningPageExtraAfter);
			endingPage = MergeInts(endingPage, newElement.endingPage);
			endingPageExtraBefore = MergeStrings(endingPageExtraBefore, newElement.endingPageExtraBefore);
			endingPageExtraAfter = MergeStrings(endingPageExtraAfter, newElement.endingPageExtraAfter);
			articleNumber = MergeStrings(articleNumber, newElement.articleNumber);
			tC = MergeInts(tC, newElement.tC);
			z9 = MergeInts(z9, newElement.z9);
			// An address is added only if no existing address gives the same GetFullAddressString
			// text; new ones are appended to this record's list in newElement's order.
			foreach (FullAddress address in newElement.authorAddress)
            {
				bool exists = false;
				foreach (FullAddress auxAddress in authorAddress)
					if (address.GetFullAddressString() == auxAddress.GetFullAddressString())
					{ exists = true; break; }
				if(!exists) authorAddress.Add(address);
			}
		}
	}

}
