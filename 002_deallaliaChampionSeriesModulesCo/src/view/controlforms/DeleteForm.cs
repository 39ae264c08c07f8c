using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary>
    /// Löscht eine Meisterschaft (ProjectControl.DeleteProject fragt nach und verweigert die
    /// geöffnete); die Liste wird danach neu gefüllt.
    /// </summary>
    public class DeleteForm : ProjectListForm
    {
        public DeleteForm(List<CSProject> projects) : base(projects, "Meisterschaft löschen", "Löschen")
        {
        }

        protected override void DoAction(CSProject project)
        {
            if (ModuleContext.Instance.ProjectControl.DeleteProject(project))
            {
                this.FillList(ModuleContext.Instance.ProjectControl.Projects);
            }
        }
    }
}
