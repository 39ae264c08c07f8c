using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.Printing
{
    /// <summary>
    /// The print preview of a PrintDocument; its print button prints the document.
    /// </summary>
    public class PrintPrevDialog : PrintPreviewDialog
    {
        public PrintPrevDialog(PrintDocument document)
        {
            Document = document;
            Text = "Druckvorschau";
            ShowIcon = false;
        }
    }
}
