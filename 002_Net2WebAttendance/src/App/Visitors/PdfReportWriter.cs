/*
 * Renders report data as a PDF in memory and returns its bytes. The constructor converts the
 * default logo and builds all fonts from a single base font. GetBytes attaches PdfFooterHelper for
 * page numbers, writes a header block, and then adds a borderless full-width table. The table's
 * first column holds a picture or fixed text, followed by name, an optional subline, state, and an
 * optional time. The subline and time columns follow the same rules as CsvReportWriter, and the
 * column widths are chosen by how many columns are shown.
 */
using Net2WebAttendance.DAOs;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System.IO;
using AlarmControl;
using App.Resources;

namespace App.Visitors
{
	public class PdfReportWriter : IBytesSource
	{
		private const int ImageSize = 50;

		private ReportData reportData;

		private Image defaultImage;

		private BaseFont baseFont;

		private Font normalFont;

		private Font boldFont;

		private Font grayFont;

		private Font columnHeaderFont;

		private Font presentTimeFont;

		private Font absentTimeFont;

		public PdfReportWriter(ReportData data)
		{
			reportData = data;
			// Converted once here, then reused for every row that has no image of its own.
			defaultImage = ToPdfImage(Resources2.GetLogoBitmap());
			baseFont = BaseFont.CreateFont(StringTable.Resource570(), StringTable.Resource571(), false);
			normalFont = new Font(baseFont, 12f);
			boldFont = new Font(baseFont, 12f, 1);
			grayFont = new Font(baseFont, 12f, 0, BaseColor.Gray);
			presentTimeFont = new Font(baseFont, 8f, 2, BaseColor.Blue);
			absentTimeFont = new Font(baseFont, 8f, 2, BaseColor.Gray);
			columnHeaderFont = new Font(baseFont, 12f, 2, BaseColor.Gray);
		}

		public byte[] GetBytes()
		{
			Document document = new Document();
			using (MemoryStream memoryStream = new MemoryStream())
			{
				PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);
				// The page event is set before Open so that OnOpenDocument runs and creates the
				// footer template.
				writer.PageEvent = new PdfFooterHelper(grayFont);
				document.Open();
				AddHeader(document, reportData.header);
				bool showSubline = !string.IsNullOrEmpty(reportData.header.columns.Subline);
				bool showTime = !string.IsNullOrEmpty(reportData.header.columns.Time);
				string subline = reportData.header.subline;
				if (showSubline && subline == StringTable.Resource562())
				{
					showTime = false;
				}
				PdfPTable table;
				// Widths are relative weights, one per column, and each set sums to 100. For
				// example, with both subline and time shown: picture 20, name 30, subline 20,
				// state 15, time 15.
				if (showSubline)
				{
					if (showTime)
					{
						table = new PdfPTable(new float[5] { 20f, 30f, 20f, 15f, 15f });
					}
					else
					{
						table = new PdfPTable(new float[4] { 20f, 30f, 30f, 20f });
					}
				}
				else if (showTime)
				{
					table = new PdfPTable(new float[4] { 20f, 50f, 15f, 15f });
				}
				else
				{
					table = new PdfPTable(new float[3] { 20f, 60f, 20f });
				}
				// The first row, added by AddColumnHeaders, repeats at the top of every page the
				// table spans.
				table.HeaderRows = 1;
				table.WidthPercentage = 100f;
				// Only cells added from plain strings use DefaultCell. The custom cells below set
				// Border = 0 themselves.
				table.DefaultCell.Border = 0;
				int index = 0;
				AddColumnHeaders(table, reportData.header, showSubline, showTime);
				while (index < reportData.data.Count)
				{
					AddRow(table, reportData.data[index++], reportData.header.states, showSubline, showTime, subline);
				}
				document.Add(table);
				document.Close();
				// ToArray is read after Close, once the writer has finished the PDF.
				// MemoryStream.ToArray still works after the stream is closed.
				return memoryStream.ToArray();
			}
		}

		private void AddHeader(Document document, ReportHeaderData header)
		{
			// Alignment 2 is iText's right alignment, so the date and time sit at the top right
			// above the titles.
			document.Add(new Paragraph(header.date + StringTable.Resource572() + header.time, grayFont)
			{
				Alignment = 2
			});
			Font titleFont = FontFactory.GetFont(StringTable.Resource573(), 20f);
			document.Add(new Paragraph(header.title, titleFont));
			Font subTitleFont = FontFactory.GetFont(StringTable.Resource574(), 15f);
			document.Add(new Paragraph(header.subTitle, subTitleFont));
			document.Add(new Paragraph(new Chunk(new LineSeparator(0f, 100f, BaseColor.Gray, 0, 1f))));
		}

		private void AddColumnHeaders(PdfPTable table, ReportHeaderData header, bool showSubline, bool showTime)
		{
			// The picture column gets a fallback-text cell, so the header row has one cell per
			// column.
			table.AddCell(StringTable.Resource10());
			table.AddCell(CreateTextCell(header.columns.Person, columnHeaderFont));
			if (showSubline)
			{
				table.AddCell(CreateTextCell(header.columns.Subline, columnHeaderFont));
			}
			table.AddCell(CreateTextCell(header.columns.State, columnHeaderFont));
			if (showTime)
			{
				table.AddCell(CreateTextCell(header.columns.Time, columnHeaderFont));
			}
		}

		private void AddRow(PdfPTable table, ReportDataData row, ReportStatesHeaderData states, bool showSubline, bool showTime, string subline)
		{
			// Reports of one type get fixed text in the first column. All others get the row's own
			// image, scaled, or the shared default logo.
			if (reportData.header.reportType != StringTable.Resource372())
			{
				Image image = ((row.image != null) ? ToPdfImage(row.image) : defaultImage);
				table.AddCell(CreateImageCell(image));
			}
			else
			{
				table.AddCell(CreateTextCell(StringTable.Resource518()));
			}
			table.AddCell(CreateTextCell(row.name));
			if (showSubline)
			{
				string text = null;
				if (!(subline == StringTable.Resource563()))
				{
					if (!(subline == StringTable.Resource564()))
					{
						if (!(subline == StringTable.Resource565()))
						{
							if (!(subline == StringTable.Resource566()))
							{
								if (subline == StringTable.Resource562())
								{
									text = row.timeStamp;
								}
							}
							else
							{
								text = row.buildingName;
							}
						}
						else
						{
							text = row.department;
						}
					}
					else
					{
						text = row.area;
					}
				}
				else
				{
					text = row.extraField;
				}
				table.AddCell(CreateTextCell((text != null) ? text : StringTable.Resource10()));
			}
			// Present rows show the state in bold and absent rows in the normal font. The time
			// uses blue italic (style 2) when present and gray italic when absent.
			table.AddCell(CreateTextCell(row.present ? states.present : states.absent, row.present ? boldFont : normalFont));
			if (showTime)
			{
				table.AddCell(CreateTextCell(row.timeStamp, row.present ? presentTimeFont : absentTimeFont));
			}
		}

		/// <summary>
		/// A missing font falls back to the 12-point normal font. Cells are left-aligned (0),
		/// vertically centred (5) and borderless.
		/// </summary>
		private PdfPCell CreateTextCell(string text, Font font = null)
		{
			if (object.ReferenceEquals(font, null))
			{
				font = normalFont;
			}
			return new PdfPCell(new Phrase(text, font))
			{
				VerticalAlignment = 5,
				HorizontalAlignment = 0,
				Border = 0
			};
		}

		private PdfPCell CreateImageCell(Image image)
		{
			// The 60-point fixed height leaves room around images scaled to at most 50 points.
			return new PdfPCell(image)
			{
				VerticalAlignment = 5,
				HorizontalAlignment = 1,
				Border = 0,
				FixedHeight = 60f
			};
		}

		private Image ToPdfImage(System.Drawing.Image source)
		{
			// The bitmap goes in as PNG bytes, so its own background is kept.
			var png = new System.IO.MemoryStream();
			source.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			Image instance = Image.GetInstance(png.ToArray());
			// Scales the longer side to 50 points and keeps the aspect ratio. A 200x100 image
			// becomes 50x25, and a 100x200 image becomes 25x50. A square image takes the else
			// branch and becomes 50x50.
			if (instance.Width > instance.Height)
			{
				instance.ScaleAbsolute(50f, 50f * instance.Height / instance.Width);
			}
			else
			{
				instance.ScaleAbsolute(50f * instance.Width / instance.Height, 50f);
			}
			return instance;
		}
	}
}
