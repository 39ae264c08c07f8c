/*
 * A Windows Forms user control that counts individual starters and teams and shows the totals in a
 * read-only grid. The counts come from SQL aggregate queries, either per discipline, per class,
 * per contest, or as one overall row. LoadStatistic builds the query text, GetStarts adds the sum
 * columns and ToSqlLiteral quotes the filter codes. The result can be reduced to rows with a
 * non-zero count before it is bound to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics;

/// <summary>
///     Eine Statistikansicht für die Anzahl der Starter<br />
///     Möglichkeiten der Auswertungen:<br />
///     - Disziplinen<br />
///     - Wettkämpfe<br />
///     - Klassen<br />
/// </summary>
public class StartsStatistic : UserControl
{
    /// <summary>
    /// Values 0 to 3 are grouping modes for LoadStatistic; values 4 to 6 choose which sum columns
    /// GetStarts adds.
    /// </summary>
    public const int DISZILPIN = 0;
    public const int CLASSES = 1;
    public const int CONTESTS = 2;
    public const int TOTAL = 3;
    public const int STARTERS = 4;
    public const int TEAMS = 5;
    public const int BOTH = 6;

    /// <summary>
    /// Holds the table bound to the grid; each load replaces it with a new table.
    /// </summary>
    private DataTable dt = new("Auswertung");

    /// <summary>
    ///     required designer variable.
    /// </summary>
    private readonly Container components = null;

    private DataGrid dgStatistic;

    public StartsStatistic()
    {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // The colour theme is applied after InitializeComponent, so it overrides the caption
        // colours set there.
        BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
        ForeColor = ModuleContext.Instance.ColorControl.FontColor;
        dgStatistic.CaptionBackColor = ModuleContext.Instance.ColorControl.HighlightBackColor;
        dgStatistic.CaptionForeColor = ModuleContext.Instance.ColorControl.HighlightForeColor;

        // A null filter is accepted here because the TOTAL branch never reads the filter.
        LoadStatistic(TOTAL, BOTH, null);
    }

    /// <summary>
    /// Returns whatever table the grid is bound to now, including the filtered copy when hide was
    /// set.
    /// </summary>
    public DataTable DataSource => (DataTable)dgStatistic.DataSource;

    /// <summary>
    /// For the discipline, class and contest modes the filter must be non-null, and its items must
    /// be of the type the mode casts them to. Any mode outside 0 to 3 runs no query and binds the
    /// cleared table.
    /// </summary>
    public void LoadStatistic(int mode, int starts, List<object> filter, bool hide = false)
    {
        dt.Columns.Clear();
        dt.Rows.Clear();
        dt.Dispose();
        var sql = "";
        switch (mode)
        {
            case DISZILPIN:
                // The inner query counts starts and teams per contest; the outer query sums them
                // per group. GetStarts ends with a space so that "FROM" joins correctly.
                sql = "SELECT Disziplin, " + GetStarts(starts) + "FROM (" +
                              " SELECT " +
                              " V_CS_CONTESTS.DIS_CODE as Disziplin, " +
                              " (SELECT count(*) FROM CS_STARTS WHERE CS_STARTS.CON_ID=V_CS_CONTESTS.CON_ID) as TStarter, " +
                              " (SELECT count(*) FROM CS_TEAMS WHERE CS_TEAMS.CON_ID=V_CS_CONTESTS.CON_ID) AS TMannschaften" +
                              " FROM V_CS_CONTESTS" +
                              ") ";
                // With an empty filter there is no WHERE clause, so every group is listed.
                if (filter.Count > 0)
                {
                    var l = filter.Cast<Discipline>().ToList();
                    var s = string.Join(", ", l.Select(d => ToSqlLiteral(d.Code)));
                    sql += "WHERE Disziplin IN (" + s + ") ";
                }

                sql += "GROUP BY Disziplin";
                dt = DBAccess.Connection.GetDataTable(sql);
                break;
            case CLASSES:
                sql = "SELECT Klasse, " + GetStarts(starts) + "FROM (" +
                          " SELECT " +
                          " CS_CONTESTS.CLA_CODE As Klasse, " +
                          " (SELECT count(*) FROM CS_STARTS WHERE CS_STARTS.CON_ID=CS_CONTESTS.CON_ID) as TStarter, " +
                          " (SELECT count(*) FROM CS_TEAMS WHERE CS_TEAMS.CON_ID=CS_CONTESTS.CON_ID) AS TMannschaften" +
                          " FROM CS_CONTESTS" +
                          ") ";
                if (filter.Count > 0)
                {
                    var l = filter.Cast<CSClass>().ToList();
                    var s = string.Join(", ", l.Select(c => ToSqlLiteral(c.Code)));
                    sql += "WHERE Klasse IN (" + s + ") ";
                }

                sql += "GROUP BY Klasse";
                dt = DBAccess.Connection.GetDataTable(sql);
                break;
            case CONTESTS:
                sql = "SELECT Wettkampf, " + GetStarts(starts) + "FROM (" +
                          " SELECT " +
                          " CS_CONTESTS.CODE AS Wettkampf, " +
                          " (SELECT count(*) FROM CS_STARTS WHERE CS_STARTS.CON_ID=CS_CONTESTS.CON_ID) AS TStarter," +
                          " (SELECT count(*) FROM CS_TEAMS WHERE CS_TEAMS.CON_ID=CS_CONTESTS.CON_ID) AS TMannschaften" +
                          " FROM CS_CONTESTS" +
                          ") ";
                if (filter.Count > 0)
                {
                    var l = filter.Cast<Contest>().ToList();
                    var s = string.Join(", ", l.Select(d => ToSqlLiteral((d).Code)));
                    sql += "WHERE Wettkampf IN (" + s + ") ";
                }

                sql += "GROUP BY Wettkampf";
                dt = DBAccess.Connection.GetDataTable(sql);
                break;
            case TOTAL:
                // Each half of the UNION fills one count and sets the other to 0, so summing both
                // rows gives a single "Gesamt" row. Only starts with SID above zero are counted.
                sql = "SELECT 'Gesamt' As Starts , " + GetStarts(starts) + "FROM (" +
                          " SELECT " +
                          " count(*) as TStarter," +
                          " 0 as TMannschaften " +
                          " FROM CS_STARTS s WHERE s.SID>0" +
                          " UNION" +
                          " SELECT " +
                          " 0 as TStarter, " +
                          " count(*) as TMannschaften " +
                          " FROM CS_TEAMS t " +
                          ") GROUP BY 'Gesamt'";
                dt = DBAccess.Connection.GetDataTable(sql);
                break;
        }

        // Copies the column layout into a new table and keeps a row only if its first or second
        // count is not "0". For example, ("100m", 0, 3) is kept and ("100m", 0, 0) is dropped.
        // With a single sum column, only row[1] is checked.
        if (hide)
        {
            var xt = new DataTable();
            foreach (DataColumn c in dt.Columns)
            {
                DataColumn column = new()
                {
                    ColumnName = c.ColumnName,
                    Caption = c.Caption,
                    ColumnMapping = c.ColumnMapping,
                    DataType = c.DataType
                };
                xt.Columns.Add(column);
                c.Dispose();
            }

            foreach (DataRow row in dt.Rows)
                if ((!row[1].ToString().Equals("0") || (row.ItemArray.Length > 2 && !row[2].ToString().Equals("0")))) xt.Rows.Add(row.ItemArray);
            dt = xt;
        }

        dgStatistic.DataSource = dt;
    }

    /// <summary>
    /// Doubles embedded single quotes, so O'Neil becomes 'O''Neil'.
    /// </summary>
    private static string ToSqlLiteral(object value)
    {
        return "'" + (Convert.ToString(value) ?? "").Replace("'", "''") + "'";
    }

    /// <summary>
    /// Any value other than BOTH, STARTERS or TEAMS adds no sum column.
    /// </summary>
    private string GetStarts(int starts)
    {
        if (starts == BOTH) return "Sum(TStarter) As Starter, Sum(TMannschaften) As Mannschaften ";
        if (starts == STARTERS) return "Sum(TStarter) As Starter ";
        return starts == TEAMS ? "Sum(TMannschaften) As Mannschaften " : "";
    }

    /// <summary>
    /// Designer-generated layout in which the grid fills the whole control.
    /// </summary>
    private void InitializeComponent()
    {
        dgStatistic = new System.Windows.Forms.DataGrid();
        ((ISupportInitialize)dgStatistic).BeginInit();
        SuspendLayout();
        // 
        // dgStatistic
        // 
        dgStatistic.BackgroundColor = Color.White;
        dgStatistic.BorderStyle = BorderStyle.None;
        dgStatistic.CaptionBackColor = Color.FromArgb(192, 255, 192);
        dgStatistic.CaptionForeColor = Color.Black;
        dgStatistic.CaptionText = "Statistik:";
        dgStatistic.DataMember = "";
        dgStatistic.Dock = DockStyle.Fill;
        dgStatistic.HeaderForeColor = SystemColors.ControlText;
        dgStatistic.Location = new Point(0, 0);
        dgStatistic.Name = "dgStatistic";
        dgStatistic.ReadOnly = true;
        dgStatistic.RowHeadersVisible = false;
        dgStatistic.Size = new Size(584, 309);
        dgStatistic.TabIndex = 0;
        dgStatistic.Tag = "";
        // 
        // StartsStatistic
        // 
        Controls.Add(dgStatistic);
        Name = "StartsStatistic";
        Size = new Size(584, 309);
        ((ISupportInitialize)dgStatistic).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Child controls such as the grid are released by the base Dispose call.
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }
}
