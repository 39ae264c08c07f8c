/*
 * Services the host supplies to the library: typed reads and writes of named settings, switching
 * machine mode, protocol logging and the application name.
 */
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.MachineCom.Gui;
using System;

namespace de.allalia.Libraries.MachineCom
{
    public interface IMComControl
    {
        object GetDBSetting(Type _param_type, string _param_name);
        void SetDBSetting(string _param_name, object _param_value);
        void SetMachineMode(bool _option);
        void LogInUserProtocoll(object component, string message);
        String GetApplicationName();
    }
}
