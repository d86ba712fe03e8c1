/*
 * Draws a gray footer with the page number and a text suffix at the bottom right of each PDF page,
 * and fills in the total page count once the document closes. OnOpenDocument creates a 50x50
 * template on the writer's direct content. OnEndPage writes the page text and places the
 * still-empty template right after it. OnCloseDocument writes the final count into that one
 * template, so the count shows on every page. The events must run in that order, since the later
 * two use the content byte and template set at open.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using App.Resources;

namespace AlarmControl
{
	public class PdfFooterHelper : PdfPageEventHelper
	{
		private PdfContentByte contentByte;

		private PdfTemplate totalPagesTemplate;

		private Font footerFont;

		public PdfFooterHelper(Font font)
		{
			footerFont = font;
		}

		public override void OnOpenDocument(PdfWriter writer, Document document)
		{
			PdfWriter pdfWriter = writer;
			PdfContentByte directContent = pdfWriter.DirectContent;
			contentByte = directContent;
			PdfTemplate pdfTemplate = contentByte.CreateTemplate(50f, 50f);
			totalPagesTemplate = pdfTemplate;
		}

		public override void OnEndPage(PdfWriter writer, Document document)
		{
			PdfWriter pageWriter = writer;
			Document pageDocument = document;
			base.OnEndPage(pageWriter, pageDocument);
			int pageNumber = writer.PageNumber;
			int currentPage = pageNumber;
			string text = currentPage.ToString() + StringTable.Resource5();
			float widthPoint = footerFont.BaseFont.GetWidthPoint(text, footerFont.Size); 
			Rectangle pageSize = document.PageSize;
			contentByte.SetRgbColorFill(100, 100, 100);
			// Subtracting the text width right-aligns the text, so it ends exactly at the right
			// margin, and the template added at textX + widthPoint starts at that margin.
			float textX = pageSize.GetRight(document.RightMargin) - widthPoint;
			float bottom = pageSize.GetBottom(document.BottomMargin);  
			contentByte.BeginText();
			contentByte.SetFontAndSize(footerFont.BaseFont, footerFont.Size);
			contentByte.SetTextMatrix(textX, bottom);
			contentByte.ShowText(text);
			contentByte.EndText();
			contentByte.AddTemplate(totalPagesTemplate, textX + widthPoint, bottom);
		}

		public override void OnCloseDocument(PdfWriter writer, Document document)
		{
			PdfWriter closingWriter = writer;
			Document closingDocument = document;
			base.OnCloseDocument(closingWriter, closingDocument);
			totalPagesTemplate.BeginText();
			totalPagesTemplate.SetFontAndSize(footerFont.BaseFont, footerFont.Size);
			totalPagesTemplate.SetTextMatrix(0f, 0f);
			PdfContentByte pdfContentByte = totalPagesTemplate;
			// At close the writer already counts the page after the last one.
			int pageNumber = writer.PageNumber - 1;
			pdfContentByte.ShowText(pageNumber.ToString());
			totalPagesTemplate.EndText();
		}
	}
}
