/*
 * Builds a Word document from medal tables and result rows that are handed in at construction,
 * then saves it under a name the user picks in a save dialog. Export asks for the file name first
 * and returns before starting Word if the dialog is not confirmed. It then creates Word through
 * COM, opens a document from a template and inserts text piece by piece at a running character
 * offset. A Monitor is advanced once per stage. Dispose empties and drops the row list, so it must
 * come after Export.
 */
using System;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Libraries.Properties;
using System.Runtime.InteropServices;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.MSWord 
{
	internal class WDResultBook 
	{
		/// <summary>
		/// Created once in the constructor; Export reads the chosen name back from its FileName
		/// when saving.
		/// </summary>
		private SaveFileDialog fdWdSaveFile;
		private List<IPrintRow> alPrintRows;
		private List<MedalTableEntry> medalSingleList;
		private List<MedalTableEntry> medalTeamList;
		private List<MedalTableEntry> medalYouthList;

		public WDResultBook(List<IPrintRow> alPrintRows, List<MedalTableEntry> medalSingleList, List<MedalTableEntry> medalTeamList, List<MedalTableEntry> medalYouthList)
		{
			this.medalSingleList = medalSingleList;
			this.medalTeamList = medalTeamList;
			this.medalYouthList = medalYouthList;
			this.alPrintRows = alPrintRows;
			fdWdSaveFile = new SaveFileDialog();
			// Only .doc is offered as the file type.
			fdWdSaveFile.Filter = "Word-Dateien|*.doc";
			fdWdSaveFile.Title = "Geben Sie einen Dateinamen an...";
		}

		/// <summary>
		/// owner may be null; the dialog then opens without an owner and the monitor is initialised
		/// but never shown.
		/// </summary>
		public void Export(Form owner)
		{
			DialogResult result;
			if (owner != null)
			{
				result = fdWdSaveFile.ShowDialog(owner);
			}
			else
			{
				result = fdWdSaveFile.ShowDialog();
			}
			if (result != DialogResult.OK) return;

			// The step total is rows + 6: two for starting Word and creating the document, one per
			// non-empty medal list (up to three), one per row and one before saving. For example,
			// 10 rows and all three medal lists give 16 steps.
			Monitor moni = new Monitor();
			if (owner != null)
			{
				moni.Init("Daten werden nach Word exportiert...", alPrintRows.Count + 6, owner);
				moni.Show();
				moni.Refresh();
			}else
			{
				moni.Init("Daten werden nach Word exportiert...", alPrintRows.Count + 6, null);
			}
			// Creates the COM server from its class ID and casts it to Word.Application.
			Word.Application app = (Word.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
			moni.PerformStep();

			// Type.Missing is passed by ref for every optional COM parameter that is left at
			// Word's default.
			object o = System.Type.Missing;

			// The template is loaded from the configured source folder.
			object templ = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source")+@"\wdTmplt.dot";
			Document doc = app.Documents.Add(ref templ, ref o, ref o, ref o);
			moni.PerformStep();

			// pos is an object because Range takes ref object arguments. Each write inserts at the
			// empty range [pos,pos] and then moves pos on by the string length, so pieces follow
			// one another in order. The first medal heading is 1+23+1+39 = 64 characters long, so
			// pos goes from 0 to 64.
			object pos = 0;
			Range r;
			string zi;
			// Set by a title row and cleared after bold has been applied, so it never carries over
			// to the next row.
			bool _bold = false;
			// Skipped for a null or empty list; its monitor step is then skipped too.
			if (medalSingleList != null && medalSingleList.Count > 0) 
			{
				zi="";
				r = doc.Range(ref pos, ref pos);
				zi+="\n";
				zi += "Medaillenspiegel Einzel";
				zi += "\n";
				zi+="Vereinsname \tGold,Silber,Bronze,Gesamt\n";
				r.Text = zi;
				// Bold is set on this heading range only; each entry below is written through a
				// new range.
				r.Font.Bold = 1;
				pos=(int)pos + zi.Length;
			
				foreach (MedalTableEntry tab in medalSingleList)
				{
					zi="";
					r = doc.Range(ref pos, ref pos);
					// PrintWord supplies the entry text, and one newline is added per entry.
					zi = tab.PrintWord();
					zi += "\n";
					r.Text = zi;
					pos=(int)pos + zi.Length;
				}
				moni.PerformStep();
			}

			if (medalTeamList != null && medalTeamList.Count > 0) 
			{
				zi="";
				r = doc.Range(ref pos, ref pos);
				zi+="\n";
				zi += "Medaillenspiegel Mannschaft";
				zi += "\n";
				zi+="Vereinsname \tGold,Silber,Bronze,Gesamt\n";
				r.Text = zi;
				r.Font.Bold = 1;
				pos=(int)pos + zi.Length;
			
				foreach (MedalTableEntry tab in medalTeamList)
				{
					zi="";
					r = doc.Range(ref pos, ref pos);
					zi = tab.PrintWord();
					zi += "\n";
					r.Text = zi;
					pos=(int)pos + zi.Length;
				}
				moni.PerformStep();
			}

			if (medalYouthList != null && medalYouthList.Count > 0) 
			{
				zi="";
				r = doc.Range(ref pos, ref pos);
				zi+="\n";
				zi += "Medaillenspiegel Jugend";
				zi += "\n";
				zi+="Vereinsname \tGold,Silber,Bronze,Gesamt\n";
				r.Text = zi;
				r.Font.Bold = 1;
				pos=(int)pos + zi.Length;
			
				foreach (MedalTableEntry tab in medalYouthList)
				{
					zi="";
					r = doc.Range(ref pos, ref pos);
					zi = tab.PrintWord();
					zi += "\n";
					r.Text = zi;
					pos=(int)pos + zi.Length;
				}
				moni.PerformStep();
			}

			// Each row becomes one line. BlankRow, DividerRow and any other unmatched type leave
			// zi empty, so they write only the newline.
			foreach (IPrintRow iprow in alPrintRows)
			{
				zi="";
				r = doc.Range(ref pos, ref pos);
				if (iprow is ContestTitleRow)
				{
					// Adds a blank line before a title unless the title is the very first text in
					// the document.
					if ((int)pos != 0) zi+="\n";

					zi += ((ContestTitleRow)iprow).PrintText2;
					_bold = true;
				}
				else if (iprow is BlankRow) 
				{
				}
				else if (iprow is DividerRow) 
				{
				}
				else if (iprow is StarterRow) 
				{
					zi+=((StarterRow)iprow).Place+"\t";
					zi+=((StarterRow)iprow).Starter.Name+"\t";
					zi+=((StarterRow)iprow).Starter.Club.Label+"\t";
					// Series values are joined with ", ", in the same form TeamRow builds by hand
					// below.
					string serstr = string.Join(", ", ((StarterRow)iprow).Starter.Series);
					zi+=serstr+"\t";
					zi+=((StarterRow)iprow).Starter.Result.ToString();
				}
				else if (iprow is FinalRow) 
				{
					// Shots are formatted "#0.0" and each is followed by two spaces, so a shot of
					// 9 becomes 9.0 (the separator follows the current culture). The final and
					// full results follow, separated by tabs.
					string xfinal = "\tFinale: ";
					foreach (decimal fin in ((FinalRow)iprow).Shots)
					{
						try 
						{
							xfinal += fin.ToString("#0.0") + "  ";
						}
						catch 
						{
						}
					}
					xfinal += "\t" + ((FinalRow)iprow).FinalResult.ToString("#0.0");
					xfinal +=" \t";
					xfinal += ((FinalRow)iprow).FullResult.ToString("#0.0");
					zi=xfinal;
				}
				else if (iprow is TeamRow)
				{
					// The team name and number are separated by a space, and the series are joined
					// manually with ", ", with no separator after the last one.
					TeamRow _tmr = (TeamRow)iprow;
					zi+=_tmr.Place+"\t";
					zi+=_tmr.TeamName + " " + _tmr.TeamNo.ToString() + "\t";
					string ss="";
					for (int i=0; i < _tmr.Series.Count; i++)
					{
						ss+=_tmr.Series[i].ToString();
						if (i < _tmr.Series.Count -1) ss+=", ";
					}
					zi+=ss+"\t";
					zi+=_tmr.Result.ToString();
				}
				else if (iprow is TeamStarterRow) 
				{
					TeamStarterRow _tss = (TeamStarterRow)iprow;
					zi+="\t"+_tss.PrintText;
				}
				// Every row ends with a newline, whatever its type.
				zi+="\n";
				r.Text = zi;
				// Bold covers the whole inserted title range, including its newline.
				if (_bold)
				{
					r.Font.Bold=1;
					_bold = false;
				}
				pos=(int)pos + zi.Length;
				moni.PerformStep();
			}

			moni.PerformStep();
			
			{
				// Saves with only the file name; every other SaveAs argument is Missing.
				object fileName = fdWdSaveFile.FileName;
				doc.SaveAs(ref fileName, ref o, ref o, ref o, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
			}

			moni.Finish();
			// Word is shown and not quit, so it stays open with the saved document after the
			// reference is dropped.
			app.Visible=true;

			app = null;
		}

		/// <summary>
		/// Clear empties the same list object that was passed to the constructor, so the caller's
		/// list becomes empty too.
		/// </summary>
		public void Dispose()
		{
			fdWdSaveFile.Dispose();
			alPrintRows.Clear();
			alPrintRows = null;
		}

	}
}
