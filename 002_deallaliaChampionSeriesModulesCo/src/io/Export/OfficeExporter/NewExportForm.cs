/*
 * Modal dialog that asks whether a new Office export runs per contest or per club, and passes that
 * choice to the exporter it was given when OK is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.OfficeExporter
{
	/// <summary>
	/// Auswahl der Art eines neuen Exports (je Wettkampf oder je Verein); setzt den Typ im
	/// Exporter, der damit seine Eingabefelder leert und freigibt.
	/// </summary>
	public class NewExportForm : Form
	{
		/// <summary>
		/// Receives the chosen type in Ok_Click. Cancel or closing the window never calls SetType
		/// on it.
		/// </summary>
		private readonly OfficeExporter exporter;
		private readonly RadioButton rbContests;
		private readonly RadioButton rbClubs;

		public NewExportForm(OfficeExporter exporter)
		{
			this.exporter = exporter;

			Text = "Neuer Export";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(300, 130);

			// Per contest is checked at the start, so pressing OK straight away yields
			// TYPE_CONTESTS.
			rbContests = new RadioButton { Text = "Export je Wettkampf", Location = new Point(20, 15), AutoSize = true, Checked = true };
			rbClubs = new RadioButton { Text = "Export je Verein", Location = new Point(20, 45), AutoSize = true };
			// On OK, the form's DialogResult is set and the Click handler below also runs, so the
			// type is already set when ShowDialog returns OK.
			Button btOk = new Button { Text = "OK", Location = new Point(120, 90), DialogResult = DialogResult.OK };
			Button btCancel = new Button { Text = "Abbrechen", Location = new Point(205, 90), DialogResult = DialogResult.Cancel };
			btOk.Click += Ok_Click;

			Controls.AddRange(new Control[] { rbContests, rbClubs, btOk, btCancel });
			AcceptButton = btOk;
			CancelButton = btCancel;
		}

		private void Ok_Click(object sender, EventArgs e)
		{
			// There are only two radio buttons, so anything other than "per club" maps to
			// TYPE_CONTESTS.
			exporter.SetType(rbClubs.Checked ? OfficeExporter.TYPE_CLUBS : OfficeExporter.TYPE_CONTESTS);
			Close();
		}
	}
}
