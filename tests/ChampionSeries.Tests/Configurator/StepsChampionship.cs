using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// A championship made from the shipped template ms_.csp in a fresh projects folder, behind the checks,
    /// opened with its configurator as ProjectControl opens it; the steps' tests work on it.
    /// </summary>
    public abstract class StepsChampionship : IDisposable
    {
        protected const int LG = 1;           // discipline 1.10 Luftgewehr, class set 0
        private static readonly TestHost host = new TestHost();
        private readonly IDisposable projects;

        protected StepsChampionship(string name)
        {
            BehindChecks.Start();
            _ = BehindChecks.Settings;
            ChampionSeries.Tests.Objects.TestLicence.Use("RSB");
            if (ModuleContext.Instance == null) new ModuleContext();
            ModuleContext.Instance.Host = host;
            if (!ModuleContext.Instance.Inited) ModuleContext.Instance.Init();
            projects = BehindChecks.NewProjectsFolder(out string root);
            string ext = de.allalia.Libraries.Properties.ApplicationProperties.Get(BehindChecks.P + "Modules.Configurator.Extensions.Project").ToString();
            string file = Path.Combine(root, name, name + "." + ext);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), file);
            // single and team rating for Herren and Damen of LG, as s_1's class boxes set it
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                db.Open();
                using (var cmd = new System.Data.SQLite.SQLiteCommand("UPDATE CS_RULES SET single='E', team='M' WHERE CON_ID IN (SELECT CON_ID FROM CS_CONTESTS WHERE DIS_ID=1 AND CLA_ID IN (110,111))", db))
                    cmd.ExecuteNonQuery();
            }
            var championship = new ChampionshipControl(new CSProject(name, name, DateTime.Now, ""));
            championship.Connect();
            championship.OpenConfigurator();
            Assert.True(ChampionshipControl.IsOpened);
        }

        public void Dispose()
        {
            ChampionshipControl.Configurator?.Dispose();
            DBAccess.Disconnect();
            projects.Dispose();
        }

        protected static void Sql(string sql, params object[] values)
        {
            using (var cmd = DBAccess.Connection.CreateCommand(sql))
            {
                foreach (object v in values) cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter { Value = v });
                cmd.ExecuteNonQuery();
            }
        }

        protected static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        protected static void Invoke(object o, string handler) =>
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>Runs an action; every modal window it opens is answered with the given result and its texts kept.</summary>
        protected static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // the message box may draw its text itself: take every string it holds
                    texts.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)).Concat(f.Controls.Cast<Control>().Select(c => c.Text))));
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
