/*
 * Loads application settings from an XML config file into a process-wide name/value store and a
 * list of module descriptors, then checks an RSA signature over what was read. LoadConfig reads
 * every row of every table through a DataSet. Depending on property_type, it turns property_value
 * into a plain string, a path under the startup directory, a created directory or a loaded image.
 * It then stores the result by name or, for module types, builds a Module. Every row except the
 * checksum row is appended to a string that Verify checks against the supplied Base64 signature
 * once all rows are processed. The first constructed instance is the one that the static Get,
 * GetPath, Set and Modules use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace de.allalia.Libraries.Properties
{
    public class ApplicationProperties
    {
        /// <summary>
        /// These strings are matched against each row's property_type in the switch in LoadConfig.
        /// </summary>
        private const string OBJECT = "OBJECT";
        private const string VALUE = "VALUE";
        private const string FILE = "FILE";
        private const string ABOSLUTE_FILE = "FILE_ABS";
        private const string ABOSLUTE_DIRECTORY = "DIR_ABS";
        private const string DIRECTORY = "DIR";
        private const string MYFILES_DIRECTORY = "DIR_MY";
        private const string MYPROG_DIRECTORY = "DIR_PRG";
        private const string IMAGE = "IMG";
        private const string REGISTRY_ENTRY = "REG";
        private const string MODULE = "MODULE";
        private const string ABOSLUTE_MODULE = "MODULE_ABS";
        
        /// <summary>
        /// Holds converted values keyed by property_name; rows of module type go to
        /// _licenced_modules instead.
        /// </summary>
        private readonly Dictionary<string, object> _data;
        private readonly List<Module> _licenced_modules;
        private string _config_file;
        /// <summary>
        /// Set only by the first constructor call, so later instances never replace what the static
        /// accessors see.
        /// </summary>
        private static ApplicationProperties _instance;
        /// <summary>
        /// Reads through _instance, so an instance must have been constructed before this is used.
        /// </summary>
        public static List<Module> Modules { get { return _instance.LicencedModulesList; } }
        private List<Module> LicencedModulesList { get { return _licenced_modules; } }
        
        /// <summary>
        /// A public RSA key in .NET XML form, with modulus and exponent only, used by Verify to
        /// check the config signature.
        /// </summary>
        private readonly string xml_key = "<RSAKeyValue><Modulus>vRKDLuAQb3vUOroWsg8bdJkBQ9Eh6TIcUFkKDzaZRbMXAoyG95TmoMIXS6SEMzMnCobCtG450UBeOFz/CQFpdczKQwhdqSlH5IfTrmIIqY+KKufp6YRJoC8dYvGpZUO8JugdeunFDHXWSjMWZqfTfO2o3mGtC+LJiTYQvVVbfAQocv6vOixBJzY0+VMrDJEtNVEngLaa/F4/wLLAIgRn9H3OIhYXebVMFUTvKSJLUrWMNX2nyH7Fatfi7E+belteLioLBLJd+2tPH2yX/EJ7rA/aT5aj7LFBFjCIgRGa5Cprrm2IAlBu7NBnfGFktjGP7mFtV7SpCBQ1yZ6b3rLIvoYMnvw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public ApplicationProperties()
        {
            if (_instance == null) _instance = this;
            _data = new Dictionary<string, object>();
            _licenced_modules = new List<Module>();
        }

        /// <summary>
        /// The parameter shadows the field of the same name, which is why the assignment below
        /// needs this.
        /// </summary>
        public void LoadConfig(string _startup_dir, string _config_file)
        {
            this._config_file = _config_file;

            // Accumulates the exact text that the signature covers; the row order in the file
            // therefore matters.
            string data = "";
            string suppliedChecksum = null;

            DataSet ds = new DataSet();
            ds.ReadXml(_config_file);
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    Object value = null;
                    bool found_module = false;

                    String property_name = null;
                    String property_type = null;
                    String property_value = null;

                    try
                    {
                        // If a column is missing, the indexer throws and the load is aborted by
                        // the catch below.
                        property_name = row["property_name"].ToString();
                        property_type = row["property_type"].ToString();
                        property_value = row["property_value"].ToString();
                        switch (property_type)
                        {
                            case VALUE:
                                value = property_value;
                                break;
                            case FILE:
                                // A leading backslash only suppresses the added separator: startup
                                // "C:\App" with "data\x.txt" or "\data\x.txt" both give
                                // "C:\App\data\x.txt".
                                bool abs = property_value.StartsWith(@"\");
                                value = _startup_dir + (abs ? "" : @"\") + property_value;
                                break;
                            case DIRECTORY:
                                abs = property_value.StartsWith(@"\");
                                value = _startup_dir + (abs ? "" : @"\") + property_value;
                                try
                                {
                                    // A failure to create the directory is only logged; the path
                                    // is still stored and loading continues.
                                    if (!Directory.Exists(value.ToString())) Directory.CreateDirectory(value.ToString());
                                }
                                catch (Exception e)
                                {
                                    Console.Error.WriteLine(e.StackTrace);
                                }
                                break;
                            case IMAGE:
                                abs = property_value.StartsWith(@"\");
                                value = _startup_dir + (abs ? "" : @"\") + property_value;
                                // Read through System.IO: libgdiplus (Mono) opens a backslash path itself and fails.
                                value = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(value.ToString())));
                                break;
                            case REGISTRY_ENTRY:
                                value = property_value;
                                break;
                            case MODULE:
                                // Routes this row to the module list instead of _data.
                                found_module = true;
                                abs = property_value.StartsWith(@"\");
                                value = _startup_dir + (abs ? "" : @"\") + property_value;
                                break;
                            case ABOSLUTE_MODULE:
                                found_module = true;
                                // Used exactly as written, without the startup directory prefix.
                                value = property_value;
                                break;
                            default:
                                // Unknown types are still stored under their name, with a null
                                // value, and still count toward the signed text.
                                value = null;
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("Error creating Properties: {0}", e.Message);
                        // Any conversion failure, such as an unreadable image, aborts the whole
                        // load with a wrapped exception.
                        throw new Exception("Programmeinstellungen konnten nicht geladen werden!", e);
                    }

                    // The checksum row is kept out of the signed text, since it carries the
                    // signature itself.
                    if (property_name == "de.allalia.ChampionSeries.Framework.Properties.Checksum")
                    {
                        suppliedChecksum = value.ToString();
                    }
                    else if (property_name != null)
                    {
                        // For example, type "VALUE", name "Title" and value "Demo" add
                        // "VALUETitleDemo"; the raw property_value is used, not the resolved path.
                        data += property_type + property_name + property_value;
                        
                        if (!found_module)
                        {
                            // If a name appears more than once, the later row overwrites the
                            // earlier value.
                            _data[property_name] = value;
                        }
                        else
                        {
                            String filename = value.ToString();
                            // For "C:\App\mods\Foo.dll", Directory is "C:\App\mods" and DLL is
                            // "Foo.dll".
                            Module module = new Module
                            {
                                Namespace = property_name,
                                Filename = filename,
                                Directory = filename.Substring(0, filename.LastIndexOf(@"\")),
                                DLL = filename.Substring(filename.LastIndexOf(@"\") + 1),
                            };
                            // Drops the last four characters, so "Foo.dll" gives "Foo".
                            module.Assembly = module.DLL.Substring(0, module.DLL.Length - 4);
                            _licenced_modules.Add(module);
                        }
                    }
                }
            }

            // Runs after all values and modules are already stored. If no checksum row was
            // present, _checksum is null and Verify rejects the load.
            Verify(data, suppliedChecksum);
        }

        private void Verify(String _properties, String _checksum)
        {
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(xml_key);
                char[] charArray = _properties.ToCharArray();
                // Characters outside ASCII are encoded as '?', so the signer must have produced
                // the bytes the same way.
                byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes(charArray, 0, charArray.Length);
                // Checks a PKCS#1 v1.5 RSA signature over the SHA-1 hash of the bytes.
                bool verified = RSA.VerifyData(sendBytes, new SHA1CryptoServiceProvider(), Convert.FromBase64String(_checksum));
                if (!verified)
                {
                    throw new Exception("Properties: File manipulated");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Properties not verified!");
                // A signature mismatch, invalid Base64 or a null checksum all end here and are
                // rethrown with a user-facing message.
                throw new Exception("Das Programm konnte nicht geladen werden!", e);
            }
        }

        public static Object Get(String _property_name)
        {
            // Returns null before any instance exists, and also for unknown names.
            if (_instance != null) return _instance.GetProperty(_property_name);
            else return null;
        }

		public static String GetPath(String _path_name)
		{
			if (_instance != null)
			{
                // Values that are not strings, such as images, yield null here.
                var path = _instance.GetProperty(_path_name) as String;
                if (!String.IsNullOrEmpty(path))
                {
                    try
                    {
                        if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.StackTrace);
                        // path is non-empty in this branch, so the path is returned even though
                        // the directory could not be created.
                        return path.Length <= 0 ? null : path;
                    }
                }
                
				return path;
			}
            return null;
		}

        public static void Set(String _property_name, Object _property_value)
        {
            // Changes only the in-memory store; nothing is written back to the config file.
            _instance.SetProperty(_property_name, _property_value);
        }

        /// <summary>
        /// Marking it obsolete as an error makes every call fail to compile.
        /// </summary>
        [Obsolete("Disabled!", true)]
        public static void Set(String _property_name, Object _property_value, string _property_types)
        {
        }

        public Object GetProperty(String _property_name)
        {
            if (_data != null)
            {
                // Missing names give null rather than a KeyNotFoundException.
                if (!_data.ContainsKey(_property_name)) return null;
                return _data[_property_name];
            }

            return null;
        }

        public void SetProperty(String _property_name, Object _property_value)
        {
            // Adds the name or overwrites its existing value.
            _data[_property_name] = _property_value;
        }

        /// <summary>
        /// Obsolete as an error, so no call to this overload compiles.
        /// </summary>
        [Obsolete("Disabled!", true)]
        private void SetProperty(String _property_name, Object _property_value, String _property_type)
        {
            if (!_data.ContainsKey(_property_name))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(_config_file);
                if (ds.Tables.Count > 0)
                {
                    DataRow row = ds.Tables[0].NewRow();
                    row.ItemArray = new[] { _property_type, _property_name, (String)_property_value };
                    row.EndEdit();
                    ds.WriteXml(_config_file);
                }
            }

            SetProperty(_property_name, _property_value);
        }
    }

    /// <summary>
    /// Describes one module row, with its path split into directory, file name and assembly name.
    /// </summary>
    public class Module
    {
        private string _directory;
        private string _filename;
        private string _dll;
        private string _assembly;
        private string _namespace;

        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string DLL
        {
            get { return _dll; }
            set { _dll = value; }
        }

        public string Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        public String Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// For namespace "X.Y", this yields "X.Y.ModuleContext".
        /// </summary>
        public string Context => _namespace + ".ModuleContext";
    }
}
