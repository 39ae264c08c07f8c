// Stand-in for PdfSharp 1.x (GDI+ build): PdfDocument, PdfPage, PdfDocumentInformation and
// PdfOutlineCollection. A document made with a file name is written to that file by Close(),
// through PDFsharp 6.
extern alias P6;
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using P6P = P6::PdfSharp.Pdf;

namespace PdfSharp.Pdf
{
    public class PdfDocument
    {
        private readonly string path;
        private readonly List<PdfPage> pages = new List<PdfPage>();

        public PdfDocument(string path)
        {
            this.path = path;
            Document = new P6P.PdfDocument();
            Info = new PdfDocumentInformation(Document.Info);
            Outlines = new PdfOutlineCollection(Document);
        }

        internal P6P.PdfDocument Document { get; }

        public PdfDocumentInformation Info { get; }

        public PdfOutlineCollection Outlines { get; }

        public int PageCount => Document.PageCount;

        /// <summary>A new A4 page at the end of the document.</summary>
        public PdfPage AddPage()
        {
            PdfPage page = new PdfPage(Document.AddPage());
            pages.Add(page);
            return page;
        }

        /// <summary>Finishes every page's drawing and writes the document to its file.</summary>
        public void Close()
        {
            foreach (PdfPage page in pages)
                page.Graphics?.Dispose();
            Document.Save(path);
            Document.Close();
        }
    }

    public class PdfPage
    {
        internal PdfPage(P6P.PdfPage page)
        {
            Page = page;
            Page.Size = P6::PdfSharp.PageSize.A4;
        }

        internal P6P.PdfPage Page { get; }

        /// <summary>The XGraphics drawing on this page, if any.</summary>
        internal XGraphics Graphics { get; set; }

        public PageSize Size
        {
            get => (PageSize)Enum.Parse(typeof(PageSize), Page.Size.ToString());
            set => Page.Size = (P6::PdfSharp.PageSize)Enum.Parse(typeof(P6::PdfSharp.PageSize), value.ToString());
        }
    }

    public class PdfDocumentInformation
    {
        private readonly P6P.PdfDocumentInformation info;

        internal PdfDocumentInformation(P6P.PdfDocumentInformation info)
        {
            this.info = info;
        }

        public string Creator
        {
            get => info.Creator;
            set => info.Creator = value;
        }

        public DateTime CreationDate
        {
            get => info.CreationDate;
            set => info.CreationDate = value;
        }
    }

    public class PdfOutlineCollection
    {
        private readonly P6P.PdfDocument document;

        internal PdfOutlineCollection(P6P.PdfDocument document)
        {
            this.document = document;
        }

        /// <summary>A bookmark with the given title that opens the given page.</summary>
        public void Add(string title, PdfPage destinationPage)
        {
            document.Outlines.Add(title, destinationPage.Page);
        }
    }
}
