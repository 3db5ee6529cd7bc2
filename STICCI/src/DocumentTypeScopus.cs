/*
 * Maps Scopus document-type text to DocTypeEnum and back. Names are matched in upper case, and
 * both spellings of article in press share one value. Any other name becomes Custom, with the text
 * as given kept in docTypeName.
 */
using System;

namespace STICCI
{
	class DocumentTypeScopus: DocumentTypeClass
	{
		internal DocumentTypeScopus(DocTypeEnum docTypeEnum)
			: base(docTypeEnum)
		{

		}

		internal DocumentTypeScopus(string docTypeNameIn)
			: base(docTypeNameIn)
		{
			switch (docTypeNameIn.ToUpper())
			{
				case "ARTICLE":
					docType = DocTypeEnum.Article;
					break;
				case "PATENT":
					docType = DocTypeEnum.Patent;
					break;
				case "BOOK":
					docType = DocTypeEnum.Book;
					break;
				case "ARTICLE IN PRESS":
				case "ARTICLE-IN-PRESS":
					docType = DocTypeEnum.ArticleInPress;
					break;
				case "SERIES":
					docType = DocTypeEnum.Series;
					break;
				case "CONFERENCE PAPER":
					docType = DocTypeEnum.Conference;
					break;
				default:
					docType = DocTypeEnum.Custom;
					docTypeName = docTypeNameIn;
					break;
			}
		}

		/// <summary>
		/// On output only ArticleInPress gets a fixed spelling. Every other type, Custom included,
		/// returns the stored docTypeName.
		/// </summary>
		public static string GetDocTypeNameScopus(DocumentTypeClass documentType)
		{
			switch (documentType.docType)
			{
				case DocTypeEnum.ArticleInPress:
					return "Article in Press";
				case DocTypeEnum.Article:
				case DocTypeEnum.Book:
				case DocTypeEnum.Series:
				case DocTypeEnum.Patent:
				case DocTypeEnum.Conference:
				default:
					return documentType.docTypeName;
			}
		}

	}
}
