/*
 * Shows a dialog that lists the licence files named in the licence data source and lets the user
 * add, activate, delete or refresh them, keeping the licence folder, the stored list and the tree
 * in step. On construction the stored list is read, each listed file that still exists is
 * validated and shown under the single root node, the list is written back without missing or
 * repeated entries, and other files in the folder are deleted. Each licence node carries its
 * parsed LicenceFile in Tag and maps to its file path through htLicFiles. Activating a licence
 * copies its file over the configured used-licence file, reloads the reader's current licence,
 * rebuilds the tree and notifies the host.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using de.allalia.ChampionSeries.Framework.Licence.Data;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Framework.Licence.UI
{
	public class LicenceManager : Form
	{
        #region Constants
        private IWin32Window owner;
        /// <summary>
        /// Upper bound on listed licences, checked by the add handler and lifted only in debug
        /// mode.
        /// </summary>
        private const int LIC_COUNT = 20;
        /// <summary>
        /// Suffix added to the active licence's node text; the use and delete handlers find the
        /// active node by checking that the text ends with it.
        /// </summary>
        private const string USED_STRING = "(verwendet)";
        #endregion

        #region Variables
        /// <summary>
        /// Connected in the constructor and closed in Dispose; its UsedLicenses property holds the
        /// semicolon-separated file names that LoadLicences and the add handler read and write.
        /// </summary>
        LicenceDataSource dsDb = null;
        /// <summary>
        /// Maps each licence TreeNode to the full path of its file; AddNode fills it, and the use,
        /// add and delete handlers read it.
        /// </summary>
        Hashtable htLicFiles = null;

        /// <summary>
        /// Folder holding the licence files; LoadLicences builds paths from it and prunes it.
        /// </summary>
        string sLicPath;
        /// <summary>
        /// Path of the file that use() overwrites with the chosen licence.
        /// </summary>
        string sLicFile;
        /// <summary>
        /// When true, the LIC_COUNT limit is lifted and the form becomes resizable; the constructor
        /// sets it to false.
        /// </summary>
        bool bDebugMode;
        /// <summary>
        /// Working copy of the used-licence list, rebuilt by LoadLicences and extended by the add
        /// handler before each write back to the data source.
        /// </summary>
        string sUsesLicenses;
        #endregion
        private de.allalia.Libraries.Components.Gradient.GradientButton btUse;
        private System.Windows.Forms.TreeView tvLicences;
        private de.allalia.Libraries.Components.Gradient.GradientPanel gradientPanel1;
        private System.Windows.Forms.Panel panel1;
        private de.allalia.Libraries.Components.Gradient.GradientButton btClose;
        private de.allalia.Libraries.Components.Gradient.GradientButton btDelete;
        private de.allalia.Libraries.Components.Gradient.GradientButton btAdd;
        private System.Windows.Forms.Label lLicensee;
        private System.Windows.Forms.ToolTip toolTip;
        private de.allalia.Libraries.Components.Gradient.GradientButton btActualize;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public LicenceManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            owner = this;

            // Both paths must be read before LoadLicences, which builds file paths from the
            // folder.
            sLicPath = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.Path").ToString();
            sLicFile = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.UsedLicence").ToString();
            bDebugMode = false;

            // The data source must be connected before LoadLicences reads UsedLicenses from it.
            dsDb = new LicenceDataSource();
            dsDb.Connect();

            htLicFiles = new Hashtable();

            // Fills the tree and also deletes unlisted files from the licence folder, so
            // constructing the dialog changes the file system.
            LoadLicences();

            tvLicences.ExpandAll();

            if (bDebugMode)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                MaximizeBox = true;
            }
		}


        /// <summary>
        /// Stores the owner, runs the add flow at once with the owner as sender, and then shows the
        /// manager modally.
        /// </summary>
        public void AddLicnece(IWin32Window owner)
        {
            this.owner = owner;

            btAdd_Click(owner, new EventArgs());
            ShowDialog();
        }

        private void LoadLicences()
        {
            // Example: a stored list "ab123;cd456;ab123" where only ab123 exists in the folder
            // loads ab123 once and writes back "ab123"; repeated names and names without a file
            // are dropped.
            sUsesLicenses = dsDb.UsedLicenses;

            List<string> vList = new List<string>();
            string[] vFiles = sUsesLicenses.Split(new char[] { ';' });
            foreach (string vFile in vFiles)
            {
                if (vList.Contains(vFile) == false)
                {
                    string sFilePath = sLicPath + "\\" + vFile;

                    if (File.Exists(sFilePath))
                    {
                        LoadFile(sFilePath);
                        // A name is kept whenever its file exists, even if the reader rejects it
                        // and LoadFile adds no node.
                        vList.Add(vFile);
                    }
                }
            }

            // With no surviving entry the stored list is reset to the placeholder "00000".
            if (vList.Count == 0)
            {
                sUsesLicenses = "00000";
            }
            else
            {
                sUsesLicenses = "";
                foreach (string vFile in vList)
                {
                    sUsesLicenses += vFile + ";";
                }
                sUsesLicenses = sUsesLicenses.TrimEnd(new char[] { ';' });
            }

            dsDb.UsedLicenses = sUsesLicenses;

            // A folder file is deleted when its last five characters are not a kept name, so kept
            // names must be exactly five characters long; with an empty kept list every file in
            // the folder is deleted.
            string[] vAllFiles = Directory.GetFiles(sLicPath);
            foreach (string vFile in vAllFiles)
            {
                string sFile = vFile.Substring(vFile.Length - 5);
                if (vList.Contains(sFile) == false)
                {
                    File.Delete(vFile);
                }
            }
        }

        /// <summary>
        /// Validates the file and, if the reader accepts it, adds a node that is marked, shown and
        /// selected as active when name, licensee and licence type all match
        /// LicenceHost.CurrentLicence; a rejected file adds nothing, and the result is true in
        /// either case.
        /// </summary>
        private bool LoadFile(string licence_file)
        {
            LicenceFile lc = LicenceHost.Instance.Application.Reader.CheckLicence(licence_file);

            if(lc != null)
            {
                bool actLic = false;
                if (LicenceHost.CurrentLicence != null)
                {
                    if (lc.Name == LicenceHost.CurrentLicence.Name &&
                        lc.Licensee == LicenceHost.CurrentLicence.Licensee &&
                        lc.LicenceType == LicenceHost.CurrentLicence.LicenceType) actLic = true;
                }
                AddNode(licence_file, lc, actLic, actLic);
            }

            return (true);
        }

        /// <summary>
        /// Adds a child of the root node for one licence, records its file path in htLicFiles, and
        /// optionally shows its details and selects it.
        /// </summary>
        private TreeNode AddNode(string db_file, LicenceFile file_content, bool show_content, bool active_driver)
        {
            TreeNode node = new TreeNode();
            node.Text = file_content.Name;
            node.ToolTipText = file_content.Name;
            node.Tag = file_content;

            // Before marking a new active node, the suffix is stripped from every existing node by
            // resetting its text to the plain name, so at most one node carries USED_STRING.
            if (active_driver)
            {
                foreach (TreeNode item in tvLicences.Nodes[0].Nodes)
                {
                    item.Text = (item.Tag as LicenceFile).Name;
                }

                node.ForeColor = Color.MediumBlue;
                node.Text += " " + USED_STRING;
            }

            // Set again so the tooltip includes the suffix added above.
            node.ToolTipText = node.Text;

            // Hashtable.Add throws on a repeated key, but each call here passes a newly created
            // node.
            htLicFiles.Add(node, db_file);
            tvLicences.Nodes[0].Nodes.Add(node);

            if (show_content)
            {
                LoadControl(file_content);
                // Setting SelectedNode raises AfterSelect, which loads the same details a second
                // time.
                tvLicences.SelectedNode = node;
            }

            return (node);
        }

        private void tvLicences_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (tvLicences.SelectedNode != null)
            {
                // The root node has no LicenceFile in Tag, so selecting it gives null and
                // LoadControl leaves the label unchanged.
                LicenceFile control = tvLicences.SelectedNode.Tag as LicenceFile;
                LoadControl(control);
            }
        }

        private void LoadControl(LicenceFile _control)
        {
            if (_control != null)
            {
                lLicensee.Text = _control.Name + "\n\n" + _control.Licensee + "\n\n" + _control.LicenceTypeName;
                toolTip.SetToolTip(lLicensee, lLicensee.Text);
            }
        }

        private void btAdd_Click(object sender, System.EventArgs e)
        {
            // Example: with 20 licences listed and debug mode off, the add is refused before any
            // dialog opens.
            if (!bDebugMode && tvLicences.Nodes[0].Nodes.Count >= LIC_COUNT)
            {
                Alert("Es können nicht mehr als " + LIC_COUNT + " Lizenzen hinzugefügt werden!");
                return;
            }

            // A new target file name is passed to LicenceForm, and the file at that path is
            // validated after the dialog closes.
            LicenceData lic_data = new LicenceData();
            lic_data.LicenceFile = lic_data.GetNewFileName();
            lic_data.AddedLicenceFileName = null;
            lic_data.DemoLicFile = null;

            LicenceFile lf = null;
            // Repeats the dialog until the reader accepts the file or the user cancels.
            while (lf == null)
            {
                LicenceForm dlg = new LicenceForm(LicenceHost.Instance.Application, lic_data);
                if (dlg.ShowDialog() == DialogResult.Cancel) return;

                lf = LicenceHost.Instance.Application.Reader.CheckLicence(lic_data.LicenceFile);
                if (lf == null)
                {
                    string appname = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
                    Alert("Die angegebene Lizenz ist keine gültige " + appname + "-Lizenz!");
                }
            }

            if (lf != null)
            {
                // An entry counts as a duplicate only when both number string and licence type
                // match; the same number with another type is accepted.
                foreach (TreeNode item in tvLicences.Nodes[0].Nodes)
                {
                    LicenceFile itemLic = item.Tag as LicenceFile;
                    if (itemLic != null && itemLic.NumberString.Equals(lf.NumberString))
                    {
                        if (itemLic.LicenceType.Equals(lf.LicenceType))
                        {
                            Alert("Die Lizenz wurde bereits hinzugefügt!");
                            return;
                        }
                    }
                }

                // Only the last five characters of the new path are appended, matching the names
                // LoadLicences keeps; if the list was the "00000" placeholder, it stays at the
                // front until LoadLicences drops it for having no file.
                sUsesLicenses += ";" + lic_data.LicenceFile.Substring(lic_data.LicenceFile.Length - 5);
                dsDb.UsedLicenses = sUsesLicenses;

                // The new node is shown and selected but not marked active.
                TreeNode tn = AddNode(lic_data.LicenceFile, lf, true, false);

                // In demo mode the new licence is activated at once and the dialog is closed.
                if (LicenceHost.Instance.DemoHandler.Enabled)
                {
                    string fileurl = htLicFiles[tn] as string;
                    use(fileurl);
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Rejects no selection, the root node and the node already marked in use; otherwise looks
        /// up the node's file, asks for confirmation, activates it and closes the dialog.
        /// </summary>
        private void btUse_Click(object sender, System.EventArgs e)
        {
            if (tvLicences.SelectedNode != null)
            {
                if (tvLicences.SelectedNode == tvLicences.Nodes[0])
                {
                    Alert("Keine Lizenz ausgewählt!");
                }
                else
                {
                    if (tvLicences.SelectedNode.Text.EndsWith(USED_STRING))
                    {
                        Alert("Die Lizenz wird bereits verwendet!");
                    }
                    else 
                    {
                        string sFileUrl = htLicFiles[tvLicences.SelectedNode] as string;
                        if (!string.IsNullOrEmpty(sFileUrl))
                        {
                            LicenceFile lf = tvLicences.SelectedNode.Tag as LicenceFile;
                            if (lf != null && DialogResult.Yes == Question("Möchten Sie die Lizenz " + lf.Name + " wirklich verwenden?"))
                            {
                                use(sFileUrl);

                                Dispose();
                            }
                        }
                    }
                }
            }
            else Alert("Keine Lizenz ausgewählt!");
        }

        private void use(string file)
        {
            // A licence whose number string is exactly "91" is refused before any file is touched.
            if (LicenceHost.Instance.Application.Reader.CheckLicence(file).NumberString.CompareTo("91") == 0)
            {
                Alert("Lizenz gesperrt!");
                return;
            }

            // The used-licence file is replaced by a copy of the chosen file.
            File.Delete(sLicFile);
            File.Copy(file, sLicFile);

            // Re-checking the copy with the load flag set makes it LicenceHost.CurrentLicence,
            // which LoadLicences then uses to decide which node gets the marker.
            LicenceHost.Instance.Application.Reader.CheckLicence(sLicFile, true);

            // Clearing and reloading must come after the re-check, or the previous licence would
            // keep the marker.
            tvLicences.Nodes[0].Nodes.Clear();
            LoadLicences();
            tvLicences.ExpandAll();

            // The host is notified last, after the file, the current licence and the tree are
            // updated.
            LicenceHost.Instance.OnLicenceChanged();
        }

        private void btDelete_Click(object sender, System.EventArgs e)
        {
            // In demo mode the delete button does nothing and shows no message.
            if (LicenceHost.Instance.DemoHandler.IsEnabled())
            {
                return;
            }

            if (tvLicences.SelectedNode != null)
            {
                if (tvLicences.SelectedNode == tvLicences.Nodes[0])
                {
                    Alert("Keine Lizenz ausgewählt!");
                }
                else if (tvLicences.SelectedNode.Text.EndsWith(USED_STRING))
                {
                    Alert("Die aktuell verwendete Lizenz kann nicht gelöscht werden");
                }
                else
                {
                    string sFileUrl = htLicFiles[tvLicences.SelectedNode] as string;
                    if (!string.IsNullOrEmpty(sFileUrl))
                    {
                        LicenceFile lf = tvLicences.SelectedNode.Tag as LicenceFile;
                        if (lf != null && DialogResult.Yes == Question("Möchten Sie die Lizenz " + lf.Name + " wirklich löschen?"))
                        {
                            // Only the file and the node are removed; the name stays in the stored
                            // list until LoadLicences next runs and drops it because the file is
                            // gone.
                            File.Delete(sFileUrl);
                            tvLicences.Nodes[0].Nodes.Remove(tvLicences.SelectedNode);
                        }
                    }
                }
            }
            else Alert("Keine Lizenz ausgewählt!");
        }

        /// <summary>
        /// Shows an error message box owned by this form and titled with the form's caption.
        /// </summary>
        private void Alert(string text)
        {
            MessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private DialogResult Question(string text)
        {
            return MessageBox.Show(this, text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void btClose_Click(object sender, System.EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Replaces the stored file of the selected licence with a file picked from disk, provided
        /// its number string matches, and then activates the stored file.
        /// </summary>
        private void btActualize_Click(object sender, EventArgs e)
        {
            if (tvLicences.SelectedNode != null)
            {
                LicenceFile curLicFile = tvLicences.SelectedNode.Tag as LicenceFile;
                // The list is re-read from the data source, and each listed file that exists and
                // whose licence number string equals the selected one is handled.
                sUsesLicenses = dsDb.UsedLicenses;

                string[] vFiles = sUsesLicenses.Split(new char[] { ';' });
                foreach (string vFile in vFiles)
                {
                    string sFilePath = sLicPath + "\\" + vFile;

                    if (System.IO.File.Exists(sFilePath))
                    {
                        LicenceFile vLicFile = LicenceHost.Instance.Application.Reader.CheckLicence(sFilePath);
                        if (vLicFile != null && curLicFile != null && vLicFile.NumberString.CompareTo(curLicFile.NumberString) == 0)
                        {
                            LicenceData lic_data = new LicenceData();
                            lic_data.LicenceFile = vFile;
                            lic_data.AddedLicenceFileName = null;
                            lic_data.DemoLicFile = null;

                            LicenceFile lf = null;
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Filter = LicenceHost.Instance.Application.ApplicationName + "-Lizenzdatei|*." + ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.FileExtension").ToString();
                            // The loop ends once any valid licence is chosen; on a number mismatch
                            // the stored file is left unchanged and only an alert is shown before
                            // use() runs.
                            while (lf == null)
                            {
                                if (dlg.ShowDialog() == DialogResult.Cancel) return;

                                lf = LicenceHost.Instance.Application.Reader.CheckLicence(dlg.FileName);
                                if (lf == null)
                                {
                                    string appname = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
                                    Alert("Die angegebene Lizenz ist keine gültige " + appname + "-Lizenz!");
                                    continue;
                                }
                                if (curLicFile.NumberString.CompareTo(lf.NumberString) == 0)
                                {
                                    File.Delete(sFilePath);
                                    File.Copy(dlg.FileName, sFilePath);
                                }
                                else
                                {
                                    Alert("Die angegebene Lizenznummer stimmt nicht mit der aktuellen Lizenz überein. Die Lizenz kann nicht aktualisiert werden!");                                    
                                }
                            }

                            use(sFilePath);
                        }
                    }
                }
            }

            return;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
                
			}
            // The data source is closed on every call, whether or not disposing is true, before
            // the base class disposes the form.
            dsDb.Close();
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Vorhandene Lizenzen:");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceManager));
            this.tvLicences = new System.Windows.Forms.TreeView();
            this.gradientPanel1 = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lLicensee = new System.Windows.Forms.Label();
            this.btClose = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btDelete = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btAdd = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.btUse = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btActualize = new de.allalia.Libraries.Components.Gradient.GradientButton();
            this.gradientPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvLicences
            // 
            this.tvLicences.BackColor = System.Drawing.Color.White;
            this.tvLicences.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvLicences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLicences.Location = new System.Drawing.Point(0, 0);
            this.tvLicences.Name = "tvLicences";
            treeNode1.Name = "root";
            treeNode1.Text = "Vorhandene Lizenzen:";
            this.tvLicences.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvLicences.ShowNodeToolTips = true;
            this.tvLicences.Size = new System.Drawing.Size(544, 346);
            this.tvLicences.TabIndex = 1;
            this.tvLicences.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvLicences_AfterSelect);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btActualize);
            this.gradientPanel1.Controls.Add(this.panel1);
            this.gradientPanel1.Controls.Add(this.btClose);
            this.gradientPanel1.Controls.Add(this.btDelete);
            this.gradientPanel1.Controls.Add(this.btAdd);
            this.gradientPanel1.Controls.Add(this.btUse);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.gradientPanel1.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.gradientPanel1.Location = new System.Drawing.Point(246, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(298, 346);
            this.gradientPanel1.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lLicensee);
            this.panel1.Location = new System.Drawing.Point(31, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 113);
            this.panel1.TabIndex = 1;
            // 
            // lLicensee
            // 
            this.lLicensee.AutoSize = true;
            this.lLicensee.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLicensee.Location = new System.Drawing.Point(0, 0);
            this.lLicensee.Name = "lLicensee";
            this.lLicensee.Padding = new System.Windows.Forms.Padding(10);
            this.lLicensee.Size = new System.Drawing.Size(146, 35);
            this.lLicensee.TabIndex = 0;
            this.lLicensee.Text = "Keine Lizenz geladen";
            // 
            // btClose
            // 
            this.btClose.Active = false;
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btClose.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.btClose.Location = new System.Drawing.Point(104, 303);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(182, 31);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Schließen";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btDelete
            // 
            this.btDelete.Active = false;
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDelete.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btDelete.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.btDelete.Location = new System.Drawing.Point(104, 168);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(182, 31);
            this.btDelete.TabIndex = 0;
            this.btDelete.Text = "Lizenz entfernen";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btAdd
            // 
            this.btAdd.Active = false;
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btAdd.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.btAdd.Location = new System.Drawing.Point(104, 205);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(182, 31);
            this.btAdd.TabIndex = 0;
            this.btAdd.Text = "Neue Lizenz hinzufügen";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btUse
            // 
            this.btUse.Active = false;
            this.btUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btUse.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btUse.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.btUse.Location = new System.Drawing.Point(104, 131);
            this.btUse.Name = "btUse";
            this.btUse.Size = new System.Drawing.Size(182, 31);
            this.btUse.TabIndex = 0;
            this.btUse.Text = "Lizenz verwenden";
            this.btUse.UseVisualStyleBackColor = true;
            this.btUse.Click += new System.EventHandler(this.btUse_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 1000;
            this.toolTip.ReshowDelay = 100;
            // 
            // btActualize
            // 
            this.btActualize.Active = false;
            this.btActualize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btActualize.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.btActualize.GradientColorTwo = System.Drawing.Color.FromArgb(102, 153, 204);
            this.btActualize.Location = new System.Drawing.Point(104, 242);
            this.btActualize.Name = "btActualize";
            this.btActualize.Size = new System.Drawing.Size(182, 31);
            this.btActualize.TabIndex = 2;
            this.btActualize.Text = "Lizenz aktualisieren";
            this.btActualize.UseVisualStyleBackColor = true;
            this.btActualize.Click += new System.EventHandler(this.btActualize_Click);
            // 
            // LicenceManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(544, 346);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.tvLicences);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 350);
            this.Name = "LicenceManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Lizenz-Manager";
            this.gradientPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
