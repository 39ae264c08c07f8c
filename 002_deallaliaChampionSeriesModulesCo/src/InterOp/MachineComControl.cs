/*
 * Connects the machine-communication interface to this module. Settings are read and written
 * through DBAccess.Settings, choosing the accessor by type; only string, Boolean and int are
 * handled. Any other type writes an error line to the error log, and a read of such a type returns
 * null. The remaining methods do three things: switch the module's "MACHINE" status-bar part
 * between normal and disabled, write messages to the output log, and read the application name
 * from the application properties.
 */
using System;
using System.Text;

using de.allalia.ChampionSeries.Modules.Configurator.db;

using IO=de.allalia.Libraries.IO;
namespace de.allalia.ChampionSeries.Modules.Configurator.InterOp
{
    /// <summary>
    /// Provides a communication interface
    /// Methods for control the database and the machine as the host
    /// </summary>
    [CLSCompliant(false)]
    public class MachineComControl : de.allalia.Libraries.MachineCom.IMComControl
    {

        public MachineComControl()
        {
        }

        /// <summary>
        /// The accessor is chosen by the requested Type, not by what is stored. For example,
        /// typeof(Boolean) reads with false as the default, and typeof(double) matches no branch,
        /// so it logs "NO GET_SETTING FOR TYPE System.Double!" and returns null. Callers must cast
        /// the result and expect null for unsupported types.
        /// </summary>
        public object GetDBSetting(Type _param_type, string _param_name)
        {
            if (_param_type == typeof(string))
                return DBAccess.Settings.GetString(_param_name);
            else if (_param_type == typeof(Boolean))
                return DBAccess.Settings.GetBoolean(_param_name, false);
            else if (_param_type == typeof(int))
                return DBAccess.Settings.GetInt(_param_name);
            else
                IO.Log.Err.WriteLine(this.GetType().Name, string.Format("NO GET_SETTING FOR TYPE {0}!", _param_type.ToString()));
            return null;
        }

        /// <summary>
        /// The writer is chosen by the runtime type of the boxed value, so a boxed int goes to
        /// SetInt. Other types are only logged and nothing is stored. A null value matches none of
        /// the is checks, and its GetType() call in the logging branch throws
        /// NullReferenceException.
        /// </summary>
        public void SetDBSetting(string _param_name, object _param_value)
        {
            if (_param_value is string)
                DBAccess.Settings.SetString(_param_name, (string)_param_value);
            else if (_param_value is Boolean)
                DBAccess.Settings.SetBoolean(_param_name, (Boolean)_param_value);
            else if (_param_value is int)
                DBAccess.Settings.SetInt(_param_name, (int)_param_value);
            else
                IO.Log.Err.WriteLine(this.GetType().Name, string.Format("NO SET_SETTING FOR TYPE {0}!", _param_value.GetType().ToString()));
        }

        /// <summary>
        /// Enable/Disable the MACHINE special panel (and so the advanced control panel as well)
        /// </summary>
        public void SetMachineMode(bool connected)
        {
            // The part is addressed by this module's ID together with the part name "MACHINE".
            // Passing connected as true gives ControlState.Normal, and false gives Disabled.
            ModuleContext.Instance.StatusBarWorker.EnableAdvancedOptions(ModuleContext.Instance.ID, "MACHINE", connected ? de.allalia.Framework.Components.Forms.ControlState.Normal : de.allalia.Framework.Components.Forms.ControlState.Disabled);
        }

        /// <summary>
        /// Save output data for documentation
        /// </summary>
        public void LogInUserProtocoll(object component, string message)
        {
            IO.Log.Out.WriteLine(component, message);
        }

        /// <summary>
        /// Get name of the server/application
        /// </summary>
        public string GetApplicationName()
        {
            // Whatever object the property lookup returns is turned into text with ToString.
            return de.allalia.Libraries.Properties.ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
        }
    }
}
