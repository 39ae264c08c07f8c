/*
 * Provides the forwarding step of the configurator. The user picks an output format, a target
 * folder and a set of contests, and the panel writes the forward files plus a result book and
 * forward list as PDF. The constructor adapts the visible formats, options and the stored country
 * label to the current licence, then fills the preset list. Export_Click is the entry point: it
 * runs the championship check, handles forwarded disciplines, and dispatches to one of three
 * export methods, each of which takes either all allowed contests or the checked list entries. The
 * preset combo, the all-contests box and the contest list affect one another through their change
 * handlers, which detach the preset handler while they set the selection themselves. Refreshes are
 * deferred: PlanRefresh sets a flag that the next Init consumes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Properties;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.IO.err;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward {
	public partial class ForwardPanel : System.Windows.Forms.UserControl, IPanelDescriptor {
		
		#region .Classes
		#endregion

		#region .Members
		/// <summary>
		/// Placeholder entries for cbPresets. They are plain strings, not Preset objects, so
		/// selecting one leaves the contest list alone.
		/// </summary>
		private const string SELECT_TEXT = "Bitte auswählen";
		private const string NONE_TEXT = "Keine Einstellungen vorhanden";

		/// <summary>
		/// Set by PlanRefresh and consumed by Init, which reloads the presets once.
		/// </summary>
		private bool planRefresh;
		#endregion
		
		#region .Constructors
		/// <summary>
		/// Objekt-Konstruktor.
		/// </summary>
		public ForwardPanel() {
			// Must run first, because everything below reads or changes the designer controls.
			InitializeComponent();
			#region ToolTips
			tooltip.SetToolTip( btExport, "Erstellt eine Weitermeldung im angegebenen Verzeichnis" );
			tooltip.SetToolTip( btChooseDirectory, "Verzeichnis wählen" );
			tooltip.SetToolTip( btChooseFile, "Dateinamen wählen" );
			tooltip.SetToolTip( cbAllContests, "Alle Wettkämpfe auswählen" );
			tooltip.SetToolTip( btChooseContests, "Wettkämpfe wählen" );
			tooltip.SetToolTip( rbFormatCS, "Weitermeldung im ChampionShot-Format erstellen" );
			tooltip.SetToolTip( rbFormatWWettLVM, "Weitermeldung im WWett-Format erstellen" );
			#endregion

			#region LOOK
			// Colours set in the designer are replaced by the module's colour scheme at run time,
			// so they only show at design time.
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;

			tbCSFile.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			tbWWettPath.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			btChooseContests.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btChooseDirectory.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btChooseFile.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			menuDMAction.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			#endregion

			// VM reports allow no choices: all contests are forced, the contest selection is
			// hidden, the format and option groups are removed, and the file group moves up into
			// the freed space. Checking cbAllContests here already fires
			// AllContests_CheckedChanged, but the contest list is still empty, so no question is
			// asked.
			if( ModuleContext.Instance.IsVMReport ){
				rbFormatWWettLVM.Checked = false;
				rbFormatWWettLVM.Enabled = false;
				cbAllContests.Checked = true;
				gbContestChoice.Visible = false;
				this.Controls.Remove( gbFormat );
				this.Controls.Remove( gbOptions );
				// gbFormat keeps its Location after removal, so its old position can still be
				// copied.
				gbCSFile.Location = gbFormat.Location;
			}

			// BELTELIO licences default to the David21 format. The country label setting is written on
			// every construction, and an empty label is stored when no association flag matches.
			if( LicenceHost.CurrentLicence.LicenceType.Equals( LicenceType.BELTELIO ) ) {
				rbFormatDavid21.Visible = true;
				rbFormatDavid21.Checked = true;
				lblPreset.Visible = true;
				dtbPreset.Visible = true;
				menuDMAction.Visible = true;
				// The association flags are tested in this order and the first match wins, so a
				// licence with several flags gets the RSB label.
				if( LicenceHost.CurrentLicence.IsRSB ){
					DBAccess.Settings.SetString( "RetransPrintCountryLabel","RH" );
				}else if( LicenceHost.CurrentLicence.IsPSSB ){
					DBAccess.Settings.SetString( "RetransPrintCountryLabel","PF" );
				}else if( LicenceHost.CurrentLicence.IsWSB ){
					DBAccess.Settings.SetString("RetransPrintCountryLabel", "WF");
				}else{
					DBAccess.Settings.SetString("RetransPrintCountryLabel", "");
				}
			}

			// This runs after the BELTELIO block, so for the WSB association it overrides the default
			// format: BU licences keep David21, all others switch back to ChampionShot. Licence
			// types up to MANNS_DSV replace the country label with the first licence number,
			// padded on the right with '0' to four characters, for example "12" becomes "1200".
			if( LicenceHost.CurrentLicence.Association.CompareTo( "WSB" ) == 0 ){
				if( LicenceHost.CurrentLicence.LicenceType<= LicenceType.MANNS_DSV  ){
					DBAccess.Settings.SetString( "RetransPrintCountryLabel", LicenceHost.CurrentLicence.Numbers[0].PadRight(4,'0') );
				}
				rbFormatWWettLVM.Visible = false;
				rbFormatDavid21.Visible = true;
				if( LicenceHost.CurrentLicence.LicenceType == LicenceType.BU ) {
					rbFormatDavid21.Checked = true;
				}
				else {
					rbFormatCS.Checked = true;
				}
				// Only the WSB branch renames the David21 button and the preset label; other
				// BELTELIO licences keep the designer texts.
				rbFormatDavid21.Text = "David21-Format";
				lblPreset.Text = "Laufende Nr. für David21-Meldung (für Dateinamen):";
			}

			// RSB district licences get the LVM/BM selector. It starts on the placeholder, which
			// CheckForwardTo rejects, so a choice must be made before exporting.
			if( LicenceHost.Instance.Current.IsRSBDisctrictAsRegion() ) {
				lForwardTo.Visible = true;
				cbForwardTo.Visible = true;
				cbForwardTo.Text = "[auswählen]";
				cbForwardTo.SelectedItem = "[auswählen]";
			}
			else {
				lForwardTo.Visible = false;
				cbForwardTo.Visible = false;
			}

			// Runs after the blocks above and hides both WWett format buttons for PSSB licences.
			if( LicenceHost.CurrentLicence.Association.CompareTo( "PSSB" ) == 0 ){
				rbFormatWWett2012_K065.Visible = false;
				rbFormatWWettLVM.Visible = false;
			}
			
			// Fills or hides the preset combo; Init repeats this later when PlanRefresh has been
			// called.
			LoadPresets();
		}
		#endregion

		#region .Windows-Generated-Code
		#endregion

		#region .Properties
		#endregion
		
		#region .Methods
		/// <summary>
		/// Nothing on this panel is saved when the configurator leaves it. Null means no error, and
		/// _cancel_exit is left untouched.
		/// </summary>
		public ErrorObject DoSave( PublicConstants.ExitType exit_type, ref bool _cancel_exit ){
			return null;
		}
		
		public void PlanRefresh(){
			planRefresh = true;
		}
		
		/// <summary>
		/// Reloads only when a refresh was planned. Inverting the flag after a true check always
		/// resets it to false, so one PlanRefresh causes one reload.
		/// </summary>
		public void Init(){
			if( planRefresh ){
				LoadPresets();
				planRefresh = !planRefresh;
			}
		}
		
		public string GetHelpURL(){
			return "fwd.dll";
		}

		/// <summary>
		/// Contests and disciplines are read fresh at export time, so a discipline change needs no
		/// reaction here.
		/// </summary>
		public void DiszChanged(List<int> visitedWK) { }

		/// <summary>
		/// All setup happens in the constructor, so preloading is reported as done and Preload does
		/// nothing.
		/// </summary>
		public bool IsPreloaded(){
			return true;
		}
		
		public void Preload(){}

		public void SetFocus(){
			btExport.Focus();
			btExport.Select();
		}

		private void Export_Click( object sender, EventArgs e ){
			// Demo installs of the ChampionShot application return here silently, with no message
			// and no files written.
			if( LicenceHost.CurrentLicence.Application.CompareTo( "ChampionShot" ) == 0 && LicenceHost.Instance.DemoHandler.IsEnabled() ) {
				return;
			}

			// Empty path boxes fall back to the desktop folder, so an export without a chosen
			// folder writes there.
			if( tbWWettPath.Text.Length == 0 ){
				tbWWettPath.Text = Environment.GetFolderPath( Environment.SpecialFolder.Desktop );
			}

			if( tbCSFile.Text.Length == 0 ){
				tbCSFile.Text = Environment.GetFolderPath( Environment.SpecialFolder.Desktop );
			}
			// A missing championship choice stops the export before anything else runs.
			if( !CheckForwardTo() ){
				return;
			}
			// This runs before the format-specific checks, so every discipline flagged Forwarded
			// gets this call even when the export later stops, for example on an empty contest
			// selection.
			foreach(Discipline disz in DisciplineControl.SortedDisciplines) {
				if( disz.Forwarded ) {
					DB_Starter.SetPreresultAsResultForDiszi(disz.DIS_ID);
				}
			}
			// Both WWett variants share one method, which reads the type from the radio buttons.
			// With no format checked, nothing happens.
			if( rbFormatWWettLVM.Checked || rbFormatWWett2012_K065.Checked ) {
				ExportWWettLVM();
			} else if( rbFormatCS.Checked ) {
				ExportChampionShotFormat();
			} else if( rbFormatDavid21.Checked ){
				ExportBELTELIOFormat();
			}
		}
		/// <summary>
		/// Applies only when the LVM/BM selector is visible. An empty or placeholder choice warns
		/// and returns false. Choosing LVM asks for confirmation; on Yes the prompt is logged and
		/// DB_Forward.FixStarterForwardToLVM runs. Answering No still returns true, so the export
		/// continues without that step.
		/// </summary>
		private bool CheckForwardTo() {
			if( cbForwardTo.Visible ){
				if( cbForwardTo.SelectedItem==null || cbForwardTo.SelectedItem.ToString().Contains("auswählen") ){
					ModuleContext.Instance.MessageBoxes.ShowWarning("Geben Sie die Meisterschaft an, zu der weitergemeldet werden soll.");
					return false;
				}
				if( cbForwardTo.SelectedItem.ToString().Contains("LVM") ){
					const string message = "ACHTUNG: Eine Meldung an LVM bedeutet, dass alle Starter entsprechend markiert werden. Eine Meldung an BM ist anschließend nicht mehr möglich!";
					if( ModuleContext.Instance.MessageBoxes.ShowQuestion( message ) == System.Windows.Forms.DialogResult.Yes ){
						Out.WriteLine( this, message );
						Out.WriteLine( this, "YES" );
						DB_Forward.FixStarterForwardToLVM();
					}
				}
			}
			return true;
		}

		private void ExportWWettLVM(){
			// Uses the shared directory box. The desktop fallback in Export_Click means this
			// usually stops only on a path that is blank after trimming.
			if( fbdChooseDirectory.SelectedPath == null || tbWWettPath.Text.Trim().Length == 0 ){
				ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurde kein Verzeichnis ausgewählt!" );
				return;
			}
			// Export WWett-file
			io.exchange.retransmission.WWettRetransmissionHandler fwdHandler = new io.exchange.retransmission.WWettRetransmissionHandler();
			if( rbFormatWWettLVM.Checked ) {
				fwdHandler.WWettType = io.exchange.retransmission.WWETT_TYPE.WM_LVM;
			}
			else if( rbFormatWWett2012_K065.Checked ) {
				fwdHandler.WWettType = io.exchange.retransmission.WWETT_TYPE.WM_2012_K065;
			}
			fwdHandler.ExportPath = tbWWettPath.Text;

			// FilesExist gets the selected preset's number, or "0" when no preset is selected. A
			// true result ends the export without a further message from this method.
			if( fwdHandler.FilesExist( cbPresets.SelectedItem is Preset ? ((Preset)cbPresets.SelectedItem).Number.ToString() : "0" ) ) {
				return;
			}
			
			Out.WriteLine( this, "ForwardPath: " + fwdHandler.ExportPath );
			Out.WriteLine( this, "SingleFile: " + fwdHandler.FilenameSinlge );
			Out.WriteLine( this, "TeamFile: " + fwdHandler.FilenameTeam );

			try {
				// Contests come from all allowed contests when the box is checked, otherwise from
				// the checked list entries in list order; unchecked entries are skipped.
				List<Contest> contests = new List<Contest>();
				if( cbAllContests.Checked ) {
					foreach( Contest con in ContestControl.GetAllowedContests() ) {
						contests.Add( con );
					}
				}
				else {
					foreach( Contest con in lbContests.CheckedItems ) {
						contests.Add( con );
					}
				}
				
				if( contests.Count == 0 ) {
					ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurden keine Wettkämpfe ausgewählt!" );
					return;
				}

				// The data files are written first, then the result book PDF and the forward list
				// PDF, each to a file name that the handler provides.
				fwdHandler.Export( ChampionshipControl.Configurator, contests );

				ResultbookPrintHandler resultPrintHandler = new ResultbookPrintHandler(
					new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, true, false, false, 0, false, true ),
					contests, false, null
				);
				resultPrintHandler.PrintPDF( fwdHandler.FilenameResultbook, false );
				
				io.printing.Retransmission.RetransmissionPrintHandler printer = new io.printing.Retransmission.RetransmissionPrintHandler(
					new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, true, false, false, 0, false, true )
				);
				printer.PrintPDF( contests, fwdHandler.FilenameForwardlist, false );

				ModuleContext.Instance.MessageBoxes.ShowInfo( "Die Weitermeldung wurde im folgenden Verzeichnis erstellt:\n" + fwdHandler.ExportPath );
			}
			catch( Exception ex ) {
				// An exception from the export or from either PDF ends here: it is shown and
				// logged, the handler's Waiter is finished, and the method returns.
				ModuleContext.Instance.MessageBoxes.LogAlert( this, "Die Weitermeldung konnte nicht erstellt werden!\n" + ex.Message );
				fwdHandler.Waiter.Finish();
			}	
		}
		private void ExportBELTELIOFormat() {
			if( fbdChooseDirectory.SelectedPath == null || tbWWettPath.Text.Trim().Length == 0 ) {
				ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurde kein Verzeichnis ausgewählt!" );
				return;
			}
			// David21 uses the same directory box as WWett, because FormatChanged shows the same
			// group for both formats.
			io.exchange.retransmission.BELTELIORetransmissionHandler fwdHandler = new io.exchange.retransmission.BELTELIORetransmissionHandler();
			fwdHandler.ExportPath = tbWWettPath.Text;

			// The running number is passed as the text of dtbPreset, which the designer starts at
			// "1".
			if( fwdHandler.FilesExist( dtbPreset.Text ) ) {
				return;
			}

			Out.WriteLine( this, "ForwardPath: " + fwdHandler.ExportPath );
			Out.WriteLine( this, "SingleFile: " + fwdHandler.FilenameSinlge );
			Out.WriteLine( this, "TeamFile: " + fwdHandler.FilenameTeam );

			try {
				List<Contest> contests = new List<Contest>();
				if( cbAllContests.Checked ) {
					foreach( Contest con in ContestControl.GetAllowedContests() ) {
						contests.Add( con );
					}
				}
				else {
					foreach( Contest con in lbContests.CheckedItems ) {
						contests.Add( con );
					}
				}

				if( contests.Count == 0 ) {
					ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurden keine Wettkämpfe ausgewählt!" );
					return;
				}

				fwdHandler.Export( contests );

				ResultbookPrintHandler resultPrintHandler = new ResultbookPrintHandler(
					new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, false, false, false, 0, true, true ),
					contests, false, null
				);
				resultPrintHandler.PrintPDF( fwdHandler.FilenameResultbook, false );

				// LvType is copied from the handler in the initializer, after Export has already
				// run.
				io.printing.Retransmission.BELTELIO_RetransmissionPrintHandler printer = new io.printing.Retransmission.BELTELIO_RetransmissionPrintHandler(
					new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, false, true, false, false, false, 0, true, true )
				) {
						LvType = fwdHandler.lvType
				};
				printer.PrintPDF( contests, fwdHandler.FilenameForwardlist, false );

				ModuleContext.Instance.MessageBoxes.ShowInfo( "Die Weitermeldung wurde im folgenden Verzeichnis erstellt:\n" + fwdHandler.ExportPath );
			}
			catch( Exception ex ) {
				ModuleContext.Instance.MessageBoxes.LogAlert( this, "Die Weitermeldung konnte nicht erstellt werden!\n" + ex.Message );
				// On failure the module's shared waiting form is closed; the WWett path finishes
				// its handler's Waiter instead.
				ModuleContext.Instance.WaitingForm.Close();
			}
		}
		/// <summary>
		/// Unlike the two other exports there is no catch here. The finally block still cleans up,
		/// and any exception then travels up out of Export_Click.
		/// </summary>
		private void ExportChampionShotFormat(){
			// For SYROVAN VM reports the club, looked up by the first licence number, needs a
			// complete address first. A number that cannot be parsed gives 0.
			if( LicenceHost.CurrentLicence.IsSYROVAN && ModuleContext.Instance.IsVMReport ) {
				int vereinsnummer;
				int.TryParse( LicenceHost.CurrentLicence.Numbers[0], out vereinsnummer );
				Club club = DB_Clubs.GetClubObject(vereinsnummer);
				if( club == null || !club.IsAddressComplete() ) {
					ModuleContext.Instance.MessageBoxes.ShowAlert( "Bitte vervollständigen Sie in der Vereinsverwaltung (Menü -> Verwaltung -> Vereine) die Vereinsadresse (Vorname, Name, Straße, PLZ, Ort)" );
					return;
				}
			}

			List<Contest> contests;
			if( cbAllContests.Checked ) {
				// With all contests checked, the list from GetAllowedContests is used as returned
				// and handed to the handler.
				contests = ContestControl.GetAllowedContests();
			}
			else {
				contests = new List<Contest>();
				foreach( Contest con in lbContests.CheckedItems ) {
					contests.Add( con );
				}
			}
			
			if( contests.Count == 0 ) {
				ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurden keine Wettkämpfe ausgewählt!" );
				return;
			}

			Out.WriteLine( this, "Starting Retransmission Export: " + sfdChooseFilename.FileName );
			
			io.exchange.export.ExportHandler handler = new io.exchange.export.ExportHandler( ModuleContext.Instance.Host.Form, false, cbPrintEmptyContests.Checked );
			handler.ExportPath = tbCSFile.Text;
			// The existing-file check takes a suffix: "_" plus the preset number, or an empty
			// string without a preset. For example, preset 3 gives "_3".
			if( handler.FilesExist( cbPresets.SelectedItem is Preset ? "_" + ((Preset)cbPresets.SelectedItem).Number : "" ) ) {
				return;
			}
			
			try {
				handler.Contests = contests;
				handler.Export();

				// Print Resultbook
				List<Contest> conts = new List<Contest>();
				// The contest list is built a second time for printing, separate from the list
				// given to the handler.
				if( cbAllContests.Checked ) {
					foreach( Contest con in ContestControl.GetAllowedContests() ) {
						conts.Add( con );
					}
				}
				else {
					foreach( Contest con in lbContests.CheckedItems ) {
						conts.Add( con );
					}
				}
			
				ResultPrintProperties printProperties = new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, true, false, false, 0, false, true );
				ResultbookPrintHandler resultPrintHandler = new ResultbookPrintHandler( printProperties, conts, false, null );
				resultPrintHandler.PrintPDF( handler.FilenameResultbook, false );

				// Print Retransmission
				io.printing.Retransmission.RetransmissionPrintHandler printer = new io.printing.Retransmission.RetransmissionPrintHandler(
					new ResultPrintProperties( false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, true, false, false, 0, false, true )
				);
				printer.PrintPDF( conts, handler.FilenameForwardlist, false );
			}
			finally {
				// Dispose and EnableExit run whether the export and printing succeed or throw.
				handler.Dispose();
				handler.EnableExit();
			}
		}

		private void ChooseDirectory( object sender, EventArgs e ){
			// Cancelling the dialog leaves the current path unchanged.
			if( fbdChooseDirectory.ShowDialog( this ) == DialogResult.OK ){
				tbWWettPath.Text = fbdChooseDirectory.SelectedPath;
			}
		}

		private void ChooseFilename( object sender, EventArgs e ) {
			// The stored export path only seeds the save dialog's start folder when none has been
			// set yet. The folder written to tbCSFile comes from the shared folder dialog.
			String path = ApplicationProperties.GetPath( "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Export" );
			if( !String.IsNullOrEmpty( path ) && String.IsNullOrEmpty( sfdChooseFilename.InitialDirectory ) ) {
				sfdChooseFilename.InitialDirectory = path;
			}

			if( fbdChooseDirectory.ShowDialog( this ) == DialogResult.OK ) {
				tbCSFile.Text = fbdChooseDirectory.SelectedPath;
			}
		}

		/// <summary>
		/// Fires for each radio button that changes, so once for the button turning off and once
		/// for the one turning on. Both path groups sit at the same position, and when exactly one
		/// format is checked, exactly one group is visible.
		/// </summary>
		private void FormatChanged( object sender, EventArgs e ){
			gbLVMDirectory.Visible = (rbFormatWWettLVM.Checked || rbFormatWWett2012_K065.Checked || rbFormatDavid21.Checked);
      			gbCSFile.Visible = rbFormatCS.Checked;
			dtbPreset.Visible = rbFormatDavid21.Checked;
			lblPreset.Visible = rbFormatDavid21.Checked;
		}

		/// <summary>
		/// Replaces the list with the chooser's result, with every entry checked. cbAllContests is
		/// not changed, and while it is checked the exports ignore this list.
		/// </summary>
		private void ChooseContests( object sender, EventArgs e ){
			controlforms.ContestChooser cChooser = new controlforms.ContestChooser();
			List<Contest> contests = cChooser.GetContests();
			lbContests.Items.Clear();
			foreach( Contest con in contests ){
				lbContests.Items.Add( con, true );
			}
			contests.Clear();
			cChooser.Dispose();
		}

		/// <summary>
		/// Uses the same contest rule as the exports. The championship check and LVM prompt run,
		/// but the preview opens whatever the check returns.
		/// </summary>
		private void Preview_Click(object sender, EventArgs e) {
			List<Contest> contests;
			if( cbAllContests.Checked ) {
				contests = ContestControl.GetAllowedContests();
			} else {
				contests = new List<Contest>();
				foreach( Contest con in lbContests.CheckedItems ) {
					contests.Add( con );
				}
			}
			
			if( contests.Count == 0 ) {
				ModuleContext.Instance.MessageBoxes.ShowAlert( "Es wurden keine Wettkämpfe ausgewählt!" );
				return;
			}

			CheckForwardTo();
			new ForwardPreview( contests ).ShowDialog( this );
		}

		private void LoadPresets() {
			// Presets exist only for ChampionShot with an RSB region licence; in every other case
			// the combo and its label are hidden.
			if( ModuleContext.Instance.IsChampionShot && LicenceHost.CurrentLicence.IsRSBRegion() && LicenceHost.CurrentLicence.IsRSB ) {
				//rsb regionen
				String currentPreset = null;
				// The selection is remembered by its text because the list is rebuilt from
				// DB_Presets.
				if( cbPresets.SelectedItem is Preset ) {
					currentPreset = ((Preset)cbPresets.SelectedItem).ToString();
				}

				cbPresets.Items.Clear();
				Preset[] presets = DB_Presets.GetPresets().ToArray();
				if( presets.Length == 0 ) {
					cbPresets.Items.Add( NONE_TEXT );
					cbPresets.SelectedItem = NONE_TEXT;
				}
				else {
					// The placeholder goes first, so the combo holds more than one item only when
					// presets exist; AllContests_CheckedChanged relies on this.
					cbPresets.Items.Add( SELECT_TEXT );
					cbPresets.Items.AddRange( presets );

					if( currentPreset != null ) {
						// The handler is detached while restoring, so reselecting does not reload
						// the preset's contests. If several presets share the same text, the last
						// one wins.
						cbPresets.SelectedIndexChanged -= new System.EventHandler( this.Presets_SelectedIndexChanged );
						foreach( Object obj in cbPresets.Items ) {
							Preset p = obj as Preset;
							if( p != null && p.ToString().Equals( currentPreset ) ) {
								cbPresets.SelectedItem = p;
							}
						}
						cbPresets.SelectedIndexChanged += new System.EventHandler( this.Presets_SelectedIndexChanged );
					}
					else {
						cbPresets.SelectedItem = SELECT_TEXT;
					}
				}
			}
			else {
				lPreset.Visible = false;
				cbPresets.Visible = false;
			}
		}

		/// <summary>
		/// Besides cbPresets, the designer wires cbForwardTo to this handler, so changing the
		/// championship re-applies the currently selected preset.
		/// </summary>
		private void Presets_SelectedIndexChanged( object sender, EventArgs e ) {
			Preset preset = cbPresets.SelectedItem as Preset;
			if( preset != null ) {
				// Unchecking "all contests" first fires AllContests_CheckedChanged. That handler
				// can clear the list and reset cbPresets, so the preset is selected again and its
				// contests are added afterwards.
				cbAllContests.Checked = false;
				cbPresets.SelectedIndexChanged -= new System.EventHandler( this.Presets_SelectedIndexChanged );
				cbPresets.SelectedItem = preset;
				cbPresets.SelectedIndexChanged += new System.EventHandler( this.Presets_SelectedIndexChanged );
				// The list is replaced, not merged: every contest of the preset is added checked.
				lbContests.Items.Clear();
				foreach( Contest contest in preset.Contests ) {
					lbContests.Items.Add( contest, true );
				}
			}
		}

		/// <summary>
		/// Fires on both check and uncheck. A non-empty list is cleared only after the user agrees,
		/// and the preset combo then returns to a placeholder, which Presets_SelectedIndexChanged
		/// ignores.
		/// </summary>
		private void AllContests_CheckedChanged( object sender, EventArgs e ) {
			if( lbContests.Items.Count > 0 && ModuleContext.Instance.MessageBoxes.ShowQuestion("Aktuelle Auswahl löschen?") == DialogResult.Yes ){
				lbContests.Items.Clear();
			}

			// More than one item means the placeholder plus at least one preset.
			if( cbPresets.Items.Count > 1 ){
				cbPresets.SelectedItem = SELECT_TEXT;
			}else{
				cbPresets.SelectedItem = NONE_TEXT;
			}
		}

		/// <summary>
		/// Each menu entry opens its dialog modally over the panel. The menu becomes visible only
		/// in the BELTELIO block of the constructor.
		/// </summary>
		private void ToolStripMenuItemContestMapping_Click( object sender, EventArgs e ) {
			ContestMappingDialog dialog = new ContestMappingDialog();
			dialog.ShowDialog( this );
		}

		private void ToolStripMenuItemClassMapping_Click( object sender, EventArgs e ) {
			ClassMappingDialog dialog = new ClassMappingDialog();
			dialog.ShowDialog( this );
		}

		private void ToolStripMenuItemTeamForward_Click( object sender, EventArgs e ) {
			TeamForwardDialog dialog = new TeamForwardDialog();
			dialog.ShowDialog( this );
		}

		private void ToolStripMenuItemAdditionalStarts_Click( object sender, EventArgs e ) {
			DM_Forward.AddDMStarterDialog dialog = new DM_Forward.AddDMStarterDialog();
			dialog.ShowDialog( this );
		}

		private void ToolStripMenuItemDisciplineRename_Click( object sender, EventArgs e ) {
			DisciplineRenameDialog dialog = new DisciplineRenameDialog();
			dialog.ShowDialog( this );
		}
		#endregion

	}
}
