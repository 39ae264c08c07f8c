/*
 * Edits one class's entry in a ClassConfig through a small WinForms box: a header label, a combo
 * for the single ranking, a combo for the team ranking and a check box for the half flag. Every
 * value is read from and written to the ClassConfig under the class's CLA_ID, and "-" in a combo
 * means no entry and gets a grey background. Key and focus handlers trim and normalize the text
 * and switch the header highlight, while the Validating handlers write accepted input at once.
 * SaveCheckedValues checks both combos again and gathers German error texts. ClassConfig must be
 * set before any handler or save runs, because they all dereference it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.Libraries.Components.CheckBox;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    public class ClassBox : UserControl
    {
        /// <summary>
        /// The setter needs _class, which the constructor assigns, so the box must be built before
        /// a config is attached. The two combos use different greys for "-": WhiteSmoke for the
        /// single combo and Gainsboro for the team combo.
        /// </summary>
        public ClassConfig ClassConfig
        {
            get { return this._class_config; }
            set
            {
                this._class_config = value;

                this.cbSingle.Text = this._class_config.GetSingleValue(this._class.CLA_ID);
                this.cbTeams.Text = this._class_config.GetTeamValue(this._class.CLA_ID);
                this.cbHalf.Checked = this._class_config.IsHalfValue(this._class.CLA_ID);

                if (this.cbSingle.Text.Equals("-"))
                    this.cbSingle.BackColor = Color.WhiteSmoke;
                else
                    this.cbSingle.BackColor = Color.White;
                if (this.cbTeams.Text.Equals("-"))
                    this.cbTeams.BackColor = Color.Gainsboro;
                else
                    this.cbTeams.BackColor = Color.White;
            }
        }
        /// <summary>
        /// Passed in by the creator. Dispose calls RemoveAll on it, which clears every tip
        /// registered on this ToolTip, not only the header's.
        /// </summary>
        private ToolTip ToolTip { get; }

        private readonly CSClass _class;

        private ClassConfig _class_config;
        private System.ComponentModel.IContainer components;
        private FocusCheckBox cbHalf;
        private System.Windows.Forms.ComboBox cbTeams;

        private System.Windows.Forms.ComboBox cbSingle;
        private GradientLabel lHeader;

        /// <summary>
        /// InitializeComponent must run before the header is styled, because it creates lHeader and
        /// the combos. The module colour then replaces the designer's green gradient. Validating
        /// and KeyUp are wired in InitializeComponent, the rest here, and Dispose unhooks both
        /// sets.
        /// </summary>
        public ClassBox(CSClass _class, ToolTip toolTip)
        {
            this._class = _class;
            this.ToolTip = toolTip;

            this.InitializeComponent();
            this.lHeader.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.ToolTip.SetToolTip(this.lHeader, _class.Label);
            this.lHeader.Hover = false;
            this.lHeader.Text = this._class.ToString();

            // Each combo's LostFocus gets two handlers: the empty-to-"-" fill here and Focus_Leave
            // below.
            this.cbSingle.LostFocus += this.Single_LostFocus;
            this.cbTeams.LostFocus += this.Teams_LostFocus;
            this.GotFocus += this.Focus_Enter;
            this.cbSingle.GotFocus += this.Focus_Enter;
            this.cbTeams.GotFocus += this.Focus_Enter;
            this.cbHalf.GotFocus += this.Focus_Enter;
            this.LostFocus += this.Focus_Leave;
            this.cbSingle.LostFocus += this.Focus_Leave;
            this.cbTeams.LostFocus += this.Focus_Leave;
            this.cbHalf.LostFocus += this.Focus_Leave;

            this.cbSingle.MouseWheel += this.CheckBox_MouseWheel;
            this.cbTeams.MouseWheel += this.CheckBox_MouseWheel;
        }

        /// <summary>
        /// The half flag is always stored. Each combo is checked and stored on its own, so a valid
        /// single value is written even when the team value fails. The method returns null rather
        /// than an empty list when there are no errors.
        /// </summary>
        public List<string> SaveCheckedValues(bool checkAll)
        {
            List<string> messages = new List<string>();

            this._class_config.SetHalfValue(this._class.CLA_ID, this.cbHalf.Checked);

            // CheckSingle runs first and trims cbSingle.Text, which CheckTeam then compares with
            // "-".
            string errorMessage = this.CheckSingle(checkAll);
            if (errorMessage == null)
                this._class_config.ChangeSingleValue(this._class.CLA_ID, this.cbSingle.Text);
            else
                messages.Add(errorMessage);

            errorMessage = this.CheckTeam(checkAll);
            if (errorMessage == null)
                this._class_config.ChangeTeamValue(this._class.CLA_ID, this.cbTeams.Text);
            else
                messages.Add(errorMessage);

            return (messages.Count > 0) ? messages : null;
        }

        private string CheckSingle(bool checkAll)
        {
            // With checkAll the prefix names the discipline too. For example, discipline code "LG"
            // and class code "A" give "LG.A, Einzelwertung: ", otherwise "Klasse A, Einzelwertung:
            // ".
            string altMessage = (checkAll ? this._class_config.Discipline.Code + "." : "Klasse ") + this._class.Code + ", Einzelwertung: ";

            string errorMessage = null;
            // Trimming changes the visible text of the control, not just the value being checked.
            this.cbSingle.Text = this.cbSingle.Text.Trim();
            // A class may not point to itself, and that is detected by comparing with the class's
            // ToString, the same text the header shows. Any other value passes if it is a fixed
            // item ("E" or "-") or if the config accepts it.
            if (this.cbSingle.Text.Equals(this._class.ToString()))
                errorMessage = altMessage + "darf nicht auf sich selbst verweisen.";
            else if (!this.cbSingle.Items.Contains(this.cbSingle.Text) && !this._class_config.IsValidSingle(this.cbSingle.Text))
                errorMessage = altMessage + this.cbSingle.Text + " ist keine ausgeschriebene Einzelwertung";

            return errorMessage;
        }

        private string CheckTeam(bool checkAll)
        {
            string altMessage = (checkAll ? this._class_config.Discipline.Code + "." : "Klasse ") + this._class.Code + ", Mannschaftswertung: ";

            string errorMessage = null;
            this.cbTeams.Text = this.cbTeams.Text.Trim();
            // A team entry needs a single entry. For example, single "-" with team "M" is rejected
            // before any other team rule is tried.
            if (this.cbSingle.Text.Equals("-") && !this.cbTeams.Text.Equals("-"))
                errorMessage = altMessage + "Mannschaft nur erlaubt, wenn auch Einzelwertung angegeben ist.";
            else if (this.cbTeams.Text.Equals(this._class.ToString()))
                errorMessage = altMessage + "darf nicht auf sich selbst verweisen.";
            else if (!this.cbTeams.Items.Contains(this.cbTeams.Text) && !this._class_config.IsValidTeam(this.cbTeams.Text))
                errorMessage = altMessage + this.cbTeams.Text + " ist keine ausgeschriebene Mannschaftswertung";

            return errorMessage;
        }

        #region control events
        /// <summary>
        /// Upper-casing a lone "e" lets it match the "E" item, so the Items.Contains checks accept
        /// it.
        /// </summary>
        private void Single_KeyUp(object sender, KeyEventArgs e)
        {
            this.cbSingle.Text = this.cbSingle.Text.Trim();
            if (this.cbSingle.Text.Equals("e"))
                this.cbSingle.Text = "E";

            if (this.cbSingle.Text.Equals("-"))
                this.cbSingle.BackColor = Color.WhiteSmoke;
            else
                this.cbSingle.BackColor = Color.White;
        }

        private void Teams_KeyUp(object sender, KeyEventArgs e)
        {
            this.cbTeams.Text = this.cbTeams.Text.Trim();
            if (this.cbTeams.Text.Equals("m"))
                this.cbTeams.Text = "M";

            if (this.cbTeams.Text.Equals("-"))
                this.cbTeams.BackColor = Color.Gainsboro;
            else
                this.cbTeams.BackColor = Color.White;
        }

        /// <summary>
        /// An emptied combo falls back to "-", so the config never receives an empty string from
        /// focus loss.
        /// </summary>
        private void Single_LostFocus(object sender, EventArgs e)
        {
            this.cbSingle.Text = this.cbSingle.Text.Trim();
            if (this.cbSingle.Text.Length == 0)
                this.cbSingle.Text = "-";

            if (this.cbSingle.Text.Equals("-"))
                this.cbSingle.BackColor = Color.WhiteSmoke;
            else
                this.cbSingle.BackColor = Color.White;
        }

        private void Teams_LostFocus(object sender, EventArgs e)
        {
            this.cbTeams.Text = this.cbTeams.Text.Trim();
            if (this.cbTeams.Text.Length == 0)
                this.cbTeams.Text = "-";

            if (this.cbTeams.Text.Equals("-"))
                this.cbTeams.BackColor = Color.Gainsboro;
            else
                this.cbTeams.BackColor = Color.White;
        }

        /// <summary>
        /// Accepted text is written to the config at once. Both a self-reference and an unknown
        /// value end at the error message, because that call sits after the nested ifs. e.Cancel is
        /// not set, so focus still moves on.
        /// </summary>
        private void Single_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.cbSingle.Text = this.cbSingle.Text.Trim();
            if (!this.cbSingle.Text.Equals(this._class.ToString()))
                if (this._class_config.IsValidSingle(this.cbSingle.Text) || this.cbSingle.Items.Contains(this.cbSingle.Text))
                {
                    this._class_config.ChangeSingleValue(this._class.CLA_ID, this.cbSingle.Text);
                    return;
                }

            ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, "Keine gültige Eingabe!");
        }

        /// <summary>
        /// Same flow as Single_Validating, using the team checks and ChangeTeamValue.
        /// </summary>
        private void Teams_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.cbTeams.Text = this.cbTeams.Text.Trim();
            if (!this.cbTeams.Text.Equals(this._class.ToString()))
                if (this._class_config.IsValidTeam(this.cbTeams.Text) || this.cbTeams.Items.Contains(this.cbTeams.Text))
                {
                    this._class_config.ChangeTeamValue(this._class.CLA_ID, this.cbTeams.Text);
                    return;
                }

            ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, "Keine gültige Eingabe!");
        }

        /// <summary>
        /// Without this, turning the wheel over an unfocused combo would change its selection while
        /// the user scrolls the surrounding view. WinForms passes HandledMouseEventArgs for
        /// MouseWheel, which is why the cast works.
        /// </summary>
        private void CheckBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!((Control)sender).Focused)
                ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Focus on the box or any of its three inputs lights the header, and Focus_Leave turns it
        /// off again.
        /// </summary>
        private void Focus_Enter(object sender, EventArgs e)
        {
            this.lHeader.Active = true;
        }

        private void Focus_Leave(object sender, EventArgs e)
        {
            this.lHeader.Active = false;
        }
        #endregion

        #region class dispose, init

        /// <summary>
        /// Every handler attached in the constructor and in InitializeComponent is removed here
        /// before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.cbTeams.Validating -= this.Teams_Validating;
                this.cbTeams.KeyUp -= this.Teams_KeyUp;
                this.cbSingle.Validating -= this.Single_Validating;
                this.cbSingle.KeyUp -= this.Single_KeyUp;
                this.cbSingle.LostFocus -= this.Single_LostFocus;
                this.cbTeams.LostFocus -= this.Teams_LostFocus;
                this.GotFocus -= this.Focus_Enter;
                this.cbSingle.GotFocus -= this.Focus_Enter;
                this.cbTeams.GotFocus -= this.Focus_Enter;
                this.cbHalf.GotFocus -= this.Focus_Enter;
                this.LostFocus -= this.Focus_Leave;
                this.cbSingle.LostFocus -= this.Focus_Leave;
                this.cbTeams.LostFocus -= this.Focus_Leave;
                this.cbHalf.LostFocus -= this.Focus_Leave;

                this.cbSingle.MouseWheel -= this.CheckBox_MouseWheel;
                this.cbTeams.MouseWheel -= this.CheckBox_MouseWheel;

                this.cbSingle.Items.Clear();
                this.cbTeams.Items.Clear();
                this.ToolTip.RemoveAll();

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combos start with fixed items ("E"/"-" and "M"/"-"), which the checks accept without
        /// asking the config. The header colours and the "&lt;HEAD&gt;" text set here are
        /// placeholders that the constructor overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbTeams = new System.Windows.Forms.ComboBox();
            this.cbSingle = new System.Windows.Forms.ComboBox();
            this.lHeader = new GradientLabel();
            this.cbHalf = new FocusCheckBox();
            this.SuspendLayout();
            // 
            // cbTeams
            // 
            this.cbTeams.Items.AddRange(new object[] { "M", "-" });
            this.cbTeams.Location = new System.Drawing.Point(-2, 41);
            this.cbTeams.Name = "cbTeams";
            this.cbTeams.Size = new System.Drawing.Size(62, 21);
            this.cbTeams.TabIndex = 7;
            this.cbTeams.Validating += new System.ComponentModel.CancelEventHandler(this.Teams_Validating);
            this.cbTeams.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Teams_KeyUp);
            // 
            // cbSingle
            // 
            this.cbSingle.Items.AddRange(new object[] { "E", "-" });
            this.cbSingle.Location = new System.Drawing.Point(-2, 20);
            this.cbSingle.Name = "cbSingle";
            this.cbSingle.Size = new System.Drawing.Size(62, 21);
            this.cbSingle.TabIndex = 6;
            this.cbSingle.Validating += new System.ComponentModel.CancelEventHandler(this.Single_Validating);
            this.cbSingle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Single_KeyUp);
            //
            // lHeader
            //
            this.lHeader.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lHeader.GradientColorActive = Color.FromArgb(192, 255, 192);
            this.lHeader.GradientColorTwo = Color.FromArgb(192, 255, 192);
            this.lHeader.Location = new System.Drawing.Point(-1, -1);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(61, 21);
            this.lHeader.TabIndex = 9;
            this.lHeader.Text = "<HEAD>";
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // cbHalf
            //
            this.cbHalf.Location = new System.Drawing.Point(29, 63);
            this.cbHalf.Name = "cbHalf";
            this.cbHalf.Size = new System.Drawing.Size(14, 14);
            this.cbHalf.TabIndex = 8;
            // 
            // ClassBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.cbHalf);
            this.Controls.Add(this.cbTeams);
            this.Controls.Add(this.cbSingle);
            this.Name = "ClassBox";
            this.Size = new System.Drawing.Size(59, 78);
            this.ResumeLayout(false);
        }

        #endregion 
    }
}
