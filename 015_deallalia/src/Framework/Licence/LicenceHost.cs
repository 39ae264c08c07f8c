/*
 * Keeps one process-wide licence host, built by CreateInstance around an owner form and a new
 * LicensedApplication, and reached through the static Instance and CurrentLicence accessors.
 * Assigning Current stores the licence, switches the demo handler on or off by whether the licence
 * type is DEMO, and then raises LicenceChanged. VerifyLicence asks the application's reader to
 * check the licence file held in the shared LicenceData. While that check fails, it shows the
 * licensing dialog over the owner form and checks again, until a check passes or the user cancels.
 * The log and the demo handler are each built on first access and reused after that.
 */
using System;
using System.Windows.Forms;
using System.IO;

using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Licence.UI;
using de.allalia.Framework.Licence.Demo;
using de.allalia.Libraries.IO.Output;
using de.allalia.Libraries.Properties;

namespace de.allalia.Framework.Licence
{
    /// <summary>
    /// Gibt einen Einblick in den Authorisierungs- und Schutz-Status der Anwendung.
    /// </summary>
    public class LicenceHost
    {
        #region Eventhandling

        //Events
        public event EventHandler LicenceChanged;

        /// <summary>
        /// Raises LicenceChanged with this host as sender, and does nothing when no handler is
        /// subscribed.
        /// </summary>
        public void OnLicenceChanged()
        {
            if (LicenceChanged != null)
                LicenceChanged(this, new EventArgs());
        }
        #endregion

        #region Private Felder

        /// <summary>
        /// The same object is passed to LicenceForm and is read again by VerifyLicence after each
        /// dialog, so each check sees whatever state the form left in it.
        /// </summary>
        private readonly LicenceData _data;
        private LicenceFile _licence;
        /// <summary>
        /// Assigned only by CreateInstance, and the static accessors read it.
        /// </summary>
        private static LicenceHost _instance;
        #endregion

        #region Private Felder (Service-Objects)

        private LogProtocoll protocoll;
        private DemoHandler _demo;
        private readonly Form _owner;
        #endregion

        #region Eigenschaften

        public LicensedApplication Application { get; }

        public LicenceFile Current
        {
            get { return _licence; }
            set
            {
                _licence = value;
                // Reading DemoHandler here creates the handler if it does not exist yet, so every
                // assignment leaves it enabled only for a DEMO licence.
                DemoHandler.Enabled = (_licence.LicenceType == LicenceType.DEMO);
                // Raised only after the field and the demo state are both updated, so handlers see
                // the new licence fully applied.
                OnLicenceChanged();
            }
        }

        public static LicenceFile CurrentLicence
        {
            get { return _instance.Current; }
            set
            {
                // Before CreateInstance has run, the assignment is dropped without error.
                if (_instance != null)
                    _instance.Current = value;
            }
        }

        public static LicenceHost Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Erstellt eine Instanz der Authorisierung
        /// </summary>
        /// <param name="_owner"></param>
        public static void CreateInstance(Form _owner)
        {
            LicensedApplication app = new LicensedApplication();
            // A second call replaces the earlier host, and the new host starts with a fresh
            // LicenceData.
            _instance = new LicenceHost(_owner, app);
        }

        #endregion

        #region Konstruktor
        /// <summary>
        /// Kontstruktor
        /// </summary>
        /// <param name="_owner"></param>
        /// <param name="_application"></param>
        private LicenceHost(Form _owner, LicensedApplication _application)
        {
            this._owner = _owner;
            this.Application = _application;
            this._data = new LicenceData();
        }

        #endregion

        #region Services
        /// <summary>
        /// Logger zur Protokollierung von Fehlern etc.
        /// </summary>
        public LogProtocoll Protocoll
        {
            get
            {
                if (protocoll == null)
                {
                    // Internen Protocoll-Service erstellen
                    string logPath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Log");

                    // The log path is the configured log directory joined to lic.cp with a
                    // backslash.
                    protocoll = new LogProtocoll(logPath + @"\lic.cp");
                }
                return protocoll;
            }
        }
        /// <summary>
        /// Lizenzhandler, der es ermöglicht eine Testlizenz erstellen zu lassen
        /// oder eine, nach Ablauf weiterhin aktive und generell unbegrenzt gültige Lizenz.
        /// </summary>
        public DemoHandler DemoHandler
        {
            get
            {
                if (this._demo == null)
                {
                    // The demo handler works on the same LicensedApplication as this host.
                    this._demo = new DemoHandler(this.Application);
                }
                return this._demo;
            }
        }
        #endregion

        /// <summary>
        ///  Gibt das Ergebnis der Lizensierungsabfrage zurück.
        /// </summary>
        /// <returns></returns>
        private DialogResult GetLicensingResult()
        {
            var lf = new LicenceForm(this.Application, _data);
            // Shown modally, with _owner as its owner window.
            return (lf.ShowDialog(this._owner));
        }

       
        /// <summary>
        /// Überprüft die Lizenz und gibt zurück, ob die Lizenz zum Start berechtigt.
        /// </summary>
        /// <returns></returns>
        public bool VerifyLicence()
        {
            // The licence counts as valid whenever the reader returns a non-null result.
            bool success = ((Application.Reader.CheckLicence(_data.LicenceFile, true)) != null);
            while (success == false)
            {
                // On Cancel, any file named by AddedLicenceFileName is deleted and the method
                // returns false.
                if (this.GetLicensingResult() == DialogResult.Cancel)
                {
                    success = false;
                    // leere Datei wieder löschen.
                    if (File.Exists(_data.AddedLicenceFileName))
                        File.Delete(_data.AddedLicenceFileName);
                    break;
                }
                    
                success = ((Application.Reader.CheckLicence(_data.LicenceFile, true)) != null);
                // The error box has no owner window, and after it closes the loop opens the
                // licensing dialog again.
                if (!success)
                    MessageBox.Show(null, "Die Lizenz ist beschädigt oder keine gültige Lizenz-Datei.\nGeben Sie eine andere Lizenz an!", "Lizensierung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

    }
}
