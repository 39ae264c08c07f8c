/*
 * Talks to a machine that answers short control-byte commands and sends shot records as
 * fixed-width ASCII blocks framed by SOH and EOT. GetSerialPort sets a 10-second read timeout that
 * every blocking ReadByte below relies on. Connect and SendSettings send commands and read single
 * reply bytes; SendSettings also drains pending output before and after writing the settings.
 * ReceiveShot waits for the next byte, parses one SOH block into shots numbered from iCurrentShot,
 * and writes FF, CR after EOT. iCurrentShot carries over between calls and is reset by
 * SendSettings and Disconnect.
 */
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.MachineCom.Gui;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;

namespace de.allalia.Libraries.MachineCom.Adapter
{
    class RikaAdapter : IMachineAdapter
    {
        private readonly ReadingDialog readingDialog;
        private const int D0 = 0xD0;
        private const int D1 = 0xD1;
        private const int D2 = 0xD2;
        private const int D3 = 0xD3;
        private const int D4 = 0xD4;
        private const int D5 = 0xD5;
        private const int SYN = 0x16;
        private const int SOH = 0x01;
        private const int EOT = 0x04;
        private const int FF = 0x0C;
        private const int BS = 0x08;
        private const int ESC = 0x1B;
        private const int CR = 0x0D;
        private const int ACK = 0x06;
        private const int NUL_NO_DATA = 0x00;
        private const int NUL_NOT_COMMITTED = 0x00;

        /// <summary>
        /// Running count of received shot records across ReceiveShot calls, used as the base for
        /// shot numbers.
        /// </summary>
        private int iCurrentShot = 0;

        XShot shot = null;

        public RikaAdapter(ReadingDialog readingDialog)
        {
            this.readingDialog = readingDialog;
        }

        public SerialPort GetSerialPort(MachineConfig machineConfig)
        {
            // The port is created closed at 9600 baud, 8N1, with DTR and RTS off. The 10000 ms
            // ReadTimeout makes each ReadByte wait at most 10 seconds before throwing
            // TimeoutException.
            return new SerialPort
            {
                PortName = machineConfig.PortName,
                Encoding = System.Text.Encoding.ASCII,
                Handshake = System.IO.Ports.Handshake.None,
                BaudRate = 9600,
                DataBits = 8,
                DtrEnable = false,
                RtsEnable = false,
                Parity = Parity.None,
                ReadTimeout = 10000
            };
        }

        /// <summary>
        /// Sends D1, CR and consumes three reply bytes without checking them. A silent machine
        /// makes Connect throw TimeoutException once the read timeout expires.
        /// </summary>
        public bool Connect(SerialPort serialport)
        {
            serialport.Write(new byte[] { RikaAdapter.D1, CR }, 0, 2);
            serialport.ReadByte();
            serialport.ReadByte();
            serialport.ReadByte();
            return true;
        }

        public bool SendSettings(MachineConfig machineConfig, SerialPort serialport)
        {
            if (!serialport.IsOpen)
            {
                readingDialog.SetInfoMessage("Einstellungen konnten nicht an Maschine gesendet werden - Comport nicht geöffnet!", Color.Red);
                return false;
            }

            try
            {
                ASCIIEncoding ascii = new ASCIIEncoding();
                byte[] buffer;
                string sSerialinput = String.Empty;

                // Drain step: SYN, CR is sent and whatever is already buffered is read. While
                // anything came back, FF, CR and SYN, CR are sent again. ReadExisting does not
                // wait, so the loop ends the first time the buffer is empty at the moment of
                // reading.
                serialport.Write(new byte[] { RikaAdapter.SYN, RikaAdapter.CR }, 0, 2);
                sSerialinput = serialport.ReadExisting();
                while (sSerialinput.Length > 0)
                {
                    serialport.Write(new byte[] { RikaAdapter.FF, RikaAdapter.CR }, 0, 2);
                    serialport.Write(new byte[] { RikaAdapter.SYN, RikaAdapter.CR }, 0, 2);
                    sSerialinput = serialport.ReadExisting();
                }

                // From here on, each command is followed by one ReadByte that consumes its reply
                // byte unchecked. A timeout lands in the catch and the method returns false.
                serialport.Write(new byte[] { RikaAdapter.D0, RikaAdapter.CR }, 0, 2);
                serialport.ReadByte();

                // Shot numbering restarts whenever new settings are sent.
                iCurrentShot = 0;

                //Number of events (001 - 999 max)
                buffer = new byte[] { RikaAdapter.ESC, 0x53,
                    ascii.GetBytes(machineConfig.ShotCount.ToString("000"))[0],
                    ascii.GetBytes(machineConfig.ShotCount.ToString("000"))[1],
                    ascii.GetBytes(machineConfig.ShotCount.ToString("000"))[2],
                    RikaAdapter.CR };
                // ShotCount is sent as three zero-padded digits, so 20 becomes "020". A count of
                // 1000 formats as "1000", and only "100" is sent.
                serialport.Write(buffer, 0, 6);
                serialport.ReadByte();

                // 10th of seconds para
                buffer = new byte[] { RikaAdapter.ESC, 0x54, 0x31, 0x30, 0x30, 0x30, RikaAdapter.CR };
                serialport.Write(buffer, 0, 7);
                serialport.ReadByte();

                // Recoil-shock as a fraction of požismek (no shock, 1/10, 2/10)
                buffer = new byte[] { RikaAdapter.ESC, 0x46, 0x31, 0x30, RikaAdapter.CR };
                serialport.Write(buffer, 0, 5);
                serialport.ReadByte();

                // Number of shots to print
                buffer = new byte[] { RikaAdapter.ESC, 0x55, (byte)machineConfig.ShotsPerCard.ToString("X")[0], 0x0D };
                // ShotsPerCard is sent as the first character of its uppercase hex form, so 12
                // becomes 'C' and 16 becomes '1'.
                serialport.Write(buffer, 0, 4);
                serialport.ReadByte();

                // 12 point deposition mode
                buffer = new byte[] { RikaAdapter.ESC, 0x5A, 0x33, RikaAdapter.CR };
                serialport.Write(buffer, 0, 4);
                serialport.ReadByte();

                // Same D1 command and three unchecked reply bytes as in Connect.
                serialport.Write(new byte[] { RikaAdapter.D1, CR }, 0, 2);
                serialport.ReadByte();
                serialport.ReadByte();
                serialport.ReadByte();

                // A second drain clears any output produced while the settings were applied.
                sSerialinput = String.Empty;
                serialport.Write(new byte[] { RikaAdapter.SYN, RikaAdapter.CR }, 0, 2);
                sSerialinput = serialport.ReadExisting();

                while (sSerialinput.Length > 0)
                {
                    serialport.Write(new byte[] { RikaAdapter.FF, RikaAdapter.CR }, 0, 2);
                    serialport.Write(new byte[] { RikaAdapter.SYN, RikaAdapter.CR }, 0, 2);
                    sSerialinput = serialport.ReadExisting();
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure in the exchange, including a read timeout, is reported in the dialog
                // and returns false.
                readingDialog.SetInfoMessage("Fehler bei Übermittlung der Einstellungen", Color.Red);
                return false;
            }
        }

        public XShot ReceiveShot(SerialPort serialport, MachineConfig machineConfig)
        {
            shot = null;
            // This read is outside the try, so a timeout throws TimeoutException to the caller.
            // Any first byte other than SOH is consumed and null is returned.
            int iSerialChar = serialport.ReadByte();
            if (iSerialChar == RikaAdapter.SOH)
            {
                try
                {
                    // Waits, up to the read timeout, until at least 56 bytes are buffered.
                    DateTime waitUntil = DateTime.Now.AddMilliseconds(Math.Max(serialport.ReadTimeout, 0));
                    while (serialport.BytesToRead < 56)
                    {
                        if (serialport.ReadTimeout != SerialPort.InfiniteTimeout && DateTime.Now > waitUntil)
                        {
                            throw new TimeoutException();
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                    // Header fields are read and discarded: 9+4+9+3+3 = 28 bytes, then a 4-byte
                    // count field. Together with one 24-byte shot record (4+6+7+7), that makes the
                    // 56 bytes waited for above.
                    byte[] buffer = new byte[9];
                    serialport.Read(buffer, 0, 9); //Datum

                    buffer = new byte[4];
                    serialport.Read(buffer, 0, 4); //Datum

                    buffer = new byte[9];
                    serialport.Read(buffer, 0, 9); //Zeit

                    buffer = new byte[3];
                    serialport.Read(buffer, 0, 3); //Firing test

                    buffer = new byte[3];
                    serialport.Read(buffer, 0, 3); //Barrel number

                    buffer = new byte[4];
                    serialport.Read(buffer, 0, 4); //Number of test shot
                    // The shot count is the first three digits of its field; the fourth byte is
                    // dropped.
                    int iNumberOfShots = int.Parse(((char)buffer[0]) + "" + ((char)buffer[1]) + "" + ((char)buffer[2]));

                    // Each record builds a new shot and advances iCurrentShot, but shot is
                    // overwritten each time, so only the last record's shot is returned. A count
                    // of 0 leaves shot null.
                    for (int i = 0; i < iNumberOfShots; i++)
                    {

                        shot = new XShot();
                        shot.MachineCode = machineConfig.MachineTypeValue;
                        // Same gap formula as DisagFullAdapter: with ShotsPerSeries 10,
                        // iCurrentShot 10 gives 10 + 1 = 11. A ShotsPerSeries of 0 throws
                        // DivideByZeroException, which the catch turns into null.
                        shot.Number = iCurrentShot;
                        shot.Number += shot.Number / machineConfig.ShotsPerSeries;
                        iCurrentShot++;


                        buffer = new byte[4];
                        serialport.Read(buffer, 0, 4); //Shot value
                        // Three digits with an implied decimal after the second, e.g. 104 becomes
                        // 10,4; the comma is parsed as the decimal separator.
                        shot.Value = decimal.Parse(((char)buffer[0]) + "" + ((char)buffer[1]) + ("," + ((char)buffer[2])), new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });

                        // Innenzehner is set from a minimum value that depends on the card type;
                        // KK100 and any other type never set it.
                        switch (machineConfig.CardTypeValue)
                        {
                            case MachineConfig.CardType.LG:
                                if (shot.Value >= 10.2m)
                                {
                                    shot.Innenzehner = true;
                                }
                                break;
                            case MachineConfig.CardType.LP:
                                if (shot.Value >= 10.4m)
                                {
                                    shot.Innenzehner = true;
                                }
                                break;
                            case MachineConfig.CardType.KK50:
                                if (shot.Value >= 10.3m)
                                {
                                    shot.Innenzehner = true;
                                }
                                break;
                            case MachineConfig.CardType.ZS:
                                if (shot.Value >= 10.4m)
                                {
                                    shot.Innenzehner = true;
                                }
                                break;
                        }

                        buffer = new byte[6];
                        serialport.Read(buffer, 0, 6);
                        // Five digits with an implied decimal before the last, so "01234" gives
                        // 123.4. The sixth byte is dropped.
                        shot.Teiler = decimal.Parse(((char)buffer[0]) + "" + ((char)buffer[1]) + "" + ((char)buffer[2]) + "" + ((char)buffer[3]) + "," + ((char)buffer[4]), new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });

                        //X-deviation with 10th of mu accuracy
                        buffer = new byte[7];
                        serialport.Read(buffer, 0, 7); //Deviation X
                        // The first six of seven bytes are parsed with the current culture; the
                        // seventh is dropped.
                        decimal dX = decimal.Parse(((char)buffer[0]) + "" + ((char)buffer[1]) + "" + ((char)buffer[2]) + "" + ((char)buffer[3]) + "" + ((char)buffer[4]) + "" + ((char)buffer[5]));

                        //Y-deviation with 10th of mu accuracy
                        buffer = new byte[7];
                        serialport.Read(buffer, 0, 7); //Deviation Y
                        decimal dY = decimal.Parse(((char)buffer[0]) + "" + ((char)buffer[1]) + "" + ((char)buffer[2]) + "" + ((char)buffer[3]) + "" + ((char)buffer[4]) + "" + ((char)buffer[5]));
                        // Deviations are divided by a scale that depends on the card type, and Y
                        // is negated for LG and LP. For example, an LG dX of 262 becomes 10. KK100
                        // and other types keep the raw values.
                        switch (machineConfig.CardTypeValue)
                        {
                            case MachineConfig.CardType.LG:
                                dX /= 26.2m;
                                dY /= 26.2m;
                                dY = -dY;
                                break;
                            case MachineConfig.CardType.LP:
                                dX /= 80.5555m;
                                dY /= 80.5555m;
                                dY = -dY;
                                break;
                            case MachineConfig.CardType.KK50:
                                dX /= 7.5454m;
                                dY /= 7.5454m;
                                break;
                            case MachineConfig.CardType.ZS:
                                dX /= 0.4515625m;
                                dY /= 0.4515625m;
                                break;
                        }

                        // Math.Round on a decimal rounds halves to even before the cast to int.
                        shot.Point = new System.Drawing.Point((int)Math.Round(dX), (int)Math.Round(dY));
                    }
                }
                catch (Exception)
                {
                    // Any parse or read failure discards the shot. iCurrentShot keeps the records
                    // already counted, and the unread bytes of the block stay buffered.
                    return null;
                }

                // This read is outside the try, so a timeout here throws to the caller.
                iSerialChar = serialport.ReadByte();
                if (iSerialChar == RikaAdapter.EOT)
                {
                    // The byte after EOT is read and ignored. Only then is the last shot logged
                    // and FF, CR written.
                    iSerialChar = serialport.ReadByte();
                    if (shot != null)
                    {
                        readingDialog.AddLogText("N: " + shot.Number.ToString());
                        readingDialog.AddLogText("R: " + shot.Value.ToString());
                        readingDialog.AddLogText("T: " + shot.Teiler.ToString());
                        readingDialog.AddLogText("X: " + shot.Point.X.ToString());
                        readingDialog.AddLogText("Y: " + shot.Point.Y.ToString());
                        readingDialog.AddLogText("----");
                    }
                    serialport.Write(new byte[] { RikaAdapter.FF, RikaAdapter.CR }, 0, 2);
                }
                else
                {
                    // For any other byte, the rest of the buffer is logged between marker lines,
                    // and the shot is still returned.
                    readingDialog.AddLogText("!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    readingDialog.AddLogText(serialport.ReadExisting());
                    readingDialog.AddLogText("!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
                return shot;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Resets numbering and sends D0 alone, without CR; no reply is read.
        /// </summary>
        public bool Disconnect(SerialPort serialport)
        {
            iCurrentShot = 0;
            serialport.Write(new byte[] { RikaAdapter.D0 }, 0, 1);
            return true;
        }

        /// <summary>
        /// Nothing is sent to this machine.
        /// </summary>
        public void ConfirmCard(SerialPort serialport)
        {
        }
    }
}
