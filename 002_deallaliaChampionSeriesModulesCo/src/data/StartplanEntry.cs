/*
 * Holds one start-plan row for a contest: its timing, location and stand data, plus the contest
 * assignments before and after an edit. The caller supplies the before- and after-edit lists, and
 * the three derived lists (deassigned, assigned, affected) are computed from them on first read
 * and then cached. So both source lists must be set, and ContestElement too for the affected list,
 * before any derived list is read. CON_ID and BeforeEditContests work together so the entry's own
 * contest is dropped from the before list, whichever of them is set first. Manual stand text such
 * as "1-4;7" is checked, bounded and expanded to stand numbers by parsers that share one
 * normalisation step, and Dispose empties and releases the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class StartplanEntry
    {
        /// <summary>
        /// Null until assigned; BeforeEditContests keeps the caller's list itself, so removing
        /// CON_ID from it and clearing it in Dispose also change the caller's list.
        /// </summary>
        private List<int> _before_edit_contests;
        /// <summary>
        /// Lazy caches for the derived getters: null means not yet computed, and once filled they
        /// are never recomputed, so later edits to the before/after lists are not reflected.
        /// </summary>
        private List<int> _deassigned_contests;
        private List<int> _assigned_contests;
        private List<int> _affected_contests;

        /// <summary>
        /// Cache for CalcedLastRun; while null, the next read with a positive CON_ID asks the
        /// database once.
        /// </summary>
        private String _calced_last_run;

        public StartplanElement StartplanElement { get; set; }

        public List<int> BeforeEditContests
        {
            get { return _before_edit_contests; }
            // Null values are ignored and the previous list is kept. If CON_ID is already known,
            // its first occurrence is removed so the entry's own contest is not counted among the
            // contests it had before the edit; the CON_ID setter does the same when it is set
            // later.
            set
            {
                if (value != null)
                {
                    _before_edit_contests = value;
                    if (con_id > 0)
                    {
                        _before_edit_contests.Remove(con_id);
                    }
                }
            }
        }

        public List<int> AfterEditContests { get; set; }

        /// <summary>
        /// Before minus after, meaning the contests the edit removed: before {3,5,7} and after
        /// {5,8} give {3,7}. Both source lists must be non-null on first read.
        /// </summary>
        public List<int> DeassignedContests
        {
            get
            {
                if (_deassigned_contests == null)
                {
                    _deassigned_contests = new List<int>();
                    foreach (int con_id in BeforeEditContests)
                    {
                        if (!AfterEditContests.Contains(con_id))
                        {
                            _deassigned_contests.Add(con_id);
                        }
                    }
                }
                return _deassigned_contests;
            }
        }

        /// <summary>
        /// After minus before, meaning the contests the edit added; with the example above this is
        /// {8}.
        /// </summary>
        public List<int> AssignedContests
        {
            get
            {
                if (_assigned_contests == null)
                {
                    _assigned_contests = new List<int>();
                    foreach (int con_id in AfterEditContests)
                    {
                        if (!BeforeEditContests.Contains(con_id))
                        {
                            _assigned_contests.Add(con_id);
                        }
                    }
                }
                return _assigned_contests;
            }
        }

        /// <summary>
        /// Union of before and after in that order, with after-list items already present skipped,
        /// then ContestElement.CON_ID appended; with the example above and own contest 9 this gives
        /// {3,5,7,8,9}. ContestElement must be set before the first read.
        /// </summary>
        public List<int> AffectedContests
        {
            get
            {
                if (_affected_contests == null)
                {
                    _affected_contests = new List<int>();
                    foreach (int con_id in BeforeEditContests)
                    {
                        _affected_contests.Add(con_id);
                    }
                    foreach (int con_id in AfterEditContests)
                    {
                        if (!_affected_contests.Contains(con_id))
                        {
                            _affected_contests.Add(con_id);
                        }
                    }
                    _affected_contests.Add(ContestElement.CON_ID);
                }
                return _affected_contests;
            }
        }

        /// <summary>
        /// -1 means no contest yet; only values above 0 count as set, both here and in
        /// CalcedLastRun.
        /// </summary>
        private int con_id = -1;
        public int CON_ID
        {
            get
            {
                return con_id;
            }
            set
            {
                con_id = value;
                if (con_id > 0 && _before_edit_contests != null)
                {
                    _before_edit_contests.Remove(con_id);
                }
            }
        }

        public ContestStartplanElement ContestElement { get; set; }

        public String Rowlabel { get; set; }
        public int Starts { get; set; }
        public int Space { get; set; }
        public int CalcedRuns { get; set; }
        /// <summary>
        /// Without a positive CON_ID the getter returns the fixed text "CONTEST_CODE IS NULL" and
        /// ignores any value assigned through the setter. With one, an assigned value takes
        /// precedence over the database, which is only asked while the cache is null.
        /// </summary>
        public String CalcedLastRun
        {
            // only set the calced last run the first time, needs to be updated in the programm
            get
            {
                if (CON_ID > 0)
                {
                    if (_calced_last_run == null)
                    {
                        _calced_last_run = DB_Start_Plan.GetLastRunFormattedByConId(con_id, false);
                    }
                    return _calced_last_run;
                }
                else
                {
                    return "CONTEST_CODE IS NULL";
                }
            }
            set
            {
                _calced_last_run = value;
            }
        }
        /// <summary>
        /// Builds the start time by parsing Date's short date plus the Begin text with
        /// current-culture DateTime.Parse, so Begin must be a time that parser accepts. The date is
        /// shown only when EndDate is at least a full day after the start: 09:00 to 10:00 the next
        /// day is 25 hours, Days 1, giving date and time; 09:00 to 08:00 the next day is 23 hours,
        /// Days 0, giving the time only.
        /// </summary>
        public String FormatLastRun()
        {
            TimeSpan diff = EndDate - DateTime.Parse(Date.ToShortDateString() + " " + Begin);
            if (diff.Days > 0)
            {
                return EndDate.ToShortDateString() + " " + EndDate.ToShortTimeString();
            }
            else
            {
                return EndDate.ToShortTimeString();
            }
        }
        public String Location { get; set; }
        public int LocationID { get; set; }
        public int Parent { get; set; }
        public String Subcontests { get; set; }
        public DateTime Date { get; set; }
        public String Begin { get; set; }
        public int Duration { get; set; }
        public int Break { get; set; }
        public DateTime EndDate { get; set; }
        private int _stands;
        public int Stands
        {
            get
            {
                return _stands;
            }
            set
            {
                _stands = value;
            }
        }
        private int _used_stands;
        public int UsedStands
        {
            get
            {
                return _used_stands;
            }
            set
            {
                _used_stands = value;
            }
        }
        private bool _electronic;
        public bool Electronic
        {
            get
            {
                return _electronic;
            }
            set
            {
                _electronic = value;
            }
        }
        /// <summary>
        /// Raw manual stand text; the parsing methods below take their text as a parameter and do
        /// not read this field.
        /// </summary>
        private string manual_stands;
        public string ManualStandsText
        {
            get
            {
                return manual_stands;
            }
            set
            {
                manual_stands = value;
            }
        }

        /// <summary>
        /// Normalises the text (trims it, removes spaces, turns ';' into ','), then requires every
        /// comma-separated part to be a positive integer or exactly two positive integers joined by
        /// '-'. Example: "1-4; 7" becomes "1-4,7" and passes. Empty text, a trailing comma (an
        /// empty part), "0", "-3" (parsed as a negative number) and "1-2-3" all fail; the loop
        /// stops at the first bad part.
        /// </summary>
        public bool CheckManualStands(String text)
        {
            text = text.Trim();
            text = text.Replace(" ", "");
            text = text.Replace(";", ",");
            String[] parts = text.Split(',');
            bool hasbad = false;
            foreach (String part in parts)
            {
                int test_int;
                if (int.TryParse(part, out test_int))
                {
                    if (test_int <= 0)
                    {
                        hasbad = true;
                        break;
                    }
                }
                else
                {
                    if (part.Contains("-"))
                    {
                        String[] part_parts = part.Split('-');
                        if (part_parts.Length != 2)
                        {
                            hasbad = true;
                            break;
                        }
                        int test_int1, test_int2;
                        if (int.TryParse(part_parts[0], out test_int1)
                            && int.TryParse(part_parts[1], out test_int2))
                        {
                            if (test_int1 <= 0 || test_int2 <= 0)
                            {
                                hasbad = true;
                                break;
                            }
                        }
                        else
                        {
                            hasbad = true;
                            break;
                        }
                    }
                    else
                    {
                        hasbad = true;
                        break;
                    }
                }
            }
            return !hasbad;
        }
        /// <summary>
        /// Returns the largest positive single stand or range upper bound, or -1 when no part
        /// parses. Parts that do not parse are skipped rather than rejected, so the text should
        /// pass CheckManualStands first. Example: "2,5-9,4" gives 9.
        /// </summary>
        public int GetMaxStand(String text)
        {
            text = text.Trim();
            text = text.Replace(" ", "");
            text = text.Replace(";", ",");
            String[] parts = text.Split(',');
            int high = -1;
            foreach (String part in parts)
            {
                int test_int;
                if (int.TryParse(part, out test_int))
                {
                    if (test_int > 0 && high < test_int)
                    {
                        high = test_int;
                    }
                }
                else
                {
                    if (part.Contains("-"))
                    {
                        String[] part_parts = part.Split('-');
                        int test_int1, test_int2;
                        if (int.TryParse(part_parts[0], out test_int1)
                            && int.TryParse(part_parts[1], out test_int2))
                        {
                            if (high < test_int2)
                            {
                                high = test_int2;
                            }
                        }
                    }
                }
            }
            return high;
        }
        /// <summary>
        /// Works like GetMaxStand but uses range lower bounds; -1 also serves as the not-yet-set
        /// marker in the comparison. Example: "4,2-6" gives 2.
        /// </summary>
        public int GetMinStand(String text)
        {
            text = text.Trim();
            text = text.Replace(" ", "");
            text = text.Replace(";", ",");
            String[] parts = text.Split(',');
            int low = -1;
            foreach (String part in parts)
            {
                int test_int;
                if (int.TryParse(part, out test_int))
                {
                    if (test_int > 0 && (low == -1 || low > test_int))
                    {
                        low = test_int;
                    }
                }
                else
                {
                    if (part.Contains("-"))
                    {
                        String[] part_parts = part.Split('-');
                        int test_int1, test_int2;
                        if (int.TryParse(part_parts[0], out test_int1)
                            && int.TryParse(part_parts[1], out test_int2))
                        {
                            if (low == -1 || low > test_int1)
                            {
                                low = test_int1;
                            }
                        }
                    }
                }
            }
            return low;
        }
        /// <summary>
        /// Builds a lookup in which key 0 holds max as an int and every other key is a stand number
        /// mapped to true; ranges are expanded inclusively. Example: "1-3,5" with max 4 gives {0:4,
        /// 1, 2, 3 and 5 mapped to true}, so stands above max are still stored. A stand 0 would
        /// overwrite the max entry; CheckManualStands rejects 0, so checked text leaves that entry
        /// intact.
        /// </summary>
        public Hashtable GetManualStands(String text, int max)
        {
            text = text.Trim();
            text = text.Replace(" ", "");
            text = text.Replace(";", ",");
            String[] parts = text.Split(',');
            Hashtable ht = new Hashtable();
            ht[0] = max;
            foreach (String part in parts)
            {
                int test_int;
                if (int.TryParse(part, out test_int))
                {
                    ht[test_int] = true;
                }
                else
                {
                    if (part.Contains("-"))
                    {
                        String[] part_parts = part.Split('-');
                        int test_int1, test_int2;
                        if (int.TryParse(part_parts[0], out test_int1)
                            && int.TryParse(part_parts[1], out test_int2))
                        {
                            for (int i = test_int1; i <= test_int2; i++)
                            {
                                ht[i] = true;
                            }
                        }
                    }
                }
            }
            return ht;
        }
        /// <summary>
        /// Reads max from key 0, which must be a boxed int, and collects stands 1..max marked true.
        /// The result is therefore ascending, has no repeats and drops stands beyond max; the
        /// example above yields [1, 2, 3].
        /// </summary>
        public List<int> GetManualStands(Hashtable htStandConfig)
        {
            int max = (int)htStandConfig[0];
            List<int> results = new List<int>();
            for (int i = 1; i <= max; i++)
            {
                var isUsed = htStandConfig[i];
                if (isUsed != null && (bool)isUsed == true)
                {
                    results.Add(i);
                }
            }
            return results;
        }
        /// <summary>
        /// Turns text straight into a stand list by building the lookup and reading it back;
        /// nothing is checked here, so call CheckManualStands first.
        /// </summary>
        public List<int> GenerateStandsListNumeric(String text, int max)
        {
            Hashtable ht = GetManualStands(text, max);
            return GetManualStands(ht);
        }
        /// <summary>
        /// Clears and releases the lists; because BeforeEditContests and AfterEditContests hold
        /// caller-supplied lists, those callers' lists are emptied too. Do not read the
        /// derived-list getters afterwards, as they would enumerate the nulled source lists.
        /// </summary>
        public void Dispose()
        {
            StartplanElement = null;
            if (_before_edit_contests != null)
            {
                _before_edit_contests.Clear();
                _before_edit_contests = null;
            }
            if (AfterEditContests != null)
            {
                AfterEditContests.Clear();
                AfterEditContests = null;
            }
            if (_assigned_contests != null)
            {
                _assigned_contests.Clear();
                _assigned_contests = null;
            }
            if (_deassigned_contests != null)
            {
                _deassigned_contests.Clear();
                _deassigned_contests = null;
            }
            if (_affected_contests != null)
            {
                _affected_contests.Clear();
                _affected_contests = null;
            }
        }
    }
}
