/*
 * Lists invoice entries that failed validation in a read-only grid and asks whether printing
 * should go on. The caller assigns ErroneousData and then calls ContinuePrinting. ContinuePrinting
 * adds one row per flagged entry and opens the modal dialog only if at least one row was added.
 * The Weiter and Abbruch buttons close the dialog with Yes and Cancel.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.invoice;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    /// <summary>
    /// Zeigt die fehlerhaften Datensätze nach dem Auflisten der Rechnungen an und bietet ggf. eine Abbruchoption.
    /// </summary>
    public partial class InvoiceErrorDialog : Form
    {
        /// <summary>
        /// Must be assigned before ContinuePrinting runs, because a null list makes its foreach
        /// throw.
        /// </summary>
        private List<InvoiceValues> _erroneous_data;

        /// <summary>
        /// Die fehlerhaften Daten, die angezeigt werden sollen.
        /// </summary>
        public List<InvoiceValues> ErroneousData
        {
            set => _erroneous_data = value;
            get => _erroneous_data;
        }

        public InvoiceErrorDialog()
        {
            InitializeComponent();

            // Theme colours from the module context replace the colours set in the designer,
            // including the green navigation panel.
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            pNavigation.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            dgvErrors.GridColor = ModuleContext.Instance.ColorControl.TableGridColor;
        }

        /// <summary>
        /// Zeigt den Dialog an, wenn es Fehler gibt.
        /// </summary>
        /// <returns>OK, wenn keine fehlerhaften Daten existieren, sonst das Ergebnis des Dialogs</returns>
        public DialogResult ContinuePrinting()
        {
            // Clearing first lets the same dialog instance be filled again on a later call without
            // keeping old rows.
            dgvErrors.Rows.Clear();

            foreach (InvoiceValues invoice_value in _erroneous_data)
            {
                // Entries for which IsNullOrErronenous is false are skipped, so a list without
                // flagged entries leaves the grid empty and no dialog is shown.
                if (invoice_value.IsNullOrErronenous())
                {
                    Color single_color, team_color;
                    object sValue;
                    object tValue;

                    Contest contest = controls.ContestControl.Get(invoice_value.CON_ID);

                    // Sentinel amounts choose text and colour. 0 shows a zero amount on yellow, -1
                    // shows FEHLT in the error colour and -2 leaves the cell empty. Any other
                    // value, e.g. 12.5, is formatted with two decimals followed by the euro sign.
                    if (invoice_value.SingleValue == 0)
                    {
                        sValue = "0,00 €";
                        single_color = Color.Yellow;
                    }
                    else if (invoice_value.SingleValue == -1)
                    {
                        sValue = "FEHLT";
                        single_color = ModuleContext.Instance.ColorControl.ErrorMarkup;
                    }
                    else if (invoice_value.SingleValue == -2)
                    {
                        sValue = null;
                        single_color = ModuleContext.Instance.ColorControl.DesktopColor;
                    }
                    else
                    {
                        sValue = invoice_value.SingleValue.ToString("F2") + " €";
                        single_color = ModuleContext.Instance.ColorControl.DesktopColor;
                    }

                    if (invoice_value.TeamValue == 0)
                    {
                        tValue = "0,00 €";
                        team_color = Color.Yellow;
                    }
                    else if (invoice_value.TeamValue == -1)
                    {
                        tValue = "FEHLT";
                        team_color = ModuleContext.Instance.ColorControl.ErrorMarkup;
                    }
                    else if (invoice_value.TeamValue == -2)
                    {
                        tValue = null;
                        team_color = ModuleContext.Instance.ColorControl.DesktopColor;
                    }
                    else
                    {
                        tValue = invoice_value.TeamValue.ToString("F2") + " €";
                        team_color = ModuleContext.Instance.ColorControl.DesktopColor;
                    }

                    // Column order is contest code, single, team, so cells 1 and 2 below receive
                    // the single and team colours.
                    int dgv_index = dgvErrors.Rows.Add(new object[] { contest.Code, sValue, tValue });

                    DataGridViewRow dgvr = dgvErrors.Rows[dgv_index];
                    dgvr.Cells[1].Style.BackColor = single_color;
                    dgvr.Cells[2].Style.BackColor = team_color;
                }
            }

            // OK here means nothing needed showing. Otherwise the result is Yes or Cancel from the
            // buttons, since the control box is hidden.
            if (dgvErrors.Rows.Count == 0) return DialogResult.OK;

            return this.ShowDialog();
        }
    }
}
