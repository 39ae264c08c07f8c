/*
 * Help panel that shows a read-only rich text box with either plain grey text from SetText or an
 * RTF file loaded by SetRTF. If the file cannot be loaded, a German error message is shown
 * instead. The pin state is stored under the "helppanel" setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
    // ##################################################################
    //                        infobar.panels.HelpPanel
    // ##################################################################
    public class HelpPanel : InfoPanel
    {
        private RichTextBox textbox;
        private Button bOnlineHelp;

        public HelpPanel()
        {
            InitializeComponent();

            AddListener(textbox, true);
            AddListener(bOnlineHelp, true);

            bOnlineHelp.Click += OnlineHelp_Click;
        }

        /// <summary>
        /// Resets the font to a cloned default Label font, so plain text does not use the
        /// designer's 9.75 pt font. Cloning keeps the font usable after the temporary label is
        /// disposed.
        /// </summary>
        public void SetText(string txt)
        {
            textbox.Text = txt;
            textbox.ForeColor = Color.Gray;
            var l = new Label();
            textbox.Font = (Font)l.Font.Clone();         
            l.Dispose();
        }

        public void SetRTF(string url)
        {
            // Any exception, such as a missing or non-RTF file, replaces the content with the
            // error text.
            try
            {
                textbox.LoadFile(url, RichTextBoxStreamType.RichText);
            }
            catch
            {
                textbox.Text = @"Fehler!" + "\r\n" + @"Hilfedatei konnte nicht geladen werden!";
            }
        }

        private void InitializeComponent()
        {
            textbox = new RichTextBox();
	        bOnlineHelp = new System.Windows.Forms.Button();
	        this.SuspendLayout();
	        // 
	        // textbox
	        // 
	        textbox.BackColor = System.Drawing.Color.White;
	        textbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
	        textbox.Cursor = System.Windows.Forms.Cursors.Help;
	        textbox.Dock = System.Windows.Forms.DockStyle.Fill;
	        textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        textbox.ForeColor = System.Drawing.Color.Gray;
	        textbox.Location = new System.Drawing.Point(4, 30);
	        textbox.Name = "textbox";
	        textbox.ReadOnly = true;
	        textbox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
	        textbox.Size = new System.Drawing.Size(204, 584);
	        textbox.TabIndex = 15;
	        textbox.Text = "";
	        // 
	        // bOnlineHelp
	        // 
	        bOnlineHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
	        bOnlineHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	        bOnlineHelp.ForeColor = System.Drawing.SystemColors.Desktop;
	        bOnlineHelp.Image = Properties.Resources.vista_help;
	        bOnlineHelp.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
	        bOnlineHelp.Location = new System.Drawing.Point(4, 614);
	        bOnlineHelp.Name = "bOnlineHelp";
	        bOnlineHelp.Size = new System.Drawing.Size(204, 24);
	        bOnlineHelp.TabIndex = 16;
	        bOnlineHelp.Text = "zur Online-Hilfe";
	        bOnlineHelp.Visible = false;
	        // 
	        // HelpPanel
	        // 
	        Controls.Add(textbox);
	        Controls.Add(bOnlineHelp);
	        Name = "HelpPanel";
	        Size = new System.Drawing.Size(208, 638);
	        Controls.SetChildIndex(bOnlineHelp, 0);
	        Controls.SetChildIndex(textbox, 0);
	        ResumeLayout(false);
        }

	    private void OnlineHelp_Click(object sender, EventArgs e)
	    {
	    }

        protected override string GetCaption()
        {
        	return @" Hilfe";
        }

        protected override void DoSaveAction(bool locked)
        {
            db.DBAccess.Settings.SetBoolean(@"helppanel", locked);
        }	
    }
}
