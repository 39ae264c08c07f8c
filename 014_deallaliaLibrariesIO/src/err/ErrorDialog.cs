/*
 * Shows errors grouped by source in a fixed tool window. Each time ErrorObjects is assigned, the
 * scrolling gradient panel is emptied and refilled: one bold, underlined label per source, then
 * one label per message under it. Each new label copies its font, background and X position from
 * one of two hidden template labels, lTitle or lError, and only its Y position is computed.
 * Message sets the text beside the warning icon in the header. ColorTheme recolours the panel and
 * the close button together. The close button is both the accept and the cancel button, so Enter,
 * Escape and a click all end the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO.Properties;

namespace de.allalia.Libraries.IO.err
{
    /// <summary>
    /// Dialog, der die Fehlermeldungen mehrerer Quellen auflistet: je Quelle eine Überschrift,
    /// darunter ihre Meldungen. "Schließen" beendet ihn mit DialogResult.OK.
    /// Aufbau wie OptionDialog; abgeleitete Dialoge (z.B. PlanningErrorDialog) fügen Knöpfe neben btClose hinzu.
    /// </summary>
    public class ErrorDialog : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label lHeader;
        private Label lMessage;
        private Label lTitle;
        private Label lError;
        private GradientPanel pGradientBackground;

        /// <summary>
        /// Schließen-Knopf oben rechts.
        /// </summary>
        protected GradientButton btClose;

        public ErrorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Die anzuzeigenden Fehler. Jede Zuweisung ersetzt die bisherige Liste; null lässt sie stehen.
        /// </summary>
        public virtual ErrorObjectCollection ErrorObjects
        {
            set
            {
                if (value != null)
                {
                    // Clearing first makes each assignment replace the earlier labels instead of
                    // stacking new ones under them.
                    pGradientBackground.Controls.Clear();
                    // Abstände wie im OptionDialog: Überschrift 30, Meldung 20 unter der vorigen Zeile
                    int height = -(16);
                    foreach (ErrorObject errorObject in value)
                    {
                        height = height + 30;
                        AddLabel(errorObject.Source, lTitle, height);
                        // A source with no messages still gets its heading, followed directly by
                        // the next heading.
                        foreach (String text in errorObject.ErrorMessages)
                        {
                            height = height + 20;
                            AddLabel(text, lError, height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Text neben dem Warn-Symbol.
        /// </summary>
        public string Message
        {
            get
            {
                return lMessage.Text;
            }
            set
            {
                lMessage.Text = value;
            }
        }

        /// <summary>
        /// Farbe des Verlaufs im Hintergrund und der Knöpfe.
        /// </summary>
        public Color ColorTheme
        {
            get
            {
                return pGradientBackground.GradientColorTwo;
            }
            set
            {
                pGradientBackground.GradientColorTwo = value;
                // The button's idle and active gradients both take the theme colour, so it keeps
                // the same colour on hover.
                btClose.GradientColorTwo = value;
                btClose.GradientColorActive = value;
            }
        }

        /// <summary>
        /// Headings start at X 12 and messages at X 21, so messages are indented 9 pixels. AutoSize
        /// widens labels to fit long text, and the panel's AutoScroll then scrolls.
        /// </summary>
        private void AddLabel(string text, Label template, int y)
        {
            // Schrift und Einrückung kommen von den unsichtbaren Vorlagen lTitle/lError
            Label label = new Label
            {
                Text = text,
                Location = new Point(template.Location.X, y),
                AutoSize = true,
                BackColor = template.BackColor,
                Font = template.Font
            };
            pGradientBackground.Controls.Add(label);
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
        /// Controls added earlier sit in front, so btClose and lMessage draw over lHeader. Docking
        /// runs from the last-added control, so lHeader takes the top 80 pixels and the panel fills
        /// the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.lHeader = new System.Windows.Forms.Label();
            this.lMessage = new System.Windows.Forms.Label();
            this.lTitle = new System.Windows.Forms.Label();
            this.lError = new System.Windows.Forms.Label();
            this.btClose = new GradientButton();
            this.pGradientBackground = new GradientPanel();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.BackColor = System.Drawing.Color.White;
            this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Image = Resources.warn;
            this.lHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lHeader.Size = new System.Drawing.Size(400, 80);
            this.lHeader.TabIndex = 1;
            // 
            // lMessage
            // 
            this.lMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lMessage.BackColor = System.Drawing.Color.White;
            this.lMessage.Location = new System.Drawing.Point(37, 5);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(276, 70);
            this.lMessage.TabIndex = 2;
            this.lMessage.Text = "Folgende Fehler sind aufgetreten:";
            this.lMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lTitle
            // 
            this.lTitle.AutoSize = true;
            this.lTitle.BackColor = System.Drawing.Color.Transparent;
            this.lTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitle.Location = new System.Drawing.Point(12, 92);
            this.lTitle.Name = "lTitle";
            this.lTitle.Text = "Titel";
            this.lTitle.Visible = false;
            // 
            // lError
            // 
            this.lError.AutoSize = true;
            this.lError.BackColor = System.Drawing.Color.Transparent;
            this.lError.Location = new System.Drawing.Point(21, 110);
            this.lError.Name = "lError";
            this.lError.Text = "Fehler";
            this.lError.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Active = false;
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClose.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btClose.Location = new System.Drawing.Point(319, 4);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(77, 22);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Schließen";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // pGradientBackground
            // 
            this.pGradientBackground.AutoScroll = true;
            this.pGradientBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGradientBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGradientBackground.Location = new System.Drawing.Point(0, 80);
            this.pGradientBackground.Name = "pGradientBackground";
            this.pGradientBackground.Size = new System.Drawing.Size(400, 206);
            this.pGradientBackground.TabIndex = 3;
            // 
            // ErrorDialog
            // 
            this.AcceptButton = this.btClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(400, 286);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lMessage);
            this.Controls.Add(this.lError);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.pGradientBackground);
            this.Controls.Add(this.lHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ErrorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fehler";
            this.ResumeLayout(false);
        }
    }
}
