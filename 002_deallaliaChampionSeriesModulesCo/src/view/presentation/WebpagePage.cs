#region

using System;
using System.Windows.Forms;

#endregion

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation
{
    /// <summary>
    /// Zusätzliche Webseite (Datei oder Adresse), die die Präsentation zwischen zwei Durchläufen
    /// der Ergebnisseiten anzeigt.
    /// </summary>
    public class WebpagePage : UserControl
    {
        private readonly WebBrowser browser = new WebBrowser();
        private string url = "";

        public WebpagePage()
        {
            Dock = DockStyle.Fill;
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
        }

        public void SetUrl(string sUrl)
        {
            url = sUrl ?? "";
        }

        /// <summary>
        /// Lädt die eingestellte Seite neu.
        /// </summary>
        public void UpdatePage()
        {
            if (url.Length == 0)
            {
                return;
            }
            browser.Navigate(url);
        }
    }
}
