/*
 * Drives a serial-connected machine that reports shots as text lines. GetSerialPort builds a
 * 2400-baud port. Connect and SendSettings write ASCII commands ending in carriage return.
 * ReceiveShot polls the port for CR-terminated, semicolon-separated shot lines. The line being
 * assembled and the parse cursors live in fields, so a line split across several ReceiveShot calls
 * is finished on a later call. Data lines only become shots after a START line has been seen, and
 * Y is adjusted by card type and format.
 */
using de.allalia.Libraries.MachineCom.Gui;
using de.allalia.Libraries.MachineCom.data;
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Drawing;

namespace de.allalia.Libraries.MachineCom.Adapter
{
    class DisagFullAdapter : IMachineAdapter
    {
        private readonly ReadingDialog readingDialog;
        /// <summary>
        /// Start of the current field in the line being parsed. It must be 0 when a data line
        /// begins, because the first Substring uses iIndexTmp2 as a length; the finally block
        /// resets both cursors after every data line.
        /// </summary>
        int iIndexTmp = 0;
        int iIndexTmp2 = 0;
        /// <summary>
        /// Characters received so far for the current line. It is kept between calls so partial
        /// lines survive, and cleared whenever a line ends.
        /// </summary>
        string str = "";
        /// <summary>
        /// Set by the first START line. Nothing in this class clears it, so from then on every
        /// non-marker line is parsed as a shot.
        /// </summary>
        bool bStart = false;
        int iShotNumber = 0;
        string sShotNumber = "";
        int iX = 0;
        int iY = 0;
        string sShotValue = "";
        XShot shot = null;

        public DisagFullAdapter(ReadingDialog readingDialog)
        {
            this.readingDialog = readingDialog;
        }

        public bool Connect(SerialPort serialport)
        {
            // Sends the same two-byte command that SendSettings also sends first, and returns true
            // without reading any reply.
            serialport.Write(new byte[] { 0x56, (byte)0x0D }, 0, 2);
            return true;
        }

        /// <summary>
        /// The port is created closed: 2400 baud, 8 data bits, no parity, one stop bit, no
        /// handshake, with DTR and RTS raised.
        /// </summary>
        public SerialPort GetSerialPort(MachineConfig machineConfig)
        {
            return new SerialPort
            {
                PortName = machineConfig.PortName,
                Encoding = System.Text.Encoding.ASCII,
                Handshake = System.IO.Ports.Handshake.None,
                BaudRate = 2400,
                DataBits = 8,
                DtrEnable = true,
                RtsEnable = true,
                Parity = Parity.None,
                StopBits = System.IO.Ports.StopBits.One,
            };
        }
        /// <summary>
        /// Builds a ten-byte frame of ASCII codes, one byte per setting and ending in CR, and
        /// writes it half a second after the leading command. Unlisted values fall back to the LG,
        /// BAND_5, one-shot and one-shot-per-card codes. The method always returns true.
        /// </summary>
        public bool SendSettings(MachineConfig machineConfig, SerialPort serialport)
        {
            byte[] data = new byte[10];

            serialport.Write(new byte[] { 0x56, (byte)0x0D }, 0, 2);
            switch (machineConfig.CardTypeValue)
            {
                case MachineConfig.CardType.LG:
                    data[0] = 0x31;
                    break; //1
                case MachineConfig.CardType.LP:
                    data[0] = 0x32;
                    break; //2
                case MachineConfig.CardType.KK50:
                    data[0] = 0x36;
                    break; //6
                case MachineConfig.CardType.ZS:
                    data[0] = 0x35;
                    break; // 5 bzw. 100m
                case MachineConfig.CardType.KK100:
                    data[0] = 0x37;
                    break; //7
                default:
                    data[0] = 0x31;
                    break;
            }

            switch (machineConfig.CardFormatValue)
            {
                case MachineConfig.CardFormat.EINZELSCHEIBE:
                    data[1] = 0x31;
                    break; //1
                case MachineConfig.CardFormat.BAND_5:
                    data[1] = 0x32;
                    break; //2
                case MachineConfig.CardFormat.BAND_10:
                    data[1] = 0x33;
                    break; //3
                default:
                    data[1] = 0x32;
                    break;
            }

            // ShotCount must be one of the listed counts. For example, 30 sends '3', while 25
            // falls to the default '0', which is the same code as 1.
            switch (machineConfig.ShotCount)
            {
                case 1:
                    data[2] = 0x30;
                    break; //0
                case 10:
                    data[2] = 0x31;
                    break; //1
                case 20:
                    data[2] = 0x32;
                    break; //2
                case 30:
                    data[2] = 0x33;
                    break; //3
                case 40:
                    data[2] = 0x34;
                    break; //4
                case 50:
                    data[2] = 0x35;
                    break; //5
                case 60:
                    data[2] = 0x36;
                    break; //6
                case 80:
                    data[2] = 0x37;
                    break; //7
                case 100:
                    data[2] = 0x38;
                    break; //8
                case 120:
                    data[2] = 0x39;
                    break; //9
                default:
                    data[2] = 0x30;
                    break;
            }

            data[3] = 0x35; //Immer 5
            data[4] = 0x31; //Immer 1
            data[5] = 0x33; //Immer 3
            data[6] = 0x32;  //Eigentlich Immer 2, allerdings braucht das u.U eine andere CPU - 1 FUNKTIONIERT BESSER!!

            // '1' when the printer is active, '2' otherwise.
            if (machineConfig.IsPrinterActive == true)
            {
                data[7] = 0x31;
            }
            else
            {
                data[7] = 0x32;
            }

            // ShotsPerCard from 1 to 15 is sent as one uppercase hex digit, so 12 becomes 'C'. Any
            // other value, including 0 or 16, sends '1'.
            switch(machineConfig.ShotsPerCard)
            {
                case 1:
                    data[8] = 0x31;
                    break;
                case 2:
                    data[8] = 0x32;
                    break;
                case 3:
                    data[8] = 0x33;
                    break;
                case 4:
                    data[8] = 0x34;
                    break;
                case 5:
                    data[8] = 0x35;
                    break;
                case 6:
                    data[8] = 0x36;
                    break;
                case 7:
                    data[8] = 0x37;
                    break;
                case 8:
                    data[8] = 0x38;
                    break;
                case 9:
                    data[8] = 0x39;
                    break;
                case 10:
                    data[8] = 0x41; //x41 -> A
                    break;
                case 11:
                    data[8] = 0x42; //x42 -> B
                    break;
                case 12:
                    data[8] = 0x43; //x43 -> C
                    break;
                case 13:
                    data[8] = 0x44; //x44 -> D
                    break;
                case 14:
                    data[8] = 0x45; //x45 -> E
                    break;
                case 15:
                    data[8] = 0x46; //x46 -> F
                    break;
                default:
                    data[8] = 0x31;
                    break;
            }

            data[9] = 0x0D;
            // Half-second pause between the leading command and the settings frame.
            Thread.Sleep(500);
            serialport.Write(data, 0, 10); //0D:

            return true;
        }

        /// <summary>
        /// Consumes the buffered bytes up to the end of the first complete shot line and returns
        /// that shot, or null if no shot line was finished in this call; the bytes behind it stay
        /// in the port for the next call.
        /// </summary>
        public XShot ReceiveShot(SerialPort serialport, MachineConfig machineConfig)
        {
            // Reset so that a null return means no complete data line was parsed in this call.
            shot = null;
            char chIn;
            // Stops as soon as one shot is parsed, leaving any later bytes in the port buffer for
            // the next call.
            while (shot == null && serialport.BytesToRead > 0)
            {
                byte b = (byte)serialport.ReadByte();
                chIn = (char)Convert.ToInt32(b);
                str += chIn;
                // Only CR ends a line; any other byte, such as a line feed, becomes part of the
                // line text.
                if (b == 0x0D) // ""0x0A" + "0x0D"
                {
                    // Marker lines containing these texts are discarded, as is a line holding
                    // nothing but the CR (length 1).
                    if (str.Contains("SCHEIBE") || str.Contains("F244") || str.Length <= 1 || (str.Contains("ENDE")))
                    {
                        str = "";
                    }
                    else if (str.Contains("START") || str.Contains("TART"))
                    {
                        bStart = true;
                        str = "";
                    }
                    else if (!bStart)
                    {
                        str = "";
                    }
                    else
                    {
                        // Parses number;value;Teiler;X;Y;flag from the line. A missing semicolon
                        // makes IndexOf return -1 and Substring throw. There is no catch, so the
                        // exception leaves ReceiveShot after the finally block has cleared the
                        // line and cursors.
                        try
                        {
                            shot = new XShot();
                            shot.MachineCode = machineConfig.MachineTypeValue;
                            iIndexTmp2 = str.IndexOf(";");

                            sShotNumber = str.Substring(iIndexTmp, iIndexTmp2);

                            iShotNumber = int.Parse(sShotNumber);
                            // Machine numbers are 1-based, and one index is added per completed
                            // series, leaving a gap after each series. With ShotsPerSeries 10,
                            // machine shot 10 gives 9 and shot 11 gives 10 + 1 = 11. A
                            // ShotsPerSeries of 0 throws DivideByZeroException.
                            shot.Number = iShotNumber -1;
                            shot.Number += shot.Number / machineConfig.ShotsPerSeries;
                            iIndexTmp = iIndexTmp2 + 1;
                            iIndexTmp2 = str.IndexOf(";", iIndexTmp);

                            // The ring value stays a string until the end so the "?.?" check below
                            // can see it.
                            sShotValue = str.Substring(iIndexTmp, iIndexTmp2 - iIndexTmp);
                            readingDialog.AddLogText(sShotValue);
                            iIndexTmp = iIndexTmp2 + 1;
                            iIndexTmp2 = str.IndexOf(";", iIndexTmp);

                            string sShotTeiler = str.Substring(iIndexTmp, iIndexTmp2 - iIndexTmp);
                            decimal dShotTeiler;
                            // A decimal point or comma is parsed whatever the current culture; a failed
                            // parse leaves the Teiler at 0.
                            decimal.TryParse(sShotTeiler.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dShotTeiler);

                            iIndexTmp = iIndexTmp2 + 1;
                            readingDialog.AddLogText(sShotTeiler);
                            iIndexTmp2 = str.IndexOf(";", iIndexTmp);

                            sShotTeiler = str.Substring(iIndexTmp, iIndexTmp2 - iIndexTmp);
                            double dX;
                            // X and Y are parsed with the current culture and become 0 when
                            // parsing fails. Math.Round rounds halves to even, so 2.5 gives 2.
                            double.TryParse(sShotTeiler, out dX);
                            iX = ((int)Math.Round(dX));

                            iIndexTmp = iIndexTmp2 + 1;
                            readingDialog.AddLogText("X: "+iX.ToString());
                            iIndexTmp2 = str.IndexOf(";", iIndexTmp);
                            double dY;
                            double.TryParse(str.Substring(iIndexTmp, iIndexTmp2 - iIndexTmp), out dY);
                            iY = ((int)Math.Round(dY));
                            readingDialog.AddLogText("Y: " + iY.ToString());

                            iIndexTmp = iIndexTmp2 + 1;

                            // The single character after the Y field; "M" flags the shot as
                            // erroneous and needing confirmation.
                            string sT4 = str.Substring(iIndexTmp, 1);
                            if(sT4.CompareTo("M") == 0)
                            {
                                shot.ConfirmationRequired = true;
                                shot.Error = true;
                            }

                            // An unreadable "?.?" value is recorded as 0 and flagged as an error.
                            // A four-command sequence is written back to the machine before
                            // parsing continues.
                            if (sShotValue.CompareTo("?.?") == 0)
                            {
                                if(sShotValue.CompareTo("?.?") == 0)
                                {
                                    sShotValue = "0";
                                }
                                serialport.Write(new byte[] { 0x35, (byte)0x0D }, 0, 2);
                                serialport.Write(new byte[] { 0x33, 0x30, (byte)0x0D }, 0, 3);
                                serialport.Write(new byte[] { (byte)0x0D }, 0, 1);
                                serialport.Write(new byte[] { 0x45, 0x44, 0x49, 0x54, (byte)0x0D }, 0, 5);
                                shot.Error = true;
                            }

                            // With BAND_5, Y is mirrored for LP, KK50 and ZS cards; LG and any
                            // other card type keep the received sign.
                            switch(machineConfig.CardTypeValue)
                            {
                                case MachineConfig.CardType.LG:
                                    break;
                                case MachineConfig.CardType.LP:
                                    if (machineConfig.CardFormatValue == MachineConfig.CardFormat.BAND_5)
                                    {
                                        iY = -iY;
                                    }
                                    break;
                                case MachineConfig.CardType.KK50:
                                    if (machineConfig.CardFormatValue == MachineConfig.CardFormat.BAND_5)
                                    {
                                        iY = -iY;
                                    }
                                    break;
                                case MachineConfig.CardType.ZS:
                                    if (machineConfig.CardFormatValue == MachineConfig.CardFormat.BAND_5)
                                    {
                                        iY = -iY;
                                    }
                                    break;
                            }

                            // The value field is in tenths, so "104" gives 10.4. decimal.Parse
                            // uses the current culture, and a failure here throws as described
                            // above.
                            shot.Value = decimal.Parse(sShotValue) / 10;
                            shot.Point = new Point(iX, iY);
                            shot.Teiler = dShotTeiler;
                        }
                        finally
                        {
                            // Runs whether parsing succeeded or threw, so the next line always
                            // starts from an empty buffer with both cursors at 0.
                            str = "";
                            iIndexTmp = 0;
                            iIndexTmp2 = 0;
                        }
                    }
                }
            }
            return shot;
        }

        /// <summary>
        /// Sends nothing and leaves the port as it is.
        /// </summary>
        public bool Disconnect(SerialPort serialport)
        {
            return true;
        }

        /// <summary>
        /// Writes four CR-terminated commands one after another without reading any reply.
        /// </summary>
        public void ConfirmCard(SerialPort serialport)
        {
            // drucken:
            serialport.Write(new byte[] { 0x32, (byte)0x0D }, 0, 2); //0D:
            serialport.Write(new byte[] { 0x32, 0x30, (byte)0x0D }, 0, 3); //30" + "0D;
            serialport.Write(new byte[] { 0x22, 0x35, 0x22, (byte)0x0D }, 0, 4); //0D
            serialport.Write(new byte[] { 0x45, 0x64, 0x69, 0x74, (byte)0x0D }, 0, 5); //0D
        }
    }
}
