/*
 * Holds one starter's data as a plain row: each property reads and writes a private field with no
 * checks. The list class finds these properties by name through TypeDescriptor for filtering and
 * sorting, so renaming a property changes which filter keys and sort columns match. A new row
 * starts with 0 for the ints, false for Anonym and null for the strings, and a null string never
 * matches a filter and sorts first in ascending order.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects
{
    public class StarterOverviewGridrowObject
    {
        #region Properties
        private int _pid;
        /// <summary>
        /// An int, so sorting by it is numeric.
        /// </summary>
        public int PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _club;
        public string Club
        {
            get { return _club; }
            set { _club = value; }
        }

        private string _wkp;
        public string WKP
        {
            get { return _wkp; }
            set { _wkp = value; }
        }

        private string _gebdat;
        /// <summary>
        /// Held as text, so sorting by it compares the strings character by character and not as
        /// dates.
        /// </summary>
        public string GebDat
        {
            get { return _gebdat; }
            set { _gebdat = value; }
        }

        private int _classBirth;
        /// <summary>
        /// An int, unlike the other class fields, which are strings.
        /// </summary>
        public int ClassBirth
        {
            get { return _classBirth; }
            set { _classBirth = value; }
        }

        private string _classDeclaredStandard;
        public string ClassDeclaredStandard
        {
            get { return _classDeclaredStandard; }
            set { _classDeclaredStandard = value; }
        }

        private string _classDeclaredBenchrest;
        public string ClassDeclaredBenchrest
        {
            get { return _classDeclaredBenchrest; }
            set { _classDeclaredBenchrest = value; }
        }

        private string _classDeclaredArchery;
        public string ClassDeclaredArchery
        {
            get { return _classDeclaredArchery; }
            set { _classDeclaredArchery = value; }
        }

        private string _classDisabledGun;
        public string ClassDisabledGun
        {
            get { return _classDisabledGun; }
            set { _classDisabledGun = value; }
        }

        private string _classDisabledPistol;
        public string ClassDisabledPistol
        {
            get { return _classDisabledPistol; }
            set { _classDisabledPistol = value; }
        }

        private bool _anonym;
        public bool Anonym
        {
            get { return _anonym; }
            set { _anonym = value; }
        }

        private string _sex;
        public string Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        #endregion
    }
}
