// Stand-in for Microsoft.Office.Interop.Word: Application and Documents. No Word program runs;
// documents live in memory until SaveAs writes them.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Application()
        {
            Documents = new Documents();
        }

        public Documents Documents { get; }

        /// <summary>Kept only; there is no window to show.</summary>
        public bool Visible { get; set; }
    }

    public class Documents
    {
        private readonly List<Document> documents = new List<Document>();

        /// <summary>
        /// A new empty document. The template (a Word .dot file) is remembered by name only,
        /// since its binary contents can't be read here.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            Document document = new Document(Template == null || Template == Type.Missing ? null : Template.ToString());
            documents.Add(document);
            return document;
        }
    }
}
