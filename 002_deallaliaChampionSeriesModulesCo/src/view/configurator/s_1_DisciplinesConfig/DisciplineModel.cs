/*
 * Backs the discipline-rules configurator. It holds two class configurations for one discipline:
 * GlobalConfig and CurrentConfig. Single-discipline actions change CurrentConfig in memory and
 * raise OnDisciplineChanged. Group and "all" actions instead work on the configurations held by
 * DisciplineControl, and write them through db.DB_RulesConfig. Every bulk action first asks the
 * user to confirm through YesForGroup or YesForAllDisciplines. It skips disciplines that already
 * have starters, and lists the skipped ones afterwards in ShowUnchangedDisciplines. Load or
 * LoadNew must run before any member that reads GlobalConfig or CurrentConfig.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Libraries.IO.err;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    public class DisciplineModel
    {
        /// <summary>
        /// Collects the DIS_ID of each discipline that Load or a bulk action touches. The Contains
        /// check before each Add keeps every id in the list at most once.
        /// </summary>
        private readonly List<int> changedDisciplines = new List<int>();

        /// <summary>
        /// Raised after LoadRSBDefaults, LoadOpenClass and LoadNoClasss change CurrentConfig. It is
        /// invoked with ?. so having no subscriber is allowed.
        /// </summary>
        public OnDisciplineChangedHandler OnDisciplineChanged;

        /// <summary>
        /// True when the database counts at least one starter for GlobalConfig's discipline. It
        /// reads GlobalConfig.Discipline, so it needs Load or LoadNew to have run first.
        /// </summary>
        public bool ExistStarter
        {
            get { return db.DB_Starter.CountDisciplineStarter(GlobalConfig.Discipline.DIS_ID) > 0; }
        }

        /// <summary>
        /// Joins the discipline's code and label. For example, Code "A" and Label "B" give "A (B)".
        /// </summary>
        public string Description
        {
            get { return GlobalConfig.Discipline.Code + " (" + GlobalConfig.Discipline.Label + ")"; }
        }

        public ClassConfig GlobalConfig { get; private set; }
        public ClassConfig CurrentConfig { get; set; }



        /// <summary>
        /// Takes the stored configuration for dis_id and gives GlobalConfig and CurrentConfig each
        /// their own Copy() result, so they are two separate objects. The id is recorded in
        /// changedDisciplines unless it is already there.
        /// </summary>
        public void Load(int dis_id)
        {
            GlobalConfig = DisciplineControl.GetClassConfig(dis_id).Copy();
            CurrentConfig = GlobalConfig.Copy();
            if (!changedDisciplines.Contains(dis_id)) changedDisciplines.Add(dis_id);

        }
       


        /// <summary>
        /// Unlike Load, this assigns the same instance to both properties, with no Copy(). Changes
        /// made through CurrentConfig are therefore visible through GlobalConfig.
        /// </summary>
        public void LoadNew(ClassConfig cc)
        {
            GlobalConfig = cc;
            CurrentConfig = cc;
        }

        /// <summary>
        /// Writes GlobalConfig, not CurrentConfig, back into DisciplineControl with Replace. It
        /// then saves that one discipline with the flag set to true. The configurator is told only
        /// when notivy_configurator is true.
        /// </summary>
        public void SaveActual(bool notivy_configurator)
        {
            List<int> _dis_ids = new List<int>();

            DisciplineControl.Replace(GlobalConfig);
            _dis_ids.Add(GlobalConfig.Discipline.DIS_ID);

            db.DB_RulesConfig.SaveDisciplines(_dis_ids, true);

            if (notivy_configurator)
            {
                // A new list is passed here, so the Clear on _dis_ids below does not empty the
                // list handed to the configurator.
                NotifyConfigurator(new List<int>(_dis_ids));
            }
            _dis_ids.Clear();
        }

        internal void NotifyConfigurator(List<int> alDisciplines)
        {
            ChampionshipControl.Configurator.DiszChanged(alDisciplines);
        }

        /// <summary>
        /// Compares CurrentConfig against the database default CLS_ID for the discipline. If they
        /// differ, or the current CLS_ID differs from CLS_ID_DB, the user must answer Yes to go on.
        /// For example, a current CLS_ID of 3 with a default of 5 triggers the question.
        /// </summary>
        public void LoadRSBDefaults()
        {
            int cls_id = db.DB_Disciplines.GetDefaultCLSID(GlobalConfig.Discipline.DIS_ID);
            if (CurrentConfig.Discipline.CLS_ID != cls_id ||
                (CurrentConfig.Discipline.CLS_ID != CurrentConfig.Discipline.CLS_ID_DB))
            {
                string question = "Durch das Ändern der Klassen werden Startgelder, Startpläne und Limite dieser Disziplin zurückgesetzt. Möchten Sie fortsetzen?";
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion(question) != DialogResult.Yes) return;
            }

            // Works on DisciplineControl's own configuration, not a copy. The CLS_ID set here
            // therefore lands on the stored Discipline.
            ClassConfig _cc = DisciplineControl.GetClassConfig(CurrentConfig.Discipline.DIS_ID);
            Discipline _dis = _cc.Discipline;
            _dis.CLS_ID = cls_id;
            // The class list is rebuilt only when setting CLS_ID actually changed it. If the
            // default equals the old value, the existing classes stay.
            if (_dis.HasCLSIDChanged())
                _cc.CreateClassList();

            // The discipline is saved first and LoadStandard runs after it. CurrentConfig is then
            // refreshed from the stored configuration, while GlobalConfig stays as it was.
            db.DB_RulesConfig.SaveDisciplines(new List<int>() { _dis.DIS_ID }, false);
            db.DB_RulesConfig.LoadStandard(_dis.DIS_ID);

            CurrentConfig = _cc.Copy();
            OnDisciplineChanged?.Invoke();
        }

        /// <summary>
        /// Applies the class-code mapping to CurrentConfig only. Nothing is saved here; the change
        /// is just announced through OnDisciplineChanged.
        /// </summary>
        public void LoadOpenClass()
        {
            // Without class code "10" in the class set, the user sees an alert and the method
            // returns before any value is changed.
            if(! GlobalConfig.Discipline.GetClassSet().ClassCodes.Contains("10")) { 
                string question = "Offene Klasse kann auf diese Disziplin nicht angewendet werden, da die Alterklasse 10 - Schützenklasse nicht vorhanden ist!";
                ModuleContext.Instance.MessageBoxes.ShowAlert(question);
                return;

            }

            // The classes are read from GlobalConfig's class set, but the values are written into
            // CurrentConfig, keyed by CLA_ID.
            foreach (Framework.Objects.Rules.CSClass _class in GlobalConfig.Discipline.GetClassSet().SortedClasses)
            {
                switch (_class.Code)
                {
                    // Code "10" gets single value "E" and team value "M". The listed codes get "-"
                    // for both values. Any other code gets "10" for both; for example, a class
                    // with code "40" would get "10"/"10".
                    case "10":
                        CurrentConfig.ChangeSingleValue(_class.CLA_ID, "E");
                        CurrentConfig.ChangeTeamValue(_class.CLA_ID, "M");
                        break;
                    case "20":
                    case "30":
                    case "90":
                    case "21":
                    case "31":
                    case "22":
                    case "92":
                    case "23":
                    case "93":
                    case "24":
                    case "94":
                    case "25":
                    case "96":
                        CurrentConfig.ChangeSingleValue(_class.CLA_ID, "-");
                        CurrentConfig.ChangeTeamValue(_class.CLA_ID, "-");
                        break;
                    default:
                        CurrentConfig.ChangeSingleValue(_class.CLA_ID, "10");
                        CurrentConfig.ChangeTeamValue(_class.CLA_ID, "10");
                        break;
                }

            }

            OnDisciplineChanged?.Invoke();
        }

        /// <summary>
        /// Sets both values to "-" and clears the half flag for every class in GlobalConfig's class
        /// set. The writes go into CurrentConfig only, so nothing is saved.
        /// </summary>
        public void LoadNoClasss()
        {
            foreach (Framework.Objects.Rules.CSClass _class in GlobalConfig.Discipline.GetClassSet().SortedClasses)
            {
                CurrentConfig.ChangeSingleValue(_class.CLA_ID, "-");
                CurrentConfig.ChangeTeamValue(_class.CLA_ID, "-");
                CurrentConfig.SetHalfValue(_class.CLA_ID, false);
            }

            OnDisciplineChanged?.Invoke();
        }

        /// <summary>
        /// After confirmation, runs the shared private LoadRSBDefaults on the disciplines in
        /// DisciplineControl.SortedDisciplines whose GroupId matches group_id.
        /// </summary>
        public void LoadGroupRSBDefaults(DisciplineGroup.GroupID group_id)
        {
            if (YesForGroup(group_id))
            {
                LoadRSBDefaults(DisciplineControl.SortedDisciplines.Where(d => d.GroupId == group_id).ToList());
            }
        }

        /// <summary>
        /// After confirmation, calls LockDiscipline on each group discipline that has no starters.
        /// Disciplines with starters are only reported, never locked.
        /// </summary>
        public void LoadGroupNoClass(DisciplineGroup.GroupID group_id)
        {
            if (YesForGroup(group_id))
            {
                Cursor.Current = Cursors.WaitCursor;

                List<int> _dis_ids = new List<int>();
                List<int> _unchanged_disciplines = new List<int>();
                foreach (Discipline _dis in DisciplineControl.SortedDisciplines.Where(d => d.GroupId == group_id).ToList())
                {                    
                    if (db.DB_Starter.CountDisciplineStarter(_dis.DIS_ID) > 0)
                    {
                        _unchanged_disciplines.Add(_dis.DIS_ID);
                        continue;
                    }
                    db.DB_RulesConfig.LockDiscipline(_dis);
                    if (!changedDisciplines.Contains(_dis.DIS_ID))
                        changedDisciplines.Add(_dis.DIS_ID);

                }

                _dis_ids.Clear();

                // The cursor is reset before the report dialog opens, so the user does not see a
                // wait cursor while the dialog is up.
                Cursor.Current = Cursors.Default;
                ShowUnchangedDisciplines(_unchanged_disciplines);                
                _unchanged_disciplines.Clear();
            }
        }

        /// <summary>
        /// For each group discipline, applies the same code mapping as LoadOpenClass, but to
        /// DisciplineControl's stored configuration. Disciplines are skipped if they have starters
        /// or lack class code "10". All changed ids are saved in one SaveDisciplines call.
        /// </summary>
        public void LoadGroupOpenClass(DisciplineGroup.GroupID group_id)
        {
            if (YesForGroup(group_id))
            {
                Cursor.Current = Cursors.WaitCursor;

                List<int> _dis_ids = new List<int>();
                List<int> _unchanged_disciplines = new List<int>();
                foreach (Discipline dis in DisciplineControl.SortedDisciplines.Where(d => d.GroupId == group_id).ToList())
                {
                    if (db.DB_Starter.CountDisciplineStarter(dis.DIS_ID) > 0)
                    {
                        _unchanged_disciplines.Add(dis.DIS_ID);
                        continue;
                    }

                    ClassConfig _cc = DisciplineControl.GetClassConfig(dis.DIS_ID);

                    if (! dis.GetClassSet().ClassCodes.Contains("10"))
                    {
                        _unchanged_disciplines.Add(dis.DIS_ID);
                        continue;
                    }

                    // This loop goes through Classes.Values, whereas the other open-class loops
                    // use SortedClasses. The mapping itself depends only on each class's code.
                    foreach (Framework.Objects.Rules.CSClass _class in dis.GetClassSet().Classes.Values)
                    {
                        switch (_class.Code)
                        {
                            case "10":
                                _cc.ChangeSingleValue(_class.CLA_ID, "E");
                                _cc.ChangeTeamValue(_class.CLA_ID, "M");
                                break;
                            case "20":
                            case "21":
                            case "30":
                            case "31":
                            case "90":
                            case "92":
                            case "22":
                            case "23":
                            case "93":
                            case "24":
                            case "94":
                            case "25":
                            case "96":
                                _cc.ChangeSingleValue(_class.CLA_ID, "-");
                                _cc.ChangeTeamValue(_class.CLA_ID, "-");
                                break;
                            default:
                                _cc.ChangeSingleValue(_class.CLA_ID, "10");
                                _cc.ChangeTeamValue(_class.CLA_ID, "10");
                                break;
                        }
                    }
                    if (!changedDisciplines.Contains(dis.DIS_ID))
                        changedDisciplines.Add(dis.DIS_ID);
                    _dis_ids.Add(dis.DIS_ID);
                }

                // A single call saves every changed discipline. If none qualified, it receives an
                // empty list.
                db.DB_RulesConfig.SaveDisciplines(_dis_ids, true);
                _dis_ids.Clear();

                Cursor.Current = Cursors.Default;
                ShowUnchangedDisciplines(_unchanged_disciplines);
                _unchanged_disciplines.Clear();
            }
        }
        /// <summary>
        /// Uses the same shared path as LoadGroupRSBDefaults, but with every discipline in
        /// SortedDisciplines and the all-disciplines confirmation.
        /// </summary>
        public void LoadAllRSBDefault()
        {
            if (YesForAllDisciplines())
            {
                LoadRSBDefaults(DisciplineControl.SortedDisciplines);
            }
        }

        /// <summary>
        /// Here _dis_ids collects the disciplines that have starters and are skipped, and it is
        /// what gets reported. All other disciplines are passed to LockDiscipline.
        /// </summary>
        public void LoadAllNoClass()
        {
            if (YesForAllDisciplines())
            {
                Cursor.Current = Cursors.WaitCursor;

                List<int> _dis_ids = new List<int>();
                foreach (Discipline _dis in DisciplineControl.SortedDisciplines)
                {
                    
                    if (db.DB_Starter.CountDisciplineStarter(_dis.DIS_ID) > 0)
                    {
                        _dis_ids.Add(_dis.DIS_ID);
                        continue;
                    }
                    db.DB_RulesConfig.LockDiscipline(_dis);
                    if (!changedDisciplines.Contains(_dis.DIS_ID))
                        changedDisciplines.Add(_dis.DIS_ID);
                }

                Cursor.Current = Cursors.Default;
                ShowUnchangedDisciplines(_dis_ids);
                _dis_ids.Clear();             
            }
        }

        /// <summary>
        /// Does the same as LoadGroupOpenClass for every discipline in SortedDisciplines.
        /// Disciplines with starters or without class code "10" are skipped and reported.
        /// </summary>
        public void LoadAllOpenClass()
        {
            if (YesForAllDisciplines())
            {
                Cursor.Current = Cursors.WaitCursor;

                List<int> _dis_ids = new List<int>();
                List<int> _unchanged_disciplines = new List<int>();
                foreach (Discipline dis in DisciplineControl.SortedDisciplines)
                {
                    if (db.DB_Starter.CountDisciplineStarter(dis.DIS_ID) > 0)
                    {
                        _unchanged_disciplines.Add(dis.DIS_ID);
                        continue;
                    }

                    ClassConfig _cc = DisciplineControl.GetClassConfig(dis.DIS_ID);

                    if (!dis.GetClassSet().ClassCodes.Contains("10"))
                    {
                        _unchanged_disciplines.Add(dis.DIS_ID);
                        continue;
                    }

                    foreach (Framework.Objects.Rules.CSClass _class in dis.GetClassSet().SortedClasses)
                    {
                        switch (_class.Code)
                        {
                            case "10":
                                _cc.ChangeSingleValue(_class.CLA_ID, "E");
                                _cc.ChangeTeamValue(_class.CLA_ID, "M");
                                break;
                            case "20":
                            case "21":
                            case "30":
                            case "31":
                            case "90":
                            case "92":
                            case "22":
                            case "23":
                            case "93":
                            case "24":
                            case "94":
                            case "25":
                            case "96":
                                _cc.ChangeSingleValue(_class.CLA_ID, "-");
                                _cc.ChangeTeamValue(_class.CLA_ID, "-");
                                break;
                            default:
                                _cc.ChangeSingleValue(_class.CLA_ID, "10");
                                _cc.ChangeTeamValue(_class.CLA_ID, "10");
                                break;
                        }
                    }
                    if (!changedDisciplines.Contains(dis.DIS_ID))
                        changedDisciplines.Add(dis.DIS_ID);
                    _dis_ids.Add(dis.DIS_ID);
                }

                db.DB_RulesConfig.SaveDisciplines(_dis_ids, true);
                _dis_ids.Clear();

                Cursor.Current = Cursors.Default;
                ShowUnchangedDisciplines(_unchanged_disciplines);
                _unchanged_disciplines.Clear();
            }
        }


        /// <summary>
        /// Skips disciplines that are Selfmade or already have starters. For the rest it sets
        /// CLS_ID directly on the Discipline object from the passed list, then rebuilds the stored
        /// class list if CLS_ID changed. It saves all of them at once with the flag set to false,
        /// then calls LoadStandard for each one.
        /// </summary>
        private void LoadRSBDefaults(List<Discipline> desciplines)
        {
            Cursor.Current = Cursors.WaitCursor;

            List<int> _dis_ids = new List<int>();
            List<int> _unchanged_disciplines = new List<int>();
            foreach(Discipline _dis in desciplines)
            {
                if (_dis.Selfmade || db.DB_Starter.CountDisciplineStarter(_dis.DIS_ID) > 0)
                {
                    _unchanged_disciplines.Add(_dis.DIS_ID);
                    continue;
                }
                ClassConfig _cc = DisciplineControl.GetClassConfig(_dis.DIS_ID);
                _dis.CLS_ID = db.DB_Disciplines.GetDefaultCLSID(_dis.DIS_ID);
                if (_dis.HasCLSIDChanged())
                    _cc.CreateClassList();
                
                _dis_ids.Add(_dis.DIS_ID);
                if (!changedDisciplines.Contains(_dis.DIS_ID))
                    changedDisciplines.Add(_dis.DIS_ID);
            }

            // SaveDisciplines runs before the LoadStandard loop, so the standard rules are loaded
            // for disciplines whose class settings are already saved.
            db.DB_RulesConfig.SaveDisciplines(_dis_ids, false);
            foreach (int dis_id in _dis_ids)
            {
                db.DB_RulesConfig.LoadStandard(dis_id);
            }

            _dis_ids.Clear();

            Cursor.Current = Cursors.Default;
            ShowUnchangedDisciplines(_unchanged_disciplines);
            _unchanged_disciplines.Clear();

        }


        /// <summary>
        /// Chooses which warning to show by whether any starter exists at all. With starters, the
        /// text warns that disciplines with starters are left alone. The method returns true only
        /// when the answer is Yes.
        /// </summary>
        private bool YesForAllDisciplines()
        {
            if (db.DB_Starter.CountAllStarter() > 0)
            {
                return DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestion("Achtung!\n\nEs wurden bereits Starter eingegeben. Für Disziplinen, in denen\ndenen bereits Startert eingegeben worden sind, können keine \nVorgaben global geladen werden. Alle anderen Regeln werden\nunwiderruflich überschrieben!\n\nMöchten Sie die Regeln für alle anderen Disziplinen\nwirklich ändern?", MessageBoxIcon.Warning);

            }
            return DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestion("Achtung!\n\nDas Ändern der Regeln für alle Disziplinen überschreibt\nunwiderruflich alle bisherigen Angaben!\n\nMöchten Sie die Regeln wirklich für alle Disziplienen ändern?", MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Same pattern as YesForAllDisciplines, but starters are counted only within group_id.
        /// </summary>
        private bool YesForGroup(DisciplineGroup.GroupID group_id)
        {
            if (db.DB_Starter.CountGroupStarter(group_id) > 0)
            {
                return DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestion("Achtung!\n\nEs wurden bereits Starter eingegeben. Für Disziplinen, in denen\ndenen bereits Startert eingegeben worden sind, können keine \nVorgaben gruppenweise geladen werden. Alle anderen Regeln werden\nunwiderruflich überschrieben!\n\nMöchten Sie die Regeln für alle anderen Disziplinen\nwirklich ändern?", MessageBoxIcon.Warning);

            }
            return DialogResult.Yes == ModuleContext.Instance.MessageBoxes.ShowQuestion("Achtung!\n\nDas Ändern der Regeln für alle Disziplinen in dieser Gruppe\nüberschreibt unwiderruflich alle bisherigen Angaben!\n\nMöchten Sie die Regeln wirklich in der ganzen Gruppe ändern?", MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Does nothing when the list is null or empty. Otherwise it builds one ErrorObject whose
        /// messages are the ToString() of each discipline, found through DisciplineControl.Get, and
        /// shows it in a modal ErrorDialog.
        /// </summary>
        private void ShowUnchangedDisciplines(List<int> _unchanged_disciplines)
        {
            if (_unchanged_disciplines != null && _unchanged_disciplines.Count > 0)
            {
                ErrorObject _err_obj = new ErrorObject()
                {
                    Source = "Folgende Disziplinen wurden nicht geändert:",
                    ErrorMessages = _unchanged_disciplines.Select(id => DisciplineControl.Get(id).ToString()).ToList()
                };
                ErrorObjectCollection _coll = new ErrorObjectCollection();
                _coll.Add(_err_obj);
                ErrorDialog _err_dlg = new ErrorDialog()
                {
                    Message = "Disziplin- und Mannschaftsregeln",
                    ErrorObjects = _coll,
                    ColorTheme = ModuleContext.Instance.ColorControl.BackColor
                };
                _err_dlg.ShowDialog();

            }
        }
    }
}
