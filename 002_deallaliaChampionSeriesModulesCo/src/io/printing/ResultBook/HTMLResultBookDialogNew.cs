/*
 * Lets the user choose a style for the HTML result book and shows a preview picture for it, then
 * exports the contests and print settings it was given. The constructor stores both, builds the
 * controls and then selects the first style; that selection already raises the change handler, so
 * the blue preview is shown when the dialog opens. Export hands the chosen item text to the
 * exporter as the style and then closes the dialog.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export.HTML;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook
{
    public partial class HTMLResultBookDialogNew : Form
    {
        #region Fields

        private readonly List<Contest> _listContests;
        private readonly ResultPrintProperties _printProperties;

        #endregion

        #region c'tor

        /// <summary>
        /// The list and properties are only stored here and are passed unchanged to the exporter
        /// when Export is clicked.
        /// </summary>
        public HTMLResultBookDialogNew(List<Contest> listContests, ResultPrintProperties printProperties)
        {
            _listContests = listContests;
            _printProperties = printProperties;

            InitializeComponent();

            btAbort.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            panelControl.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            panelControl.GradientColorTwo = System.Drawing.Color.White;

            // Runs after InitializeComponent has wired the handler, so moving from no selection to
            // index 0 loads the first preview at once. It also means SelectedItem is set by the
            // time Export reads it.
            cbStyle.SelectedIndex = 0;
        }

        #endregion

        private void Export_Click(object sender, System.EventArgs e)
        {
            // The exporter is created per click, gets this dialog as owner and the visible item
            // text as the style name, and is disposed before the dialog closes.
            HTMLResultBook htmlR = new HTMLResultBook(_listContests, _printProperties);
            htmlR.Export(this, cbStyle.SelectedItem.ToString());
            htmlR.Dispose();

            Close();
        }

        private void Abort_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void Style_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string resources = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source");
            resources += "\\web\\";
            // Only these two item texts load a preview. Any other item keeps the previous image.
            // Previews come from the web folder under the source path, read through System.IO:
            // libgdiplus (Mono) opens the backslash path itself and fails.
            if (cbStyle.SelectedItem.ToString().CompareTo("Standard - blau") == 0)
            {
                pictureBox1.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(resources + "blue.png")));
            }
            else if (cbStyle.SelectedItem.ToString().CompareTo("Standard - grün") == 0)
            {
                pictureBox1.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(resources + "green.png")));
            }
        }

    }
}
