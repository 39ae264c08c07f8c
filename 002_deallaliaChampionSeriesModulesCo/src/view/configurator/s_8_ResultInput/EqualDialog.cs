/*
 * Lets the user set a manual ranking among starters with equal results and stores it per starter.
 * The constructor fills a ListView with one row per starter, and the first column of each row
 * holds a numeric order number that starts at 1. The Up, Down and Equal handlers only rewrite
 * these numbers; after each change, Sort re-orders the rows through OrderNumberComparer. Rows that
 * share a number count as tied. GetOrderNumber returns -1 for an index outside the list, so the
 * first and last rows never match a missing neighbour. Commit saves each row's order text under
 * its start number and closes; Abort disposes the form without saving.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput;

/// <summary>
/// Dialog fuer manuelle Behandlung von Ergebnisgleichheit.
/// </summary>
public class EqualDialog : Form
{
    private Button bUp;
    private Button bDown;
    private Button commitButton;
    private ListView listBox;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private Button bAbort;
    private Panel pControls;
    private ColumnHeader columnHeader5;
    private Button btEqual;
    private readonly System.ComponentModel.Container components;

    /// <summary>
    /// Dialog fuer manuelle Behandlung von Ergebnisgleichheit.
    /// </summary>
    /// <param name="equalStarter">Liste der betroffenen Teilnehmer</param>
    public EqualDialog(List<Starter2> equalStarter)
    {
        InitializeComponent();
        this.Icon = Icon.FromHandle(Resources.vista_refresh.GetHicon());
        this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
        this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
        pControls.BackColor = ModuleContext.Instance.ColorControl.BackColor;

        // Order numbers start at 1 in list order; the item sorter then sorts rows by the numeric
        // value of this first column.
        int i = 1;
        foreach(Starter2 s in equalStarter)
        {
            // Cell order follows the designer's column order: order number, SID, name, series,
            // result. CommitButton_Click reads the SID back from cell 1.
            listBox.Items.Add(new ListViewItem(new[] { i.ToString(), s.SID.ToString(), s.Name, s.SeriesString, s.Result.ToString() }));
            i++;
        }
        // Preselecting the first row gives the move and equal buttons a target at once; with an
        // empty list nothing is selected, so those handlers return early.
        if(listBox.Items.Count > 0)
            listBox.Items[0].Selected = true;

        pControls.BackColor = ModuleContext.Instance.ColorControl.BackColor;
        commitButton.BackColor = ModuleContext.Instance.ColorControl.BackColor;
        bAbort.BackColor = ModuleContext.Instance.ColorControl.BackColor;
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing)
            components?.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.commitButton = new System.Windows.Forms.Button();
        this.listBox = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.bAbort = new System.Windows.Forms.Button();
        this.pControls = new System.Windows.Forms.Panel();
        this.bDown = new System.Windows.Forms.Button();
        this.bUp = new System.Windows.Forms.Button();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.btEqual = new System.Windows.Forms.Button();
        this.pControls.SuspendLayout();
        this.SuspendLayout();
        // 
        // commitButton
        // 
        this.commitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.commitButton.Location = new System.Drawing.Point(408, 9);
        this.commitButton.Name = "commitButton";
        this.commitButton.Size = new System.Drawing.Size(168, 24);
        this.commitButton.TabIndex = 8;
        this.commitButton.Text = "&Übernehmen";
        this.commitButton.UseVisualStyleBackColor = false;
        this.commitButton.Click += new System.EventHandler(this.CommitButton_Click);
        // 
        // listBox
        // 
        this.listBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
        this.listBox.FullRowSelect = true;
        this.listBox.Location = new System.Drawing.Point(13, 14);
        this.listBox.MultiSelect = false;
        this.listBox.Name = "listBox";
        this.listBox.Size = new System.Drawing.Size(534, 174);
        this.listBox.Sorting = System.Windows.Forms.SortOrder.None;
        this.listBox.ListViewItemSorter = new OrderNumberComparer();
        this.listBox.TabIndex = 9;
        this.listBox.UseCompatibleStateImageBehavior = false;
        this.listBox.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Start-Nr";
        this.columnHeader1.Width = 58;
        // 
        // columnHeader2
        // 
        this.columnHeader2.DisplayIndex = 1;
        this.columnHeader2.Text = "Name";
        this.columnHeader2.Width = 180;
        // 
        // columnHeader3
        // 
        this.columnHeader3.DisplayIndex = 2;
        this.columnHeader3.Text = "Serien";
        this.columnHeader3.Width = 160;
        // 
        // columnHeader4
        // 
        this.columnHeader4.DisplayIndex = 3;
        this.columnHeader4.Text = "Ergebnis";
        this.columnHeader4.Width = 70;
        // 
        // bAbort
        // 
        this.bAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bAbort.Location = new System.Drawing.Point(224, 9);
        this.bAbort.Name = "bAbort";
        this.bAbort.Size = new System.Drawing.Size(168, 24);
        this.bAbort.TabIndex = 10;
        this.bAbort.Text = "&Abbrechen";
        this.bAbort.UseVisualStyleBackColor = false;
        this.bAbort.Click += new System.EventHandler(this.Abort_Click);
        // 
        // pControls
        // 
        this.pControls.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
        this.pControls.Controls.Add(this.bAbort);
        this.pControls.Controls.Add(this.commitButton);
        this.pControls.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pControls.Location = new System.Drawing.Point(0, 194);
        this.pControls.Name = "pControls";
        this.pControls.Size = new System.Drawing.Size(588, 42);
        this.pControls.TabIndex = 11;
        // 
        // bDown
        // 
        this.bDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bDown.Image = (System.Drawing.Image)Resources.vista_down;
        this.bDown.Location = new System.Drawing.Point(553, 130);
        this.bDown.Name = "bDown";
        this.bDown.Size = new System.Drawing.Size(24, 24);
        this.bDown.TabIndex = 7;
        this.bDown.UseVisualStyleBackColor = false;
        this.bDown.Click += new System.EventHandler(this.Down_Click);
        // 
        // bUp
        // 
        this.bUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bUp.Image = (System.Drawing.Image)Resources.vista_up;
        this.bUp.Location = new System.Drawing.Point(553, 50);
        this.bUp.Name = "bUp";
        this.bUp.Size = new System.Drawing.Size(24, 23);
        this.bUp.TabIndex = 6;
        this.bUp.UseVisualStyleBackColor = false;
        this.bUp.Click += new System.EventHandler(this.Up_Click);
        // 
        // columnHeader5
        // 
        this.columnHeader5.Text = "Reihenfolge";
        this.columnHeader5.Width = 81;
        // 
        // btEqual
        // 
        this.btEqual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btEqual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btEqual.ForeColor = System.Drawing.Color.Green;
        this.btEqual.Location = new System.Drawing.Point(553, 90);
        this.btEqual.Name = "btEqual";
        this.btEqual.Size = new System.Drawing.Size(24, 24);
        this.btEqual.TabIndex = 12;
        this.btEqual.Text = "=";
        this.btEqual.UseVisualStyleBackColor = false;
        this.btEqual.Click += new System.EventHandler(this.Equal_Click);
        // 
        // EqualDialog
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.ClientSize = new System.Drawing.Size(588, 236);
        this.Controls.Add(this.btEqual);
        this.Controls.Add(this.pControls);
        this.Controls.Add(this.listBox);
        this.Controls.Add(this.bDown);
        this.Controls.Add(this.bUp);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EqualDialog";
        this.ShowInTaskbar = false;
        this.Text = "Ergebnisgleichheit";
        this.pControls.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Verschiebt den markierten Eintrag um einen Platz nach oben.
    /// </summary>
    private void Up_Click(object sender, System.EventArgs e)
    {
        if(listBox.SelectedItems.Count == 0)
            return;
        int index = listBox.SelectedItems[0].Index;
        // The selected row holds number 1. If it shares that number with a neighbour, every other
        // row is pushed down by one so the selection stands alone at 1, e.g. 1,1,2 with the first
        // row selected becomes 1,2,3. If it is already the only 1, there is nothing to move.
        if(GetOrderNumber(index) == 1)//is erster Eintrag komplette Ergebnisgleichheit
        {
            if(GetOrderNumber(index - 1) == GetOrderNumber(index) || GetOrderNumber(index + 1) == GetOrderNumber(index))//Schraenke Ergebnisgleichheiten
                foreach(ListViewItem listBoxEquItem in listBox.Items)
                {
                    if(!listBoxEquItem.Selected)
                        listBoxEquItem.SubItems[0].Text = (GetOrderNumber(listBoxEquItem.Index) + 1).ToString();
                }
            else
                return;
        }
        else
        {
            // Tied case: the selection keeps its number and all other rows at or after it move
            // down by one, so it ranks first within its tie. Example: 1,2,2,3 with index 2
            // selected becomes 1,3,2,4, which Sort turns into 1,2,3,4 with the selection second.
            if(GetOrderNumber(index - 1) == GetOrderNumber(index) || GetOrderNumber(index + 1) == GetOrderNumber(index))//Schraenke Ergebnisgleichheiten
                foreach(ListViewItem listBoxEquItem in listBox.Items)
                {
                    if(!listBoxEquItem.Selected && GetOrderNumber(listBoxEquItem.Index) >= GetOrderNumber(index))
                        listBoxEquItem.SubItems[0].Text = (GetOrderNumber(listBoxEquItem.Index) + 1).ToString();
                }
            else//Tausch
            {
                // Untied case: numbers are exchanged with the row above, e.g. 1,2,3 with the last
                // row selected becomes 1,3,2 before sorting.
                listBox.Items[index].SubItems[0].Text = (GetOrderNumber(index) - 1).ToString();
                listBox.Items[index - 1].SubItems[0].Text = (GetOrderNumber(index - 1) + 1).ToString();
            }
        }
        listBox.Focus();
        // Sorting uses the numeric value of the order text, so "10" follows "2".
        listBox.Sort();
    }

    /// <summary>
    /// Verschiebt den markierten Eintrag um einen Platz nach unten.
    /// </summary>
    private void Down_Click(object sender, System.EventArgs e)
    {
        if(listBox.SelectedItems.Count == 0)
            return;
        int index = listBox.SelectedItems[0].Index;
        // On the last row, a tied selection gets one more than its tie, e.g. 1,2,2 with the last
        // row selected becomes 1,2,3; an untied last row stays where it is.
        if(index == listBox.Items.Count - 1)//is letzter Eintrag komplette Ergebnisgleichheit
        {
            if(GetOrderNumber(index - 1) == GetOrderNumber(index) || GetOrderNumber(index + 1) == GetOrderNumber(index))//Schraenke Ergebnisgleichheiten
                listBox.Items[index].SubItems[0].Text = (GetOrderNumber(index) + 1).ToString();
            else
                return;
        }
        else
        {
            if(GetOrderNumber(index - 1) == GetOrderNumber(index) || GetOrderNumber(index + 1) == GetOrderNumber(index))//Schraenke Ergebnisgleichheiten
            {
                // Tied case: rows after the tie move down one first, then the selection takes the
                // freed number, so it ranks last within its tie; e.g. 1,2,2,3 with index 1
                // selected becomes 1,3,2,4.
                foreach(ListViewItem listBoxEquItem in listBox.Items)
                {
                    if(GetOrderNumber(listBoxEquItem.Index) > GetOrderNumber(index))
                        listBoxEquItem.SubItems[0].Text = (GetOrderNumber(listBoxEquItem.Index) + 1).ToString();
                }
                listBox.Items[index].SubItems[0].Text = (GetOrderNumber(index) + 1).ToString();
            }
            else//Tausch
            {
                // Untied case: numbers are exchanged with the row below.
                listBox.Items[index].SubItems[0].Text = (GetOrderNumber(index) + 1).ToString();
                listBox.Items[index + 1].SubItems[0].Text = (GetOrderNumber(index + 1) - 1).ToString();
            }
        }
        listBox.Focus();
        listBox.Sort();
    }

    /// <summary>
    /// Übernimmt die Reihenfolge
    /// </summary>
    private void CommitButton_Click(object sender, EventArgs e)
    {
        foreach(ListViewItem listBoxEquItem in listBox.Items)
        {
            int ID;
            // A start number that does not parse leaves ID at 0, as TryParse sets it on failure.
            int.TryParse(listBoxEquItem.SubItems[1].Text, out ID);
            // The row's current order text is stored for that starter, together with the fixed
            // value 990.
            DB_Starter.SetExtendedResult(ID, 990, listBoxEquItem.SubItems[0].Text);
        }
        Close();
    }

    /// <summary>
    /// Beendet den Dialog ohne eine Änderung.
    /// </summary>
    private void Abort_Click(object sender, System.EventArgs e)
    {
        // Disposes the form directly, so no order number is written.
        base.Dispose();
    }

    /// <summary>
    /// Vergibt gleiche Platzierungen.
    /// Der markiert Eintrag bekommt Platzierung des darüber stehenden Eintrags. 
    /// </summary>
    private void Equal_Click(object sender, System.EventArgs e)
    {
        if(listBox.SelectedItems.Count == 0)
            return;
        int j = listBox.SelectedItems[0].Index;
        ListViewItem row = listBox.Items[j];
        int orderNr = GetOrderNumber(j);
        // Only a row below the top whose number is not 1 and differs from the row above can be
        // merged; anything else leaves the list unchanged.
        if((j > 0) && (orderNr != 1) && (orderNr != GetOrderNumber(j - 1)))
        {
            // The selection takes the number one below its own, which equals the row above's
            // number when the numbers run without gaps.
            row.SubItems[0].Text = (int.Parse(row.SubItems[0].Text.ToString()) - 1).ToString();
            j++;
            // If the next row held the same old number, that number stays in use and nothing
            // shifts; otherwise every later row moves up by one to close the gap. Example: 1,2,3,4
            // with index 1 selected gives 1,1,2,3, while 1,2,2,3 gives 1,1,2,3 without shifting.
            if((j < listBox.Items.Count) && (orderNr != GetOrderNumber(j)))
            {
                while(j < listBox.Items.Count)
                {
                    row = listBox.Items[j];
                    row.SubItems[0].Text = (GetOrderNumber(j) - 1).ToString();
                    j++;
                }
            }
            listBox.Focus();
            listBox.Sort();
        }
    }

    /// <summary>
    /// Reihenfolgenummer des Eintrag.
    /// </summary>
    /// <param name="index">Listindex</param>
    /// <returns>Reihenfolgenummer</returns>
    private int GetOrderNumber(int index)
    {
        // An index outside the list returns -1, which never equals an order number since those are
        // at least 1, so neighbour checks at the list ends simply fail. In-range text must be an
        // integer or int.Parse throws.
        if((index < listBox.Items.Count) && (index >= 0))
        {
            return int.Parse(listBox.Items[index].SubItems[0].Text);
        }
        return -1;
    }

    /// <summary>
    /// Sortiert Eintraege aufsteigend nach der numerischen Reihenfolgenummer.
    /// </summary>
    private class OrderNumberComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // Both rows' first-cell texts are parsed as integers, and rows with equal numbers
            // compare as equal.
            int a = int.Parse(((ListViewItem)x).SubItems[0].Text);
            int b = int.Parse(((ListViewItem)y).SubItems[0].Text);
            return a.CompareTo(b);
        }
    }
}
