using System;

namespace STICCI
{
    /// <summary>
    /// Maps BibTeX entry types to the shared document types and back.
    /// </summary>
    class DocumentTypeBIB : DocumentTypeClass
    {
        internal DocumentTypeBIB(DocumentTypeClass.DocTypeEnum docTypeEnum)
            : base(docTypeEnum) { }

        /// <summary>
        /// An entry type with no shared document type keeps its name as a custom type.
        /// </summary>
        internal DocumentTypeBIB(string docTypeNameIn)
            : base(docTypeNameIn) { }

        /// <summary>
        /// Article and Conference give their entry type. A custom type keeps its name only when it
        /// came from BibTeX. Anything else is written as "ARTICLE".
        /// </summary>
        public static string GetDocTypeNameBIB(DocumentTypeClass documentType)
        {
            switch (documentType.docType)
            {
                case DocumentTypeClass.DocTypeEnum.Article: return "ARTICLE";
                case DocumentTypeClass.DocTypeEnum.Conference: return "CONFERENCE";
            }
            if (documentType.docType == DocumentTypeClass.DocTypeEnum.Custom && documentType.GetType() == typeof(DocumentTypeBIB)) return documentType.docTypeName;
            return "ARTICLE";
        }
    }
}
