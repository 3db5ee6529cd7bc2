using System;

namespace STICCI {
    /// <summary>
    /// References available for the STICCI tool.
    /// </summary>
    [Serializable]
    public class DocumentTypeClass {
        /// <summary>
        /// Custom whenever built from a name string.
        /// </summary>
        internal DocTypeEnum docType;

        internal string docTypeName;

        /// <summary>
        /// Reference type.
        /// </summary>
        public DocTypeEnum DocType {
            get {
                return docType;
            }
        }

        /// <summary>
        /// Reference type name.
        /// </summary>
        public virtual string DocTypeName {
            get {
                return docTypeName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the STICCI.DocumentType class.
        /// </summary>
        public DocumentTypeClass(DocumentTypeClass original) {
            docType = original.docType;
            docTypeName = original.docTypeName;

        }

        /// <summary>
        /// Initializes a new instance of the STICCI.DocumentType class.
        /// </summary>
        /// <param name="type">STICCI.DocumentType.DocTypeEnum:Reference type.</param>
        public DocumentTypeClass(DocTypeEnum type) {
            this.docType = type;
            // The name is the enum member name, e.g. "ArticleInPress".
            docTypeName = type.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the STICCI.DocumentType class of type unknown.
        /// </summary>
        /// <param name="documentTypeName">string: Reference type name.</param>
        public DocumentTypeClass(string documentTypeName) {
            this.docType = DocTypeEnum.Custom;
            docTypeName = documentTypeName;
        }

        /// <summary>
        /// Reference type.
        /// </summary>
        public enum DocTypeEnum {
            /// <summary>
            /// Article
            /// </summary>
            Article,
            /// <summary>
            /// Article in press
            /// </summary>
            ArticleInPress,
            /// <summary>
            /// Book
            /// </summary>
            Book,
            /// <summary>
            /// Series
            /// </summary>
            Series,
            /// <summary>
            /// Patent
            /// </summary>
            Patent,
            /// <summary>
            /// Conference
            /// </summary>
            Conference,
            /// <summary>
            /// Custom
            /// </summary>
            Custom
        }
    }
}
