// Part of the PdfSharp 1.x stand-in: the namespace PdfSharp.Pdf.IO, which the program imports
// without calling any of its members.
namespace PdfSharp.Pdf.IO
{
    internal static class NamespaceHolder
    {
    }
}
