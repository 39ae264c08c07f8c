/*
 * Builds a read-only card for one person once, in the constructor. GetCardText loads the person by
 * PID and lists each membership WKP with its club name, ordered by WKP. A negative or unknown PID
 * shows a single not-found line instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using Sex = de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB.Sex;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.membermanager
{
    /// <summary>
    /// Ausweis einer Person (aus der Schnellsuche): Name, Geburtsdatum, Geschlecht,
    /// Altersklasse und ihre Mitgliedschaften mit Verein.
    /// </summary>
    public class IdentCard : Form
    {
        private readonly TextBox tbCard;

        public IdentCard(IWin32Window owner, int pid)
        {
            this.tbCard = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                BackColor = Color.White,
                Font = new Font("Microsoft Sans Serif", 9.75F)
            };
            Button btClose = new Button { Dock = DockStyle.Bottom, Text = "Schließen", Height = 28 };
            btClose.Click += (s, e) => this.Close();
            this.Controls.Add(this.tbCard);
            this.Controls.Add(btClose);

            this.Text = "Ausweis";
            this.Size = new Size(380, 300);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // The card is centred on its parent when an owner is given and on the screen
            // otherwise; the owner is not stored.
            this.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.CancelButton = btClose;

            this.tbCard.Text = GetCardText(pid);
        }

        private static string GetCardText(int pid)
        {
            // A negative PID skips the database lookup and is treated like an unknown person.
            Person person = pid < 0 ? null : DB_Members.GetPersonByPID(pid);
            if (person == null)
            {
                return "Keine Person gefunden.";
            }

            // The birthdate is written as day.month.year, for example 03.07.1985. Every sex value
            // other than FEMALE is shown as männlich.
            string text = person.Lastname + ", " + person.Firstname + "\r\n"
                        + "geboren am " + person.Birthdate.ToString("dd.MM.yyyy") + ", " + (person.Sex == Sex.FEMALE ? "weiblich" : "männlich") + "\r\n"
                        + "Altersklasse: " + person.ClassCodeByBirth + "\r\n\r\n"
                        + "Mitgliedschaften:\r\n";
            // Clubs are left-joined, so a membership whose VID has no club still appears, with an
            // empty name.
            System.Data.Common.DbCommand cmd = DBAccess.Connection.CreateCommand(
                "SELECT m.WKP, c.Name FROM CS_MEMBERSHIPS m LEFT JOIN CS_CLUBS c ON m.VID = c.VID WHERE m.PID = @pid ORDER BY m.WKP");
            ((System.Data.SQLite.SQLiteCommand)cmd).Parameters.AddWithValue("@pid", pid);
            using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    text += "  " + reader["WKP"] + "  " + reader["Name"] + "\r\n";
                }
            }
            // The command is disposed only after the using block has closed its reader.
            cmd.Dispose();
            return text;
        }
    }
}
