/*
 * A WinForms result-criterion panel with ID 990 that keeps no values of its own. Its one button
 * looks up starters in the loaded contest who share the current end result. It opens a
 * manual-ordering dialog only when one of them is already marked as fully equal or manually
 * placed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ResultCriterias
{
    public class R990_ManualEvaluation : UserControl, IResultCriteriaComponent
    {
        private IContainer components;
        private Label lblHeader;
        private Button btSetManualPlace;

        public int ID => 990;

        public ResultInputSingle ResultInputSingle { get; set; }

        public R990_ManualEvaluation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Save and load are empty, so this criterion stores nothing for the given sid.
        /// </summary>
        public void SaveValues(int sid)
        {
        }

        public void LoadValues(int sid)
        {
        }

        /// <summary>
        /// Passes any end result, including zero or negative values.
        /// </summary>
        public bool ValidateValues(double endresult)
        {
            return true;
        }

        private void SetManualPlace_Click(object sender, EventArgs e)
        {
            // An end result of zero or less counts as no result, so no lookup runs.
            if (ResultInputSingle.EndResult <= 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Kein Ergebnis vorhanden.");
                return;
            }

            List<Starter2> ss = db.DB_Starter.GetSameResults(ResultInputSingle.LoadedContest.CON_ID, ResultInputSingle.EndResult);

            bool diff = false;

            // Stops at the first flagged starter. For example, three tied starters with no equal
            // SIDs and no manual flag show the alert instead of the dialog.
            foreach (Starter2 s in ss)
            {
                if (s.FullEqualSIDs.Count > 0 || s.EqualPlaceManually)
                {
                    diff = true;
                    break;
                }
            }

            if (diff)
            {
                EqualDialog ed = new EqualDialog(ss);
                // The dialog is modal and owned by this control.
                ed.ShowDialog(this);
            }
            else
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert("Es wurden keine ergebnisgleichen Starter gefunden.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.btSetManualPlace = new Button();
            this.SuspendLayout();
            //
            // lblHeader
            //
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(120, 13);
            this.lblHeader.TabIndex = 57;
            this.lblHeader.Text = "Wertungskriterium 7";
            //
            // btSetManualPlace
            //
            this.btSetManualPlace.Location = new Point(15, 39);
            this.btSetManualPlace.Name = "btSetManualPlace";
            this.btSetManualPlace.Size = new Size(195, 23);
            this.btSetManualPlace.TabIndex = 58;
            this.btSetManualPlace.Text = "Manuelles Setzen der Rangfolge";
            this.btSetManualPlace.UseVisualStyleBackColor = true;
            this.btSetManualPlace.Click += new EventHandler(this.SetManualPlace_Click);
            //
            // R990_ManualEvaluation
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btSetManualPlace);
            this.Controls.Add(this.lblHeader);
            this.Name = "R990_ManualEvaluation";
            this.Size = new Size(641, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
