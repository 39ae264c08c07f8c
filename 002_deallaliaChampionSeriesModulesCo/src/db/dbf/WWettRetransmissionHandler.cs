/*
 * Writes the forwarding export, a team file and a single-starter file, both tab-separated text in
 * code page 1252, for a chosen set of contests. filesExist runs first, since it derives all four
 * file paths from the export path, the licence region and the forward number and asks before
 * overwriting. Export then loads starts and teams from the database and writes a team line for
 * every team with at least one forwarded starter. It then writes single lines for forwarded
 * starters and for non-forwarded members of such teams. WWettType picks the field widths, and the
 * ToLength helpers cut or pad every value to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data.wwett;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;

using de.allalia.Libraries.Utils;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.dbf
{
    public class WWettRetransmissionHandler
    {
        #region [Properties]
        Monitor _monitor;
        public Monitor Waiter
        {
            get { return this._monitor; }
        }
        string export_path;
        public string ExportPath
        {
            get { return this.export_path; }
            set { this.export_path = value; }
        }
        /// <summary>
        /// Set by filesExist; Export writes to this path and the team path.
        /// </summary>
        string filename_single;
        public string FilenameSinlge
        {
            get { return this.filename_single; }
            set { this.filename_single = value; }
        }
        string filename_team;
        public string FilenameTeam
        {
            get { return this.filename_team; }
            set { this.filename_team = value; }
        }
        string filename_resultbook;
        public string FilenameResultbook
        {
            get { return this.filename_resultbook; }
            set { this.filename_resultbook = value; }

        }
        string filename_forwardlist;
        public string FilenameForwardlist
        {
            get { return this.filename_forwardlist; }
            set { this.filename_forwardlist = value; }

        }

        WWETT_TYPE wWettType;
        public WWETT_TYPE WWettType
        {
            get { return this.wWettType; }
            set { this.wWettType = value; }
        }
        #endregion

        public WWettRetransmissionHandler()
        {
            // Defaults to the WM_LVM layout; set WWettType before Export to get the K065 field
            // widths.
            wWettType = WWETT_TYPE.WM_LVM;
        }

        public void Export(Form owner, List<string> contests)
        {
            if (_monitor != null && !_monitor.Disposing) _monitor.Dispose();
            _monitor = new Monitor();
            // This first monitor counts two steps, one per database query, and is replaced once
            // loading is done.
            _monitor.Init("Daten werden vorbereitet...", 2, owner);
            _monitor.Show();
            _monitor.Refresh();

            Cursor.Current = Cursors.WaitCursor;


            // Builds an SQL IN filter on DID and KID joined by a dot, doubling single quotes in
            // each value; e.g. contests "1.2" and "3.4" give "... in ('1.2','3.4')".
            String cont_sel = "[CS_CONTESTS].[DID] & '.' & [CS_CONTESTS].[KID] in (";
            foreach (string str in contests)
            {
                cont_sel += "'" + (str == null ? str : str.Replace("'", "''")) + "',";
            }
            cont_sel = cont_sel.Substring(0, cont_sel.Length - 1) + ")";

            List<WWettStarter> starts = DB_Starter.GetStarts4WWett(cont_sel);


            _monitor.PerformStep();
            List<WWettTeam> teams = DB_Teams.GetTeams4WWett(cont_sel, false);


            _monitor.PerformStep();

            

            // SIDs of starters from teams with no forwarded member; the single-file loop skips
            // these starters.
            List<int> starts_in_lms = new List<int>();
            List<int> teams_in_lms = new List<int>();


            _monitor.Dispose();

            // One step per team and per start plus one after opening each of the two files,
            // matching every PerformStep call below, including those for skipped starts.
            int max_steps = starts.Count + teams.Count + 2;

            _monitor = new Monitor();
            _monitor.Init("Weitermeldung wird erstellt...", max_steps, owner);
            _monitor.Show();
            _monitor.Refresh();


            // Code page 1252 in overwrite mode, so an existing file at this path is replaced, not
            // appended to.
            StreamWriter sw_m = new StreamWriter(this.filename_team, false, Encoding.GetEncoding(1252));

            _monitor.PerformStep();


            foreach (WWettTeam wwm in teams)
            {
                // The cast truncates the decimal result, e.g. 287.9 becomes "287".
                string s_result = ((int)wwm.Result).ToString();

                string s_number = StringUtil.getRoman(wwm.Number);

                switch (this.WWettType)
                {
                    case WWETT_TYPE.WM_LVM:

                        // The padded values are written back into the team and starter objects, so
                        // those objects hold fixed-width text after Export.
                        wwm.Club = ToLength(wwm.Club, 36);
                        s_result = ToLength(s_result, 4);
                        foreach (WWettStarter s in wwm.Starter)
                        {
                            s.Name = ToLength(s.Name, 20);
                            s.Firstname = ToLength(s.Firstname, 20);
                        }


                        break;
                    case WWETT_TYPE.WM_2012_K065:

                        // K065 widths: contest 10, club number 6 zero-filled on the left (e.g.
                        // "1234" gives "001234", while a longer number keeps its first six
                        // characters), result 6 right-aligned, team number 4 plus an extra tab.
                        wwm.Contest = ToLength(wwm.Contest, 10);
                        wwm.ClubNr = ToLength(wwm.ClubNr, 6, true, "0");
                        wwm.Club = ToLength(wwm.Club, 36);
                        s_result = ToLength(s_result, 6, true);
                        s_number = ToLength(s_number, 4) + "\t";

                        // A Hessen regional licence replaces the district code with " H", here and
                        // in the single file.
                        if (LicenceHost.CurrentLicence.LicenceType == de.allalia.Framework.Licence.Data.LicenceType.Regional_Hessen)
                        {
                            wwm.Bezirk = " H";
                        }

                        foreach (WWettStarter s in wwm.Starter)
                        {
                            s.Name = ToLength(s.Name, 20);
                            s.Firstname = ToLength(s.Firstname, 18);
                            s.Contest = ToLength(s.Contest, 10);
                        }

                        break;
                }

                StringBuilder sb = new StringBuilder("");

                sb.Append(wwm.Contest + "\t");
                sb.Append(wwm.Club + "\t");
                sb.Append(wwm.Bezirk + "\t");
                sb.Append(wwm.ClubNr + "\t");
                sb.Append(s_result + "\t");

                int counter = 1;

                // Starts true and stays true only while every starter is not forwarded; for
                // Forward values true, false, false it ends false and the team line is written. A
                // team with no starters leaves it true, so nothing is written or remembered for
                // it.
                bool assembly_shift = true;

                foreach (WWettStarter s in  wwm.Starter)
                {


                    string s_res = ((int)s.Result).ToString();
                    string s_forward = "";
                    if (s.Forward == false)
                        s_forward = "N";
                    // Checked before padding, so the test sees either "N" or an empty string.
                    assembly_shift &= s_forward.Equals("N");
                    s_forward = ToLength(s_forward, 1);
                    if (this.WWettType == WWETT_TYPE.WM_2012_K065)
                    {
                        s_res = ToLength(s_res, 6, true);
                    }

                    // Per starter: a running position from 1, then name, first name, birth,
                    // truncated result, contest, WKP number and the forward flag, which is "N" or
                    // a single space after padding.
                    sb.Append((counter++) + "\t");
                    sb.Append(s.Name + "\t");
                    sb.Append(s.Firstname + "\t");
                    sb.Append(s.Birth + "\t");
                    sb.Append(s_res + "\t");
                    sb.Append(s.Contest + "\t");
                    sb.Append(s.WKPNr + "\t");

                    sb.Append(s_forward + "\t");



                }

                sb.Append(s_number);


		        // A team with a forwarded member gets its line; otherwise its starters' SIDs are
		        // remembered so the single loop can drop them.
		        if (!assembly_shift) 
                {
                    teams_in_lms.Add (wwm.TID);
                    sw_m.Write(sb.ToString());
			        sw_m.Write(sw_m.NewLine);
		        }
                else 
                {
			        foreach (WWettStarter w in wwm.Starter)
			        {
				        starts_in_lms.Add(w.SID);
			        }

		        }

                _monitor.PerformStep();

            }

            sw_m.Flush();
            sw_m.Close();



            StreamWriter sw_e = new StreamWriter(this.filename_single, false, Encoding.GetEncoding(1252));

            _monitor.PerformStep();

            foreach (WWettStarter s in starts)
            {
		        // Non-forwarded starters are written only when they belong to a team that has a
		        // forwarded member; those of fully non-forwarded teams or without a team are
		        // skipped but still advance the progress bar.
		        if (!s.Forward)
		        {
			        if (starts_in_lms.Contains(s.SID))
                    {
                        _monitor.PerformStep();
				        continue; // repeated start
                    }

                    int sid = s.SID;
                    // A team ID of 0 or less means the starter belongs to no team.
                    int tid = DB_Teams.GetTeamIDFromStarter(sid.ToString());
                    if (tid <= 0)
                    {
                        _monitor.PerformStep();
                        continue; // Einzelstarter, den wir nicht weitermelden
                    }
		        }


                string s_number = "";
                string s_team = "";

                int result = (int)s.Result;
                string s_result = result.ToString();


                string s_forward = "";
                if (s.Forward == false)
                    s_forward = "N";

                string s_remark = "";

                     // The first matching case sets the remark, in this order: not forwarded,
                     // disqualified, result exactly 0, nzQ; e.g. a forwarded, disqualified starter
                     // with result 0 gets "Disqualifiziert".
                     if (s.Forward == false)
                {
                    s_remark = "kein Start bei der LVM";
                }
                else if (s.Disqualified)
                {
                    s_remark = "Disqualifiziert";
                }
                else if (s.Result == (decimal)0.0)
                {
                    s_remark = "nicht angetreten";
                }
                else if (s.nzQ)
                {
                    // Only the K065 layout marks nzQ starters in the number column.
                    if (this.WWettType == WWETT_TYPE.WM_2012_K065)
		                s_number = "z.Q.";
                    if (string.IsNullOrEmpty(s.NZQ_Reason))
			                s_remark = "zur Qualifikation (ohne Grund)";
                    else
                        s_remark = s.NZQ_Reason;
                }

                switch (this.WWettType)
                {
                    case WWETT_TYPE.WM_LVM:

                        s.Name = ToLength(s.Name, 20);
                        s.Firstname = ToLength(s.Firstname, 20);
                        s.Club = ToLength(s.Club, 36);
                        s_number = ToLength(s_number, 1);
                        s_team = ToLength(s_team, 1);
                        s_forward = ToLength(s_forward, 1);
                        s_remark = ToLength(s_remark, 36);
                        s_result = ToLength(s_result, 4);
                        break;
                    case WWETT_TYPE.WM_2012_K065:

                        s.Contest = ToLength(s.Contest, 10);
                        s.Name = ToLength(s.Name, 20);
                        s.Firstname = ToLength(s.Firstname, 18);


                        if (LicenceHost.CurrentLicence.LicenceType == de.allalia.Framework.Licence.Data.LicenceType.Regional_Hessen)
                        {
                            s.Bezirk = " H";
                        }

                        // Club numbers over six characters keep their last six, e.g. "12345678"
                        // gives "345678", and shorter ones are then zero-filled to six.
                        if (s.ClubNr.Length > 6)
                            s.ClubNr = s.ClubNr.Substring(s.ClubNr.Length - 6, 6);

                        s.ClubNr = ToLength(s.ClubNr, 6, true, "0");
                        s.Club = ToLength(s.Club, 36);
                        s_number = ToLength(s_number, 4);
                        s_team = ToLength(s_team, 6);
                        s_forward = ToLength(s_forward, 1);
                        // K065 cuts or pads the remark to 90 and adds an extra tab, while WM_LVM
                        // cuts it to 36 without one.
                        s_remark = ToLength(s_remark, 90);
                        s_remark += "\t";
                        s_result = ToLength(s_result, 6, true);
                        break;
                }


                // Field order of a single line: contest, name, first name, district, club number,
                // club, result, birth, WKP number, forward flag, number, team column (blank in
                // both layouts) and remark.
                sw_e.Write(s.Contest + "\t");
                sw_e.Write(s.Name + "\t");
                sw_e.Write(s.Firstname + "\t");
                sw_e.Write(s.Bezirk + "\t");
                sw_e.Write(s.ClubNr + "\t");
                sw_e.Write(s.Club + "\t");
                sw_e.Write(s_result + "\t");
                sw_e.Write(s.Birth + "\t");
                sw_e.Write(s.WKPNr + "\t");
                sw_e.Write(s_forward + "\t");
                sw_e.Write(s_number + "\t");
                sw_e.Write(s_team + "\t");
                sw_e.Write(s_remark);
                sw_e.Write(sw_e.NewLine);

                _monitor.PerformStep();

            }

            sw_e.Flush();
            sw_e.Close();


            Cursor.Current = Cursors.Default;


            _monitor.Finish();



        }

        /// <summary>
        /// Returns true when an earlier export exists and the user declines to overwrite it, so the
        /// caller should stop; false means Export may write, after any old team and single files
        /// were deleted.
        /// </summary>
        public bool filesExist(string fwd_number)
        {
            string state;


            if (LicenceHost.CurrentLicence.LicenceType == de.allalia.Framework.Licence.Data.LicenceType.Regional_Hessen)
                state = " H";
            else
            {
                // The first licence number is zero-padded to two digits, e.g. "6" gives "06", then
                // looked up as a region short name; without a match the padded number itself
                // becomes the prefix.
                string number = LicenceHost.CurrentLicence.Numbers[0];
                if (number.Length == 1)
                    number = "0" + number;
                state = CS_Settings.GetStringBySelect("SELECT REG_SHN FROM CS_REGIONS WHERE REG_NUM = '" + number.Replace("'", "''") + "';");
                if (state == null)
                    state = number;
            }

            // E.g. prefix " H" and forward number "3" give " H_E_3.txt" and " H_M_3.txt" under the
            // export path; the PDF names join their parts with dashes.
            this.filename_single = export_path + "\\" + state + "_E_" + fwd_number + ".txt";
            this.filename_team = export_path + "\\" + state + "_M_" + fwd_number + ".txt";
            this.filename_resultbook = export_path + "\\" + state + "-" + fwd_number + "-Ergebnisheft.pdf";
            this.filename_forwardlist = export_path + "\\" + state + "-" + fwd_number + "-Weitermeldungsliste.pdf";


            // Only the two text files are checked and deleted; the PDF paths are merely set.
            if (File.Exists(this.filename_single) || File.Exists(this.filename_team))
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("In dem angegebenen Verzeichnis existiert bereits" + "\n" +
                    "eine Weitermeldung mit den gleichen Namen" + " (" + this.filename_single + ", " + this.filename_team + ")." + "\n" +
                    "Soll diese überschrieben werden?") == DialogResult.Yes)
                {
                    deleteFile(this.filename_single);
                    deleteFile(this.filename_team);
                    return false;
                }
                else
                    return true;
            }
            return false;
        }

        private void deleteFile(string _path)
        {
            if (System.IO.File.Exists(_path))
            {
                // Attributes are reset first, because File.Delete throws on a read-only file.
                System.IO.File.SetAttributes(_path, FileAttributes.Normal);
                System.IO.File.Delete(_path);
            }
        }

        private String ToLength(string value, int length)
        {
            return ToLength(value, length, false);
        }

        private String ToLength(string value, int length, bool appendLeft)
        {
            return ToLength(value, length, appendLeft, " ");
        }

        /// <summary>
        /// Cuts value to its first length characters or pads it with character on the right, or on
        /// the left when appendLeft is true; e.g. ("Abcdef",3) gives "Abc", ("7",3,true,"0") gives
        /// "007" and ("Ab",4) gives "Ab  ". A null value throws.
        /// </summary>
        private String ToLength(string value, int length, bool appendLeft, String character)
        {

            string result = value;
            if (result.Length > length)
                result = result.Substring(0, length);
            else
            {
                if (appendLeft == false)
                {
                    while (result.Length < length)
                        result += character;
                }
                else
                {
                    while (result.Length < length)
                        result = character + result;
                }
            }
            return result;
        }


    }
}
