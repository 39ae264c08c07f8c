/*
 * Hosts the result entry screen as a tab control with pages for single input, archery input,
 * single and team overviews, and final shooting. The constructor sets the tab icons, reads the
 * restore setting and registers with CSProperties, whose PropertyChanged keeps that setting
 * current. Preload then loads both input panels, builds and cross-links the two overview panels,
 * and either fills or removes the final page. Init and the tab switch handler work on the
 * overviews created there, and the licence-dependent archery page shifts the overview tab indexes
 * by one. Saving goes to the archery panel before the single panel, and Dispose unregisters the
 * listener.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput;

/// <summary>
/// Eingabebildschirm fuer die Ergebnisse aller Teilnehmer und der Mannschaften.
/// </summary>
public class ResultInputPanel : UserControl, IPanelDescriptor, IPropertyListener
{
    /// <summary>
    /// Handed to SingleResultOverview in Preload so the overview can pass a start number back to
    /// EditStarter.
    /// </summary>
    private readonly EditStarterDelegate editStarterHandler;
    /// <summary>
    /// Merker fuer Restore im Falle, dass der gleichen Disziplin gearbeitet werden soll.
    /// </summary>
    private bool restore_discipline;

    /// <summary>
    /// Set at the start of Preload; Init only touches the overview panels once this is true,
    /// because they are created there.
    /// </summary>
    private bool _preloaded;

    private System.ComponentModel.IContainer components;
    private TabControl tcResultInput;
    private TabPage tpInput;
    private TabPage tpInputArchery;
    private TabPage tpSingleOv;
    private TabPage tpTeamOv;
    private TabPage tpFinal;
    private ImageList ilTabControl;
    private InputPanel.ResultInputSingle pResultInputSingle;
    private InputPanel.ResultInputArchery pResultInputArchery;
    private SingleResultOverview roSingle;
    private TeamResultOverview roTeam;
    private FinalPanel finalPanel;

    public ResultInputPanel()
    {
        InitializeComponent();
        editStarterHandler = EditStarter;
        // Images are added in the order of the pages' ImageIndex values 0 to 4, so this order must
        // match the designer settings.
        ilTabControl.Images.Add(Resources.LG_Scheibe_s);
        ilTabControl.Images.Add(Resources.bogen_ico);
        ilTabControl.Images.Add(Resources.single);
        ilTabControl.Images.Add(Resources.team);
        ilTabControl.Images.Add((Image)Resources.final);
        restore_discipline = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
        CSProperties.AddListener(this);
        this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
        this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
        // Removing the archery page moves the later pages down by one index;
        // ResultInput_SelectedIndexChanged and SelectOverview check for this page to pick the
        // right index.
        if(de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN)
            tcResultInput.TabPages.Remove(tpInputArchery);
    }

    #region Implementierung DescriptorInterface        
    public global::de.allalia.Libraries.IO.err.ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
    {
        // The archery panel saves first. An error there cancels the exit and is returned without
        // saving the single panel; an error from the single panel is returned with _cancel_exit
        // left false.
        global::de.allalia.Libraries.IO.err.ErrorObject err = pResultInputArchery.DoSave();
        _cancel_exit = err != null;
        return err ?? pResultInputSingle.DoSave();
    }

    public void PlanRefresh()
    {
    }

    public void Init()
    {
        if(_preloaded)
        {
            roSingle.Init(restore_discipline);
            roTeam.Init(restore_discipline);
        }
    }

    public string GetHelpURL()
    {
        return "results.dll";
    }

    public void DiszChanged(List<int> visitedWK)
    {
        // Passes a discipline change on to both overview panels.
        roSingle.DisciplineChanged();
        roTeam.Diszchanged();
    }

    public bool IsPreloaded()
    {
        return _preloaded;
    }

    public void Preload()
    {
        // Set before loading so IsPreloaded reports true from here on.
        _preloaded = true;

        Monitor _mon = new();
        // The monitor is advanced after each loading stage and finished at the end.
        _mon.Init("Ergebniseingabe wird geladen...", 7, ModuleContext.Instance.Host.Form);
        _mon.Show();
        _mon.Refresh();

        //Ergebniseingabe
        pResultInputSingle.Preload(this);
        _mon.PerformStep();
        pResultInputArchery.Preload();
        _mon.PerformStep();

        //Uebersicht Einzel
        roSingle = new SingleResultOverview(editStarterHandler) { Dock = DockStyle.Fill };
        tpSingleOv.Controls.Add(roSingle);
        _mon.PerformStep();
        //Uebersicht Mannschaft
        roTeam = new () { Dock = DockStyle.Fill };
        tpTeamOv.Controls.Add(roTeam);
        // Gives each overview panel a reference to the other.
        roSingle.TeamPanel = roTeam;
        roTeam.SinglePanel = roSingle;
        _mon.PerformStep();

        //Tabseite fuer Finalergebnisse.
        if(ModuleContext.Instance.IsChampionShot && de.allalia.Framework.Licence.LicenceHost.Instance.Current.Association.CompareTo("SYROVAN") != 0)
        {
            finalPanel = new ();
            finalPanel.Dock = DockStyle.Fill;
            tpFinal.Controls.Add(finalPanel);
        }
        else
        {
            tcResultInput.TabPages.Remove(tpFinal);
            tpFinal.Dispose();
        }
        _mon.PerformStep();
        //Felder sperren bis ein Schuetze zugeordnet ist.
        pResultInputSingle.LockGUI(true);
        _mon.PerformStep();
        _mon.Finish();
    }

    public void SetFocus()
    {
        pResultInputSingle.SetFocus();
    }

    /// <summary>
    /// Eine Konfigurationseinstellung hat sich geändert.
    /// Es wird versucht zu modifizieren.
    /// </summary>
    /// <param name="property">Art der Einstellung</param>
    /// <param name="value">neuer Wert</param>
    public void PropertyChanged(CSProperties.Property property, object value)
    {
        // Only the restore setting is handled, matching the single property returned by
        // GetProperties; value must be a bool or the cast throws.
        if(property == CSProperties.Property.RESTORE_DISCIPLINE)
            restore_discipline = (bool)value;
    }

    /// <summary>
    /// Es handelt sich sich um diejenigen Konfigurationseinstellungen die von diesem Modul gelesen und ggf. modifiziert werden.
    /// Das sind genau all diejenigen die hier mit eine Propertychange-Methode versehen sind.
    /// </summary>
    /// <returns>Liste aller Konfigurationseinstellungen.</returns>
    public List<CSProperties.Property> GetProperties()
    {
        return new List<CSProperties.Property> { CSProperties.Property.RESTORE_DISCIPLINE };
    }
    #endregion Implementierung DescriptorInterface

    private void ResultInput_SelectedIndexChanged(object sender, EventArgs e)
    {
        // plsOne is 1 when the archery page is present, else 0. With that page, the single
        // overview is at index 2 and the team overview at 3; without it, they are at 1 and 2.
        // Other pages trigger nothing here.
        int plsOne = Convert.ToInt32(tcResultInput.TabPages.Contains(tpInputArchery));
        if(tcResultInput.SelectedIndex == 1 + plsOne)   //Ueberblick Einzeldisziplin
        {
            roSingle.FilterView();
            roSingle.LoadCurrentNode();
        }
        else
        if(tcResultInput.SelectedIndex == 2 + plsOne)   //Ueberblick Mannschaft
        {
            roTeam.Filter(null, null);
            roTeam.LoadCurrentNode();
        }
    }


    public void EditStarter(string sStartNumber)
    {
        // Index 0 is the single input page, which is never removed; the starter is loaded after
        // switching to it.
        tcResultInput.SelectedIndex = 0;
        pResultInputSingle.LoadStarter(sStartNumber);
    }

    public void SelectOverview()
    {
        // The single overview follows the archery page when that page is present.
        if(tcResultInput.TabPages.Contains(tpInputArchery))
            tcResultInput.SelectedIndex = 2;
        else
            tcResultInput.SelectedIndex = 1;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            pResultInputSingle?.Dispose();
            pResultInputArchery?.Dispose();
            // The overview and final panels are created in Preload rather than by the designer, so
            // they are disposed here; a panel already in the middle of disposal is skipped.
            if(roSingle != null && !roSingle.Disposing)
                roSingle.Dispose();
            if(roTeam != null && !roTeam.Disposing)
                roTeam.Dispose();
            if(finalPanel != null && !finalPanel.Disposing)
                finalPanel.Dispose();
            components?.Dispose();
            // Unregistering stops CSProperties from calling PropertyChanged on a disposed panel.
            CSProperties.RemoveListener(this);
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultInputPanel));
        this.components = new System.ComponentModel.Container();
        this.tcResultInput = new System.Windows.Forms.TabControl();
        this.tpInput = new System.Windows.Forms.TabPage();
        this.tpInputArchery = new System.Windows.Forms.TabPage();
        this.pResultInputSingle = new de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel.ResultInputSingle();
        this.pResultInputArchery = new de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel.ResultInputArchery();
        this.tpSingleOv = new System.Windows.Forms.TabPage();
        this.tpTeamOv = new System.Windows.Forms.TabPage();
        this.tpFinal = new System.Windows.Forms.TabPage();
        this.ilTabControl = new System.Windows.Forms.ImageList(this.components);
        this.tcResultInput.SuspendLayout();
        this.tpInput.SuspendLayout();
        this.tpInputArchery.SuspendLayout();
        this.pResultInputSingle.SuspendLayout();
        this.pResultInputArchery.SuspendLayout();
        this.SuspendLayout();
        // 
        // tcResultInput
        // 
        this.tcResultInput.Controls.Add(this.tpInput);
        this.tcResultInput.Controls.Add(this.tpInputArchery);
        this.tcResultInput.Controls.Add(this.tpSingleOv);
        this.tcResultInput.Controls.Add(this.tpTeamOv);
        this.tcResultInput.Controls.Add(this.tpFinal);
        this.tcResultInput.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tcResultInput.ItemSize = new System.Drawing.Size(0, 36);
        this.tcResultInput.ImageList = this.ilTabControl;
        this.tcResultInput.Location = new System.Drawing.Point(0, 0);
        this.tcResultInput.MinimumSize = new System.Drawing.Size(900, 564);
        this.tcResultInput.Name = "tcResultInput";
        this.tcResultInput.SelectedIndex = 0;
        this.tcResultInput.Size = new System.Drawing.Size(900, 564);
        this.tcResultInput.TabIndex = 0;
        this.tcResultInput.SelectedIndexChanged += new System.EventHandler(this.ResultInput_SelectedIndexChanged);
        // 
        // tpInput
        // 
        this.tpInput.AutoScroll = true;
        this.tpInput.BackColor = System.Drawing.Color.White;
        this.tpInput.Controls.Add(this.pResultInputSingle);
        this.tpInput.ImageIndex = 0;
        this.tpInput.Location = new System.Drawing.Point(4, 23);
        this.tpInput.Name = "tpInput";
        this.tpInput.Size = new System.Drawing.Size(892, 537);
        this.tpInput.TabIndex = 0;
        this.tpInput.Text = "Eingabe";
        this.tpInput.UseVisualStyleBackColor = true;
        // 
        // tpInputArchery
        // 
        this.tpInputArchery.AutoScroll = true;
        this.tpInputArchery.BackColor = System.Drawing.Color.White;
        this.tpInputArchery.Controls.Add(this.pResultInputArchery);
        this.tpInputArchery.ImageIndex = 1;
        this.tpInputArchery.Location = new System.Drawing.Point(4, 23);
        this.tpInputArchery.Name = "tpInputArchery";
        this.tpInputArchery.Size = new System.Drawing.Size(892, 537);
        this.tpInputArchery.TabIndex = 0;
        this.tpInputArchery.Text = "Bogen";
        this.tpInputArchery.UseVisualStyleBackColor = true;
        // 
        // tpSingleOv
        // 
        this.tpSingleOv.ImageIndex = 2;
        this.tpSingleOv.Location = new System.Drawing.Point(4, 23);
        this.tpSingleOv.Name = "tpSingleOv";
        this.tpSingleOv.Size = new System.Drawing.Size(892, 537);
        this.tpSingleOv.TabIndex = 1;
        this.tpSingleOv.Text = "Übersicht Einzel";
        this.tpSingleOv.UseVisualStyleBackColor = true;
        // 
        // tpTeamOv
        // 
        this.tpTeamOv.ImageIndex = 3;
        this.tpTeamOv.Location = new System.Drawing.Point(4, 23);
        this.tpTeamOv.Name = "tpTeamOv";
        this.tpTeamOv.Size = new System.Drawing.Size(892, 537);
        this.tpTeamOv.TabIndex = 2;
        this.tpTeamOv.Text = "Übersicht Mannschaft";
        this.tpTeamOv.UseVisualStyleBackColor = true;
        // 
        // tpFinal
        // 
        this.tpFinal.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.tpFinal.ImageIndex = 4;
        this.tpFinal.Location = new System.Drawing.Point(4, 23);
        this.tpFinal.Name = "tpFinal";
        this.tpFinal.Size = new System.Drawing.Size(892, 537);
        this.tpFinal.TabIndex = 3;
        this.tpFinal.Text = "Finalschießen";
        this.tpFinal.UseVisualStyleBackColor = true;
        // 
        // ilTabControl
        // 
        this.ilTabControl.ImageSize = new System.Drawing.Size(32, 32);
        this.ilTabControl.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // pResultInputArchery
        // 
        this.pResultInputArchery.Dock = System.Windows.Forms.DockStyle.Fill;
        // 
        // ResultInputPanel
        // 
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.tcResultInput);
        this.ForeColor = System.Drawing.Color.Black;
        this.Name = "ResultInputPanel";
        this.Size = new System.Drawing.Size(900, 564);
        this.tcResultInput.ResumeLayout(false);
        this.tpInput.ResumeLayout(false);
        this.tpInputArchery.ResumeLayout(false);
        this.pResultInputSingle.ResumeLayout(false);
        this.pResultInputArchery.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
