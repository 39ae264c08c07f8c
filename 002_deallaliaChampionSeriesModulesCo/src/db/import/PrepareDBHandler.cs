/*
 * Removes stored data before an import. It deletes one discipline's result criteria through the
 * shared DBAccess connection, and passes contest clearing on to ClearDB.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db.join;
using de.allalia.Framework.Database;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.import
{
    public class PrepareDBHandler
    {
        public PrepareDBHandler()
        {
        }

        public void ClearDiscipline(int dis_id)
        {
            var query = "DELETE FROM CS_DISCIPLINE_RESULT_CRITERIA WHERE DIS_ID = " + dis_id;
            DBAccess.Connection.Execute(query);
        }

        public void ClearContestData(int con_id)
        {
            new ClearDB().ClearContestData(con_id);
        }
    }
}
