/*
 * A window with two read-only grid tabs, one of persons and one of clubs. The constructor wraps
 * each incoming list in a grid-list adapter, binds the adapter to its grid, and then sizes and
 * locks the columns. Column formatting must come after binding, because the columns come from the
 * bound source. When either adapter raises ListChanged, binding is resumed on both grids. Typing
 * in a grid's filter bar turns the grid's filter condition text into a column-to-value Hashtable.
 * That table goes to the adapter's Filter method, and binding is resumed so the grid shows the
 * result.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1TrueDBGrid;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects;

namespace de.allalia.Libraries.StaDaX.view
{
    /// <summary>
    /// Summary description for StammdataViewer.
    /// </summary>
    public class StammdataViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Data source of dgMember, built from the person list passed to the constructor.
        /// </summary>
        private PersonGridList personGridList;
        private ClubGridList clubGridList;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMember;
        private System.Windows.Forms.TabPage tabPageClubs;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dgMember;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dgClub;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public StammdataViewer(System.Collections.Generic.List<Person> personList, System.Collections.Generic.List<Club> clubList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Created after InitializeComponent, because SetDataBinding below needs the grids to
            // exist.
            personGridList = new PersonGridList(personList);
            clubGridList = new ClubGridList(clubList);
            
            // Both adapters share one handler, so a change in either list resumes binding on both
            // grids.
            personGridList.ListChanged += new System.ComponentModel.ListChangedEventHandler(gridList_ListChanged);
            clubGridList.ListChanged += new System.ComponentModel.ListChangedEventHandler(gridList_ListChanged);

            // An empty data member binds the adapter list itself rather than a named sub-list.
            dgMember.SetDataBinding(personGridList, "", true);
            dgClub.SetDataBinding(clubGridList, "", true);
            dgMember.ResumeBinding();
            dgClub.ResumeBinding();
            // The indexes used here assume the person grid has at least eight display columns and
            // the club grid at least two.
            FormatDataGrid();
		}

        /// <summary>
        /// Tabellen formatieren
        /// </summary>
        private void FormatDataGrid()
        {
            // Each column is widened to fit its content.
            dgMember.Splits[0].DisplayColumns[0].AutoSize();
            dgMember.Splits[0].DisplayColumns[1].AutoSize();
            dgMember.Splits[0].DisplayColumns[2].AutoSize();
            dgMember.Splits[0].DisplayColumns[3].AutoSize();
            dgMember.Splits[0].DisplayColumns[4].AutoSize();
            dgMember.Splits[0].DisplayColumns[5].AutoSize();
            dgMember.Splits[0].DisplayColumns[6].AutoSize();
            dgMember.Splits[0].DisplayColumns[7].AutoSize();
            dgClub.Splits[0].DisplayColumns[0].AutoSize();
            dgClub.Splits[0].DisplayColumns[1].AutoSize();


            // Locking every column keeps the bound cells from being edited.
            dgMember.Splits[0].DisplayColumns[0].Locked = true;
            dgMember.Splits[0].DisplayColumns[1].Locked = true;
            dgMember.Splits[0].DisplayColumns[2].Locked = true;
            dgMember.Splits[0].DisplayColumns[3].Locked = true;
            dgMember.Splits[0].DisplayColumns[4].Locked = true;
            dgMember.Splits[0].DisplayColumns[5].Locked = true;
            dgMember.Splits[0].DisplayColumns[6].Locked = true;
            dgMember.Splits[0].DisplayColumns[7].Locked = true;

            dgClub.Splits[0].DisplayColumns[0].Locked = true;
            dgClub.Splits[0].DisplayColumns[1].Locked = true;
        }


        /// <summary>
        /// Wichtig für Binding aller änderungen zur Datasource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Resumes both grids whichever list raised the event.
            dgMember.ResumeBinding();
            dgClub.ResumeBinding();
        }

        /// <summary>
        /// Graphische Filter Funktion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridPerson_Filter(object sender, System.EventArgs e)
        {
            // Example: "[Name] LIKE 'Mei*' AND [City] = 'Bonn'" splits on AND into two parts. Each
            // part becomes "[Name] | 'Mei*'" and "[City] | 'Bonn'". Splitting on the bar then
            // yields Name→Mei and City→Bonn, with brackets, quotes, asterisks and spaces stripped.
            string[] condition = ((C1.Win.C1TrueDBGrid.FilterEventArgs)e).Condition.Split(new string[] { "AND" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < condition.Length; i++)
            {
                condition[i] = condition[i].Replace("LIKE", "|").Replace("=", "|").Trim();
            }

            Hashtable ID2Data = new Hashtable();
            for (int i = 0; i < condition.Length; i++)
            {
                string[] item = condition[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // Parts that do not split into exactly two pieces are dropped. A column named
                // twice makes Hashtable.Add throw ArgumentException.
                if (item.Length == 2) ID2Data.Add(item[0].Replace("[", "").Replace("]", "").Trim(), item[1].Replace("'", "").Replace("*", "").Trim());
            }
            ((PersonGridList)dgMember.DataSource).Filter(ID2Data);
            // Rebinds so the grid shows the list as filtered by the adapter.
            dgMember.ResumeBinding();
        }

        /// <summary>
        /// Graphische Filter Funktion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridClub_Filter(object sender, System.EventArgs e)
        {
            // Same parsing as the person handler, applied to the club grid's filter bar.
            string[] condition = ((C1.Win.C1TrueDBGrid.FilterEventArgs)e).Condition.Split(new string[] { "AND" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < condition.Length; i++)
            {
                condition[i] = condition[i].Replace("LIKE", "|").Replace("=", "|").Trim();
            }

            Hashtable ID2Data = new Hashtable();
            for (int i = 0; i < condition.Length; i++)
            {
                string[] item = condition[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (item.Length == 2) ID2Data.Add(item[0].Replace("[", "").Replace("]", "").Trim(), item[1].Replace("'", "").Replace("*", "").Trim());
            }
            ((ClubGridList)dgClub.DataSource).Filter(ID2Data);
            dgClub.ResumeBinding();
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StammdataViewer));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMember = new System.Windows.Forms.TabPage();
            this.dgMember = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tabPageClubs = new System.Windows.Forms.TabPage();
            this.dgClub = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tabControl1.SuspendLayout();
            this.tabPageMember.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMember)).BeginInit();
            this.tabPageClubs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgClub)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageMember);
            this.tabControl1.Controls.Add(this.tabPageClubs);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(846, 464);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageMember
            // 
            this.tabPageMember.Controls.Add(this.dgMember);
            this.tabPageMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageMember.Location = new System.Drawing.Point(4, 25);
            this.tabPageMember.Name = "tabPageMember";
            this.tabPageMember.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMember.Size = new System.Drawing.Size(838, 435);
            this.tabPageMember.TabIndex = 0;
            this.tabPageMember.Text = "Mitglieder";
            this.tabPageMember.UseVisualStyleBackColor = true;
            // 
            // dgMember
            // 
            this.dgMember.AllowColSelect = false;
            this.dgMember.AlternatingRows = true;
            this.dgMember.CaptionHeight = 17;
            this.dgMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMember.FilterBar = true;
            this.dgMember.GroupByCaption = "Drag a column header here to group by that column";
            this.dgMember.Images.Add(((System.Drawing.Image)(resources.GetObject("dgMember.Images"))));
            this.dgMember.Location = new System.Drawing.Point(3, 3);
            this.dgMember.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.dgMember.Name = "dgMember";
            this.dgMember.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dgMember.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dgMember.PreviewInfo.ZoomFactor = 75D;
            this.dgMember.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dgMember.PrintInfo.PageSettings")));
            this.dgMember.RowHeight = 15;
            this.dgMember.Size = new System.Drawing.Size(832, 429);
            this.dgMember.TabIndex = 0;
            this.dgMember.Text = "c1TrueDBGrid1";
            this.dgMember.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.dataGridPerson_Filter);
            this.dgMember.PropBag = resources.GetString("dgMember.PropBag");
            // 
            // tabPageClubs
            // 
            this.tabPageClubs.Controls.Add(this.dgClub);
            this.tabPageClubs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageClubs.Location = new System.Drawing.Point(4, 25);
            this.tabPageClubs.Name = "tabPageClubs";
            this.tabPageClubs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageClubs.Size = new System.Drawing.Size(838, 435);
            this.tabPageClubs.TabIndex = 1;
            this.tabPageClubs.Text = "Vereine";
            this.tabPageClubs.UseVisualStyleBackColor = true;
            // 
            // dgClub
            // 
            this.dgClub.AllowColSelect = false;
            this.dgClub.AlternatingRows = true;
            this.dgClub.CaptionHeight = 17;
            this.dgClub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgClub.FilterBar = true;
            this.dgClub.GroupByCaption = "Drag a column header here to group by that column";
            this.dgClub.Images.Add(((System.Drawing.Image)(resources.GetObject("dgClub.Images"))));
            this.dgClub.Location = new System.Drawing.Point(3, 3);
            this.dgClub.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.dgClub.Name = "dgClub";
            this.dgClub.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dgClub.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dgClub.PreviewInfo.ZoomFactor = 75D;
            this.dgClub.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dgClub.PrintInfo.PageSettings")));
            this.dgClub.RowHeight = 15;
            this.dgClub.Size = new System.Drawing.Size(832, 429);
            this.dgClub.TabIndex = 1;
            this.dgClub.Text = "c1TrueDBGrid1";
            this.dgClub.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.dataGridClub_Filter);
            this.dgClub.PropBag = resources.GetString("dgClub.PropBag");
            // 
            // StammdataViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 464);
            this.Controls.Add(this.tabControl1);
            this.Name = "StammdataViewer";
            this.Text = "Stammdaten-Ansicht";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tabControl1.ResumeLayout(false);
            this.tabPageMember.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMember)).EndInit();
            this.tabPageClubs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgClub)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
