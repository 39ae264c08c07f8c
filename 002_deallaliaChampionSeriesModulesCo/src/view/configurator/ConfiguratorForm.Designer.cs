namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator
{
    using System;
    using System.Windows.Forms;
    using de.allalia.Framework.Components.Forms;

    public class ConfiguratorForm : System.Windows.Forms.Form, settings.IPropertyListener
    {
        private configurator.error.WarnPanel pWarning;
        private managers.membermanager.MemberManager _member_manager;
        private System.Windows.Forms.Panel pStepNavigation;
        private System.Windows.Forms.Panel pContentPanel;
        private System.Windows.Forms.Panel pStepContainer;
        private readonly de.allalia.Libraries.Components.Gradient.GradientLabelGroup _label_group;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_0_common;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_1_teamconfig;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_2_starterinput;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_3_startplan;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_4_starterplanning;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_5_entryfees;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_6_helperplan;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_7_control;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_8_resultinput;
        private de.allalia.Libraries.Components.Gradient.GradientLabel l_9_forward;
        private readonly System.Collections.Hashtable configurator_dynamic_steps;
        private System.Windows.Forms.MenuStrip miMainMenu;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripMenuItem miSettings_Info;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miFile_Save;
        private System.Windows.Forms.ToolStripMenuItem miFile_Open;
        private System.Windows.Forms.ToolStripMenuItem miFile_Close;
        private System.Windows.Forms.ToolStripMenuItem miFile_Delete;
        private System.Windows.Forms.ToolStripSeparator miFile_Divider_1;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Online;
        private System.Windows.Forms.ToolStripMenuItem miHelp_Direct;
        private System.Windows.Forms.ToolStripMenuItem miAdministration;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Classes;
        private System.Windows.Forms.ToolStripSeparator miAdmin_RulesEnd_Div;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Members;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Starts;
        private System.Windows.Forms.ToolStripMenuItem miStatistics;
        private System.Windows.Forms.ToolStripMenuItem miStats_Medals;
        private System.Windows.Forms.ToolStripMenuItem miStats_Materials;
        private System.Windows.Forms.ToolStripMenuItem miStats_Starts;
        private System.Windows.Forms.ToolStripMenuItem miExtras;
        private System.Windows.Forms.ToolStripMenuItem miExtras_Presentation;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Clubs;
        private de.allalia.ChampionSeries.Modules.Configurator.help.infobar.CSInfoBar cs_info_bar;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Locations;
        private System.Windows.Forms.ToolStripSeparator miAdmin_StDataEnd_Div;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Sorting;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_StData;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_StData_Delete;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_StData_Compare;
        private System.Windows.Forms.ToolStripSeparator miAdmin_Sorting_Div;
        private System.Windows.Forms.ToolStripMenuItem miSettings_Preferences;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Settings;
        private System.Windows.Forms.ToolStripSeparator miPrint_Settings_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_StartNotifications;
        private System.Windows.Forms.ToolStripMenuItem miPrint_StartLists;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Clublists;
        private System.Windows.Forms.ToolStripSeparator miPrint_StartList_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Contests;
        private System.Windows.Forms.ToolStripSeparator miPrint_Contest_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Invoices;
        private System.Windows.Forms.ToolStripSeparator miPrint_Invoice_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_FinalStarter;
        private System.Windows.Forms.ToolStripMenuItem miPrint_FinalResult;
        private System.Windows.Forms.ToolStripSeparator miPrint_Final_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Resultlists;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Resultbook;
        private System.Windows.Forms.ToolStripSeparator miPrint_Result_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Certifactions;
        private System.Windows.Forms.ToolStripMenuItem miPrint_MultiDocs;
        private System.Windows.Forms.ToolStripMenuItem miExport;
        private System.Windows.Forms.ToolStripMenuItem miExport_OfficeExporter;
        private System.Windows.Forms.ToolStripMenuItem miExport_LabelExport;
        private System.Windows.Forms.ToolStripMenuItem miExport_Meyton;
        private System.Windows.Forms.ToolStripSeparator miExport_div1;
        private System.Windows.Forms.ToolStripSeparator miStatistics_div1;
        private System.Windows.Forms.ToolStripMenuItem miStats_Faults;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Retransmission;
        private System.Windows.Forms.ToolStripMenuItem miPrint_RunCard;
        private System.Windows.Forms.ToolStripSeparator miAdmin_Preset_Div;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Preset;
        private System.Windows.Forms.ToolStripMenuItem miAdmin_Limit;
        private System.Windows.Forms.ToolStripSeparator miAdmin_Limit_Div;
        private System.Windows.Forms.ToolStripSeparator miPrint_RunCard_Divider;
        private System.Windows.Forms.ToolStripMenuItem miPrint_TeamRunCard;
        private System.Windows.Forms.ToolStripMenuItem miExport_Haering;
        private System.Windows.Forms.ToolStripMenuItem miPrint_StartNotificationsDoc;
        private System.Windows.Forms.ToolStripMenuItem miPrint_TeamChangeCard;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Shotpic;
        private System.Windows.Forms.ToolStripMenuItem miPrint_Limits;
        private System.Windows.Forms.ToolStripMenuItem miExport_SIUS;
        private System.Windows.Forms.ToolStripMenuItem miExport_Quantum;
        private System.Windows.Forms.ToolStripMenuItem miExport_DISAG;
        private System.Windows.Forms.ToolStripMenuItem miFileBackup;
        private System.Windows.Forms.ToolStripSeparator miFile_Divider_0;
        private System.Windows.Forms.ToolStripSeparator miExport_div2;
        private System.Windows.Forms.ToolStripMenuItem miExport_ZMI;
        private System.Windows.Forms.ToolStripSeparator miFile_Divider_2;


        #region Constructor

        public ConfiguratorForm( monitoring.Monitor monitor )
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            monitor.PerformStep();

            configurator_dynamic_steps = new System.Collections.Hashtable();

            //
            // The EventHandlers
            //
            l_0_common              .Click += new System.EventHandler( Label_Clicked );
            l_1_teamconfig          .Click += new System.EventHandler( Label_Clicked );
            l_2_starterinput        .Click += new System.EventHandler( Label_Clicked );
            l_3_startplan           .Click += new System.EventHandler( Label_Clicked );
            l_4_starterplanning     .Click += new System.EventHandler( Label_Clicked );
            l_5_entryfees           .Click += new System.EventHandler( Label_Clicked );
            l_6_helperplan          .Click += new System.EventHandler( Label_Clicked );
            l_8_resultinput         .Click += new System.EventHandler( Label_Clicked );
            l_7_control             .Click += new System.EventHandler( Label_Clicked );
            l_9_forward             .Click += new System.EventHandler( Label_Clicked );

            // The label group
            _label_group = new global::de.allalia.Libraries.Components.Gradient.GradientLabelGroup();
            _label_group.Add( l_0_common );
            _label_group.Add( l_1_teamconfig );
            _label_group.Add( l_2_starterinput );
            _label_group.Add( l_3_startplan );
            _label_group.Add( l_4_starterplanning );
            _label_group.Add( l_5_entryfees );
            _label_group.Add( l_6_helperplan );
            _label_group.Add( l_7_control );
            _label_group.Add( l_8_resultinput );
            _label_group.Add( l_9_forward );


            #region Licence restrictions

            if (false == global::de.allalia.Framework.Licence.LicenceHost.Instance.Current.IsMIROREL)
            {
                // schliesse Divider vor ZMI Ergebnisse
                this.miExport_div2.Dispose();
                this.miExport_ZMI.Dispose();
            }


            // SYROVAN
            //
            if (global::de.allalia.Framework.Licence.LicenceHost.Instance.Current.IsSYROVAN)
            {
                // remove create FinalResult
                this.miPrint_FinalResult.Dispose();

                // remove create FinalStarter
                this.miPrint_FinalStarter.Dispose();

                // remove Final-Divider
                this.miPrint_Final_Divider.Dispose();

                // remove Startinfo Document Export
                this.miPrint_StartNotificationsDoc.Dispose();

                // remove MIROREL-Settings
                this.miAdmin_Preset.Dispose();
                this.miAdmin_Preset_Div.Dispose();
            }



            // ChampionShot
            //
            if (ModuleContext.Instance.IsChampionShot == false)
            {
                this.miAdmin_Limit.Dispose();
                this.miAdmin_Limit_Div.Dispose();
                this.miPrint_Limits.Dispose();
            }


            // Keine Stammdaten-Verwaltung in MIROREL!
            //
            if (controls.StammdataControl.IsStaDaImportAllowed() == false)
            {
                this.miAdmin_Limit_Div.Dispose();
                this.miAdmin_StData.Dispose();
            }

            #endregion // ENDOF: Licence restrictions


            #region ChampionClub Spezialisierung

            if (ModuleContext.Instance.IsChampionClub == true)
            {
                // Export-ZMI-Div excl. ZMI
                this.miAdmin_Clubs.Dispose();
                this.miAdmin_Sorting.Dispose();
                this.miAdmin_Sorting_Div.Dispose();

                this.miStats_Medals.Dispose();
                this.miPrint_Final_Divider.Dispose();
                this.miPrint_FinalResult.Dispose();
                this.miPrint_FinalStarter.Dispose();

                this.miPrint_Invoices.Dispose();
                this.miPrint_Invoice_Divider.Dispose();

                if (!this.miExport_div2.IsDisposed) this.miExport_div2.Dispose();
                if (!this.miExport_ZMI.IsDisposed) this.miExport_ZMI.Dispose();                
            }

            #endregion // ENDOF: ChampionClub Spezialisierung


            #region VM-Report Spezialisierung

            else if (ModuleContext.Instance.IsVMReport == true)
            {
                this.l_3_startplan.Visible           = false;
                this.l_4_starterplanning.Visible     = false;
                this.l_5_entryfees.Visible           = false;
                this.l_8_resultinput.Visible         = false;

                this.l_7_control.Location            = this.l_4_starterplanning.Location;
                this.l_9_forward.Location            = this.l_5_entryfees.Location;

                // Clubs
                if (global::de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN == false)
                    this.miAdmin_Clubs.Dispose();

                this.miAdmin_Sorting.Dispose();
                this.miAdmin_Sorting_Div.Dispose();

                // Locations
                this.miAdmin_Locations.Dispose();

                // Statisitcs
                this.miStatistics.Dispose();

                // Settings
                this.miSettings_Preferences.Dispose();

                // Export
                this.miExport.Dispose();

                // Tools
                this.miExtras.Dispose();

                // Print
                this.miPrint_Clublists.Dispose();
                this.miPrint_Contest_Divider.Dispose();
                this.miPrint_Contests.Dispose();
                this.miPrint_Final_Divider.Dispose();
                this.miPrint_FinalResult.Dispose();
                this.miPrint_FinalStarter.Dispose();
                this.miPrint_Invoice_Divider.Dispose();
                this.miPrint_Invoices.Dispose();
                this.miPrint_Result_Divider.Dispose();
                this.miPrint_Resultlists.Dispose();
                this.miPrint_Settings_Divider.Dispose();
                this.miPrint_Shotpic.Dispose();
                this.miPrint_StartList_Divider.Dispose();
                this.miPrint_StartLists.Dispose();
                this.miPrint_StartNotifications.Dispose();

                this.miPrint_RunCard.Dispose();
                this.miPrint_TeamRunCard.Dispose();
                this.miPrint_TeamChangeCard.Dispose();

                this.miPrint_StartNotificationsDoc.Dispose();

                // export ZMI & div
                if(!this.miExport_div2.IsDisposed) this.miExport_div2.Dispose();
                if (!this.miExport_ZMI.IsDisposed) this.miExport_ZMI.Dispose();
            }

            #endregion //ENDOF: VM-Report Spezialisierung


            // Settings for MIROREL only
            //
            if ((ModuleContext.Instance.IsChampionShot == false) || (global::de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsMIRORELRegion() == false))
            {
                this.miAdmin_Preset.Visible         = false;
                this.miAdmin_Preset_Div.Visible     = false;
            }
            


            // Startnachricht-Export
            this.miPrint_StartNotificationsDoc.Visible = true;



            // Den Schritt "Startgeldberechnung" deaktivieren, falls in der Konfiguration nicht
            // vorgesehen...
            //
            
            data.ProjectConfig project_config = controls.ChampionshipControl.Instance.ProjectConfig;
            if( project_config.EntryfeesMode == data.ProjectConfig.EntryfeesModes.OFF )
            {
                _label_group.Remove( l_5_entryfees );
                l_5_entryfees.Dispose();
            }

            // Wenn Startplan = NONE dann inaktivieren
            if( project_config.StartplanMode == data.ProjectConfig.StartplanModes.NONE )
            {
                _label_group.Remove( l_3_startplan );
                _label_group.Remove( l_4_starterplanning );
                l_3_startplan.Dispose();
                l_4_starterplanning.Dispose();

                this.miPrint_StartNotifications.Dispose();
                this.miPrint_StartLists.Dispose();
                this.miPrint_Clublists.Dispose();
                this.miPrint_StartList_Divider.Dispose();

                this.miPrint_Contests.Dispose();
                this.miPrint_Contest_Divider.Dispose();
            }
            else if( project_config.StartplanMode == data.ProjectConfig.StartplanModes.SIMPLE )
            {
                _label_group.Remove( l_4_starterplanning );
                l_4_starterplanning.Dispose();

                l_3_startplan.Text = l_3_startplan.Text.Replace( "Startplan", "Terminplan" );

                this.miPrint_StartNotifications.Dispose();
                this.miPrint_StartLists.Dispose();
                this.miPrint_Clublists.Dispose();
                this.miPrint_StartList_Divider.Dispose();
            }

            // Colorizing steps

            foreach( global::de.allalia.Libraries.Components.Gradient.GradientLabel label in _label_group.Labels )
            {
                label.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
                label.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
                label.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
                label.GradientColorActive = ModuleContext.Instance.ColorControl.HighlightBackColor;
                label.GradientForeColorActive = ModuleContext.Instance.ColorControl.HighlightForeColor;
            }

            monitor.PerformStep();

			// set first step 
            SetCurrentStep( GenerateStep( current_step ) );

			//set active step
			l_0_common.Active = true;

            monitor.PerformStep();

            // Set the advanced commands of the main window enabled                                    
            ModuleContext.Instance.StatusBarWorker.EnableAdvancedOptions( ModuleContext.Instance.ID, string.Empty, ( ModuleContext.Instance.IsVMReport ? ControlState.Disabled : ControlState.Enabled ) );

            // check for stamdata in db
            if( !db.DB_Members.IsStammDataEntered() )
            {
                ShowWarning( true );
                EnableStammdataOptions( false );
            }
            else
            {
                EnableStammdataOptions( true );
            }

            // SYROVAN: Kein Stammdaten-Warnung anzeigen
            if (global::de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN && global::de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Application.CompareTo("ChampionShot") == 0)
            {
                ShowWarning(false);
            }

            bool teams_nzq_manual = db.DBAccess.Settings.GetBoolean( PublicConstants.Settings.Names.TEAMS_NZQ_MANUAL, false );
            controls.ChampionshipControl.Instance.TeamNZQManual = teams_nzq_manual;
            settings.CSProperties.AddListener( this );

            // Turnier-Spezifische Anpassungen
            if( db.DBAccess.Settings.GetString( "Meisterschaftstyp", "Meisterschaft" ).CompareTo( "Turnier" ) == 0 )
            {
                this.l_9_forward.Dispose();
                ShowWarning( false );
            }

            monitor.PerformStep();
        }
        #endregion


        #region Close-Handling

        private bool _silent_exit_mode = false;
        public bool SilentExitMode
        {
            get
            {
                return _silent_exit_mode;
            }
            set
            {
                _silent_exit_mode = value;
            }
        }


        /// <summary>
        /// Eine eventuell gerade offene Meisterschaft wird
        /// hier geschlossen.
        /// </summary>
        ///
        protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
        {
            if (_silent_exit_mode)
            {
                ModuleContext.Instance.StatusBarWorker.EnableAdvancedOptions( ModuleContext.Instance.ID, string.Empty, ControlState.Disabled );

                // Meisterschaft beenden 
                controls.ChampionshipControl.Instance.Disconnect();
                controls.ChampionshipControl.Instance.ResetValues();

                // Stop the Message-Timer & The Update-Checker
                ModuleContext.Instance.MessageBoxes = null;

                base.Dispose();
                GC.Collect();
            }
            else
            {
                string window_title = this.Text.Trim().Length > 0 ? this.Text : "Aktuelle Meisterschaft";

                if( ModuleContext.Instance.MessageBoxes.ShowQuestion( "Möchten Sie " + window_title + " wirklich schließen?" ) == System.Windows.Forms.DialogResult.Yes )
                {
                    if( true == this.Exit() )
                    {
                        // Stop the Message-Timer & The Update-Checker
                        ModuleContext.Instance.MessageBoxes = null;

                        ModuleContext.Instance.StatusBarWorker.EnableAdvancedOptions( ModuleContext.Instance.ID, string.Empty, ControlState.Disabled );

                        // Meisterschaft beenden 
                        controls.ChampionshipControl.Instance.Disconnect();
                        controls.ChampionshipControl.Instance.ResetValues();

                        base.Dispose();

                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }


        /// <summary>
        /// prepare object to be destroyed
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Stop the Message-Timer & The Update-Checker
            ModuleContext.Instance.MessageBoxes = null;

            base.Dispose( disposing );
        }

        #endregion


        #region Logistics

        /// <summary>
        /// this method calls "DoSave" for each preloaded panel in the steps-collection
        /// </summary>
        public bool Exit()
        {
            global::de.allalia.Libraries.IO.err.ErrorObjectCollection collection = new global::de.allalia.Libraries.IO.err.ErrorObjectCollection();

            foreach( IPanelDescriptor step in configurator_dynamic_steps.Values )
            {
                if( step.IsPreloaded() == true )
                {
                    bool canceled = false;
                    global::de.allalia.Libraries.IO.err.ErrorObject error = step.DoSave( PublicConstants.ExitType.CONFIGURATOR_EXIT, ref canceled );
                    
                    if( canceled == true )
                    {
                        collection.Clear();
                        return false;
                    }

                    if( error != null )
                    {
                        collection.Add( error );
                    }
                }
            }

            if( collection.Count > 0 )
            {
                global::de.allalia.Libraries.IO.err.ExitErrorDialog dialog = new global::de.allalia.Libraries.IO.err.ExitErrorDialog();
                dialog.ErrorObjects = collection;
                dialog.ColorTheme = ModuleContext.Instance.ColorControl.BackColor;
                return System.Windows.Forms.DialogResult.Yes == dialog.ShowDialog();
            }
            else
            {
                return true;
            }
        }


        PublicConstants.Configurator.Steps current_step;

        private IPanelDescriptor GenerateStep( PublicConstants.Configurator.Steps step )
        {
            UserControl result;

            switch( step )
            {
                case PublicConstants.Configurator.Steps.COMMON:
                    result = new configurator.s_0_Commons.CommonInfoPanel();
                    break;
                case PublicConstants.Configurator.Steps.DISCIPLINES_CONFIG:
                    if (ModuleContext.Instance.IsVMReport == false)
                    {
                        result = new configurator.s_1_DisciplinesConfig.DisciplinesConfigPanel();
                    }
                    else
                    {
                        result = new configurator.s_1_DisciplinesConfig.RuleViewerPanel();
                    }
                    break;
                case PublicConstants.Configurator.Steps.STARTER_INPUT:
                    result = new configurator.s_2_StarterInput.StarterInputPanel();
                    break;
                case PublicConstants.Configurator.Steps.STARTPLAN:
                    result = new configurator.s_3_Startplan.StartplanPanel();
                    break;
                case PublicConstants.Configurator.Steps.STARTER_PLANNING:
                    result = new configurator.s_4_StarterPlanning.StarterPlanningPanel();
                    break;
                case PublicConstants.Configurator.Steps.ENTRYFEES:
                    result = new configurator.s_5_Entryfees.EntryfeesPanel();
                    break;
                case PublicConstants.Configurator.Steps.CHECK_CONTROL:
                    result = new configurator.s_7_Control.CheckInputPanel();
                    break;
                case PublicConstants.Configurator.Steps.RESULT_INPUT:
                    result = new configurator.s_8_ResultInput.ResultInputPanel();
                    break;
                case PublicConstants.Configurator.Steps.FORWARD_MODULE:
                    result = new configurator.s_9_Forward.ForwardPanel();
                    break;
                default:
                    return null;
            }
            
            configurator_dynamic_steps[ step ] = result;
            result.Dock = DockStyle.Fill;
            return result as IPanelDescriptor;
        }


        public IPanelDescriptor GetStep( PublicConstants.Configurator.Steps step )
        {
            return configurator_dynamic_steps[ step ] as IPanelDescriptor;
        }


        private void SetCurrentStep( IPanelDescriptor new_step )
        {
            foreach( Control control in pStepContainer.Controls )
            {
                if( control is IPanelDescriptor )
                {
                    pStepContainer.Controls.Remove( control );
                }
            }

            // Call IPanelDescriptor.Init -- Neuinitialisierung
            new_step.Init();

            pStepContainer.Controls.Add( (UserControl) new_step );
            ( (UserControl) new_step ).BringToFront();

            // Setup the help
            string path = global::de.allalia.Libraries.Properties.ApplicationProperties.GetPath( "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick" ) + @"\" + new_step.GetHelpURL();
            cs_info_bar.HelpPanel.SetRTF( path );

            new_step.SetFocus();
        }


        /// <summary>
        /// Explicit way of setting the current step from the outside world.
        /// Method returns false, if step does not exist...
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public bool SetCurrentStepByIndex( PublicConstants.Configurator.Steps step )
        {
            // Trigger the corresponding label's event
            switch( step )
            {
                case PublicConstants.Configurator.Steps.COMMON:
                    Label_Clicked( l_0_common, new EventArgs() );
                    _label_group.EnableLabel( l_0_common );
                    break;
                case PublicConstants.Configurator.Steps.DISCIPLINES_CONFIG:
                    Label_Clicked( l_1_teamconfig, new EventArgs() );
                    _label_group.EnableLabel( l_1_teamconfig );
                    break;
                case PublicConstants.Configurator.Steps.STARTER_INPUT:
                    Label_Clicked( l_2_starterinput, new EventArgs() );
                    _label_group.EnableLabel( l_2_starterinput );
                    break;
                case PublicConstants.Configurator.Steps.STARTPLAN:
                    Label_Clicked( l_3_startplan, new EventArgs() );
                    _label_group.EnableLabel( l_3_startplan );
                    break;
                case PublicConstants.Configurator.Steps.STARTER_PLANNING:
                    Label_Clicked( l_4_starterplanning, new EventArgs() );
                    _label_group.EnableLabel( l_4_starterplanning );
                    break;
                case PublicConstants.Configurator.Steps.ENTRYFEES:
                    Label_Clicked( l_5_entryfees, new EventArgs() );
                    _label_group.EnableLabel( l_5_entryfees );
                    break;
                case PublicConstants.Configurator.Steps.HELPER_PLAN:
                    Label_Clicked( l_6_helperplan, new EventArgs() );
                    _label_group.EnableLabel( l_6_helperplan );
                    break;
                case PublicConstants.Configurator.Steps.CHECK_CONTROL:
                    Label_Clicked( l_7_control, new EventArgs() );
                    _label_group.EnableLabel( l_7_control );
                    break;
                case PublicConstants.Configurator.Steps.RESULT_INPUT:
                    Label_Clicked( l_8_resultinput, new EventArgs() );
                    _label_group.EnableLabel( l_8_resultinput );
                    break;
                case PublicConstants.Configurator.Steps.FORWARD_MODULE:
                    Label_Clicked( l_9_forward, new EventArgs() );
                    _label_group.EnableLabel( l_9_forward );
                    break;
                default:
                    return false;
            }

            return true;
        }


        public void SaveActualStep()
        {
            foreach( Control c in this.pStepContainer.Controls )
            {
                IPanelDescriptor panel = ( (IPanelDescriptor) (System.Windows.Forms.Control) c );
                bool canceled = false;
                global::de.allalia.Libraries.IO.err.ErrorObject error = panel.DoSave( PublicConstants.ExitType.STEP_CHANGE, ref canceled );

                if( ( error != null ) || ( canceled == true ) )
                {
                    global::de.allalia.Libraries.IO.err.ErrorObjectCollection collection = new global::de.allalia.Libraries.IO.err.ErrorObjectCollection();
                    collection.Add( error );
                    ModuleContext.Instance.Host.SendMessage( global::de.allalia.Framework.Modules.MessageType.ERROR, new object[] { "Es konnte nicht alles gespeichert werden!", collection } );
                }
                else
                {
                    ModuleContext.Instance.Host.SendMessage( global::de.allalia.Framework.Modules.MessageType.INFO, new object[] { "Ansicht wurde gespeichert!" } );
                }
             }
        }


        private void Label_Clicked( object sender, EventArgs e )
        {
            PublicConstants.Configurator.Steps new_step = (PublicConstants.Configurator.Steps) int.Parse( ( (System.Windows.Forms.Label)sender ).Tag as string );

            if( current_step == new_step )
            {
                return;
            }

            IPanelDescriptor current_iface = GetStep( this.current_step );

            bool canceled = false;
            global::de.allalia.Libraries.IO.err.ErrorObject error = current_iface.DoSave(PublicConstants.ExitType.STEP_CHANGE, ref canceled );

            // User canceled step change
            if( canceled == true )
            {
                _label_group.EnableLabel( l_1_teamconfig );
                return;
            }

            if( error != null )
            {
                global::de.allalia.Libraries.IO.err.ErrorObjectCollection collection = new global::de.allalia.Libraries.IO.err.ErrorObjectCollection();
                collection.Add( error );
                ModuleContext.Instance.Host.SendMessage( global::de.allalia.Framework.Modules.MessageType.ERROR, new object[] { "Es konnte nicht alles gespeichert werden!", collection } );
            }
            else
            {
                ModuleContext.Instance.Host.SendMessage( global::de.allalia.Framework.Modules.MessageType.INFO, new object[] { "Eingaben wurden gespeichert..." } );
            }

            IPanelDescriptor panel = GetStep( new_step );
            if( panel == null )
            {
                panel = GenerateStep( new_step );
            }

            if( panel.IsPreloaded() == false )
            {
                panel.Preload();
            }

            SetCurrentStep( panel );

            current_step = new_step;
        }
        #endregion // ENDOF: Logistics
        
        public void DiszChanged( System.Collections.Generic.List<int> visitedDisc )
        {
            foreach( IPanelDescriptor step in this.configurator_dynamic_steps.Values )
            {
                if( ( step != null ) && step.IsPreloaded() )
                {
                    step.DiszChanged( visitedDisc );
                }
            }
        }



        #region Menu dependent methods

        private void ShowDialog<T>() where T : Form, new()
        {
            using( T dialog = new T() )
            {
                dialog.ShowDialog( this );
            }
        }


        void MenuFile_Save_Click( object sender, EventArgs e )
        {
            SaveActualStep();
        }


        void MenuFile_Open_Click( object sender, EventArgs e )
        {
            // 1) Liste der gefundenen Projekte anzeigen
            using( controlforms.OpenForm open_dialog = new controlforms.OpenForm (ModuleContext.Instance.ProjectControl.Projects) )
            {
                open_dialog.ShowDialog();            
            }       
        }


        void MenuFile_Close_Click(object sender, System.EventArgs e)
        {
            controls.ChampionshipControl.Configurator.Close();
        }


        void MenuFile_Delete_Click( object sender, EventArgs e )
        {
            // 1) Liste der gefundenen Projekte anzeigen
            using( controlforms.DeleteForm delete_dialog = new controlforms.DeleteForm (ModuleContext.Instance.ProjectControl.Projects) )
            {
                delete_dialog.ShowDialog();            
            }       
        }


        private void MenuFileBackup_Click(object sender, EventArgs e)
        {
        	ModuleContext.Instance.ProjectControl.Backup(controls.ChampionshipControl.Instance.ProjectInfo, controls.ProjectControl.BackupMode.Manual);
        }


        void MenuAdmin_Classes_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.managers.classmanager.ClassManager>();
        }


        void MenuAdmin_Starts_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.managers.startermanager.StarterManager>();
        }


        void MenuAdmin_Members_Click( object sender, EventArgs e )
        {
            this.ShowMemberManager( null );
        }


        public void ShowMemberManager( string WKPNR )
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            if( ( _member_manager == null ) || ( _member_manager.IsDisposed == true ) )
            {
                _member_manager = new managers.membermanager.MemberManager();
            }

            _member_manager.Show();

            if( WKPNR != null )
            {
                _member_manager.BringToFront();
                _member_manager.Activate( WKPNR );
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }


        void MenuAdmin_Clubs_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.managers.clubmanager.ClubManager>();
        }


        void MenuAdmin_Locations_Click( object sender, EventArgs e )
        {
            this.ShowDialog<managers.locationmanager.LocationManager>();
        }


        void MenuAdmin_Sorting_Click( object sender, EventArgs e )
        {
            this.ShowDialog<managers.sortmanager.SortDialog>();
        }

        void MenuAdmin_Limit_Click( object sender, EventArgs e )
        {
            this.ShowDialog<managers.limitmanager.LimitManager>();
        }


        void MenuAdmin_Preset_Click(object sender, EventArgs e)
        {
            // Das Dateiformat fuer die Voreinstellungen ist ".fwcfg"
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "fwcfg";
            dlg.Title = "Einstellungsdatei laden...";
            dlg.Filter = "Weitermeldungs-Einstellungen (*.fwcfg)|*.fwcfg";

            if( dlg.ShowDialog( this ) == DialogResult.OK )
            {
                using( monitoring.Monitor monitor = new monitoring.Monitor() )
                {
                    monitor.Init( "Voreinstellungen werden erstellt. Dieser Vorgang kann einige MInuten dauern...", 3, ModuleContext.Instance.Host.Form );
                    monitor.Show();
                    monitor.Refresh();

                    // 1. Read all stage-presets
                    System.Collections.Generic.List<data.Preset> preset = new io.XML.PresetXmlReader().Run( dlg.FileName );
                    monitor.PerformStep();

                    // 2. write preset-data to the database
                    db.DB_Presets.CreatePresets( preset );
                    preset.Clear();
                    monitor.PerformStep();

                    // 3. Replan...
                    if( current_step == PublicConstants.Configurator.Steps.FORWARD_MODULE )
                    {
                        GetStep( PublicConstants.Configurator.Steps.FORWARD_MODULE ).Init();
                    }
                    else
                    {
                        IPanelDescriptor panel = GetStep( PublicConstants.Configurator.Steps.FORWARD_MODULE );
                        if( panel != null )
                        {
                            if( panel.IsPreloaded() == true )
                            {
                                panel.PlanRefresh();
                            }
                        }
                    }
                    monitor.PerformStep();

                    monitor.Finish();
                }
            }
        }


        void MenuTools_Presentation_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.presentation.ConfigDialog>();
        }


        void MenuStats_Materials_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.statistics.Materials>();
        }


        void MenuStats_Starts_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.statistics.StatisticForm>();
        }


        void MenuStats_Medals_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.statistics.MedalsTable>();
        }


        void MenuStats_Faults_Click( object sender, EventArgs e )
        {
            this.ShowDialog<view.statistics.FaultRateStatistic>();
        }


        void MenuAdmin_Record_Click(object sender, EventArgs e)
        {
            RecordList.ModuleContext.GetInstance(ModuleContext.Instance.Host, global::de.allalia.Framework.Licence.LicenceHost.CurrentLicence.NumberString).GetWindow().Show();
        }


        void MenuPrint_Settings_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.PrintPreferences.PrintPreferences>();
        }


        void MenuPrint_Startlists_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.StartList.StarterListDialog>();
        }


        void MenuPrint_Starts_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.StartInfo.StarterStartInfoDialog>();
        }


        void MenuPrint_StartNotificationsDoc_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.export.OpenOffice.StartInfoDialog>();
        }
        

        void MenuPrint_Clublists_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.ClubStartList.ClubListDialog>();
        }


        void MenuPrint_Invoices_Click( object sender, EventArgs e )
        {
            db.DB_Entryfees.Save();
            this.ShowDialog<io.printing.invoice.CalculationDialog>();
        }


        void MenuPrint_Certifactions_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.Certificates.CertificateOverview>();
        }


        void MenuPrint_MultiDocs_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.printing.Certificates.MultiDocDialog>();
        }


        void MenuPrint_Shotpic_Click( object sender, EventArgs e )
        {
        }


        void MenuPrint_Resultbook_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.ResultBook.ResultBookDialog>();
        }


        void MenuPrint_Resultlists_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.ResultList.ResultListOverview>();
        }


        void MenuPrint_RunCard_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.RunCard.RunCardDialog>();
        }


        void MenuPrint_TeamRunCard_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.printing.TeamRunCard.TeamRunCardDialog>();
        }


        void MenuPrint_TeamChangeCard_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.printing.TeamChangeCard.TeamChangeCardDialog>();
        }


        void MenuPrint_Limits_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.Limits.LimitListDialog>();
        }


        void MenuPrint_FinalStarter_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.Final.FinalStarterDialog>();
        }


        void MenuPrint_FinalResult_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.Final.FinalResultDialog>();
        }


        void MenuPrint_Contests_Click( object sender, EventArgs e )
        {
            this.ShowDialog<io.printing.ContestOverview.ContestOverviewDialog>();
        }


        void MenuExport_OfficeExporter_Click(object sender, EventArgs e)
        {
            io.Export.OfficeExporter.OfficeExporter.ShowInstance( this.ParentForm );
        }


        void MenuExport_LabelExport_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.Export.Label.LabelForm>();
        }


        void MenuExport_Haering_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.export.Haering.HaeringExportDialog>();
        }


        void MenuExport_Meyton_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.export.Meyton.MeytonExportDialog>();
        }


        void MenuExport_SIUS_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.export.SIUS.SIUSExportDialog>();
        }


        void MenuExport_Quantum_Click(object sender, System.EventArgs e)
        {
            this.ShowDialog<io.export.Quantum.QuantumExportDialog>();
        }


        void MenuExport_DISAG_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.export.DISAG.DISAGExportDialog>();
        }


        void MenuExport_ZMI_Click(object sender, EventArgs e)
        {
            this.ShowDialog<io.webservice.zmi.ZmiExportDialog>();
        }


        public void SwitchQuicksearch()
        {
            cs_info_bar.Visible = !cs_info_bar.Visible;
        }


        void MenuView_Info_Click( object sender, EventArgs e )
        {
            SwitchQuicksearch();
        }


        void MenuHelp_Online_Click( object sender, EventArgs e )
        {
            if( !global::de.allalia.Framework.Licence.LicenceHost.Instance.DemoHandler.IsEnabled() )
            {
                Modules.Configurator.help.OnlineHelp.Instance.ShowMaximized();
            }
        }

        /// <summary>
        /// Enable/Disables the stamm-daten menuitems and the whole
        /// meisterschaft at once
        /// </summary>
        /// <param name="enable">If true will set the menuitems/meisterschaft enabled</param>
        public void EnableStammdataOptions( bool enable )
        {
            this.miAdmin_StData_Delete.Enabled = enable;
            this.miAdmin_StData_Compare.Enabled = enable;

            if( enable )
            {
                ShowWarning( false );
            }
        }

        void MenuAdmin_StData_Delete_Click( object sender, EventArgs e )
        {
            if( !global::de.allalia.Framework.Licence.LicenceHost.Instance.DemoHandler.IsEnabled() )
            {
                this.ShowDialog<view.managers.stammdata.StammdataClearDialog>();
            }
        }


        void MenuAdmin_StData_Compare_Click( object sender, EventArgs e )
        {
            if( !global::de.allalia.Framework.Licence.LicenceHost.Instance.DemoHandler.IsEnabled() )
            {
                // 1) resolve all mismatches
                io.stammdata.StammdataHandler handler = new io.stammdata.StammdataHandler();
                handler.CompareStada();

                controls.ChampionshipControl.Configurator.BringToFront();
            }
        }


        void MenuPrint_Retransmission_Click(object sender, System.EventArgs e)
        {
            if (configurator_dynamic_steps[PublicConstants.Configurator.Steps.FORWARD_MODULE] is configurator.s_9_Forward.ForwardPanel == false)
            {
                GenerateStep(PublicConstants.Configurator.Steps.FORWARD_MODULE);
            }
        }


        void MenuHelp_Settings_Click(object sender, System.EventArgs e)
        {
            using(settings.CSPropertiesPage dialog = new settings.CSPropertiesPage())
            {
                dialog.ShowDialog(this.Owner);            
            }
        }


        public void PreloadInfoPanels()
        {
            cs_info_bar.PreloadPanels();
        }

        public void FixStepsZOrder()
        {
            // Save the others...
            System.Collections.Generic.List<Control> toppers = new System.Collections.Generic.List<Control>();

            foreach( Control c in pContentPanel.Controls )
            {
                pContentPanel.Controls.Remove( c );

                if( c != pStepContainer ) 
                    toppers.Add( c );
            }

            foreach( Control c in toppers )
            {
                pContentPanel.Controls.Add( c );
            }

            pContentPanel.Controls.Add( pStepContainer );
            this.pStepContainer.BringToFront();   // Important
        }

        /// <summary>
        /// <b>Shows or hides</b> a warning message box
        /// when "enabled" is "false" the box is disposed
        /// </summary>
        /// <param name="enable"></param>
        private void ShowWarning( bool enable )
        {
            // Show the notes panel
            if( enable == true )
            {
                pWarning = new configurator.error.WarnPanel();
                this.pStepNavigation.Controls.Add( pWarning );
                pWarning.Location = new System.Drawing.Point( 0, this.Height - pWarning.Height );
                pWarning.Dock = DockStyle.Bottom;
                pWarning.Refresh();
            }
            else if( ( pWarning != null ) && ( pWarning.Disposing != true ) )
            {
                pStepNavigation.Controls.Remove( pWarning );
                pWarning.Dispose();
                pWarning = null;
            }
        }

        public void ReloadStartplan()
        {
            IPanelDescriptor old_step = GetStep( PublicConstants.Configurator.Steps.STARTPLAN );

            if( old_step != null )
            {
                UserControl old = (UserControl) old_step;
                old_step = GenerateStep( PublicConstants.Configurator.Steps.STARTPLAN );

                old_step.Preload();

                SetCurrentStep( old_step );

                old.Dispose();

                GC.Collect();
            }
        }

        public void ReloadResultInput()
        {
            IPanelDescriptor old_step = GetStep( PublicConstants.Configurator.Steps.RESULT_INPUT );

            if( ( old_step != null ) && ( old_step.IsPreloaded() == true ) )
            {
                bool is_current = ( current_step == PublicConstants.Configurator.Steps.RESULT_INPUT );
                UserControl old = (UserControl) old_step;
                old_step = GenerateStep( PublicConstants.Configurator.Steps.RESULT_INPUT );

                old_step.Preload();

                if( is_current == true )
                {
                    SetCurrentStep( old_step );
                }

                old.Dispose();

                GC.Collect();
            }
        }


        public void ReloadStarterInput()
        {
            IPanelDescriptor old_step = GetStep( PublicConstants.Configurator.Steps.STARTER_INPUT );

            if( ( old_step != null ) && ( old_step.IsPreloaded() == true ) )
            {
                bool is_current = ( current_step == PublicConstants.Configurator.Steps.STARTER_INPUT );
                UserControl old = (UserControl) old_step;
                old_step = GenerateStep( PublicConstants.Configurator.Steps.STARTER_INPUT );

                old_step.Preload();

                if( is_current == true )
                {
                    SetCurrentStep( old_step );
                }

                old.Dispose();

                GC.Collect();
            }
        }


        public void PropertyChanged( settings.CSProperties.Property property, object value )
        {
            if( property == settings.CSProperties.Property.TEAMS_NZQ_MANUAL )
            {
                controls.ChampionshipControl.Instance.TeamNZQManual = (bool) value;
                this.ReloadResultInput();
            }
        }


        public System.Collections.Generic.List<settings.CSProperties.Property> GetProperties()
        {
            return new System.Collections.Generic.List<settings.CSProperties.Property>( new settings.CSProperties.Property[] { settings.CSProperties.Property.TEAMS_NZQ_MANUAL } );
        }


        bool idleHandled = false;


        protected override void OnResize(EventArgs e)
        {
            if (!idleHandled)
            {
                System.Windows.Forms.Application.Idle += new System.EventHandler(Application_Idle);
                this.idleHandled = !this.idleHandled;
            }
        }


        private void Application_Idle(object sender, EventArgs e)
        {
            this.Invalidate();
            this.PerformLayout();                        
                        
            if(this.idleHandled)
            {
                System.Windows.Forms.Application.Idle -= new System.EventHandler(Application_Idle);
                this.idleHandled = !this.idleHandled;
            }
        }
        #endregion // ENDOF: Menu dependent methods

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConfiguratorForm ) );
            this.pStepNavigation = new System.Windows.Forms.Panel();
            this.l_9_forward = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_2_starterinput = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_0_common = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_6_helperplan = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_3_startplan = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_4_starterplanning = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_1_teamconfig = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_5_entryfees = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_7_control = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.l_8_resultinput = new de.allalia.Libraries.Components.Gradient.GradientLabel();
            this.pContentPanel = new System.Windows.Forms.Panel();
            this.pStepContainer = new System.Windows.Forms.Panel();
            this.miMainMenu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Divider_0 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Divider_1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFile_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile_Divider_2 = new System.Windows.Forms.ToolStripSeparator();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings_Preferences = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdministration = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Classes = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_RulesEnd_Div = new System.Windows.Forms.ToolStripSeparator();
            this.miAdmin_Members = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Starts = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Clubs = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Locations = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_StDataEnd_Div = new System.Windows.Forms.ToolStripSeparator();
            this.miAdmin_Sorting = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Sorting_Div = new System.Windows.Forms.ToolStripSeparator();
            this.miAdmin_Limit = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Limit_Div = new System.Windows.Forms.ToolStripSeparator();
            this.miAdmin_StData = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_StData_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_StData_Compare = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdmin_Preset_Div = new System.Windows.Forms.ToolStripSeparator();
            this.miAdmin_Preset = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Settings_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_StartNotifications = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_StartNotificationsDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_StartLists = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Clublists = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Limits = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_RunCard_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_RunCard = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_TeamRunCard = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_TeamChangeCard = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_StartList_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_Contests = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Contest_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_Invoices = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Invoice_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_FinalStarter = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_FinalResult = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Final_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_Resultlists = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Resultbook = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Shotpic = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Retransmission = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_Result_Divider = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint_Certifactions = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint_MultiDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_OfficeExporter = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_LabelExport = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_div1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExport_DISAG = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_Haering = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_Meyton = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_SIUS = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_Quantum = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport_div2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExport_ZMI = new System.Windows.Forms.ToolStripMenuItem();
            this.miStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.miStats_Materials = new System.Windows.Forms.ToolStripMenuItem();
            this.miStats_Medals = new System.Windows.Forms.ToolStripMenuItem();
            this.miStatistics_div1 = new System.Windows.Forms.ToolStripSeparator();
            this.miStats_Starts = new System.Windows.Forms.ToolStripMenuItem();
            this.miStats_Faults = new System.Windows.Forms.ToolStripMenuItem();
            this.miExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.miExtras_Presentation = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Online = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp_Direct = new System.Windows.Forms.ToolStripMenuItem();
            this.cs_info_bar = new de.allalia.ChampionSeries.Modules.Configurator.help.infobar.CSInfoBar();
            this.pStepNavigation.SuspendLayout();
            this.pContentPanel.SuspendLayout();
            this.miMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pStepNavigation
            // 
            this.pStepNavigation.BackColor = System.Drawing.Color.White;
            this.pStepNavigation.Controls.Add( this.l_9_forward );
            this.pStepNavigation.Controls.Add( this.l_2_starterinput );
            this.pStepNavigation.Controls.Add( this.l_0_common );
            this.pStepNavigation.Controls.Add( this.l_6_helperplan );
            this.pStepNavigation.Controls.Add( this.l_3_startplan );
            this.pStepNavigation.Controls.Add( this.l_4_starterplanning );
            this.pStepNavigation.Controls.Add( this.l_1_teamconfig );
            this.pStepNavigation.Controls.Add( this.l_5_entryfees );
            this.pStepNavigation.Controls.Add( this.l_7_control );
            this.pStepNavigation.Controls.Add( this.l_8_resultinput );
            this.pStepNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pStepNavigation.Location = new System.Drawing.Point( 0, 28 );
            this.pStepNavigation.MinimumSize = new System.Drawing.Size( 200, 761 );
            this.pStepNavigation.Name = "pStepNavigation";
            this.pStepNavigation.Size = new System.Drawing.Size( 240, 761 );
            this.pStepNavigation.TabIndex = 1;
            // 
            // l_9_forward
            // 
            this.l_9_forward.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_9_forward.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_9_forward.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_9_forward.GradientColorTwo = System.Drawing.Color.RoyalBlue;
            this.l_9_forward.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_9_forward.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step9_forward;
            this.l_9_forward.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_9_forward.Location = new System.Drawing.Point( 19, 563 );
            this.l_9_forward.Name = "l_9_forward";
            this.l_9_forward.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_9_forward.Size = new System.Drawing.Size( 202, 51 );
            this.l_9_forward.TabIndex = 39;
            this.l_9_forward.Tag = "9";
            this.l_9_forward.Text = "          Weitermeldung";
            this.l_9_forward.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_2_starterinput
            // 
            this.l_2_starterinput.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_2_starterinput.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_2_starterinput.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_2_starterinput.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_2_starterinput.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_2_starterinput.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step2_starter_input;
            this.l_2_starterinput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_2_starterinput.Location = new System.Drawing.Point( 19, 135 );
            this.l_2_starterinput.Name = "l_2_starterinput";
            this.l_2_starterinput.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_2_starterinput.Size = new System.Drawing.Size( 202, 51 );
            this.l_2_starterinput.TabIndex = 32;
            this.l_2_starterinput.Tag = "2";
            this.l_2_starterinput.Text = "           Starter-Eingabe";
            this.l_2_starterinput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_0_common
            // 
            this.l_0_common.Active = true;
            this.l_0_common.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_0_common.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_0_common.ForeColor = System.Drawing.Color.Black;
            this.l_0_common.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_0_common.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_0_common.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_0_common.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step0_common;
            this.l_0_common.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_0_common.Location = new System.Drawing.Point( 19, 14 );
            this.l_0_common.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
            this.l_0_common.Name = "l_0_common";
            this.l_0_common.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_0_common.Size = new System.Drawing.Size( 202, 51 );
            this.l_0_common.TabIndex = 30;
            this.l_0_common.Tag = "0";
            this.l_0_common.Text = "          Allgemein";
            this.l_0_common.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_6_helperplan
            // 
            this.l_6_helperplan.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_6_helperplan.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_6_helperplan.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_6_helperplan.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_6_helperplan.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_6_helperplan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_6_helperplan.Location = new System.Drawing.Point( 19, 380 );
            this.l_6_helperplan.Name = "l_6_helperplan";
            this.l_6_helperplan.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_6_helperplan.Size = new System.Drawing.Size( 202, 50 );
            this.l_6_helperplan.TabIndex = 36;
            this.l_6_helperplan.Tag = "6";
            this.l_6_helperplan.Text = "          Helferplan";
            this.l_6_helperplan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_6_helperplan.Visible = false;
            // 
            // l_3_startplan
            // 
            this.l_3_startplan.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_3_startplan.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_3_startplan.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_3_startplan.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_3_startplan.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_3_startplan.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step3_startplan;
            this.l_3_startplan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_3_startplan.Location = new System.Drawing.Point( 19, 196 );
            this.l_3_startplan.Name = "l_3_startplan";
            this.l_3_startplan.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_3_startplan.Size = new System.Drawing.Size( 202, 51 );
            this.l_3_startplan.TabIndex = 33;
            this.l_3_startplan.Tag = "3";
            this.l_3_startplan.Text = "           Startplan";
            this.l_3_startplan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_4_starterplanning
            // 
            this.l_4_starterplanning.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_4_starterplanning.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_4_starterplanning.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_4_starterplanning.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_4_starterplanning.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_4_starterplanning.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step4_starter_planning;
            this.l_4_starterplanning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_4_starterplanning.Location = new System.Drawing.Point( 19, 257 );
            this.l_4_starterplanning.Name = "l_4_starterplanning";
            this.l_4_starterplanning.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_4_starterplanning.Size = new System.Drawing.Size( 202, 51 );
            this.l_4_starterplanning.TabIndex = 34;
            this.l_4_starterplanning.Tag = "4";
            this.l_4_starterplanning.Text = "          Starter-Einplanung";
            this.l_4_starterplanning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_1_teamconfig
            // 
            this.l_1_teamconfig.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_1_teamconfig.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_1_teamconfig.ForeColor = System.Drawing.Color.Black;
            this.l_1_teamconfig.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_1_teamconfig.GradientColorTwo = System.Drawing.Color.LimeGreen;
            this.l_1_teamconfig.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_1_teamconfig.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step1_rules;
            this.l_1_teamconfig.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.l_1_teamconfig.Location = new System.Drawing.Point( 19, 74 );
            this.l_1_teamconfig.Name = "l_1_teamconfig";
            this.l_1_teamconfig.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_1_teamconfig.Size = new System.Drawing.Size( 202, 51 );
            this.l_1_teamconfig.TabIndex = 31;
            this.l_1_teamconfig.Tag = "1";
            this.l_1_teamconfig.Text = "          Disziplinen und\r\n          Mannschaftsregeln";
            this.l_1_teamconfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_5_entryfees
            // 
            this.l_5_entryfees.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_5_entryfees.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_5_entryfees.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.l_5_entryfees.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_5_entryfees.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_5_entryfees.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step5_entryfees3;
            this.l_5_entryfees.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_5_entryfees.Location = new System.Drawing.Point( 19, 318 );
            this.l_5_entryfees.Name = "l_5_entryfees";
            this.l_5_entryfees.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_5_entryfees.Size = new System.Drawing.Size( 202, 51 );
            this.l_5_entryfees.TabIndex = 35;
            this.l_5_entryfees.Tag = "5";
            this.l_5_entryfees.Text = "          Startgelder";
            this.l_5_entryfees.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_7_control
            // 
            this.l_7_control.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_7_control.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_7_control.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_7_control.GradientColorTwo = System.Drawing.Color.RoyalBlue;
            this.l_7_control.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_7_control.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step7_check;
            this.l_7_control.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_7_control.Location = new System.Drawing.Point( 19, 441 );
            this.l_7_control.Name = "l_7_control";
            this.l_7_control.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_7_control.Size = new System.Drawing.Size( 202, 51 );
            this.l_7_control.TabIndex = 38;
            this.l_7_control.Tag = "7";
            this.l_7_control.Text = "          Überprüfung";
            this.l_7_control.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_8_resultinput
            // 
            this.l_8_resultinput.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.l_8_resultinput.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.l_8_resultinput.GradientColorActive = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_8_resultinput.GradientColorTwo = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
            this.l_8_resultinput.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.l_8_resultinput.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step8_result_input;
            this.l_8_resultinput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_8_resultinput.Location = new System.Drawing.Point( 19, 502 );
            this.l_8_resultinput.Name = "l_8_resultinput";
            this.l_8_resultinput.Padding = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.l_8_resultinput.Size = new System.Drawing.Size( 202, 51 );
            this.l_8_resultinput.TabIndex = 37;
            this.l_8_resultinput.Tag = "8";
            this.l_8_resultinput.Text = "          Ergebnis-Eingabe";
            this.l_8_resultinput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pContentPanel
            // 
            this.pContentPanel.BackColor = System.Drawing.Color.White;
            this.pContentPanel.Controls.Add( this.pStepContainer );
            this.pContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContentPanel.ForeColor = System.Drawing.Color.Black;
            this.pContentPanel.Location = new System.Drawing.Point( 240, 28 );
            this.pContentPanel.Name = "pContentPanel";
            this.pContentPanel.Padding = new System.Windows.Forms.Padding( 0, 10, 10, 10 );
            this.pContentPanel.Size = new System.Drawing.Size( 910, 733 );
            this.pContentPanel.TabIndex = 5;
            // 
            // pStepContainer
            // 
            this.pStepContainer.AutoScroll = true;
            this.pStepContainer.AutoScrollMargin = new System.Drawing.Size( 10, 10 );
            this.pStepContainer.AutoScrollMinSize = new System.Drawing.Size( 10, 10 );
            this.pStepContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pStepContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pStepContainer.Location = new System.Drawing.Point( 0, 10 );
            this.pStepContainer.Name = "pStepContainer";
            this.pStepContainer.Size = new System.Drawing.Size( 900, 713 );
            this.pStepContainer.TabIndex = 0;
            // 
            // miMainMenu
            // 
            this.miMainMenu.AllowItemReorder = true;
            this.miMainMenu.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.miMainMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miSettings,
            this.miAdministration,
            this.miPrint,
            this.miExport,
            this.miStatistics,
            this.miExtras,
            this.miHelp} );
            this.miMainMenu.Location = new System.Drawing.Point( 0, 0 );
            this.miMainMenu.Name = "miMainMenu";
            this.miMainMenu.Size = new System.Drawing.Size( 1184, 28 );
            this.miMainMenu.TabIndex = 6;
            this.miMainMenu.Text = "menuStrip1";
            this.miMainMenu.Visible = false;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miFile_Save,
            this.miFile_Open,
            this.miFile_Delete,
            this.miFile_Divider_0,
            this.miFileBackup,
            this.miFile_Divider_1,
            this.miFile_Close,
            this.miFile_Divider_2} );
            this.miFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.miFile.MergeIndex = 0;
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size( 59, 24 );
            this.miFile.Text = "&Datei";
            // 
            // miFile_Save
            // 
            this.miFile_Save.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.save;
            this.miFile_Save.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Save.MergeIndex = 0;
            this.miFile_Save.Name = "miFile_Save";
            this.miFile_Save.Size = new System.Drawing.Size( 217, 26 );
            this.miFile_Save.Text = "&Speichern";
            this.miFile_Save.Click += new System.EventHandler( this.MenuFile_Save_Click );
            // 
            // miFile_Open
            // 
            this.miFile_Open.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.open;
            this.miFile_Open.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Open.MergeIndex = 1;
            this.miFile_Open.Name = "miFile_Open";
            this.miFile_Open.Size = new System.Drawing.Size( 217, 26 );
            this.miFile_Open.Text = "Ö&ffnen";
            this.miFile_Open.Click += new System.EventHandler( this.MenuFile_Open_Click );
            // 
            // miFile_Delete
            // 
            this.miFile_Delete.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.delete_icon;
            this.miFile_Delete.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Delete.MergeIndex = 2;
            this.miFile_Delete.Name = "miFile_Delete";
            this.miFile_Delete.Size = new System.Drawing.Size( 217, 26 );
            this.miFile_Delete.Text = "&Löschen";
            this.miFile_Delete.Click += new System.EventHandler( this.MenuFile_Delete_Click );
            // 
            // miFile_Divider_0
            // 
            this.miFile_Divider_0.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Divider_0.MergeIndex = 3;
            this.miFile_Divider_0.Name = "miFile_Divider_0";
            this.miFile_Divider_0.Size = new System.Drawing.Size( 214, 6 );
            // 
            // miFileBackup
            // 
            this.miFileBackup.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFileBackup.MergeIndex = 4;
            this.miFileBackup.Name = "miFileBackup";
            this.miFileBackup.Size = new System.Drawing.Size( 217, 26 );
            this.miFileBackup.Text = "Sicherung erstellen";
            this.miFileBackup.Click += new System.EventHandler( this.MenuFileBackup_Click );
            // 
            // miFile_Divider_1
            // 
            this.miFile_Divider_1.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Divider_1.MergeIndex = 5;
            this.miFile_Divider_1.Name = "miFile_Divider_1";
            this.miFile_Divider_1.Size = new System.Drawing.Size( 214, 6 );
            // 
            // miFile_Close
            // 
            this.miFile_Close.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Close.MergeIndex = 6;
            this.miFile_Close.Name = "miFile_Close";
            this.miFile_Close.Size = new System.Drawing.Size( 217, 26 );
            this.miFile_Close.Text = "Schl&ießen";
            this.miFile_Close.Click += new System.EventHandler( this.MenuFile_Close_Click );
            // 
            // miFile_Divider_2
            // 
            this.miFile_Divider_2.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miFile_Divider_2.MergeIndex = 7;
            this.miFile_Divider_2.Name = "miFile_Divider_2";
            this.miFile_Divider_2.Size = new System.Drawing.Size( 214, 6 );
            // 
            // miSettings
            // 
            this.miSettings.CheckOnClick = true;
            this.miSettings.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miSettings_Info,
            this.miSettings_Preferences} );
            this.miSettings.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miSettings.MergeIndex = 1;
            this.miSettings.Name = "miSettings";
            this.miSettings.Size = new System.Drawing.Size( 111, 24 );
            this.miSettings.Text = "&Einstellungen";
            // 
            // miSettings_Info
            // 
            this.miSettings_Info.Checked = true;
            this.miSettings_Info.CheckOnClick = true;
            this.miSettings_Info.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miSettings_Info.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.info;
            this.miSettings_Info.Name = "miSettings_Info";
            this.miSettings_Info.Size = new System.Drawing.Size( 275, 26 );
            this.miSettings_Info.Text = "&Informationsleiste anzeigen";
            this.miSettings_Info.Click += new System.EventHandler( this.MenuView_Info_Click );
            // 
            // miSettings_Preferences
            // 
            this.miSettings_Preferences.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_settings;
            this.miSettings_Preferences.Name = "miSettings_Preferences";
            this.miSettings_Preferences.Size = new System.Drawing.Size( 275, 26 );
            this.miSettings_Preferences.Text = "Ein&stellungen";
            this.miSettings_Preferences.Click += new System.EventHandler(this.MenuHelp_Settings_Click);
            // 
            // miAdministration
            // 
            this.miAdministration.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miAdmin_Classes,
            this.miAdmin_RulesEnd_Div,
            this.miAdmin_Members,
            this.miAdmin_Starts,
            this.miAdmin_Clubs,
            this.miAdmin_Locations,
            this.miAdmin_StDataEnd_Div,
            this.miAdmin_Sorting,
            this.miAdmin_Sorting_Div,
            this.miAdmin_Limit,
            this.miAdmin_Limit_Div,
            this.miAdmin_StData,
            this.miAdmin_Preset_Div,
            this.miAdmin_Preset} );
            this.miAdministration.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miAdministration.MergeIndex = 2;
            this.miAdministration.Name = "miAdministration";
            this.miAdministration.Size = new System.Drawing.Size( 97, 24 );
            this.miAdministration.Text = "&Verwaltung";
            // 
            // miAdmin_Classes
            // 
            this.miAdmin_Classes.Name = "miAdmin_Classes";
            this.miAdmin_Classes.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Classes.Text = "&Klassen";
            this.miAdmin_Classes.Click += new System.EventHandler( this.MenuAdmin_Classes_Click );
            // 
            // miAdmin_RulesEnd_Div
            // 
            this.miAdmin_RulesEnd_Div.Name = "miAdmin_RulesEnd_Div";
            this.miAdmin_RulesEnd_Div.Size = new System.Drawing.Size( 337, 6 );
            // 
            // miAdmin_Members
            // 
            this.miAdmin_Members.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_people;
            this.miAdmin_Members.Name = "miAdmin_Members";
            this.miAdmin_Members.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Members.Text = "&Mitglieder";
            this.miAdmin_Members.Click += new System.EventHandler( this.MenuAdmin_Members_Click );
            // 
            // miAdmin_Starts
            // 
            this.miAdmin_Starts.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_person;
            this.miAdmin_Starts.Name = "miAdmin_Starts";
            this.miAdmin_Starts.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Starts.Text = "&Starter";
            this.miAdmin_Starts.Click += new System.EventHandler( this.MenuAdmin_Starts_Click );
            // 
            // miAdmin_Clubs
            // 
            this.miAdmin_Clubs.Name = "miAdmin_Clubs";
            this.miAdmin_Clubs.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Clubs.Text = "&Vereine";
            this.miAdmin_Clubs.Click += new System.EventHandler( this.MenuAdmin_Clubs_Click );
            // 
            // miAdmin_Locations
            // 
            this.miAdmin_Locations.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_house;
            this.miAdmin_Locations.Name = "miAdmin_Locations";
            this.miAdmin_Locations.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Locations.Text = "Austragungs&orte";
            this.miAdmin_Locations.Click += new System.EventHandler( this.MenuAdmin_Locations_Click );
            // 
            // miAdmin_StDataEnd_Div
            // 
            this.miAdmin_StDataEnd_Div.Name = "miAdmin_StDataEnd_Div";
            this.miAdmin_StDataEnd_Div.Size = new System.Drawing.Size( 337, 6 );
            // 
            // miAdmin_Sorting
            // 
            this.miAdmin_Sorting.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.sort;
            this.miAdmin_Sorting.Name = "miAdmin_Sorting";
            this.miAdmin_Sorting.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Sorting.Text = "Sortierung";
            this.miAdmin_Sorting.Click += new System.EventHandler( this.MenuAdmin_Sorting_Click );
            // 
            // miAdmin_Sorting_Div
            // 
            this.miAdmin_Sorting_Div.Name = "miAdmin_Sorting_Div";
            this.miAdmin_Sorting_Div.Size = new System.Drawing.Size( 337, 6 );
            // 
            // miAdmin_Limit
            // 
            this.miAdmin_Limit.Name = "miAdmin_Limit";
            this.miAdmin_Limit.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Limit.Text = "Limite";
            this.miAdmin_Limit.Click += new System.EventHandler( this.MenuAdmin_Limit_Click );
            // 
            // miAdmin_Limit_Div
            // 
            this.miAdmin_Limit_Div.Name = "miAdmin_Limit_Div";
            this.miAdmin_Limit_Div.Size = new System.Drawing.Size( 337, 6 );
            // 
            // miAdmin_StData
            // 
            this.miAdmin_StData.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miAdmin_StData_Delete,
            this.miAdmin_StData_Compare} );
            this.miAdmin_StData.Name = "miAdmin_StData";
            this.miAdmin_StData.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_StData.Text = "Stammdaten";
            // 
            // miAdmin_StData_Delete
            // 
            this.miAdmin_StData_Delete.Name = "miAdmin_StData_Delete";
            this.miAdmin_StData_Delete.Size = new System.Drawing.Size( 278, 26 );
            this.miAdmin_StData_Delete.Text = "Stammdaten &löschen";
            this.miAdmin_StData_Delete.Click += new System.EventHandler( this.MenuAdmin_StData_Delete_Click );
            // 
            // miAdmin_StData_Compare
            // 
            this.miAdmin_StData_Compare.Name = "miAdmin_StData_Compare";
            this.miAdmin_StData_Compare.Size = new System.Drawing.Size( 278, 26 );
            this.miAdmin_StData_Compare.Text = "Stammdaten &aktualisieren";
            this.miAdmin_StData_Compare.Click += new System.EventHandler( this.MenuAdmin_StData_Compare_Click );
            // 
            // miAdmin_Preset_Div
            // 
            this.miAdmin_Preset_Div.Name = "miAdmin_Preset_Div";
            this.miAdmin_Preset_Div.Size = new System.Drawing.Size( 337, 6 );
            // 
            // miAdmin_Preset
            // 
            this.miAdmin_Preset.Name = "miAdmin_Preset";
            this.miAdmin_Preset.Size = new System.Drawing.Size( 340, 26 );
            this.miAdmin_Preset.Text = "Voreinstellungen LVM-Meldung laden";
            this.miAdmin_Preset.Click += new System.EventHandler( this.MenuAdmin_Preset_Click );
            // 
            // miPrint
            // 
            this.miPrint.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miPrint_Settings,
            this.miPrint_Settings_Divider,
            this.miPrint_StartNotifications,
            this.miPrint_StartNotificationsDoc,
            this.miPrint_StartLists,
            this.miPrint_Clublists,
            this.miPrint_Limits,
            this.miPrint_RunCard_Divider,
            this.miPrint_RunCard,
            this.miPrint_TeamRunCard,
            this.miPrint_TeamChangeCard,
            this.miPrint_StartList_Divider,
            this.miPrint_Contests,
            this.miPrint_Contest_Divider,
            this.miPrint_Invoices,
            this.miPrint_Invoice_Divider,
            this.miPrint_FinalStarter,
            this.miPrint_FinalResult,
            this.miPrint_Final_Divider,
            this.miPrint_Resultlists,
            this.miPrint_Resultbook,
            this.miPrint_Shotpic,
            this.miPrint_Retransmission,
            this.miPrint_Result_Divider,
            this.miPrint_Certifactions,
            this.miPrint_MultiDocs} );
            this.miPrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miPrint.MergeIndex = 3;
            this.miPrint.Name = "miPrint";
            this.miPrint.Size = new System.Drawing.Size( 77, 24 );
            this.miPrint.Text = "D&rucken";
            // 
            // miPrint_Settings
            // 
            this.miPrint_Settings.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_tools;
            this.miPrint_Settings.Name = "miPrint_Settings";
            this.miPrint_Settings.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Settings.Text = "Druck-&Einstellungen";
            this.miPrint_Settings.Click += new System.EventHandler( this.MenuPrint_Settings_Click );
            // 
            // miPrint_Settings_Divider
            // 
            this.miPrint_Settings_Divider.Name = "miPrint_Settings_Divider";
            this.miPrint_Settings_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_StartNotifications
            // 
            this.miPrint_StartNotifications.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_pass;
            this.miPrint_StartNotifications.Name = "miPrint_StartNotifications";
            this.miPrint_StartNotifications.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_StartNotifications.Text = "Start&benachrichtigung";
            this.miPrint_StartNotifications.Click += new System.EventHandler( this.MenuPrint_Starts_Click );
            // 
            // miPrint_StartNotificationsDoc
            // 
            this.miPrint_StartNotificationsDoc.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_pass;
            this.miPrint_StartNotificationsDoc.Name = "miPrint_StartNotificationsDoc";
            this.miPrint_StartNotificationsDoc.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_StartNotificationsDoc.Text = "Startbenachrichtigung E&xport";
            this.miPrint_StartNotificationsDoc.Visible = false;
            this.miPrint_StartNotificationsDoc.Click += new System.EventHandler(this.MenuPrint_StartNotificationsDoc_Click);
            // 
            // miPrint_StartLists
            // 
            this.miPrint_StartLists.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_person;
            this.miPrint_StartLists.Name = "miPrint_StartLists";
            this.miPrint_StartLists.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_StartLists.Text = "S&tarterlisten";
            this.miPrint_StartLists.Click += new System.EventHandler( this.MenuPrint_Startlists_Click );
            // 
            // miPrint_Clublists
            // 
            this.miPrint_Clublists.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_people;
            this.miPrint_Clublists.Name = "miPrint_Clublists";
            this.miPrint_Clublists.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Clublists.Text = "&Vereinsstarterlisten";
            this.miPrint_Clublists.Click += new System.EventHandler( this.MenuPrint_Clublists_Click );
            // 
            // miPrint_Limits
            // 
            this.miPrint_Limits.Name = "miPrint_Limits";
            this.miPrint_Limits.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Limits.Text = "Limitsübersicht";
            this.miPrint_Limits.Click += new System.EventHandler( this.MenuPrint_Limits_Click );
            // 
            // miPrint_RunCard_Divider
            // 
            this.miPrint_RunCard_Divider.Name = "miPrint_RunCard_Divider";
            this.miPrint_RunCard_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_RunCard
            // 
            this.miPrint_RunCard.Name = "miPrint_RunCard";
            this.miPrint_RunCard.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_RunCard.Text = "Laufzettel";
            this.miPrint_RunCard.Click += new System.EventHandler( this.MenuPrint_RunCard_Click );
            // 
            // miPrint_TeamRunCard
            // 
            this.miPrint_TeamRunCard.Name = "miPrint_TeamRunCard";
            this.miPrint_TeamRunCard.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_TeamRunCard.Text = "Mannschafts-Laufzettel";
            this.miPrint_TeamRunCard.Click += new System.EventHandler( this.MenuPrint_TeamRunCard_Click );
            // 
            // miPrint_TeamChangeCard
            // 
            this.miPrint_TeamChangeCard.Name = "miPrint_TeamChangeCard";
            this.miPrint_TeamChangeCard.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_TeamChangeCard.Text = "Mannschafts-Ummeldung";
            this.miPrint_TeamChangeCard.Click += new System.EventHandler( this.MenuPrint_TeamChangeCard_Click );
            // 
            // miPrint_StartList_Divider
            // 
            this.miPrint_StartList_Divider.Name = "miPrint_StartList_Divider";
            this.miPrint_StartList_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_Contests
            // 
            this.miPrint_Contests.Name = "miPrint_Contests";
            this.miPrint_Contests.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Contests.Text = "&Wettkampfübersicht";
            this.miPrint_Contests.Click += new System.EventHandler( this.MenuPrint_Contests_Click );
            // 
            // miPrint_Contest_Divider
            // 
            this.miPrint_Contest_Divider.Name = "miPrint_Contest_Divider";
            this.miPrint_Contest_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_Invoices
            // 
            this.miPrint_Invoices.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.money;
            this.miPrint_Invoices.Name = "miPrint_Invoices";
            this.miPrint_Invoices.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Invoices.Text = "Rechnun&gen";
            this.miPrint_Invoices.Click += new System.EventHandler( this.MenuPrint_Invoices_Click );
            // 
            // miPrint_Invoice_Divider
            // 
            this.miPrint_Invoice_Divider.Name = "miPrint_Invoice_Divider";
            this.miPrint_Invoice_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_FinalStarter
            // 
            this.miPrint_FinalStarter.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.final;
            this.miPrint_FinalStarter.Name = "miPrint_FinalStarter";
            this.miPrint_FinalStarter.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_FinalStarter.Text = "Final-&Teilnehmer";
            this.miPrint_FinalStarter.Click += new System.EventHandler( this.MenuPrint_FinalStarter_Click );
            // 
            // miPrint_FinalResult
            // 
            this.miPrint_FinalResult.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pokal;
            this.miPrint_FinalResult.Name = "miPrint_FinalResult";
            this.miPrint_FinalResult.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_FinalResult.Text = "&Final-Ergebnisse";
            this.miPrint_FinalResult.Click += new System.EventHandler( this.MenuPrint_FinalResult_Click );
            // 
            // miPrint_Final_Divider
            // 
            this.miPrint_Final_Divider.Name = "miPrint_Final_Divider";
            this.miPrint_Final_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_Resultlists
            // 
            this.miPrint_Resultlists.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.list;
            this.miPrint_Resultlists.Name = "miPrint_Resultlists";
            this.miPrint_Resultlists.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Resultlists.Text = "Ergebnis&listen (Aushang)";
            this.miPrint_Resultlists.Click += new System.EventHandler( this.MenuPrint_Resultlists_Click );
            // 
            // miPrint_Resultbook
            // 
            this.miPrint_Resultbook.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.book;
            this.miPrint_Resultbook.Name = "miPrint_Resultbook";
            this.miPrint_Resultbook.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Resultbook.Text = "Ergebnis&heft";
            this.miPrint_Resultbook.Click += new System.EventHandler( this.MenuPrint_Resultbook_Click );
            // 
            // miPrint_Shotpic
            // 
            this.miPrint_Shotpic.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.flint;
            this.miPrint_Shotpic.Name = "miPrint_Shotpic";
            this.miPrint_Shotpic.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Shotpic.Text = "Schussb&ilder";
            this.miPrint_Shotpic.Click += new System.EventHandler( this.MenuPrint_Shotpic_Click );
            // 
            // miPrint_Retransmission
            // 
            this.miPrint_Retransmission.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.step9_forward;
            this.miPrint_Retransmission.Name = "miPrint_Retransmission";
            this.miPrint_Retransmission.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Retransmission.Text = "Weitermeldung";
            this.miPrint_Retransmission.Visible = false;
            this.miPrint_Retransmission.Click += new System.EventHandler( this.MenuPrint_Retransmission_Click );
            // 
            // miPrint_Result_Divider
            // 
            this.miPrint_Result_Divider.Name = "miPrint_Result_Divider";
            this.miPrint_Result_Divider.Size = new System.Drawing.Size( 282, 6 );
            // 
            // miPrint_Certifactions
            // 
            this.miPrint_Certifactions.Image = ( (System.Drawing.Image) ( resources.GetObject( "miPrint_Certifactions.Image" ) ) );
            this.miPrint_Certifactions.Name = "miPrint_Certifactions";
            this.miPrint_Certifactions.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_Certifactions.Text = "&Urkunden";
            this.miPrint_Certifactions.Click += new System.EventHandler( this.MenuPrint_Certifactions_Click );
            // 
            // miPrint_MultiDocs
            // 
            this.miPrint_MultiDocs.Image = ( (System.Drawing.Image) ( resources.GetObject( "miPrint_MultiDocs.Image" ) ) );
            this.miPrint_MultiDocs.Name = "miPrint_MultiDocs";
            this.miPrint_MultiDocs.Size = new System.Drawing.Size( 285, 26 );
            this.miPrint_MultiDocs.Text = "&Multi-Urkunden";
            this.miPrint_MultiDocs.Click += new System.EventHandler( this.MenuPrint_MultiDocs_Click );
            // 
            // miExport
            // 
            this.miExport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miExport_OfficeExporter,
            this.miExport_LabelExport,
            this.miExport_div1,
            this.miExport_DISAG,
            this.miExport_Haering,
            this.miExport_Meyton,
            this.miExport_Quantum,
            this.miExport_SIUS,
            this.miExport_div2,
            this.miExport_ZMI} );
            this.miExport.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miExport.MergeIndex = 4;
            this.miExport.Name = "miExport";
            this.miExport.Size = new System.Drawing.Size( 74, 24 );
            this.miExport.Text = "Expor&te";
            // 
            // miExport_OfficeExporter
            // 
            this.miExport_OfficeExporter.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.office;
            this.miExport_OfficeExporter.Name = "miExport_OfficeExporter";
            this.miExport_OfficeExporter.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_OfficeExporter.Text = "&Office-Exporter";
            this.miExport_OfficeExporter.Click += new System.EventHandler(this.MenuExport_OfficeExporter_Click);
            // 
            // miExport_LabelExport
            // 
            this.miExport_LabelExport.Name = "miExport_LabelExport";
            this.miExport_LabelExport.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_LabelExport.Text = "Eti&ketten";
            this.miExport_LabelExport.Click += new System.EventHandler(this.MenuExport_LabelExport_Click);
            // 
            // miExport_div1
            // 
            this.miExport_div1.Name = "miExport_div1";
            this.miExport_div1.Size = new System.Drawing.Size( 221, 6 );
            // 
            // miExport_DISAG
            // 
            this.miExport_DISAG.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.disag_p;
            this.miExport_DISAG.Name = "miExport_DISAG";
            this.miExport_DISAG.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_DISAG.Text = "DISAG";
            this.miExport_DISAG.Click += new System.EventHandler( this.MenuExport_DISAG_Click );
            // 
            // miExport_Haering
            // 
            this.miExport_Haering.Image = ( (System.Drawing.Image) ( resources.GetObject( "miExport_Haering.Image" ) ) );
            this.miExport_Haering.Name = "miExport_Haering";
            this.miExport_Haering.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_Haering.Text = "&Haering";
            this.miExport_Haering.Click += new System.EventHandler(this.MenuExport_Haering_Click);
            // 
            // miExport_Meyton
            // 
            this.miExport_Meyton.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.meyton_p;
            this.miExport_Meyton.Name = "miExport_Meyton";
            this.miExport_Meyton.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_Meyton.Text = "&Meyton";
            this.miExport_Meyton.Click += new System.EventHandler( this.MenuExport_Meyton_Click );
            // 
            // miExport_SIUS
            // 
            this.miExport_SIUS.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.sius_p;
            this.miExport_SIUS.Name = "miExport_SIUS";
            this.miExport_SIUS.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_SIUS.Text = "SIUS";
            this.miExport_SIUS.Click += new System.EventHandler( this.MenuExport_SIUS_Click );
            // 
            // miExport_Quantum
            // 
            this.miExport_Quantum.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.quantum;
            this.miExport_Quantum.Name = "miExport_Quantum";
            this.miExport_Quantum.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_Quantum.Text = "SportQuantum";
            this.miExport_Quantum.Click += new System.EventHandler(this.MenuExport_Quantum_Click);
            // 
            // miExport_div2
            // 
            this.miExport_div2.Name = "miExport_div2";
            this.miExport_div2.Size = new System.Drawing.Size( 221, 6 );
            // 
            // miExport_ZMI
            // 
            this.miExport_ZMI.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.webservice;
            this.miExport_ZMI.Name = "miExport_ZMI";
            this.miExport_ZMI.Size = new System.Drawing.Size( 224, 26 );
            this.miExport_ZMI.Text = "ZMI Ergebnisse";
            this.miExport_ZMI.Click += new System.EventHandler( this.MenuExport_ZMI_Click );
            // 
            // miStatistics
            // 
            this.miStatistics.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miStats_Materials,
            this.miStats_Medals,
            this.miStatistics_div1,
            this.miStats_Starts,
            this.miStats_Faults} );
            this.miStatistics.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miStatistics.MergeIndex = 5;
            this.miStatistics.Name = "miStatistics";
            this.miStatistics.Size = new System.Drawing.Size( 91, 24 );
            this.miStatistics.Text = "&Statistiken";
            // 
            // miStats_Materials
            // 
            this.miStats_Materials.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_note;
            this.miStats_Materials.Name = "miStats_Materials";
            this.miStats_Materials.Size = new System.Drawing.Size( 225, 26 );
            this.miStats_Materials.Text = "Material&berechnung";
            this.miStats_Materials.Click += new System.EventHandler( this.MenuStats_Materials_Click );
            // 
            // miStats_Medals
            // 
            this.miStats_Medals.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pokal;
            this.miStats_Medals.ImageTransparentColor = System.Drawing.Color.White;
            this.miStats_Medals.Name = "miStats_Medals";
            this.miStats_Medals.Size = new System.Drawing.Size( 225, 26 );
            this.miStats_Medals.Text = "&Medaillenspiegel";
            this.miStats_Medals.Click += new System.EventHandler( this.MenuStats_Medals_Click );
            // 
            // miStatistics_div1
            // 
            this.miStatistics_div1.Name = "miStatistics_div1";
            this.miStatistics_div1.Size = new System.Drawing.Size( 222, 6 );
            // 
            // miStats_Starts
            // 
            this.miStats_Starts.Enabled = false;
            this.miStats_Starts.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_people;
            this.miStats_Starts.Name = "miStats_Starts";
            this.miStats_Starts.Size = new System.Drawing.Size( 225, 26 );
            this.miStats_Starts.Text = "St&arter-Statistiken";
            this.miStats_Starts.Visible = false;
            this.miStats_Starts.Click += new System.EventHandler( this.MenuStats_Starts_Click );
            // 
            // miStats_Faults
            // 
            this.miStats_Faults.Name = "miStats_Faults";
            this.miStats_Faults.Size = new System.Drawing.Size( 225, 26 );
            this.miStats_Faults.Text = "Aus&fall-Statistiken";
            this.miStats_Faults.Click += new System.EventHandler( this.MenuStats_Faults_Click );
            // 
            // miExtras
            // 
            this.miExtras.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miExtras_Presentation} );
            this.miExtras.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.miExtras.MergeIndex = 10;
            this.miExtras.Name = "miExtras";
            this.miExtras.ShortcutKeyDisplayString = "x";
            this.miExtras.Size = new System.Drawing.Size( 62, 24 );
            this.miExtras.Text = "E&xtras";
            // 
            // miExtras_Presentation
            // 
            this.miExtras_Presentation.Image = ( (System.Drawing.Image) ( resources.GetObject( "miExtras_Presentation.Image" ) ) );
            this.miExtras_Presentation.Name = "miExtras_Presentation";
            this.miExtras_Presentation.Size = new System.Drawing.Size( 174, 26 );
            this.miExtras_Presentation.Text = "&Präsentation";
            this.miExtras_Presentation.Click += new System.EventHandler( this.MenuTools_Presentation_Click );
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miHelp_Online,
            this.miHelp_Direct} );
            this.miHelp.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.miHelp.MergeIndex = 12;
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size( 30, 24 );
            this.miHelp.Text = "&?";
            // 
            // miHelp_Online
            // 
            this.miHelp_Online.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miHelp_Online.MergeIndex = 2;
            this.miHelp_Online.Name = "miHelp_Online";
            this.miHelp_Online.Size = new System.Drawing.Size( 173, 26 );
            this.miHelp_Online.Text = "O&nline-Hilfe";
            this.miHelp_Online.Visible = false;
            this.miHelp_Online.Click += new System.EventHandler( this.MenuHelp_Online_Click );
            // 
            // miHelp_Direct
            // 
            this.miHelp_Direct.Checked = true;
            this.miHelp_Direct.CheckOnClick = true;
            this.miHelp_Direct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miHelp_Direct.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.miHelp_Direct.MergeIndex = 3;
            this.miHelp_Direct.Name = "miHelp_Direct";
            this.miHelp_Direct.Size = new System.Drawing.Size( 173, 26 );
            this.miHelp_Direct.Text = "Direkt&hilfen";
            this.miHelp_Direct.Visible = false;
            // 
            // cs_info_bar
            // 
            this.cs_info_bar.BackColor = System.Drawing.Color.White;
            this.cs_info_bar.Dock = System.Windows.Forms.DockStyle.Right;
            this.cs_info_bar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cs_info_bar.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.cs_info_bar.Location = new System.Drawing.Point( 1150, 28 );
            this.cs_info_bar.Name = "cs_info_bar";
            this.cs_info_bar.PanelContainer = this.pContentPanel;
            this.cs_info_bar.Size = new System.Drawing.Size( 34, 733 );
            this.cs_info_bar.TabIndex = 7;
            this.cs_info_bar.Text = "Informations-Leiste";
            // 
            // ConfiguratorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 6, 15 );
            this.AutoScroll = true;
            // Mono gives a form whose docked children leave no height (MDI menu merged, window minimised) a negative
            // scroll range and throws on every later layout; a minimum of one pixel keeps the range valid
            this.AutoScrollMinSize = new System.Drawing.Size( 1, 1 );
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 1184, 761 );
            this.Controls.Add( this.pContentPanel );
            this.Controls.Add( this.pStepNavigation );
            this.Controls.Add( this.cs_info_bar );
            this.Controls.Add( this.miMainMenu );
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
            this.MainMenuStrip = this.miMainMenu;
            this.Name = "ConfiguratorForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pStepNavigation.ResumeLayout( false );
            this.pContentPanel.ResumeLayout( false );
            this.miMainMenu.ResumeLayout( false );
            this.miMainMenu.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        } 
        #endregion

        public object SelectedItem { get; set; }

        public help.infobar.CSInfoBar InfoBar
        {
            get
            {
                return cs_info_bar;
            }
        }
	}
}
