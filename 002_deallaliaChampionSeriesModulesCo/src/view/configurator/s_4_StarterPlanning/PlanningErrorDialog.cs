/*
 * An error dialog that adds two buttons: one copies every listed error to the clipboard, the other
 * appends the errors to the notice panel of the configurator's info bar. Assigning ErrorObjects
 * passes the list to the base dialog and builds the plain text both buttons use, so the buttons
 * send only text from the last non-null assignment.
 */
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO.err;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
    public class PlanningErrorDialog : ErrorDialog
    {
        /// <summary>
        /// Text built by the ErrorObjects setter. It stays null until a non-null collection is
        /// assigned.
        /// </summary>
        private string clipboard_text;
        private System.ComponentModel.IContainer components;
        private GradientButton btNotice;
        private GradientButton btClipboard;
        private System.Windows.Forms.ToolTip toolTip;

        public PlanningErrorDialog() : base()
        {
            InitializeComponent();
            InitToolTips();
            // Replaces the designer's fixed green gradient with the module's current control
            // color, including on the close button inherited from the base dialog.
            btClipboard.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            btClipboard.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            btNotice.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            btNotice.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            btClose.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            btClose.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
        }
        private void InitToolTips()
        {
            toolTip.SetToolTip(btClipboard, "Meldungen in die Zwischenablage kopieren");
            toolTip.SetToolTip(btNotice, "Meldungen zu den Notizen der\nInformationsleiste hinzufügen");
        }
        /// <summary>
        /// Write-only override. A null value is ignored and keeps both the base list and the
        /// previous text.
        /// </summary>
        public override ErrorObjectCollection ErrorObjects 
        { set 
            {
                if (value != null)
                {
                    base.ErrorObjects = value;
                    // Each error becomes its source, a line of dashes of the same length, one line
                    // per message and a blank line. Example: source "Team" with one message gives
                    // "Team", "----", the message and an empty line.
                    this.clipboard_text = "";
                    foreach (ErrorObject errObj in value)
                    {
                        clipboard_text += errObj.Source + "\n";
                        for (int i = 0; i < errObj.Source.Length; i++)
                        {
                            clipboard_text += "-";
                        }
                        clipboard_text += "\n";
                        foreach (string msg in errObj.ErrorMessages)
                        {
                            clipboard_text += msg;
                            clipboard_text += "\n";
                        }
                        clipboard_text += "\n";
                    }
                }
            } 
        }
        private void Clipboard_Click(object sender, EventArgs e)
        {
            // Places the text on the clipboard as plain string data.
            Clipboard.SetData(DataFormats.StringFormat, this.clipboard_text);
        }
        private void Notice_Click(object sender, EventArgs e)
        {
            controls.ChampionshipControl.Configurator.InfoBar.NoticePanel.AppendText(this.clipboard_text);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates both buttons in the top-right corner and wires their Click handlers. Child index
        /// 0 brings them to the front over the base dialog's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btNotice = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btClipboard = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btNotice
            // 
            this.btNotice.Active = false;
            this.btNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNotice.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btNotice.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btNotice.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.vista_note;
            this.btNotice.Location = new System.Drawing.Point(400, 4);
            this.btNotice.Name = "btNotice";
            this.btNotice.Size = new System.Drawing.Size(23, 23);
            this.btNotice.TabIndex = 8;
            this.btNotice.UseVisualStyleBackColor = true;
            this.btNotice.Click += Notice_Click;
            // 
            // btClipboard
            // 
            this.btClipboard.Active = false;
            this.btClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClipboard.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClipboard.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClipboard.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.cp;
            this.btClipboard.Location = new System.Drawing.Point(371, 4);
            this.btClipboard.Name = "btClipboard";
            this.btClipboard.Size = new System.Drawing.Size(23, 23);
            this.btClipboard.TabIndex = 8;
            this.btClipboard.UseVisualStyleBackColor = true;
            this.btClipboard.Click += Clipboard_Click;
            // 
            // PlanningErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 314);
            this.Controls.Add(this.btClipboard);
            this.Controls.Add(this.btNotice);
            this.Name = "PlanningErrorDialog";
            this.Controls.SetChildIndex(this.btNotice, 0);
            this.Controls.SetChildIndex(this.btClipboard, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
