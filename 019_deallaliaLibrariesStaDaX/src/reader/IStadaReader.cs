/*
 * Sets the contract for master data readers: they return persons and clubs and record problems as
 * entries in LogEntryList, which the caller inspects after the Get calls.
 */
using System.Collections.Generic;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.IO;

using System.Windows;
using System.Windows.Forms;

using de.allalia.Libraries.StaDaX.data;

namespace de.allalia.Libraries.StaDaX.reader
{
	interface IStadaReader
	{
		List<LogEntry> LogEntryList { get; set; }
		List<Person> GetPersonObjects();
		List<Club> GetClubObjects();
	}
}
