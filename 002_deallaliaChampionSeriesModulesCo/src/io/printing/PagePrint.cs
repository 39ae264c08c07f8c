/*
 * Base class for A4 printouts. Subclasses supply PageCount and draw one page at a time in
 * PrintPage, and the same drawing goes to a printer, a print preview or a PDF file.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.Framework.Components.Printing;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing
{
	/// <summary>
	/// Ein Ausdruck aus A4-Seiten, die PrintPage zeichnet: auf Papier (PrintDocument), in der
	/// Vorschau oder als PDF-Datei.
	/// </summary>
	public abstract class PagePrint
	{
		/// <summary>
		/// Index of the next page during a PrintDocument run. BeginPrint resets it to zero, so a
		/// second print or preview starts again on page one.
		/// </summary>
		private int actualPage;

		public PrintDocument Document { get; } = new PrintDocument();

		protected PagePrint()
		{
			Document.BeginPrint += (s, e) => actualPage = 0;
			Document.PrintPage += Document_PrintPage;
		}

		public abstract int PageCount { get; }

		public abstract void PrintPage(XGraphics gfx, int page);

		public void Preview(IWin32Window owner)
		{
			PrintPrevDialog dlg = new PrintPrevDialog(Document) { WindowState = FormWindowState.Maximized };
			// Confirming the preview opens the printer dialog instead of printing at once.
			if (dlg.ShowDialog(owner) == DialogResult.OK)
				Print(owner);
			dlg.Dispose();
		}

		public void Print(IWin32Window owner)
		{
			PrintDialog dlg = new PrintDialog { Document = Document };
			if (dlg.ShowDialog(owner) == DialogResult.OK)
				Document.Print();
			dlg.Dispose();
		}

		public void SavePdf(string path)
		{
			PdfDocument pdf = new PdfDocument(path);
			pdf.Info.Creator = "ChampionShot";
			pdf.Info.CreationDate = DateTime.Now;
			// Pages are drawn in order from 0 to PageCount-1, each on a new A4 page.
			for (int i = 0; i < PageCount; i++)
			{
				PdfPage page = pdf.AddPage();
				page.Size = PageSize.A4;
				PrintPage(XGraphics.FromPdfPage(page), i);
			}
			pdf.Close();
		}

		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Points are the unit the PrintPage coordinates are written in, so the drawing is
			// placed the same way on paper as in the PDF.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			PrintPage(XGraphics.FromGraphics(e.Graphics, PageSizeConverter.ToSize(PageSize.A4)), actualPage);
			actualPage++;
			// Printing stops after PageCount pages. With PageCount 3, pages 0, 1 and 2 are drawn,
			// and then HasMorePages turns false.
			e.HasMorePages = actualPage < PageCount;
		}
	}
}
