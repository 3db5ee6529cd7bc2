using System;

namespace STICCI {
    /// <summary>
    /// Reference in a bibliography.
    /// </summary>
    [Serializable]
    public class Reference {
        /// <summary>
        /// Fields are internal so the library can set them past the read-only properties.
        /// </summary>
        internal string author;

        internal int year;

        internal string title;

        internal string journal;

        internal string vol;

        internal string issue;

        internal string pages;

        internal string other;

        internal string originalText;

        internal string doi;

        internal string pii;

        /// <summary>
        /// Article authors.
        /// </summary>
        public string Author {
            get {
                return author;
            }
        }

        /// <summary>
        /// Year of publication.
        /// </summary>
        public int Year {
            get {
                return year;
            }
        }

        /// <summary>
        /// Article title.
        /// </summary>
        public string Title {
            get {
                return title;
            }
        }

        /// <summary>
        /// Journal of publication.
        /// </summary>
        public string Journal {
            get {
                return journal;
            }
        }

        /// <summary>
        /// Volume.
        /// </summary>
        public string Vol {
            get {
                return vol;
            }
        }

        /// <summary>
        /// Issue.
        /// </summary>
        public string Issue {
            get {
                return issue;
            }
        }

        /// <summary>
        /// Article pages.
        /// </summary>
        public string Pages {
            get {
                return pages;
            }
        }

        /// <summary>
        /// Other.
        /// </summary>
        public string Other {
            get {
                return other;
            }
        }

        /// <summary>
        /// Full reference.
        /// </summary>
        public string OriginalText {
            get {
                return originalText;
            }
        }

        /// <summary>
        /// DOI code.
        /// </summary>
        public string Doi {
            get {
                return doi;
            }
        }

        /// <summary>
        /// PII code.
        /// </summary>
        public string Pii {
            get {
                return pii;
            }
        }

        /// <summary>
        /// issue has no parameter and stays null here, unlike the parameterless constructor.
        /// </summary>
        internal Reference(string authorIn, int yearIn, string titleIn, string journalIn,
            string otherIn, string volIn, string pagesIn, string originalTextIn,
            string doiIn, string piiIn) {
            author = authorIn;
            year = yearIn;
            title = titleIn;
            journal = journalIn;
            other = otherIn;
            vol = volIn;
            pages = pagesIn;
            originalText = originalTextIn;
            doi = doiIn;
            pii = piiIn;

        }

        /// <summary>
        /// Every string field starts empty and year 0, which GetFullReferenceString prints as an
        /// empty field.
        /// </summary>
        internal Reference() {
            author = "";
            year = 0;
            title = "";
            journal = "";
            other = "";
            vol = "";
            issue = "";
            pages = "";
            originalText = "";
            doi = "";
            pii = "";
        }

        /// <summary>
        /// Replaces author.
        /// </summary>
        /// <param name="authorNew">New author.</param>
        public void ReplaceAuthor(string authorNew) {
            author = authorNew;
        }

        /// <summary>
        /// Replaces journal.
        /// </summary>
        /// <param name="journalNew">New journal.</param>
        public void ReplaceJournal(string journalNew) {
            journal = journalNew;
        }

        /// <summary>
        /// Replaces all couples of original-new reference.
        /// </summary>
        /// <param name="authorIn">Original author.</param>
        /// <param name="titleIn">Original title.</param>
        /// <param name="sourceIn">Original source.</param>
        /// <param name="yearIn">Original year.</param>
        /// <param name="volumeIn">Original volume.</param>
        /// <param name="issueIn">Original issue.</param>
        /// <param name="doiIn">Original DOI.</param>
        /// <param name="authorNew">New author(optional).</param>
        /// <param name="titleNew">New title(optional).</param>
        /// <param name="sourceNew">New source(optional).</param>
        /// <param name="yearNew">New year(optional).</param>
        /// <param name="volumeNew">New volume(optional).</param>
        /// <param name="issueNew">New issue(optional).</param>
        /// <param name="doiNew">New DOI(optional).</param>
        public void ReplaceReference(string authorIn, string titleIn, string sourceIn, int yearIn,
            string volumeIn, string issueIn, string doiIn, string authorNew, string titleNew,
            string sourceNew, int yearNew, string volumeNew, string issueNew, string doiNew) {
            // A null new value, or year 0, means leave that field alone and skip its match test;
            // every supplied field must match its original before anything changes.
            if ((authorNew == null || this.author == authorIn) && (titleNew == null || this.title == titleIn) &&
                (sourceNew == null || this.journal == sourceIn) && (yearNew == 0 || this.year == yearIn) &&
                (volumeNew == null || this.vol == volumeIn) && (doiNew == null || this.doi == doiIn) &&
                (issueNew == null || this.issue == issueIn)
                    ) {
                if (authorNew != null)
                    this.author = authorNew;
                if (titleNew != null)
                    this.title = titleNew;
                if (sourceNew != null)
                    this.journal = sourceNew;
                if (yearNew != 0)
                    this.year = yearNew;
                if (volumeNew != null)
                    this.vol = volumeNew;
                if (doiNew != null)
                    this.doi = doiNew;
                if (issueNew != null)
                    this.issue = issueNew;
            }
        }

        /// <summary>
        /// Return the full string describing this reference in the following way: Author (string);YearPublication (int);Title (string); JournalName (string);Volume (string);Pages (string);DOI Code (string);PII Code (string);Other (string)
        /// </summary>
        public string GetFullReferenceString() {
            // Issue is not part of the string; a year of 0 or below prints as empty.
            string fullStr = this.author + ";" + (this.year > 0 ? year.ToString() : "") + ";" + this.title + ";" +
                this.journal + ";" + this.vol + ";" + this.pages + ";" + this.doi + ";" + this.pii + ";" + this.other;
            return fullStr;
        }

        /// <summary>
        /// Tests for whether another object is an instance of the type passed as a parameter and its author, title, year of publication, journal name, volume, pages, DOI and PII code are the same as the current instance.
        /// </summary>
        /// <param name="obj">The object to evaluate.</param>
        public override bool Equals(object obj) {
            // Null or a non-Reference is not equal. Issue and other are ignored.
            Reference arg = obj as Reference;
            return (arg != null && this.author == arg.author && this.year == arg.year && this.title == arg.title &&
                   this.journal == arg.journal && this.vol == arg.vol && this.pages == arg.pages &&
                   this.doi == arg.doi && this.pii == arg.pii) ;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode() {
            // Built from the fields Equals compares, so equal references hash alike.
            return (this.author + ";" + this.year + ";" + this.title + ";" + this.journal + ";" + this.vol + ";" + this.pages + ";" + this.doi + ";" + this.pii).GetHashCode();
        }
    }
}
