/*
 * Provides the starter entry control for one discipline, with three tabs: an input page, an
 * overview of single starters and an overview of teams. A search by member number or by name goes
 * through MemberChoice into ShowStarter, which loads the member, works out the birth, single and
 * team class, and fills the input page. Commit_Click then inserts or updates the starter and its
 * team membership, and mirrors the change into the in-memory tables dtSingle and dtTeams.
 * gui_mode, person and the label texts are the state these steps share: ShowStarter sets them,
 * Commit_Click reads them back and Reset clears them. The overviews are rebuilt from dtSingle by
 * HandleSingleFilter and from the database by LoadTeams, and StarterCountChanged is raised after
 * each insert or delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using de.allalia.Framework.Modules;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.Libraries.Components.CheckBox;
using de.allalia.Libraries.Components.DataGrid;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Components.Messaging;
using de.allalia.Libraries.Components.Textbox;
using DBObjects = de.allalia.Framework.Database.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput
{
	/// <summary>
	/// The private constructor registers the control as a property listener, so changes to the
	/// starter deletion option reach starterDelOpt while the control exists.
	/// </summary>
	public class ShootingTabs : UserControl, IPropertyListener
	{
		/// <summary>
		/// NONE while no starter is loaded, NEW after ShowStarter found a member not yet entered,
		/// and EDIT after it loaded an existing starter. Search_Click and ChangeSingle_Click refuse
		/// to run unless the mode is NONE, and Commit_Click and Clear_Click set it back to NONE.
		/// </summary>
		private enum GUI_MODE
		{
			NONE = 0,
			NEW = 1,
			EDIT = 2
		}

		/// <summary>
		/// Chosen once in the public constructor from the module kind. CS_PRERESULT keeps the
		/// preresult box. CC_NO_PRERESULT disposes the box and stores 0. VM_RESULT relabels the box
		/// and also writes the entered value as the result.
		/// </summary>
		private enum PRERESULT_MODE
		{
			CS_PRERESULT = 0,
			CC_NO_PRERESULT = 1,
			VM_RESULT = 2
		}

		/// <summary>
		/// Name of the member number column in both overview tables. It is set before the columns
		/// are renamed in the private constructor, and CreateSingleSortingString,
		/// HandleSingleFilter and ChangeSingle_Click look the column up by this name.
		/// </summary>
		private readonly string wkpColumnName;
		/// <summary>
		/// Shown in place of a class label when the class config has no single or team class.
		/// ShowStarter later checks the labels for this text to decide whether the discard button
		/// stays enabled.
		/// </summary>
		private const string NOT_SUBSCRIBED_STR = "(nicht ausgeschrieben)";
		/// <summary>
		/// First entry of both class filters. While it is selected, HandleSingleFilter and
		/// LoadTeams apply no class condition.
		/// </summary>
		private const string ALL_CALSSES_STR = "<alle>";

		/// <summary>
		/// Member data of the starter now on the input page, built in ShowStarter and cleared by
		/// Reset. DeclareClass_SelectedIndexChanged does nothing while this is null, so combobox
		/// changes made during a reset are ignored.
		/// </summary>
		private Person person;
		private GUI_MODE gui_mode = GUI_MODE.NONE;
		/// <summary>
		/// Read from the settings at construction and replaced through PropertyChanged.
		/// DeleteSingle_Click uses it to choose between deleting a starter and leaving a
		/// placeholder in the start plan.
		/// </summary>
		private PublicConstants.DB.StarterDeletionOption starterDelOpt;
		private readonly Discipline discipline;

		private readonly PRERESULT_MODE PRERESULT;
		/// <summary>
		/// True when the first part of the member number is picked in cbFix from the licence
		/// numbers, false when it is typed into tfFix. The constructor disposes whichever of the
		/// two controls is not used.
		/// </summary>
		private readonly bool CC_INPUT_COMBOBOX_MODE;
		/// <summary>
		/// Set after a search and after a commit. The next KeyUp in the name, first name, tfFix and
		/// number boxes is swallowed and clears the flag, so the release of the Enter key that
		/// started the action, arriving at the newly focused box, does not start another search.
		/// </summary>
		private bool bNoAction;

		/// <summary>
		/// Sort state of the single overview: the column index and direction used by
		/// CreateSingleSortingString.
		/// </summary>
		int currentSingleSortedColumnNumber = 0;
		/// <summary>
		/// The team sort state only changes for the first four columns, and every LoadTeams passes
		/// it to DB_Teams.GetTeamSortingString.
		/// </summary>
		int currentTeamSortedColumnNumber = 0;
		System.Data.SqlClient.SortOrder currentSingleSortType = System.Data.SqlClient.SortOrder.Ascending;
		System.Data.SqlClient.SortOrder currentTeamSortType = System.Data.SqlClient.SortOrder.Ascending;
		/// <summary>
		/// Set by CreateSingleSortingString and cleared by each click in the single grid. While it
		/// is set, a click on the column already sorted starts again at ascending instead of
		/// toggling.
		/// </summary>
		bool bRefreshSingleSorting = false;

		private IContainer components;

		private DataTable dtSingle;
		private DataColumn dcS1;
		private DataColumn dcW1;
		private DataColumn dcN1;
		private DataColumn dcPr1;
		private DataColumn dcC1;
		private DataColumn dcClass1;
		private DataTable dtTeams;
		private DataColumn dcM2;
		private DataColumn dcC2;
		private DataColumn dcT2;
		private DataColumn dcClass2;
		private DataColumn dcS2;
		private DataColumn dcW2;
		private DataColumn dcN2;
		private ResultTextBox tfPreresult;
		private DigitTextBox tfTeam;
		private Label lPreresult;
		private Label lTeam;
		private ComboBox cbFix;

		private GradientPanel pInput;

		private DigitTextBox tfInputWKPNr;
		private DigitTextBox tfFix;
		private Button btSearch;
		private Panel pBorder;
		private LetterTextBox tbName;
		private LetterTextBox tbFirstname;
		private RadioButton rbName;
		private RadioButton rbWKP;

		private Label lStarterSID;
		private DigitTextBox dtbStartNr;
		private Button btCommit;
		private Label lStarterName;

		private Label lManual;
		private Label lName;
		private Label lStarterWKP;
		private Label lManualCause;
		private TextBox tfManual;
		private Label lWKPN;
		private Label lStarterClub;
		private ScrollableDataGrid dgOvTeams;

		private Label starterCountLabel;
		private Panel pButtonsTeams;
		private Label teamsCountLabel;
		private ComboBox cbMultiFilter;
		private Button btChangeTeam;
		private Button btDeleteTeam;
		private ComboBox cbSingleFilter;
		private ImageList ilTabIcons;
		private TabPage tppTeams;
		private Button btDeleteSingle;
		private Button btClear;
		private TabPage tppSingle;

		private Panel pButtonsSingle;
		private Button btChangeSingle;
		private FocusCheckBox cbManual;
		private Label lNZQ;
		private TabPage tppInput;

		private Label lForwardTo;
		private CheckBox cbForwardKM;

		private GroupBox gbClass;
		private Label lTeamClassCode;
		private Label lTClassName;
		private Label lTeamContest;
		private Label lSingleClassCode;
		private Label lSClassName;
		private Label lSingleContest;
		private Label lClassByBirth;
		private Label lClassName;
		private Label lClassDeclared;
		private Label lExplained;

		private GroupBox gbStarter;
		private Label lStarterBirthdate;
		private Label lClub;
		private Label lGebDat;
		private FocusCheckBox cbNZQ;
		private TabControl tcTabs;
		private GradientLabel lHeader;
		private MessagePanel pMessages;

		private SplitContainer splitCTeams;
		private CheckBox cbForwardDM;
		private CheckBox cbForwardLVM;
		private CheckBox cbForwardBM;
		private Label lblNzq;
		private ComboBox cbbNzq;
		private ScrollableDataGrid dgOvSingle;
		private CheckBox cbForward;
		private CheckBox cbIgnoreDisabledClass;
		private Button btTeamFinder;
		private Label lblRenounce;
		private DataColumn dcRenounce;
		private CheckBox cbRenounceKM;
		private CheckBox cbRenounceBM;
		private ComboBox cbbDeclareClass;
		private Label lblDeclareClass;

		public event EventHandler StarterCountChanged;

		/// <summary>
		/// Raised with the contest of the single class after Commit_Click inserts a new starter and
		/// after DeleteSingle_Click removes one. Edits do not raise it.
		/// </summary>
		protected void FireStarterCountChanged(ContestEventArgs ea)
		{
			StarterCountChanged?.Invoke(this, ea);
		}

		/// <summary>
		/// Setup shared with the public constructor: builds the controls, loads the tab icons and
		/// the NZQ reasons, reads the deletion option, and adapts visibility and labels to the
		/// licence. discipline is not assigned yet at this point. Reset runs while PRERESULT still
		/// holds its default value.
		/// </summary>
		private ShootingTabs()
		{
			InitializeComponent();

			dgOvSingle.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;
			ilTabIcons.Images.Add(Resources.step2_starter_input);
			ilTabIcons.Images.Add(Resources.single);
			ilTabIcons.Images.Add(Resources.team);

			// The setting is stored as an integer and cast to the enum. The default from
			// PublicConstants is used when no value is stored.
			starterDelOpt = (PublicConstants.DB.StarterDeletionOption)db.DBAccess.Settings.GetInt(PublicConstants.Settings.Names.STARTER_DEL_OPTION, (int)PublicConstants.Settings.DefaultValues.STARTER_DEL_OPTION);
			// Registering here makes this control receive PropertyChanged calls for the properties
			// that GetProperties names.
			CSProperties.AddListener(this);

			// Each forward checkbox carries its level in Tag, which SelectForward reads to cascade
			// the selection.
			cbForwardKM.Tag = ForwardLevel.KM;
			cbForwardBM.Tag = ForwardLevel.BM;
			cbForwardLVM.Tag = ForwardLevel.LVM;
			cbForwardDM.Tag = ForwardLevel.DM;

            if (LicenceHost.CurrentLicence.LicenceType != LicenceType.BELTELIO)
			{
				cbForwardDM.Visible = false;
			}

			// Display and value members are set before DataSource, so the list shows the full
			// reason text and SelectedValue returns the id.
			cbbNzq.DisplayMember = "ReasonFullText";
			cbbNzq.ValueMember = "Id";
			cbbNzq.DataSource = DB_Starter.GetNZQReasons();

			// Clears the input page. This also selects the first NZQ reason, so cbbNzq must
			// already be bound at this point.
			Reset();

			tfInputWKPNr.GotFocus += TextBox_GotFocus;
			tbFirstname.GotFocus += TextBox_GotFocus;
			tbName.GotFocus += TextBox_GotFocus;

			if (LicenceHost.Instance.Current.IsSYROVAN)
			{
				cbNZQ.Visible = false;
				lNZQ.Visible = false;
				lblNzq.Visible = false;
				cbbNzq.Visible = false;
				lClassDeclared.Visible = false;
				lExplained.Visible = false;

				// The member number column is called Mitgliedsnr for SYROVAN licences and WKPNr
				// otherwise. Both overview tables and the search and starter labels use the same
				// name.
				wkpColumnName = "Mitgliedsnr";

                rbWKP.Text = wkpColumnName + ":";
                lStarterWKP.Text = wkpColumnName + ":";
                cbForwardKM.Text = LicenceTypes.Translate(LicenceType.DISTRICT);
                cbForwardBM.Text = LicenceTypes.Translate(LicenceType.REGION);
                cbForwardLVM.Text = LicenceTypes.Translate(LicenceType.BELTELIO);

                cbForwardKM.Visible = true;
                cbForwardBM.Visible = true;
                cbForwardLVM.Visible = true;

                // Under SYROVAN the forward boxes carry translated licence names instead of short
                // codes, so BM and LVM move right by 60 and 78 pixels. LVM takes the vertical
                // position of BM.
                cbForwardBM.Location = new Point(cbForwardBM.Location.X + 60, cbForwardBM.Location.Y);
                cbForwardLVM.Location = new Point(cbForwardLVM.Location.X + 78, cbForwardBM.Location.Y);
				cbForwardDM.Visible = false;
			}
			else
			{
				wkpColumnName = "WKPNr";
			}

			// Renaming the DataColumns changes the key under which row values are read, so it must
			// happen before LoadSingleOverview and LoadTeams fill the tables.
			dcW1.Caption = wkpColumnName;
			dcW1.ColumnName = wkpColumnName;
			dcW2.Caption = wkpColumnName;
			dcW2.ColumnName = wkpColumnName;

			// Without SYROVAN the class declaration controls are removed and the class name label
			// takes their width.
			if (!LicenceHost.CurrentLicence.IsSYROVAN)
			{
				gbClass.Controls.Remove(lblDeclareClass);
				gbClass.Controls.Remove(cbbDeclareClass);
				lClassName.Width = 390;
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.BHDSKM)
				{
					cbbDeclareClass.Enabled = true;
				}
			}

			// PSSB licences use the single cbForward box instead of the four level boxes.
			// Commit_Click then stores ForwardLevel.DM whenever cbForward is checked.
			if (LicenceHost.CurrentLicence.IsPSSB)
			{
				cbForwardBM.Visible = false;
				cbForwardDM.Visible = false;
				cbForwardKM.Visible = false;
				cbForwardLVM.Visible = false;
				if(ModuleContext.Instance.IsVMReport)
                {
					lForwardTo.Text = "Weitermeldung zur KM";
                } else
					lForwardTo.Text = "Weitermeldung";
				cbForward.Visible = true;
			}

			// The renouncement controls are shown only for RSB licences. For other licences the
			// public constructor also hides the Verzicht column.
			if (!LicenceHost.CurrentLicence.IsRSB)
			{
				lblRenounce.Visible = false;
				cbRenounceKM.Visible = false;
				cbRenounceBM.Visible = false;
			}
		}

		/// <summary>
		/// Builds the control for one discipline. It fills the class filters, loads both overviews
		/// and styles the team grid, then sets up the preresult and number inputs for the module
		/// kind. The readonly PRERESULT and CC_INPUT_COMBOBOX_MODE are fixed here and do not change
		/// afterwards.
		/// </summary>
		public ShootingTabs(int dis_id) : this()
		{
			discipline = DisciplineControl.Get(dis_id);
			lHeader.Text += " " + discipline?.ToString();

			tfInputWKPNr.Text = "";
			tfInputWKPNr.TextAlign = HorizontalAlignment.Left;

			cbSingleFilter.Items.Add(ALL_CALSSES_STR);
			cbMultiFilter.Items.Add(ALL_CALSSES_STR);

			// Each class code of the discipline's class set becomes an entry in both filters.
			// Setting index 0 afterwards fires HandleSingleFilter and HandleMultiFilter through
			// SelectedIndexChanged, which is why discipline is assigned first.
			foreach (string classCode in discipline.GetClassSet().ClassCodes)
			{
				cbSingleFilter.Items.Add(classCode);
				cbMultiFilter.Items.Add(classCode);
			}

			cbSingleFilter.SelectedIndex = 0;
			cbMultiFilter.SelectedIndex = 0;

			// Clicking a message in the team message panel selects the affected team row through
			// ActivateRow.
			pMessages.TableListener = ActivateRow;

			LoadSingleOverview(false);

			LoadTeams();

			// One TeamMarkedTextColumn is created per dtTeams column. The style's MappingName
			// equals the table name CountTeams, which makes the grid apply it to dtTeams.
			DataGridTableStyle ts_2 = new DataGridTableStyle();
			foreach (DataColumn dc in dtTeams.Columns)
			{
				var tmcs = new de.allalia.Libraries.Components.DataGrid.TeamMarkedTextColumn
				{
					TeamBackColor = ModuleContext.Instance.ColorControl.BackColor,
					TeamForeColor = ModuleContext.Instance.ColorControl.FontColor,
					TeamSelectionBackColor = ModuleContext.Instance.ColorControl.HighlightBackColor,
					TeamSelectionForeColor = ModuleContext.Instance.ColorControl.HighlightForeColor,
					HeaderText = dc.ColumnName,
					MappingName = dc.ColumnName
				};
				ts_2.GridColumnStyles.Add(tmcs);
			}
			ts_2.MappingName = "CountTeams";
			ts_2.ReadOnly = true;
			ts_2.AllowSorting = false;

			dgOvTeams.TableStyles.Add(ts_2);

			// The horizontal scrollbar is hidden while the tab page is at least as wide as the
			// grid.
			if (tppSingle.Width >= dgOvSingle.Width)
			{
				dgOvSingle.ShowHorizontalScrollbar(false);
			}

			if (tppTeams.Width >= dgOvTeams.Width)
			{
				dgOvTeams.ShowHorizontalScrollbar(false);
			}

			// ChampionShot mode uses the typed tfFix with its own key handling plus a preresult
			// box, and the combobox variant is disposed.
			if (ModuleContext.Instance.IsChampionShot)
			{
				CC_INPUT_COMBOBOX_MODE = false;
				PRERESULT = PRERESULT_MODE.CS_PRERESULT;
				cbFix.Dispose();
				tfFix.Text = "";
				tfFix.GotFocus += this.TextBox_GotFocus;
				tfFix.KeyUp += Fix_KeyUp;
				tfPreresult.KeyUp += Preresult_KeyUp;
				btTeamFinder.Visible = false;
			}
			else if (ModuleContext.Instance.IsChampionClub)
			{
				// Column 3 is Vorergebnis. Width 0 hides it, because this mode stores no
				// preresult.
				dgOvSingle.TableStyles[0].GridColumnStyles[3].Width = 0; // Vorergebnis hide

				CC_INPUT_COMBOBOX_MODE = true;
				PRERESULT = PRERESULT_MODE.CC_NO_PRERESULT;
				tfFix.Dispose();

				// Licence numbers with four characters get a leading zero, so every combobox entry
				// has five characters, the length Search_Click expects for a complete first part.
				// For example, 1234 becomes 01234.
				foreach (string fix in LicenceHost.CurrentLicence.Numbers)
				{
					if (fix.Length == 4)
					{
						cbFix.Items.Add("0" + fix);
					}
					else
					{
						cbFix.Items.Add(fix);
					}
				}
				cbFix.SelectedIndex = 0;
				lPreresult.Dispose();
				tfPreresult.Dispose();
			}
			else if (ModuleContext.Instance.IsVMReport)
			{
				// In VM report mode the preresult column holds the entered result, so only its
				// header changes.
				dgOvSingle.TableStyles[0].GridColumnStyles[3].HeaderText = "Ergebnis"; // Vorergebnis beschriften

				CC_INPUT_COMBOBOX_MODE = true;
				PRERESULT = PRERESULT_MODE.VM_RESULT;
				tfFix.Dispose();

				foreach (string fix in LicenceHost.CurrentLicence.Numbers)
				{
					if (fix.Length == 4)
					{
						cbFix.Items.Add("0" + fix);
					}
					else
					{
						cbFix.Items.Add(fix);
					}
				}
				cbFix.SelectedIndex = 0;
				lPreresult.Text = "Ergebnis";
				lManual.Text = "Bemerkung an " + LicenceTypes.Translate(LicenceType.DISTRICT);
				lManualCause.Text = "";
			}

			// The module's colour scheme replaces the layout colours for the whole control, both
			// grids and the header of the message grid.
			BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			ForeColor = ModuleContext.Instance.ColorControl.FontColor;

			lHeader.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
			lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;

			pInput.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
			pInput.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

			btSearch.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btTeamFinder.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btClear.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btCommit.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btChangeSingle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btChangeTeam.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btDeleteSingle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btDeleteTeam.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			dgOvSingle.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			dgOvSingle.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			dgOvSingle.GridLineColor = ModuleContext.Instance.ColorControl.TableGridColor;
			dgOvSingle.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
			dgOvSingle.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;
			dgOvSingle.TableStyles[0].BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			dgOvSingle.TableStyles[0].AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;
			dgOvSingle.TableStyles[0].ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			dgOvSingle.TableStyles[0].GridLineColor = ModuleContext.Instance.ColorControl.TableGridColor;
			dgOvTeams.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			dgOvTeams.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
			dgOvTeams.GridLineColor = ModuleContext.Instance.ColorControl.TableGridColor;
			dgOvTeams.BackgroundColor = ModuleContext.Instance.ColorControl.DesktopColor;
			dgOvTeams.AlternatingBackColor = ModuleContext.Instance.ColorControl.BackColor;

			pMessages.DataGrid.CaptionBackColor = ModuleContext.Instance.ColorControl.HighlightBackColor;
			pMessages.DataGrid.CaptionForeColor = ModuleContext.Instance.ColorControl.HighlightForeColor;

			// Applies the initial filter and sort to the single table loaded above, before both
			// grids size their columns to their content.
			HandleSingleFilter(null, null);

			Utils.ResizeColumnsToMinWidth(dgOvSingle, true);
			Utils.ResizeColumnsToMinWidth(dgOvTeams, false);

			if (!LicenceHost.CurrentLicence.IsRSB)
			{
				lblRenounce.Visible = false;
				cbRenounceKM.Visible = false;
				cbRenounceBM.Visible = false;
				// Width 0 hides the Verzicht column. The column itself stays in the table, so row
				// arrays still hold seven values.
				dgOvSingle.TableStyles[0].GridColumnStyles["Verzicht"].Width = 0;
			}
        }

        /// <summary>
        /// Returns the input page to its empty state. It clears every starter label and input,
        /// unchecks and disables all options and buttons, and drops person. The disabled-class
        /// handler is detached first, so that unchecking that box here does not run ShowStarter
        /// again. The preresult box is touched only when it exists, because the ChampionClub path
        /// disposes it.
        /// </summary>
        private void Reset()
		{
			cbIgnoreDisabledClass.CheckedChanged -= IgnoreDisabledClass_CheckedChanged;

			lSingleClassCode.Text = "";
			lSClassName.Text = "";
			lTeamClassCode.Text = "";
			lTClassName.Text = "";

			dtbStartNr.Text = "";
			lName.Text = "";
			lWKPN.Text = "";
			lGebDat.Text = "";
			lClub.Text = "";
			tfTeam.Text = "";


			if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
			{
				tfPreresult.Text = "";
				tfPreresult.Enabled = false;
			}

			lClassByBirth.Text = "";
			lClassName.Text = "";
			lExplained.Text = "";

			tfManual.Text = "";

			tfTeam.Enabled = false;
			cbNZQ.Checked = false;
			cbNZQ.Enabled = false;
			cbManual.Checked = false;
			cbManual.Enabled = false;
			btCommit.Enabled = false;
			btClear.Enabled = false;
			dtbStartNr.Enabled = false;

			cbForwardKM.Enabled = false;
			cbForwardKM.Checked = false;

			cbForwardBM.Enabled = false;
			cbForwardBM.Checked = false;

			cbForwardLVM.Enabled = false;
			cbForwardLVM.Checked = false;

			cbForwardDM.Enabled = false;
			cbForwardDM.Checked = false;

			cbForward.Enabled = false;
			cbForward.Checked = false;
			cbIgnoreDisabledClass.Enabled = false;
			cbIgnoreDisabledClass.Checked = false;
			
			// Index 0 needs at least one entry in the bound NZQ reason list.
			cbbNzq.SelectedIndex = 0;

			cbRenounceKM.Checked = false;
			cbRenounceKM.Enabled = false;
			cbRenounceBM.Checked = false;
			cbRenounceBM.Enabled = false;

			cbbDeclareClass.Enabled = false;

			person = null;
			// The declaration combobox is filled only by ShowStarter for SYROVAN, so it can be
			// empty here.
			if (cbbDeclareClass.Items.Count > 0)
			{
				cbbDeclareClass.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Switches the search row between name mode and number mode, then moves focus to the first
		/// box that still needs input. In number mode tfFix gets focus only while it is empty;
		/// otherwise the free number box does.
		/// </summary>
		private void Searchfields_Change(object sender, EventArgs e)
		{
			tbName.Visible = rbName.Checked;
			tbFirstname.Visible = rbName.Checked;

			if (CC_INPUT_COMBOBOX_MODE)
			{
				cbFix.Visible = !rbName.Checked;
			}
			else
			{
				tfFix.Visible = !rbName.Checked;
			}

			tfInputWKPNr.Visible = !rbName.Checked;

			if (tbName.Visible)
			{
				tbName.Focus();
			}
			else if (tfFix.Visible && tfFix.Text.Length == 0)
			{
				tfFix.Focus();
			}
			else if (tfInputWKPNr.Visible)
			{
				tfInputWKPNr.Focus();
			}
		}

		/// <summary>
		/// Enter moves from the surname to the first name, and Ctrl+A selects the whole surname.
		/// </summary>
		private void Name_KeyUp(object sender, KeyEventArgs e)
		{
			if (bNoAction)
			{
				bNoAction = !bNoAction;
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				tbFirstname.SelectAll();
				tbFirstname.Focus();
			}
			else if (e.Modifiers == Keys.Control || e.Modifiers == Keys.ControlKey)
			{
				if (e.KeyCode == Keys.A)
				{
					tbName.SelectAll();
				}
			}
		}

		/// <summary>
		/// Enter in the first name box starts the search through the search button.
		/// </summary>
		private void FirstName_KeyUp(object sender, KeyEventArgs e)
		{
			if (bNoAction)
			{
				bNoAction = !bNoAction;
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				btSearch.PerformClick();
			}
			else if (e.Modifiers == Keys.Control || e.Modifiers == Keys.ControlKey)
			{
				if (e.KeyCode == Keys.A)
				{
					tbFirstname.SelectAll();
				}
			}
		}

		/// <summary>
		/// Selects the whole text on focus, so typing replaces the old value. Senders that are not
		/// a TextBox are ignored.
		/// </summary>
		private void TextBox_GotFocus(object sender, EventArgs e)
		{
			if (sender is TextBox t)
			{
				t.SelectAll();
			}
		}

		/// <summary>
		/// Moves to the free number box on Enter, or on a digit key once the trimmed tfFix text has
		/// five characters, e.g. right after typing the last digit of 12345.
		/// </summary>
		private void Fix_KeyUp(object sender, KeyEventArgs e)
		{
			if (bNoAction)
			{
				bNoAction = !bNoAction;
				return;
			}
			if (e.KeyCode == Keys.Return || Char.IsDigit((char)(e.KeyValue)) && tfFix.Text.Trim().Length == 5)
			{
				tfInputWKPNr.Focus();
				tfInputWKPNr.SelectAll();
			}
		}

		/// <summary>
		/// Enter in the free number box starts the search through the search button.
		/// </summary>
		private void Input_KeyUp(object sender, KeyEventArgs e)
		{
			if (bNoAction)
			{
				bNoAction = !bNoAction;
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				btSearch.PerformClick();
			}
		}

		/// <summary>
		/// Enter on the focused search button marks the key as handled and runs the search
		/// directly.
		/// </summary>
		private void Search_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true; // Kein Piepsen bei Enter-Taste
				Search_Click(null, null);
			}
		}

		//Irgendwie verhindert das Beepen bei Enter
		private void SuppressBeepOnEnter(object sender, KeyPressEventArgs e)
		{
			// Character 13 is the carriage return. Marking this key press as handled keeps the
			// text boxes from processing Enter themselves.
			if (e.KeyChar.CompareTo((char)13) == 0)
				e.Handled = true;
		}

		/// <summary>
		/// Enter moves on to the team number when a team class was found, otherwise to the commit
		/// button.
		/// </summary>
		private void Preresult_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (tfTeam.Enabled)
				{
					tfTeam.Focus();
				}
				else
				{
					btCommit.Focus();
				}
			}
		}

		private void Team_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				btCommit.Focus();
			}
		}

		/// <summary>
		/// Attached to both the manual planning checkbox and the reason box. Enter goes to the
		/// reason box while it is shown, otherwise to the commit button.
		/// </summary>
		private void Manual_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (tfManual.Visible)
				{
					tfManual.Select();
					tfManual.Focus();
				}
				else
				{
					btCommit.Focus();
				}
			}
		}

		/// <summary>
		/// The reason box and its label follow the checkbox. Unchecking also empties the reason, so
		/// a hidden reason is never saved.
		/// </summary>
		private void Manual_CheckedChanged(object sender, System.EventArgs e)
		{
			tfManual.Enabled = cbManual.Checked;
			lManualCause.Visible = cbManual.Checked;
			tfManual.Visible = cbManual.Checked;
			if (!tfManual.Visible)
			{
				tfManual.Text = "";
			}
		}

		/// <summary>
		/// Enter on the NZQ checkbox moves on to the manual planning checkbox.
		/// </summary>
		private void NZQ_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cbManual.Focus();
				cbManual.Select();
			}
		}

		// Suchen
		private void Search_Click(object sender, System.EventArgs e)
		{
			// Search_Click builds the member number from the search inputs, lets MemberChoice
			// resolve it to a single member and passes the result to ShowStarter. MemberChoice
			// returns CANCEL when the user aborts and NONE when nothing matches, and both end the
			// search with focus back on the input. This mode check stops a search from replacing
			// an entry that is still open.
			if (gui_mode == GUI_MODE.NEW || gui_mode == GUI_MODE.EDIT)
			{
				ModuleContext.Instance.MessageBoxes.ShowWarning("Es wird bereits ein Starter bearbeitet oder neu eingeben!");
				return;
			}

			bNoAction = true;

			string wkpNr; 
			if (rbName.Checked)
			{
				var mc = new MemberChoice();
				wkpNr = mc.GetWKP(tbName.Text, tbFirstname.Text);
				if (wkpNr == "CANCEL")
				{
					tbName.SelectAll();
					tbName.Focus();
					return;
				}
				else if (wkpNr == "NONE")
				{
					tbName.SelectAll();
					tbName.Focus();
					ModuleContext.Instance.Host.SendMessage(MessageType.SET_UI_STATE_ERROR, "Kein Datensatz gefunden");
					return;
				}
			}
			else
			{
				string fixNr;
				if (CC_INPUT_COMBOBOX_MODE)
				{
					if (cbFix.SelectedItem != null)
					{
						fixNr = cbFix.SelectedItem.ToString();
					}
					else
					{
						fixNr = "";
					}
				}
				else
				{
					fixNr = tfFix.Text;
				}
				string freeNr = tfInputWKPNr.Text;
				// A first part of 0, or an empty one, means the free box already holds the
				// complete member number.
				if (fixNr.Equals("0") || fixNr.Length == 0)
				{
					wkpNr = tfInputWKPNr.Text;
				}
				else
				{
					// A first part shorter than five is completed from the front of the free part.
					// For example, 123 and 4567 leave a gap of two, giving 12345 and 67, so the
					// number is 1234567. The free part needs at least one digit more than the gap,
					// otherwise the input is rejected.
					if (fixNr.Length < 5)
					{
						int missingNumberCount = 5 - fixNr.Length;
						if (freeNr.Length < missingNumberCount+ 1)
                        {
							ModuleContext.Instance.Host.SendMessage(MessageType.SET_UI_STATE_ERROR, "Keine gültige WKPNR!");
							return;
						}
						fixNr += freeNr.Substring(0, missingNumberCount);
						freeNr = freeNr.Substring(missingNumberCount);
					}

					wkpNr = fixNr + freeNr;
				}

				var mc = new MemberChoice();
				wkpNr = mc.GetWKP(wkpNr);
				if (wkpNr == "CANCEL")
				{
					tfInputWKPNr.SelectAll();
					tfInputWKPNr.Focus();
					return;
				}
				else if (wkpNr == "NONE")
				{
					tfInputWKPNr.SelectAll();
					tfInputWKPNr.Focus();
					ModuleContext.Instance.Host.SendMessage(MessageType.SET_UI_STATE_ERROR, "Kein Datensatz gefunden");
					return;
				}
			}
			// int.MinValue tells ShowStarter that there is no known start number, so the member is
			// treated as a possible new starter.
			ShowStarter(wkpNr, int.MinValue, false);

		}


		// Übernehmen
		private void Commit_Click(object sender, System.EventArgs e)
		{
			// Commit_Click checks the input page and writes the starter. Every check that fails
			// returns before anything is written, and team changes in EDIT mode are written before
			// UpdateStart. Here, with 30 or more starters in total, the commit ends when the demo
			// handler reports that it is active.
			if (DB_Starter.CountAllStarter() >= 30)
				if (LicenceHost.Instance.DemoHandler.IsEnabled("In der Demo-Version können maximal 30 Starter eingegeben werden."))
					return;

			// An empty single class code means ShowStarter found no single contest, and no starter
			// can be stored without one.
			if (lSingleClassCode.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert("Keine Einzelwertung ausgeschrieben. Der Starter kann nicht erstellt werden.");
				return;
			}

			// A start number that is already in use is accepted only if it belongs to the same
			// member and to a contest of this discipline, as when an existing starter is edited.
			// The member label 12345-67 is compared as 1234567.
			DataTable dt = DB_Starter.GetStarterBySID(dtbStartNr.Value);
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				if (dr["WKP"].ToString().Equals(lWKPN.Text.Substring(0, 5) + lWKPN.Text.Substring(6)))
				{
					Contest preregCon = ContestControl.Get(DBObjects.GetInt(dr["CON_ID"]));
					if (preregCon.DIS_ID != discipline.DIS_ID)
					{
						ModuleContext.Instance.MessageBoxes.LogAlert(this, "Die Start-Nummer ist bereits vorhanden, ändern Sie die Startnummer ab!");
						dtbStartNr.Focus();
						dtbStartNr.SelectAll();
						return;
					}

				}
				else
				{
					ModuleContext.Instance.MessageBoxes.LogAlert(this, "Die Start-Nummer ist bereits vorhanden, ändern Sie die Startnummer ab.");
					dtbStartNr.Focus();
					dtbStartNr.SelectAll();
					return;
				}
			}
			dt.Dispose();

			// A reason is asked for only when NZQ is checked, and an empty reason can still be
			// saved after OK.
			string nzq_reason = cbbNzq.SelectedValue.ToString();
			if (cbNZQ.Checked && nzq_reason.Length == 0)
			{
				var ret = ModuleContext.Instance.MessageBoxes.ShowWarning(MessageBoxButtons.OKCancel, $"Es wurde kein nzQ-Grund ausgewählt.\nDiese Information ist für die Weitermeldung erforderlich.");
				if (ret == DialogResult.Cancel)
				{
					cbbNzq.Focus();
					return;
				}
			}

			// The single contest is looked up from the class code shown on the page, so a class
			// picked in the declaration combobox takes effect here.
			CSClass singleClass = discipline.GetClassSet().GetClassByCode(lSingleClassCode.Text);
			Contest singleContest = ContestControl.Get(discipline.DIS_ID, singleClass.CLA_ID);

			decimal preresult;
			// Without a preresult box, or with an empty one, the preresult is 0. Otherwise the
			// text is parsed as a decimal and compared with the contest's single limit, and a
			// lower value needs confirmation.
			if (PRERESULT == PRERESULT_MODE.CC_NO_PRERESULT || tfPreresult.Text.Trim().Length==0)
			{
				preresult = 0;
			}
			else
			{
				preresult = decimal.Parse(tfPreresult.Text);
				var limit = DB_Limit.GetSingleLimit(singleContest.CON_ID);
				if (preresult < limit)
				{
					if (DialogResult.No == ModuleContext.Instance.MessageBoxes.ShowQuestion($"Das Vorergebnis liegt unter dem Limit ({preresult}<{limit}).\nMöchten Sie den Starter dennoch übernehmen?"))
					{
						return;
					}                    
				}
			}

			// In VM report mode the value is the actual result, so a result of zero or less also
			// needs confirmation.
			if (PRERESULT == PRERESULT_MODE.VM_RESULT && preresult <= 0)
			{
				if (DialogResult.No == ModuleContext.Instance.MessageBoxes.ShowQuestion($"Er wurde das Ergebnis 0 erfasst, soll dieses übernommen werden?"))
				{
					return;
				}
			}


			// In NEW mode the starter, any team membership and a new overview row are inserted. In
			// EDIT mode the starter, its team membership, its place in the start plan and its
			// overview row are updated.
			Starter2 s = new Starter2();

			var thisCla = discipline.GetClassSet().GetClassByCode(lSingleClassCode.Text);
			if (gui_mode == GUI_MODE.NEW)
			{
				s.SID = int.Parse(dtbStartNr.Text);
				s.WKPNr = lWKPN.Text.Substring(0, 5) + lWKPN.Text.Substring(6);
				s.Contest = ContestControl.Get(discipline.DIS_ID, thisCla.CLA_ID);
				s.Preresult = preresult;
				s.NZQ = cbNZQ.Checked;
				s.ManualPlanning = cbManual.Checked;
				s.PlanningReason = tfManual.Text;
				// The reason is stored as the text null when empty; otherwise it is the id wrapped
				// in single quotes, so an id x becomes 'x'.
				if (nzq_reason.Length == 0)
				{
					nzq_reason = "null";
				}
				else
				{
					nzq_reason = "'" + nzq_reason + "'";
				}
				s.NZQ_Reason = nzq_reason;

                // KM takes precedence over BM if both were checked. The two renouncement handlers
                // uncheck the other box, so normally at most one is checked.
                s.Renouncement = cbRenounceKM.Checked ? RenouncementLevel.KM : (cbRenounceBM.Checked ? RenouncementLevel.BM : RenouncementLevel.NONE);


                // Each licence type reads one particular level box for Forward: DISTRICT reads BM,
                // REGION and ASSOCIATION read LVM, and BELTELIO and VBAM_B read DM. Licence types
                // not listed leave Forward at its default.
                if (LicenceHost.CurrentLicence.IsPSSB)
				{
					s.Forward = cbForward.Checked;
					if (cbForward.Checked)
						s.ForwardTo = ForwardLevel.DM;
				}
				else
				{
					switch (LicenceHost.CurrentLicence.LicenceType)
					{
						case LicenceType.BELTELIO_TP:
						case LicenceType.BELTELIO_VT:
						case LicenceType.BHDSKM:
							s.Forward = cbForwardKM.Checked;
							break;
						case LicenceType.DISTRICT:
							s.Forward = cbForwardBM.Checked;
							break;
						case LicenceType.REGION:
						case LicenceType.ASSOCIATION:
							s.Forward = cbForwardLVM.Checked;
							break;
						case LicenceType.BELTELIO:
							s.Forward = cbForwardDM.Checked;
							break;
                        case LicenceType.VBAM_B:
							s.Forward = cbForwardDM.Checked;
							break;
					}

					// ForwardTo is the highest checked level, or CURRENT when none is checked;
					// with KM and BM checked it becomes BM.
					if (cbForwardDM.Checked)
						s.ForwardTo = ForwardLevel.DM;
					else if (cbForwardLVM.Checked)
						s.ForwardTo = ForwardLevel.LVM;
					else if (cbForwardBM.Checked)
						s.ForwardTo = ForwardLevel.BM;
					else if (cbForwardKM.Checked)
						s.ForwardTo = ForwardLevel.KM;
					else
						s.ForwardTo = ForwardLevel.CURRENT;
				}

				//Team
				int wkpShort = 0;
				// A team is requested only when the team box is enabled and holds a number other
				// than 0. wkpShort is the first five digits of the member number; together with
				// the discipline, the team class and teamNr it identifies the team.
				int teamNr = 0;
				bool bTeam = false;
				if (tfTeam.Enabled && !tfTeam.Text.Trim().Equals("0") && tfTeam.Text.Trim().Length != 0)
				{
					wkpShort = int.Parse(s.WKPNr.ToString().Substring(0, 5));
					teamNr = int.Parse(tfTeam.Text);
					CSClass teamClass = discipline.GetClassSet().GetClassByCode(lTeamClassCode.Text);

					var classConfig = DisciplineControl.GetClassConfig(s.Contest.DIS_ID);
					if (!classConfig.IsTeamAllowed(teamClass))
					{
						ModuleContext.Instance.MessageBoxes.LogAlert(this, "Für diesen Wettkampf ist keine Mannschaftswertung ausgeschrieben!");
						return;
					}

					// The team capacity is checked before the starter is inserted, so a full team
					// cancels the whole commit.
					if (!DB_Teams.IsTeamPossible(s.Contest.DIS_ID, teamClass.CLA_ID, wkpShort, teamNr))
					{
						ModuleContext.Instance.MessageBoxes.ShowAlert("Die Mannschaft " + lClub.Text + " " + tfTeam.Text + " enthält bereits 3 Starter!");
						return;
					}
					bTeam = true;
				}

				// In VM report mode the entered value is also stored as the result.
				if (PRERESULT == PRERESULT_MODE.VM_RESULT)
				{
					s.Result = s.Preresult;
				}
				DB_Starter.InsertStart(s);
				// For BHDSKM a manual planning reason is also written as a forward message, keyed
				// by the start number.
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.BHDSKM && s.ManualPlanning && s.PlanningReason.Trim().Length > 0)
                {
					db.DB_Forward.UpsertRtmMsg(s.SID, s.PlanningReason);
				}

				// The new row follows dtSingle's column order: start number, member number, name,
				// preresult, club, class and renouncement label. Without a preresult box the
				// preresult cell is 0.
				object[] startervalues;
				if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
				{
					startervalues = new object[] 
					{
						s.SID.ToString() ?? "",
						s.WKPNr,
						lName.Text,
						tfPreresult.Text,
						lClub.Text,
						int.Parse(lSingleClassCode.Text),
						s.RenounceLabel
					};
				}
				else
				{
					startervalues = new object[] 
					{
						s.SID.ToString() ?? "",
						s.WKPNr,
						lName.Text,
						"0",
						lClub.Text,
						int.Parse(lSingleClassCode.Text),
						s.RenounceLabel
					};
				}

				// The row goes straight into dtSingle and the grid is bound to it again, so the
				// class filter and sort are not applied until HandleSingleFilter runs next.
				dtSingle.Rows.Add(startervalues);
				dgOvSingle.DataSource = dtSingle;
				starterCountLabel.Text = dtSingle.Rows.Count + " Starter";

				// The team link is written after InsertStart because it refers to the new start
				// number.
				if (bTeam)
				{
					DB_Teams.AddStarter(s.Contest.DIS_ID, discipline.GetClassSet().GetClassByCode(lTeamClassCode.Text).CLA_ID, wkpShort, teamNr, s.SID);
					LoadTeams();
				}

				FireStarterCountChanged(new ContestEventArgs(singleContest.CON_ID));

			}
			else if (gui_mode == GUI_MODE.EDIT)
			{
				// The start number box was disabled by ShowStarter for edits, so this is the
				// stored number of the starter.
				s.SID = int.Parse(dtbStartNr.Text);
				s.WKPNr = lWKPN.Text.Substring(0, 5) + lWKPN.Text.Substring(6);
				s.Contest = ContestControl.Get(discipline.DIS_ID, thisCla.CLA_ID);
                s.Renouncement = cbRenounceKM.Checked ? RenouncementLevel.KM : (cbRenounceBM.Checked ? RenouncementLevel.BM : RenouncementLevel.NONE);
                
				if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
				{
					s.Preresult = tfPreresult.Text.Length == 0 ? 0 : decimal.Parse(tfPreresult.Text);
				}
				else
				{
                    s.Preresult = 0;
				}
				s.NZQ = cbNZQ.Checked;
				s.ManualPlanning = cbManual.Checked;
				// An empty planning reason is stored as a single space.
				s.PlanningReason = tfManual.Text.Length == 0 ? " " : tfManual.Text;
				if (nzq_reason.Length == 0)
				{
					nzq_reason = "null";
				}
				else
				{
					nzq_reason = "'" + nzq_reason + "'";
				}
				s.NZQ_Reason = nzq_reason;

				// Forward and ForwardTo are set the same way as in the insert branch.
				if (LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0)
				{
					s.Forward = cbForward.Checked;
					if (cbForward.Checked)
						s.ForwardTo = ForwardLevel.DM;
				}
				else
				{
					switch (LicenceHost.CurrentLicence.LicenceType)
					{
						case LicenceType.BELTELIO_TP:
						case LicenceType.BELTELIO_VT:
						case LicenceType.BHDSKM:
							s.Forward = cbForwardKM.Checked;
							break;
						case LicenceType.DISTRICT:
							s.Forward = cbForwardBM.Checked;
							break;
						case LicenceType.REGION:
						case LicenceType.ASSOCIATION:
							s.Forward = cbForwardLVM.Checked;
							break;
						case LicenceType.BELTELIO:
							s.Forward = cbForwardDM.Checked;
							break;
						case LicenceType.VBAM_B:
							s.Forward = cbForwardDM.Checked;
							break;
					}

					if (cbForwardDM.Checked)
						s.ForwardTo = ForwardLevel.DM;
					else if (cbForwardLVM.Checked)
						s.ForwardTo = ForwardLevel.LVM;
					else if (cbForwardBM.Checked)
						s.ForwardTo = ForwardLevel.BM;
					else if (cbForwardKM.Checked)
						s.ForwardTo = ForwardLevel.KM;
					else
						s.ForwardTo = ForwardLevel.CURRENT;
				}


				//Team
				if (lTeamClassCode.Text.Length > 0)
				{
					CSClass teamClass = discipline.GetClassSet().GetClassByCode(lTeamClassCode.Text);
					int wkpShort = int.Parse(s.WKPNr.ToString().Substring(0, 5));
					int teamNr = tfTeam.Value;
					(int teamNrFromStarter, int classIdFromTeamnumber)= DB_Teams.GetTeamNumAndClass(s.SID);
					if (teamNrFromStarter > 0)
					{
						// For example, with team 2 stored and 3 typed, the starter leaves team 2
						// and joins team 3 if that team still has room; with 0 typed it only
						// leaves team 2.
						if (teamNr != teamNrFromStarter || classIdFromTeamnumber != teamClass.CLA_ID)
						{
							if (teamNr == -1 || teamNr == 0)
							{
								if (ModuleContext.Instance.MessageBoxes.ShowQuestion(
									String.Format("Möchten Sie {0} unwiderruflich aus der\nMannschaft {1} {2} löschen?",
									lName.Text, lClub.Text, teamNrFromStarter)) == DialogResult.Yes)
								{
									DB_Teams.DeleteStarter(s.SID);
									LoadTeams();
								}
								else
								{
									return;
								}
							}
							else
							{
								if (!DB_Teams.IsTeamPossible(s.Contest.DIS_ID, teamClass.CLA_ID, wkpShort, teamNr))
								{
									ModuleContext.Instance.MessageBoxes.LogWarning(this, "Mannschschaft kann nicht geändert werden, da die Mannschaft " + lClub.Text + " " +
										String.Format("{0} bereits {1} Starter enthält!", tfTeam.Text, s.Contest.Discipline.MaxTeamSize));
									return;
								}
								DB_Teams.DeleteStarter(s.SID);
								DB_Teams.AddStarter(s.Contest.DIS_ID, teamClass.CLA_ID, wkpShort, teamNr, s.SID);
								LoadTeams();
							}
						}
					}
					else
					{
						if (teamNr != -1 && teamNr != 0)
						{
							if (!DB_Teams.IsTeamPossible(s.Contest.DIS_ID, teamClass.CLA_ID, wkpShort, teamNr))
							{
								ModuleContext.Instance.MessageBoxes.LogWarning(this, "Die Mannschaft " + lClub.Text + " " + tfTeam.Text + " enthält bereits 3 Starter!");
								return;
							}
							DB_Teams.AddStarter(s.Contest.DIS_ID, teamClass.CLA_ID, wkpShort, teamNr, s.SID);
							LoadTeams();
						}
					}
				}

				// Reached only when no team check returned early, so the starter row is never
				// updated alongside a refused team change.
				DB_Starter.UpdateStart(s);

				// Renouncement and licence type are compared by their integer values. When they
				// match, the starter is removed from the start plan; otherwise it is inserted into
				// it.
				if ((int)s.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
                {
                    DB_Starter.DeleteStartFromStartPlan(s);
                }
                else
                {
                    DB_Starter.InsertStartIntoStartPlan(s);
                }

				// In VM report mode the entered value is saved as the result, together with the
				// NZQ, forward and renouncement data.
				if (PRERESULT == PRERESULT_MODE.VM_RESULT)
				{
					DB_Starter.SetResult(s.SID, "", s.Preresult.ToString(), s.NZQ, false, false, 
						s.Forward, (int)s.ForwardTo, s.NZQ_Reason, false, s.Renouncement);
				}

				// Finds the dtSingle row by start number and updates preresult, class code and
				// renouncement label in place. The preresult is 0 when it is empty or when there
				// is no preresult box.
				foreach (DataRow dr in dtSingle.Rows)
				{
					object[] items = dr.ItemArray;
					if (items[0].ToString().Equals(s.SID.ToString()))
					{
						if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
						{
							items[3] = (tfPreresult.Text.Length == 0 ? "0" : tfPreresult.Text);
						}
						else
						{
							items[3] = "0";
						}
						items[5] = int.Parse(lSingleClassCode.Text);
                        items[6] = s.RenounceLabel;
						dr.ItemArray = items;
					}
				}

				// For BHDSKM the forward message follows manual planning: it is written while a
				// reason is set and deleted otherwise.
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.BHDSKM)
				{
					if (s.ManualPlanning && s.PlanningReason.Trim().Length > 0)
					{
						db.DB_Forward.UpsertRtmMsg(s.SID, s.PlanningReason);
					} else
					{
						db.DB_Forward.DeleteRtmMsg(s.SID);
					}
				}

				dgOvSingle.DataSource = dtSingle;
			}

            // For forwarded disciplines the preresult is copied into the result, after both
            // inserts and updates.
            if (DisciplineControl.IsForwarded(s.Contest.DIS_ID))
			{
				DB_Starter.SetPreresultAsResult(int.Parse(dtbStartNr.Text));
			}
			

			// Ends the entry. bNoAction then swallows the pending Enter release in the search box
			// that receives focus.
			Reset();
			gui_mode = GUI_MODE.NONE;

			bNoAction = true;
			if (tfInputWKPNr.Visible)
			{
				tfInputWKPNr.Focus();
				tfInputWKPNr.SelectAll();
			}
			else if (tbName.Visible)
			{
				tbName.Focus();
			}
		}


		// Verwerfen
		private void Clear_Click(object sender, System.EventArgs e)
		{
			// Drops the current entry without saving and puts focus back on whichever search box
			// is visible.
			Reset();
			gui_mode = GUI_MODE.NONE;

			if (tfInputWKPNr.Visible)
			{
				tfInputWKPNr.Focus();
				tfInputWKPNr.SelectAll();
			}
			else if (tbName.Visible)
			{
				tbName.Focus();
			}
		}

		/// <summary>
		/// Keeps the level checkboxes cumulative. Checking a level also checks every level below it
		/// (DM, LVM, BM, KM), and unchecking a level also unchecks every level above it. Each
		/// Checked assignment raises CheckedChanged for that box, which repeats the cascade in the
		/// same direction and stops once no box changes. For example, checking BM checks KM, and
		/// unchecking BM unchecks LVM and DM.
		/// </summary>
		private void SelectForward(object sender, EventArgs e)
		{
			var s = sender as CheckBox;

			if (s.Checked)
			{
				switch ((ForwardLevel)s.Tag)
				{
					case ForwardLevel.DM:
						{
							cbForwardDM.Checked = true;
							goto case ForwardLevel.LVM;
						}
					case ForwardLevel.LVM:
						{
							cbForwardLVM.Checked = true;
							goto case ForwardLevel.BM;
						}
					case ForwardLevel.BM:
						{
							cbForwardBM.Checked = true;
							goto case ForwardLevel.KM;
						}
					case ForwardLevel.KM:
						{
							cbForwardKM.Checked = true;
							break;
						}
				}
			}
			else
			{
				switch ((ForwardLevel)s.Tag)
				{
					case ForwardLevel.KM:
						{
							cbForwardKM.Checked = false;
							goto case ForwardLevel.BM;
						}
					case ForwardLevel.BM:
						{
							cbForwardBM.Checked = false;
							goto case ForwardLevel.LVM;
						}
					case ForwardLevel.LVM:
						{
							cbForwardLVM.Checked = false;
							goto case ForwardLevel.DM;
						}
					case ForwardLevel.DM:
						{
							cbForwardDM.Checked = false;
							break;
						}
				}
			}

			
		}

		private void NZQ_CheckedChanged(object sender, EventArgs e)
		{
			// The reason list can only be used while NZQ is checked.
			cbbNzq.Enabled = cbNZQ.Checked;
		}

		private void IgnoreDisabledClass_CheckedChanged(object sender, EventArgs e)
		{
			// Reloads the member with the disabled class either ignored or applied, using the
			// displayed member number without its dash. int.MinValue marks the reload as a new
			// entry.
			if (cbIgnoreDisabledClass.Checked)
			{
				this.ShowStarter(lWKPN.Text.Replace("-", ""), int.MinValue, true);
			}
			else
			{
				this.ShowStarter(lWKPN.Text.Replace("-", ""), int.MinValue, false);
			}
			
		}

		private void DgOv_MouseUp(object sender, MouseEventArgs e)
		{
			// Turns a click into a full row selection in either grid.
			var grid = sender as DataGrid;
			if (grid != null && grid.CurrentRowIndex > -1)
			{
				grid.Select(grid.CurrentRowIndex);
			}
		}

		private void DgOvSingle_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click on a row opens it for editing, like the change button. Double-clicks
			// on the header are ignored, so sorting never opens a starter.
			DataGrid.HitTestInfo hit = dgOvSingle.HitTest(e.X, e.Y);
			if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
				return;
            }
			if (dgOvSingle.CurrentRowIndex > -1)
			{
				btChangeSingle.PerformClick();
			}
		}

		private void CreateTeamIncompleteMsg(int rowNo, int startNo, Team team)
		{
			// Callback for SetTeamsByFilter. It adds a message for a team that lacks its
			// startNo-th starter, tied to the grid row so that a click on the message selects that
			// row through ActivateRow.
			pMessages.AddMessage("Für Mannschaft " + team.ToString() + " wurde kein " + startNo + ". Starter eingegeben", 1, rowNo);
		}

		private void LoadTeams()
		{
			// Refills dtTeams from the database with the current class filter and team sort. It
			// also clears the message panel, which SetTeamsByFilter refills through
			// CreateTeamIncompleteMsg. The filter is a CLA_ID condition built from the selected
			// class code, or no condition for the all-classes entry.
			dgOvTeams.DataSource = dtTeams;
			dtTeams.Rows.Clear();
			pMessages.Clear();

			string whereQuery = null;
			if (!cbMultiFilter.SelectedItem.ToString().Equals(ALL_CALSSES_STR))
			{
				whereQuery = $"{DB_Teams.TeamColumn.CLA_ID}={discipline.GetClassSet().GetClassByCode(cbMultiFilter.SelectedItem.ToString()).CLA_ID}";
			}
			string sortQuery = DB_Teams.GetTeamSortingString(currentTeamSortedColumnNumber, currentTeamSortType);

			int teamCount = DB_Teams.SetTeamsByFilter(dtTeams, DB_Teams.TeamsTargetModel.ShootingTab, discipline.DIS_ID, whereQuery, sortQuery, CreateTeamIncompleteMsg, false);
			teamsCountLabel.Text = teamCount + " Mannschaften";

			// The change button is enabled only with at least MaxTeamSize + 1 rows. With a team
			// size of 3, 0 to 3 rows give 0 by integer division and disable it, while 4 rows give
			// 1.
			if (dtTeams.Rows.Count / (discipline.MaxTeamSize + 1) == 0)
			{
				btChangeTeam.Enabled = false;
			}
			else
			{
				btChangeTeam.Enabled = true;
			}
		}

		private void ChangeSingle_Click(object sender, EventArgs e)
		{
			// Loads the selected overview row into the input page for editing, reading the member
			// number and start number from the row by column name.
			if (dgOvSingle.CurrentRowIndex < 0)
			{
				return;
			}
			if (gui_mode == GUI_MODE.NEW || gui_mode == GUI_MODE.EDIT)
			{
				ModuleContext.Instance.MessageBoxes.ShowWarning("Es wird bereits ein Starter bearbeitet oder neu eingeben!");
				return;
			}

			DataRowView dv = dgOvSingle.BindingContext[dgOvSingle.DataSource, dgOvSingle.DataMember].Current as DataRowView;
			DataRow dr = dv.Row;
			ShowStarter(dr[wkpColumnName].ToString(), int.Parse(dr["Start-Nr"].ToString()),false);
		}

		private void DeleteSingle_Click(object sender, EventArgs e)
		{
			// Deletes the selected starter after confirmation, or puts a placeholder into the
			// contest's start plan in its place. It then removes the row from dtSingle and the
			// starter from any team, and selects a neighbouring row. A starter that is open in
			// EDIT mode cannot be deleted.
			if (dgOvSingle.CurrentRowIndex < 0)
			{
				return;
			}
			DataRowView dv = dgOvSingle.BindingContext[dgOvSingle.DataSource, dgOvSingle.DataMember].Current as DataRowView;
			DataRow dr = dv.Row;
			int iSID = DBObjects.GetInt(dr["Start-Nr"]);

			if (gui_mode == GUI_MODE.EDIT && dtbStartNr.Value == iSID)
			{
				ModuleContext.Instance.MessageBoxes.ShowWarning("Der Starter wird bereits bearbeitet und kann nicht gelöscht werden!");
				return;
			}

			string msg = $"Soll der Starter {iSID} ({dr["Name"]}) wirklich\nunwiderruflich gelöscht werden (ggf. auch aus Mannschaft)?" +
				"\n\nÜberprüfen Sie anschließend die Starter-Einplanung für diesen Wettkampf!";
				

			var result = ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.YesNo, this, msg);

			if (result == DialogResult.Yes)
			{
				CSClass singleClass = discipline.GetClassSet().GetClassByCode(dr["Klasse"].ToString());
				Contest singleContest = ContestControl.Get(discipline.DIS_ID, singleClass.CLA_ID);
				bool deleteStarter = true;
				// In VM report mode the starter is always deleted. Otherwise the deletion option
				// decides: NO_ACTION deletes, INSERT_DUMMY_INTO_STARTPLAN inserts a placeholder,
				// and ASK_FOR_INSERTION or any other value asks the user. In that question Yes
				// means placeholder, No means delete and Cancel stops.
				if (!ModuleContext.Instance.IsVMReport)
				{
					bool? answer;
					switch (starterDelOpt)
					{
						case PublicConstants.DB.StarterDeletionOption.NO_ACTION: // keinen Platzhalter einfügen
							answer = true;
							break;
						case PublicConstants.DB.StarterDeletionOption.INSERT_DUMMY_INTO_STARTPLAN: // Platzhalter einfügen
							answer = false;
							break;
						case PublicConstants.DB.StarterDeletionOption.ASK_FOR_INSERTION: // Benutzer fragen
						default:
							msg = "Möchten Sie die Position des Starters mit einen Platzhalter belegen?";
							DialogResult of = ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption(msg);
							if (of == DialogResult.Cancel)
							{
								return;
							}
							else if (of == DialogResult.Yes)
							{
								answer = false;
							}
							else
							{
								answer = true;
							}
							break;
					}
					deleteStarter = (bool)answer;
				}
				if (deleteStarter)
				{
					DB_Starter.DeleteStarter(iSID);
				}
				else
				{
					DB_Starter.ReplaceStarterWithDummy(iSID, singleContest.CON_ID);
				}
				// With a single row left, nothing is selected afterwards. When the last row was
				// selected, the row above it is chosen; otherwise the same index stays, now
				// showing the next starter. With 5 rows and index 4 selected, index 3 is chosen.
				int selectedIndex = dgOvSingle.CurrentRowIndex;
				if (dtSingle.Rows.Count == 1)
					selectedIndex = -1;
				if (selectedIndex == dtSingle.Rows.Count - 1)
					selectedIndex--;

				// Rows already marked Deleted are skipped, because reading their ItemArray throws.
				// The first row with this start number is then marked deleted.
				foreach (DataRow d in dtSingle.Rows)
				{
					if (d.RowState != DataRowState.Deleted)
					{
						if (d.ItemArray[0].ToString().Equals(iSID.ToString()))
						{
							d.Delete();
							break;
						}
					}
				}
				// Rebuilding the filtered view removes the deleted row from the grid.
				HandleSingleFilter(null, null);

				DB_Teams.DeleteStarter(iSID);
				LoadTeams();

				if (selectedIndex > -1)
				{
					// Any exception from selecting an index that the rebuilt view no longer has is
					// ignored.
					try
					{
						dgOvSingle.CurrentRowIndex = selectedIndex;
						dgOvSingle.Select(selectedIndex);
					}
					catch (Exception)
					{
					}
				}

				FireStarterCountChanged(new ContestEventArgs(singleContest.CON_ID));					
			}
		}

		private void ChangeTeam_Click(object sender, EventArgs e)
		{
			// Team rows hold the team number in the first column and starter rows leave it empty.
			// The current row therefore moves up to its team row before the number is read. After
			// the dialog returns OK, both teams and singles are reloaded.
			if (dgOvTeams.CurrentRowIndex < 0)
			{
				return;
			}
			DataTable dt = dgOvTeams.DataSource as DataTable;
			while (String.IsNullOrEmpty(dt.Rows[dgOvTeams.CurrentRowIndex][0].ToString()))
			{
				dgOvTeams.CurrentRowIndex--;
			}
			// The dialog receives the team number from the M-Nr column of the team row.
			TeamChangeDialog tc = new TeamChangeDialog(DBObjects.GetInt(dt.Rows[dgOvTeams.CurrentRowIndex]["M-Nr"]));
			if (DialogResult.OK == tc.ShowDialog())
			{
				this.HandleMultiFilter(null, null);
				ActivateRow(dgOvTeams.CurrentRowIndex,false);
				LoadSingleOverview(true);
			}
		}


		private void DeleteTeam_Click(object sender, EventArgs e)
		{
			// On a team row the whole team is deleted; on a starter row only that starter leaves
			// its team. Both cases ask first, then reload the teams and select near the old row
			// index.
			if (dgOvTeams.CurrentRowIndex < 0)
			{
				return;
			}
			int cri = dgOvTeams.CurrentRowIndex;
			DataRowView dv = dgOvTeams.BindingContext[dgOvTeams.DataSource, dgOvTeams.DataMember].Current as DataRowView;
			DataRow dr = dv.Row;
			if (!String.IsNullOrEmpty(dr[0].ToString()))
			{
				int mNr = DBObjects.GetInt(dr["M-Nr"]);
				string msg = "Möchten Sie die Mannschaft " + dr["Verein"] + " " + dr["Nr"] + " unwiderruflich löschen?";

				if (ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.YesNo, this, msg) == DialogResult.Yes)
				{
					DB_Teams.DeleteTeam(mNr);
					LoadTeams();
					ActivateRow(cri, false);
				}
			}
			else
			{
				DataTable dt = (DataTable)dgOvTeams.DataSource;
				string sid = dt.Rows[dgOvTeams.CurrentRowIndex]["Start-Nr"].ToString();

				if (string.IsNullOrEmpty(sid))
				{
					ModuleContext.Instance.Host.SendMessage(MessageType.SET_UI_STATE_ERROR, "Kein Starter ausgewählt!");
					return;
				}

				string name = dt.Rows[dgOvTeams.CurrentRowIndex]["Name"].ToString();

				string msg = "Möchten Sie " + name + " unwiderruflich aus\nder ausgewählten Mannschaft löschen?";
				if (ModuleContext.Instance.MessageBoxes.ShowQuestion(msg) == DialogResult.Yes)
				{
					DB_Teams.DeleteStarter(int.Parse(sid));
					LoadTeams();
					ActivateRow(cri, false);
				}
			}
		}

		public void ActivateRow(int rowNum, bool double_click)
		{
			// Clears the team grid selection, then selects the row at rowNum and scrolls back to
			// the nearest row whose first column is filled, i.e. the team row above. When rowNum
			// is at or past the end, it steps back to such a team row and selects it instead.
			DataTable dt = (DataTable)dgOvTeams.DataSource;

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				dgOvTeams.UnSelect(i);
			}

			int count = rowNum;
			if (dt.Rows.Count > 0)
			{
				if (count >= dt.Rows.Count)
				{
					do
					{
						count--;
						if (count < 0) 
						{
							break;
						}
					}
					while (string.IsNullOrEmpty(dt.Rows[count][0].ToString()));
					while (count >= dt.Rows.Count)
					{
						count--;
					}

					dgOvTeams.CurrentRowIndex = count;
					dgOvTeams.Select(count);
					dgOvTeams.ScrollToRow(count);
				}
				else
				{
					dgOvTeams.CurrentRowIndex = count;
					dgOvTeams.Select(count);
					do
					{
						count--;
						if (count < 0)
						{
							break;
						}
					}
					while (string.IsNullOrEmpty(dt.Rows[count][0].ToString()));
					while (count >= dt.Rows.Count)
					{
						count--;
					}
					dgOvTeams.ScrollToRow(count);
				}
			}
		}

		private void DgOvSingle_MouseClick(object sender, MouseEventArgs e)
		{
			// A header click only updates the single sort state: a new column starts ascending and
			// the same column toggles, unless the grid has been rebuilt since the last click,
			// which restarts at ascending. The new order takes effect the next time
			// HandleSingleFilter calls CreateSingleSortingString.
			DataGrid.HitTestInfo hit = dgOvSingle.HitTest(e.X, e.Y);
			if (hit.Type == DataGrid.HitTestType.ColumnHeader)
			{
				int selectedColumn = int.Parse(hit.Column.ToString());
				if (currentSingleSortedColumnNumber == selectedColumn)
				{
					if (!bRefreshSingleSorting)
					{
						if (currentSingleSortType == System.Data.SqlClient.SortOrder.Ascending)
						{
							currentSingleSortType = System.Data.SqlClient.SortOrder.Descending;
						}
						else
						{
							currentSingleSortType = System.Data.SqlClient.SortOrder.Ascending;
						}
					}
					else
					{
						currentSingleSortType = System.Data.SqlClient.SortOrder.Ascending;
					}
				}
				else
				{
					currentSingleSortedColumnNumber = selectedColumn;
					currentSingleSortType = System.Data.SqlClient.SortOrder.Ascending;
				}
			}
			bRefreshSingleSorting = false;
		}

		private string CreateSingleSortingString()
		{
			// Builds a DataTable sort expression from the sort state, e.g. column 2 descending
			// gives "Name DESC", and marks the single sort as refreshed.
			string sortString = "";
			switch (currentSingleSortedColumnNumber)
			{
				case 0:
					sortString = "Start-Nr ";
					break;
				case 1:
					sortString = wkpColumnName + " ";
					break;
				case 2:
					sortString = "Name ";
					break;
				case 3:
					sortString = "Vorergebnis ";
					break;
				case 4:
					sortString = "Verein ";
					break;
				case 5:
					sortString = "Klasse ";
					break;
				case 6:
					sortString = "Verzicht ";
					break;
			}
			switch (currentSingleSortType)
			{
				case System.Data.SqlClient.SortOrder.Ascending:
					sortString += "ASC";
					break;
				case System.Data.SqlClient.SortOrder.Descending:
					sortString += "DESC";
					break;
			}
			bRefreshSingleSorting = true;
			return sortString;
		}

		private void HandleSingleFilter(object sender, EventArgs e)
		{
			// Shows dtSingle, filtered by the selected class and sorted by the single sort state,
			// in a new table with the same seven columns. The grid is bound to this copy, while
			// inserts and deletes work on dtSingle, and the count label counts the filtered rows.
			DataRow[] rows;
			if (cbSingleFilter.SelectedItem.Equals(ALL_CALSSES_STR))
			{
				rows = dtSingle.Select("", CreateSingleSortingString());
			}
			else
			{
				// The class code goes into the filter without quotes, so it is compared as a
				// number with the numeric Klasse column; entry 12 gives Klasse = 12.
				rows = dtSingle.Select("Klasse = " + cbSingleFilter.SelectedItem, CreateSingleSortingString());
			}

			DataTable dt = new DataTable(dtSingle.TableName);
			dt.Columns.Add("Start-Nr", typeof(int));
			dt.Columns.Add(wkpColumnName, typeof(string));
			dt.Columns.Add("Name", typeof(string));
			dt.Columns.Add("Vorergebnis", typeof(double));
			dt.Columns.Add("Verein", typeof(string));
			dt.Columns.Add("Klasse", typeof(int));
			dt.Columns.Add("Verzicht", typeof(string));
            foreach (var r in rows)
            {
				dt.Rows.Add(r.ItemArray);
			}

			dgOvSingle.DataSource = dt;
			starterCountLabel.Text = dt.Rows.Count + " Starter";
		}


		private void DgOvTeams_MouseClick(object sender, MouseEventArgs e)
		{
			// A click on the header of one of the first four team columns toggles or sets the team
			// sort, reloads the teams and marks the sorted header with a triangle, up for
			// ascending and down for descending. All headers are first reset to their mapping
			// names, so only one header ever carries a mark.
			DataGrid.HitTestInfo hit = dgOvTeams.HitTest(e.X, e.Y);
			if (hit.Type == DataGrid.HitTestType.ColumnHeader)
			{
				int selectedColumn = int.Parse(hit.Column.ToString());
				if (selectedColumn >= 4) //geteamnummern werden nicht sortiert
				{
					return;
				}
				if (currentTeamSortedColumnNumber == selectedColumn)
				{
					if (currentTeamSortType == System.Data.SqlClient.SortOrder.Ascending)
					{
						currentTeamSortType = System.Data.SqlClient.SortOrder.Descending;
					}
					else
					{
						currentTeamSortType = System.Data.SqlClient.SortOrder.Ascending;
					}
				}
				else
				{
					currentTeamSortedColumnNumber = selectedColumn;
					currentTeamSortType = System.Data.SqlClient.SortOrder.Ascending;
				}
				HandleMultiFilter(null, null);
				foreach (DataGridColumnStyle t in dgOvTeams.TableStyles[0].GridColumnStyles)
				{
					t.HeaderText = t.MappingName;
				}
				dgOvTeams.TableStyles[0].GridColumnStyles[currentTeamSortedColumnNumber].HeaderText += currentTeamSortType == System.Data.SqlClient.SortOrder.Ascending ? " ᐃ" : " ᐁ";

			}
		}

		private void HandleMultiFilter(object sender, EventArgs e)
		{
			LoadTeams();
		}

		public void SetSearchFields(ShootingTabSearchFields searchFields)
		{
			// Restores the search row from saved fields. In combobox mode a null first part leaves
			// the current selection unchanged.
			tfInputWKPNr.Text = searchFields.WKPNR_Input;
			tbName.Text = searchFields.Name;
			tbFirstname.Text = searchFields.Firstname;

			rbWKP.Checked = !searchFields.NameEnabled;
			rbName.Checked = searchFields.NameEnabled;

			if (CC_INPUT_COMBOBOX_MODE)
			{
				if (searchFields.WKPNR_Fix != null)
				{
					cbFix.SelectedItem = searchFields.WKPNR_Fix;
				}
			}
			else
			{
				tfFix.Text = searchFields.WKPNR_Fix;
			}
		}

		public ShootingTabSearchFields GetSearchFields()
		{
			// Counterpart of SetSearchFields. In combobox mode the first part is null when nothing
			// is selected.
			ShootingTabSearchFields fields = new ShootingTabSearchFields();
			fields.NameEnabled = rbName.Checked;
			fields.Name = tbName.Text;
			fields.Firstname = tbFirstname.Text;
			if (CC_INPUT_COMBOBOX_MODE)
			{
				if (cbFix.SelectedItem != null)
				{
					fields.WKPNR_Fix = cbFix.SelectedItem.ToString();
				}
				else
				{
					fields.WKPNR_Fix = null;
				}
			}
			else
			{
				fields.WKPNR_Fix = tfFix.Text;
			}
			fields.WKPNR_Input = tfInputWKPNr.Text;
			return fields;
		}

		public string GetCurrentStarter()
		{
			// Describes the starter on the input page as name plus start number, or returns null
			// when none is loaded.
			if (lName.Text.Length == 0)
			{
				return null;
			}
			return lName.Text + " (Startnr. " + dtbStartNr.Text + ")";
		}

		public List<Contest> GetChangedContests()
		{
			// Returns the contest of the single class shown on the page only when the class code
			// has exactly two characters; otherwise the list is empty.
			List<Contest> cons = new List<Contest>();
			if (lSingleClassCode.Text.Length == 2)
			{
				CSClass singleClass = discipline.GetClassSet().GetClassByCode(lSingleClassCode.Text);
				cons.Add(ContestControl.Get(discipline.DIS_ID, singleClass.CLA_ID));
			}
			return cons;
		}

		public void PropertyChanged(CSProperties.Property property, object value)
		{
			// IPropertyListener callback. Only the deletion option is taken over, matching the
			// list that GetProperties returns.
			if (property == CSProperties.Property.STARTER_DELETION_ACTION)
			{
				this.starterDelOpt = (PublicConstants.DB.StarterDeletionOption)value;
			}
		}

		public List<CSProperties.Property> GetProperties()
		{
			return new List<CSProperties.Property> { CSProperties.Property.STARTER_DELETION_ACTION };
		}

		private void ShowStarter(string wkpnr, int optional_sid, bool bIgnoreDisabled)
		{
			// Loads a member by number into the input page and decides between a new entry and an
			// edit. optional_sid int.MinValue means a new search: the demo limit, the
			// existing-starter check and the club check run, and a new start number is drawn. Any
			// other value loads that starter's stored options. The class config for the member and
			// discipline supplies the classes shown, and without a single class the page is reset.
			// bIgnoreDisabled asks the class config to ignore a disabled class.
			DataTable dt = DB_Members.GetMember(wkpnr);
			Startnumber s;
			tfPreresult.AllowedCharacters = ",";
			bool bStarterReloadFromDB;
			if (optional_sid == int.MinValue)
			{
				bStarterReloadFromDB = false;
			}
			else
			{
				bStarterReloadFromDB = true;
			}

			if (dt.Rows.Count >= 1)
			{
				if(!bStarterReloadFromDB)
                {
					// Demo limit for new entries: 20 starters in total.
					int count = DB_Starter.CountAllStarter();
					if (count >= 20)
						if (LicenceHost.Instance.DemoHandler.IsEnabled("In der Demo-Version sind maximal 20 Starter erlaubt."))
						{
							tfInputWKPNr.Focus();
							tfInputWKPNr.SelectAll();
							return;
						}
				}

				// For SYROVAN, the age on the first day of the ruleset year is checked against
				// minimum ages per discipline code, for new entries and edits alike. The age is
				// the year difference, less one if the birthday falls later in that year, so a
				// member born in March twelve years before the ruleset year counts as 11.
				if (LicenceHost.CurrentLicence.IsSYROVAN)
				{
					DateTime bd = (DateTime)dt.Rows[0]["Gebdat"];
					DateTime season = new DateTime(db.DBAccess.Settings.GetInt(PublicConstants.Settings.Names.RULESET_YEAR), 1, 1);
					int age = season.Year - bd.Year;
					if (season < bd.AddYears(age))
						age--;

					// Codes 1.1, 1.3, 1.4, 1.5 and 6.1 need confirmation below 12. Codes 2.4 and
					// 2.5 refuse members below 12 and need confirmation at 12 and 13.
					if (new[] {"1.1", "1.3", "1.4", "1.5", "6.1"}.Contains(this.discipline.Code))
                    {
						if(age < 12)
                        {
							if(DialogResult.No == ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.YesNo, this, $"Das Mitglied darf aufgrund seines Alters ({age}) diese Disziplin nur unter den besonderen Vorgaben des Waffengesetz und der Bundessportordnung schießen. Möchten Sie fortfahren?"))
                            {
								return;
                            }
                        }
                    }
					else if (new[] { "2.4", "2.5" }.Contains(this.discipline.Code))
                    {
						if (age < 12)
                        {
							ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.OK, this, $"Das Mitglied darf aufgrund seines Alters ({age}) diese Disziplin nicht schießen.");
							return;
						}
						if (age < 14)
                        {
							if (DialogResult.No == ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.YesNo, this, $"Das Mitglied darf aufgrund seines Alters ({age}) diese Disziplin nur unter den besonderen Vorgaben des Waffengesetz und der Bundessportordnung schießen. Möchten Sie fortfahren?"))
							{
								return;
							}
						}
                    }
				}

				StartClassConfig scc = null;

				DataRow dr = dt.Rows[0];

				// person gathers the birth class, the declared classes and the disabled classes
				// from the member row; StartClassConfig and the declaration combobox work from it.
				person = new Person
				{
					ClassCodeByBirth = DBObjects.GetString(dr["AK"]),
					ClassCodeDeclaredStandard = DBObjects.GetString(dr["ak_declared_standard"]),
					ClassCodeDeclaredBenchrest = DBObjects.GetString(dr["ak_declared_benchrest"]),
					ClassCodeDeclaredArchery = DBObjects.GetString(dr["ak_declared_archery"]),
					ClassCodeDisabledGun = DBObjects.GetString(dr["ak_disabled_gun"]),
					ClassCodeDisabledPistol = DBObjects.GetString(dr["ak_disabled_pistol"]),
					Birthdate = db.DBObjects.GetDate(dr["GebDat"]),
					Sex = (DB.Sex)DBObjects.GetInt(dr["sex"])
				};

				lName.Text = dr["Name"] + ", " + dr["Vorname"];
				// The member number is shown with a dash after the fifth character, e.g. 1234567
				// as 12345-67. Commit_Click and IgnoreDisabledClass_CheckedChanged remove the dash
				// again.
				lWKPN.Text = dr["WKP"].ToString().Substring(0, 5) + "-" + dr["WKP"].ToString().Substring(5);
				lGebDat.Text = db.DBObjects.GetDate(dr["GebDat"]).ToShortDateString();
				lClub.Text = (string)dr["Verein"];

				if (!bStarterReloadFromDB)
				{
					// Suche nach Starter
					int sid = DB_Starter.ExistsStarter((string)dr["Name"], (string)dr["Vorname"], db.DBObjects.GetDate(dr["GebDat"]), discipline.DIS_ID);
					// A starter with the same name, first name and birth date in this discipline
					// turns the search into an edit of that starter if the user agrees; otherwise
					// the page is reset.
					if (sid >= 0)
					{
						if (ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.YesNo, this, "Schütze wurde bereits für den Verein "
															+ (string)dr["Verein"] + " eingetragen!\nMöchten Sie den Starter stattdessen bearbeiten?")
															== DialogResult.Yes)
						{
							optional_sid = sid;
							bStarterReloadFromDB = true;
						}
						else
						{
							Reset();

							if (rbName.Checked)
							{
								tbName.Focus();
							}
							else if (CC_INPUT_COMBOBOX_MODE)
							{
								tfInputWKPNr.Focus();
							}
							else
							{
								tfFix.Focus();
							}

							return;
						}
					}
				}

				// StartClassConfig decides the classes the member starts in. For an injured member
				// the ignore checkbox is enabled, and its handler runs this method again.
				scc = StartClassConfig.GetClassConfig(person, discipline, bIgnoreDisabled);

				if (scc.IsInjured)
				{
					lExplained.Text = "Nein";
					cbIgnoreDisabledClass.Enabled = true;
					cbIgnoreDisabledClass.CheckedChanged += IgnoreDisabledClass_CheckedChanged;
				}
				else if (scc.IsDeclared)
				{
					lExplained.Text = "Ja";
				}
				else
				{
					lExplained.Text = "Nein";
				}

				// Test auf gemeldete Klasse
				if (scc.ClassSingle is null)
				{
					lTClassName.Text = NOT_SUBSCRIBED_STR;
					if (scc.IsDeclared)
					{
						if (scc.ClassNotFound)
						{
							ModuleContext.Instance.MessageBoxes.LogWarning(this, "Die erklärte Klasse ist in dieser Disziplin nicht vorhanden!");
						}
						else
						{
							ModuleContext.Instance.MessageBoxes.LogWarning(this, "Für die erklärte Klasse ist keine Einzelwertung ausgeschrieben!");
						}
					}
					else
					{
						if (scc.ClassNotFound)
						{
							ModuleContext.Instance.MessageBoxes.LogWarning(this, "Die Altersklasse ist in dieser Disziplin nicht vorhanden!");
						}
						else
						{
							ModuleContext.Instance.MessageBoxes.LogWarning(this, "Für die Alterklasse ist keine Einzelwertung ausgeschrieben!");
						}
					}

					Reset();
					if (rbName.Checked)
					{
						tbName.Focus();
					}
					else if (CC_INPUT_COMBOBOX_MODE)
					{
						tfInputWKPNr.Focus();
					}
					else
					{
						tfFix.Focus();
					}

					return;
				}

				lClassByBirth.Text = scc.ClassStarter?.Code;
				lClassName.Text = scc.ClassStarter?.Label;

				lSingleClassCode.Text = scc.ClassSingle?.Code;
				lSClassName.Text = scc.ClassSingle is null ? NOT_SUBSCRIBED_STR : scc.ClassSingle.Label;

				lTeamClassCode.Text = scc.ClassTeam?.Code;
				lTClassName.Text = scc.ClassTeam is null ? NOT_SUBSCRIBED_STR : scc.ClassTeam.Label;

				// When CheckStartAllowed fails for a new entry, the user must confirm before the
				// entry continues.
				if (!bStarterReloadFromDB && !DB_Starter.CheckStartAllowed(discipline, wkpnr))
				{
					if (ModuleContext.Instance.MessageBoxes.ShowQuestion("Das Mitglied schießt diese Disziplin laut Stammdaten für einen anderen Verein! "
						+ "Soll die Eingabe dennoch fortgesetzt werden?") != DialogResult.Yes)
					{
						Reset();
						if (rbName.Checked)
						{
							tbName.Focus();
						}
						else if (CC_INPUT_COMBOBOX_MODE)
						{
							tfInputWKPNr.Focus();
						}
						else
						{
							tfFix.Focus();
						}

						return;
					}
				}

                // With a single class the inputs are enabled. The start number box is enabled only
                // for new entries, since an edited starter keeps its number.
                if (lSingleClassCode.Text.Trim().Length > 0)
				{
                    if (lTeamClassCode.Text.Trim().Length > 0)
					{
						tfTeam.Enabled = true;
					}

					cbNZQ.Enabled = true;
					cbManual.Enabled = true;
					dtbStartNr.Enabled = !bStarterReloadFromDB;

					cbForwardKM.Enabled = true;
					cbForwardBM.Enabled = true;
					cbForwardLVM.Enabled = true;
					cbForwardDM.Enabled = true;

					cbForward.Enabled = true;
					cbRenounceKM.Enabled = true;
					cbRenounceBM.Enabled = true;




					btClear.Enabled = true;
					btCommit.Enabled = true;

					// The preresult starts at 0 with its text selected, so typing replaces it.
					if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
					{
						tfPreresult.Enabled = true;
						tfPreresult.Focus();
						tfPreresult.Text = "0";
						tfPreresult.SelectAll();
					}
					// New entries preselect forwarding: LVM for SYROVAN, DM otherwise. Through
					// SelectForward, the levels below are checked as well.
					if (!bStarterReloadFromDB)
					{
						if (LicenceHost.Instance.Current.IsSYROVAN)
                        {
							cbForwardDM.Checked = false;
							cbForwardLVM.Checked = true;
						}
                        else
                        {
							cbForwardDM.Checked = true;
						}
						cbForward.Checked = true;
					}

					// 0 in the team box means no team to Commit_Click.
					tfTeam.Text = "0";
				}
				else if (lSClassName.Text.Contains(NOT_SUBSCRIBED_STR) || lTClassName.Text.Contains(NOT_SUBSCRIBED_STR))
				{
					btClear.Enabled = true;
				}

                // For SYROVAN the declaration combobox is rebuilt with a Keine entry, followed by
                // the classes after the starter's own class in a fixed chain that exist in the
                // class set. Class 10 offers 12, 14 and 16; 22 offers 20, 18 and 16; 11 offers 13,
                // 15 and 17; 23 offers 21, 19 and 17. Selecting Keine runs
                // DeclareClass_SelectedIndexChanged, which recomputes the classes for no
                // declaration.
                if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0)
                {
                    this.cbbDeclareClass.Items.Clear();
                    this.cbbDeclareClass.Items.Add(new CSClass { CLA_ID = -1, Code = "", Label = "Keine" });
                    this.cbbDeclareClass.SelectedIndex = 0;
                    AbstractClassSet cs = DisciplineControl.Get(discipline.DIS_ID).GetClassSet();
                    switch (scc.ClassStarter?.Code)
                    {
                        case "10":
                            {
                                if (cs.ClassCodes.Contains("12"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("12"));

                                goto case "12";
                            }
						case "12":
                            {
                                if (cs.ClassCodes.Contains("14"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("14"));

                                goto case "14";
                            }
						case "14":
                            {
                                if (cs.ClassCodes.Contains("16"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("16"));

                                break;
                            }
						case "22":
                            {
                                if (cs.ClassCodes.Contains("20"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("20"));

                                goto case "20";
                            }
						case "20":
                            {
                                if (cs.ClassCodes.Contains("18"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("18"));

                                goto case "18";
                            }
                        case "18":
                            {
                                if (cs.ClassCodes.Contains("16"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("16"));

                                break;
                            }
                        case "11":
                            {
                                if (cs.ClassCodes.Contains("13"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("13"));

                                goto case "13";
                            }
                        case "13":
                            {
                                if (cs.ClassCodes.Contains("15"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("15"));

                                goto case "15";
                            }
                        case "15":
                            {
                                if (cs.ClassCodes.Contains("17"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("17"));

                                break;
                            }
                        case "23":
                            {
                                if (cs.ClassCodes.Contains("21"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("21"));

                                goto case "21";
                            }
                        case "21":
                            {
                                if (cs.ClassCodes.Contains("19"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("19"));

                                goto case "19";
                            }
                        case "19":
                            {
                                if (cs.ClassCodes.Contains("17"))
                                    this.cbbDeclareClass.Items.Add(cs.GetClassByCode("17"));

                                break;
                            }
                        default:
                            break;
                    }

                    cbbDeclareClass.Enabled = true;
                }

				// An edit keeps the given start number. A new entry takes the next free start
				// number object, whose region conflict message, if any, is shown at the end.
				if (bStarterReloadFromDB)
				{
					s = new Startnumber(optional_sid, false, "");
				}
				else
				{
					s = DB_Starter.GetNextStartNumberObject(discipline.DIS_ID);
				}

				dtbStartNr.Text = s.StartnumberString;
				// For edits the stored options are loaded: manual planning and its reason, NZQ and
				// its reason, the forward flag and level, renouncement, preresult, team number
				// and, for SYROVAN, the declared class.
				if (bStarterReloadFromDB)
				{
					DataTable dt2 = DB_Starter.GetStarterBySID(optional_sid);
					DataRow drSTD = dt2.Rows[0];
					cbIgnoreDisabledClass.Enabled = false;
					cbManual.Checked = db.DBObjects.GetBoolean(drSTD["manual"]);
					tfManual.Text = drSTD["reason"].ToString();
					cbNZQ.Checked = db.DBObjects.GetBoolean(drSTD["nzq"]);
                    if (cbNZQ.Checked)
                        cbbNzq.SelectedValue = DB_Starter.GetNZQReason(optional_sid);
					cbForward.Checked = db.DBObjects.GetBoolean(drSTD["forward"]);

					// Checking the stored level box makes SelectForward check the levels below it
					// as well.
					int intForwardTo = DBObjects.GetInt(drSTD["forwardTo"]);
					switch (intForwardTo)
					{
						case (int)ForwardLevel.DM:
							cbForwardDM.Checked = true;
							break;
						case (int)ForwardLevel.LVM:
							cbForwardLVM.Checked = true;
							break;
						case (int)ForwardLevel.BM:
							cbForwardBM.Checked = true;
							break;
						case (int)ForwardLevel.KM:
							cbForwardKM.Checked = true;
							break;
					}

					switch ((RenouncementLevel)DBObjects.GetInt(drSTD[ "renounce"]))
                    {
						case RenouncementLevel.NONE:
							{
								cbRenounceKM.Checked = false;
								cbRenounceBM.Checked = false;
							}                            
							break;
						case RenouncementLevel.KM:
							{
								cbRenounceKM.Checked = true;
								cbRenounceBM.Checked = false;
							}
							break;
						case RenouncementLevel.BM:
							{
								cbRenounceKM.Checked = false;
								cbRenounceBM.Checked = true;
							}
							break;
						default:
							{
								cbRenounceKM.Checked = false;
								cbRenounceBM.Checked = false;
							}
							break;
					}
                    
					if (PRERESULT != PRERESULT_MODE.CC_NO_PRERESULT)
					{
						tfPreresult.Text = drSTD["preresult"].ToString();
					}
					
					int teamNum = DB_Teams.GetTeamNumberFromStarter(optional_sid, -1);
					// A team number of 0 or more is shown; a negative one leaves the team box
					// empty.
					if (teamNum >= 0)
					{
						tfTeam.Text = teamNum.ToString();
					}
					else
					{
						tfTeam.Clear();
					}
                    if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0)
                    {
                        CSClass declClass = DisciplineControl.Get(discipline.DIS_ID).GetClassSet().GetClassByCode(DBObjects.GetString(drSTD["cla_code"]));
                        // The stored class replaces the computed single class only when it differs
                        // and is one of the offered declaration entries. The combobox is then set
                        // to it, otherwise to Keine.
                        if (declClass.Code.CompareTo(lSingleClassCode.Text) != 0 && cbbDeclareClass.Items.Contains(declClass))
                        {
							lSingleClassCode.Text = declClass.Code;
							lSClassName.Text = declClass.Label;
							cbbDeclareClass.SelectedItem = declClass;
                        }
                        else
                        {
							cbbDeclareClass.SelectedIndex = 0;
                        }
                    }

					dt2.Clear();
					dt2.Dispose();
				}

				// New entries in VM report mode start with the value of the VMPreresult setting,
				// or 0 if it is not set.
				if (ModuleContext.Instance.IsVMReport && !bStarterReloadFromDB)
				{
					tfPreresult.Text = db.DBAccess.Settings.GetString("VMPreresult", "0");
				}
				// Switches to the input tab and sets the mode that Commit_Click branches on.
				tcTabs.SelectedIndex = 0;
				if (bStarterReloadFromDB)
				{
					gui_mode = GUI_MODE.EDIT;
				}
				else
				{
					gui_mode = GUI_MODE.NEW;
					if (s.HasRegionConflict)
						ModuleContext.Instance.MessageBoxes.LogWarning(MessageBoxButtons.OK, this, s.ConflictMessage);
				}
			}
			else
			{
				// When no member has this number, focus returns to the number box and the host
				// shows an error.
				tfInputWKPNr.Focus();
				tfInputWKPNr.SelectAll();
				ModuleContext.Instance.Host.SendMessage(MessageType.SET_UI_STATE_ERROR, wkpnr + " nicht gefunden!");
			}
			dt.Clear();
			dt.Dispose();
		}

        private void RenounceKM_CheckedChanged(object sender, EventArgs e)
        {
			// The two renouncement boxes exclude each other. For a DISTRICT licence, renouncing KM
			// clears the team number, unchecks NZQ and disables team, manual planning and NZQ;
			// unchecking enables them again. Under other licence types, checking KM enables those
			// inputs.
			if (cbRenounceKM.Checked)
			{
				cbRenounceBM.Checked = false;
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT)
				{
					tfTeam.Clear();
					tfTeam.Enabled = false;
					cbManual.Enabled = false;
					tfManual.Enabled = false;
					cbNZQ.Enabled = false;
					cbNZQ.Checked = false;
				}
				else
				{
					tfTeam.Enabled = true;
					cbManual.Enabled = true;
					tfManual.Enabled = true;
					cbNZQ.Enabled = true;
				}
			} else
            {
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT)
				{
					tfTeam.Enabled = true;
					cbManual.Enabled = true;
					tfManual.Enabled = true;
					cbNZQ.Enabled = true;
				}
			}
        }

        private void RenounceBM_CheckedChanged(object sender, EventArgs e)
        {
            // Same rules as the KM handler, with BM and the REGION licence: renouncing BM under
            // REGION clears and disables team, manual planning and NZQ.
            if (cbRenounceBM.Checked)
            {
                cbRenounceKM.Checked = false;
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.REGION)
                {
                    tfTeam.Clear();
                    tfTeam.Enabled = false;
                    cbManual.Enabled = false;
                    tfManual.Enabled = false;
                    cbNZQ.Enabled = false;
                    cbNZQ.Checked = false;
                }
                else
                {
                    tfTeam.Enabled = true;
                    cbManual.Enabled = true;
                    tfManual.Enabled = true;
                    cbNZQ.Enabled = true;
                }
            }
            else
            {
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.REGION)
                {
                    tfTeam.Enabled = true;
                    cbManual.Enabled = true;
                    tfManual.Enabled = true;
                    cbNZQ.Enabled = true;
                }
            }
        }

        private void DeclareClass_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Recomputes the single and team class for the declared class chosen, using the
			// SYROVAN class config. Nothing happens while no member is loaded, e.g. when Reset
			// selects the first entry.
			if (this.person != null)
			{
				var decClass = (CSClass)cbbDeclareClass.SelectedItem;
				var sccSYROVAN = StartClassConfig.GetClassConfigSYROVAN(person, discipline, decClass);
				lSingleClassCode.Text = sccSYROVAN.ClassSingle?.Code;
				lSClassName.Text = sccSYROVAN.ClassSingle is null ? NOT_SUBSCRIBED_STR : sccSYROVAN.ClassSingle.Label;
				lTeamClassCode.Text = sccSYROVAN.ClassTeam?.Code;
				lTClassName.Text = sccSYROVAN.ClassTeam is null ? NOT_SUBSCRIBED_STR : sccSYROVAN.ClassTeam.Label;
			}

         }

		private void LoadSingleOverview(bool reload)
		{
			// Refills dtSingle from PreloadStarter. The last value of each row is a renouncement
			// level and is turned into its label before the row is added. The table style is set
			// up only on the first load, the right alignment of start number, preresult and class
			// on every load, and then the filtered view is rebuilt.
			dtSingle.Rows.Clear();

			DataTable sdt = DB_Starter.PreloadStarter(discipline.DIS_ID);
			foreach (DataRow dr in sdt.Rows)
			{
				object[] startervalues = dr.ItemArray;
				startervalues[startervalues.Length - 1] = Renouncement.Translate((RenouncementLevel)startervalues[startervalues.Length - 1]);
				dtSingle.Rows.Add(startervalues);
			}

			sdt.Dispose();
			starterCountLabel.Text = dtSingle.Rows.Count + " Starter";

			if (!reload)
			{
				Utils.SetUneditableTableStyle(dgOvSingle);
			}
			dgOvSingle.TableStyles[0].GridColumnStyles[0].Alignment = HorizontalAlignment.Right;
			dgOvSingle.TableStyles[0].GridColumnStyles[3].Alignment = HorizontalAlignment.Right;
			dgOvSingle.TableStyles[0].GridColumnStyles[5].Alignment = HorizontalAlignment.Right;
			
			HandleSingleFilter(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the components container that holds the image list; child controls are
			// disposed by the base control.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out all controls and the two DataTables with their columns, and wires
		/// the event handlers. The constructors change texts, colours and visibility afterwards.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShootingTabs));
            this.dtSingle = new System.Data.DataTable();
            this.dcS1 = new System.Data.DataColumn();
            this.dcW1 = new System.Data.DataColumn();
            this.dcN1 = new System.Data.DataColumn();
            this.dcPr1 = new System.Data.DataColumn();
            this.dcC1 = new System.Data.DataColumn();
            this.dcClass1 = new System.Data.DataColumn();
            this.dcRenounce = new System.Data.DataColumn();
            this.lPreresult = new System.Windows.Forms.Label();
            this.lTeam = new System.Windows.Forms.Label();
            this.cbFix = new System.Windows.Forms.ComboBox();
            this.pInput = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.tfInputWKPNr = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tfFix = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.pBorder = new System.Windows.Forms.Panel();
            this.tbName = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.tbFirstname = new de.allalia.Libraries.Components.Textbox.LetterTextBox();
            this.rbName = new System.Windows.Forms.RadioButton();
            this.rbWKP = new System.Windows.Forms.RadioButton();
            this.lStarterSID = new System.Windows.Forms.Label();
            this.btCommit = new System.Windows.Forms.Button();
            this.lStarterName = new System.Windows.Forms.Label();
            this.lManualCause = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.lStarterWKP = new System.Windows.Forms.Label();
            this.lManual = new System.Windows.Forms.Label();
            this.tfManual = new System.Windows.Forms.TextBox();
            this.lWKPN = new System.Windows.Forms.Label();
            this.lStarterClub = new System.Windows.Forms.Label();
            this.dgOvTeams = new de.allalia.Libraries.Components.DataGrid.ScrollableDataGrid();
            this.dtTeams = new System.Data.DataTable();
            this.dcM2 = new System.Data.DataColumn();
            this.dcC2 = new System.Data.DataColumn();
            this.dcT2 = new System.Data.DataColumn();
            this.dcClass2 = new System.Data.DataColumn();
            this.dcS2 = new System.Data.DataColumn();
            this.dcW2 = new System.Data.DataColumn();
            this.dcN2 = new System.Data.DataColumn();
            this.starterCountLabel = new System.Windows.Forms.Label();
            this.pButtonsTeams = new System.Windows.Forms.Panel();
            this.btTeamFinder = new System.Windows.Forms.Button();
            this.teamsCountLabel = new System.Windows.Forms.Label();
            this.cbMultiFilter = new System.Windows.Forms.ComboBox();
            this.btChangeTeam = new System.Windows.Forms.Button();
            this.btDeleteTeam = new System.Windows.Forms.Button();
            this.cbSingleFilter = new System.Windows.Forms.ComboBox();
            this.ilTabIcons = new System.Windows.Forms.ImageList(this.components);
            this.tppTeams = new System.Windows.Forms.TabPage();
            this.splitCTeams = new System.Windows.Forms.SplitContainer();
            this.pMessages = new de.allalia.Libraries.Components.Messaging.MessagePanel();
            this.btDeleteSingle = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.tppSingle = new System.Windows.Forms.TabPage();
            this.dgOvSingle = new de.allalia.Libraries.Components.DataGrid.ScrollableDataGrid();
            this.pButtonsSingle = new System.Windows.Forms.Panel();
            this.btChangeSingle = new System.Windows.Forms.Button();
            this.cbManual = new de.allalia.Libraries.Components.CheckBox.FocusCheckBox();
            this.lNZQ = new System.Windows.Forms.Label();
            this.tppInput = new System.Windows.Forms.TabPage();
            this.cbRenounceKM = new System.Windows.Forms.CheckBox();
            this.cbRenounceBM = new System.Windows.Forms.CheckBox();
            this.lblRenounce = new System.Windows.Forms.Label();
            this.cbForward = new System.Windows.Forms.CheckBox();
            this.lblNzq = new System.Windows.Forms.Label();
            this.cbbNzq = new System.Windows.Forms.ComboBox();
            this.lForwardTo = new System.Windows.Forms.Label();
            this.cbForwardDM = new System.Windows.Forms.CheckBox();
            this.cbForwardLVM = new System.Windows.Forms.CheckBox();
            this.cbForwardBM = new System.Windows.Forms.CheckBox();
            this.cbForwardKM = new System.Windows.Forms.CheckBox();
            this.gbClass = new System.Windows.Forms.GroupBox();
            this.cbIgnoreDisabledClass = new System.Windows.Forms.CheckBox();
            this.lTeamClassCode = new System.Windows.Forms.Label();
            this.lTClassName = new System.Windows.Forms.Label();
            this.lTeamContest = new System.Windows.Forms.Label();
            this.lSingleClassCode = new System.Windows.Forms.Label();
            this.lSClassName = new System.Windows.Forms.Label();
            this.lSingleContest = new System.Windows.Forms.Label();
            this.lClassByBirth = new System.Windows.Forms.Label();
            this.lClassName = new System.Windows.Forms.Label();
            this.lClassDeclared = new System.Windows.Forms.Label();
            this.lExplained = new System.Windows.Forms.Label();
            this.gbStarter = new System.Windows.Forms.GroupBox();
            this.dtbStartNr = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.lStarterBirthdate = new System.Windows.Forms.Label();
            this.lClub = new System.Windows.Forms.Label();
            this.lGebDat = new System.Windows.Forms.Label();
            this.cbNZQ = new de.allalia.Libraries.Components.CheckBox.FocusCheckBox();
            this.tfPreresult = new de.allalia.Libraries.Components.Textbox.ResultTextBox();
            this.tfTeam = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
            this.tcTabs = new System.Windows.Forms.TabControl();
            this.lHeader = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.lblDeclareClass = new System.Windows.Forms.Label();
            this.cbbDeclareClass = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dtSingle)).BeginInit();
            this.pInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOvTeams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTeams)).BeginInit();
            this.pButtonsTeams.SuspendLayout();
            this.tppTeams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCTeams)).BeginInit();
            this.splitCTeams.Panel1.SuspendLayout();
            this.splitCTeams.Panel2.SuspendLayout();
            this.splitCTeams.SuspendLayout();
            this.tppSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOvSingle)).BeginInit();
            this.pButtonsSingle.SuspendLayout();
            this.tppInput.SuspendLayout();
            this.gbClass.SuspendLayout();
            this.gbStarter.SuspendLayout();
            this.tcTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtSingle
            // 
            this.dtSingle.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcS1,
            this.dcW1,
            this.dcN1,
            this.dcPr1,
            this.dcC1,
            this.dcClass1,
            this.dcRenounce});
            this.dtSingle.TableName = "Single";
            // 
            // dcS1
            // 
            this.dcS1.Caption = "Start-Nr";
            this.dcS1.ColumnName = "Start-Nr";
            this.dcS1.DataType = typeof(long);
            this.dcS1.DefaultValue = ((long)(0));
            // 
            // dcW1
            // 
            this.dcW1.Caption = "WKPNr/Mitgld.";
            this.dcW1.ColumnName = "WKPNr/Mitgld.";
            this.dcW1.DefaultValue = "";
            // 
            // dcN1
            // 
            this.dcN1.Caption = "Name";
            this.dcN1.ColumnName = "Name";
            this.dcN1.DefaultValue = "";
            // 
            // dcPr1
            // 
            this.dcPr1.Caption = "Vorergebnis";
            this.dcPr1.ColumnName = "Vorergebnis";
            this.dcPr1.DataType = typeof(double);
            this.dcPr1.DefaultValue = 0D;
            // 
            // dcC1
            // 
            this.dcC1.Caption = "Verein";
            this.dcC1.ColumnName = "Verein";
            this.dcC1.DefaultValue = "";
            // 
            // dcClass1
            // 
            this.dcClass1.Caption = "Klasse";
            this.dcClass1.ColumnName = "Klasse";
            this.dcClass1.DataType = typeof(short);
            this.dcClass1.DefaultValue = ((short)(0));
            // 
            // dcRenounce
            // 
            this.dcRenounce.Caption = "Verzicht";
            this.dcRenounce.ColumnName = "Verzicht";
            // 
            // lPreresult
            // 
            this.lPreresult.ForeColor = System.Drawing.Color.Black;
            this.lPreresult.Location = new System.Drawing.Point(16, 295);
            this.lPreresult.Name = "lPreresult";
            this.lPreresult.Size = new System.Drawing.Size(88, 16);
            this.lPreresult.TabIndex = 2;
            this.lPreresult.Text = "Vorergebnis:";
            this.lPreresult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lTeam
            // 
            this.lTeam.ForeColor = System.Drawing.Color.Black;
            this.lTeam.Location = new System.Drawing.Point(16, 322);
            this.lTeam.Name = "lTeam";
            this.lTeam.Size = new System.Drawing.Size(88, 16);
            this.lTeam.TabIndex = 4;
            this.lTeam.Text = "Mannschaftsnr.:";
            this.lTeam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFix
            // 
            this.cbFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFix.BackColor = System.Drawing.Color.LightGray;
            this.cbFix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFix.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFix.ForeColor = System.Drawing.Color.Black;
            this.cbFix.FormattingEnabled = true;
            this.cbFix.ItemHeight = 20;
            this.cbFix.Location = new System.Drawing.Point(339, 9);
            this.cbFix.Name = "cbFix";
            this.cbFix.Size = new System.Drawing.Size(84, 28);
            this.cbFix.TabIndex = 3;
            // 
            // pInput
            // 
            this.pInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pInput.Controls.Add(this.cbFix);
            this.pInput.Controls.Add(this.tfInputWKPNr);
            this.pInput.Controls.Add(this.tfFix);
            this.pInput.Controls.Add(this.btSearch);
            this.pInput.Controls.Add(this.pBorder);
            this.pInput.Controls.Add(this.tbName);
            this.pInput.Controls.Add(this.tbFirstname);
            this.pInput.Controls.Add(this.rbName);
            this.pInput.Controls.Add(this.rbWKP);
            this.pInput.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pInput.Location = new System.Drawing.Point(0, 580);
            this.pInput.Name = "pInput";
            this.pInput.Size = new System.Drawing.Size(720, 52);
            this.pInput.TabIndex = 14;
            // 
            // tfInputWKPNr
            // 
            this.tfInputWKPNr.AcceptsReturn = true;
            this.tfInputWKPNr.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tfInputWKPNr.Digit = ((short)(0));
            this.tfInputWKPNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfInputWKPNr.Location = new System.Drawing.Point(425, 10);
            this.tfInputWKPNr.Name = "tfInputWKPNr";
            this.tfInputWKPNr.Size = new System.Drawing.Size(211, 31);
            this.tfInputWKPNr.TabIndex = 5;
            this.tfInputWKPNr.Text = "0";
            this.tfInputWKPNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tfInputWKPNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            this.tfInputWKPNr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Input_KeyUp);
            // 
            // tfFix
            // 
            this.tfFix.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tfFix.BackColor = System.Drawing.Color.LightGray;
            this.tfFix.Digit = ((short)(0));
            this.tfFix.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tfFix.Location = new System.Drawing.Point(339, 10);
            this.tfFix.MaxLength = 5;
            this.tfFix.Name = "tfFix";
            this.tfFix.Size = new System.Drawing.Size(84, 31);
            this.tfFix.TabIndex = 4;
            this.tfFix.Text = "0";
            this.tfFix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tfFix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            // 
            // btSearch
            // 
            this.btSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSearch.ForeColor = System.Drawing.Color.Black;
            this.btSearch.Location = new System.Drawing.Point(642, 17);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(64, 22);
            this.btSearch.TabIndex = 8;
            this.btSearch.Text = "S&uchen";
            this.btSearch.UseVisualStyleBackColor = false;
            this.btSearch.Click += new System.EventHandler(this.Search_Click);
            this.btSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Search_KeyUp);
            // 
            // pBorder
            // 
            this.pBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBorder.Location = new System.Drawing.Point(0, 0);
            this.pBorder.Name = "pBorder";
            this.pBorder.Size = new System.Drawing.Size(720, 1);
            this.pBorder.TabIndex = 0;
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbName.Location = new System.Drawing.Point(444, 18);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(112, 22);
            this.tbName.TabIndex = 6;
            this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            this.tbName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Name_KeyUp);
            // 
            // tbFirstname
            // 
            this.tbFirstname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFirstname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFirstname.Location = new System.Drawing.Point(556, 18);
            this.tbFirstname.Name = "tbFirstname";
            this.tbFirstname.Size = new System.Drawing.Size(80, 22);
            this.tbFirstname.TabIndex = 7;
            this.tbFirstname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            this.tbFirstname.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FirstName_KeyUp);
            // 
            // rbName
            // 
            this.rbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rbName.BackColor = System.Drawing.Color.Transparent;
            this.rbName.Location = new System.Drawing.Point(125, 20);
            this.rbName.Name = "rbName";
            this.rbName.Size = new System.Drawing.Size(120, 21);
            this.rbName.TabIndex = 1;
            this.rbName.Text = "Name, Vorname:";
            this.rbName.UseVisualStyleBackColor = false;
            this.rbName.CheckedChanged += new System.EventHandler(this.Searchfields_Change);
            // 
            // rbWKP
            // 
            this.rbWKP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rbWKP.BackColor = System.Drawing.Color.Transparent;
            this.rbWKP.Checked = true;
            this.rbWKP.Location = new System.Drawing.Point(251, 18);
            this.rbWKP.Name = "rbWKP";
            this.rbWKP.Size = new System.Drawing.Size(88, 24);
            this.rbWKP.TabIndex = 2;
            this.rbWKP.TabStop = true;
            this.rbWKP.Text = "WKPNr:";
            this.rbWKP.UseVisualStyleBackColor = false;
            this.rbWKP.CheckedChanged += new System.EventHandler(this.Searchfields_Change);
            // 
            // lStarterSID
            // 
            this.lStarterSID.ForeColor = System.Drawing.Color.Black;
            this.lStarterSID.Location = new System.Drawing.Point(9, 24);
            this.lStarterSID.Name = "lStarterSID";
            this.lStarterSID.Size = new System.Drawing.Size(64, 16);
            this.lStarterSID.TabIndex = 0;
            this.lStarterSID.Text = "Start-Nr:";
            // 
            // btCommit
            // 
            this.btCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCommit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCommit.Location = new System.Drawing.Point(490, 545);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new System.Drawing.Size(104, 29);
            this.btCommit.TabIndex = 30;
            this.btCommit.Text = "Ü&bernehmen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += new System.EventHandler(this.Commit_Click);
            // 
            // lStarterName
            // 
            this.lStarterName.ForeColor = System.Drawing.Color.Black;
            this.lStarterName.Location = new System.Drawing.Point(8, 56);
            this.lStarterName.Name = "lStarterName";
            this.lStarterName.Size = new System.Drawing.Size(64, 16);
            this.lStarterName.TabIndex = 2;
            this.lStarterName.Text = "Name:";
            // 
            // lManualCause
            // 
            this.lManualCause.ForeColor = System.Drawing.Color.Black;
            this.lManualCause.Location = new System.Drawing.Point(222, 439);
            this.lManualCause.Name = "lManualCause";
            this.lManualCause.Size = new System.Drawing.Size(103, 19);
            this.lManualCause.TabIndex = 21;
            this.lManualCause.Text = "Begründung:";
            this.lManualCause.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lManualCause.Visible = false;
            // 
            // lName
            // 
            this.lName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lName.ForeColor = System.Drawing.Color.Black;
            this.lName.Location = new System.Drawing.Point(112, 48);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(588, 24);
            this.lName.TabIndex = 3;
            // 
            // lStarterWKP
            // 
            this.lStarterWKP.ForeColor = System.Drawing.Color.Black;
            this.lStarterWKP.Location = new System.Drawing.Point(8, 88);
            this.lStarterWKP.Name = "lStarterWKP";
            this.lStarterWKP.Size = new System.Drawing.Size(64, 16);
            this.lStarterWKP.TabIndex = 4;
            this.lStarterWKP.Text = "WKPNr:";
            // 
            // lManual
            // 
            this.lManual.ForeColor = System.Drawing.Color.Black;
            this.lManual.Location = new System.Drawing.Point(16, 441);
            this.lManual.Name = "lManual";
            this.lManual.Size = new System.Drawing.Size(179, 18);
            this.lManual.TabIndex = 19;
            this.lManual.Text = "Nur manuelle Startereinplanung:";
            this.lManual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tfManual
            // 
            this.tfManual.AcceptsReturn = true;
            this.tfManual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tfManual.Enabled = false;
            this.tfManual.Location = new System.Drawing.Point(327, 439);
            this.tfManual.Name = "tfManual";
            this.tfManual.Size = new System.Drawing.Size(377, 20);
            this.tfManual.TabIndex = 22;
            this.tfManual.Visible = false;
            this.tfManual.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Manual_KeyUp);
            // 
            // lWKPN
            // 
            this.lWKPN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWKPN.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lWKPN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lWKPN.ForeColor = System.Drawing.Color.Black;
            this.lWKPN.Location = new System.Drawing.Point(112, 80);
            this.lWKPN.Name = "lWKPN";
            this.lWKPN.Size = new System.Drawing.Size(588, 24);
            this.lWKPN.TabIndex = 5;
            // 
            // lStarterClub
            // 
            this.lStarterClub.ForeColor = System.Drawing.Color.Black;
            this.lStarterClub.Location = new System.Drawing.Point(8, 152);
            this.lStarterClub.Name = "lStarterClub";
            this.lStarterClub.Size = new System.Drawing.Size(64, 16);
            this.lStarterClub.TabIndex = 8;
            this.lStarterClub.Text = "Verein:";
            // 
            // dgOvTeams
            // 
            this.dgOvTeams.AlternatingBackColor = System.Drawing.Color.White;
            this.dgOvTeams.BackColor = System.Drawing.Color.White;
            this.dgOvTeams.BackgroundColor = System.Drawing.Color.White;
            this.dgOvTeams.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgOvTeams.CaptionForeColor = System.Drawing.Color.Black;
            this.dgOvTeams.CaptionVisible = false;
            this.dgOvTeams.DataMember = "";
            this.dgOvTeams.DataSource = this.dtTeams;
            this.dgOvTeams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgOvTeams.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgOvTeams.Location = new System.Drawing.Point(0, 0);
            this.dgOvTeams.Name = "dgOvTeams";
            this.dgOvTeams.ReadOnly = true;
            this.dgOvTeams.Size = new System.Drawing.Size(724, 462);
            this.dgOvTeams.TabIndex = 2;
            this.dgOvTeams.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DgOvTeams_MouseClick);
            this.dgOvTeams.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DgOv_MouseUp);
            // 
            // dtTeams
            // 
            this.dtTeams.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcM2,
            this.dcC2,
            this.dcT2,
            this.dcClass2,
            this.dcS2,
            this.dcW2,
            this.dcN2});
            this.dtTeams.TableName = "CountTeams";
            // 
            // dcM2
            // 
            this.dcM2.Caption = "M-Nr";
            this.dcM2.ColumnName = "M-Nr";
            this.dcM2.DefaultValue = "0";
            // 
            // dcC2
            // 
            this.dcC2.Caption = "Verein";
            this.dcC2.ColumnName = "Verein";
            this.dcC2.DefaultValue = "";
            // 
            // dcT2
            // 
            this.dcT2.Caption = "Nr";
            this.dcT2.ColumnName = "Nr";
            this.dcT2.DefaultValue = "";
            // 
            // dcClass2
            // 
            this.dcClass2.Caption = "Klasse";
            this.dcClass2.ColumnName = "Klasse";
            this.dcClass2.DefaultValue = "";
            // 
            // dcS2
            // 
            this.dcS2.Caption = "Start-Nr";
            this.dcS2.ColumnName = "Start-Nr";
            this.dcS2.DefaultValue = "";
            // 
            // dcW2
            // 
            this.dcW2.Caption = "WKPNr";
            this.dcW2.ColumnName = "WKPNr";
            this.dcW2.DefaultValue = "";
            // 
            // dcN2
            // 
            this.dcN2.Caption = "Name";
            this.dcN2.ColumnName = "Name";
            this.dcN2.DefaultValue = "";
            // 
            // starterCountLabel
            // 
            this.starterCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.starterCountLabel.Location = new System.Drawing.Point(104, 4);
            this.starterCountLabel.Name = "starterCountLabel";
            this.starterCountLabel.Size = new System.Drawing.Size(160, 32);
            this.starterCountLabel.TabIndex = 3;
            this.starterCountLabel.Text = "0 Starter";
            // 
            // pButtonsTeams
            // 
            this.pButtonsTeams.BackColor = System.Drawing.Color.White;
            this.pButtonsTeams.Controls.Add(this.btTeamFinder);
            this.pButtonsTeams.Controls.Add(this.teamsCountLabel);
            this.pButtonsTeams.Controls.Add(this.cbMultiFilter);
            this.pButtonsTeams.Controls.Add(this.btChangeTeam);
            this.pButtonsTeams.Controls.Add(this.btDeleteTeam);
            this.pButtonsTeams.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtonsTeams.ForeColor = System.Drawing.Color.Black;
            this.pButtonsTeams.Location = new System.Drawing.Point(0, 596);
            this.pButtonsTeams.Name = "pButtonsTeams";
            this.pButtonsTeams.Size = new System.Drawing.Size(724, 40);
            this.pButtonsTeams.TabIndex = 3;
            // 
            // btTeamFinder
            // 
            this.btTeamFinder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btTeamFinder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btTeamFinder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btTeamFinder.Location = new System.Drawing.Point(265, 8);
            this.btTeamFinder.Name = "btTeamFinder";
            this.btTeamFinder.Size = new System.Drawing.Size(121, 24);
            this.btTeamFinder.TabIndex = 5;
            this.btTeamFinder.Text = "Mannschaftensucher";
            this.btTeamFinder.UseVisualStyleBackColor = false;
            this.btTeamFinder.Visible = false;
            // 
            // teamsCountLabel
            // 
            this.teamsCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teamsCountLabel.Location = new System.Drawing.Point(96, 4);
            this.teamsCountLabel.Name = "teamsCountLabel";
            this.teamsCountLabel.Size = new System.Drawing.Size(216, 32);
            this.teamsCountLabel.TabIndex = 4;
            this.teamsCountLabel.Text = "0 Mannschaften";
            // 
            // cbMultiFilter
            // 
            this.cbMultiFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbMultiFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMultiFilter.Location = new System.Drawing.Point(10, 10);
            this.cbMultiFilter.Name = "cbMultiFilter";
            this.cbMultiFilter.Size = new System.Drawing.Size(62, 21);
            this.cbMultiFilter.TabIndex = 3;
            this.cbMultiFilter.SelectedIndexChanged += new System.EventHandler(this.HandleMultiFilter);
            // 
            // btChangeTeam
            // 
            this.btChangeTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btChangeTeam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btChangeTeam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeTeam.Location = new System.Drawing.Point(504, 8);
            this.btChangeTeam.Name = "btChangeTeam";
            this.btChangeTeam.Size = new System.Drawing.Size(104, 24);
            this.btChangeTeam.TabIndex = 1;
            this.btChangeTeam.Text = "Ä&ndern";
            this.btChangeTeam.UseVisualStyleBackColor = false;
            this.btChangeTeam.Click += new System.EventHandler(this.ChangeTeam_Click);
            // 
            // btDeleteTeam
            // 
            this.btDeleteTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDeleteTeam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDeleteTeam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteTeam.Location = new System.Drawing.Point(614, 8);
            this.btDeleteTeam.Name = "btDeleteTeam";
            this.btDeleteTeam.Size = new System.Drawing.Size(104, 24);
            this.btDeleteTeam.TabIndex = 0;
            this.btDeleteTeam.Text = "&Löschen";
            this.btDeleteTeam.UseVisualStyleBackColor = false;
            this.btDeleteTeam.Click += new System.EventHandler(this.DeleteTeam_Click);
            // 
            // cbSingleFilter
            // 
            this.cbSingleFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSingleFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSingleFilter.Location = new System.Drawing.Point(10, 10);
            this.cbSingleFilter.Name = "cbSingleFilter";
            this.cbSingleFilter.Size = new System.Drawing.Size(62, 21);
            this.cbSingleFilter.TabIndex = 2;
            this.cbSingleFilter.SelectedIndexChanged += new System.EventHandler(this.HandleSingleFilter);
            // 
            // ilTabIcons
            // 
            this.ilTabIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.ilTabIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tppTeams
            // 
            this.tppTeams.BackColor = System.Drawing.Color.White;
            this.tppTeams.Controls.Add(this.splitCTeams);
            this.tppTeams.Controls.Add(this.pButtonsTeams);
            this.tppTeams.ForeColor = System.Drawing.Color.White;
            this.tppTeams.ImageIndex = 2;
            this.tppTeams.Location = new System.Drawing.Point(4, 22);
            this.tppTeams.Name = "tppTeams";
            this.tppTeams.Size = new System.Drawing.Size(724, 636);
            this.tppTeams.TabIndex = 2;
            this.tppTeams.Text = "Mannschafts-Übersicht";
            this.tppTeams.UseVisualStyleBackColor = true;
            // 
            // splitCTeams
            // 
            this.splitCTeams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCTeams.Location = new System.Drawing.Point(0, 0);
            this.splitCTeams.Name = "splitCTeams";
            this.splitCTeams.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCTeams.Panel1
            // 
            this.splitCTeams.Panel1.Controls.Add(this.dgOvTeams);
            // 
            // splitCTeams.Panel2
            // 
            this.splitCTeams.Panel2.Controls.Add(this.pMessages);
            this.splitCTeams.Size = new System.Drawing.Size(724, 596);
            this.splitCTeams.SplitterDistance = 462;
            this.splitCTeams.TabIndex = 4;
            // 
            // pMessages
            // 
            this.pMessages.AutoScroll = true;
            this.pMessages.BackColor = System.Drawing.Color.White;
            this.pMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMessages.Location = new System.Drawing.Point(0, 0);
            this.pMessages.Name = "pMessages";
            this.pMessages.Size = new System.Drawing.Size(724, 130);
            this.pMessages.TabIndex = 3;
            this.pMessages.TableListener = null;
            // 
            // btDeleteSingle
            // 
            this.btDeleteSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDeleteSingle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btDeleteSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteSingle.Location = new System.Drawing.Point(614, 8);
            this.btDeleteSingle.Name = "btDeleteSingle";
            this.btDeleteSingle.Size = new System.Drawing.Size(104, 24);
            this.btDeleteSingle.TabIndex = 0;
            this.btDeleteSingle.Text = "&Löschen";
            this.btDeleteSingle.UseVisualStyleBackColor = false;
            this.btDeleteSingle.Click += new System.EventHandler(this.DeleteSingle_Click);
            // 
            // btClear
            // 
            this.btClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.Location = new System.Drawing.Point(600, 545);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(104, 29);
            this.btClear.TabIndex = 31;
            this.btClear.Text = "&Verwerfen";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.Clear_Click);
            // 
            // tppSingle
            // 
            this.tppSingle.BackColor = System.Drawing.Color.White;
            this.tppSingle.Controls.Add(this.dgOvSingle);
            this.tppSingle.Controls.Add(this.pButtonsSingle);
            this.tppSingle.ForeColor = System.Drawing.Color.White;
            this.tppSingle.ImageIndex = 1;
            this.tppSingle.Location = new System.Drawing.Point(4, 22);
            this.tppSingle.Name = "tppSingle";
            this.tppSingle.Size = new System.Drawing.Size(724, 636);
            this.tppSingle.TabIndex = 0;
            this.tppSingle.Text = "Einzel-Übersicht";
            this.tppSingle.UseVisualStyleBackColor = true;
            // 
            // dgOvSingle
            // 
            this.dgOvSingle.AlternatingBackColor = System.Drawing.Color.White;
            this.dgOvSingle.BackColor = System.Drawing.Color.White;
            this.dgOvSingle.BackgroundColor = System.Drawing.Color.White;
            this.dgOvSingle.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgOvSingle.CaptionForeColor = System.Drawing.Color.Black;
            this.dgOvSingle.CaptionVisible = false;
            this.dgOvSingle.DataMember = "";
            this.dgOvSingle.DataSource = this.dtSingle;
            this.dgOvSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgOvSingle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgOvSingle.Location = new System.Drawing.Point(0, 0);
            this.dgOvSingle.Name = "dgOvSingle";
            this.dgOvSingle.ReadOnly = true;
            this.dgOvSingle.Size = new System.Drawing.Size(724, 596);
            this.dgOvSingle.TabIndex = 1;
            this.dgOvSingle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DgOvSingle_MouseClick);
            this.dgOvSingle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DgOvSingle_MouseDoubleClick);
            this.dgOvSingle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DgOv_MouseUp);
            // 
            // pButtonsSingle
            // 
            this.pButtonsSingle.BackColor = System.Drawing.Color.White;
            this.pButtonsSingle.Controls.Add(this.starterCountLabel);
            this.pButtonsSingle.Controls.Add(this.cbSingleFilter);
            this.pButtonsSingle.Controls.Add(this.btChangeSingle);
            this.pButtonsSingle.Controls.Add(this.btDeleteSingle);
            this.pButtonsSingle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtonsSingle.ForeColor = System.Drawing.Color.Black;
            this.pButtonsSingle.Location = new System.Drawing.Point(0, 596);
            this.pButtonsSingle.Name = "pButtonsSingle";
            this.pButtonsSingle.Size = new System.Drawing.Size(724, 40);
            this.pButtonsSingle.TabIndex = 2;
            // 
            // btChangeSingle
            // 
            this.btChangeSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btChangeSingle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btChangeSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeSingle.Location = new System.Drawing.Point(504, 8);
            this.btChangeSingle.Name = "btChangeSingle";
            this.btChangeSingle.Size = new System.Drawing.Size(104, 24);
            this.btChangeSingle.TabIndex = 1;
            this.btChangeSingle.Text = "Ä&ndern";
            this.btChangeSingle.UseVisualStyleBackColor = false;
            this.btChangeSingle.Click += new System.EventHandler(this.ChangeSingle_Click);
            // 
            // cbManual
            // 
            this.cbManual.ForeColor = System.Drawing.Color.Black;
            this.cbManual.Location = new System.Drawing.Point(201, 441);
            this.cbManual.Name = "cbManual";
            this.cbManual.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbManual.Size = new System.Drawing.Size(14, 14);
            this.cbManual.TabIndex = 20;
            this.cbManual.CheckedChanged += new System.EventHandler(this.Manual_CheckedChanged);
            this.cbManual.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Manual_KeyUp);
            // 
            // lNZQ
            // 
            this.lNZQ.ForeColor = System.Drawing.Color.Black;
            this.lNZQ.Location = new System.Drawing.Point(16, 351);
            this.lNZQ.Name = "lNZQ";
            this.lNZQ.Size = new System.Drawing.Size(157, 14);
            this.lNZQ.TabIndex = 6;
            this.lNZQ.Text = "Nur zur Qualifikation";
            this.lNZQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tppInput
            // 
            this.tppInput.AutoScroll = true;
            this.tppInput.BackColor = System.Drawing.Color.White;
            this.tppInput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tppInput.Controls.Add(this.cbRenounceKM);
            this.tppInput.Controls.Add(this.cbRenounceBM);
            this.tppInput.Controls.Add(this.lblRenounce);
            this.tppInput.Controls.Add(this.cbForward);
            this.tppInput.Controls.Add(this.lblNzq);
            this.tppInput.Controls.Add(this.cbbNzq);
            this.tppInput.Controls.Add(this.lForwardTo);
            this.tppInput.Controls.Add(this.cbForwardDM);
            this.tppInput.Controls.Add(this.cbForwardLVM);
            this.tppInput.Controls.Add(this.cbForwardBM);
            this.tppInput.Controls.Add(this.cbForwardKM);
            this.tppInput.Controls.Add(this.gbClass);
            this.tppInput.Controls.Add(this.gbStarter);
            this.tppInput.Controls.Add(this.cbNZQ);
            this.tppInput.Controls.Add(this.lNZQ);
            this.tppInput.Controls.Add(this.cbManual);
            this.tppInput.Controls.Add(this.lManualCause);
            this.tppInput.Controls.Add(this.lManual);
            this.tppInput.Controls.Add(this.tfManual);
            this.tppInput.Controls.Add(this.btCommit);
            this.tppInput.Controls.Add(this.tfPreresult);
            this.tppInput.Controls.Add(this.tfTeam);
            this.tppInput.Controls.Add(this.lPreresult);
            this.tppInput.Controls.Add(this.lTeam);
            this.tppInput.Controls.Add(this.pInput);
            this.tppInput.Controls.Add(this.btClear);
            this.tppInput.ForeColor = System.Drawing.Color.Black;
            this.tppInput.ImageIndex = 0;
            this.tppInput.Location = new System.Drawing.Point(4, 22);
            this.tppInput.Name = "tppInput";
            this.tppInput.Size = new System.Drawing.Size(724, 636);
            this.tppInput.TabIndex = 1;
            this.tppInput.Text = "Eingabe";
            this.tppInput.UseVisualStyleBackColor = true;
            // 
            // cbRenounceKM
            // 
            this.cbRenounceKM.AutoSize = true;
            this.cbRenounceKM.Location = new System.Drawing.Point(201, 408);
            this.cbRenounceKM.Name = "cbRenounceKM";
            this.cbRenounceKM.Size = new System.Drawing.Size(42, 17);
            this.cbRenounceKM.TabIndex = 32;
            this.cbRenounceKM.Text = "KM";
            this.cbRenounceKM.CheckedChanged += new System.EventHandler(this.RenounceKM_CheckedChanged);
            // 
            // cbRenounceBM
            // 
            this.cbRenounceBM.AutoSize = true;
            this.cbRenounceBM.Location = new System.Drawing.Point(254, 408);
            this.cbRenounceBM.Name = "cbRenounceBM";
            this.cbRenounceBM.Size = new System.Drawing.Size(42, 17);
            this.cbRenounceBM.TabIndex = 33;
            this.cbRenounceBM.Text = "BM";
            this.cbRenounceBM.CheckedChanged += new System.EventHandler(this.RenounceBM_CheckedChanged);
            // 
            // lblRenounce
            // 
            this.lblRenounce.Location = new System.Drawing.Point(16, 406);
            this.lblRenounce.Name = "lblRenounce";
            this.lblRenounce.Size = new System.Drawing.Size(157, 17);
            this.lblRenounce.TabIndex = 16;
            this.lblRenounce.Text = "Teilnahmeverzicht:";
            this.lblRenounce.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbForward
            // 
            this.cbForward.AutoSize = true;
            this.cbForward.Location = new System.Drawing.Point(201, 380);
            this.cbForward.Name = "cbForward";
            this.cbForward.Size = new System.Drawing.Size(15, 14);
            this.cbForward.TabIndex = 11;
            this.cbForward.Visible = false;
            // 
            // lblNzq
            // 
            this.lblNzq.AutoSize = true;
            this.lblNzq.Enabled = false;
            this.lblNzq.Location = new System.Drawing.Point(255, 351);
            this.lblNzq.Name = "lblNzq";
            this.lblNzq.Size = new System.Drawing.Size(39, 13);
            this.lblNzq.TabIndex = 8;
            this.lblNzq.Text = "Grund:";
            // 
            // cbbNzq
            // 
            this.cbbNzq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbNzq.Enabled = false;
            this.cbbNzq.FormattingEnabled = true;
            this.cbbNzq.Location = new System.Drawing.Point(307, 346);
            this.cbbNzq.Name = "cbbNzq";
            this.cbbNzq.Size = new System.Drawing.Size(313, 21);
            this.cbbNzq.TabIndex = 9;
            // 
            // lForwardTo
            // 
            this.lForwardTo.Location = new System.Drawing.Point(16, 379);
            this.lForwardTo.Name = "lForwardTo";
            this.lForwardTo.Size = new System.Drawing.Size(157, 17);
            this.lForwardTo.TabIndex = 10;
            this.lForwardTo.Text = "Weitermeldung bis:";
            this.lForwardTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbForwardDM
            // 
            this.cbForwardDM.AutoSize = true;
            this.cbForwardDM.Location = new System.Drawing.Point(367, 379);
            this.cbForwardDM.Name = "cbForwardDM";
            this.cbForwardDM.Size = new System.Drawing.Size(43, 17);
            this.cbForwardDM.TabIndex = 14;
            this.cbForwardDM.Text = "DM";
            this.cbForwardDM.CheckedChanged += new System.EventHandler(this.SelectForward);
            // 
            // cbForwardLVM
            // 
            this.cbForwardLVM.AutoSize = true;
            this.cbForwardLVM.Location = new System.Drawing.Point(308, 380);
            this.cbForwardLVM.Name = "cbForwardLVM";
            this.cbForwardLVM.Size = new System.Drawing.Size(48, 17);
            this.cbForwardLVM.TabIndex = 13;
            this.cbForwardLVM.Text = "LVM";
            this.cbForwardLVM.CheckedChanged += new System.EventHandler(this.SelectForward);
            // 
            // cbForwardBM
            // 
            this.cbForwardBM.AutoSize = true;
            this.cbForwardBM.Location = new System.Drawing.Point(254, 380);
            this.cbForwardBM.Name = "cbForwardBM";
            this.cbForwardBM.Size = new System.Drawing.Size(42, 17);
            this.cbForwardBM.TabIndex = 12;
            this.cbForwardBM.Text = "BM";
            this.cbForwardBM.CheckedChanged += new System.EventHandler(this.SelectForward);
            // 
            // cbForwardKM
            // 
            this.cbForwardKM.AutoSize = true;
            this.cbForwardKM.Location = new System.Drawing.Point(201, 380);
            this.cbForwardKM.Name = "cbForwardKM";
            this.cbForwardKM.Size = new System.Drawing.Size(42, 17);
            this.cbForwardKM.TabIndex = 11;
            this.cbForwardKM.Text = "KM";
            this.cbForwardKM.CheckedChanged += new System.EventHandler(this.SelectForward);
            // 
            // gbClass
            // 
            this.gbClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbClass.Controls.Add(this.cbbDeclareClass);
            this.gbClass.Controls.Add(this.lblDeclareClass);
            this.gbClass.Controls.Add(this.cbIgnoreDisabledClass);
            this.gbClass.Controls.Add(this.lTeamClassCode);
            this.gbClass.Controls.Add(this.lTClassName);
            this.gbClass.Controls.Add(this.lTeamContest);
            this.gbClass.Controls.Add(this.lSingleClassCode);
            this.gbClass.Controls.Add(this.lSClassName);
            this.gbClass.Controls.Add(this.lSingleContest);
            this.gbClass.Controls.Add(this.lClassByBirth);
            this.gbClass.Controls.Add(this.lClassName);
            this.gbClass.Controls.Add(this.lClassDeclared);
            this.gbClass.Controls.Add(this.lExplained);
            this.gbClass.Location = new System.Drawing.Point(8, 184);
            this.gbClass.Name = "gbClass";
            this.gbClass.Size = new System.Drawing.Size(719, 103);
            this.gbClass.TabIndex = 1;
            this.gbClass.TabStop = false;
            this.gbClass.Text = "Klasse";
            // 
            // cbIgnoreDisabledClass
            // 
            this.cbIgnoreDisabledClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIgnoreDisabledClass.AutoSize = true;
            this.cbIgnoreDisabledClass.Location = new System.Drawing.Point(548, 48);
            this.cbIgnoreDisabledClass.Name = "cbIgnoreDisabledClass";
            this.cbIgnoreDisabledClass.Size = new System.Drawing.Size(156, 17);
            this.cbIgnoreDisabledClass.TabIndex = 10;
            this.cbIgnoreDisabledClass.Text = "Versehrtenklasse ignorieren";
            this.cbIgnoreDisabledClass.UseVisualStyleBackColor = true;
            this.cbIgnoreDisabledClass.Visible = false;
            // 
            // lTeamClassCode
            // 
            this.lTeamClassCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lTeamClassCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTeamClassCode.ForeColor = System.Drawing.Color.Black;
            this.lTeamClassCode.Location = new System.Drawing.Point(104, 73);
            this.lTeamClassCode.Name = "lTeamClassCode";
            this.lTeamClassCode.Size = new System.Drawing.Size(32, 16);
            this.lTeamClassCode.TabIndex = 8;
            this.lTeamClassCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lTClassName
            // 
            this.lTClassName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lTClassName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lTClassName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTClassName.ForeColor = System.Drawing.Color.Black;
            this.lTClassName.Location = new System.Drawing.Point(144, 73);
            this.lTClassName.Name = "lTClassName";
            this.lTClassName.Size = new System.Drawing.Size(389, 16);
            this.lTClassName.TabIndex = 9;
            // 
            // lTeamContest
            // 
            this.lTeamContest.Location = new System.Drawing.Point(8, 73);
            this.lTeamContest.Name = "lTeamContest";
            this.lTeamContest.Size = new System.Drawing.Size(80, 16);
            this.lTeamContest.TabIndex = 7;
            this.lTeamContest.Text = "Mannschaft:";
            // 
            // lSingleClassCode
            // 
            this.lSingleClassCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lSingleClassCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSingleClassCode.ForeColor = System.Drawing.Color.Black;
            this.lSingleClassCode.Location = new System.Drawing.Point(104, 49);
            this.lSingleClassCode.Name = "lSingleClassCode";
            this.lSingleClassCode.Size = new System.Drawing.Size(32, 16);
            this.lSingleClassCode.TabIndex = 5;
            this.lSingleClassCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lSClassName
            // 
            this.lSClassName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lSClassName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lSClassName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSClassName.ForeColor = System.Drawing.Color.Black;
            this.lSClassName.Location = new System.Drawing.Point(144, 49);
            this.lSClassName.Name = "lSClassName";
            this.lSClassName.Size = new System.Drawing.Size(390, 16);
            this.lSClassName.TabIndex = 6;
            // 
            // lSingleContest
            // 
            this.lSingleContest.Location = new System.Drawing.Point(8, 49);
            this.lSingleContest.Name = "lSingleContest";
            this.lSingleContest.Size = new System.Drawing.Size(96, 16);
            this.lSingleContest.TabIndex = 4;
            this.lSingleContest.Text = "Einzelwertung:";
            // 
            // lClassByBirth
            // 
            this.lClassByBirth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lClassByBirth.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lClassByBirth.ForeColor = System.Drawing.Color.Black;
            this.lClassByBirth.Location = new System.Drawing.Point(104, 16);
            this.lClassByBirth.Name = "lClassByBirth";
            this.lClassByBirth.Size = new System.Drawing.Size(32, 24);
            this.lClassByBirth.TabIndex = 0;
            this.lClassByBirth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lClassName
            // 
            this.lClassName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lClassName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lClassName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lClassName.ForeColor = System.Drawing.Color.Black;
            this.lClassName.Location = new System.Drawing.Point(144, 16);
            this.lClassName.Name = "lClassName";
            this.lClassName.Size = new System.Drawing.Size(286, 24);
            this.lClassName.TabIndex = 1;
            // 
            // lClassDeclared
            // 
            this.lClassDeclared.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lClassDeclared.ForeColor = System.Drawing.Color.Black;
            this.lClassDeclared.Location = new System.Drawing.Point(548, 20);
            this.lClassDeclared.Name = "lClassDeclared";
            this.lClassDeclared.Size = new System.Drawing.Size(54, 20);
            this.lClassDeclared.TabIndex = 2;
            this.lClassDeclared.Text = "Erklärt:";
            // 
            // lExplained
            // 
            this.lExplained.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lExplained.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lExplained.ForeColor = System.Drawing.Color.Black;
            this.lExplained.Location = new System.Drawing.Point(608, 16);
            this.lExplained.Name = "lExplained";
            this.lExplained.Size = new System.Drawing.Size(88, 24);
            this.lExplained.TabIndex = 3;
            // 
            // gbStarter
            // 
            this.gbStarter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStarter.Controls.Add(this.lStarterSID);
            this.gbStarter.Controls.Add(this.dtbStartNr);
            this.gbStarter.Controls.Add(this.lStarterName);
            this.gbStarter.Controls.Add(this.lName);
            this.gbStarter.Controls.Add(this.lStarterWKP);
            this.gbStarter.Controls.Add(this.lWKPN);
            this.gbStarter.Controls.Add(this.lStarterClub);
            this.gbStarter.Controls.Add(this.lStarterBirthdate);
            this.gbStarter.Controls.Add(this.lClub);
            this.gbStarter.Controls.Add(this.lGebDat);
            this.gbStarter.Location = new System.Drawing.Point(6, 2);
            this.gbStarter.Name = "gbStarter";
            this.gbStarter.Size = new System.Drawing.Size(721, 174);
            this.gbStarter.TabIndex = 0;
            this.gbStarter.TabStop = false;
            this.gbStarter.Text = "Starter";
            // 
            // dtbStartNr
            // 
            this.dtbStartNr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtbStartNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtbStartNr.Digit = ((short)(0));
            this.dtbStartNr.Enabled = false;
            this.dtbStartNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbStartNr.ForeColor = System.Drawing.Color.Black;
            this.dtbStartNr.Location = new System.Drawing.Point(112, 16);
            this.dtbStartNr.Name = "dtbStartNr";
            this.dtbStartNr.Size = new System.Drawing.Size(88, 26);
            this.dtbStartNr.TabIndex = 1;
            this.dtbStartNr.Text = "0";
            this.dtbStartNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lStarterBirthdate
            // 
            this.lStarterBirthdate.ForeColor = System.Drawing.Color.Black;
            this.lStarterBirthdate.Location = new System.Drawing.Point(8, 120);
            this.lStarterBirthdate.Name = "lStarterBirthdate";
            this.lStarterBirthdate.Size = new System.Drawing.Size(96, 16);
            this.lStarterBirthdate.TabIndex = 6;
            this.lStarterBirthdate.Text = "Geburtsdatum:";
            // 
            // lClub
            // 
            this.lClub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lClub.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lClub.ForeColor = System.Drawing.Color.Black;
            this.lClub.Location = new System.Drawing.Point(112, 144);
            this.lClub.Name = "lClub";
            this.lClub.Size = new System.Drawing.Size(588, 24);
            this.lClub.TabIndex = 9;
            // 
            // lGebDat
            // 
            this.lGebDat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lGebDat.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lGebDat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lGebDat.ForeColor = System.Drawing.Color.Black;
            this.lGebDat.Location = new System.Drawing.Point(112, 112);
            this.lGebDat.Name = "lGebDat";
            this.lGebDat.Size = new System.Drawing.Size(588, 24);
            this.lGebDat.TabIndex = 7;
            // 
            // cbNZQ
            // 
            this.cbNZQ.ForeColor = System.Drawing.Color.Black;
            this.cbNZQ.Location = new System.Drawing.Point(201, 351);
            this.cbNZQ.Name = "cbNZQ";
            this.cbNZQ.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbNZQ.Size = new System.Drawing.Size(14, 14);
            this.cbNZQ.TabIndex = 7;
            this.cbNZQ.CheckedChanged += new System.EventHandler(this.NZQ_CheckedChanged);
            this.cbNZQ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NZQ_KeyUp);
            // 
            // tfPreresult
            // 
            this.tfPreresult.AcceptsReturn = true;
            this.tfPreresult.ForeColor = System.Drawing.Color.Black;
            this.tfPreresult.Location = new System.Drawing.Point(201, 293);
            this.tfPreresult.Name = "tfPreresult";
            this.tfPreresult.Size = new System.Drawing.Size(48, 20);
            this.tfPreresult.TabIndex = 3;
            this.tfPreresult.Text = "0";
            this.tfPreresult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tfPreresult.Click += new System.EventHandler(this.TextBox_GotFocus);
            this.tfPreresult.Enter += new System.EventHandler(this.TextBox_GotFocus);
            this.tfPreresult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            this.tfPreresult.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Preresult_KeyUp);
            // 
            // tfTeam
            // 
            this.tfTeam.AcceptsReturn = true;
            this.tfTeam.Digit = ((short)(0));
            this.tfTeam.ForeColor = System.Drawing.Color.Black;
            this.tfTeam.Location = new System.Drawing.Point(201, 320);
            this.tfTeam.Name = "tfTeam";
            this.tfTeam.Size = new System.Drawing.Size(48, 20);
            this.tfTeam.TabIndex = 5;
            this.tfTeam.Text = "0";
            this.tfTeam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tfTeam.Click += new System.EventHandler(this.TextBox_GotFocus);
            this.tfTeam.Enter += new System.EventHandler(this.TextBox_GotFocus);
            this.tfTeam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressBeepOnEnter);
            this.tfTeam.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Team_KeyUp);
            // 
            // tcTabs
            // 
            this.tcTabs.Controls.Add(this.tppInput);
            this.tcTabs.Controls.Add(this.tppSingle);
            this.tcTabs.Controls.Add(this.tppTeams);
            this.tcTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTabs.ImageList = this.ilTabIcons;
            this.tcTabs.ItemSize = new System.Drawing.Size(43, 34);
            this.tcTabs.Location = new System.Drawing.Point(0, 38);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(732, 662);
            this.tcTabs.TabIndex = 1;
            // 
            // lHeader
            // 
            this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.ForeColor = System.Drawing.Color.Black;
            this.lHeader.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.GradientColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lHeader.GradientColorTwo = System.Drawing.Color.White;
            this.lHeader.Hover = false;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(732, 38);
            this.lHeader.TabIndex = 0;
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeclareClass
            // 
            this.lblDeclareClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeclareClass.ForeColor = System.Drawing.Color.Black;
            this.lblDeclareClass.Location = new System.Drawing.Point(437, 20);
            this.lblDeclareClass.Name = "lblDeclareClass";
            this.lblDeclareClass.Size = new System.Drawing.Size(97, 20);
            this.lblDeclareClass.TabIndex = 11;
            this.lblDeclareClass.Text = "Klassenerklärung:";
            // 
            // cbbDeclareClass
            // 
            this.cbbDeclareClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbDeclareClass.DisplayMember = "DisplayString";
            this.cbbDeclareClass.Enabled = false;
            this.cbbDeclareClass.FormattingEnabled = true;
            this.cbbDeclareClass.Location = new System.Drawing.Point(539, 17);
            this.cbbDeclareClass.Name = "cbbDeclareClass";
            this.cbbDeclareClass.Size = new System.Drawing.Size(159, 21);
            this.cbbDeclareClass.TabIndex = 12;
            this.cbbDeclareClass.ValueMember = "Code";
            this.cbbDeclareClass.Sorted = true;
            this.cbbDeclareClass.SelectedIndexChanged += new System.EventHandler(this.DeclareClass_SelectedIndexChanged);
            // 
            // ShootingTabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tcTabs);
            this.Controls.Add(this.lHeader);
            this.Name = "ShootingTabs";
            this.Size = new System.Drawing.Size(732, 700);
            ((System.ComponentModel.ISupportInitialize)(this.dtSingle)).EndInit();
            this.pInput.ResumeLayout(false);
            this.pInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOvTeams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTeams)).EndInit();
            this.pButtonsTeams.ResumeLayout(false);
            this.tppTeams.ResumeLayout(false);
            this.splitCTeams.Panel1.ResumeLayout(false);
            this.splitCTeams.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCTeams)).EndInit();
            this.splitCTeams.ResumeLayout(false);
            this.tppSingle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgOvSingle)).EndInit();
            this.pButtonsSingle.ResumeLayout(false);
            this.tppInput.ResumeLayout(false);
            this.tppInput.PerformLayout();
            this.gbClass.ResumeLayout(false);
            this.gbClass.PerformLayout();
            this.gbStarter.ResumeLayout(false);
            this.gbStarter.PerformLayout();
            this.tcTabs.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
