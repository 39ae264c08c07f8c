/*
 * Sets up a throwaway championship database for each test: the shipped template is copied into a
 * unique temporary folder, connected, and brought up by its updater. The configuration and the
 * contest, class-set and discipline controls are then loaded. The constructor adds club 7 with
 * persons 1 and 2, and starts 101 and 102 in the first allowed contest of discipline 1. It also
 * resets ChampionshipControl's static configurator, so one left by an earlier test does not carry
 * over. Field and Call give subclasses reflective access to private members.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using Xunit;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// A championship file made from the shipped template ms_.csp in a temporary folder, behind the checks,
    /// opened as OpenConfigurator opens it (no configurator window): two members of one club, each with a
    /// start (101, 102) in the first air rifle contest.
    /// </summary>
    public abstract class TwoStartsChampionship : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, named with a GUID's 32 hex digits, so tests never
        /// share a file.
        /// </summary>
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "cs_two_" + Guid.NewGuid().ToString("N"));
        protected readonly Contest contest;

        protected TwoStartsChampionship()
        {
            BehindChecks.Start();
            _ = BehindChecks.Settings;
            TestLicence.Use("RSB");
            // A new module context with a test host is created and initialised for every test.
            new ModuleContext { Host = new TestHost() }.Init();
            // no configurator window open: forget one an earlier test left behind
            typeof(ChampionshipControl).GetField("_configurator", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Instance is cleared along with the configurator field.
            typeof(ChampionshipControl).GetProperty("Instance").SetValue(null, null);

            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), Path.Combine(dir, "t.csp"));
            Assert.True(DBAccess.Connect(dir, "t.csp"));
            // The updater runs on the template before the configuration and the controls are
            // loaded from it.
            DBAccess.CreateUpdater().SetUp();
            DB_Config.GetConfig();
            ContestControl.Init();
            ClassSetControl.Init();
            DisciplineControl.Init();

            // First throws if no allowed contest has DIS_ID 1.
            contest = ContestControl.GetAllowedContests().First(c => c.DIS_ID == 1);
            DBAccess.Connection.Execute("INSERT INTO CS_CLUBS (VID, name, location) VALUES (7, 'SV Test', 'Ort')");
            for (int i = 1; i <= 2; i++)
            {
                // Birth dates are built as '1990-01-0{i}', which gives valid dates only for i from
                // 1 to 9.
                DBAccess.Connection.Execute($"INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex) VALUES ({i}, 'Schütze{i}', 'Vorname{i}', '1990-01-0{i}', 0)");
                DBAccess.Connection.Execute($"INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID) VALUES ('W{i}', {i}, 7)");
                // Each start's WKPNr matches its person's membership: W1 for start 101 and W2 for
                // start 102.
                DB_Starter.InsertStart(new Starter2 { SID = 100 + i, Contest = contest, WKPNr = "W" + i });
            }
        }

        /// <summary>
        /// With property set to true a property is read and set is ignored; otherwise a non-null
        /// set is written first and the field is then read back, so null can never be written
        /// through this helper.
        /// </summary>
        protected static object Field(object o, string name, bool property = false, object set = null)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            if (property) return o.GetType().GetProperty(name, flags).GetValue(o);
            FieldInfo f = o.GetType().GetField(name, flags);
            if (set != null) f.SetValue(o, set);
            return f.GetValue(o);
        }

        protected static object Call(object o, string name, params object[] args)
        {
            try
            {
                // GetMethod looks the method up by name only, so it must not be overloaded; args
                // is passed through as the argument array.
                return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown with its own stack trace, so a test sees the
                // handler's real exception rather than a TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // This line is never reached, because Throw does not return; it only satisfies the
                // rule that every path must return or throw.
                throw;
            }
        }

        public void Dispose()
        {
            // The connection is closed before the folder is deleted, so that the database file can
            // be removed.
            DBAccess.Connection.Close();
            // An IOException while deleting is ignored, leaving the folder behind.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
