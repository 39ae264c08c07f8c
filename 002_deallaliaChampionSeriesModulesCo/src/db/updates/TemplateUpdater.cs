/*
 * Runs the update routine on each template database named in the DbTemplate enum, one at a time:
 * it resolves the file, opens it as SQLite, hands the connection, its settings and the template's
 * association to DBUpdater, then closes it. Errors are logged and that template is skipped, so the
 * others still run.
 */
using System;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;
using de.allalia.Libraries.IO;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.updates;

public class TemplateUpdater {
    public void SetUp() {
        foreach (DbTemplate template in Enum.GetValues(typeof(DbTemplate))) {
            SetUp(template);
        }
    }

    private void SetUp(DbTemplate template) {
        string sFile = DbTemplates.GetTemplateName(template);
        
        // An empty or missing path is logged and skipped before any connection is attempted.
        if (string.IsNullOrEmpty(sFile) || !System.IO.File.Exists(sFile)) {
            Log.Out.WriteLine("ERROR IN TemplateUpdater:check file does not exist: " + sFile);
            return;
        }
        
        DataAdapter da = new DataAdapter();
        Connection? conn = null;
        try {
            conn = da.Open(DbType.SQLITE, sFile, null);
            Log.Out.WriteLine(sFile + " connected");
        } catch (Exception e) {
            Log.Out.WriteLine("ERROR IN TemplateUpdater:connect Failed to connect to template " + e.Message);
            // If Open throws, conn is still null, so this only closes a connection when the log
            // line after Open threw.
            conn?.Close();
            return;
        }

        try {

            DBUpdater updater = new DBUpdater(conn, new DBSettings(conn), false, DbTemplates.GetAssociation(template));
            updater.SetUp();
        } catch (Exception e) {
            Log.Out.WriteLine("ERROR IN TemplateUpdater:update Failed to update template " + e.Message);
        } finally {
            // The connection is closed whether the update succeeds or throws.
            conn?.Close();
        }
    }
}
