/*
 * Opens the project chosen in the shared project list through ProjectControl.OpenProject.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary> Öffnet eine andere Meisterschaft (ProjectControl.OpenProject). </summary>
    public class OpenForm : ProjectListForm
    {
        public OpenForm(List<CSProject> projects) : base(projects, "Meisterschaft öffnen", "Öffnen")
        {
        }

        protected override void DoAction(CSProject project)
        {
            // Setting OK before Close makes a caller of ShowDialog receive OK. A plain Close would
            // end a modal dialog with Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
            ProjectControl.OpenProject(project);
        }
    }
}
