namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export.OfficeExporter
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class OfficeExporter : Form
	{
		private SaveFileDialog fdSaveFile;
		
		private static OfficeExporter instance;

        private String tempInsertString;
        private int tempInsertPosition;

		private IContainer components;

		public static void ShowInstance(Form owner)
		{
			if (instance == null)
			{
				instance = new OfficeExporter {Owner = owner, StartPosition = FormStartPosition.Manual};
				instance.SetType(TYPE_NONE);
				instance.Show();
			}
			else
			{
				instance.SetType(TYPE_NONE);
				instance.Show();
				instance.BringToFront();
			}

			int formX = Math.Max(owner.Left + (owner.Width - instance.Width) / 2, 0);
			int formY = Math.Max(owner.Top + (owner.Height - instance.Height) / 2, 0);
			instance.Location = new Point(formX, formY);
		}

		private string sFilePath = ""; //Pfad und Name der aktuellen Datei, falls vorhanden.

		public const int TYPE_NONE = 0;
		public const int TYPE_CONTESTS = 1;
		public const int TYPE_CLUBS = 2;
		int exportType;

		private readonly ExportGenerator exportGenerator = new ExportGenerator();
		
		//Beinhalten die Export-Zeilen der jeweiligen Textboxen
		readonly System.Collections.Generic.List<string> alTitleLines = new System.Collections.Generic.List<string>();
		readonly System.Collections.Generic.List<string> alStarterLines = new System.Collections.Generic.List<string>();
		readonly System.Collections.Generic.List<string> alTeamLines = new System.Collections.Generic.List<string>();

		public OfficeExporter()
		{
			//
			// Required by the Windows Form Designer
			//
			InitializeComponent();

			tbTitle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			tbStarterData.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			tbTeamData.BackColor = ModuleContext.Instance.ColorControl.BackColor;

		}

		public void SetType(int type)
		{
			sFilePath = ""; //Beim Setzten des Types, verweist die Datei auf nichts, also wird noch nie im gleichen Formular gespeichert

			exportType = type;
			
			tbStarterData.Clear();
			tbTitle.Clear();
			tbTeamData.Clear();
			
			
			switch
				(exportType)
			{
				case TYPE_NONE :
					tbStarterData.Enabled = false;
					tbTitle.Enabled = false;
					tbTeamData.Enabled = false;
					toolStripStarter.Enabled = false;
					toolStripTeams.Enabled = false;
					toolStripTitle.Enabled = false;

					btExcelExport.Enabled = false;
					btWordExport.Enabled = false;
					btTxtEport.Enabled = false;
					break;

				case TYPE_CONTESTS :
					tbStarterData.Enabled = true;
					tbTitle.Enabled = true;
					tbTeamData.Enabled = true;
					toolStripStarter.Enabled = true;
					toolStripTeams.Enabled = true;
					toolStripTitle.Enabled = true;

					menuClub.Visible = false;
					menuWK.Visible = true;

					btExcelExport.Enabled = true;
					btWordExport.Enabled = true;
					btTxtEport.Enabled = true;
					break;

				case TYPE_CLUBS:
					tbStarterData.Enabled = true;
					tbTitle.Enabled = true;
					toolStripStarter.Enabled = true;
					toolStripTitle.Enabled = true;
					toolStripTeams.Enabled = true;
					tbTeamData.Enabled = true;

					menuClub.Visible = true;
					menuWK.Visible = false;

					btExcelExport.Enabled = true;
					btWordExport.Enabled = true;
					btTxtEport.Enabled = true;
					break;
			}
		}

		#region Titel-Zeile einfügen
		private void MenuItemWKRegel_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$WKRegel");
		}

		private void MenuItemWKBezeichnung_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$WKBezeichnung");
		}

		private void MenuItemWKOrt_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$WKOrt");
		}

        private void MenuItemWKDatum_Click(object sender, EventArgs e)
        {
            InsertDynamicTitleField("$WKDatum");
        }

        private void MenuItemWKSumStarter_Click(object sender, EventArgs e)
		{
            InsertDynamicTitleField("$WKAnzStarter");
		}

        private void MenuItemWKSumTeams_Click(object sender, EventArgs e)
		{
            InsertDynamicTitleField("$WKAnzMannschaft");
		}
		#endregion
		#region Starter einfügen

		private void MenuItemStName_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterVorNachName");
		}

		private void MenuItemStVorname_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterVorName");
		}

		private void MenuItemStNachname_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterNachName");
		}

		private void MenuItemStGebDat_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterGebDat");
		}

		private void MenuItemStWKP_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterWKP");
		}

		private void MenuItemStVerein_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterVerein");
		}

		private void MenuItemStStartNr_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartNr");
		}

		private void MenuItemStErgebnis_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterErgebnis");
		}

        private void MenuItemStFinalergebnis_Click(object sender, EventArgs e)
        {
            InsertDynamicStarterField("$StarterFinalErgebnis");
        }

		private void MenuItemStWKRegel_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterWKRegel");
		}

		private void MenuItemStWKBezeichnung_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterWKBezeichnung");
		}

		private void MenuItemStKlassenNr_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterKlassenNr");
		}

		private void MenuItemStKlassenBezeichnung_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterKlassenBezeichnung");
		}

		private void MenuItemStDiziplinNr_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterDisziNr");
		}

		private void MenuItemStDisziplinBezeichnung_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterDisziBezeichnung");
		}

		private void MenuItemStVorergebnis_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterVorergebnis");
		}

		private void MenuItemStStartdate1_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartdatum1");
		}

		private void MenuItemStStarttime1_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartzeit1");
		}

		private void MenuItemStStartStand1_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartStand1");
		}

		private void MenuItemStStartdate2_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartdatum2");
		}

		private void MenuItemStStarttime2_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartzeit2");
		}

		private void MenuItemStStartStand2_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterStartStand2");
		}

		private void MenuItemStWMLevel_Click(object sender, EventArgs e)
		{
			InsertDynamicStarterField("$StarterWMLevel");
		}

		#endregion
		#region Club einfügen

		private void MenuItemClubName_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$ClubName");
		}

		private void MenuItemClubNr_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$ClubNr");
		}

		private void MenuItemClubAnschrift_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$ClubAnschrift");
		}

		private void MenuItemClubMemberCount_Click(object sender, EventArgs e)
		{
			InsertDynamicTitleField("$ClubAnzMitglieder");
		}

        private void MenuItemClubStarterCount_Click(object sender, EventArgs e)
		{
            InsertDynamicTitleField("$ClubAnzStarter");
		}

        private void MenuItemClubTeamCount_Click(object sender, EventArgs e)
		{
            InsertDynamicTitleField("$ClubAnzMannschaft");
		}

		#endregion
		#region Team einfügen

		private void MenuItemTeamName_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftName");
		}

        private void MenuItemTeamWKDatum_Click(object sender, EventArgs e)
        {
            InsertDynamicTeamField("$MannschaftStartdatum");
        }

		private void MenuItemTeamRegel_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftWKRegel");
		}

		private void MenuItemTeamWKBezeichnung_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftWKBezeichnung");
		}

		private void MenuItemTeamMembers_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftMitglieder");
		}

		private void MenuItemTeamStartNr_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftStartNr");
		}

		private void MenuItemTeamErgebnis_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftErgebnis");
		}

		private void MenuItemTeamVorergebnis_Click(object sender, EventArgs e)
		{
			InsertDynamicTeamField("$MannschaftVorergebnis");
		}

		#endregion

		#region Export starten

        /// <summary>
        /// Handle the Word export
        /// </summary>
        private void WordExport_Click(object sender, EventArgs e)
		{
			System.Collections.Generic.List<data.Contest> clist = null;
			System.Collections.Generic.List<global::de.allalia.ChampionSeries.Framework.Objects.StaticData.Club> aclist = null;

			switch (exportType)
			{
				case TYPE_CONTESTS:
					var cs = new view.controlforms.ContestChooser();
					clist = cs.GetContests();
					cs.Dispose();
					if (clist.Count == 0)
					{
						return;
					}
					break;

				default:
					var cl = new view.controlforms.ClubChooser();
					aclist = cl.GetClubs();
					cl.Dispose();
					if (aclist.Count == 0)
					{
						return;
					}
					break;
			}

			fdSaveFile = new SaveFileDialog
							 {
								 Filter = "Word-Dateien|*.doc",
								 Title = "Geben Sie einen Dateinamen an..."
							 };

			if (fdSaveFile.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			alStarterLines.Clear();
			alTeamLines.Clear();
			alTitleLines.Clear();

			foreach (string str in tbTeamData.Lines)
			{
				alTeamLines.Add(str);
			}
			
			foreach (string str in tbStarterData.Lines)
			{
				alStarterLines.Add(str);
			}
			
			foreach (string str in tbTitle.Lines)
			{
				alTitleLines.Add(str);
			}

			if (exportType == TYPE_CONTESTS)
			{
				exportGenerator.GenerateWordModeContest(clist, this, fdSaveFile.FileName, alTitleLines, alStarterLines, alTeamLines);
			}
			else
			{
                exportGenerator.GenerateWordModeClub(aclist, this, fdSaveFile.FileName, alTitleLines, alStarterLines, alTeamLines);
			}
		}


        /// <summary>
        /// Handle the text export
        /// </summary>
        private void TxtEport_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<data.Contest> clist = null;
            System.Collections.Generic.List<global::de.allalia.ChampionSeries.Framework.Objects.StaticData.Club> aclist = null;

            switch (exportType)
            {
                case TYPE_CONTESTS:
                    var cs = new view.controlforms.ContestChooser();
                    clist = cs.GetContests();
                    cs.Dispose();
                    if (clist.Count == 0)
                    {
                        return;
                    }
                    break;

                default:
                    var cl = new view.controlforms.ClubChooser();
                    aclist = cl.GetClubs();
                    cl.Dispose();
                    if (aclist.Count == 0)
                    {
                        return;
                    }
                    break;
            }

            fdSaveFile = new SaveFileDialog
            {
                Filter = "Text-Dateien|*.txt",
                Title = "Geben Sie einen Dateinamen an..."
            };

            if (fdSaveFile.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            alStarterLines.Clear();
            alTeamLines.Clear();
            alTitleLines.Clear();

            foreach (string str in tbTeamData.Lines)
            {
                alTeamLines.Add(str);
            }

            foreach (string str in tbStarterData.Lines)
            {
                alStarterLines.Add(str);
            }

            foreach (string str in tbTitle.Lines)
            {
                alTitleLines.Add(str);
            }

            if (exportType == TYPE_CONTESTS)
            {
                this.exportGenerator.GenerateTxtModeContest(clist, this, fdSaveFile.FileName, alTitleLines, alStarterLines,
                    alTeamLines);
            }
            else
            {
                this.exportGenerator.GenerateTxtModeClub(aclist, this, fdSaveFile.FileName, alTitleLines, alStarterLines,
                    alTeamLines);
            }
        }


        /// <summary>
        /// Handle the Excel export
        /// </summary>
        private void ExcelExport_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<data.Contest> clist = null;
            System.Collections.Generic.List<global::de.allalia.ChampionSeries.Framework.Objects.StaticData.Club> aclist = null;

            switch (exportType)
            {
                case TYPE_CONTESTS:
                    var cs = new view.controlforms.ContestChooser();
                    clist = cs.GetContests();
                    cs.Dispose();
                    if (clist.Count == 0)
                    {
                        return;
                    }
                    break;

                default:
                    var cl = new view.controlforms.ClubChooser();
                    aclist = cl.GetClubs();
                    cl.Dispose();
                    if (aclist.Count == 0)
                    {
                        return;
                    }
                    break;
            }

            fdSaveFile = new SaveFileDialog
            {
                Filter = "Excel-Dateien|*.xlsx",
                Title = "Geben Sie einen Dateinamen an..."
            };

            if (fdSaveFile.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            alStarterLines.Clear();
            alTeamLines.Clear();
            alTitleLines.Clear();

            foreach (string str in tbTeamData.Lines)
            {
                alTeamLines.Add(str);
            }

            foreach (string str in tbStarterData.Lines)
            {
                alStarterLines.Add(str);
            }

            foreach (string str in tbTitle.Lines)
            {
                alTitleLines.Add(str);
            }

            if (exportType == TYPE_CONTESTS)
            {
                this.exportGenerator.GenerateExcelModeContest(clist, this, fdSaveFile.FileName, alTitleLines, alStarterLines,
                    alTeamLines);
            }
            else
            {
                this.exportGenerator.GenerateExcelModeClub(aclist, this, fdSaveFile.FileName, alTitleLines, alStarterLines,
                    alTeamLines);
            }
        }
		#endregion

		private void New_Click(object sender, EventArgs e)
		{
			if ((exportType != TYPE_NONE) && (ModuleContext.Instance.MessageBoxes.ShowQuestion(this, "Wollen Sie den aktuellen Export speichern?") == DialogResult.Yes))
			{
				Safe_Click(null, null); //Falls eine Datei geöffnet ist, fragen ob diese gespeichert werden soll
			}
			using (NewExportForm newExportForm = new NewExportForm(this)) 
			{
				newExportForm.ShowDialog(this);
			}

		}

		private void Open_Click(object sender, EventArgs e)
		{
			if ((exportType != TYPE_NONE) && (ModuleContext.Instance.MessageBoxes.ShowQuestion(this, "Wollen Sie den aktuellen Export speichern?") == DialogResult.Yes))
			{
				Safe_Click(null, null); //Falls eine Datei geöffnet ist, fragen ob diese gespeichert werden soll
			}

			//Lade Datei
			OpenFileDialog fdOpenFile = new OpenFileDialog {DefaultExt = "csoep", Filter = "CS-Export-Datei (*.csoep)|*.csoep"};
		
			if (fdOpenFile.ShowDialog(this) == DialogResult.OK)
			{
				sFilePath = fdOpenFile.FileName;

				tbTitle.Clear();
				tbStarterData.Clear();
				tbTeamData.Clear();

				ReadXML(sFilePath);
			}
		}

		private void ReadXML(string fileName)
		{
			System.Xml.XmlDocument xmlFilter = new System.Xml.XmlDocument();

			xmlFilter.Load(fileName);

			int lineCounter = 0;
			System.Xml.XmlElement rootElement = xmlFilter.DocumentElement;
			if (rootElement != null)
			{
				System.Xml.XmlElement typeElement = rootElement["type"];
				
				if (typeElement != null)
				{
					if (System.Xml.XmlConvert.DecodeName(typeElement.InnerText).CompareTo("TYPE_CONTESTS") == 0)
					{
						SetType(TYPE_CONTESTS);
					}
					
					if (System.Xml.XmlConvert.DecodeName(typeElement.InnerText).CompareTo("TYPE_CLUBS") == 0)
					{
						SetType(TYPE_CLUBS);
					}
				
					if (exportType == TYPE_NONE)
					{
						ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Laden fehlgeschlagen. Datei möglicherweise beschädigt");
						return;
					}
				}

				
                typeElement = rootElement["titleData"];

				if (typeElement != null)
				{
					foreach (System.Xml.XmlNode eNode in typeElement.ChildNodes)
					{
						if (lineCounter > 0)
						{
							tbTitle.AppendText("\n");
						}
						tbTitle.AppendText(System.Xml.XmlConvert.DecodeName(eNode.InnerText));
						lineCounter++;
					}
				}
				
				
				lineCounter = 0;
				
				typeElement = rootElement["starterDatas"];
				
				if (typeElement != null)
				{
					foreach (System.Xml.XmlNode eNode in typeElement.ChildNodes)
					{
						if (lineCounter > 0)
						{
							tbStarterData.AppendText("\n");
						}
						tbStarterData.AppendText(System.Xml.XmlConvert.DecodeName(eNode.InnerText));
						lineCounter++;
					}
				}
				
				
				lineCounter = 0;
				
				typeElement = rootElement["teamDatas"];

				if (typeElement != null)
				{
					foreach (System.Xml.XmlNode eNode in typeElement.ChildNodes)
					{
						if (lineCounter > 0)
						{
							tbTeamData.AppendText("\n");
						}
						tbTeamData.AppendText(System.Xml.XmlConvert.DecodeName(eNode.InnerText));
						lineCounter++;
					}
				}
			}
		}

		private void Safe_Click(object sender, EventArgs e)
		{
			if (exportType == TYPE_NONE) //Bei keiner Inhaltsauswahl soll gar nichts gespeichert werden
			{
				return;
			}
			
			if (sFilePath.Length == 0) //Keine Verknüpfung mit einer existenten Datei -> Nach Dateiname und Ort fragen
			{
				var saveFileDialog = new SaveFileDialog
				                                  {
				                                    	DefaultExt = "csoep",
				                                    	Filter = "CS-OfficeExport-Datei (*.csoep)|*.csoep",
				                                    	AddExtension = true,
				                                    	OverwritePrompt = true
				                                  };

				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					WriteXML(saveFileDialog.FileName);
				}
				return;
			}
			
			WriteXML(sFilePath); //Direktes Überschreiben
		}

		private void WriteXML(string fileName)
		{
			var doc = new System.Xml.XmlDocument();

			System.Xml.XmlNode rootNode = doc.CreateElement("OfficeExport");
			doc.AppendChild(rootNode);

			var eNode = doc.CreateElement("type");
			if (exportType == TYPE_CONTESTS)
			{
				eNode.InnerText = System.Xml.XmlConvert.EncodeName("TYPE_CONTESTS");
			}
			else
			{
                eNode.InnerText = System.Xml.XmlConvert.EncodeName("TYPE_CLUBS");
			}
			rootNode.AppendChild(eNode);

            System.Xml.XmlNode child = doc.CreateElement("titleData");
            
			foreach (string inTitleMessage in tbTitle.Lines)
			{
				eNode = doc.CreateElement("line");
				eNode.InnerText = System.Xml.XmlConvert.EncodeName(inTitleMessage);
                child.AppendChild(eNode);
			}
            rootNode.AppendChild(child);

            child = doc.CreateElement("starterDatas");
			foreach (string inStarterMessage in tbStarterData.Lines)
			{
				eNode = doc.CreateElement("line");
				eNode.InnerText = System.Xml.XmlConvert.EncodeName(inStarterMessage);
                child.AppendChild(eNode);
			}
            rootNode.AppendChild(child);

            child = doc.CreateElement("teamDatas");
			foreach (string inTeamMessage in tbTeamData.Lines)
			{
				eNode = doc.CreateElement("line");
				eNode.InnerText = System.Xml.XmlConvert.EncodeName(inTeamMessage);
                child.AppendChild(eNode);
			}
            rootNode.AppendChild(child);

			doc.Save(fileName);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			base.OnKeyDown(e);
		}


		protected override void Dispose(bool disposing)
		{
			instance = null;

			if (disposing && (components != null))
			{
				instance = null;
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfficeExporter));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btNew = new System.Windows.Forms.ToolStripButton();
            this.btOpen = new System.Windows.Forms.ToolStripButton();
            this.btSafe = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btWordExport = new System.Windows.Forms.ToolStripButton();
            this.btExcelExport = new System.Windows.Forms.ToolStripButton();
            this.btTxtEport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbTeamData = new System.Windows.Forms.RichTextBox();
            this.toolStripTeams = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.menuTeam = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemTeamName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTeamStartNr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTeamMembers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTeamRegel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTeamWKBezeichnung = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTeamWKDatum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTeamErgebnis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTeamVorergebnis = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStripStarter = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.menuStarter = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemStName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStVorname = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStNachname = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStGebDat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStWKP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStVerein = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStStartNr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStWKRegel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStWKBezeichnung = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStKlassenNr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStKlassenBezeichnung = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStDiziplinNr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStDisziplinBezeichnung = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStErgebnis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStVorergebnis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStStartdate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStStarttime1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStStartStand1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStStartdate2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStStarttime2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStStartStand2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemStWMLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tbStarterData = new System.Windows.Forms.RichTextBox();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.tbTitle = new System.Windows.Forms.RichTextBox();
            this.toolStripTitle = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.menuWK = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemWKRegel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWKBezeichnung = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemWKOrt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWKDatum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemWKSumStarter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWKSumTeams = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClub = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemClubName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClubNr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClubAnschrift = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemClubMemberCount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemClubStarterCount = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClubTeamCount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStripTeams.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStripStarter.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.toolStripTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowItemReorder = true;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btNew,
            this.btOpen,
            this.btSafe,
            this.toolStripSeparator1,
            this.btWordExport,
            this.btExcelExport,
            this.btTxtEport,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(987, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btNew
            // 
            this.btNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btNew.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources._new;
            this.btNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(29, 24);
            this.btNew.Text = "Neuen Export anlegen";
            this.btNew.Click += new System.EventHandler(this.New_Click);
            // 
            // btOpen
            // 
            this.btOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOpen.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.open;
            this.btOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(29, 24);
            this.btOpen.Text = "Export öffnen";
            this.btOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // btSafe
            // 
            this.btSafe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSafe.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.save;
            this.btSafe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSafe.Name = "btSafe";
            this.btSafe.Size = new System.Drawing.Size(29, 24);
            this.btSafe.Text = "Export speichern";
            this.btSafe.Click += new System.EventHandler(this.Safe_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btWordExport
            // 
            this.btWordExport.Image = ((System.Drawing.Image)(resources.GetObject("btWordExport.Image")));
            this.btWordExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btWordExport.Name = "btWordExport";
            this.btWordExport.Size = new System.Drawing.Size(118, 24);
            this.btWordExport.Text = "Word-Export";
            this.btWordExport.Click += new System.EventHandler(this.WordExport_Click);
            // 
            // btExcelExport
            // 
            this.btExcelExport.Image = ((System.Drawing.Image)(resources.GetObject("btExcelExport.Image")));
            this.btExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btExcelExport.Name = "btExcelExport";
            this.btExcelExport.Size = new System.Drawing.Size(116, 24);
            this.btExcelExport.Text = "Excel-Export";
            this.btExcelExport.Click += new System.EventHandler(this.ExcelExport_Click);
            // 
            // btTxtEport
            // 
            this.btTxtEport.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.list;
            this.btTxtEport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTxtEport.Name = "btTxtEport";
            this.btTxtEport.Size = new System.Drawing.Size(101, 24);
            this.btTxtEport.Text = "Txt-Export";
            this.btTxtEport.Click += new System.EventHandler(this.TxtEport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.titlePanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(987, 478);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbTeamData);
            this.panel3.Controls.Add(this.toolStripTeams);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 318);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(987, 159);
            this.panel3.TabIndex = 4;
            // 
            // tbTeamData
            // 
            this.tbTeamData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTeamData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbTeamData.Location = new System.Drawing.Point(16, 34);
            this.tbTeamData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbTeamData.Name = "tbTeamData";
            this.tbTeamData.Size = new System.Drawing.Size(953, 109);
            this.tbTeamData.TabIndex = 4;
            this.tbTeamData.Text = "";
            // 
            // toolStripTeams
            // 
            this.toolStripTeams.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripTeams.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.menuTeam});
            this.toolStripTeams.Location = new System.Drawing.Point(0, 0);
            this.toolStripTeams.Name = "toolStripTeams";
            this.toolStripTeams.Size = new System.Drawing.Size(987, 27);
            this.toolStripTeams.TabIndex = 0;
            this.toolStripTeams.Text = "toolStrip2";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(136, 24);
            this.toolStripLabel3.Text = "Mannschaftsdaten: ";
            // 
            // menuTeam
            // 
            this.menuTeam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuTeam.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTeamName,
            this.menuItemTeamStartNr,
            this.toolStripSeparator10,
            this.menuItemTeamMembers,
            this.toolStripSeparator6,
            this.menuItemTeamRegel,
            this.menuItemTeamWKBezeichnung,
            this.menuItemTeamWKDatum,
            this.toolStripSeparator5,
            this.menuItemTeamErgebnis,
            this.menuItemTeamVorergebnis});
            this.menuTeam.Image = ((System.Drawing.Image)(resources.GetObject("menuTeam.Image")));
            this.menuTeam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuTeam.Name = "menuTeam";
            this.menuTeam.Size = new System.Drawing.Size(99, 24);
            this.menuTeam.Text = "Mannschaft";
            // 
            // menuItemTeamName
            // 
            this.menuItemTeamName.Name = "menuItemTeamName";
            this.menuItemTeamName.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamName.Text = "Name";
            this.menuItemTeamName.Click += new System.EventHandler(this.MenuItemTeamName_Click);
            // 
            // menuItemTeamStartNr
            // 
            this.menuItemTeamStartNr.Name = "menuItemTeamStartNr";
            this.menuItemTeamStartNr.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamStartNr.Text = "Start-Nr";
            this.menuItemTeamStartNr.Click += new System.EventHandler(this.MenuItemTeamStartNr_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(252, 6);
            // 
            // menuItemTeamMembers
            // 
            this.menuItemTeamMembers.Name = "menuItemTeamMembers";
            this.menuItemTeamMembers.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamMembers.Text = "Starter";
            this.menuItemTeamMembers.Click += new System.EventHandler(this.MenuItemTeamMembers_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(252, 6);
            // 
            // menuItemTeamRegel
            // 
            this.menuItemTeamRegel.Name = "menuItemTeamRegel";
            this.menuItemTeamRegel.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamRegel.Text = "Wettkampf-Regel";
            this.menuItemTeamRegel.Click += new System.EventHandler(this.MenuItemTeamRegel_Click);
            // 
            // menuItemTeamWKBezeichnung
            // 
            this.menuItemTeamWKBezeichnung.Name = "menuItemTeamWKBezeichnung";
            this.menuItemTeamWKBezeichnung.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamWKBezeichnung.Text = "Wettkampf-Bezeichnung";
            this.menuItemTeamWKBezeichnung.Click += new System.EventHandler(this.MenuItemTeamWKBezeichnung_Click);
            // 
            // menuItemTeamWKDatum
            // 
            this.menuItemTeamWKDatum.Name = "menuItemTeamWKDatum";
            this.menuItemTeamWKDatum.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamWKDatum.Text = "Wettkampf-Datum";
            this.menuItemTeamWKDatum.Click += new System.EventHandler(this.MenuItemTeamWKDatum_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(252, 6);
            // 
            // menuItemTeamErgebnis
            // 
            this.menuItemTeamErgebnis.Name = "menuItemTeamErgebnis";
            this.menuItemTeamErgebnis.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamErgebnis.Text = "Ergebnis";
            this.menuItemTeamErgebnis.Click += new System.EventHandler(this.MenuItemTeamErgebnis_Click);
            // 
            // menuItemTeamVorergebnis
            // 
            this.menuItemTeamVorergebnis.Name = "menuItemTeamVorergebnis";
            this.menuItemTeamVorergebnis.Size = new System.Drawing.Size(255, 26);
            this.menuItemTeamVorergebnis.Text = "Vorergebnis";
            this.menuItemTeamVorergebnis.Click += new System.EventHandler(this.MenuItemTeamVorergebnis_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStripStarter);
            this.panel2.Controls.Add(this.tbStarterData);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 159);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(987, 159);
            this.panel2.TabIndex = 3;
            // 
            // toolStripStarter
            // 
            this.toolStripStarter.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripStarter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.menuStarter});
            this.toolStripStarter.Location = new System.Drawing.Point(0, 0);
            this.toolStripStarter.Name = "toolStripStarter";
            this.toolStripStarter.Size = new System.Drawing.Size(987, 27);
            this.toolStripStarter.TabIndex = 3;
            this.toolStripStarter.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(94, 24);
            this.toolStripLabel2.Text = "Starterdaten:";
            // 
            // menuStarter
            // 
            this.menuStarter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuStarter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemStName,
            this.menuItemStVorname,
            this.menuItemStNachname,
            this.menuItemStGebDat,
            this.menuItemStWKP,
            this.menuItemStVerein,
            this.toolStripSeparator11,
            this.menuItemStStartNr,
            this.toolStripSeparator3,
            this.menuItemStWKRegel,
            this.menuItemStWKBezeichnung,
            this.menuItemStKlassenNr,
            this.menuItemStKlassenBezeichnung,
            this.menuItemStDiziplinNr,
            this.menuItemStDisziplinBezeichnung,
            this.toolStripSeparator4,
            this.menuItemStErgebnis,
            this.menuItemStVorergebnis,
            this.toolStripSeparator13,
            this.menuItemStStartdate1,
            this.menuItemStStarttime1,
            this.menuItemStStartStand1,
            this.menuItemStStartdate2,
            this.menuItemStStarttime2,
            this.menuItemStStartStand2,
            this.toolStripSeparator14,
            this.menuItemStWMLevel});
            this.menuStarter.Image = ((System.Drawing.Image)(resources.GetObject("menuStarter.Image")));
            this.menuStarter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuStarter.Name = "menuStarter";
            this.menuStarter.Size = new System.Drawing.Size(67, 24);
            this.menuStarter.Text = "Starter";
            // 
            // menuItemStName
            // 
            this.menuItemStName.Name = "menuItemStName";
            this.menuItemStName.Size = new System.Drawing.Size(282, 26);
            this.menuItemStName.Text = "Vorname Name";
            this.menuItemStName.Click += new System.EventHandler(this.MenuItemStName_Click);
            // 
            // menuItemStVorname
            // 
            this.menuItemStVorname.Name = "menuItemStVorname";
            this.menuItemStVorname.Size = new System.Drawing.Size(282, 26);
            this.menuItemStVorname.Text = "Vorname";
            this.menuItemStVorname.Click += new System.EventHandler(this.MenuItemStVorname_Click);
            // 
            // menuItemStNachname
            // 
            this.menuItemStNachname.Name = "menuItemStNachname";
            this.menuItemStNachname.Size = new System.Drawing.Size(282, 26);
            this.menuItemStNachname.Text = "Name";
            this.menuItemStNachname.Click += new System.EventHandler(this.MenuItemStNachname_Click);
            // 
            // menuItemStGebDat
            // 
            this.menuItemStGebDat.Name = "menuItemStGebDat";
            this.menuItemStGebDat.Size = new System.Drawing.Size(282, 26);
            this.menuItemStGebDat.Text = "Geburtsdatum";
            this.menuItemStGebDat.Click += new System.EventHandler(this.MenuItemStGebDat_Click);
            // 
            // menuItemStWKP
            // 
            this.menuItemStWKP.Name = "menuItemStWKP";
            this.menuItemStWKP.Size = new System.Drawing.Size(282, 26);
            this.menuItemStWKP.Text = "Wettkampfpass-Nr";
            this.menuItemStWKP.Click += new System.EventHandler(this.MenuItemStWKP_Click);
            // 
            // menuItemStVerein
            // 
            this.menuItemStVerein.Name = "menuItemStVerein";
            this.menuItemStVerein.Size = new System.Drawing.Size(282, 26);
            this.menuItemStVerein.Text = "Vereinsname";
            this.menuItemStVerein.Click += new System.EventHandler(this.MenuItemStVerein_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(279, 6);
            // 
            // menuItemStStartNr
            // 
            this.menuItemStStartNr.Name = "menuItemStStartNr";
            this.menuItemStStartNr.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStartNr.Text = "Start-Nr";
            this.menuItemStStartNr.Click += new System.EventHandler(this.MenuItemStStartNr_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(279, 6);
            // 
            // menuItemStWKRegel
            // 
            this.menuItemStWKRegel.Name = "menuItemStWKRegel";
            this.menuItemStWKRegel.Size = new System.Drawing.Size(282, 26);
            this.menuItemStWKRegel.Text = "Wettkampf-Regel";
            this.menuItemStWKRegel.Click += new System.EventHandler(this.MenuItemStWKRegel_Click);
            // 
            // menuItemStWKBezeichnung
            // 
            this.menuItemStWKBezeichnung.Name = "menuItemStWKBezeichnung";
            this.menuItemStWKBezeichnung.Size = new System.Drawing.Size(282, 26);
            this.menuItemStWKBezeichnung.Text = "Wettkampf-Bezeichnung";
            this.menuItemStWKBezeichnung.Click += new System.EventHandler(this.MenuItemStWKBezeichnung_Click);
            // 
            // menuItemStKlassenNr
            // 
            this.menuItemStKlassenNr.Name = "menuItemStKlassenNr";
            this.menuItemStKlassenNr.Size = new System.Drawing.Size(282, 26);
            this.menuItemStKlassenNr.Text = "Klassen-Nr";
            this.menuItemStKlassenNr.Click += new System.EventHandler(this.MenuItemStKlassenNr_Click);
            // 
            // menuItemStKlassenBezeichnung
            // 
            this.menuItemStKlassenBezeichnung.Name = "menuItemStKlassenBezeichnung";
            this.menuItemStKlassenBezeichnung.Size = new System.Drawing.Size(282, 26);
            this.menuItemStKlassenBezeichnung.Text = "Klassen-Bezeichnung";
            this.menuItemStKlassenBezeichnung.Click += new System.EventHandler(this.MenuItemStKlassenBezeichnung_Click);
            // 
            // menuItemStDiziplinNr
            // 
            this.menuItemStDiziplinNr.Name = "menuItemStDiziplinNr";
            this.menuItemStDiziplinNr.Size = new System.Drawing.Size(282, 26);
            this.menuItemStDiziplinNr.Text = "Disziplin-Nr";
            this.menuItemStDiziplinNr.Click += new System.EventHandler(this.MenuItemStDiziplinNr_Click);
            // 
            // menuItemStDisziplinBezeichnung
            // 
            this.menuItemStDisziplinBezeichnung.Name = "menuItemStDisziplinBezeichnung";
            this.menuItemStDisziplinBezeichnung.Size = new System.Drawing.Size(282, 26);
            this.menuItemStDisziplinBezeichnung.Text = "Disziplin-Bezeichnung";
            this.menuItemStDisziplinBezeichnung.Click += new System.EventHandler(this.MenuItemStDisziplinBezeichnung_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(279, 6);
            // 
            // menuItemStErgebnis
            // 
            this.menuItemStErgebnis.Name = "menuItemStErgebnis";
            this.menuItemStErgebnis.Size = new System.Drawing.Size(282, 26);
            this.menuItemStErgebnis.Text = "Ergebnis";
            this.menuItemStErgebnis.Click += new System.EventHandler(this.MenuItemStErgebnis_Click);
            // 
            // menuItemStVorergebnis
            // 
            this.menuItemStVorergebnis.Name = "menuItemStVorergebnis";
            this.menuItemStVorergebnis.Size = new System.Drawing.Size(282, 26);
            this.menuItemStVorergebnis.Text = "Vorergebnis";
            this.menuItemStVorergebnis.Click += new System.EventHandler(this.MenuItemStVorergebnis_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(279, 6);
            // 
            // menuItemStStartdate1
            // 
            this.menuItemStStartdate1.Name = "menuItemStStartdate1";
            this.menuItemStStartdate1.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStartdate1.Text = "Startdatum";
            this.menuItemStStartdate1.Click += new System.EventHandler(this.MenuItemStStartdate1_Click);
            // 
            // menuItemStStarttime1
            // 
            this.menuItemStStarttime1.Name = "menuItemStStarttime1";
            this.menuItemStStarttime1.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStarttime1.Text = "Startzeit";
            this.menuItemStStarttime1.Click += new System.EventHandler(this.MenuItemStStarttime1_Click);
            // 
            // menuItemStStartStand1
            // 
            this.menuItemStStartStand1.Name = "menuItemStStartStand1";
            this.menuItemStStartStand1.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStartStand1.Text = "Stand";
            this.menuItemStStartStand1.Click += new System.EventHandler(this.MenuItemStStartStand1_Click);
            // 
            // menuItemStStartdate2
            // 
            this.menuItemStStartdate2.Name = "menuItemStStartdate2";
            this.menuItemStStartdate2.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStartdate2.Text = "Startdatum (zweite Startzeit)";
            this.menuItemStStartdate2.Click += new System.EventHandler(this.MenuItemStStartdate2_Click);
            // 
            // menuItemStStarttime2
            // 
            this.menuItemStStarttime2.Name = "menuItemStStarttime2";
            this.menuItemStStarttime2.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStarttime2.Text = "Startzeit (zweite Startzeit)";
            this.menuItemStStarttime2.Click += new System.EventHandler(this.MenuItemStStarttime2_Click);
            // 
            // menuItemStStartStand2
            // 
            this.menuItemStStartStand2.Name = "menuItemStStartStand2";
            this.menuItemStStartStand2.Size = new System.Drawing.Size(282, 26);
            this.menuItemStStartStand2.Text = "Stand (zweite Startzeit)";
            this.menuItemStStartStand2.Click += new System.EventHandler(this.MenuItemStStartStand2_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(279, 6);
            // 
            // menuItemStWMLevel
            // 
            this.menuItemStWMLevel.Name = "menuItemStWMLevel";
            this.menuItemStWMLevel.Size = new System.Drawing.Size(282, 26);
            this.menuItemStWMLevel.Text = "Weitermeldung bis";
            this.menuItemStWMLevel.Click += new System.EventHandler(this.MenuItemStWMLevel_Click);
            // 
            // tbStarterData
            // 
            this.tbStarterData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStarterData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbStarterData.Location = new System.Drawing.Point(16, 34);
            this.tbStarterData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbStarterData.Name = "tbStarterData";
            this.tbStarterData.Size = new System.Drawing.Size(953, 109);
            this.tbStarterData.TabIndex = 2;
            this.tbStarterData.Text = "";
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.tbTitle);
            this.titlePanel.Controls.Add(this.toolStripTitle);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Location = new System.Drawing.Point(0, 0);
            this.titlePanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(987, 159);
            this.titlePanel.TabIndex = 2;
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbTitle.Location = new System.Drawing.Point(23, 34);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(947, 106);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.Text = "";
            // 
            // toolStripTitle
            // 
            this.toolStripTitle.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.menuWK,
            this.menuClub});
            this.toolStripTitle.Location = new System.Drawing.Point(0, 0);
            this.toolStripTitle.Name = "toolStripTitle";
            this.toolStripTitle.Size = new System.Drawing.Size(987, 27);
            this.toolStripTitle.TabIndex = 0;
            this.toolStripTitle.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(218, 24);
            this.toolStripLabel1.Text = "Inhalte für Überschriften-Zeilen:";
            // 
            // menuWK
            // 
            this.menuWK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuWK.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWKRegel,
            this.menuItemWKBezeichnung,
            this.toolStripSeparator12,
            this.menuItemWKOrt,
            this.menuItemWKDatum,
            this.toolStripSeparator7,
            this.menuItemWKSumStarter,
            this.menuItemWKSumTeams});
            this.menuWK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuWK.Name = "menuWK";
            this.menuWK.Size = new System.Drawing.Size(96, 24);
            this.menuWK.Text = "Wettkampf";
            this.menuWK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // menuItemWKRegel
            // 
            this.menuItemWKRegel.Name = "menuItemWKRegel";
            this.menuItemWKRegel.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKRegel.Text = "Regel";
            this.menuItemWKRegel.Click += new System.EventHandler(this.MenuItemWKRegel_Click);
            // 
            // menuItemWKBezeichnung
            // 
            this.menuItemWKBezeichnung.Name = "menuItemWKBezeichnung";
            this.menuItemWKBezeichnung.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKBezeichnung.Text = "Bezeichnung";
            this.menuItemWKBezeichnung.Click += new System.EventHandler(this.MenuItemWKBezeichnung_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(230, 6);
            // 
            // menuItemWKOrt
            // 
            this.menuItemWKOrt.Name = "menuItemWKOrt";
            this.menuItemWKOrt.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKOrt.Text = "Ort";
            this.menuItemWKOrt.Click += new System.EventHandler(this.MenuItemWKOrt_Click);
            // 
            // menuItemWKDatum
            // 
            this.menuItemWKDatum.Name = "menuItemWKDatum";
            this.menuItemWKDatum.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKDatum.Text = "Datum";
            this.menuItemWKDatum.Click += new System.EventHandler(this.MenuItemWKDatum_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(230, 6);
            // 
            // menuItemWKSumStarter
            // 
            this.menuItemWKSumStarter.Name = "menuItemWKSumStarter";
            this.menuItemWKSumStarter.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKSumStarter.Text = "Anzahl Starter";
            this.menuItemWKSumStarter.Click += new System.EventHandler(this.MenuItemWKSumStarter_Click);
            // 
            // menuItemWKSumTeams
            // 
            this.menuItemWKSumTeams.Name = "menuItemWKSumTeams";
            this.menuItemWKSumTeams.Size = new System.Drawing.Size(233, 26);
            this.menuItemWKSumTeams.Text = "Anzahl Mannschaften";
            this.menuItemWKSumTeams.Click += new System.EventHandler(this.MenuItemWKSumTeams_Click);
            // 
            // menuClub
            // 
            this.menuClub.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuClub.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClubName,
            this.menuItemClubNr,
            this.menuItemClubAnschrift,
            this.toolStripSeparator8,
            this.menuItemClubMemberCount,
            this.toolStripSeparator9,
            this.menuItemClubStarterCount,
            this.menuItemClubTeamCount});
            this.menuClub.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuClub.Name = "menuClub";
            this.menuClub.Size = new System.Drawing.Size(64, 24);
            this.menuClub.Text = "Verein";
            this.menuClub.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // menuItemClubName
            // 
            this.menuItemClubName.Name = "menuItemClubName";
            this.menuItemClubName.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubName.Text = "Vereinsname";
            this.menuItemClubName.Click += new System.EventHandler(this.MenuItemClubName_Click);
            // 
            // menuItemClubNr
            // 
            this.menuItemClubNr.Name = "menuItemClubNr";
            this.menuItemClubNr.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubNr.Text = "Vereins-Nr";
            this.menuItemClubNr.Click += new System.EventHandler(this.MenuItemClubNr_Click);
            // 
            // menuItemClubAnschrift
            // 
            this.menuItemClubAnschrift.Name = "menuItemClubAnschrift";
            this.menuItemClubAnschrift.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubAnschrift.Text = "Anschrift";
            this.menuItemClubAnschrift.Visible = false;
            this.menuItemClubAnschrift.Click += new System.EventHandler(this.MenuItemClubAnschrift_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(334, 6);
            // 
            // menuItemClubMemberCount
            // 
            this.menuItemClubMemberCount.Name = "menuItemClubMemberCount";
            this.menuItemClubMemberCount.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubMemberCount.Text = "Anzahl Mitglieder in Stammdaten";
            this.menuItemClubMemberCount.Click += new System.EventHandler(this.MenuItemClubMemberCount_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(334, 6);
            // 
            // menuItemClubStarterCount
            // 
            this.menuItemClubStarterCount.Name = "menuItemClubStarterCount";
            this.menuItemClubStarterCount.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubStarterCount.Text = "Anzahl Starter pro Wettkampf";
            this.menuItemClubStarterCount.Click += new System.EventHandler(this.MenuItemClubStarterCount_Click);
            // 
            // menuItemClubTeamCount
            // 
            this.menuItemClubTeamCount.Name = "menuItemClubTeamCount";
            this.menuItemClubTeamCount.Size = new System.Drawing.Size(337, 26);
            this.menuItemClubTeamCount.Text = "Anzahl Mannschaften pro Wettkampf";
            this.menuItemClubTeamCount.Click += new System.EventHandler(this.MenuItemClubTeamCount_Click);
            // 
            // OfficeExporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(987, 505);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OfficeExporter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Office-Exporter";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripTeams.ResumeLayout(false);
            this.toolStripTeams.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStripStarter.ResumeLayout(false);
            this.toolStripStarter.PerformLayout();
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.toolStripTitle.ResumeLayout(false);
            this.toolStripTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        #region Dynamische Ausgabe

        /// <summary>
        /// Fügt das Element einzeln ein
        /// </summary>
        private void InsertDynamicTitleField(String field)
        {
            tempInsertString = this.tbTitle.Text;
            this.tempInsertPosition = this.tbTitle.SelectionStart;

            this.tbTitle.Text = this.tempInsertString.Insert(this.tempInsertPosition, field);
            this.tbTitle.SelectionStart = this.tempInsertPosition + field.Length;
        }

        /// <summary>
        /// Fügt das Element einzeln ein
        /// </summary>
        private void InsertDynamicStarterField(String field)
        {
            this.tempInsertString = this.tbStarterData.Text;
            this.tempInsertPosition = this.tbStarterData.SelectionStart;

            this.tbStarterData.Text = this.tempInsertString.Insert(this.tempInsertPosition, field);
            this.tbStarterData.SelectionStart = this.tempInsertPosition + field.Length;
        }

        /// <summary>
        /// Fügt das Element einzeln ein
        /// </summary>
        private void InsertDynamicTeamField(String field)
        {
            this.tempInsertString = this.tbTeamData.Text;
            this.tempInsertPosition = this.tbTeamData.SelectionStart;

            this.tbTeamData.Text = this.tempInsertString.Insert(this.tempInsertPosition, field);
            this.tbTeamData.SelectionStart = this.tempInsertPosition + field.Length;
        }



        #endregion

        private ToolStrip toolStrip1;
		private ToolStripButton btNew;
		private ToolStripButton btOpen;
		private ToolStripButton btSafe;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton btWordExport;
        private ToolStripButton btExcelExport;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btTxtEport;
		private Panel panel1;
		private Panel titlePanel;
		private Panel panel2;
		private ToolStrip toolStripStarter;
		private ToolStripLabel toolStripLabel2;
		private ToolStripDropDownButton menuStarter;
		private ToolStripMenuItem menuItemStName;
		private ToolStripMenuItem menuItemStVorname;
		private ToolStripMenuItem menuItemStNachname;
		private ToolStripMenuItem menuItemStGebDat;
		private ToolStripMenuItem menuItemStWKP;
		private ToolStripMenuItem menuItemStVerein;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem menuItemStWKRegel;
		private ToolStripMenuItem menuItemStWKBezeichnung;
		private ToolStripMenuItem menuItemStKlassenNr;
		private ToolStripMenuItem menuItemStKlassenBezeichnung;
		private ToolStripMenuItem menuItemStDiziplinNr;
		private ToolStripMenuItem menuItemStDisziplinBezeichnung;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem menuItemStStartNr;
		private ToolStripMenuItem menuItemStErgebnis;
		private ToolStripMenuItem menuItemStVorergebnis;
		private RichTextBox tbStarterData;
		private ToolStrip toolStripTitle;
		private ToolStripLabel toolStripLabel1;
		private ToolStripDropDownButton menuTeam;
		private ToolStripDropDownButton menuWK;
		private ToolStripMenuItem menuItemWKRegel;
		private ToolStripMenuItem menuItemWKBezeichnung;
		private ToolStripMenuItem menuItemWKOrt;
		private ToolStripMenuItem menuItemWKDatum;
		private ToolStripDropDownButton menuClub;
		private ToolStripMenuItem menuItemClubName;
		private ToolStripMenuItem menuItemClubNr;
		private RichTextBox tbTitle;
		private ToolStripMenuItem menuItemClubMemberCount;
		private ToolStripMenuItem menuItemWKSumStarter;
		private ToolStripMenuItem menuItemWKSumTeams;
		private ToolStripMenuItem menuItemTeamName;
		private ToolStripMenuItem menuItemTeamRegel;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem menuItemTeamWKBezeichnung;
		private ToolStripMenuItem menuItemTeamMembers;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripMenuItem menuItemClubStarterCount;
		private ToolStripMenuItem menuItemClubTeamCount;
		private ToolStripMenuItem menuItemTeamStartNr;
		private ToolStripMenuItem menuItemTeamErgebnis;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator12;
		private Panel panel3;
		private ToolStrip toolStripTeams;
		private RichTextBox tbTeamData;
		private ToolStripLabel toolStripLabel3;
		private ToolStripMenuItem menuItemClubAnschrift;
		private ToolStripSeparator toolStripSeparator13;
		private ToolStripMenuItem menuItemStStartdate1;
		private ToolStripMenuItem menuItemStStarttime1;
		private ToolStripMenuItem menuItemStStartStand1;
		private ToolStripMenuItem menuItemStStartdate2;
		private ToolStripMenuItem menuItemStStarttime2;
		private ToolStripMenuItem menuItemStStartStand2;
		private ToolStripMenuItem menuItemTeamVorergebnis;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem menuItemStWMLevel;
        private ToolStripMenuItem menuItemTeamWKDatum;
    }
}
