/*
 * Contract that DisagFullAdapter and RikaAdapter implement: build the port for a configuration,
 * then connect, send settings, read shots, confirm cards and disconnect.
 */
using System.IO.Ports;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.Libraries.MachineCom.Adapter
{
    interface IMachineAdapter
    {
        SerialPort GetSerialPort(MachineConfig machineConfig);
        bool Connect(SerialPort serialport);
        bool SendSettings(MachineConfig machineConfig, SerialPort serialport);
        XShot ReceiveShot(SerialPort serialport, MachineConfig machineConfig);
        bool Disconnect(SerialPort serialport);
        void ConfirmCard(SerialPort serialport);
    }
}
