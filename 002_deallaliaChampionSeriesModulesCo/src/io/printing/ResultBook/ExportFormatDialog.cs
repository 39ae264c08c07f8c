using de.allalia.ChampionSeries.Modules.Configurator.io.Export;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.winforms.ModuleGui.ResultBook
{
	/// <summary>
	/// Auswahl des Exportformats für das Ergebnisheft. Die Wahl geht über
	/// IExportFormatParentInterface.SetExportFormat an den Aufrufer: 1 Word, 2 Excel, 3 HTML,
	/// 4 Word (alternativ).
	/// </summary>
	public class ExportFormatDialog : Form
	{
		private readonly RadioButton[] _formats;
		private readonly Button btOk;
		private readonly Button btAbort;

		public ExportFormatDialog()
		{
			Text = "Exportformat wählen";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(260, 170);

			string[] labels = { "Word", "Excel", "HTML", "Word (9er-Zeilen alternativ)" };
			_formats = new RadioButton[labels.Length];
			for (int i = 0; i < labels.Length; i++)
			{
				_formats[i] = new RadioButton { Text = labels[i], Location = new Point(16, 12 + i * 26), AutoSize = true, Checked = i == 0 };
				Controls.Add(_formats[i]);
			}
			btOk = new Button { Text = "Exportieren", Location = new Point(16, 128), Size = new Size(100, 26), DialogResult = DialogResult.OK };
			btAbort = new Button { Text = "Abbrechen", Location = new Point(140, 128), Size = new Size(100, 26), DialogResult = DialogResult.Abort };
			Controls.Add(btOk);
			Controls.Add(btAbort);
			AcceptButton = btOk;
			CancelButton = btAbort;
		}

		/// <summary>
		/// Zeigt den Dialog; bei OK wird das gewählte Format an parent gemeldet. Abbrechen oder
		/// Schließen gibt DialogResult.Abort zurück.
		/// </summary>
		internal DialogResult ShowExportFormatDialog(IExportFormatParentInterface parent)
		{
			DialogResult result = ShowDialog();
			if (result != DialogResult.OK)
				return DialogResult.Abort;
			parent.SetExportFormat(SelectedFormat);
			return result;
		}

		/// <summary>
		/// Das gewählte Format (1 bis 4).
		/// </summary>
		internal int SelectedFormat
		{
			get
			{
				for (int i = 0; i < _formats.Length; i++)
					if (_formats[i].Checked)
						return i + 1;
				return -1;
			}
		}
	}
}
