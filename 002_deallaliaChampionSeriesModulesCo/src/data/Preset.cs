/*
 * A numbered, dated and described preset that owns a Contests list, created empty in the
 * constructor and replaceable only from inside the class.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Preset
    {
        public int ID { get; set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public DateTime Deadline { get; set; }

        public List<Contest> Contests { get; private set; }

        public Preset()
        {
            Contests = new List<Contest>();
        }

        public override string ToString()
        {
            // Deadline is formatted with the current culture's short date pattern and placed
            // between pipe separators.
            return Number + " | " + string.Format("{0:d}", Deadline) + " | " + Description;
        }
    }
}
