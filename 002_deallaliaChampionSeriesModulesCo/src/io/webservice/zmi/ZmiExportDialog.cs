/*
 * Sends a season's contest results to a web service and records every attempt. A run starts from
 * the export button. It picks the test or live settings, signs in with a user and password to get
 * a bearer token, then posts single results and team results for each checked contest. Each reply
 * goes three ways: a timestamped line in the session text box, a row in the database log shown on
 * the protocol tab, and, on failure, an entry in an in-memory error list. The error list can be
 * saved as a text file. The token is kept in a field across runs and reused until half its
 * lifetime has passed; switching the test-system checkbox drops it. When the licence allows it,
 * the chosen "send as" type is read from and written to the settings store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using de.allalia.Libraries.Utils.WebService;
using de.allalia.Libraries.Utils.WebService.General;
using Newtonsoft.Json;
using Syncfusion.WinForms.DataGrid.Events;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi
{
    /// <summary>
    /// Formular für den Ergebnis-Export an den ZMI-Webservice
    /// </summary>
    public class ZmiExportDialog : Form
    {
        private const bool TESTMODUS_ENABLED = false;
        /// <summary>
        /// Holds the token between export runs. Null means the next run must sign in first. It is
        /// set to null when half its lifetime has passed and by TestModus_CheckedChanged.
        /// </summary>
        private data.get.ZmiAuthToken zmiToken;
        /// <summary>
        /// Shared separator for session output lines and for the sections of the saved error file.
        /// </summary>
        private const string divider = "---------------------------------------------------------------------------------------";

        private System.ComponentModel.IContainer components;
        private GroupBox gbChoice;
        private Button btChoose;
        private CheckedListBox clbContests;
        private TabPage tabSettings;
        private GroupBox gbSettingsWsTest;
        private Button btCancel;
        private GradientPanel pButtons;
        private Button btExportZmi;
        private Button btExportProtocol;
        private Panel pHelp;
        private Label lHelp;
        private TabControl tbExport;
        private TabPage tabExport;
        private GroupBox gbPlacing;
        private Label lUrlEndpointSingleTest;
        private Label lUrlEndpointTest;
        private Label lUrlBaseTest;
        private TabPage tabProtocoll;
        private TextBox txtUrlBaseTest;
        private TextBox txtUrlEndpointSingleTest;
        private TextBox txtUrlEndpointTest;
        private TextBox txtAuthPwTest;
        private TextBox txtAuthUserTest;
        private Label lAuthUserTest;
        private Label lAuthPwTest;
        private TextBox txtProtocol;
        private TextBox txtUrlBaseApiTest;
        private Label lUrlBaseApiTest;
        private CheckBox cbTestModus;
        private GroupBox gbSettingsWsProd;
        private TextBox txtUrlEndpointSingleLive;
        private TextBox txtUrlEndpointLive;
        private TextBox txtAuthPwLive;
        private TextBox txtAuthUserLive;
        private TextBox txtUrlBaseApiLive;
        private TextBox txtUrlBaseLive;
        private Label lUrlEndpointSingleLive;
        private Label lAuthPwLive;
        private Label lAuthUserLive;
        private Label lUrlEndpointLive;
        private Label lUrlBaseApiLive;
        private Label lUrlBaseLive;
        private TextBox txtUrlEndpointTeamsLive;
        private Label lUrlEndpointTeamsLive;
        private TextBox txtUrlEndpointTeamsTest;
        private Label lUrlEndpointTeamsTest;
        private Button btExportError;
        private CheckBox cbTestData;
        private RichTextBox tbHelp;
        private Label lYear;
        private DigitTextBox dtbYear;
        private CsSfDataGrid csSfDgProtocoll;
        private ComboBox cbSendAs;
        private Label lSendAs;

        /// <summary>
        /// Set only in the constructor from the licence. It decides whether the send-as controls
        /// are shown, whether LoadSettings and SaveSettings touch the setting, and whether the
        /// factory gets a SendAs value.
        /// </summary>
        private Boolean SendAsEnabled { get; set; }
        /// <summary>
        /// Cleared at the start of each export and filled by both AddError overloads. The summary
        /// text, the save prompt and ExportError_Click all read it.
        /// </summary>
        private readonly List<WsError> Errors = new List<WsError>();
        /// <summary>
        /// One chooser lives for the whole dialog, so every press of the choose button asks the
        /// same instance.
        /// </summary>
        private readonly ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
        #region Windows Form
        /// <summary>
        /// Order matters here. The controls must exist before the contest list, the year and the
        /// send-as data source are set, and cbSendAs must have its data source before LoadSettings
        /// selects a stored value.
        /// </summary>
        public ZmiExportDialog()
        {

            InitializeComponent();
            Icon = Icon.FromHandle(Resources.webservice.GetHicon());

            // Buttons ohne Alpha-Kanal werden gerendert? Deshalb Ersatz-Images als Thumbnail erzeugen
            btExportZmi.Image = btExportZmi.Image.GetThumbnailImage(18, 18, null, IntPtr.Zero);


            // InitializeComponent adds no items to the list, so this condition holds on
            // construction. The chooser runs once while the dialog is built and fills the list
            // with every returned contest checked.
            if (clbContests.Items.Count == 0)

            {
                ChooseContests_Click(null, null);
            }

            // The default year is the year of the database key date. The export passes it to the
            // data factory as its Year.
            dtbYear.Value = DB_Classes.GetStichtag().Year;
            // Hides the test controls, the live endpoint and credential fields, and the sent-data
            // grid column. The live base URL field is not in that list, so it stays visible but
            // disabled by the designer.
            EnableTestmodus(false);
            // Send-as is offered only when the licence is RSB, its type is Regional, and at least
            // one of its zero-formatted numbers is "012" or "041". The loop stops at the first
            // match.
            if (LicenceHost.CurrentLicence.IsRSB)
            {
                HashSet<string> sportcodes = new HashSet<string> { "012", "041" };
                foreach (string c in LicenceHost.CurrentLicence.ZeroFormattedNumbers)
                {
                    if (LicenceHost.CurrentLicence.LicenceType == LicenceType.Regional && sportcodes.Contains(c))
                    {
                        SendAsEnabled = true;
                        break;
                    }
                }
            }
            lSendAs.Visible = SendAsEnabled;
            cbSendAs.Visible = SendAsEnabled;
            if (SendAsEnabled)
            {
                // Each item pairs a display text with the converter's character code for a licence
                // type. The export turns SelectedValue back into a type with Converter.ToType.
                // Index 0 (Regional) is only a default until LoadSettings applies the stored
                // value.
                cbSendAs.DataSource = new[] {
                                           new { Text = LicenceTypes.Translate(LicenceType.Regional),
                                                 Value = LicenceHost.CurrentLicence.Converter.ToChar(LicenceType.Regional)},
                                           new { Text = LicenceTypes.Translate(LicenceType.Standard),
                                                 Value = LicenceHost.CurrentLicence.Converter.ToChar(LicenceType.Standard)}
                };
                cbSendAs.DisplayMember = "Text";
                cbSendAs.ValueMember = "Value";
                cbSendAs.SelectedIndex = 0;
            }

            // Brings the buttons and the gradient panel in line with the module's control colour,
            // replacing the designer's fixed green.
            btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btChoose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btExportZmi.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            pButtons.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

            string HelpFilePath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick");
            // Loads RTF help into the read-only side box from a file in the configured quick-help
            // folder.
            RTFUtil.LoadFile(tbHelp, HelpFilePath + @"\wszmiexp.dll");

            // Fills the protocol grid with log entries from earlier runs before the user starts a
            // new one.
            LoadWsProtocol();
            LoadSettings();

        }

        /// <summary>
        /// Shows or hides, all at once, every control that lets a user reach the test system, send
        /// demo data or edit live endpoints and credentials. The constructor calls it with false.
        /// </summary>
        private void EnableTestmodus(Boolean enable)
        {
            cbTestData.Visible = enable;
            cbTestModus.Visible = enable;
            txtUrlEndpointTeamsLive.Visible = enable;
            txtUrlEndpointSingleLive.Visible = enable;
            txtUrlEndpointLive.Visible = enable;
            txtAuthPwLive.Visible = enable;
            txtAuthUserLive.Visible = enable;
            txtUrlBaseApiLive.Visible = enable;
            lUrlEndpointTeamsLive.Visible = enable;
            lUrlEndpointSingleLive.Visible = enable;
            lAuthPwLive.Visible = enable;
            lAuthUserLive.Visible = enable;
            lUrlEndpointLive.Visible = enable;
            lUrlBaseApiLive.Visible = enable;
            gbSettingsWsTest.Visible = enable;
            // The column is found by its mapping name, which must match the SentData column
            // defined in InitializeComponent.
            csSfDgProtocoll.Columns["SentData"].Visible = enable;
        }
        /// <summary>
        /// Schnitstelle mit den Webservice mit dem ZMI austauschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ExportZmi_Click(object sender, EventArgs e)
        {
            // Resets the view for a new run. AddOutput and AddError switch the two save buttons
            // back on as soon as there is something to save.
            tbExport.SelectedIndex = 0;
            txtProtocol.Clear();
            Errors.Clear();
            btExportError.Enabled = false;
            btExportProtocol.Enabled = false;
            // Saves the send-as choice before any network call, so it is kept even if the run
            // fails.
            SaveSettings();
            // These hold the request being worked on, so the outer catch can attach the web
            // service, contest, payload and reply to an exception's error entry.
            object lastJsonObj = null;
            string lastWs = null;
            string lastContest = null;
            string lastResponse = null;

            try
            {
                string urlToken;
                string urlSingle;
                string urlTeams;

                string ws_code_single; // für die Protkollierung
                string ws_code_teams;

                string user, pw;
                // URLs are joined by plain string concatenation, so each base text must end where
                // its endpoint text can follow directly. The token URL uses the plain base, while
                // both data URLs use the API base.
                if (cbTestModus.Checked)
                {
                    user = txtAuthUserTest.Text;
                    pw = txtAuthPwTest.Text;

                    urlToken = txtUrlBaseTest.Text + txtUrlEndpointTest.Text;
                    urlSingle = txtUrlBaseApiTest.Text + txtUrlEndpointSingleTest.Text;
                    urlTeams = txtUrlBaseApiTest.Text + txtUrlEndpointTeamsTest.Text;

                    // The endpoint name plus a [TEST] or [LIVE] marker becomes the web service
                    // code in the database log.
                    ws_code_single = txtUrlEndpointSingleTest.Text + " [TEST]";
                    ws_code_teams = txtUrlEndpointTeamsTest.Text + " [TEST]";
                }
                else
                {
                    user = txtAuthUserLive.Text;
                    pw = txtAuthPwLive.Text;

                    urlToken = txtUrlBaseLive.Text + txtUrlEndpointLive.Text;
                    urlSingle = txtUrlBaseApiLive.Text + txtUrlEndpointSingleLive.Text;
                    urlTeams = txtUrlBaseApiLive.Text + txtUrlEndpointTeamsLive.Text;

                    ws_code_single = txtUrlEndpointSingleLive.Text + " [LIVE]";
                    ws_code_teams = txtUrlEndpointTeamsLive.Text + " [LIVE]";
                }

                List<Contest> alContests;
                // With demo data, a single placeholder contest coded TESTMODUS makes the loop run
                // once. The payloads come from the factory's demo methods, not from the contest.
                if (cbTestData.Checked)
                {
                    alContests = new List<Contest>
                    {
                        new Contest { Code = "TESTMODUS" }
                    };
                }
                else
                {
                    // Works because ChooseContests_Click adds Contest objects. With nothing
                    // checked the loop does not run, but sign-in still happens and the summary
                    // reports no errors.
                    alContests = clbContests.CheckedItems.Cast<Contest>().ToList();
                }

                // Einzel- und Team-Export innerhalb eines Authentifizierungstoken erledigen
                if (zmiToken != null)
                {
                    // Token bereits verwendet, 
                    // wenn max die Hälfte der Zeit seit Issued vergangen ist --> nutze Token
                    TimeSpan tokenLifeTime = zmiToken.Expiration - zmiToken.IssuedAt;
                    // Example: issued 10:00, expires 11:00 gives a 60-minute lifetime, halved to
                    // 30. The token is reused until 10:30; from 10:30 on it is dropped and the
                    // user signs in again.
                    tokenLifeTime = TimeSpan.FromTicks(tokenLifeTime.Ticks / 2);
                    if (!(DateTime.Now < zmiToken.IssuedAt + tokenLifeTime))
                    {
                        zmiToken = null;
                    }
                    else
                    {
                        AddOutput(divider);
                        AddOutput("Bereits authentifiziert");
                        AddOutput(divider);
                    }
                }
                
                // Nur wenn noch kein Token vorhanden ist, dann erneut holen
                if (zmiToken == null)
                {
                    // -----------------
                    // Authentifizierung
                    // -----------------

                    // Webservice initialisieren
                    AddOutput(divider);
                    AddOutput("Starte Authentifizierung");
                    AddOutput(divider);

                    // If sign-in fails, zmiToken stays null. The export block below is skipped and
                    // only the error prompt and log refresh follow.
                    using (WebService webService = new WebService())
                    {
                        lastWs = urlToken;
                        WebServiceResponse wsResponse = await webService.PostAuthAsync(urlToken, user, pw);
                        lastResponse = wsResponse.Content;

                        if (wsResponse.IsSuccessStatusCode)
                        {
                            // The token object is taken from the response body. If deserialization
                            // returns null, the export block is skipped just like on a failed
                            // sign-in.
                            zmiToken = wsResponse.DeserializeContent<data.get.ZmiAuthToken>();
                            AddOutput("Authentifizierung erfolgreich");
                        }
                        else
                        {
                            AddOutput($"Fehler {(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}, {wsResponse.Content}");
                            // Sign-in errors carry no contest and no request object.
                            AddError(// Status-Code mit Beschreibung
                                     $"{(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}",
                                     // Response Content und Header
                                     $"{wsResponse.Content}:\t{wsResponse.RequestMessage}",
                                     urlToken,
                                     null);

                            AddOutput(divider);
                            AddOutput("Abbruch, Fehler bei der Authentifizierung");
                            AddOutput(divider);
                        }
                    }
                }

                // Export, wenn vorhanden
                if (zmiToken != null)
                {
                    // -----------------
                    // Export Einzel/Staffel
                    // -----------------
                    var factory = new data.ZmiDataFactory { Year = dtbYear.Value };
                    // Without send-as support the factory's SendAs is left at whatever its default
                    // is.
                    if (SendAsEnabled)
                    {
                        factory.SendAs = LicenceHost.CurrentLicence.Converter.ToType(cbSendAs.SelectedValue.ToString());
                    }

                    AddOutput("");
                    AddOutput(divider);
                    AddOutput("Starte Verarbeitung für StammdatenID " + factory.GetStammdatenID());
                    AddOutput(divider);
                    using (WebService webService = new WebService())
                    {
                        // Each contest gets a single-results post and then a team-results post,
                        // sharing one token and one client. A non-success reply is logged and the
                        // loop goes on. An exception ends the whole loop and lands in the outer
                        // catch.
                        foreach (Contest contest in alContests)
                        {
                            AddOutput("----- " + contest.Code + " -----");

                            lastContest = contest.Code;
                            data.post.SingleResultJson starterResultList;
                            if (cbTestData.Checked)
                            {
                                // Dummydaten
                                starterResultList = factory.GetStartsDemo();
                            }
                            else
                            {
                                starterResultList = factory.GetStarts(contest);
                            }
                            lastWs = urlSingle;
                            lastJsonObj = starterResultList;
                            // What the service actually received comes back as RequestContent and
                            // goes into the database log, not the object kept in lastJsonObj.
                            WebServiceResponse wsResponse = await webService.PostAsync(urlSingle, zmiToken.Token, starterResultList);
                            lastResponse = wsResponse.Content;


                            // -----------------
                            // Auswertung Einzel
                            // -----------------
                            if (wsResponse.IsSuccessStatusCode)
                            {
                                data.get.ZmiResponseSingle responseSingle = wsResponse.DeserializeContent<data.get.ZmiResponseSingle>();

                                string res = $"Einzel: Verarbeitete Datensätze: {responseSingle.VerarbeiteteDatensätze}, " +
                                    $"zum Löschen markiert: {responseSingle.ZumLöschenMarkierteDatensätze}, " +
                                    $"Importbericht: {(string.IsNullOrEmpty(responseSingle.Importbericht) ? "<leer>" : responseSingle.Importbericht)}";

                                // A non-empty import report marks the database row NOK even though
                                // the HTTP call succeeded. Such a case is not added to Errors, so
                                // it does not trigger the save prompt.
                                if (!string.IsNullOrEmpty(responseSingle.Importbericht))
                                {
                                    AddWsProtocol(ws_code_single, contest.Code, wsResponse.RequestContent, "NOK " + res);
                                }
                                else
                                {
                                    AddWsProtocol(ws_code_single, contest.Code, wsResponse.RequestContent, "OK " + res);
                                }
                                
                                AddOutput(res);
                            }
                            else
                            {
                                string errormessage;
                                // The error body is read as a structured error first. If that
                                // throws, the raw content is used. If it yields null, the message
                                // part of the text is empty.
                                try
                                {
                                    errormessage = wsResponse.DeserializeContent<data.get.ZmiErrorResponse>()?.error;
                                }
                                catch 
                                {
                                    errormessage = wsResponse.Content;
                                }
                                string res = $"Einzel: Fehler {(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}/{errormessage}";
                                AddWsProtocol(ws_code_single, contest.Code, wsResponse.RequestContent, "NOK " + res);
                                AddOutput(res);

                                // The payload object and the raw reply are stored with the error.
                                // AddError serializes the payload as indented JSON for the error
                                // file.
                                AddError(// Status-Code mit Beschreibung
                                     $"{(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}/{errormessage}",
                                     // Response Content und Header
                                     $"{wsResponse.RequestMessage.ToString()}",
                                     urlSingle,
                                     lastContest,
                                     lastJsonObj,
                                     lastResponse);
                            }

                            // -----------------
                            // Export Teams
                            // -----------------

                            data.post.TeamResultJson teamResultList;
                            if (cbTestData.Checked)
                            {
                                // Dummydaten
                                teamResultList = factory.GetTeamStartsDemo();
                            }
                            else
                            {
                                // Only the team data call gets the test-system flag.
                                teamResultList = factory.GetTeamStarts(contest, cbTestModus.Checked);
                            }
                            lastWs = urlTeams;
                            lastJsonObj = teamResultList;
                            wsResponse = await webService.PostAsync(urlTeams, zmiToken.Token, teamResultList);
                            lastResponse = wsResponse.Content;

                            if (wsResponse.IsSuccessStatusCode)
                            {
                                data.get.ZmiResponseTeam responseTeams = wsResponse.DeserializeContent<data.get.ZmiResponseTeam>();
                                string res = $"Mannschaften: Anzahl verarbeiteter Mannschaften: {responseTeams.VerarbeiteteMannschaften}";
                                AddWsProtocol(ws_code_teams, contest.Code, wsResponse.RequestContent, "OK " + res);
                                AddOutput(res);
                            }
                            else
                            {
                                string errormessage;
                                try
                                {
                                    errormessage = wsResponse.DeserializeContent<data.get.ZmiErrorResponse>()?.error;
                                }
                                catch
                                {
                                    errormessage = wsResponse.Content;
                                }
                                string res = $"Mannschaften: Fehler {(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}/{errormessage}";
                                AddWsProtocol(ws_code_teams, contest.Code, wsResponse.RequestContent, "NOK " + res);
                                AddOutput(res);

                                AddError(// Status-Code mit Beschreibung
                                     $"{(int)wsResponse.StatusCode}: {wsResponse.ReasonPhrase}/{errormessage}",
                                     // Response Content und Header
                                     $"{wsResponse.RequestMessage.ToString()}",
                                     urlTeams,
                                     lastContest,
                                     lastJsonObj,
                                     lastResponse);
                            }
                            // Cleared after both posts, so an exception while building the next
                            // contest's data is not reported with this contest's request and
                            // reply.
                            lastWs = null;
                            lastJsonObj = null;
                            lastResponse = null;
                        }
                        lastContest = null;
                    }
                    AddOutput(divider);
                    AddOutput("Verarbeitung beendet");
                    // Example wording: 0 errors gives "Es sind keine Fehler aufgetreten", 1 gives
                    // "Es ist 1 Fehler …", 3 gives "Es sind 3 Fehler …".
                    AddOutput("Es " + (Errors.Count == 1 ? "ist" : "sind") + " " +
                        (Errors.Count > 0 ? Errors.Count.ToString() : "keine") + " Fehler aufgetreten");
                    AddOutput(divider);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from sign-in or export, is recorded with whatever request context
                // was current when it was thrown.
                AddError(ex, lastWs, lastContest, lastJsonObj, lastResponse);
            }
            // Errors.Count above zero means AddError ran and enabled the save button, so
            // PerformClick opens the save dialog.
            if (Errors.Count > 0)
            {
                string m = $"Es {(Errors.Count == 1 ? "ist" : "sind")} {Errors.Count} Fehler aufgetreten, " +
                           "möchten Sie diese(n) speichern?";
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion(m) == DialogResult.Yes)
                {
                    btExportError.PerformClick();
                }
            }

            // Reloads the grid so the rows written during this run appear.
            LoadWsProtocol();
        }

        void LoadWsProtocol()
        {
            // Replaces the grid's data source with the full log from the database each time.
            csSfDgProtocoll.DataSource = DB_Webservice.GetWsLogs();
        }

        void AddWsProtocol(string wsCode, string contestCode, string sentData, string result)
        {
            // One database row per web service call, stamped with the local time of writing.
            DB_Webservice.WriteWsLog(new WsLogEntry()
            {
                SentDate = DateTime.Now,
                WsCode = wsCode,
                ContestCode = contestCode,
                SentData = sentData,
                Result = result
            });
        }

        /// <summary>
        /// Opens the detail viewer for the selected log row, using this dialog's icon. When the
        /// selection is not a log entry, nothing happens.
        /// </summary>
        private void Protocol_DoubleClick(object sender, CellClickEventArgs e)
        {
            if (csSfDgProtocoll.SelectedItem is WsLogEntry entry)
            {
                using (var x = new WsProtocolViewer())
                {
                    x.Icon = Icon;
                    x.ShowDialog(entry);
                }
            }
        }

        /// <summary>
        /// Ausgabe in Eingabefenster ergänzen
        /// </summary>
        /// <param name="text"></param>
        private void AddOutput(String text)
        {
            // Any output means there is a session protocol worth saving.
            btExportProtocol.Enabled = true;
            // Each entry starts with a line break, so the text box begins with an empty line.
            // Entries use the form "dd.MM.yyyy HH:mm:ss<TAB>text".
            var message = Environment.NewLine + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "\t" + text;
            txtProtocol.AppendText(message);
        }

        /// <summary>
        /// Sitzungsprotokoll als Textdatei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportOutput_Click(object sender, EventArgs e)
        {
            // Saves the session text box exactly as shown. File.WriteAllText replaces an existing
            // file of the same name.
            var exportFileDlg = new SaveFileDialog
            {
                Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*",
                Title = "Protokoll exportieren",
                FileName = "Protokoll.txt"
            };
            if (exportFileDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(exportFileDlg.FileName, txtProtocol.Text);
                    ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Protokoll erfolgreich exportiert.");
                }
                catch (Exception ex)
                {
                    ModuleContext.Instance.MessageBoxes.LogAlert(this, "ZMI", "Fehler beim Exportieren des Protokolls:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Appends one entry to Errors and enables its save button. With jsonObj null, Json.NET's
        /// SerializeObject returns the text "null", so Request is never null here.
        /// </summary>
        private void AddError(string message, string details, string wsname, string contest, object jsonObj = null, string response = null)
        {
            btExportError.Enabled = true;
            string request = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);
            Errors.Add(new WsError
            {
                Time = DateTime.Now,
                Message = message,
                Details = details,
                WsName = wsname,
                Contest = contest,
                Request = request,
                Response = response
            });
        }

        /// <summary>
        /// Fehler merken für Fehlerprotokoll
        /// </summary>
        private void AddError(Exception ex, string wsname, string contest, object request = null, string response = null)
        {
            // The top exception's stack trace becomes the details, and the request context is
            // attached only to this first entry.
            AddError(ex.Message, ex.StackTrace, wsname, contest, request, response);
            AddOutput("Fehler: " + ex.Message);

            // Bis zu 3 innere Ausnahmen zusätzlich aufnehmen
            Exception innerException = ex.InnerException;
            int abortCount = 0;
            // The post-increment test passes for counts 0, 1 and 2, so at most three inner
            // exceptions are added. Each gets its own entry and "Caused by" line, without request
            // or reply.
            while (innerException != null && abortCount++ < 3)
            {
                AddError(innerException.Message, innerException.StackTrace, wsname, contest);
                AddOutput("Caused by: " + innerException.Message);
                innerException = innerException.InnerException;
            }
        }

        /// <summary>
        /// Fehler als Textdatei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportError_Click(object sender, EventArgs e)
        {
            var exportFileDlg = new SaveFileDialog
            {
                Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*",
                Title = "Fehler exportieren",
                FileName = "Fehlerprotokoll.txt"
            };
            if (exportFileDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Matches "Authorization: Bearer", whitespace and the following non-space run.
                    // The replacement is applied to Details and Request only; Message and Response
                    // are written as stored.
                    string TokenLogPattern = "Authorization: Bearer\\s+\\S+";
                    string TokenNoLogReplacement = "Authorization: Bearer <token>";
                    Regex Replacer = new System.Text.RegularExpressions.Regex(TokenLogPattern);
                    // StreamWriter with only a path replaces an existing file.
                    using (StreamWriter exportFile = new StreamWriter(exportFileDlg.FileName))
                    {
                        exportFile.WriteLine($"Anzahl aufgetretener Fehler: {Errors.Count}");
                        foreach (WsError wsrespError in Errors)
                        {
                            exportFile.WriteLine("");
                            exportFile.WriteLine("---------------------------------------------------------------------------------------");
                            exportFile.WriteLine($"Zeitpunkt:\t{wsrespError.Time:dd.MM.yyyy HH:mm:ss}");
                            // Shows only the last path segment of the stored URL without slashes,
                            // e.g. a URL ending in "/api/SportlicheErfolge" prints
                            // "SportlicheErfolge". Text that is not an absolute URI makes the
                            // constructor throw, which the catch below reports.
                            exportFile.WriteLine($"WebService:\t" + (string.IsNullOrEmpty(wsrespError.WsName) ? "<null>" : new System.Uri(wsrespError.WsName).Segments.Last().Trim(new char[] { '/' })));
                            if (wsrespError.Contest != null)
                            {
                                exportFile.WriteLine($"Wettkampf:\t{wsrespError.Contest}");
                            }
                            exportFile.WriteLine($"Fehler:\t\t{wsrespError.Message}");
                            if (wsrespError.Details != null)
                            {
                                exportFile.WriteLine($"Details:\t\t{Replacer.Replace(wsrespError.Details, TokenNoLogReplacement)}");
                            }
                            if (wsrespError.Request != null)
                            {
                                exportFile.WriteLine(divider);
                                exportFile.WriteLine("Request:");
                                exportFile.WriteLine(Replacer.Replace(wsrespError.Request, TokenNoLogReplacement));
                            }
                            if (wsrespError.Response != null)
                            {
                                exportFile.WriteLine(divider);
                                exportFile.WriteLine("Response:");
                                exportFile.WriteLine(wsrespError.Response);
                            }
                            exportFile.WriteLine(divider);
                            exportFile.WriteLine("");
                        }
                    }
                    ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Protokoll erfolgreich exportiert.");
                }
                catch (Exception ex)
                {
                    ModuleContext.Instance.MessageBoxes.LogAlert(this, "ZMI", "Fehler beim Exportieren der Fehlerliste:\r\n" + ex.Message);
                }
            }

        }

        private void ChooseContests_Click(object sender, EventArgs e)
        {
            // Replaces the whole list with the chooser's result, each contest checked. Earlier
            // check states are lost.
            List<Contest> contests = contestChooser.GetContests();
            clbContests.Items.Clear();
            foreach (Contest c in contests)
            {
                clbContests.Items.Add(c, true);
            }
        }
        /// <summary>
        /// Einstellungen laden
        /// </summary>
        private void LoadSettings()
        {
            if (SendAsEnabled)
            {
                // The licence's own type is the default when nothing is stored under the setting
                // key.
                string defaultType = LicenceHost.CurrentLicence.Converter.ToChar(LicenceHost.CurrentLicence.LicenceType);
                string initType = DBAccess.Settings.GetString("ZMI.Export.SendAs", defaultType);

                // Works only because the constructor bound cbSendAs with character codes as
                // ValueMember before calling this.
                cbSendAs.SelectedValue = initType;
            }
        }

        /// <summary>
        /// Einstellungen speichern
        /// </summary>
        private void SaveSettings()
        {
            if (SendAsEnabled)
            {
                // Stores the same character code that LoadSettings reads back into SelectedValue.
                DBAccess.Settings.SetString("ZMI.Export.SendAs", cbSendAs.SelectedValue.ToString());
            }
        }

        private void TestModus_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between test and live drops the cached token, so the next run signs in
            // against the system now selected.
            zmiToken = null;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZmiExportDialog));
            Syncfusion.WinForms.DataGrid.GridNumericColumn gridNumericColumn1 = new Syncfusion.WinForms.DataGrid.GridNumericColumn();
            Syncfusion.WinForms.DataGrid.GridDateTimeColumn gridDateTimeColumn1 = new Syncfusion.WinForms.DataGrid.GridDateTimeColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn1 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn2 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn3 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            Syncfusion.WinForms.DataGrid.GridTextColumn gridTextColumn4 = new Syncfusion.WinForms.DataGrid.GridTextColumn();
            this.gbChoice = new System.Windows.Forms.GroupBox();
            this.btChoose = new System.Windows.Forms.Button();
            this.clbContests = new System.Windows.Forms.CheckedListBox();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.lYear = new System.Windows.Forms.Label();
            this.dtbYear = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.cbTestData = new System.Windows.Forms.CheckBox();
            this.cbTestModus = new System.Windows.Forms.CheckBox();
            this.gbSettingsWsProd = new System.Windows.Forms.GroupBox();
            this.txtUrlEndpointTeamsLive = new System.Windows.Forms.TextBox();
            this.txtUrlEndpointSingleLive = new System.Windows.Forms.TextBox();
            this.txtUrlEndpointLive = new System.Windows.Forms.TextBox();
            this.txtAuthPwLive = new System.Windows.Forms.TextBox();
            this.txtAuthUserLive = new System.Windows.Forms.TextBox();
            this.txtUrlBaseApiLive = new System.Windows.Forms.TextBox();
            this.txtUrlBaseLive = new System.Windows.Forms.TextBox();
            this.lUrlEndpointTeamsLive = new System.Windows.Forms.Label();
            this.lUrlEndpointSingleLive = new System.Windows.Forms.Label();
            this.lAuthPwLive = new System.Windows.Forms.Label();
            this.lAuthUserLive = new System.Windows.Forms.Label();
            this.lUrlEndpointLive = new System.Windows.Forms.Label();
            this.lUrlBaseApiLive = new System.Windows.Forms.Label();
            this.lUrlBaseLive = new System.Windows.Forms.Label();
            this.gbSettingsWsTest = new System.Windows.Forms.GroupBox();
            this.txtUrlEndpointTeamsTest = new System.Windows.Forms.TextBox();
            this.txtUrlEndpointSingleTest = new System.Windows.Forms.TextBox();
            this.txtUrlEndpointTest = new System.Windows.Forms.TextBox();
            this.txtAuthPwTest = new System.Windows.Forms.TextBox();
            this.txtAuthUserTest = new System.Windows.Forms.TextBox();
            this.txtUrlBaseApiTest = new System.Windows.Forms.TextBox();
            this.txtUrlBaseTest = new System.Windows.Forms.TextBox();
            this.lUrlEndpointTeamsTest = new System.Windows.Forms.Label();
            this.lUrlEndpointSingleTest = new System.Windows.Forms.Label();
            this.lAuthPwTest = new System.Windows.Forms.Label();
            this.lAuthUserTest = new System.Windows.Forms.Label();
            this.lUrlEndpointTest = new System.Windows.Forms.Label();
            this.lUrlBaseApiTest = new System.Windows.Forms.Label();
            this.lUrlBaseTest = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.pButtons = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.btExportZmi = new System.Windows.Forms.Button();
            this.btExportError = new System.Windows.Forms.Button();
            this.btExportProtocol = new System.Windows.Forms.Button();
            this.pHelp = new System.Windows.Forms.Panel();
            this.tbHelp = new System.Windows.Forms.RichTextBox();
            this.lHelp = new System.Windows.Forms.Label();
            this.tbExport = new System.Windows.Forms.TabControl();
            this.tabExport = new System.Windows.Forms.TabPage();
            this.gbPlacing = new System.Windows.Forms.GroupBox();
            this.txtProtocol = new System.Windows.Forms.TextBox();
            this.tabProtocoll = new System.Windows.Forms.TabPage();
            this.csSfDgProtocoll = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.CsSfDataGrid();
            this.lSendAs = new System.Windows.Forms.Label();
            this.cbSendAs = new System.Windows.Forms.ComboBox();
            this.gbChoice.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.gbSettingsWsProd.SuspendLayout();
            this.gbSettingsWsTest.SuspendLayout();
            this.pButtons.SuspendLayout();
            this.pHelp.SuspendLayout();
            this.tbExport.SuspendLayout();
            this.tabExport.SuspendLayout();
            this.gbPlacing.SuspendLayout();
            this.tabProtocoll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgProtocoll)).BeginInit();
            this.SuspendLayout();
            // 
            // gbChoice
            // 
            this.gbChoice.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbChoice.Controls.Add(this.btChoose);
            this.gbChoice.Controls.Add(this.clbContests);
            this.gbChoice.Location = new System.Drawing.Point(11, 7);
            this.gbChoice.Margin = new Padding(3, 2, 3, 2);
            this.gbChoice.Name = "gbChoice";
            this.gbChoice.Padding = new Padding(3, 2, 3, 2);
            this.gbChoice.Size = new System.Drawing.Size(739, 187);
            this.gbChoice.TabIndex = 0;
            this.gbChoice.TabStop = false;
            this.gbChoice.Text = "Auswahl";
            // 
            // btChoose
            // 
            this.btChoose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btChoose.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btChoose.FlatStyle = FlatStyle.Flat;
            this.btChoose.Location = new System.Drawing.Point(11, 142);
            this.btChoose.Margin = new Padding(3, 2, 3, 2);
            this.btChoose.Name = "btChoose";
            this.btChoose.Size = new System.Drawing.Size(300, 34);
            this.btChoose.TabIndex = 1;
            this.btChoose.Text = "&Wettkampfauswahl";
            this.btChoose.UseVisualStyleBackColor = false;
            this.btChoose.Click += new EventHandler(this.ChooseContests_Click);
            // 
            // clbContests
            // 
            this.clbContests.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.clbContests.BorderStyle = BorderStyle.FixedSingle;
            this.clbContests.CheckOnClick = true;
            this.clbContests.ColumnWidth = 80;
            this.clbContests.Location = new System.Drawing.Point(11, 18);
            this.clbContests.Margin = new Padding(3, 2, 3, 2);
            this.clbContests.MultiColumn = true;
            this.clbContests.Name = "clbContests";
            this.clbContests.Size = new System.Drawing.Size(720, 104);
            this.clbContests.TabIndex = 0;
            this.clbContests.ThreeDCheckBoxes = true;
            // 
            // tabSettings
            // 
            this.tabSettings.AutoScroll = true;
            this.tabSettings.BackColor = System.Drawing.Color.White;
            this.tabSettings.Controls.Add(this.cbSendAs);
            this.tabSettings.Controls.Add(this.lSendAs);
            this.tabSettings.Controls.Add(this.lYear);
            this.tabSettings.Controls.Add(this.dtbYear);
            this.tabSettings.Controls.Add(this.cbTestData);
            this.tabSettings.Controls.Add(this.cbTestModus);
            this.tabSettings.Controls.Add(this.gbSettingsWsProd);
            this.tabSettings.Controls.Add(this.gbSettingsWsTest);
            this.tabSettings.Location = new System.Drawing.Point(4, 25);
            this.tabSettings.Margin = new Padding(3, 2, 3, 2);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new Padding(3, 2, 3, 2);
            this.tabSettings.Size = new System.Drawing.Size(756, 471);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = "Einstellungen";
            // 
            // lYear
            // 
            this.lYear.AutoSize = true;
            this.lYear.Location = new System.Drawing.Point(12, 16);
            this.lYear.Margin = new Padding(4, 0, 4, 0);
            this.lYear.Name = "lYear";
            this.lYear.Size = new System.Drawing.Size(40, 17);
            this.lYear.TabIndex = 4;
            this.lYear.Text = "Jahr:";
            // 
            // dtbYear
            // 
            this.dtbYear.Digit = 0;
            this.dtbYear.Location = new System.Drawing.Point(96, 13);
            this.dtbYear.Margin = new Padding(4);
            this.dtbYear.Name = "dtbYear";
            this.dtbYear.Size = new System.Drawing.Size(105, 22);
            this.dtbYear.TabIndex = 5;
            this.dtbYear.Text = "0";
            this.dtbYear.TextAlign = HorizontalAlignment.Right;
            // 
            // cbTestData
            // 
            this.cbTestData.AutoSize = true;
            this.cbTestData.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cbTestData.Location = new System.Drawing.Point(15, 68);
            this.cbTestData.Margin = new Padding(3, 2, 3, 2);
            this.cbTestData.Name = "cbTestData";
            this.cbTestData.Size = new System.Drawing.Size(275, 21);
            this.cbTestData.TabIndex = 3;
            this.cbTestData.Text = "Sende Testdaten (vorgefertigte Daten)";
            this.cbTestData.UseVisualStyleBackColor = false;
            this.cbTestData.Visible = false;
            // 
            // cbTestModus
            // 
            this.cbTestModus.AutoSize = true;
            this.cbTestModus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cbTestModus.Location = new System.Drawing.Point(15, 45);
            this.cbTestModus.Margin = new Padding(3, 2, 3, 2);
            this.cbTestModus.Name = "cbTestModus";
            this.cbTestModus.Size = new System.Drawing.Size(169, 21);
            this.cbTestModus.TabIndex = 2;
            this.cbTestModus.Text = "Verwende Testsystem";
            this.cbTestModus.UseVisualStyleBackColor = false;
            this.cbTestModus.Visible = false;
            this.cbTestModus.CheckedChanged += new EventHandler(this.TestModus_CheckedChanged);
            // 
            // gbSettingsWsProd
            // 
            this.gbSettingsWsProd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbSettingsWsProd.Controls.Add(this.txtUrlEndpointTeamsLive);
            this.gbSettingsWsProd.Controls.Add(this.txtUrlEndpointSingleLive);
            this.gbSettingsWsProd.Controls.Add(this.txtUrlEndpointLive);
            this.gbSettingsWsProd.Controls.Add(this.txtAuthPwLive);
            this.gbSettingsWsProd.Controls.Add(this.txtAuthUserLive);
            this.gbSettingsWsProd.Controls.Add(this.txtUrlBaseApiLive);
            this.gbSettingsWsProd.Controls.Add(this.txtUrlBaseLive);
            this.gbSettingsWsProd.Controls.Add(this.lUrlEndpointTeamsLive);
            this.gbSettingsWsProd.Controls.Add(this.lUrlEndpointSingleLive);
            this.gbSettingsWsProd.Controls.Add(this.lAuthPwLive);
            this.gbSettingsWsProd.Controls.Add(this.lAuthUserLive);
            this.gbSettingsWsProd.Controls.Add(this.lUrlEndpointLive);
            this.gbSettingsWsProd.Controls.Add(this.lUrlBaseApiLive);
            this.gbSettingsWsProd.Controls.Add(this.lUrlBaseLive);
            this.gbSettingsWsProd.Location = new System.Drawing.Point(9, 97);
            this.gbSettingsWsProd.Margin = new Padding(3, 2, 3, 2);
            this.gbSettingsWsProd.Name = "gbSettingsWsProd";
            this.gbSettingsWsProd.Padding = new Padding(3, 2, 3, 2);
            this.gbSettingsWsProd.Size = new System.Drawing.Size(742, 75);
            this.gbSettingsWsProd.TabIndex = 6;
            this.gbSettingsWsProd.TabStop = false;
            this.gbSettingsWsProd.Text = "WebService Live (Verbandsumgebung)";
            // 
            // txtUrlEndpointTeamsLive
            // 
            this.txtUrlEndpointTeamsLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointTeamsLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUrlEndpointTeamsLive.Location = new System.Drawing.Point(129, 145);
            this.txtUrlEndpointTeamsLive.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointTeamsLive.Name = "txtUrlEndpointTeamsLive";
            this.txtUrlEndpointTeamsLive.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointTeamsLive.TabIndex = 9;
            this.txtUrlEndpointTeamsLive.Text = "SportlicheErfolgeMannschaft";
            this.txtUrlEndpointTeamsLive.Visible = false;
            // 
            // txtUrlEndpointSingleLive
            // 
            this.txtUrlEndpointSingleLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointSingleLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUrlEndpointSingleLive.Location = new System.Drawing.Point(129, 117);
            this.txtUrlEndpointSingleLive.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointSingleLive.Name = "txtUrlEndpointSingleLive";
            this.txtUrlEndpointSingleLive.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointSingleLive.TabIndex = 7;
            this.txtUrlEndpointSingleLive.Text = "SportlicheErfolge";
            this.txtUrlEndpointSingleLive.Visible = false;
            // 
            // txtUrlEndpointLive
            // 
            this.txtUrlEndpointLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUrlEndpointLive.Location = new System.Drawing.Point(129, 62);
            this.txtUrlEndpointLive.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointLive.Name = "txtUrlEndpointLive";
            this.txtUrlEndpointLive.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointLive.TabIndex = 3;
            this.txtUrlEndpointLive.Text = "token";
            this.txtUrlEndpointLive.Visible = false;
            // 
            // txtAuthPwLive
            // 
            this.txtAuthPwLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtAuthPwLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtAuthPwLive.Location = new System.Drawing.Point(129, 201);
            this.txtAuthPwLive.Margin = new Padding(3, 2, 3, 2);
            this.txtAuthPwLive.Name = "txtAuthPwLive";
            this.txtAuthPwLive.PasswordChar = '*';
            this.txtAuthPwLive.Size = new System.Drawing.Size(1047, 22);
            this.txtAuthPwLive.TabIndex = 13;
            this.txtAuthPwLive.Text = "<PASSWORD>";
            this.txtAuthPwLive.Visible = false;
            // 
            // txtAuthUserLive
            // 
            this.txtAuthUserLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtAuthUserLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtAuthUserLive.Location = new System.Drawing.Point(129, 174);
            this.txtAuthUserLive.Margin = new Padding(3, 2, 3, 2);
            this.txtAuthUserLive.Name = "txtAuthUserLive";
            this.txtAuthUserLive.Size = new System.Drawing.Size(608, 22);
            this.txtAuthUserLive.TabIndex = 11;
            this.txtAuthUserLive.Text = "exampleWebUser";
            this.txtAuthUserLive.Visible = false;
            // 
            // txtUrlBaseApiLive
            // 
            this.txtUrlBaseApiLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlBaseApiLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtUrlBaseApiLive.Location = new System.Drawing.Point(129, 89);
            this.txtUrlBaseApiLive.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlBaseApiLive.Name = "txtUrlBaseApiLive";
            this.txtUrlBaseApiLive.Size = new System.Drawing.Size(608, 22);
            this.txtUrlBaseApiLive.TabIndex = 5;
            this.txtUrlBaseApiLive.Text = "https://live.zmi.example:214/rest/zmi/api/";
            this.txtUrlBaseApiLive.Visible = false;
            // 
            // txtUrlBaseLive
            // 
            this.txtUrlBaseLive.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlBaseLive.Enabled = false;
            this.txtUrlBaseLive.Location = new System.Drawing.Point(129, 33);
            this.txtUrlBaseLive.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlBaseLive.Name = "txtUrlBaseLive";
            this.txtUrlBaseLive.Size = new System.Drawing.Size(608, 22);
            this.txtUrlBaseLive.TabIndex = 1;
            this.txtUrlBaseLive.Text = "https://live.zmi.example:214/rest/zmi/";
            // 
            // lUrlEndpointTeamsLive
            // 
            this.lUrlEndpointTeamsLive.AutoSize = true;
            this.lUrlEndpointTeamsLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lUrlEndpointTeamsLive.Location = new System.Drawing.Point(13, 148);
            this.lUrlEndpointTeamsLive.Name = "lUrlEndpointTeamsLive";
            this.lUrlEndpointTeamsLive.Size = new System.Drawing.Size(115, 17);
            this.lUrlEndpointTeamsLive.TabIndex = 8;
            this.lUrlEndpointTeamsLive.Text = "Endpoint Service";
            this.lUrlEndpointTeamsLive.Visible = false;
            // 
            // lUrlEndpointSingleLive
            // 
            this.lUrlEndpointSingleLive.AutoSize = true;
            this.lUrlEndpointSingleLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lUrlEndpointSingleLive.Location = new System.Drawing.Point(13, 121);
            this.lUrlEndpointSingleLive.Name = "lUrlEndpointSingleLive";
            this.lUrlEndpointSingleLive.Size = new System.Drawing.Size(107, 17);
            this.lUrlEndpointSingleLive.TabIndex = 6;
            this.lUrlEndpointSingleLive.Text = "Endpoint Single";
            this.lUrlEndpointSingleLive.Visible = false;
            // 
            // lAuthPwLive
            // 
            this.lAuthPwLive.AutoSize = true;
            this.lAuthPwLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lAuthPwLive.Location = new System.Drawing.Point(13, 204);
            this.lAuthPwLive.Name = "lAuthPwLive";
            this.lAuthPwLive.Size = new System.Drawing.Size(69, 17);
            this.lAuthPwLive.TabIndex = 12;
            this.lAuthPwLive.Text = "Password";
            this.lAuthPwLive.Visible = false;
            // 
            // lAuthUserLive
            // 
            this.lAuthUserLive.AutoSize = true;
            this.lAuthUserLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lAuthUserLive.Location = new System.Drawing.Point(13, 176);
            this.lAuthUserLive.Name = "lAuthUserLive";
            this.lAuthUserLive.Size = new System.Drawing.Size(38, 17);
            this.lAuthUserLive.TabIndex = 10;
            this.lAuthUserLive.Text = "User";
            this.lAuthUserLive.Visible = false;
            // 
            // lUrlEndpointLive
            // 
            this.lUrlEndpointLive.AutoSize = true;
            this.lUrlEndpointLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lUrlEndpointLive.Location = new System.Drawing.Point(13, 64);
            this.lUrlEndpointLive.Name = "lUrlEndpointLive";
            this.lUrlEndpointLive.Size = new System.Drawing.Size(108, 17);
            this.lUrlEndpointLive.TabIndex = 2;
            this.lUrlEndpointLive.Text = "Endpoint Token";
            this.lUrlEndpointLive.Visible = false;
            // 
            // lUrlBaseApiLive
            // 
            this.lUrlBaseApiLive.AutoSize = true;
            this.lUrlBaseApiLive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lUrlBaseApiLive.Location = new System.Drawing.Point(13, 92);
            this.lUrlBaseApiLive.Name = "lUrlBaseApiLive";
            this.lUrlBaseApiLive.Size = new System.Drawing.Size(97, 17);
            this.lUrlBaseApiLive.TabIndex = 4;
            this.lUrlBaseApiLive.Text = "Base URL API";
            this.lUrlBaseApiLive.Visible = false;
            // 
            // lUrlBaseLive
            // 
            this.lUrlBaseLive.AutoSize = true;
            this.lUrlBaseLive.Location = new System.Drawing.Point(13, 36);
            this.lUrlBaseLive.Name = "lUrlBaseLive";
            this.lUrlBaseLive.Size = new System.Drawing.Size(72, 17);
            this.lUrlBaseLive.TabIndex = 0;
            this.lUrlBaseLive.Text = "Base URL";
            // 
            // gbSettingsWsTest
            // 
            this.gbSettingsWsTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbSettingsWsTest.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbSettingsWsTest.Controls.Add(this.txtUrlEndpointTeamsTest);
            this.gbSettingsWsTest.Controls.Add(this.txtUrlEndpointSingleTest);
            this.gbSettingsWsTest.Controls.Add(this.txtUrlEndpointTest);
            this.gbSettingsWsTest.Controls.Add(this.txtAuthPwTest);
            this.gbSettingsWsTest.Controls.Add(this.txtAuthUserTest);
            this.gbSettingsWsTest.Controls.Add(this.txtUrlBaseApiTest);
            this.gbSettingsWsTest.Controls.Add(this.txtUrlBaseTest);
            this.gbSettingsWsTest.Controls.Add(this.lUrlEndpointTeamsTest);
            this.gbSettingsWsTest.Controls.Add(this.lUrlEndpointSingleTest);
            this.gbSettingsWsTest.Controls.Add(this.lAuthPwTest);
            this.gbSettingsWsTest.Controls.Add(this.lAuthUserTest);
            this.gbSettingsWsTest.Controls.Add(this.lUrlEndpointTest);
            this.gbSettingsWsTest.Controls.Add(this.lUrlBaseApiTest);
            this.gbSettingsWsTest.Controls.Add(this.lUrlBaseTest);
            this.gbSettingsWsTest.Location = new System.Drawing.Point(9, 189);
            this.gbSettingsWsTest.Margin = new Padding(3, 2, 3, 2);
            this.gbSettingsWsTest.Name = "gbSettingsWsTest";
            this.gbSettingsWsTest.Padding = new Padding(3, 2, 3, 2);
            this.gbSettingsWsTest.Size = new System.Drawing.Size(742, 236);
            this.gbSettingsWsTest.TabIndex = 7;
            this.gbSettingsWsTest.TabStop = false;
            this.gbSettingsWsTest.Text = "WebService Test (ZMI Testumgebung)";
            this.gbSettingsWsTest.Visible = false;
            // 
            // txtUrlEndpointTeamsTest
            // 
            this.txtUrlEndpointTeamsTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointTeamsTest.Location = new System.Drawing.Point(129, 145);
            this.txtUrlEndpointTeamsTest.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointTeamsTest.Name = "txtUrlEndpointTeamsTest";
            this.txtUrlEndpointTeamsTest.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointTeamsTest.TabIndex = 9;
            this.txtUrlEndpointTeamsTest.Text = "SportlicheErfolgeMannschaft";
            // 
            // txtUrlEndpointSingleTest
            // 
            this.txtUrlEndpointSingleTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointSingleTest.Location = new System.Drawing.Point(129, 117);
            this.txtUrlEndpointSingleTest.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointSingleTest.Name = "txtUrlEndpointSingleTest";
            this.txtUrlEndpointSingleTest.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointSingleTest.TabIndex = 7;
            this.txtUrlEndpointSingleTest.Text = "SportlicheErfolge";
            // 
            // txtUrlEndpointTest
            // 
            this.txtUrlEndpointTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlEndpointTest.Location = new System.Drawing.Point(129, 62);
            this.txtUrlEndpointTest.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlEndpointTest.Name = "txtUrlEndpointTest";
            this.txtUrlEndpointTest.Size = new System.Drawing.Size(608, 22);
            this.txtUrlEndpointTest.TabIndex = 3;
            this.txtUrlEndpointTest.Text = "token";
            // 
            // txtAuthPwTest
            // 
            this.txtAuthPwTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtAuthPwTest.Location = new System.Drawing.Point(129, 201);
            this.txtAuthPwTest.Margin = new Padding(3, 2, 3, 2);
            this.txtAuthPwTest.Name = "txtAuthPwTest";
            this.txtAuthPwTest.PasswordChar = '*';
            this.txtAuthPwTest.Size = new System.Drawing.Size(1047, 22);
            this.txtAuthPwTest.TabIndex = 13;
            this.txtAuthPwTest.Text = resources.GetString("txtAuthPwTest.Text");
            // 
            // txtAuthUserTest
            // 
            this.txtAuthUserTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtAuthUserTest.Location = new System.Drawing.Point(129, 174);
            this.txtAuthUserTest.Margin = new Padding(3, 2, 3, 2);
            this.txtAuthUserTest.Name = "txtAuthUserTest";
            this.txtAuthUserTest.Size = new System.Drawing.Size(608, 22);
            this.txtAuthUserTest.TabIndex = 11;
            this.txtAuthUserTest.Text = "webAppUser";
            // 
            // txtUrlBaseApiTest
            // 
            this.txtUrlBaseApiTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlBaseApiTest.Location = new System.Drawing.Point(129, 89);
            this.txtUrlBaseApiTest.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlBaseApiTest.Name = "txtUrlBaseApiTest";
            this.txtUrlBaseApiTest.Size = new System.Drawing.Size(608, 22);
            this.txtUrlBaseApiTest.TabIndex = 5;
            this.txtUrlBaseApiTest.Text = "https://test.zmi.example:9098/rest/zmi/api/";
            // 
            // txtUrlBaseTest
            // 
            this.txtUrlBaseTest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtUrlBaseTest.Location = new System.Drawing.Point(129, 33);
            this.txtUrlBaseTest.Margin = new Padding(3, 2, 3, 2);
            this.txtUrlBaseTest.Name = "txtUrlBaseTest";
            this.txtUrlBaseTest.Size = new System.Drawing.Size(608, 22);
            this.txtUrlBaseTest.TabIndex = 1;
            this.txtUrlBaseTest.Text = "https://test.zmi.example:9098/rest/zmi/";
            // 
            // lUrlEndpointTeamsTest
            // 
            this.lUrlEndpointTeamsTest.AutoSize = true;
            this.lUrlEndpointTeamsTest.Location = new System.Drawing.Point(13, 148);
            this.lUrlEndpointTeamsTest.Name = "lUrlEndpointTeamsTest";
            this.lUrlEndpointTeamsTest.Size = new System.Drawing.Size(115, 17);
            this.lUrlEndpointTeamsTest.TabIndex = 8;
            this.lUrlEndpointTeamsTest.Text = "Endpoint Service";
            // 
            // lUrlEndpointSingleTest
            // 
            this.lUrlEndpointSingleTest.AutoSize = true;
            this.lUrlEndpointSingleTest.Location = new System.Drawing.Point(13, 121);
            this.lUrlEndpointSingleTest.Name = "lUrlEndpointSingleTest";
            this.lUrlEndpointSingleTest.Size = new System.Drawing.Size(115, 17);
            this.lUrlEndpointSingleTest.TabIndex = 6;
            this.lUrlEndpointSingleTest.Text = "Endpoint Service";
            // 
            // lAuthPwTest
            // 
            this.lAuthPwTest.AutoSize = true;
            this.lAuthPwTest.Location = new System.Drawing.Point(13, 204);
            this.lAuthPwTest.Name = "lAuthPwTest";
            this.lAuthPwTest.Size = new System.Drawing.Size(69, 17);
            this.lAuthPwTest.TabIndex = 12;
            this.lAuthPwTest.Text = "Password";
            // 
            // lAuthUserTest
            // 
            this.lAuthUserTest.AutoSize = true;
            this.lAuthUserTest.Location = new System.Drawing.Point(13, 176);
            this.lAuthUserTest.Name = "lAuthUserTest";
            this.lAuthUserTest.Size = new System.Drawing.Size(38, 17);
            this.lAuthUserTest.TabIndex = 10;
            this.lAuthUserTest.Text = "User";
            // 
            // lUrlEndpointTest
            // 
            this.lUrlEndpointTest.AutoSize = true;
            this.lUrlEndpointTest.Location = new System.Drawing.Point(13, 64);
            this.lUrlEndpointTest.Name = "lUrlEndpointTest";
            this.lUrlEndpointTest.Size = new System.Drawing.Size(108, 17);
            this.lUrlEndpointTest.TabIndex = 2;
            this.lUrlEndpointTest.Text = "Endpoint Token";
            // 
            // lUrlBaseApiTest
            // 
            this.lUrlBaseApiTest.AutoSize = true;
            this.lUrlBaseApiTest.Location = new System.Drawing.Point(13, 92);
            this.lUrlBaseApiTest.Name = "lUrlBaseApiTest";
            this.lUrlBaseApiTest.Size = new System.Drawing.Size(97, 17);
            this.lUrlBaseApiTest.TabIndex = 4;
            this.lUrlBaseApiTest.Text = "Base URL API";
            // 
            // lUrlBaseTest
            // 
            this.lUrlBaseTest.AutoSize = true;
            this.lUrlBaseTest.Location = new System.Drawing.Point(13, 36);
            this.lUrlBaseTest.Name = "lUrlBaseTest";
            this.lUrlBaseTest.Size = new System.Drawing.Size(72, 17);
            this.lUrlBaseTest.TabIndex = 0;
            this.lUrlBaseTest.Text = "Base URL";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.FlatStyle = FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(795, 13);
            this.btCancel.Margin = new Padding(3, 2, 3, 2);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(153, 34);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "&Schließen";
            // 
            // pButtons
            // 
            this.pButtons.BorderStyle = BorderStyle.FixedSingle;
            this.pButtons.Controls.Add(this.btExportZmi);
            this.pButtons.Controls.Add(this.btExportError);
            this.pButtons.Controls.Add(this.btExportProtocol);
            this.pButtons.Controls.Add(this.btCancel);
            this.pButtons.Dock = DockStyle.Bottom;
            this.pButtons.GradientColorTwo = System.Drawing.Color.FromArgb(192, 255, 192);
            this.pButtons.Location = new System.Drawing.Point(0, 500);
            this.pButtons.Margin = new Padding(3, 2, 3, 2);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(964, 61);
            this.pButtons.TabIndex = 2;
            // 
            // btExportZmi
            // 
            this.btExportZmi.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btExportZmi.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btExportZmi.BackgroundImageLayout = ImageLayout.None;
            this.btExportZmi.FlatStyle = FlatStyle.Flat;
            this.btExportZmi.Image = ((Image)(resources.GetObject("btExportZmi.Image")));
            this.btExportZmi.ImageAlign = ContentAlignment.TopLeft;
            this.btExportZmi.Location = new System.Drawing.Point(13, 13);
            this.btExportZmi.Margin = new Padding(3, 2, 3, 2);
            this.btExportZmi.Name = "btExportZmi";
            this.btExportZmi.Size = new System.Drawing.Size(160, 34);
            this.btExportZmi.TabIndex = 0;
            this.btExportZmi.Text = " Starte &Export";
            this.btExportZmi.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btExportZmi.UseVisualStyleBackColor = false;
            this.btExportZmi.Click += new EventHandler(this.ExportZmi_Click);
            // 
            // btExportError
            // 
            this.btExportError.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btExportError.Enabled = false;
            this.btExportError.FlatStyle = FlatStyle.Flat;
            this.btExportError.Location = new System.Drawing.Point(395, 13);
            this.btExportError.Margin = new Padding(3, 2, 3, 2);
            this.btExportError.Name = "btExportError";
            this.btExportError.Size = new System.Drawing.Size(160, 34);
            this.btExportError.TabIndex = 2;
            this.btExportError.Text = "&Fehler speichern";
            this.btExportError.Click += new EventHandler(this.ExportError_Click);
            // 
            // btExportProtocol
            // 
            this.btExportProtocol.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btExportProtocol.Enabled = false;
            this.btExportProtocol.FlatStyle = FlatStyle.Flat;
            this.btExportProtocol.Location = new System.Drawing.Point(179, 13);
            this.btExportProtocol.Margin = new Padding(3, 2, 3, 2);
            this.btExportProtocol.Name = "btExportProtocol";
            this.btExportProtocol.Size = new System.Drawing.Size(210, 34);
            this.btExportProtocol.TabIndex = 1;
            this.btExportProtocol.Text = "Sitzungs&protokoll speichern";
            this.btExportProtocol.Click += new EventHandler(this.ExportOutput_Click);
            // 
            // pHelp
            // 
            this.pHelp.BorderStyle = BorderStyle.FixedSingle;
            this.pHelp.Controls.Add(this.tbHelp);
            this.pHelp.Controls.Add(this.lHelp);
            this.pHelp.Dock = DockStyle.Right;
            this.pHelp.Location = new System.Drawing.Point(764, 0);
            this.pHelp.Margin = new Padding(3, 2, 3, 2);
            this.pHelp.Name = "pHelp";
            this.pHelp.Size = new System.Drawing.Size(200, 500);
            this.pHelp.TabIndex = 9;
            // 
            // tbHelp
            // 
            this.tbHelp.BackColor = System.Drawing.Color.White;
            this.tbHelp.BorderStyle = BorderStyle.None;
            this.tbHelp.Dock = DockStyle.Fill;
            this.tbHelp.ForeColor = System.Drawing.Color.Gray;
            this.tbHelp.Location = new System.Drawing.Point(0, 39);
            this.tbHelp.Margin = new Padding(3, 2, 3, 2);
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.ReadOnly = true;
            this.tbHelp.Size = new System.Drawing.Size(198, 459);
            this.tbHelp.TabIndex = 1;
            this.tbHelp.TabStop = false;
            this.tbHelp.Text = "";
            // 
            // lHelp
            // 
            this.lHelp.BackColor = System.Drawing.Color.White;
            this.lHelp.Dock = DockStyle.Top;
            this.lHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHelp.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.lHelp.Image = ((Image)(Resources.vista_help));
            this.lHelp.ImageAlign = ContentAlignment.TopLeft;
            this.lHelp.Location = new System.Drawing.Point(0, 0);
            this.lHelp.Name = "lHelp";
            this.lHelp.Size = new System.Drawing.Size(198, 39);
            this.lHelp.TabIndex = 0;
            this.lHelp.Text = "      Hinweise:";
            // 
            // tbExport
            // 
            this.tbExport.Controls.Add(this.tabExport);
            this.tbExport.Controls.Add(this.tabSettings);
            this.tbExport.Controls.Add(this.tabProtocoll);
            this.tbExport.Dock = DockStyle.Fill;
            this.tbExport.Location = new System.Drawing.Point(0, 0);
            this.tbExport.Margin = new Padding(3, 2, 3, 2);
            this.tbExport.Name = "tbExport";
            this.tbExport.SelectedIndex = 0;
            this.tbExport.Size = new System.Drawing.Size(764, 500);
            this.tbExport.TabIndex = 0;
            // 
            // tabExport
            // 
            this.tabExport.BackColor = System.Drawing.Color.White;
            this.tabExport.Controls.Add(this.gbPlacing);
            this.tabExport.Controls.Add(this.gbChoice);
            this.tabExport.Location = new System.Drawing.Point(4, 25);
            this.tabExport.Margin = new Padding(3, 2, 3, 2);
            this.tabExport.Name = "tabExport";
            this.tabExport.Padding = new Padding(3, 2, 3, 2);
            this.tabExport.Size = new System.Drawing.Size(756, 471);
            this.tabExport.TabIndex = 0;
            this.tabExport.Text = "Export";
            // 
            // gbPlacing
            // 
            this.gbPlacing.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbPlacing.Controls.Add(this.txtProtocol);
            this.gbPlacing.Location = new System.Drawing.Point(11, 199);
            this.gbPlacing.Margin = new Padding(3, 2, 3, 2);
            this.gbPlacing.Name = "gbPlacing";
            this.gbPlacing.Padding = new Padding(11, 10, 11, 10);
            this.gbPlacing.Size = new System.Drawing.Size(739, 265);
            this.gbPlacing.TabIndex = 1;
            this.gbPlacing.TabStop = false;
            this.gbPlacing.Text = "Sitzungsprotokoll";
            // 
            // txtProtocol
            // 
            this.txtProtocol.BorderStyle = BorderStyle.None;
            this.txtProtocol.Dock = DockStyle.Fill;
            this.txtProtocol.Location = new System.Drawing.Point(11, 25);
            this.txtProtocol.Margin = new Padding(3, 2, 3, 2);
            this.txtProtocol.Multiline = true;
            this.txtProtocol.Name = "txtProtocol";
            this.txtProtocol.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProtocol.Size = new System.Drawing.Size(717, 230);
            this.txtProtocol.TabIndex = 0;
            // 
            // tabProtocoll
            // 
            this.tabProtocoll.BackColor = System.Drawing.Color.White;
            this.tabProtocoll.Controls.Add(this.csSfDgProtocoll);
            this.tabProtocoll.Location = new System.Drawing.Point(4, 25);
            this.tabProtocoll.Margin = new Padding(3, 2, 3, 2);
            this.tabProtocoll.Name = "tabProtocoll";
            this.tabProtocoll.Padding = new Padding(3, 2, 3, 2);
            this.tabProtocoll.Size = new System.Drawing.Size(756, 471);
            this.tabProtocoll.TabIndex = 2;
            this.tabProtocoll.Text = "Protokoll";
            // 
            // csSfDgProtocoll
            // 
            this.csSfDgProtocoll.AccessibleName = "Table";
            this.csSfDgProtocoll.AllowEditing = false;
            this.csSfDgProtocoll.AllowGrouping = false;
            this.csSfDgProtocoll.AllowResizingColumns = true;
            this.csSfDgProtocoll.AllowTriStateSorting = true;
            this.csSfDgProtocoll.AlternateBackgroudColor = true;
            this.csSfDgProtocoll.AutoGenerateColumns = false;
            gridNumericColumn1.AllowEditing = false;
            gridNumericColumn1.AllowFiltering = true;
            gridNumericColumn1.AllowGrouping = false;
            gridNumericColumn1.AllowResizing = true;
            gridNumericColumn1.Format = "0";
            gridNumericColumn1.HeaderText = "ID";
            gridNumericColumn1.MappingName = "Id";
            gridNumericColumn1.Width = 45D;
            gridDateTimeColumn1.AllowEditing = false;
            gridDateTimeColumn1.AllowGrouping = false;
            gridDateTimeColumn1.AllowResizing = true;
            gridDateTimeColumn1.Format = "dd.MM.yyyy HH:mm:ss";
            gridDateTimeColumn1.HeaderStyle.FilterIconColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            gridDateTimeColumn1.HeaderText = "Gesendet";
            gridDateTimeColumn1.MappingName = "SentDate";
            gridDateTimeColumn1.MaxDateTime = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            gridDateTimeColumn1.Width = 125D;
            gridTextColumn1.AllowEditing = false;
            gridTextColumn1.AllowFiltering = true;
            gridTextColumn1.AllowGrouping = false;
            gridTextColumn1.AllowResizing = true;
            gridTextColumn1.HeaderText = "WebService";
            gridTextColumn1.MappingName = "WsCode";
            gridTextColumn1.Width = 210D;
            gridTextColumn2.AllowEditing = false;
            gridTextColumn2.AllowFiltering = true;
            gridTextColumn2.AllowGrouping = false;
            gridTextColumn2.AllowResizing = true;
            gridTextColumn2.HeaderText = "Wettkampf";
            gridTextColumn2.MappingName = "ContestCode";
            gridTextColumn2.Width = 100D;
            gridTextColumn3.AllowEditing = false;
            gridTextColumn3.AllowFiltering = true;
            gridTextColumn3.AllowGrouping = false;
            gridTextColumn3.AllowResizing = true;
            gridTextColumn3.HeaderText = "Gesendete Daten";
            gridTextColumn3.MappingName = "SentData";
            gridTextColumn3.Visible = false;
            gridTextColumn3.Width = 200D;
            gridTextColumn4.AllowEditing = false;
            gridTextColumn4.AllowFiltering = true;
            gridTextColumn4.AllowGrouping = false;
            gridTextColumn4.AllowResizing = true;
            gridTextColumn4.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
            gridTextColumn4.HeaderText = "Ergebnis";
            gridTextColumn4.MappingName = "Result";
            gridTextColumn4.Width = 400D;
            this.csSfDgProtocoll.Columns.Add(gridNumericColumn1);
            this.csSfDgProtocoll.Columns.Add(gridDateTimeColumn1);
            this.csSfDgProtocoll.Columns.Add(gridTextColumn1);
            this.csSfDgProtocoll.Columns.Add(gridTextColumn2);
            this.csSfDgProtocoll.Columns.Add(gridTextColumn3);
            this.csSfDgProtocoll.Columns.Add(gridTextColumn4);
            this.csSfDgProtocoll.Dock = DockStyle.Fill;
            this.csSfDgProtocoll.EditMode = Syncfusion.WinForms.DataGrid.Enums.EditMode.Default;
            this.csSfDgProtocoll.FilterRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.FixedTop;
            this.csSfDgProtocoll.Location = new System.Drawing.Point(3, 2);
            this.csSfDgProtocoll.Margin = new Padding(4);
            this.csSfDgProtocoll.Name = "csSfDgProtocoll";
            this.csSfDgProtocoll.NavigationMode = Syncfusion.WinForms.DataGrid.Enums.NavigationMode.Row;
            this.csSfDgProtocoll.PreviewRowHeight = 35;
            this.csSfDgProtocoll.RowHeight = 22;
            this.csSfDgProtocoll.Size = new System.Drawing.Size(750, 467);
            this.csSfDgProtocoll.TabIndex = 0;
            this.csSfDgProtocoll.Text = "Protokoll";
            this.csSfDgProtocoll.CellDoubleClick += Protocol_DoubleClick;
            // 
            // lSendAs
            // 
            this.lSendAs.AutoSize = true;
            this.lSendAs.Location = new System.Drawing.Point(284, 16);
            this.lSendAs.Margin = new Padding(4, 0, 4, 0);
            this.lSendAs.Name = "lSendAs";
            this.lSendAs.Size = new System.Drawing.Size(76, 17);
            this.lSendAs.TabIndex = 4;
            this.lSendAs.Text = "Melden als:";
            // 
            // cbSendAs
            // 
            this.cbSendAs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSendAs.FormattingEnabled = true;
            this.cbSendAs.Location = new System.Drawing.Point(402, 13);
            this.cbSendAs.Name = "cbSendAs";
            this.cbSendAs.Size = new System.Drawing.Size(150, 22);
            this.cbSendAs.TabIndex = 8;
            // 
            // ZmiExportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(964, 561);
            this.Controls.Add(this.tbExport);
            this.Controls.Add(this.pHelp);
            this.Controls.Add(this.pButtons);
            this.Margin = new Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(799, 600);
            this.Name = "ZmiExportDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ZMI Ergebnis-Export";
            this.gbChoice.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.gbSettingsWsProd.ResumeLayout(false);
            this.gbSettingsWsProd.PerformLayout();
            this.gbSettingsWsTest.ResumeLayout(false);
            this.gbSettingsWsTest.PerformLayout();
            this.pButtons.ResumeLayout(false);
            this.pHelp.ResumeLayout(false);
            this.tbExport.ResumeLayout(false);
            this.tabExport.ResumeLayout(false);
            this.gbPlacing.ResumeLayout(false);
            this.gbPlacing.PerformLayout();
            this.tabProtocoll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.csSfDgProtocoll)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
