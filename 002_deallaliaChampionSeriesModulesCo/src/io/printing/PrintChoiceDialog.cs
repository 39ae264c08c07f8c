using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing
{
	/// <summary>
	/// Gemeinsamer Rahmen der Druckdialoge des Menüs: eine Auswahlliste (Wettbewerbe, Vereine...)
	/// und eine Leiste mit den Druckknöpfen, die die einzelnen Dialoge anlegen.
	/// </summary>
	public class PrintChoiceDialog : Form
	{
		protected readonly CheckedListBox clbChoice;
		protected readonly Panel pOptions;
		private readonly FlowLayoutPanel pNavigation;
		private readonly Label lChoice;

		protected PrintChoiceDialog(string title, string choiceTitle)
		{
			Text = title;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(560, 440);

			pNavigation = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 42, Padding = new Padding(6), FlowDirection = FlowDirection.RightToLeft };
			pOptions = new Panel { Dock = DockStyle.Bottom, Height = 0 };
			lChoice = new Label { Text = choiceTitle, Dock = DockStyle.Top, Height = 22, Padding = new Padding(6, 4, 0, 0) };
			clbChoice = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
			Controls.Add(clbChoice);
			Controls.Add(lChoice);
			Controls.Add(pOptions);
			Controls.Add(pNavigation);

			if (ModuleContext.Instance != null && ModuleContext.Instance.ColorControl != null)
				pNavigation.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			AddButton("Schließen", (s, e) => Close());
			AddButton("Alle wählen", (s, e) =>
			{
				for (int i = 0; i < clbChoice.Items.Count; i++)
					clbChoice.SetItemChecked(i, true);
			});
		}

		/// <summary>
		/// Legt einen Knopf in der Leiste an (von rechts nach links).
		/// </summary>
		protected Button AddButton(string text, EventHandler click)
		{
			Button bt = new Button { Text = text, AutoSize = true, Height = 28, FlatStyle = FlatStyle.Flat };
			bt.Click += click;
			pNavigation.Controls.Add(bt);
			return bt;
		}

		/// <summary>
		/// Legt ein Optionsfeld unter der Auswahlliste an.
		/// </summary>
		protected CheckBox AddOption(string text, bool check)
		{
			CheckBox cb = new CheckBox { Text = text, Checked = check, AutoSize = true, Location = new Point(8, 4 + pOptions.Controls.Count * 22) };
			pOptions.Controls.Add(cb);
			pOptions.Height = 8 + pOptions.Controls.Count * 22;
			return cb;
		}

		protected void SetItems(IEnumerable items)
		{
			clbChoice.Items.Clear();
			foreach (object o in items)
				clbChoice.Items.Add(o, false);
		}

		/// <summary>
		/// Die angehakten Einträge.
		/// </summary>
		public List<T> GetChecked<T>()
		{
			List<T> result = new List<T>();
			foreach (object o in clbChoice.CheckedItems)
				result.Add((T)o);
			return result;
		}

		/// <summary>
		/// Hakt die Einträge an, für die select zutrifft.
		/// </summary>
		public void Check(Predicate<object> select)
		{
			for (int i = 0; i < clbChoice.Items.Count; i++)
				clbChoice.SetItemChecked(i, select(clbChoice.Items[i]));
		}

		/// <summary>
		/// Meldet eine leere Auswahl und gibt dann false zurück.
		/// </summary>
		protected bool HasChoice()
		{
			if (clbChoice.CheckedItems.Count > 0)
				return true;
			ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Bitte treffen Sie eine Auswahl.");
			return false;
		}

		/// <summary>
		/// Fragt nach der PDF-Datei und schreibt die Liste hinein.
		/// </summary>
		protected void SavePdf(ListPrint print, string fileName)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.FileName = fileName;
				dialog.DefaultExt = "pdf";
				dialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					print.SavePdf(dialog.FileName);
			}
		}

		/// <summary>
		/// Teilt eine Liste in Seiten zu höchstens size Einträgen.
		/// </summary>
		public static List<List<T>> Split<T>(List<T> list, int size)
		{
			List<List<T>> pages = new List<List<T>>();
			for (int i = 0; i < list.Count; i += size)
				pages.Add(list.GetRange(i, Math.Min(size, list.Count - i)));
			return pages;
		}
	}
}
