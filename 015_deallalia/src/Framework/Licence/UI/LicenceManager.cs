/*
 * Shows the licence files kept in a configured folder as a tree grouped by association, and lets
 * the user add, delete, refresh and activate them. The constructor reads two paths from
 * application properties, connects a LicenceDataSource and calls LoadLicences. LoadLicences reads
 * the semicolon-separated list of used licence names from the data source, builds tree nodes
 * through LoadFile and AddNode, writes the cleaned list back and deletes files that are not in it.
 * dictLicFiles maps licence nodes to their file paths for Use_Click and Delete_Click. Activation
 * copies the chosen file over the used-licence file, reloads the tree and notifies LicenceHost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using de.allalia.Framework.Licence.Data;
using Libs = de.allalia.Libraries.Properties;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.Framework.Licence.UI
{
	public class LicenceManager : Form
	{
		/// <summary>
		/// Upper bound on the root node's child count, which Add_Click checks unless debug mode is
		/// on.
		/// </summary>
		private const int LIC_COUNT = 20;
		/// <summary>
		/// Suffix appended to the text of the node matching LicenceHost.CurrentLicence; Use_Click
		/// and Delete_Click detect the active licence only by this suffix, so the node text must
		/// keep ending with it.
		/// </summary>
		private const string USED_STRING = "(verwendet)";
		private readonly LicenceDataSource dsDb;
		/// <summary>
		/// sLicPath is the folder scanned for licence files; sLicFile is the target path that Use
		/// overwrites with the chosen licence.
		/// </summary>
		private readonly string sLicPath, sLicFile;
		/// <summary>
		/// Set to false in the constructor; when true it lifts the LIC_COUNT limit and makes the
		/// form resizable.
		/// </summary>
		private readonly bool bDebugMode;
		/// <summary>
		/// Semicolon-separated list of entries that each match the last five characters of a
		/// licence file path, kept in step with dsDb.UsedLicenses.
		/// </summary>
		private string sUsesLicenses;

		private System.ComponentModel.IContainer components;

		private GradientButton btUse;
		private System.Windows.Forms.TreeView tvLicences;
		private de.allalia.Libraries.Components.Gradient.GradientPanel gradientPanel1;
		private System.Windows.Forms.Panel panel1;
		private de.allalia.Libraries.Components.Gradient.GradientButton btClose;
		private de.allalia.Libraries.Components.Gradient.GradientButton btDelete;
		private de.allalia.Libraries.Components.Gradient.GradientButton btAdd;
		private System.Windows.Forms.Label lLicensee;
		private System.Windows.Forms.ToolTip toolTip;
		private de.allalia.Libraries.Components.Gradient.GradientButton btRefresh;
		/// <summary>
		/// Filled only by AddNode; a node can be added only once, because Dictionary.Add throws on
		/// a duplicate key.
		/// </summary>
		private readonly Dictionary<TreeNode, string> dictLicFiles = new Dictionary<TreeNode, string>();

		public LicenceManager()
		{
			InitializeComponent();

			// Both paths must be set before LoadLicences runs, since it builds every file path
			// from sLicPath.
			this.sLicPath = ((Libs.ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.Path")).ToString());
			this.sLicFile = ((Libs.ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.UsedLicence")).ToString());
			this.bDebugMode = false;

			dsDb = new LicenceDataSource();
			dsDb.Connect();

			// Sorted keeps nodes inserted later by Add_Click in order; the explicit Sort orders
			// the tree built during loading.
			tvLicences.Sorted = true;

			LoadLicences();

			tvLicences.Sort();

			if(this.bDebugMode)
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.MaximizeBox = true;
			}
		}

		/// <summary>
		/// Runs the add dialog before the manager is visible, then shows the manager modally; owner
		/// reaches Add_Click only as the unused sender, and ShowDialog gets no owner.
		/// </summary>
		public void AddLicence(IWin32Window owner)
		{
			Add_Click(owner, new EventArgs());
			ShowDialog();
		}

		/// <summary>
		/// Rebuilds the tree from dsDb.UsedLicenses. For example, "12345;23456;12345;34567" with no
		/// file for 34567 loads 12345 and 23456 once each, stores "12345;23456" and then deletes
		/// every file in sLicPath whose path does not end in one of those two. When nothing loads,
		/// the stored value becomes "00000".
		/// </summary>
		private void LoadLicences()
		{
			sUsesLicenses = dsDb.UsedLicenses;

			List<string> usedLicences = new List<string>();

			// Duplicates in the stored list are skipped, and names whose file is missing are
			// dropped from the rewritten list.
			foreach (string usedLicence in sUsesLicenses.Split(';'))
			{
				if (!usedLicences.Contains(usedLicence))
				{
					string file = (sLicPath + "\\" + usedLicence);

					if (File.Exists(file))
					{
						LoadFile(file);

						usedLicences.Add(usedLicence);
					}
				}
			}

			if (usedLicences.Count == 0)
			{
				sUsesLicenses = "00000";
			}
			else
			{
				sUsesLicenses = "";
				foreach (string usedLicence in usedLicences)
				{
					sUsesLicenses += usedLicence + ";";
				}
				sUsesLicenses = sUsesLicenses.TrimEnd(';');
			}

			dsDb.UsedLicenses = sUsesLicenses;

			// Files are matched by the last five characters of their full path, so a file survives
			// only if its name ends with a listed entry.
			foreach (string licFile in Directory.GetFiles(sLicPath))
			{
				if(! usedLicences.Contains(licFile.Substring(licFile.Length - 5)))
				{
					File.Delete(licFile);
				}
			}
		}

		/// <summary>
		/// Adds a node only when the reader accepts the file; rejected files are skipped silently,
		/// and the method returns true in every case.
		/// </summary>
		private bool LoadFile(string licence_file)
		{
			LicenceFile licenceFile = LicenceHost.Instance.Application.Reader.CheckLicence(licence_file);
	        
			if(licenceFile != null)
			{
				// A licence counts as active when its name, licensee and type all equal those of
				// LicenceHost.CurrentLicence; the active licence is both highlighted and shown in
				// the detail label.
				bool active_driver = 
					(LicenceHost.CurrentLicence != null && (licenceFile.Name == LicenceHost.CurrentLicence.Name && licenceFile.Licensee == LicenceHost.CurrentLicence.Licensee && licenceFile.LicenceType == LicenceHost.CurrentLicence.LicenceType));

                AddNode(licence_file, licenceFile, active_driver, active_driver);
			}

			return (true);
		}

        /// <summary>
        /// Places the licence under its association node, which is created on first use.
        /// show_content fills the detail label and selects the node; active_driver colours the node
        /// blue, adds USED_STRING and expands the association node.
        /// </summary>
        private TreeNode AddNode(string db_file, LicenceFile licenceFile, bool show_content, bool active_driver)
        {
            TreeNode node = this.GetAssociationNode(this.tvLicences, licenceFile.Association);

            TreeNode tn = new TreeNode
            {
                Text = licenceFile.Name,
                ToolTipText = licenceFile.Name,
                Tag = licenceFile
            };

            if (active_driver)
            {
                tn.ForeColor = Color.MediumBlue;
                tn.Text += " " + USED_STRING;
                node.Expand();
            }

            node.Nodes.Add(tn);
            dictLicFiles.Add(tn, db_file);

            if (show_content)
            {
                LoadControl( licenceFile );
                this.tvLicences.SelectedNode = tn;
            }
            return (tn);
        }

		/// <summary>
		/// Searches only the direct children of the root by exact text and appends a new node when
		/// none matches, so each association text gets a single node.
		/// </summary>
		private TreeNode GetAssociationNode(TreeView tree, string association)
		{
			foreach (TreeNode tn in tree.Nodes[0].Nodes)
			{
				if(tn.Text == association)
				{
					return(tn);
				}
			}

			TreeNode new_node = new TreeNode(association);

			tree.Nodes[0].Nodes.Add(new_node);
			new_node.Collapse();

			return(new_node);
		}

		private void Licences_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(this.tvLicences.SelectedNode != null)
			{
				// Root and association nodes carry no LicenceFile tag, so item is null for them
				// and LoadControl leaves the label unchanged.
				LicenceFile item = this.tvLicences.SelectedNode.Tag as LicenceFile;

				LoadControl( item );
			}
		}

		private void LoadControl( LicenceFile licenceFile  )
		{
			if( licenceFile != null )
			{
				// Name, licensee and the converter's display name for type and association are
				// separated by blank lines; the tooltip repeats the full text.
				this.lLicensee.Text =	licenceFile.Name      + "\n\n" +
										licenceFile.Licensee  + "\n\n" +
										licenceFile.Converter.ToName(licenceFile.LicenceType, licenceFile.Association);
				toolTip.SetToolTip(this.lLicensee, this.lLicensee.Text);
			}
		}
		/// <summary>
		/// Repeats the licence dialog until the reader accepts the file written to ld.LicenceFile
		/// or the user cancels. A licence whose NumberString, type and association match a tagged
		/// child of the root is refused. Otherwise the last five characters of its path are
		/// appended to the used list, the list is stored, and the node is added and selected
		/// without the active marker.
		/// </summary>
		private void Add_Click(object sender, EventArgs e)
		{
			if(!this.bDebugMode && this.tvLicences.Nodes[0].Nodes.Count >= LIC_COUNT)
			{
				Alert("Es können nicht mehr als " + LIC_COUNT.ToString() + " Lizenzen hinzugefügt werden!");
				return;
			}

			LicenceData ld = new LicenceData();
			ld.LicenceFile = ld.GetNewFileName();
			ld.AddedLicenceFileName = null;
			ld.DemoLicFile = null;

			LicenceFile newLicence = null;

			while(newLicence == null)
			{
				using (LicenceForm form = new LicenceForm(LicenceHost.Instance.Application, ld))
				{
					if (form.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
				}

				newLicence = LicenceHost.Instance.Application.Reader.CheckLicence(ld.LicenceFile);
				if (newLicence == null)
				{
					string appName = Libs.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
					Alert("Die angegebene Lizenz ist keine gültige " + appName + "-Lizenz!");

				}

			}

			if( newLicence != null )
            {
                 foreach(TreeNode tn in this.tvLicences.Nodes[0].Nodes)
					{
						LicenceFile lic = tn.Tag as LicenceFile;

						if(lic != null && lic.NumberString.Equals(newLicence.NumberString))
						{
							if(lic.LicenceType.Equals(newLicence.LicenceType) && lic.Association.Equals(newLicence.Association))
							{
								Alert("Die Lizenz wurde bereits hinzugefügt!");
                                return;
							}
						}
					}

                // The leading semicolon keeps the format that LoadLicences splits on.
                this.sUsesLicenses += ";" + ld.LicenceFile.Substring(ld.LicenceFile.Length-5);

                this.dsDb.UsedLicenses = this.sUsesLicenses;

                this.AddNode( ld.LicenceFile, newLicence, true, false );
            }
		}

		/// <summary>
		/// Refuses the root node and any node already marked with USED_STRING, and does nothing for
		/// nodes without a file entry, such as association nodes. After confirmation it activates
		/// the file and closes the form.
		/// </summary>
		private void Use_Click(object sender, EventArgs e)
		{
			if(this.tvLicences.SelectedNode != null)
			{

				if(this.tvLicences.SelectedNode == this.tvLicences.Nodes[0])
				{
					this.Alert("Keine Lizenz ausgewählt!");
					return;
				}

				if(this.tvLicences.SelectedNode.Text.EndsWith(USED_STRING))
				{
					this.Alert("Die Lizenz wird bereits verwendet!");
					return;
				}

				this.dictLicFiles.TryGetValue(this.tvLicences.SelectedNode, out string file);

				if(!string.IsNullOrEmpty(file))
				{
					LicenceFile licence = this.tvLicences.SelectedNode.Tag as LicenceFile;

					if(licence != null && DialogResult.Yes == this.Question("Möchten Sie die Lizenz " + licence.Name + " wirklich verwenden?"))
					{
						this.Use(file);
						this.Close();
					}
				}
			}
			else
			{
				this.Alert("Keine Lizenz ausgewählt!");
			}
		}

		/// <summary>
		/// Refuses a licence whose NumberString is exactly "91"; otherwise it replaces sLicFile
		/// with a copy of the chosen file.
		/// </summary>
		private void Use(string file)
		{
			if(LicenceHost.Instance.Application.Reader.CheckLicence(file).NumberString.CompareTo("91") == 0)
			{
				Alert("Lizenz gesperrt!");
				return;
			}
			// The target is deleted first because File.Copy without the overwrite flag fails when
			// the target exists.
			File.Delete(this.sLicFile);
			File.Copy(file, this.sLicFile);

			LicenceHost.Instance.Application.Reader.CheckLicence(this.sLicFile, true); // damit CurrentLicence gesetzt ist!

			// Clearing and reloading makes LoadLicences compare every node against the new
			// CurrentLicence again; OnLicenceChanged is raised only after the tree is rebuilt.
			this.tvLicences.Nodes[0].Nodes.Clear();
			this.LoadLicences();
			this.tvLicences.ExpandAll();

			LicenceHost.Instance.OnLicenceChanged();
		}

		/// <summary>
		/// Uses the same selection checks as Use_Click but protects the active licence. Only the
		/// file is deleted here, so the stored used list keeps its name until the next LoadLicences
		/// finds the file missing.
		/// </summary>
		private void Delete_Click(object sender, EventArgs e)
		{
			if(this.tvLicences.SelectedNode != null)
			{
				if(this.tvLicences.SelectedNode == this.tvLicences.Nodes[0])
				{
					this.Alert("Keine Lizenz ausgewählt!");
					return;
				}

				if(this.tvLicences.SelectedNode.Text.EndsWith(USED_STRING))
				{
					this.Alert("Die aktuell verwendete Lizenz kann nicht gelöscht werden");
					return;
				}

				this.dictLicFiles.TryGetValue(this.tvLicences.SelectedNode, out string file);

				if(!string.IsNullOrEmpty(file))
				{
					LicenceFile licence = this.tvLicences.SelectedNode.Tag as LicenceFile;

					if(licence != null && DialogResult.Yes == this.Question("Möchten Sie die Lizenz " + licence.Name + " wirklich löschen?"))
					{
						File.Delete(file);
						this.tvLicences.Nodes[0].Nodes.Remove(this.tvLicences.SelectedNode);
					}
				}

			}
			else
			{
				this.Alert("Keine Lizenz ausgewählt!");
			}
		}

		private void Alert(string text)
		{
			MessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		private DialogResult Question(string text)
		{
			return(MessageBox.Show(this, text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
		}

		private void Close_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Looks for a used licence file whose number string equals that of the selected licence,
		/// then asks for a replacement until the reader accepts one or the user cancels. A
		/// replacement with the same number string is copied over the existing file, and Use then
		/// activates it.
		/// </summary>
		private void Refresh_Click(object sender, EventArgs e)
		{
			if(this.tvLicences.SelectedNode != null)
			{
				LicenceFile item = this.tvLicences.SelectedNode.Tag as LicenceFile;

				this.sUsesLicenses = dsDb.UsedLicenses;

				foreach (string usedLicense in this.sUsesLicenses.Split(';'))
				{
					string file = (this.sLicPath + "\\" + usedLicense);

					if (File.Exists(file))
					{
						LicenceFile usedLic = LicenceHost.Instance.Application.Reader.CheckLicence(file);

						if( usedLic != null && item != null && usedLic.NumberString.CompareTo(item.NumberString) == 0)
						{
							LicenceFile newLic = null;

							// The filter limits the dialog to the licence extension read from
							// application properties.
							OpenFileDialog ofd = new OpenFileDialog
							{
								Filter = LicenceHost.Instance.Application.ApplicationName + "-Lizenzdatei|*." + Libs.ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.FileExtension").ToString()
							};

                            while (newLic == null)
							{
								if (ofd.ShowDialog() == DialogResult.Cancel)
								{
									return;
								}

								newLic = LicenceHost.Instance.Application.Reader.CheckLicence(ofd.FileName);
								if(newLic == null)
								{
									string appName = Libs.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
									Alert("Die angegebene Lizenz ist keine gültige " + appName + "-Lizenz!");
									continue;
								}

								if(item.NumberString.CompareTo(newLic.NumberString) == 0)
                                {
								    File.Delete(file);
								    File.Copy(ofd.FileName, file);
                                    continue;
                                }
								Alert("Die angegebene Lizenznummer stimmt nicht mit der aktuellen Lizenz überein. Die Lizenz kann nicht aktualisiert werden!");

							}

							this.Use(file);
						}
					}
				}
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			this.dsDb.Close();

			this.toolTip.RemoveAll();
			this.toolTip.Dispose();

			base.Dispose( disposing );
		}

		#region Vom Designer generierter Code
		/// <summary>
		/// The tree starts with a single root node under which every association node is added; the
		/// button panel is docked to the right of it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			TreeNode treeNode = new TreeNode("Vorhandene Lizenzen:");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceManager));
			this.tvLicences = new System.Windows.Forms.TreeView();
			this.gradientPanel1 = new de.allalia.Libraries.Components.Gradient.GradientPanel();
			this.btRefresh = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lLicensee = new System.Windows.Forms.Label();
			this.btClose = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btDelete = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btAdd = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btUse = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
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
			treeNode.Name = "root";
			treeNode.Text = "Vorhandene Lizenzen:";
			this.tvLicences.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode});
			this.tvLicences.ShowNodeToolTips = true;
			this.tvLicences.Size = new System.Drawing.Size(734, 361);
			this.tvLicences.TabIndex = 1;
			this.tvLicences.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Licences_AfterSelect);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.btRefresh);
			this.gradientPanel1.Controls.Add(this.panel1);
			this.gradientPanel1.Controls.Add(this.btClose);
			this.gradientPanel1.Controls.Add(this.btDelete);
			this.gradientPanel1.Controls.Add(this.btAdd);
			this.gradientPanel1.Controls.Add(this.btUse);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.gradientPanel1.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.gradientPanel1.Location = new System.Drawing.Point(374, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Size = new System.Drawing.Size(360, 361);
			this.gradientPanel1.TabIndex = 2;
			// 
			// btRefresh
			// 
			this.btRefresh.Active = false;
			this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btRefresh.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btRefresh.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btRefresh.Location = new System.Drawing.Point(166, 242);
			this.btRefresh.Name = "btRefresh";
			this.btRefresh.Size = new System.Drawing.Size(182, 31);
			this.btRefresh.TabIndex = 2;
			this.btRefresh.Text = "Lizenz aktualisieren";
			this.btRefresh.UseVisualStyleBackColor = true;
			this.btRefresh.Click += new System.EventHandler(this.Refresh_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lLicensee);
			this.panel1.Location = new System.Drawing.Point(17, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(331, 113);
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
			this.lLicensee.UseMnemonic = false;
			// 
			// btClose
			// 
			this.btClose.Active = false;
			this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btClose.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btClose.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btClose.Location = new System.Drawing.Point(166, 318);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(182, 31);
			this.btClose.TabIndex = 0;
			this.btClose.Text = "Schließen";
			this.btClose.UseVisualStyleBackColor = true;
			this.btClose.Click += new System.EventHandler(this.Close_Click);
			// 
			// btDelete
			// 
			this.btDelete.Active = false;
			this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btDelete.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btDelete.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btDelete.Location = new System.Drawing.Point(166, 168);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(182, 31);
			this.btDelete.TabIndex = 0;
			this.btDelete.Text = "Lizenz entfernen";
			this.btDelete.UseVisualStyleBackColor = true;
			this.btDelete.Click += new System.EventHandler(this.Delete_Click);
			// 
			// btAdd
			// 
			this.btAdd.Active = false;
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btAdd.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btAdd.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btAdd.Location = new System.Drawing.Point(166, 205);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(182, 31);
			this.btAdd.TabIndex = 0;
			this.btAdd.Text = "Neue Lizenz hinzufügen";
			this.btAdd.UseVisualStyleBackColor = true;
			this.btAdd.Click += new System.EventHandler(this.Add_Click);
			// 
			// btUse
			// 
			this.btUse.Active = false;
			this.btUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btUse.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btUse.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
			this.btUse.Location = new System.Drawing.Point(166, 131);
			this.btUse.Name = "btUse";
			this.btUse.Size = new System.Drawing.Size(182, 31);
			this.btUse.TabIndex = 0;
			this.btUse.Text = "Lizenz verwenden";
			this.btUse.UseVisualStyleBackColor = true;
			this.btUse.Click += new System.EventHandler(this.Use_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 100;
			// 
			// LicenceManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(734, 361);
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
