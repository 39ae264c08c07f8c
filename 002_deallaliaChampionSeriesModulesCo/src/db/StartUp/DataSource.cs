/*
 * Gives the configurator read access to two SQLite databases: the standard database
 * (DataProvider.Standard, held in conDefault) and the currently opened championship
 * (DataProvider.ChampionShip, held in conRef). The constructor opens the standard database at
 * once. Every query method sends its SQL through GetFromQuery, which uses GetConnetion to pick the
 * connection for the given provider, so a provider whose connection is not open yields null
 * instead of a table. OpenChampionShip reuses the DataAdapter created in OpenDefaultChampionShip,
 * so the standard database must be opened first. The Close methods release the connections, and
 * CloseDefault may also delete the standard file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.contents;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project;
using de.allalia.Framework.Database;
using DbType = de.allalia.Framework.Database.Constants.DbType;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.StartUp
{
    public class DataSource
    {
        /// <summary>
        /// Shared configuration: supplies the standard file, the database folder and the file
        /// extension, and is read again by CloseDefault to find the file to delete.
        /// </summary>
        private readonly StartUpConfig _config_object;

        private DataAdapter dataAdapter;
        private Connection conDefault;
        private Connection conRef;

        public DataSource(StartUpConfig _config_object)
        {
            this._config_object = _config_object;

            OpenDefaultChampionShip(_config_object);
        }

        /// <summary>
        /// Closes any open standard connection and then reopens it from the given config. On
        /// failure it shows a message box and rethrows, so the constructor fails with it.
        /// </summary>
        public void OpenDefaultChampionShip(StartUpConfig _config_object)
        {
            // Copies the passed StandardFile onto the stored config, so later reads of the stored
            // config use the file opened here.
            this._config_object.StandardFile = _config_object.StandardFile;

            if (this.conDefault != null)
            {
                this.conDefault.Close();
                this.conDefault = null;
            }
            // A new adapter is made on every call, and OpenChampionShip uses this same field.
            this.dataAdapter = new DataAdapter();
            try
            {
                this.conDefault = this.dataAdapter.Open(DbType.SQLITE, _config_object.GetFile());
            }
            catch (Exception e)
            {
                if (this.conDefault != null)
                    this.conDefault.Close();

                MessageBox.Show("Datenbankverbindung zur Meisterschaft " + _config_object.StandardFile + "fehlgeschlagen:\n" + e.Message, "Neue Meisterschaft", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                throw e;
            }
        }

        /// <summary>
        /// Opens the championship database, closing any previous one first. Unlike the standard
        /// database, a failure is only shown to the user and not rethrown, so conRef stays null and
        /// every ChampionShip query then returns null.
        /// </summary>
        public void OpenChampionShip(IProject _project_info)
        {
            if (this.conRef != null)
            {
                this.conRef.Close();
                this.conRef = null;
            }

            // The database lies in a subfolder named after the project. For example, DBFolderPath
            // "C:\db", Name "Cup" and DBExtension "cs" give "C:\db\Cup\Cup.cs".
            string path = _config_object.DBFolderPath + "\\" + _project_info.Name + "\\" + _project_info.Name + "." + _config_object.DBExtension;
            try
            {
                this.conRef = this.dataAdapter.Open(DbType.SQLITE, path);
            }
            catch (Exception e)
            {
                if (this.conRef != null)
                    this.conRef.Close();
                // Left null so that IsReferenceConnected and GetConnetion treat the championship
                // as not open.
                this.conRef = null;

                MessageBox.Show("Datenbankverbindung zur Meisterschaft " + _project_info.Title + "fehlgeschlagen:\n" + e.Message, "Neue Meisterschaft", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Maps each row of the class sets table to a ClassSet. A missing connection gives an empty
        /// list rather than null, and a non-numeric CLS_ID makes int.Parse throw.
        /// </summary>
        public List<ClassSet> GetClassSets(DataProvider dataProvider)
        {
            string query = "SELECT CLS_ID, label " +
                "FROM CS_CLASS_SETS" +
                " ORDER BY CLS_ID asc";
            DataTable result = this.GetFromQuery(dataProvider, query);

            if (result == null)
                return new List<ClassSet>();

            var list = new List<ClassSet>();
            foreach (DataRow row in result.Rows)
            {
                var set = new ClassSet
                {
                    CLS_ID = int.Parse(row["CLS_ID"].ToString()),
                    Label = row["label"].ToString(),
                };
                list.Add(set);
            }

            // The table is only a temporary source for the list, so it is disposed here.
            result.Dispose();
            return list;
        }

        public DataTable GetClasses(DataProvider dataProvider, int clsid)
        {
            string query = "SELECT * FROM CS_CLASSES WHERE CLS_ID=" + clsid + " ORDER BY CLA_ID";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetAllClasses(DataProvider dataProvider)
        {
            string query = "SELECT * FROM CS_CLASSES ORDER BY CLA_ID";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetDisciplines(DataProvider dataProvider)
        {
            string query = "SELECT * FROM CS_DISCIPLINES ORDER BY group_id, code";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetDisciplineGroups(DataProvider dataProvider)
        {
            string query = "SELECT * FROM CS_DISCIPLINE_GROUPS ORDER BY id";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetDisciplineResultCriteria(DataProvider dataProvider)
        {
            string query = "SELECT DIS_ID, CRITERIA_ORDER, CRITERIA_ID FROM CS_DISCIPLINE_RESULT_CRITERIA ORDER BY DIS_ID";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetResultCriteria(DataProvider dataProvider)
        {
            string query = "SELECT distinct CRITERIA_ID, CRITERIA_DESCRIPTION FROM CS_RESULT_CRITERIA ORDER BY CRITERIA_ID";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetNZQ(DataProvider dataProvider)
        {
            string query = "SELECT * FROM CS_NZQ ORDER BY NZQ_ID";
            return this.GetFromQuery(dataProvider, query);
        }

        /// <summary>
        /// Both databases read the same view but different columns. The standard database returns
        /// the default_* values, and a championship returns its own single/team/half values.
        /// </summary>
        public DataTable GetRules(DataProvider dataProvider)
        {
            string query = null;

            if (dataProvider == DataProvider.Standard)
            {
                query = "SELECT CON_ID, code, label, default_single, default_team, default_half " +
                    "  FROM V_CS_RULES " +
                    " ORDER BY CON_ID";
            }
            else if (dataProvider == DataProvider.ChampionShip)
            {
                query = "SELECT CON_ID, code, label, single, team, half " +
                    "  FROM V_CS_RULES " +
                    " ORDER BY CON_ID;";
            }

            // For any other provider the query stays null, but GetConnetion also returns null in
            // that case, so GetDataTable is never called and null is returned.
            return this.GetFromQuery(dataProvider, query);
        }

        /// <summary>
        /// Only for a championship. It builds a pivot-like table of clubs and their sort columns,
        /// whose column names come from the CS_SORTING_NAMES rows of the current type (REGIONS in
        /// the association version, CLUBS otherwise).
        /// </summary>
        public DataTable GetSortOrders(DataProvider dataProvider)
        {
            if (dataProvider == DataProvider.ChampionShip)
            {
                var groupNames = "";

                // Get column names
                string sortingNamesQuery;

                if (ModuleContext.Instance.IsAssosiationVersion)
                    sortingNamesQuery = "where SORT_TYPE='REGIONS' ";

                else
                    sortingNamesQuery = "where SORT_TYPE='CLUBS' ";

                string query = "SELECT SORT_NUM FROM CS_SORTING_NAMES " + sortingNamesQuery + "ORDER BY SORT_NAME";

                // Get names
                var result = this.GetFromQuery(dataProvider, query);

                // Null means no connection for this provider; null is returned then.
                if (result != null && result.Rows.Count > 0)
                {

                    DataRow row;
                    for (int i = 0; i < result.Rows.Count; i++)
                    {
                        row = result.Rows[i];
                        // Each name row adds one column reference. For example, SORT_NUM values 1
                        // and 3 give "sort1, sort3, ".
                        groupNames += "sort" + row["SORT_NUM"].ToString() + ", ";
                    }

                    // Removes the trailing ", " left by the loop. The rows check above keeps the
                    // string from being empty here.
                    groupNames = groupNames.Substring(0, groupNames.Length - 2);

                    query = "SELECT CS_SORTING.VID, CS_CLUBS.NAME,  " + groupNames + " FROM CS_CLUBS" +
                        " INNER JOIN CS_SORTING ON CS_CLUBS.VID = CS_SORTING.VID ORDER BY CS_CLUBS.VID;";

                    return this.GetFromQuery(dataProvider, query);

                }
                else
                    return null;
            }
            return null;

        }
        public DataTable GetSortOrdersDynamic(DataProvider dataProvider)
        {
            if (dataProvider == DataProvider.ChampionShip)
            {
                string query = "SELECT SORT_NUM, SORT_KEY, SORT_DESC, ROW_NUM FROM CS_SORTING_DYNAMIC";
                return this.GetFromQuery(dataProvider, query);
            }
            return null;

        }

        public DataTable GetSortOrderNames(DataProvider dataProvider)
        {
            if (dataProvider == DataProvider.ChampionShip)
            {
                string sortingNamesQuery;
                if (ModuleContext.Instance.IsAssosiationVersion)
                    sortingNamesQuery = "where SORT_TYPE='REGIONS' ";

                else
                    sortingNamesQuery = "where SORT_TYPE='CLUBS' ";

                string query = "SELECT * FROM CS_SORTING_NAMES " + sortingNamesQuery + "ORDER BY SORT_NAME";

                return this.GetFromQuery(dataProvider, query);
            }
            return null;
        }

        

        /// <summary>
        /// Returns dynamic sort names only for a championship in the association version, and null
        /// in every other case.
        /// </summary>
        public DataTable GetSortOrderNamesDynamic(DataProvider dataProvider)
        {
            if (dataProvider == DataProvider.ChampionShip)
            {
                if (ModuleContext.Instance.IsAssosiationVersion)
                {
                    string query = "SELECT * FROM CS_SORTING_NAMES where SORT_TYPE='DYNAMIC' ORDER BY SORT_NAME";

                    return this.GetFromQuery(dataProvider, query);
                }
            }
            return null;
        }

        public DataTable GetLocations(DataProvider dataProvider)
        {
            string query = "SELECT * FROM CS_LOCATIONS ORDER BY label";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetBankData(DataProvider dataProvider)
        {
            string query = "SELECT v.VID, v.name, institute, blz, ktonr, owner, paysmanual, mandatref, mandatval " +
               " FROM CS_ADDRESSES a inner join CS_CLUBS v on a.VID=v.VID" +
               " ORDER BY v.VID";
            return this.GetFromQuery(dataProvider, query);
        }

        public DataTable GetClubsPrintOptions(DataProvider _data_type)
        {
            string query = "SELECT CS_CLUBS.VID, name, shortname " +
                "FROM CS_CLUBS INNER JOIN CS_CLUBS_PRINT_OPTIONS ON CS_CLUBS.VID=CS_CLUBS_PRINT_OPTIONS.VID " +
                "ORDER BY CS_CLUBS.VID";
            return this.GetFromQuery(_data_type, query);
        }

        public DataTable GetDisciplinesPrintOptions(DataProvider _data_type)
        {
            string query = "SELECT DIS_ID, code, label, print_label " +
                "  FROM CS_DISCIPLINES " +
                " ORDER BY CS_DISCIPLINES.DIS_ID";
            return this.GetFromQuery(_data_type, query);
        }

        /// <summary>
        /// Single quotes are doubled so the code stays a valid SQL string literal. A null
        /// discipline turns into an empty literal, so the filter becomes Code=''.
        /// </summary>
        public DataTable GetDisciplineInfos(DataProvider _data_type, string _discipline)
        {
            string query = "SELECT * FROM CS_DISCIPLINES WHERE Code='" + _discipline?.Replace("'", "''") + "'";
            return this.GetFromQuery(_data_type, query);
        }

        /// <summary>
        /// The standard database is read with a blank placeholder as shortlabel, and a championship
        /// is read with its stored print_label. Both return the same column set.
        /// </summary>
        public DataTable GetClassesPrintOptions(DataProvider _data_type, int clsid)
        {
            string query;
            if (_data_type == DataProvider.Standard)
            {
                query = "SELECT CLA_ID, code, CLS_ID, label, ' ' as shortlabel " +
                    "  FROM CS_CLASSES " +
                    " WHERE cls_id=" + clsid + " ORDER BY CLA_ID";
                return this.GetFromQuery(DataProvider.Standard, query);
            }
            else
            {
                query = "SELECT CLA_ID, code, CLS_ID, label, print_label as shortlabel " +
                    "  FROM CS_CLASSES " +
                    " WHERE cls_id=" + clsid + " ORDER BY CLA_ID";
                return this.GetFromQuery(_data_type, query);
            }
        }

        public DataTable GetEntryfees(DataProvider _data_type)
        {
            string query = "SELECT DIS_ID, code, label, entryfees_s, entryfees_t " +
                "  FROM CS_DISCIPLINES " +
                " ORDER BY DIS_ID";
            return this.GetFromQuery(_data_type, query);
        }

        public DataTable GetEntryfeesByDiscipline(DataProvider _data_type, int dis_id)
        {
            string query = "SELECT c.CON_ID, CON_Code, DIS_ID, DIS_Code, CLA_ID, CLA_Code, sm_single, sm_team " +
                "  FROM CS_ENTRYFEES ef INNER JOIN V_CS_CONTESTS c ON ef.CON_ID = c.CON_ID " +
                " WHERE c.DIS_ID = " + dis_id
                + " ORDER BY CLA_ID";
            return this.GetFromQuery(_data_type, query);
        }

        /// <summary>
        /// The null-conditional call turns a missing connection into a null result, which is why
        /// callers check for null.
        /// </summary>
        private DataTable GetFromQuery(DataProvider dataProvider, string sQuery)
        {
            return this.GetConnetion(dataProvider)?.GetDataTable(sQuery);
        }
        /// <summary>
        /// Always reads from the championship connection, whatever provider is in use. It returns
        /// null when no championship is open, and otherwise passes the default on to GetString.
        /// </summary>
        public string GetRefString(string _param, string _default_value)
        {
            return conRef?.GetString("SELECT val FROM CS_SETTINGS WHERE param='" + _param?.Replace("'", "''") + "'", _default_value);
        }

        public string GetSetting(DataProvider dataProvider, string sParam, string sDefault)
        {
            Connection connection = this.GetConnetion(dataProvider);
            // With no connection the result is null, not sDefault. The default is used only when a
            // connection exists but the setting is missing or empty.
            if (connection == null)
                return null;

            var _string = connection.GetString("SELECT val FROM CS_SETTINGS WHERE param='" + sParam?.Replace("'", "''") + "'", null);

            //If not written settings or written settings is empty return given string
            return (!string.IsNullOrEmpty(_string)) ? _string : sDefault;
        }


        /// <summary>
        /// Maps a provider to its connection field. The field may be null when that database is not
        /// open, and unknown providers also give null.
        /// </summary>
        private Connection GetConnetion(DataProvider dataProvider)
        {
            switch (dataProvider)
            {
                case DataProvider.Standard:
                    return conDefault;

                case DataProvider.ChampionShip:
                    return conRef;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Requires both an existing connection and that it still reports itself as connected.
        /// </summary>
        internal bool IsReferenceConnected()
        {
            return conRef != null && conRef.Connected;
        }

        public void CloseAll()
        {
            if (conDefault != null)
            {
                conDefault.Close();
                conDefault = null;
            }
            CloseReference();
        }

        /// <summary>
        /// After closing, it deletes the standard database file unless the path ends with "ms_.dbf"
        /// or points to Standard.csexp in the database folder. Nothing is deleted if no connection
        /// was open.
        /// </summary>
        public void CloseDefault()
        {
            if (conDefault != null)
            {
                conDefault.Close();
                conDefault = null;
                var path = _config_object.GetFile();
                try
                {
                    // These two paths are kept on disk. Any other standard file is removed.
                    if (!path.EndsWith("ms_.dbf") && !(path.Contains(_config_object.DBFolderPath + "\\Standard.csexp")))
                    {
                        File.Delete(path);
                    }
                }
                catch
                {

                }
            }
        }
        public void CloseReference()
        {
            if (conRef != null)
            {
                conRef.Close();
                conRef = null;
            }
        }
    }
}
