/*
 * Fills a Word template once per start and collects the copies into one document per club, then
 * saves each club's document as a PDF. Pages must arrive grouped by club. A change of club VID
 * saves the current document and starts a new one. The last club is saved after the loop. Save
 * folder and file name pattern come from the settings table. A waiting form stays open throughout,
 * and the return value is the number of PDFs written.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo;
using static de.allalia.Libraries.IO.Log;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.Threading;


namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.OpenOffice
{
    class StartInfoExport
    {
        public static int CreateStartInfo(string sSourcePath, List<StartInfoPage> startInfoList)
        {
            string sSavePath = DBAccess.Settings.GetString("MultiPdfPath-StartinfoExport", "") + "\\";
            string sFilenamePattern = DBAccess.Settings.GetString("MultiPdfFormat-StartinfoExport", "");
            // The club VID is zero-padded to four or five digits depending on the licence
            // association. For example, VID 123 becomes "0123" or "00123".
            string sIdFormat2 = de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("WSB")==0?"D4":"D5";


            WordDocument doc = new WordDocument();
            WordDocument template = new WordDocument(sSourcePath);
            DocToPDFConverter docPdf = new DocToPDFConverter();
            PdfDocument pdf;
            Modules.Configurator.data.Location location;

            ModuleContext.Instance.WaitingForm.Show("Daten werden exportiert...");

            // Indexing the first page means an empty startInfoList throws here. The first club
            // seeds the current VID and name.
            string vId = startInfoList[0].Member.Club.VID.ToString(sIdFormat2);
            // Slashes and backslashes become dashes so the club name can be used inside a file
            // name.
            string name = startInfoList[0].Member.Club.Label.Replace("\\", "-").Replace("/", "-");
            int iCount = 0;
            int iPageCount = 0;
            string file;
            foreach (StartInfoPage page in startInfoList)
            {
                string curVid = page.Member.Club.VID.ToString(sIdFormat2);

                // A different club means every start for the previous club has been added, so its
                // document is saved before this page is processed.
                if (vId.CompareTo(curVid) != 0)
                {
                    // %n is the club name and %i the padded VID. For example, "%i_%n" gives
                    // "00123_SV Nord".
                    file = sFilenamePattern.Replace("%n", name).Replace("%i", vId);
                    try
                    {
                        // A failed conversion is logged and retried once after 100 ms. A second
                        // failure is not caught and ends the export.
                        pdf = docPdf.ConvertToPDF(doc);
                    }
                    catch (Exception e)
                    {
                        Err.WriteLine("Interner Fehler beim Erstellen der PDF-Datei: " + e.Message);
                        Thread.Sleep(100);
                        pdf = docPdf.ConvertToPDF(doc);
                    }
                    try
                    {
                        pdf.Save(sSavePath + file + ".pdf");
                    }
                    catch (Exception e)
                    {
                        Err.WriteLine("Interner Fehler beim Speichern der PDF-Datei: " + e.Message);
                        Thread.Sleep(100);
                        pdf.Save(sSavePath + file + ".pdf");
                    }
                    pdf.Close();
                    pdf.Dispose();
                    doc.Close();
                    doc.Dispose();
                    // A fresh document is needed because the old one was disposed and the next
                    // club must start empty.
                    doc = new WordDocument();

                    vId = curVid;
                    name = page.Member.Club.Label.Replace("\\", "-").Replace("/", "-");

                    // This counts saved PDF files, not template pages.
                    iPageCount++;
                }

                foreach (Framework.Objects.ShootingData.Start2 start in page.Starts)
                {
                    ModuleContext.Instance.WaitingForm.SetStatusText("Verein " + curVid);

                    iCount++;
                    // The template is appended for each start, and Replace then works on the whole
                    // document. Earlier copies have no placeholders left, so only the copy just
                    // added is filled.
                    doc.ImportContent(template);
                
                    doc.Replace("STNAME",       page.Member.Name,           true, true);
                    doc.Replace("MEMNR",        page.Member.WKP,            true, true);
                    doc.Replace("CLUBNAME",     page.Member.Club.Label,   true, true);
                    doc.Replace("STARTNR",      start.SID.ToString(),       true, true);
                    doc.Replace("WKID",         start.Contest.Code,         true, true);
                    doc.Replace("WKNAME",       start.Contest.Discipline.Label,       true, true);
                    doc.Replace("STDATE",       start.StartDate.ToShortDateString(),  true, true);
                    doc.Replace("CLASSNR",      start.Contest.Class.Code,             true, true);
                    doc.Replace("LOCNAME",      start.Location,             true, true);
                    // The location "FEHLT" skips the database lookup and puts the same marker into
                    // address and phone.
                    if(start.Location.Equals("FEHLT"))
                        location = new Configurator.data.Location { Address = "FEHLT", Phone = "FEHLT" };
                    else
                        location = DB_Locations.GetLocation(start.Location);
                    // Line breaks are turned into spaces so the address fits on a single line.
                    doc.Replace("LOCADDRESS",   location.Address.Replace("\r\n"," "),
                        true, true);
                    doc.Replace("LOCTEL",       location.Phone, true, true);
                    // TeamID values below 1 are shown as "-". Otherwise the field shows team
                    // number and team ID, for example "2 / 57".
                    if (start.TeamID < 1)
                    {
                        doc.Replace("TEAMNR", "-",               true, true);
                    }
                    else
                    {
                        doc.Replace("TEAMNR",       start.TeamNo +" / " +start.TeamID,              true, true);
                    }
                    doc.Replace("TIME1",        start.Time,                 true, true);
                    doc.Replace("ST1",          start.Stand,                true, true);
                    doc.Replace("TIME2",        start.Time2,                true, true);
                    doc.Replace("ST2",          string.IsNullOrEmpty(start.Stand2)?"-":start.Stand2,                true, true);

                    doc.Replace("PRINTDATE",    DateTime.Now.ToShortDateString(),     true, true);
                    doc.Replace("LICINFO",      Templates.FOOTER_CS +" - " +de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Name, true, true);
                }
                
            }


            // The last club's document is saved here without the retry used inside the loop.
            file = sFilenamePattern.Replace("%n", name).Replace("%i", vId);
            pdf = docPdf.ConvertToPDF(doc);
            pdf.Save(sSavePath + file + ".pdf");
            pdf.Close();
            pdf.Dispose();
            doc.Close();
            doc.Dispose();

            template.Close();
            template.Dispose();
            // Counts the final file, so the result is the number of club changes plus one.
            iPageCount++;
            ModuleContext.Instance.WaitingForm.Close();
            return iPageCount;
        }
    }
}
