/*
 * Plain holder for three string settings (a property name, accepted file types and a directory)
 * with no validation or behavior of its own.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    internal class Path
    {
        private string property;
        private string fileTypes;
        private string directory;

        public string Property
        {
            get { return property; }
            set { property = value; }
        }

        public string FileTypes
        {
            get { return fileTypes; }
            set { fileTypes = value; }
        }

        public string Directory
        {
            get { return directory; }
            set { directory = value; }
        }        
    }
}
