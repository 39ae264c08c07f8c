/*
 * Imports a zipped forwarded report, which holds an SQLite database, into the local data in
 * stages. OpenReport extracts the archive to the temporary path and connects to the first
 * extracted file. Each Load method reads one kind of record and sorts it into public accepted and
 * erroneous lists for display. The matching Save method stores the user's checked and unchecked
 * choices, and later Load methods read those stored lists. The calls therefore have to run in the
 * order members, starts, teams, noticed starts, and only then Commit, which writes the checked
 * items through DB_Members, DB_Starter, DB_Teams and the report connection.
 */
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants.DB;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.Framework.Database;
using DbType = de.allalia.Framework.Database.Constants.DbType;
using Monitor = de.allalia.ChampionSeries.Modules.Configurator.view.monitoring.Monitor;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Threading;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.vm
{
  /// <summary>
  /// Holds the open report connection and every intermediate list between the Load, Save and Commit
  /// calls, so one instance serves a single import and Dispose ends it.
  /// </summary>
  public class VMImportHandler
  {
    /// <summary>
    /// Connection to the extracted report database; it is null until Connect succeeds and again
    /// after Disconnect.
    /// </summary>
    private Connection connection;
    /// <summary>
    /// Path of the database extracted from the archive; OpenReport deletes it when opening fails
    /// and Dispose deletes it at the end.
    /// </summary>
    private String _vm_db_file;

    // Lists after db-load
    public List<ImportPerson> NewMembers { get; private set; }
    /// <summary>
    /// Filled by LoadMembers: persons whose WKP exists locally, and those whose class change is
    /// blocked by an existing local start.
    /// </summary>
    public List<ImportPerson> ChangedMembers { get; private set; }
    public List<ImportPerson> ErroneousChangedMembers { get; private set; }
    /// <summary>
    /// Filled by LoadStarter from the report's starts; accepted forward starts go to the private
    /// starterList instead.
    /// </summary>
    public List<ImportStarter> AlternativeStarts { get; private set; }
    public List<ImportStarter> ErroneousStarts { get; private set; }
    public List<ImportStarter> Starts { get; private set; }
    /// <summary>
    /// Filled by LoadTeams: complete teams without faulty starters, and the rest with an error
    /// message.
    /// </summary>
    public List<ImportTeam> Teams { get; private set; }
    public List<ImportTeam> ErroneousTeams { get; private set; }
    /// <summary>
    /// Filled by LoadNoticedStarts with manually planned starts of checked starters.
    /// </summary>
    public List<ImportStarter> NoticedStarts { get; private set; }

    // Lists after checked
    private List<ImportPerson> savedNewMemberList;
    /// <summary>
    /// The saved and unsaved lists are set by the Save methods and read by later Load methods and
    /// Commit without null checks, so each Save call has to come before the step that reads it.
    /// </summary>
    private List<ImportPerson> unsavedNewMemberList;
    private List<ImportPerson> savedChangedMemberList;
    private List<ImportPerson> unsavedChangedMemberList;
    /// <summary>
    /// Unchecked changed members whose class codes differ; LoadStarter rejects their starts with
    /// ERROR_CLASS_NOT_CHANGED.
    /// </summary>
    private List<ImportPerson> unsavedChangedClassesMemberList;
    /// <summary>
    /// Forward starts from LoadStarter that passed every check.
    /// </summary>
    private List<ImportStarter> starterList;
    private List<ImportStarter> savedStarterList;
    /// <summary>
    /// Checked alternative starts, which Commit inserts through InsertAlternativeStarter.
    /// </summary>
    private List<ImportStarter> savedAlternativeStarterList;
    private List<ImportStarter> unsavedStarterList;
    private List<ImportTeam> savedTeams;
    /// <summary>
    /// Checked noticed starts, whose planning reason Commit writes back.
    /// </summary>
    private List<ImportStarter> savedNoticedStarterList;

    private DataAdapter DataAdapter { get; set; }

    public VMImportHandler()
    {
      DataAdapter = new DataAdapter();
    }

    /// <summary>
    /// Closes the connection before the extracted file is deleted, so the file is no longer in use
    /// when it is removed.
    /// </summary>
    public void Dispose()
    {
      Disconnect();
      DisposeMembers();
      DisposeStarts();
      DisposeTeams();
      DisposeNoticed();

      if (File.Exists(_vm_db_file))
      {
        File.Delete(_vm_db_file);
      }
    }

    /// <summary>
    /// Empties and drops every member list. Because the Save methods keep the caller's list objects
    /// rather than copies, Clear here also empties those caller lists.
    /// </summary>
    private void DisposeMembers()
    {
      if (NewMembers != null)
      {
        NewMembers.Clear();
        NewMembers = null;
      }
      if (savedNewMemberList != null)
      {
        savedNewMemberList.Clear();
        savedNewMemberList = null;
      }
      if (unsavedNewMemberList != null)
      {
        unsavedNewMemberList.Clear();
        unsavedNewMemberList = null;
      }
      if (ChangedMembers != null)
      {
        ChangedMembers.Clear();
        ChangedMembers = null;
      }
      if (ErroneousChangedMembers != null)
      {
        ErroneousChangedMembers.Clear();
        ErroneousChangedMembers = null;
      }
      if (savedChangedMemberList != null)
      {
        savedChangedMemberList.Clear();
        savedChangedMemberList = null;
      }
      if (unsavedChangedMemberList != null)
      {
        unsavedChangedMemberList.Clear();
        unsavedChangedMemberList = null;
      }
      if (unsavedChangedClassesMemberList != null)
      {
        unsavedChangedClassesMemberList.Clear();
        unsavedChangedClassesMemberList = null;
      }

    }
    /// <summary>
    /// Runs at the start of LoadStarter, so reloading starts discards the earlier checked and
    /// unchecked start choices.
    /// </summary>
    private void DisposeStarts()
    {
      if (starterList != null)
      {
        starterList.Clear();
        starterList = null;
      }
      if (AlternativeStarts != null)
      {
        AlternativeStarts.Clear();
        AlternativeStarts = null;
      }
      if (ErroneousStarts != null)
      {
        ErroneousStarts.Clear();
        ErroneousStarts = null;
      }
      if (savedStarterList != null)
      {
        savedStarterList.Clear();
        savedStarterList = null;
      }
      if (unsavedStarterList != null)
      {
        unsavedStarterList.Clear();
        unsavedStarterList = null;
      }
    }
    /// <summary>
    /// Runs at the start of LoadTeams and also drops the checked teams stored by SaveTeams.
    /// </summary>
    private void DisposeTeams()
    {
      if (Teams != null)
      {
        Teams.Clear();
        Teams = null;

      }
      if (ErroneousTeams != null)
      {
        ErroneousTeams.Clear();
        ErroneousTeams = null;
      }
      if (savedTeams != null)
      {
        savedTeams.Clear();
        savedTeams = null;
      }

    }

    private void DisposeNoticed()
    {
      if (NoticedStarts != null)
      {
        NoticedStarts.Clear();
        NoticedStarts = null;
      }
      if (savedNoticedStarterList != null)
      {
        savedNoticedStarterList.Clear();
        savedNoticedStarterList = null;
      }
    }


    /// <summary>
    /// Opens the SQLite file. On failure it alerts the user, logs the error and returns false
    /// instead of throwing.
    /// </summary>
    private bool Connect(string filename)
    {

      try
      {
        connection = DataAdapter.Open(DbType.SQLITE, filename, null);
        Log.Out.WriteLine("VMReport-File " + filename + " connected");
        return true;
      }
      catch (Exception ex)
      {
        // Open threw before assigning the field, so this closes whatever connection the field
        // still holds from before.
        connection?.Close();
        connection = null;
        ModuleContext.Instance.MessageBoxes.ShowAlert(null, "Datei kann nicht geöffnet werden!");
        Log.Err.WriteLine("VMImportHandler.Connect()", "Failed to Connect to data source: " + ex.Message);
        return false;
      }
    }

    private void Disconnect()
    {
      if (connection != null)
      {
        connection.Close();
        connection = null;
      }
    }

    /// <summary>
    /// Shows a four-step progress monitor, extracts the archive into the configured temporary
    /// folder and connects to the first extracted file. It returns false after an alert when
    /// extraction or connecting fails.
    /// </summary>
    public bool OpenReport(String _vm_delivered_file)
    {
      Monitor monitor = null;

      try
      {
        monitor = new Monitor();
        monitor.Init("Weitermeldung wird geöffnet...", 4, ModuleContext.Instance.Host.Form);
        monitor.Show();
        monitor.Refresh();

        string temp_path = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary");

        string[] file_list = ZipUtil.UnzipMonitored((IMonitor) monitor, true, temp_path, _vm_delivered_file);

        // An empty archive yields no database, so it is reported through the catch block like any
        // other failure.
        if (file_list.Length == 0)
        {
          throw new Exception("Fehler beim dekomprimieren der angegeben Datei");
        }

        // Only the first extracted entry is used as the report database.
        _vm_db_file = file_list[0];

        monitor.Finish();
        // Cleared after Finish so that the catch block does not finish the monitor a second time.
        monitor = null;
        return Connect(_vm_db_file);
      }
      catch (Exception ex)
      {
        Disconnect();

        // Removes a database extracted by an earlier or the current attempt so that no stray file
        // stays in the temporary folder.
        if (!string.IsNullOrEmpty(_vm_db_file) && File.Exists(_vm_db_file))
        {
          File.Delete(_vm_db_file);
        }

        if (monitor != null) monitor.Finish();

        String message = "Die Weitermeldung konnte nicht geladen werden:\n" + ex.Message;
        ModuleContext.Instance.MessageBoxes.ShowAlert(message);
        Log.Err.WriteLine("VMImportHandler:loadReport()", message);
        return false;
      }
    }

    /// <summary>
    /// Needs an open connection from OpenReport and reads the sender entry of the report settings.
    /// </summary>
    public string GetSender()
    {
      string sql = "SELECT val FROM CS_SETTINGS WHERE param='sender'";
      return connection.GetString(sql, "Nicht angegeben");
    }

    /// <summary>
    /// Reads the persons marked as changed by the import, joined with their memberships, and
    /// classifies each row by WKP. An unknown WKP makes a new member. A known one gets the local
    /// person attached as SourcePerson and is rejected with VM_EXISTING_START when its classes
    /// changed and a local start already exists.
    /// </summary>
    public void LoadMembers()
    {
      // The monitor gets this count plus two fixed steps, one after the lists are set up and one
      // after the query; with 5 persons that is 7 steps.
      int step_count = connection.GetInt("SELECT count(*) FROM CS_PERSONS WHERE changedbyuser=" + (int)Editor.VM_IMPORT, -1);

      Monitor monitor = new Monitor();
      monitor.Init("Mitglieder werden gesucht...", step_count + 2, ModuleContext.Instance.Host.Form);
      monitor.Show();
      monitor.Refresh();

      // Earlier member results and earlier Save choices are discarded before reloading.
      DisposeMembers();

      NewMembers = new List<ImportPerson>();
      ChangedMembers = new List<ImportPerson>();
      ErroneousChangedMembers = new List<ImportPerson>();

      monitor.PerformStep();
      String sql = "SELECT * FROM " +
                   "CS_MEMBERSHIPS INNER JOIN CS_PERSONS " +
                   "ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID " +
                   "WHERE CS_PERSONS.changedbyuser=" + (int)Editor.VM_IMPORT;

      DataTable data = connection.GetDataTable(sql);
      monitor.PerformStep();

      foreach (DataRow dr in data.Rows)
      {
        // The joined row holds two PID columns, so the person's PID is read by its qualified
        // column name.
        ImportPerson importPerson = new ImportPerson
        {
          PID = int.Parse(dr["CS_PERSONS.PID"].ToString()),
          Lastname = dr["name"].ToString(),
          Firstname = dr["firstname"].ToString(),
          Birthdate = (DateTime)dr["birth"],
          Sex = (Sex)int.Parse(dr["sex"].ToString()),
          ClassCodeByBirth = dr["ak_birth"].ToString(),
          InjuredText = dr["injured"].ToString()
        };
        // The membership WKP is the key that every later lookup in this class matches on.
        importPerson.DefaultMembership.WKP = dr["WKP"].ToString();

        if (!DB_Members.Exists(importPerson.DefaultMembership.WKP))
        {
          NewMembers.Add(importPerson);
        }
        else
        {
          importPerson.SourcePerson = DB_Members.GetAssociatedImportMember(importPerson.DefaultMembership.WKP);
          if (importPerson.ClassChangesMade() && DB_Starter.ExistsStarter(importPerson.DefaultMembership.WKP))
          {
            importPerson.ErrorCode = ErrorCode.VM_EXISTING_START;
            ErroneousChangedMembers.Add(importPerson);
          }
          else
          {
            ChangedMembers.Add(importPerson);
          }
        }
        monitor.PerformStep();
      }

      data.Clear();
      data.Dispose();
      monitor.Finish();
    }

    /// <summary>
    /// Keeps references to the caller's lists; LoadStarter and LoadTeams look WKPs up in them and
    /// Commit inserts the checked ones.
    /// </summary>
    public void SaveNewMembers(List<ImportPerson> _unchecked_members, List<ImportPerson> _checked_members)
    {
      savedNewMemberList = _checked_members;
      unsavedNewMemberList = _unchecked_members;
    }

    /// <summary>
    /// Splits the unchecked changed members. Those with class changes block their starts in
    /// LoadStarter. The others only cause the local name to be shown, because their changes are not
    /// applied.
    /// </summary>
    public void SaveChangedMembers(List<ImportPerson> _unchecked_members, List<ImportPerson> _checked_members)
    {
      savedChangedMemberList = _checked_members;

      unsavedChangedClassesMemberList = new List<ImportPerson>();
      unsavedChangedMemberList = new List<ImportPerson>();
      foreach (ImportPerson unsavedPerson in _unchecked_members)
      {
        if (unsavedPerson.ClassChangesMade())
        {
          unsavedChangedClassesMemberList.Add(unsavedPerson);
        }
        else
        {
          unsavedChangedMemberList.Add(unsavedPerson);
        }
      }
    }

    /// <summary>
    /// Reads every start with a positive SID together with the person's name and the contest's
    /// discipline. The first matching check decides each start's list: unchecked new member,
    /// unchecked class change, blocked class change, unknown WKP, and then the existing-start check
    /// for alternative or forward starts. Requires SaveNewMembers and SaveChangedMembers first,
    /// since the lookups iterate their lists.
    /// </summary>
    public void LoadStarter()
    {
      int step_count = connection.GetInt("SELECT count(*) FROM CS_STARTS WHERE SID>0", -1);

      Monitor monitor = new Monitor();
      monitor.Init("Starter werden geladen...", 2 + step_count, ModuleContext.Instance.Host.Form);
      monitor.Show();
      monitor.Refresh();

      DisposeStarts();

      ErroneousStarts = new List<ImportStarter>();
      starterList = new List<ImportStarter>();
      AlternativeStarts = new List<ImportStarter>();
      monitor.PerformStep();

      String sql = "SELECT CS_STARTS.SID, " +
                          "CS_STARTS.WKP AS WKPNr, " +
                          "CS_PERSONS.name & ', ' & CS_PERSONS.firstname AS Fullname, " +
                          "CS_STARTS.CON_ID AS CON_ID, " +
                          "CS_STARTS.forward, " +
                          "CS_STARTS.preresult AS Result, " +
                          "CS_STARTS.forwardto, " +
                          "CS_CONTESTS.DIS_ID " +
                   "FROM ((CS_MEMBERSHIPS INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) " +
                          "INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) " +
                          "INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID " +
                   "WHERE CS_STARTS.SID>0;";

      DataTable data = connection.GetDataTable(sql);
      monitor.PerformStep();

      foreach (DataRow dr in data.Rows)
      {
        ImportStarter importStarter = new ImportStarter()
        {
          SID = (int)dr["SID"],
          WKPNr = dr["WKPNr"].ToString(),
          Forward = (bool)dr["forward"],
          ForwardTo = (ForwardLevel)(int)dr["forwardto"],
          Name = dr["Fullname"].ToString(),
          Preresult = (decimal)dr["Result"],
          Contest = new ImportContest()
          {
            CON_ID = DBObjects.GetInt(dr["CON_ID"]),
            DIS_ID = DBObjects.GetInt(dr["DIS_ID"])
          }
        };

        // For an unchecked changed member the local name is shown, because the report's name
        // change will not be applied.
        ImportPerson unsavedIP = GetUnsavedChangedMember(importStarter.WKPNr);
        if (unsavedIP != null)
        {
          importStarter.Name = unsavedIP.SourcePerson.Lastname + ", " + unsavedIP.SourcePerson.Firstname;
        }

        // The order matters: a WKP that is both an unchecked new member and known locally gets
        // ERROR_NO_EXISTING_MEMBER, because that check comes first.
        if (IsUnsavedNewMember(importStarter.WKPNr))
        {
          importStarter.ErrorCode = ErrorCode.ERROR_NO_EXISTING_MEMBER;
          ErroneousStarts.Add(importStarter);
        }
        else if (IsWKPChangedAndNotCommited(importStarter.WKPNr))
        {
          importStarter.ErrorCode = ErrorCode.ERROR_CLASS_NOT_CHANGED;
          ErroneousStarts.Add(importStarter);
        }
        else if (IsWKPChangedAndInvalid(importStarter.WKPNr))
        {
          importStarter.ErrorCode = ErrorCode.ERROR_CLASS_NOT_CHANGEABLE;
          ErroneousStarts.Add(importStarter);
        }
        else if (!DB_Members.Exists(importStarter.WKPNr) && !IsNewMember(importStarter.WKPNr))
        {
          importStarter.ErrorCode = ErrorCode.ERROR_NO_EXISTING_WKP;
          ErroneousStarts.Add(importStarter);
        }
        else if (!importStarter.Forward)
        {
          if (DB_Starter.ExistsAlternativeStarter(importStarter.WKPNr, importStarter.Contest.DIS_ID))
          {
            importStarter.ErrorCode = ErrorCode.ERROR_ALTERNATIVE_START_EXISTING;
            ErroneousStarts.Add(importStarter);
          }
          else
          {
            AlternativeStarts.Add(importStarter);
          }
        }
        else
        {
          if (DB_Starter.ExistsStarter(importStarter.WKPNr, importStarter.Contest.DIS_ID))
          {
            importStarter.ErrorCode = ErrorCode.ERROR_EXISTING_START;
            ErroneousStarts.Add(importStarter);
          }
          else
          {
            starterList.Add(importStarter);
          }
        }

        monitor.PerformStep();
      }
      data.Clear();
      data.Dispose();
      monitor.Finish();


    }
    /// <summary>
    /// Stores the user's choices; LoadTeams, LoadNoticedStarts and Commit resolve starters against
    /// the checked forward starts.
    /// </summary>
    public void SaveStarter(List<ImportStarter> uncheckedStarts, List<ImportStarter> checkedStarts, List<ImportStarter> checkedAlternativeStarts)
    {
      savedStarterList = checkedStarts;
      savedAlternativeStarterList = checkedAlternativeStarts;
      unsavedStarterList = uncheckedStarts;
    }



    /// <summary>
    /// Builds teams from the team-start view, which has one row per team starter. A new team begins
    /// whenever the TID differs from the previous row, so rows of one team must arrive next to each
    /// other, or that team is split into several objects. Requires SaveStarter and the member Save
    /// calls first.
    /// </summary>
    public void LoadTeams()
    {
      int step_count = connection.GetInt("SELECT count(*) FROM CS_TEAMS", -1);

      Monitor monitor = new Monitor();
      monitor.Init("Mannschaften werden geladen...", 2 + step_count, ModuleContext.Instance.Host.Form);
      monitor.Show();
      monitor.Refresh();

      DisposeTeams();

      Teams = new List<ImportTeam>();
      ErroneousTeams = new List<ImportTeam>();
      monitor.PerformStep();

      string sql = "SELECT * FROM V_CS_TEAM_STARTS";

      DataTable data = connection.GetDataTable(sql);
      monitor.PerformStep();

      List<ImportTeam> importTeams = new List<ImportTeam>();
      ImportTeam importTeam = null;

      foreach (DataRow dr in data.Rows)
      {
        if (importTeam == null || importTeam.TID != DBObjects.GetInt(dr["TID"]))
        {
          if (importTeam != null)
          {
            importTeams.Add(importTeam);
            importTeam = null;
          }

          // Passes the TEAMS_NZQ_MANUAL setting, with false when the setting is absent, into every
          // team built from the report.
          importTeam = new ImportTeam(DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL, false))
          {
            TID = DBObjects.GetInt(dr["TID"]),
            Club = new Club(
                      DBObjects.GetInt(dr["VID"]),
                      dr["club_name"].ToString()
              ),
            TeamNo = DBObjects.GetInt(dr["team_num"])
          };
        }

        ImportStarter importStarter = new ImportStarter()
        {
          SID = DBObjects.GetInt(dr["SID"]),
          WKPNr = dr["start_WKP"].ToString(),
          Name = dr["start_fullname"].ToString(),
          Contest = new ImportContest()
          {
            CON_ID = DBObjects.GetInt(dr["Start_CON_ID"]),
            DIS_ID = DBObjects.GetInt(dr["Start_DIS_ID"]),
            CLA_ID = DBObjects.GetInt(dr["Start_CLA_ID"]),
            Code = dr["START_Code"].ToString(),
            Label = dr["START_label"].ToString()
          }
        };

        // A team starter must be a checked forward start in the team's discipline. If not, it is
        // marked as not committed when it was left unchecked and as rejected otherwise, for
        // example when it was listed as erroneous.
        if (IsUnsavedNewMember(importStarter.WKPNr))
        {
          importStarter.ErrorCode = ErrorCode.VM_MEMBERSHIP_NEW_NOT_COMMITED;
        }
        else if (!IsSavedStarter(importStarter.WKPNr, importTeam.Contest.DIS_ID))
        {
          if (IsUnsavedStarter(importStarter.WKPNr, importTeam.Contest.DIS_ID))
          {
            importStarter.ErrorCode = ErrorCode.VM_STARTER_NOT_COMMITED;
          }
          else
          {
            importStarter.ErrorCode = ErrorCode.VM_STARTER_REJECTED;
          }
        }
        else
        {
          // A checked starter can still carry the local name and an error when its member change
          // was left unchecked, or an error when it already belongs to a local team for this
          // contest.
          ImportPerson changed = GetUnsavedChangedMember(importStarter.WKPNr);
          if (changed != null)
          {
            importStarter.Name = changed.SourcePerson.Lastname + ", " + changed.SourcePerson.Firstname;
            importStarter.ErrorCode = ErrorCode.VM_MEMBERSHIP_CHANGED_NOT_COMMITED;
          }
          else if (DB_Teams.ExistsTeamFor(importTeam.Contest.CON_ID, importStarter.WKPNr))
          {
            importStarter.ErrorCode = ErrorCode.VM_STARTER_EXISTING_IN_OTHER_TEAM;
          }
        }

        // The starter is added even when it carries an error code; the team-level check below
        // turns that into an erroneous team.
        importTeam.Starter.Add(importStarter);

        monitor.PerformStep();
      }

      // Teams are only added when the TID changes, so the last team read has to be added after the
      // loop.
      if (importTeam != null)
      {
        importTeams.Add(importTeam);
      }

      data.Dispose();

      // Completeness is checked before starter errors. A team with MaxSize 3 and two error-free
      // starters is therefore listed as not complete.
      foreach (ImportTeam ifoTeam in importTeams)
      {
        if (ifoTeam.Starter.Count != ifoTeam.MaxSize)
        {
          ifoTeam.ErrorMessage = "Team nicht vollständig";
          ErroneousTeams.Add(ifoTeam);
        }
        else if (ifoTeam.HasError())
        {
          ifoTeam.ErrorMessage = "Team enthält fehlerhafte Starter";
          ErroneousTeams.Add(ifoTeam);
        }
        else
        {
          Teams.Add(ifoTeam);
        }
      }

      monitor.Finish();
    }

    /// <summary>
    /// Commit inserts these teams and looks up each of their starters among the checked forward
    /// starts.
    /// </summary>
    public void SaveTeams(List<ImportTeam> _checked_teams)
    {
      savedTeams = _checked_teams;
    }

    /// <summary>
    /// Reads the manually planned starts with their planning reason. It keeps only those whose WKP
    /// and discipline match a checked forward start and shows the local name for unchecked changed
    /// members. Requires SaveStarter and SaveChangedMembers first and shows no progress monitor.
    /// </summary>
    public void LoadNoticedStarts()
    {
      DisposeNoticed();
      NoticedStarts = new List<ImportStarter>();


      String sql = "SELECT CS_STARTS.SID, " +
                          "CS_STARTS.WKP AS WKPNr, " +
                          "CS_PERSONS.name & ', ' & CS_PERSONS.firstname AS Fullname, " +
                          "CS_STARTS.CON_ID AS CON_ID, " +
                          "CS_STARTS.forward, " +
                          "CS_STARTS.forwardTo, " +
                          "CS_STARTS.preresult AS Result, " +
                          "CS_START_PLAN.reason AS notice, " +
                          "CS_CONTESTS.DIS_ID " +
                   "FROM (((CS_MEMBERSHIPS " +
                          "INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) " +
                          "INNER JOIN CS_STARTS ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) " +
                          "INNER JOIN CS_CONTESTS ON CS_STARTS.CON_ID = CS_CONTESTS.CON_ID) " +
                          "INNER JOIN CS_START_PLAN ON CS_STARTS.SID=CS_START_PLAN.SID " +
                   "WHERE CS_STARTS.SID>0 AND CS_START_PLAN.manual=true";

      DataTable data = connection.GetDataTable(sql);
      NoticedStarts = new List<ImportStarter>();

      foreach (DataRow dr in data.Rows)
      {
        ImportStarter importStarter = new ImportStarter()
        {
          SID = DBObjects.GetInt(dr["SID"]),
          WKPNr = dr["WKPNr"].ToString(),
          Forward = DBObjects.GetBoolean(dr["forward"]),
          ForwardTo = (ForwardLevel)DBObjects.GetInt(dr["forwardTo"]),
          Name = dr["Fullname"].ToString(),
          Preresult = (decimal)dr["Result"],
          PlanningReason = dr["notice"].ToString(),
          Contest = new ImportContest()
          {
            CON_ID = DBObjects.GetInt(dr["CON_ID"]),
            DIS_ID = DBObjects.GetInt(dr["DIS_ID"])
          }
        };


        if (IsSavedStarter(importStarter.WKPNr, importStarter.Contest.DIS_ID))
        {
          ImportPerson unsavedIP = GetUnsavedChangedMember(importStarter.WKPNr);
          if (unsavedIP != null)
          {
            importStarter.Name = unsavedIP.SourcePerson.Lastname + ", " + unsavedIP.SourcePerson.Firstname;
          }

          NoticedStarts.Add(importStarter);
        }
      }
      data.Clear();
      data.Dispose();


    }

    /// <summary>
    /// Commit writes the planning reason of these starts back.
    /// </summary>
    public void SaveNoticedStarts(List<ImportStarter> checked_noticed_starts)
    {
      savedNoticedStarterList = checked_noticed_starts;
    }

    /// <summary>
    /// Clears the planning reason of every plan row on the report connection except the given start
    /// IDs. It does nothing when no noticed starts were loaded and returns false after an alert
    /// when the statement fails.
    /// </summary>
    public bool SaveNoticedStarts_WITH_DB(ArrayList _commited_noticed_start_ids)
    {

      try
      {
        if (NoticedStarts.Count > 0)
        {
          String andWhere = "WHERE sid not in (";


          int i = 0;
          // Each element is unboxed as int; any element of another type throws inside the try and
          // leads to the alert.
          foreach (int start_id in _commited_noticed_start_ids)
          {
            andWhere = andWhere + start_id.ToString();
            // A separator follows every ID but the last; IDs 4 and 9 give "WHERE sid not in (4,
            // 9)".
            if (i != _commited_noticed_start_ids.Count - 1)
            {
              andWhere = andWhere + ", ";
            }
            i++;
          }

          andWhere = andWhere + ")";

          string sql = "UPDATE CS_START_PLAN SET reason=null " + andWhere;
          connection.Execute(sql);

        }
        return true;
      }
      catch (Exception e)
      {
        ModuleContext.Instance.MessageBoxes.ShowAlert("Fehler beim Zurücksetzen der Bemerkungen!");
        Log.Err.WriteLine(this, "saveNoticedStarts():" + e.Message);
        return false;
      }
    }

    /// <summary>
    /// The lookup helpers below scan their list linearly and compare WKPs with ordinal string
    /// equality; this one checks members whose class change is blocked by an existing start.
    /// </summary>
    private bool IsWKPChangedAndInvalid(string _wkp)
    {
      foreach (ImportPerson ip in ErroneousChangedMembers)
      {
        if (ip.DefaultMembership.WKP.Equals(_wkp))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Checks unchecked changed members whose class codes differ.
    /// </summary>
    private bool IsWKPChangedAndNotCommited(string _wkp)
    {
      foreach (ImportPerson ip in unsavedChangedClassesMemberList)
      {
        if (ip.DefaultMembership.WKP.Equals(_wkp))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Checks the members the user checked as new.
    /// </summary>
    private bool IsNewMember(string _wkp)
    {
      foreach (ImportPerson ip in savedNewMemberList)
      {
        if (ip.DefaultMembership.WKP.Equals(_wkp))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Checks the new members the user left unchecked.
    /// </summary>
    private bool IsUnsavedNewMember(string _wkp)
    {
      foreach (ImportPerson ip in unsavedNewMemberList)
      {
        if (ip.DefaultMembership.WKP.Equals(_wkp))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the first unchecked changed member without class changes for the WKP, or null.
    /// </summary>
    private ImportPerson GetUnsavedChangedMember(string _wkp)
    {

      foreach (ImportPerson ip in unsavedChangedMemberList)
      {
        if (ip.DefaultMembership.WKP.Equals(_wkp))
        {
          return ip;
        }
      }
      return null;
    }

    /// <summary>
    /// A starter counts as saved only when both WKP and discipline match, so the same WKP in
    /// another discipline does not count.
    /// </summary>
    private bool IsSavedStarter(string wkp, int dis_id)
    {

      foreach (ImportStarter istart in savedStarterList)
      {
        if (istart.WKPNr.Equals(wkp) && istart.Contest.DIS_ID == dis_id)
        {
          return true;
        }
      }
      return false;
    }
    private bool IsUnsavedStarter(string wkp, int dis_id)
    {

      foreach (Starter2 start in unsavedStarterList)
      {
        if (start.WKPNr.Equals(wkp) && start.Contest.DIS_ID == dis_id)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the first checked forward start for WKP and discipline, or null when there is none.
    /// </summary>
    private ImportStarter GetSavedStarter(string wkp, int dis_id)
    {

      foreach (ImportStarter istart in savedStarterList)
      {
        if (istart.WKPNr.Equals(wkp) && istart.Contest.DIS_ID == dis_id)
        {
          return istart;
        }
      }
      return null;
    }

    /// <summary>
    /// Writes every checked item: new members, changed members, forward starts, alternative starts,
    /// teams and noticed planning reasons, in that order, so that team starters and planning rows
    /// can use the starts inserted before them. Requires all six Save calls, since the step count
    /// reads every saved list. A failed member insert is only logged, and the method returns true
    /// after the loop.
    /// </summary>
    public bool Commit()
    {
      // One monitor step per checked item; 2 members, 3 starts and 1 team give 6 steps.
      int step_count = savedNewMemberList.Count + savedChangedMemberList.Count + savedStarterList.Count + savedAlternativeStarterList.Count + savedTeams.Count + savedNoticedStarterList.Count;

      Monitor monitor = new Monitor();
      monitor.Init("VMReport-Daten werden importiert...", step_count, ModuleContext.Instance.Host.Form);
      monitor.Show();
      monitor.Refresh();

      foreach (ImportPerson np in savedNewMemberList)
      {
        Person person = new Person(np);

        if (!DB_Members.InsertNewMember(person, Editor.VM_IMPORT))
        {
          Log.Err.WriteLine(this, person.Fullname + " not insertet!");
        }
        monitor.PerformStep();
      }

      foreach (ImportPerson cp in savedChangedMemberList)
      {
        Person person = new Person(cp);
        DB_Members.UpdateMember(person, Editor.VM_IMPORT);
        monitor.PerformStep();
      }

      foreach (ImportStarter start in savedStarterList)
      {
        // The planning fields are reset before each forward start is inserted.
        start.NZQ = false;
        start.ManualPlanning = false;
        start.PlanningReason = "";
        start.NZQ_Reason = "null";

        DB_Starter.InsertStart(start);
        monitor.PerformStep();
      }

      foreach (ImportStarter start in savedAlternativeStarterList)
      {

        DB_Starter.InsertAlternativeStarter(start);
        monitor.PerformStep();
      }
      foreach (ImportTeam team in savedTeams)
      {

        foreach (ImportStarter start in team.ConvertedImportStarter)
        {
          // Each team starter takes the SID held by the matching checked forward start, the same
          // object passed to InsertStart above. A team starter without such a match makes
          // GetSavedStarter return null, and reading its SID throws.
          start.SID = GetSavedStarter(start.WKPNr, team.Contest.DIS_ID).SID;
        }

        DB_Teams.InsertNewTeam(team, -1, true);
        // Pauses 200 ms after each team insert, so 10 teams add 2 seconds to the commit.
        Thread.Sleep(200);
        monitor.PerformStep();
      }

      foreach (ImportStarter noticed_start in savedNoticedStarterList)
      {
        ImportStarter s = GetSavedStarter(noticed_start.WKPNr, noticed_start.Contest.DIS_ID);
        // Runs on the report connection. Single quotes are doubled so the reason stays one SQL
        // string literal, turning O'Brien into O''Brien, and a null reason is written as an empty
        // string.
        string sql = "UPDATE CS_START_PLAN SET manual=true, reason='" + (noticed_start.PlanningReason ?? "").Replace("'", "''") + "' WHERE SID=" + s.SID.ToString();
        connection.Execute(sql);
        monitor.PerformStep();
      }

      monitor.Finish();
      return true;
    }

  }

}
