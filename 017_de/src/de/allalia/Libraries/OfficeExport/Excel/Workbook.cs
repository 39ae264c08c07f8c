using System;
using System.Collections;
using SpreadsheetLight;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    public class Workbook
    {

        /// <summary>
        /// Null until Open is called, and null again after Dispose. Every other method needs it
        /// set.
        /// </summary>
        private SLDocument document;
        /// <summary>
        /// Holds only the sheets added through AddWorksheet, keyed by name. Sheets that already
        /// exist in an opened file are not in it.
        /// </summary>
        private readonly Hashtable worksheets = new Hashtable();
        /// <summary>
        /// Set by Open(string) and by SaveAs. OpenUI needs one of them to have been called first.
        /// </summary>
        private string filename;

        public Workbook()
        {
        }

        /// <summary>
        /// Allows you to open the current session to the excel user interface.
        /// </summary>
        public void OpenUI()
        {
            // The shell opens the file with its associated application, so it shows the last saved
            // state and not unsaved changes.
            System.Diagnostics.Process.Start(filename);
        }
        /// <summary>
        /// Create a new document, public open method
        /// </summary>
        public void Open()
        {
            document = new SLDocument();
        }

        /// <summary>
        /// open a document with a given name, public open method
        /// </summary>
        public void Open(string filename)
        {
            this.filename = filename;
            document = new SLDocument(filename);
        }

        /// <summary>
        /// Get a worksheet with a given name, public method
        /// </summary>
        /// <exception cref="Exception"></exception>
        public Worksheet GetWorksheet(string sheetName)
        {
            // The Hashtable indexer returns null for a missing key.
            Worksheet worksheet = (Worksheet)worksheets[sheetName];
            if (worksheet == null)
            {
                // An unknown name gets a wrapper that is not cached. The selection check below
                // decides whether the sheet exists.
                worksheet = new Worksheet(document, sheetName);
            }
            worksheet.Select();
            // The call succeeds only if the selected sheet afterwards carries exactly this name.
            // String.Compare here is case-sensitive.
            if (String.Compare(document.GetCurrentWorksheetName(), sheetName) != 0)
            {
                throw new Exception(string.Format("The sheet {0} does not exist!", sheetName));
            }
            return worksheet;
        }

        /// <summary>
        /// Add a new worksheet with a given name, public method
        /// </summary>
        /// <exception cref="Exception"></exception>
        public Worksheet AddWorksheet(string sheetName)
        {
            // This catches duplicates only among the sheets added through this instance.
            if (worksheets[sheetName] != null)
            {
                throw new Exception("Duplicate sheet name.");
            }
            Worksheet worksheet = new Worksheet(document, sheetName);
            worksheet.Create();
            // The wrapper is cached, so later GetWorksheet calls return this same object.
            worksheets[sheetName] = worksheet;
            return worksheet;
        }

        /// <summary>
        /// Save the document, public method
        /// </summary>
        public void SaveAs(string filename)
        {
            this.filename = filename;
            document.SaveAs(filename);
        }

        /// <summary>
        /// Save the document under the same filename
        /// </summary>
        public void Save()
        {
            document.Save();
        }

        /// <summary>
        /// Cancels the work
        /// </summary>
        public void Cancel()
        {
            // Closes without writing and then disposes, so the instance can't be used again.
            document.CloseWithoutSaving();
            this.Dispose();
        }

        /// <summary>
        /// Release this excel sheet document
        /// </summary>
        public void Dispose()
        {
            // A second call does nothing because document is set to null.
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }
    }
}
