/*
 * A Windows Forms dialog that runs either a small TCP server or a client, exchanging generated
 * table data in a two-step protocol. The server tab listens on a background task; each accepted
 * connection gets its own task, which reads one JSON line such as {"entries":3}, builds a table
 * with that many rows and writes it back as XML with an embedded schema. The client tab connects,
 * sends {"entries":1}, reads the reply until the connection ends, rebuilds the table and shows it
 * in a new grid window. Button enabled states mirror whether the server or client is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Data;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.network {
    public class NetworkManager : Form
    {
        /// <summary>
        /// Created inside RunServer on the background task and stopped from the UI thread by
        /// StopServer, so both threads touch it.
        /// </summary>
        private TcpListener serverListener;
        /// <summary>
        /// Cancelled by StopServer; the accept loop checks its token between polls.
        /// </summary>
        private CancellationTokenSource serverCts;
        private Task serverTask;
        /// <summary>
        /// Guards StopServer so that cancelling, stopping the listener and resetting the buttons
        /// happen only once per start.
        /// </summary>
        private bool serverRunning;
        /// <summary>
        /// Set by ClientStart_Click and closed by the client Stop and Reset handlers.
        /// </summary>
        private TcpClient client;

        public NetworkManager()
        {
            InitializeComponent();

            // Standardzustand setzen
            btnServerStop.Enabled = false;
            btnClientStop.Enabled = false;

            // Probes upward from 54000 on the loopback address; if 54000 is bound and 54001 is
            // free, the port box shows 54001.
            int freePort = FindNextFreePort(54000);

            Console.WriteLine(freePort > 0 ? $"Nächster freier Port: {freePort}" : "Kein freier Port gefunden");
            txtServerPort.Text = freePort.ToString();
        }
#region SERVER
        private void ServerStart_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtServerPort.Text, out int port))
            {
                MessageBox.Show("Ungültiger Port");
                return;
            }

            serverCts = new CancellationTokenSource();
            // RunServer runs on a pool thread, so the UI stays responsive while the listener
            // loops.
            serverTask = Task.Run(() => RunServer(port, serverCts.Token));
            serverRunning = true;
            btnServerStart.Enabled = false;
            btnServerStop.Enabled = true;
        }

        private void ServerStop_Click(object sender, EventArgs e)
        {
            StopServer();
        }

        private void ServerReset_Click(object sender, EventArgs e)
        {
            StopServer();
            txtServerPort.Text = "";
            btnServerStart.Enabled = true;
            btnServerStop.Enabled = false;
        }

        /// <summary>
        /// Polls Pending every 100 ms instead of blocking in AcceptTcpClient, so a cancelled token
        /// is noticed within about 100 ms even when no client connects.
        /// </summary>
        private void RunServer(int port, CancellationToken token)
        {
            try
            {
                serverListener = new TcpListener(IPAddress.Any, port);
                serverListener.Start();

                while (!token.IsCancellationRequested)
                {
                    if (!serverListener.Pending())
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    //hier wird der Client nur gestartet!!
                    TcpClient client = serverListener.AcceptTcpClient();
                    // Each connection is handled on its own task so the accept loop can keep
                    // polling while a reply is written.
                    Task.Run(() => HandleClient(client)); // 🔹 Verbindung in eigenem Task behandeln
                }
            }
            catch (Exception ex)
            {
                // The catch runs on the pool thread, so the message box is marshalled to the UI
                // thread with Invoke when needed.
                if (this.InvokeRequired)
                    this.Invoke(new Action(() => MessageBox.Show("Serverfehler: " + ex.Message)));
                else
                    MessageBox.Show("Serverfehler: " + ex.Message);
            }
        }

        private void HandleClient(TcpClient client)
        {
            using (NetworkStream ns = client.GetStream())
            using (StreamReader reader = new StreamReader(ns))
            using (StreamWriter writer = new StreamWriter(ns) { AutoFlush = true })
            {
                // The request must be a single newline-terminated line; the client's WriteLine
                // provides that terminator.
                string jsonRequest = reader.ReadLine();
                var requestData = JsonConvert.DeserializeObject<Dictionary<string, int>>(jsonRequest);

                // The request is accepted only when the parsed object holds an "entries" key with
                // a positive value; null or empty JSON, a missing key or zero all fall through to
                // the error reply.
                if (requestData != null && requestData.ContainsKey("entries") && requestData["entries"] > 0)
                {
                    int count = requestData["entries"];

                    // DataTable generieren
                    DataTable dt = GenerateDataTable(count);
                    // The XML is sent with no length prefix; the receiver reads until the
                    // connection ends, so the connection closing is what ends the message.
                    SendDataTable(client, dt); // 🔹 DataTable serialisieren und senden

                    Thread.Sleep(500);
                }
                else
                {
                    writer.WriteLine("{\"error\": \"Ungültige Anfrage\"}");
                }
            }
        }

        /// <summary>
        /// Rows are numbered from 1; count 3 gives (1, "Eintrag 1"), (2, "Eintrag 2"), (3, "Eintrag
        /// 3").
        /// </summary>
        private DataTable GenerateDataTable(int count)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));

            for (int i = 1; i <= count; i++)
            {
                dt.Rows.Add(i, $"Eintrag {i}");
            }

            return dt;
        }

        private void SendDataTable(TcpClient client, DataTable dt)
        {
            using (NetworkStream ns = client.GetStream())
            using (MemoryStream ms = new MemoryStream()) // 🔹 Datastream für Serialisierung
            {
                // DataTable.WriteXml throws when the table has no name, so an unnamed table is
                // given one first.
                if (string.IsNullOrEmpty(dt.TableName))
                    dt.TableName = "Daten";
                // WriteSchema puts the column definitions into the XML, so ReadXml on the client
                // restores the int and string columns without a separate schema.
                dt.WriteXml(ms, XmlWriteMode.WriteSchema); // 🔹 DataTable in Stream serialisieren

                // The whole table is serialized into memory first and then written to the socket
                // in one call.
                byte[] data = ms.ToArray();
                ns.Write(data, 0, data.Length); // 🔹 Daten senden
                ns.Flush(); // 🔹 Erzwingt sofortiges Senden

                Thread.Sleep(500);
            }
        }

        private void StopServer()
        {
            if (serverRunning)
            {
                // Cancelling first and then stopping the listener lets the polling loop exit on
                // its next check.
                serverCts?.Cancel();
                serverListener?.Stop();
                serverRunning = false;

                // StopServer may be reached from a non-UI thread, so the button updates go through
                // Invoke in that case.
                if (this.InvokeRequired)
                    this.Invoke(new Action(() => { btnServerStart.Enabled = true; btnServerStop.Enabled = false; }));
                else
                {
                    btnServerStart.Enabled = true;
                    btnServerStop.Enabled = false;
                }
            }
        }
        #endregion SERVER
        #region CLIENT
        private void ClientStart_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtClientPort.Text, out int port))
            {
                MessageBox.Show("Ungültiger Port");
                return;
            }
            string serverIp = txtClientHost.Text;

            try
            {
                // This constructor resolves the host and connects synchronously, throwing on
                // failure, which the catch below reports.
                client = new TcpClient(serverIp, port);

                if (client?.Connected == true)
                {
                    var stream = client.GetStream();
                    // UTF8Encoding(false) writes no byte-order mark, so the server's ReadLine
                    // yields plain JSON; leaveOpen true keeps the network stream usable after the
                    // writer is disposed, for ReceiveDataTable.
                    using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true) { AutoFlush = true })
                    {
                        string jsonRequest = JsonConvert.SerializeObject(new { entries = 1 });
                        writer.WriteLine(jsonRequest);
                    }

                    Thread.Sleep(200);

                    // Runs on the UI thread and blocks the dialog until the server finishes
                    // sending and the connection ends.
                    var dt = ReceiveDataTable(client);
                    ShowDataTable(dt);
                }
                else
                {
                    Console.WriteLine("Fehler: Keine Verbindung zum Server!");
                }

                btnClientStart.Enabled = false;
                btnClientStop.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Verbindungsfehler: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies 8 KB chunks into memory until Read returns 0, which happens only once the remote
        /// side ends the connection, then parses the buffered XML with its embedded schema.
        /// </summary>
        private DataTable ReceiveDataTable(TcpClient client)
        {
            using (NetworkStream ns = client.GetStream())
            using (MemoryStream ms = new MemoryStream()) // 🔹 Speicherbasierte Datenverarbeitung
            {
                byte[] buffer = new byte[8192]; // 🔹 8 KB Puffer
                int bytesRead;

                while ((bytesRead = ns.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, bytesRead);
                }

                // The memory stream sits at its end after the writes, so it is rewound before
                // ReadXml.
                ms.Seek(0, SeekOrigin.Begin); // 🔹 Stream zurücksetzen für Deserialisierung

                DataTable dt = new DataTable();
                dt.ReadXml(ms); // 🔹 Stream in DataTable umwandeln
                return dt;
            }
        }

        /// <summary>
        /// Each call opens a new non-modal window whose grid is bound directly to the received
        /// table.
        /// </summary>
        private void ShowDataTable(DataTable dt)
        {
            Form frm = new Form()
            {
                Text = "Empfangene Daten",
                Size = new Size(600, 400)
            };

            DataGridView grid = new DataGridView()
            {
                Dock = DockStyle.Fill,
                DataSource = dt
            };

            frm.Controls.Add(grid);
            frm.Show();
        }

        private void ClientStop_Click(object sender, EventArgs e)
        {
            client?.Close();
            btnClientStart.Enabled = true;
            btnClientStop.Enabled = false;
        }

        private void ClientReset_Click(object sender, EventArgs e)
        {
            client?.Close();
            txtClientHost.Text = "";
            txtClientPort.Text = "";
            btnClientStart.Enabled = true;
            btnClientStop.Enabled = false;
        }
        #endregion CLIENT
        /// <summary>
        /// Clears the gray "Servername" placeholder on focus so the user types into an empty box in
        /// normal text color.
        /// </summary>
        private void ClientHost_GotFocus(object sender, EventArgs e) {
            if (txtClientHost.Text == "Servername") {
                txtClientHost.Text = "";
                txtClientHost.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        // Wenn das Textfeld den Fokus verliert und leer ist, setze "Servername" wieder ein
        private void ClientHost_LostFocus(object sender, EventArgs e) {
            // Whitespace-only input counts as empty here and is replaced by the placeholder.
            if (string.IsNullOrWhiteSpace(txtClientHost.Text)) {
                txtClientHost.Text = "Servername";
                txtClientHost.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Same placeholder handling as for the host box, with "Port" as the hint text.
        /// </summary>
        private void ClientPort_GotFocus(object sender, EventArgs e) {
            if (txtClientPort.Text == "Port")
            {
                txtClientPort.Text = "";
                txtClientPort.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        // Wenn das Textfeld den Fokus verliert und leer ist, setze "Port" wieder ein
        private void ClientPort_LostFocus(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(txtClientPort.Text))
            {
                txtClientPort.Text = "Port";
                txtClientPort.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }

        #region UTIL: FindFreePort
        /// <summary>
        /// Prüft, ob ein Port verfügbar ist
        /// </summary>
        /// <param name="port">das Zu prüfende Port</param>
        /// <returns>true oder false</returns>
        public static bool IsPortAvailable(int port)
        {
            // Binds briefly to the loopback address only, so a port that is taken on another
            // interface can still be reported free.
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start(); // Falls das Port schon gebunden ist, wirft Start() eine Exception
                Console.WriteLine($"Port {port} ist verfügbar.");
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                Console.WriteLine($"Port {port} ist bereits belegt.");
                return false;
            }
        }

        /// <summary>
        /// Findet den nächsten verfügbaren Port ab einem gegebenen Startwert
        /// </summary>
        /// <param name="startPort">Start Port</param>
        /// <returns>den nächsten verfügbaren PORT (int)</returns>
        public static int FindNextFreePort(int startPort)
        {
            int port = startPort;
            // Ports are tested one by one in ascending order; the loop stops at the first free
            // port or at 65535.
            while (!IsPortAvailable(port) && port < 65535) // Bis zu Port 65535 prüfen
            {
                port++; // Einfach den Port hochzählen
            }

            return port <= 65535 ? port : -1; // -1 bedeutet, dass kein Port verfügbar ist
        }
        #endregion UTIL: FindFreePort

        // windows designer
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present, then lets the base form release its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-tab layout, server and client, each with a text box and Start/Stop/Reset
        /// buttons, and wires each button's Click to its handler; the client boxes start with their
        /// placeholder texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabServer = new System.Windows.Forms.TabPage();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.btnServerStart = new System.Windows.Forms.Button();
            this.btnServerStop = new System.Windows.Forms.Button();
            this.btnServerReset = new System.Windows.Forms.Button();
            this.tabClient = new System.Windows.Forms.TabPage();
            this.txtClientHost = new System.Windows.Forms.TextBox();
            this.txtClientPort = new System.Windows.Forms.TextBox();
            this.btnClientStart = new System.Windows.Forms.Button();
            this.btnClientStop = new System.Windows.Forms.Button();
            this.btnClientReset = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabServer.SuspendLayout();
            this.tabClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabServer);
            this.tabControl.Controls.Add(this.tabClient);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(293, 130);
            this.tabControl.TabIndex = 0;
            // 
            // tabServer
            // 
            this.tabServer.BackColor = System.Drawing.Color.White;
            this.tabServer.Controls.Add(this.txtServerPort);
            this.tabServer.Controls.Add(this.btnServerStart);
            this.tabServer.Controls.Add(this.btnServerStop);
            this.tabServer.Controls.Add(this.btnServerReset);
            this.tabServer.Location = new System.Drawing.Point(4, 25);
            this.tabServer.Name = "tabServer";
            this.tabServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabServer.Size = new System.Drawing.Size(285, 101);
            this.tabServer.TabIndex = 0;
            this.tabServer.Text = "Server";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(20, 20);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(100, 22);
            this.txtServerPort.TabIndex = 0;
            // 
            // btnServerStart
            // 
            this.btnServerStart.Location = new System.Drawing.Point(20, 60);
            this.btnServerStart.Name = "btnServerStart";
            this.btnServerStart.Size = new System.Drawing.Size(75, 23);
            this.btnServerStart.TabIndex = 1;
            this.btnServerStart.Text = "Start";
            this.btnServerStart.Click += new System.EventHandler(this.ServerStart_Click);
            // 
            // btnServerStop
            // 
            this.btnServerStop.Location = new System.Drawing.Point(101, 60);
            this.btnServerStop.Name = "btnServerStop";
            this.btnServerStop.Size = new System.Drawing.Size(75, 23);
            this.btnServerStop.TabIndex = 2;
            this.btnServerStop.Text = "Stop";
            this.btnServerStop.Click += new System.EventHandler(this.ServerStop_Click);
            // 
            // btnServerReset
            // 
            this.btnServerReset.Location = new System.Drawing.Point(182, 60);
            this.btnServerReset.Name = "btnServerReset";
            this.btnServerReset.Size = new System.Drawing.Size(75, 23);
            this.btnServerReset.TabIndex = 3;
            this.btnServerReset.Text = "Reset";
            this.btnServerReset.Click += new System.EventHandler(this.ServerReset_Click);

            // 
            // tabClient
            // 
            this.tabClient.BackColor = System.Drawing.Color.White;
            this.tabClient.Controls.Add(this.txtClientHost);
            this.tabClient.Controls.Add(this.txtClientPort);
            this.tabClient.Controls.Add(this.btnClientStart);
            this.tabClient.Controls.Add(this.btnClientStop);
            this.tabClient.Controls.Add(this.btnClientReset);
            this.tabClient.Location = new System.Drawing.Point(4, 25);
            this.tabClient.Name = "tabClient";
            this.tabClient.Padding = new System.Windows.Forms.Padding(3);
            this.tabClient.Size = new System.Drawing.Size(285, 101);
            this.tabClient.TabIndex = 1;
            this.tabClient.Text = "Client";
            // 
            // txtClientHost
            // 
            this.txtClientHost.Location = new System.Drawing.Point(20, 20);
            this.txtClientHost.Name = "txtClientHost";
            this.txtClientHost.Size = new System.Drawing.Size(156, 22);
            this.txtClientHost.TabIndex = 0;
            this.txtClientHost.Text = "Servername";

            // 
            // txtClientPort
            // 
            this.txtClientPort.Location = new System.Drawing.Point(187, 20);
            this.txtClientPort.Name = "txtClientPort";
            this.txtClientPort.Size = new System.Drawing.Size(70, 22);
            this.txtClientPort.TabIndex = 1;
            this.txtClientPort.Text = "Port";

            // 
            // btnClientStart
            // 
            this.btnClientStart.Location = new System.Drawing.Point(20, 60);
            this.btnClientStart.Name = "btnClientStart";
            this.btnClientStart.Size = new System.Drawing.Size(75, 23);
            this.btnClientStart.TabIndex = 2;
            this.btnClientStart.Text = "Start";
            this.btnClientStart.Click += new System.EventHandler(this.ClientStart_Click);
            // 
            // btnClientStop
            // 
            this.btnClientStop.Location = new System.Drawing.Point(101, 60);
            this.btnClientStop.Name = "btnClientStop";
            this.btnClientStop.Size = new System.Drawing.Size(75, 23);
            this.btnClientStop.TabIndex = 3;
            this.btnClientStop.Text = "Stop";
            this.btnClientStop.Click += new System.EventHandler(this.ClientStop_Click);
            // 
            // btnClientReset
            // 
            this.btnClientReset.Location = new System.Drawing.Point(182, 60);
            this.btnClientReset.Name = "btnClientReset";
            this.btnClientReset.Size = new System.Drawing.Size(75, 23);
            this.btnClientReset.TabIndex = 4;
            this.btnClientReset.Text = "Reset";
            this.btnClientReset.Click += new System.EventHandler(this.ClientReset_Click);
            // 
            // NetworkManager
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(293, 130);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NetworkManager";
            this.Text = "Netzwerkmodus";
            this.tabControl.ResumeLayout(false);
            this.tabServer.ResumeLayout(false);
            this.tabServer.PerformLayout();
            this.tabClient.ResumeLayout(false);
            this.tabClient.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// Controls created by InitializeComponent and used by the handlers above to read ports and
        /// host and to toggle button states.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabServer;
        private System.Windows.Forms.TabPage tabClient;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Button btnServerStart;
        private System.Windows.Forms.Button btnServerStop;
        private System.Windows.Forms.Button btnServerReset;
        private System.Windows.Forms.TextBox txtClientHost;
        private System.Windows.Forms.TextBox txtClientPort;
        private System.Windows.Forms.Button btnClientStart;
        private System.Windows.Forms.Button btnClientStop;
        private System.Windows.Forms.Button btnClientReset;
    }
}
