/*
 * Free-text notes panel backed by the file at CSProjectPathes.NoticedFile. The constructor loads
 * the whole file into an editable text box, and DoDisposeAction writes the text back, replacing
 * the file. AppendText adds text to the end. The pin state is stored under the "noticepanel"
 * setting.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.Libraries.IO;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
    // ##################################################################
    //                        infobar.panels.NoticePanel
    // ##################################################################
    public class NoticePanel : InfoPanel
    {
        //Components
        private RichTextBox textbox;

        //File
        private readonly string sNoticeFile;

        public NoticePanel()
        {
            InitializeComponent();

            AddListener(textbox, true);

            sNoticeFile = CSProjectPathes.NoticedFile;

            // OpenOrCreate creates an empty file if it is missing, so the first run starts with
            // empty notes. Errors from opening the file propagate out of the constructor.
            FileStream fstream = File.Open(sNoticeFile, FileMode.OpenOrCreate);
            StreamReader sr = new StreamReader(fstream);
            textbox.Text = sr.ReadToEnd();
            sr.Close();
            fstream.Close();
            sr.Dispose();
            fstream.Dispose();
        }

        public void AppendText(string txt)
        {
            // Appends with no separator; callers must include any line break themselves.
            textbox.Text += txt;
        }

        private void InitializeComponent()
        {
	        textbox = new RichTextBox();
	        SuspendLayout();
	        // 
	        // textbox
	        // 
	        textbox.BackColor = Color.White;
	        textbox.BorderStyle = BorderStyle.None;
	        textbox.Dock = DockStyle.Fill;
	        textbox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
	        textbox.Location = new Point(4, 30);
	        textbox.Name = "textbox";
	        textbox.Size = new Size(204, 663);
	        textbox.TabIndex = 15;
	        textbox.Text = "";
	        // 
	        // NoticePanel
	        // 
	        BackColor = Color.White;
	        Controls.Add(textbox);
	        Name = "NoticePanel";
	        Size = new Size(208, 693);
	        Controls.SetChildIndex(textbox, 0);
	        ResumeLayout(false);
        }

        /// <summary>
        /// FileMode.Create truncates the file. WriteLine writes the text followed by a line
        /// terminator.
        /// </summary>
        protected override void DoDisposeAction()
        {
            if (sNoticeFile != null)
            {
                Log.Out.WriteLine(@"saving notice as " + sNoticeFile);
                FileStream fstream = new FileStream(sNoticeFile, FileMode.Create);
                StreamWriter sr = new StreamWriter(fstream);
                sr.WriteLine(textbox.Text);
                sr.Close();
                fstream.Close();
                sr.Dispose();
                fstream.Dispose();
            }
        }

        protected override void DoSaveAction(bool locked)
        {
            DBAccess.Settings.SetBoolean(@"noticepanel", locked);
        }

        protected override string GetCaption()
        {
        	return " Notizen";
        }
    }
}
