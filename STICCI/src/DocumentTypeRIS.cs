/*
 * Maps RIS type tags to the shared DocTypeEnum and back. The string constructor upper-cases the
 * tag, so "jour" and "JFULL" both become Article. Any tag it does not know becomes Custom, and
 * GetDocTypeNameRIS turns values back into RIS tags, falling back to the stored name or to "JOUR".
 */
using System;

namespace STICCI
{
    class DocumentTypeRIS:DocumentTypeClass
    {
        internal DocumentTypeRIS(DocumentTypeClass.DocTypeEnum docTypeEnum)
            : base(docTypeEnum) { }
        internal DocumentTypeRIS(string docTypeNameIn)
            : base(docTypeNameIn)
        {
            switch (docTypeNameIn.ToUpper()) 
            {
                case "JOUR":
                case "JFULL":
                    docType = DocumentTypeClass.DocTypeEnum.Article;
                    break;
                case "PAT":
                    docType = DocumentTypeClass.DocTypeEnum.Patent;
                    break;
                case "BOOK":
                    docType = DocumentTypeClass.DocTypeEnum.Book;
                    break;
                case "INPR":
                    docType = DocumentTypeClass.DocTypeEnum.ArticleInPress;
                    break;
                case "SER":
                    docType = DocumentTypeClass.DocTypeEnum.Series;
                    break;
                // Unknown tags keep their original casing, so "Conf" stays "Conf" and
                // GetDocTypeNameRIS writes it back unchanged.
                default:
                    docType = DocumentTypeClass.DocTypeEnum.Custom;
                    docTypeName = docTypeNameIn;
                    break;
            }
        }
        public static string GetDocTypeNameRIS(DocumentTypeClass documentType)
        {
            switch (documentType.docType)
            {
                case DocumentTypeClass.DocTypeEnum.Patent: return "PAT";
                case DocumentTypeClass.DocTypeEnum.Book: return "BOOK";
                case DocumentTypeClass.DocTypeEnum.ArticleInPress: return "INPR";
                case DocumentTypeClass.DocTypeEnum.Series: return "SER";
            }
            // Article and Custom both reach this check, so a DocumentTypeRIS Article returns its
            // docTypeName; the exact type test leaves other classes, subclasses included, to
            // "JOUR".
            if (documentType.GetType() == typeof(DocumentTypeRIS)) return documentType.docTypeName;
            return "JOUR";
        }
    }
}
