/*
 * Borderless modal dialog that lists error sources and their messages on a scrolling gradient
 * panel and asks the user Yes, No or Cancel. Each button carries a DialogResult, so ShowDialog
 * returns the choice, and Yes and No also dispose the form through CloseDialog. The header labels
 * let the user drag the window, since it has no title bar. Set ErrorObjects and Message after
 * construction and before showing the dialog.
 */
using System.Windows.Forms;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO.Properties;
using System.Drawing;
using System;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace de.allalia.Libraries.IO.err
{

    public partial class OptionDialog : Form
    {
        /// <summary>
        /// Sent with HTCAPTION so Windows treats a press on the header as a press on a title bar
        /// and starts moving the window.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;

        public const int HTCAPTION = 0x0002;

        private System.ComponentModel.IContainer components = null;

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        private Label lHeader;
        private GradientButton bDoExit;
        private Label lTitle;
        private Label lError;
        private Label lHeader2;
        private GradientButton bDoNotExit;

        /// <summary>
        /// Adds errors to an Option dialog window.
        /// </summary>
        public ErrorObjectCollection ErrorObjects
        {
            set
            {
                if (value != null)
                {
                    // Y positions are relative to pGradientBackground: each source adds 30 and
                    // each message adds 20. Example: source A with two messages, then source B,
                    // puts A at 14, its messages at 34 and 54, and B at 84.
                    int height = -(16);
                    foreach (ErrorObject errorObject in value)
                    {
                        height = height + 30;
                        // add a label for the source text
                        AddTitleLabel(errorObject.Source, height);
                        foreach (String text in errorObject.ErrorMessages)
                        {
                            height = height + 20;
                            // Add a label which shows the Error Messsage
                            AddErrorLabel(text, height);
                        }
                    }
                }
            }
        }

        private GradientPanel pGradientBackground;
        private GradientButton bCancel;

        public OptionDialog() 
        {
            InitializeComponent();
        }

        private void AddTitleLabel(string text, int y)
        {
            // The X position, colour and font are copied from the hidden lTitle template, so added
            // titles match its bold underlined style.
            Label lError = new Label
            {
                Text = text,
                Location = new System.Drawing.Point(this.lTitle.Location.X, y),
                AutoSize = true,
                BackColor = this.lTitle.BackColor,
                Font = this.lTitle.Font
            };
            // Label auf den Panel legen
            this.pGradientBackground.Controls.Add(lError);
        }

        private void AddErrorLabel(string text, int y)
        {
            // Copies the X of lError (21 against 12 for lTitle), so messages sit indented under
            // their title.
            Label lError = new Label
            {
                Text = text,
                Location = new System.Drawing.Point(this.lError.Location.X, y),
                AutoSize = true,
                BackColor = this.lError.BackColor,
                Font = this.lError.Font

            };
            // Label auf den Panel legen
            this.pGradientBackground.Controls.Add(lError);

        }

        
        // Dialogfenster verschieben
        private void Header_MouseMove(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releases the label's mouse capture so the following message can hand the drag
                // over to the window itself.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        // Close Dialog Methode
        private void CloseDialog(object sender, EventArgs e)
        {
            // The clicked button has already set the form's DialogResult before Click runs, so a
            // modal caller still receives Yes or No after this dispose.
            this.Dispose();
        }

        public string Message
        {
            get
            {
                return lHeader2.Text;
            }
            set
            {
                // Surrounding whitespace is trimmed before the text appears in the header label.
                lHeader2.Text = value.Trim();
            }
        }




        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lHeader = new System.Windows.Forms.Label();
            this.bDoExit = new GradientButton();
            this.lTitle = new System.Windows.Forms.Label();
            this.lError = new System.Windows.Forms.Label();
            this.lHeader2 = new System.Windows.Forms.Label();
            this.bDoNotExit = new GradientButton();
            this.pGradientBackground = new GradientPanel();
            this.bCancel = new GradientButton();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.BackColor = System.Drawing.Color.White;
            this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lHeader.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Image = Resources.warn;
            this.lHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lHeader.Size = new System.Drawing.Size(400, 80);
            this.lHeader.TabIndex = 1;
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader.MouseMove += new MouseEventHandler(this.Header_MouseMove);
            // 
            // bDoExit
            // 
            this.bDoExit.Active = false;
            this.bDoExit.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bDoExit.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bDoExit.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bDoExit.Location = new System.Drawing.Point(319, 4);
            this.bDoExit.Name = "bDoExit";
            this.bDoExit.Size = new System.Drawing.Size(77, 22);
            this.bDoExit.TabIndex = 4;
            this.bDoExit.Text = "Ja";
            this.bDoExit.UseVisualStyleBackColor = true;
            this.bDoExit.Click += new System.EventHandler(this.CloseDialog);
            // 
            // lTitle
            // 
            this.lTitle.AutoSize = true;
            this.lTitle.BackColor = System.Drawing.Color.Transparent;
            this.lTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitle.Location = new System.Drawing.Point(12, 92);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(32, 13);
            this.lTitle.TabIndex = 5;
            this.lTitle.Text = "Titel";
            this.lTitle.Visible = false;
            // 
            // lError
            // 
            this.lError.AutoSize = true;
            this.lError.BackColor = System.Drawing.Color.Transparent;
            this.lError.Location = new System.Drawing.Point(21, 110);
            this.lError.Name = "lError";
            this.lError.Size = new System.Drawing.Size(36, 13);
            this.lError.TabIndex = 6;
            this.lError.Text = "Fehler";
            this.lError.Visible = false;
            // 
            // lHeader2
            // 
            this.lHeader2.BackColor = System.Drawing.Color.White;
            this.lHeader2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lHeader2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.Location = new System.Drawing.Point(37, 5);
            this.lHeader2.Name = "lHeader2";
            this.lHeader2.Size = new System.Drawing.Size(276, 70);
            this.lHeader2.TabIndex = 7;
            this.lHeader2.Text = "Beim Speichern der Meisterschaft sind folgende Fehler aufgetreten, möchten Sie den" +
    "noch beenden?";
            this.lHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lHeader2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
            // 
            // bDoNotExit
            // 
            this.bDoNotExit.Active = false;
            this.bDoNotExit.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bDoNotExit.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bDoNotExit.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bDoNotExit.Location = new System.Drawing.Point(319, 28);
            this.bDoNotExit.Name = "bDoNotExit";
            this.bDoNotExit.Size = new System.Drawing.Size(77, 22);
            this.bDoNotExit.TabIndex = 8;
            this.bDoNotExit.Text = "Nein";
            this.bDoNotExit.UseVisualStyleBackColor = true;
            this.bDoNotExit.Click += new System.EventHandler(this.CloseDialog);
            // 
            // pGradientBackground
            // 
            this.pGradientBackground.AutoScroll = true;
            this.pGradientBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pGradientBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGradientBackground.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pGradientBackground.Location = new System.Drawing.Point(0, 80);
            this.pGradientBackground.Name = "pGradientBackground";
            this.pGradientBackground.Size = new System.Drawing.Size(400, 206);
            this.pGradientBackground.TabIndex = 9;
            // 
            // bCancel
            // 
            this.bCancel.Active = false;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bCancel.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bCancel.Location = new System.Drawing.Point(319, 52);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(77, 22);
            this.bCancel.TabIndex = 10;
            this.bCancel.Text = "Abbrechen";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // OptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.bDoNotExit;
            this.ClientSize = new System.Drawing.Size(400, 286);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bDoNotExit);
            this.Controls.Add(this.lHeader2);
            this.Controls.Add(this.lError);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.bDoExit);
            this.Controls.Add(this.pGradientBackground);
            this.Controls.Add(this.lHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ErrorDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
