/*
 * Shows one web-service log entry in a modal dialog: ShowDialog copies the entry's id, sent time,
 * service code, contest code, sent data and result into text boxes, then opens the form. The
 * sent-data box and its label start hidden, so the result box fills that area, and the close
 * button doubles as the Escape/cancel button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi
{
    public class WsProtocolViewer : Form
    {
        private IContainer components = null;
        private Label lId;
        private Label lSent;
        private TextBox tbId;
        private Label lContent;
        private TextBox tbWsCode;
        private TextBox tbContest;
        private TextBox tbSentData;
        private TextBox tbResult;
        private Label lWs;
        private Label lContest;
        private Label lResult;
        private Button btClose;
        private TextBox tbSentDate;

        public WsProtocolViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All boxes are filled before the parameterless ShowDialog runs, so the form opens
        /// populated; the sent time uses day.month.year with 24-hour time.
        /// </summary>
        public void ShowDialog(de.allalia.Libraries.Utils.WebService.General.WsLogEntry logEntry)
        {
            tbId.Text = logEntry.Id.ToString();
            tbSentDate.Text = logEntry.SentDate.ToString("dd.MM.yyyy HH:mm:ss");
            tbWsCode.Text = logEntry.WsCode;
            tbContest.Text = logEntry.ContestCode;
            tbSentData.Text = logEntry.SentData;
            tbResult.Text = logEntry.Result;

            this.ShowDialog();
        }

        /// <summary>
        /// Designer components are released only on explicit disposal, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lId = new System.Windows.Forms.Label();
            this.lSent = new System.Windows.Forms.Label();
            this.tbId = new System.Windows.Forms.TextBox();
            this.lContent = new System.Windows.Forms.Label();
            this.tbWsCode = new System.Windows.Forms.TextBox();
            this.tbContest = new System.Windows.Forms.TextBox();
            this.tbSentData = new System.Windows.Forms.TextBox();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.lWs = new System.Windows.Forms.Label();
            this.lContest = new System.Windows.Forms.Label();
            this.lResult = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.tbSentDate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // lId
            this.lId.AutoSize = true;
            this.lId.Location = new System.Drawing.Point(12, 15);
            this.lId.Name = "lId";
            this.lId.Size = new System.Drawing.Size(18, 13);
            this.lId.TabIndex = 0;
            this.lId.Text = "ID";
            // lSent
            this.lSent.AutoSize = true;
            this.lSent.Location = new System.Drawing.Point(12, 43);
            this.lSent.Name = "lSent";
            this.lSent.Size = new System.Drawing.Size(53, 13);
            this.lSent.TabIndex = 0;
            this.lSent.Text = "Gesendet";
            // tbId
            this.tbId.Location = new System.Drawing.Point(121, 11);
            this.tbId.Name = "tbId";
            this.tbId.Size = new System.Drawing.Size(274, 20);
            this.tbId.TabIndex = 2;
            // lContent
            this.lContent.Location = new System.Drawing.Point(12, 119);
            this.lContent.Name = "lContent";
            this.lContent.Size = new System.Drawing.Size(103, 76);
            this.lContent.TabIndex = 0;
            this.lContent.Text = "Gesendete Daten";
            this.lContent.Visible = false;
            // tbWsCode
            this.tbWsCode.Location = new System.Drawing.Point(121, 64);
            this.tbWsCode.Name = "tbWsCode";
            this.tbWsCode.Size = new System.Drawing.Size(577, 20);
            this.tbWsCode.TabIndex = 2;
            // tbContest
            this.tbContest.Location = new System.Drawing.Point(121, 90);
            this.tbContest.Name = "tbContest";
            this.tbContest.Size = new System.Drawing.Size(577, 20);
            this.tbContest.TabIndex = 2;
            // tbSentData
            this.tbSentData.Location = new System.Drawing.Point(121, 116);
            this.tbSentData.Multiline = true;
            this.tbSentData.Name = "tbSentData";
            this.tbSentData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSentData.Size = new System.Drawing.Size(577, 294);
            this.tbSentData.TabIndex = 2;
            this.tbSentData.Visible = false;
            // tbResult
            this.tbResult.Location = new System.Drawing.Point(121, 116);
            this.tbResult.Multiline = true;
            this.tbResult.Name = "tbResult";
            this.tbResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbResult.Size = new System.Drawing.Size(577, 388);
            this.tbResult.TabIndex = 2;
            // lWs
            this.lWs.AutoSize = true;
            this.lWs.Location = new System.Drawing.Point(12, 67);
            this.lWs.Name = "lWs";
            this.lWs.Size = new System.Drawing.Size(66, 13);
            this.lWs.TabIndex = 0;
            this.lWs.Text = "WebService";
            // lContest
            this.lContest.AutoSize = true;
            this.lContest.Location = new System.Drawing.Point(12, 93);
            this.lContest.Name = "lContest";
            this.lContest.Size = new System.Drawing.Size(59, 13);
            this.lContest.TabIndex = 0;
            this.lContest.Text = "Wettkampf";
            // lResult
            this.lResult.AutoSize = true;
            this.lResult.Location = new System.Drawing.Point(12, 119);
            this.lResult.Name = "lResult";
            this.lResult.Size = new System.Drawing.Size(48, 13);
            this.lResult.TabIndex = 0;
            this.lResult.Text = "Ergebnis";
            // btClose
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Location = new System.Drawing.Point(697, 635);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(133, 33);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "&Schließen";
            this.btClose.UseVisualStyleBackColor = true;
            // tbSentDate
            this.tbSentDate.Location = new System.Drawing.Point(121, 38);
            this.tbSentDate.Name = "tbSentDate";
            this.tbSentDate.Size = new System.Drawing.Size(274, 20);
            this.tbSentDate.TabIndex = 2;
            // WsProtocolViewer
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(842, 680);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.tbSentData);
            this.Controls.Add(this.tbContest);
            this.Controls.Add(this.tbWsCode);
            this.Controls.Add(this.tbSentDate);
            this.Controls.Add(this.tbId);
            this.Controls.Add(this.lResult);
            this.Controls.Add(this.lContent);
            this.Controls.Add(this.lContest);
            this.Controls.Add(this.lWs);
            this.Controls.Add(this.lSent);
            this.Controls.Add(this.lId);
            this.MinimizeBox = false;
            this.Name = "WsProtocolViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detailansicht Protokoll";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
