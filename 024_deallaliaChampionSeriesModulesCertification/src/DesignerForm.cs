/*
 * Lets the user lay out a certificate template. Each placed DocumentField is shown as a Label on a
 * page panel drawn at ZOOM pixels per millimetre, and fieldLabels maps every label back to its
 * field. Placing a field, dragging it and the controls of the "Ausgewähltes Feld" group all change
 * the DocumentField, and UpdateLabel rebuilds the label from it. A drag writes back only on
 * mouse-up. The template is replaced only through SetDocument, which disposes the old labels and
 * document before it shows the new fields. While an entry in the field list is selected, clicks on
 * the page or on a label place that field instead of selecting or dragging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using de.allalia.Certification.Components;
using de.allalia.Certification.IO;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Modules.Certification
{
    /// <summary>
    /// Der Urkunden-Designer: die druckbaren Felder (FieldIDs) werden auf der Seite platziert
    /// (Feld in der Liste wählen, auf die Seite klicken), verschoben (ziehen) und als
    /// Urkunden-Vorlage (Document) gespeichert, die die Urkunden-Dialoge drucken.
    /// </summary>
    public class DesignerForm : Form
    {
        /// <summary>
        /// Bildschirm-Pixel je Millimeter der Seite.
        /// </summary>
        private const float ZOOM = 3f;

        private readonly bool reducedVersion;
        /// <summary>
        /// Owned by the form. SetDocument replaces and disposes it, and Dispose releases it with
        /// the form. The Document property hands out this same instance.
        /// </summary>
        private Document document;

        /// <summary>
        /// Pairs each label on the page with the field it shows. Removing a field has to drop the
        /// field from document.Fields, this entry and the label together, as Remove_Click does.
        /// </summary>
        private readonly Dictionary<Label, DocumentField> fieldLabels = new Dictionary<Label, DocumentField>();
        /// <summary>
        /// The label with the border, whose field the group box edits. While it is null, gbField is
        /// disabled, so the Font, Color and Remove handlers can look it up in fieldLabels without a
        /// check.
        /// </summary>
        private Label selectedLabel;
        /// <summary>
        /// Cursor position inside the label at MouseDown, in label coordinates, used as the fixed
        /// grab point while dragging.
        /// </summary>
        private Point dragStart;
        private bool dragging;

        private ToolStrip tsMain;
        private Panel pLeft;
        private Label lFields;
        private ListBox lbFields;
        private Label lHint;
        private GroupBox gbField;
        private Button bFont;
        private Button bColor;
        private ComboBox cbAlign;
        private Button bRemove;
        private Panel pWork;
        private MousePanel page;

        /// <summary>
        /// Eintrag der Feldliste.
        /// </summary>
        private class FieldItem
        {
            public FieldItem(int id)
            {
                ID = id;
            }

            public int ID { get; }

            /// <summary>
            /// The ListBox shows each item through ToString, so the list shows field names while
            /// SelectedItem still carries the ID.
            /// </summary>
            public override string ToString()
            {
                return FieldIDs.GetName(ID);
            }
        }

        public DesignerForm(bool reducedVersion)
        {
            this.reducedVersion = reducedVersion;
            InitializeComponent();

            // Field IDs stay in the list after they are placed, so the same field can be placed
            // more than once.
            foreach (int id in FieldIDs.All)
            {
                // Die reduzierte Fassung kennt keine Mannschaftsurkunden.
                if (reducedVersion && FieldIDs.IsTeamField(id))
                    continue;
                lbFields.Items.Add(new FieldItem(id));
            }

            // Starting with an empty template means document is never null for the handlers.
            SetDocument(new Document());
        }

        /// <summary>
        /// Die bearbeitete Vorlage.
        /// </summary>
        public Document Document
        {
            get { return document; }
        }

        #region Layout

        /// <summary>
        /// Controls are added fill-first because WinForms docks in reverse order of the Controls
        /// collection. tsMain, added last, takes the top strip, pLeft the left side and pWork the
        /// rest. Inside pLeft, lbFields fills whatever the caption, hint and group box leave.
        /// </summary>
        private void InitializeComponent()
        {
            tsMain = new ToolStrip();
            tsMain.Items.Add(new ToolStripButton("Neu", null, New_Click));
            tsMain.Items.Add(new ToolStripButton("Öffnen...", null, Open_Click));
            tsMain.Items.Add(new ToolStripButton("Speichern", null, Save_Click));
            tsMain.Items.Add(new ToolStripButton("Speichern unter...", null, SaveAs_Click));
            tsMain.Items.Add(new ToolStripSeparator());
            tsMain.Items.Add(new ToolStripButton("Hintergrundbild...", null, Background_Click));
            tsMain.Items.Add(new ToolStripButton("Hintergrund entfernen", null, RemoveBackground_Click));
            tsMain.Items.Add(new ToolStripButton("Hoch-/Querformat", null, Orientation_Click));
            tsMain.Items.Add(new ToolStripSeparator());
            tsMain.Items.Add(new ToolStripButton("Vorschau", null, Preview_Click));

            lFields = new Label { Text = "Felder:", Dock = DockStyle.Top, Height = 20 };
            lbFields = new ListBox { Name = "lbFields", Dock = DockStyle.Fill, IntegralHeight = false };
            lHint = new Label
            {
                Text = "Feld wählen und auf die Seite klicken; platzierte Felder mit der Maus verschieben.",
                Dock = DockStyle.Bottom,
                Height = 48,
                ForeColor = Color.Gray
            };

            bFont = new Button { Text = "Schrift...", Location = new Point(8, 20), Size = new Size(90, 24), FlatStyle = FlatStyle.Flat };
            bFont.Click += Font_Click;
            bColor = new Button { Text = "Farbe...", Location = new Point(104, 20), Size = new Size(90, 24), FlatStyle = FlatStyle.Flat };
            bColor.Click += Color_Click;
            cbAlign = new ComboBox { Location = new Point(8, 50), Size = new Size(186, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbAlign.Items.AddRange(new object[] { "Linksbündig", "Zentriert", "Rechtsbündig" });
            cbAlign.SelectedIndexChanged += Align_SelectedIndexChanged;
            bRemove = new Button { Text = "Entfernen", Location = new Point(8, 78), Size = new Size(186, 24), FlatStyle = FlatStyle.Flat };
            bRemove.Click += Remove_Click;
            gbField = new GroupBox { Text = "Ausgewähltes Feld", Dock = DockStyle.Bottom, Height = 112, Enabled = false };
            gbField.Controls.AddRange(new Control[] { bFont, bColor, cbAlign, bRemove });

            pLeft = new Panel { Dock = DockStyle.Left, Width = 210, Padding = new Padding(4) };
            pLeft.Controls.Add(lbFields);
            pLeft.Controls.Add(lFields);
            pLeft.Controls.Add(lHint);
            pLeft.Controls.Add(gbField);

            page = new MousePanel
            {
                Name = "page",
                Location = new Point(20, 20),
                BackColor = Color.White,
                BackgroundImageLayout = ImageLayout.Stretch,
                BorderStyle = BorderStyle.FixedSingle
            };
            page.MouseClick += Page_MouseClick;

            pWork = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DarkGray };
            pWork.Controls.Add(page);

            Controls.Add(pWork);
            Controls.Add(pLeft);
            Controls.Add(tsMain);

            ClientSize = new Size(1000, 750);
            Name = "DesignerForm";
            Text = "Urkunden-Designer";
        }

        #endregion

        #region Vorlage

        private void SetDocument(Document doc)
        {
            // Disposing a label also takes it out of page.Controls.
            foreach (Label label in fieldLabels.Keys)
            {
                label.Dispose();
            }
            fieldLabels.Clear();
            // selectedLabel may already be disposed at this point; SelectField checks IsDisposed
            // before resetting its border.
            SelectField(null);

            // document is still null only on the first call from the constructor.
            document?.Dispose();
            document = doc;

            UpdatePage();
            foreach (DocumentField field in document.Fields)
            {
                AddLabel(field);
            }
            UpdateTitle();
        }

        private void UpdatePage()
        {
            // A 210 × 297 mm page gives a 630 × 891 pixel panel. Fractions of a pixel are cut off
            // by the int cast.
            page.Size = new Size((int)(document.PageSize.Width * ZOOM), (int)(document.PageSize.Height * ZOOM));
            // The page stretches the image (ImageLayout.Stretch), so a background of any pixel
            // size fills the whole page.
            page.BackgroundImage = document.Background;
        }

        private void UpdateTitle()
        {
            Text = "Urkunden-Designer - " + (document.FileName != null ? Path.GetFileName(document.FileName) : "Neue Vorlage");
        }

        /// <summary>
        /// Lädt die Vorlage aus der Datei.
        /// </summary>
        /// <returns>false, wenn die Datei nicht gelesen werden konnte.</returns>
        public bool OpenFile(string file)
        {
            // The file is loaded into a fresh Document so that a failed load leaves the open
            // template and its labels as they were.
            Document doc = new Document();
            if (!doc.Load(file))
            {
                doc.Dispose();
                return false;
            }
            SetDocument(doc);
            return true;
        }

        /// <summary>
        /// Speichert die Vorlage in die Datei.
        /// </summary>
        public void SaveFile(string file)
        {
            document.Save(file);
            UpdateTitle();
        }

        private static string DocumentRoot()
        {
            // A missing or empty configured path gives null, and the dialogs then open in their
            // default folder.
            string root = ApplicationProperties.GetPath(Document.DOCUMENT_ROOT);
            return String.IsNullOrEmpty(root) ? null : Path.GetFullPath(root);
        }

        private void New_Click(object sender, EventArgs e)
        {
            SetDocument(new Document());
        }

        private void Open_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = Document.FILTER, InitialDirectory = DocumentRoot() })
            {
                if (ofd.ShowDialog(this) == DialogResult.OK && !OpenFile(ofd.FileName))
                {
                    MessageBox.Show(this, "Datei konnte nicht geöffnet werden!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // A template without a file name has never been saved, so Save asks for a file first.
            if (document.FileName == null)
                SaveAs_Click(sender, e);
            else
                SaveFile(document.FileName);
        }

        private void SaveAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog { Filter = Document.FILTER, DefaultExt = Document.EXTENSION, InitialDirectory = DocumentRoot() })
            {
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    SaveFile(sfd.FileName);
                }
            }
        }

        private void Background_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Bilder (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    document.SetBackground(File.ReadAllBytes(ofd.FileName));
                    UpdatePage();
                }
            }
        }

        private void RemoveBackground_Click(object sender, EventArgs e)
        {
            document.SetBackground(null);
            UpdatePage();
        }

        private void Orientation_Click(object sender, EventArgs e)
        {
            // Swapping width and height switches between portrait and landscape. Placed fields
            // keep their millimetre coordinates and are not moved.
            document.PageSize = new SizeF(document.PageSize.Height, document.PageSize.Width);
            UpdatePage();
        }

        private void Preview_Click(object sender, EventArgs e)
        {
            document.CreatePreview(this);
        }

        #endregion

        #region Felder

        /// <summary>
        /// Klick auf die Seite: das in der Liste gewählte Feld wird dort platziert; ohne
        /// gewähltes Feld wird die Auswahl aufgehoben.
        /// </summary>
        private void Page_MouseClick(object sender, MouseEventArgs e)
        {
            FieldItem item = lbFields.SelectedItem as FieldItem;
            if (item == null)
            {
                SelectField(null);
                return;
            }

            // Converts the click from pixels to millimetres: a click at (300, 150) places the
            // field at X 100 mm and Y 50 mm. That point becomes the text anchor and the top of the
            // text.
            DocumentField field = new DocumentField(item.ID, e.X / ZOOM, e.Y / ZOOM);
            document.Fields.Add(field);
            SelectField(AddLabel(field));
            // Clearing the list selection ends placing mode, so the next press on a label selects
            // and drags it.
            lbFields.ClearSelected();
        }

        private Label AddLabel(DocumentField field)
        {
            Label label = new Label
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Padding = Padding.Empty,
                Margin = Padding.Empty,
                Cursor = Cursors.SizeAll
            };
            label.MouseDown += Label_MouseDown;
            label.MouseMove += Label_MouseMove;
            label.MouseUp += Label_MouseUp;
            label.MouseClick += Label_MouseClick;

            // The entry must exist before UpdateLabel, which looks the field up by label.
            fieldLabels.Add(label, field);
            page.Controls.Add(label);
            UpdateLabel(label);
            return label;
        }

        /// <summary>
        /// Text, Schrift und Lage des Labels nach dem Feld (Textanker X je nach Ausrichtung,
        /// Oberkante Y).
        /// </summary>
        private void UpdateLabel(Label label)
        {
            DocumentField field = fieldLabels[label];
            // Converts points to millimetres (25.4 / 72), then to pixels. A 12 pt font is 12 ×
            // 25.4 / 72 ≈ 4.23 mm, or about 12.7 pixels at ZOOM 3.
            float pixel = field.FontSize * 25.4f / 72f * ZOOM;
            label.Font = new Font(field.FontName, pixel, field.FontStyle, GraphicsUnit.Pixel);
            label.ForeColor = field.Color;
            label.Text = Document.PlaceHolder(field);
            // Location is set after Text and Font, so AnchorOffset uses the new auto-sized width.
            label.Location = new Point((int)(field.X * ZOOM - AnchorOffset(label, field)), (int)(field.Y * ZOOM));
        }

        /// <summary>
        /// Gives the distance from the label's left edge to its text anchor. A 120-pixel label
        /// gives 60 when centred, 120 when right-aligned and 0 when left-aligned. UpdateLabel
        /// subtracts it, and Label_MouseUp adds it back.
        /// </summary>
        private static float AnchorOffset(Label label, DocumentField field)
        {
            switch (field.Alignment)
            {
                case StringAlignment.Center:
                    return label.Width / 2f;
                case StringAlignment.Far:
                    return label.Width;
                default:
                    return 0f;
            }
        }

        private void SelectField(Label label)
        {
            if (selectedLabel != null && !selectedLabel.IsDisposed)
                selectedLabel.BorderStyle = BorderStyle.None;

            selectedLabel = label;
            gbField.Enabled = label != null;
            if (label != null)
            {
                label.BorderStyle = BorderStyle.FixedSingle;
                // The combo's entries follow StringAlignment's order Near, Center, Far (0, 1, 2).
                // Setting the index can raise Align_SelectedIndexChanged, which is why
                // selectedLabel is assigned above this line.
                cbAlign.SelectedIndex = (int)fieldLabels[label].Alignment;
                // Brings the selected label above overlapping labels so it gets the mouse.
                label.BringToFront();
            }
        }

        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            // Mit gewähltem Listenfeld ist der Klick ein Platzieren (Label_MouseClick).
            if (e.Button != MouseButtons.Left || lbFields.SelectedItem != null)
                return;

            SelectField((Label)sender);
            dragStart = e.Location;
            dragging = true;
        }

        private void Label_MouseMove(object sender, MouseEventArgs e)
        {
            // Only the label that took the MouseDown follows the mouse. WinForms captures the
            // mouse for it while the button is held, so moves outside the label still arrive here.
            if (!dragging || sender != selectedLabel)
                return;

            Label label = (Label)sender;
            // e is in label coordinates, and the label itself moves. Grabbed at (10, 5) with the
            // mouse now at (25, 5), the label moves 15 pixels right, which puts the cursor 10
            // pixels from its left edge again.
            label.Location = new Point(label.Left + e.X - dragStart.X, label.Top + e.Y - dragStart.Y);
        }

        private void Label_MouseUp(object sender, MouseEventArgs e)
        {
            if (!dragging)
                return;

            dragging = false;
            Label label = (Label)sender;
            DocumentField field = fieldLabels[label];
            // The position goes back to the field only here. For a centred label 60 pixels wide at
            // Left 270, the anchor is 270 + 30 = 300 pixels, which is 100 mm.
            field.X = (label.Left + AnchorOffset(label, field)) / ZOOM;
            field.Y = label.Top / ZOOM;
        }

        /// <summary>
        /// Ein Klick auf ein Label bei gewähltem Listenfeld platziert das neue Feld an dieser
        /// Stelle der Seite.
        /// </summary>
        private void Label_MouseClick(object sender, MouseEventArgs e)
        {
            if (lbFields.SelectedItem == null)
                return;

            Label label = (Label)sender;
            // Moves the click from label coordinates into page coordinates before handing it to
            // the page: a label at Left 100 clicked at X 20 gives 120.
            page.fireOnMouseClick(new MouseEventArgs(e.Button, e.Clicks, label.Left + e.X, label.Top + e.Y, e.Delta));
        }

        private void Font_Click(object sender, EventArgs e)
        {
            // Reachable only while gbField is enabled, which means selectedLabel is set.
            DocumentField field = fieldLabels[selectedLabel];
            using (FontDialog fd = new FontDialog())
            {
                fd.Font = field.CreateFont();
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    field.FontName = fd.Font.Name;
                    // SizeInPoints keeps FontSize in points whatever unit the dialog's font uses,
                    // which matches the point-to-pixel step in UpdateLabel.
                    field.FontSize = fd.Font.SizeInPoints;
                    field.FontStyle = fd.Font.Style;
                    UpdateLabel(selectedLabel);
                }
            }
        }

        private void Color_Click(object sender, EventArgs e)
        {
            DocumentField field = fieldLabels[selectedLabel];
            using (ColorDialog cd = new ColorDialog { Color = field.Color })
            {
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    field.Color = cd.Color;
                    UpdateLabel(selectedLabel);
                }
            }
        }

        private void Align_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the combo has no selection.
            if (selectedLabel == null || cbAlign.SelectedIndex < 0)
                return;

            // Der Textanker bleibt, das Label wandert um ihn.
            fieldLabels[selectedLabel].Alignment = (StringAlignment)cbAlign.SelectedIndex;
            UpdateLabel(selectedLabel);
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            // The selection is cleared first, which drops the border and disables the group box.
            // Then the field leaves the template and the map, and only then is the label disposed.
            Label label = selectedLabel;
            SelectField(null);
            document.Fields.Remove(fieldLabels[label]);
            fieldLabels.Remove(label);
            label.Dispose();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The template is disposed together with the form.
                document?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
