/*
 * Holds the clubs and persons as two lists that start empty; their setters replace a whole list
 * rather than merging into it.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.Libraries.StaDaX.data
{
    public class XmlDataSource
    {
        List<Club> clubList = new List<Club>();

		List<Person> personList = new List<Person>();

        public List<Club> ClubList
        {
            get { return clubList; }
            set { clubList = value; }
        }

        public List<Person> PersonList
        {
            get { return personList; }
            set { personList = value; }
        }
    }
}
