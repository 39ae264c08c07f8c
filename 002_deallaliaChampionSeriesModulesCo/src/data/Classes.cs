namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
	/// <summary>
	/// Holds the three class numbers kept for a member.
	/// </summary>
	public class Classes
	{
        /*
            Class resulting from the member's birth date
        */
        int _class_by_birth;
        public int Birth
        {
            get { return _class_by_birth; }
            set { _class_by_birth = value; }
        }

        /*
         Class declared by the member 
        */
        int _class_declared;
        public int Declared
        {
            get { return _class_declared; }
            set { _class_declared = value; }
        }

        /*
         * Class resulting from physical injuries
         */
        int _class_injured;
        public int Injured
        {
            get { return _class_injured; }
            set { _class_injured = value; }
        }
	}
}
