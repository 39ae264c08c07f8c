/*
 * Builds the payloads for the ZMI web service: single results per contest (SingleResultJson) read
 * through DB_Starter, and team results (TeamResultJson) read through DB_Teams, plus fixed demo
 * payloads of the same shape. Year must be set before building, because it is copied into JAHR and
 * SPORTJAHR. Each built payload carries a stammdaten ID derived from a licence type and an import
 * level taken from the current licence. Both values are computed on first use and then cached in
 * fields for the lifetime of the instance.
 */
using System;
using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.post;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Utils;
using LicenceHost = de.allalia.Framework.Licence.LicenceHost;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data
{
    class ZmiDataFactory
    {
        /// <summary>
        /// Copied into JAHR of single results and SPORTJAHR of team results.
        /// </summary>
        [Required(ErrorMessage = "Das Jahr darf nicht null oder leer sein.")]
        public int Year { get; set; }
        /// <summary>
        /// When set, this replaces the current licence type in GetStammdatenID only; GetImportEbene
        /// always reads the current licence. It must be set before the first GetStammdatenID call,
        /// because that result is cached.
        /// </summary>
        public LicenceType? SendAs { get; set; }
        /// <summary>
        /// Cache for GetStammdatenID; null means not yet computed.
        /// </summary>
        private int? stammdatenID;
        /// <summary>
        /// Cache for GetImportEbene; null means not yet computed.
        /// </summary>
        private string importEbene;

        /// <summary>
        /// Ist aus abwärtskompatiblitätsgründen -1
        /// 2000000001	Schützenverbände ohne Rundenwettkampf
        ///    2000000004 Schützenverbände Rundenwettkampf
        /// 2000000002	Sportkreis/-bereich/-bezirk
        /// 2000000003	Sportgau
        /// </summary>
        public int GetStammdatenID()
        {
            // Computed only once; later calls return the cached value even if SendAs has changed
            // since. Example: with SendAs null and a SPORTGAU licence, the first call stores
            // 2000000003. Any type without its own case falls to the default branch.
            if(!stammdatenID.HasValue)
            {
                switch (SendAs ?? LicenceHost.Instance.Current.LicenceType)
                {
                    case LicenceType.BELTELIO_OH:
                    case LicenceType.LSB_OH:
                    case LicenceType.UNLICENCED:
                        stammdatenID = 0;
                        break;
                    case LicenceType.SchuettenverbandRunde:
                    case LicenceType.SchuetzenverbandRundeUnlimitiert:
                        stammdatenID = 2000000004;
                        break;
                    case LicenceType.GAU:
                        stammdatenID = 2000000001;
                        break;
                    case LicenceType.SPORTKREIS:
                    case LicenceType.VEREIN:
                        stammdatenID = 2000000002;
                        break;
                    case LicenceType.SPORTGAU:
                        stammdatenID = 2000000003;
                        break;
                    default:
                        stammdatenID = -1;
                        break;
                }
            }
            return stammdatenID.Value;
        }

        public string GetImportEbene()
        {
            // Cached after the first call. SPORTGAU licences use "0"; every other type uses the
            // first entry of ZeroFormattedNumbers, so that list must hold at least one element.
            if (importEbene == null)
            {
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.SPORTGAU)
                {
                    importEbene = "0";
                }
                else
                {
                    importEbene = LicenceHost.CurrentLicence.ZeroFormattedNumbers[0];
                }
            }
            return importEbene;
        }

        /// <summary>
        /// Generiert die Disziplinergebnisse aus dem "Starts" Objekt nach ZMI Syntax
        /// </summary>
        public SingleResultJson GetStarts(Contest contest)
        {
            // Contest-level fields go on the envelope. The discipline code passes through
            // StringUtil.First with 10, and the class code is parsed with Convert.ToInt32, which
            // throws on a non-numeric code.
            SingleResultJson singleResultJson = new SingleResultJson { IstKompletteListe = true, SERFOLGSTAMMDATENID = this.GetStammdatenID(), IMPORTEBENE = this.GetImportEbene(), DISZIPLINNR = StringUtil.First(contest.Discipline.Code, 10), KLASSE = Convert.ToInt32(contest.Class.Code), JAHR = this.Year, SportlicheErfolge = new List<SingleResult>() };

            // Starters come ordered by result, so SportlicheErfolge keeps that order.
            Framework.Objects.ShootingData.Starter2[] startList = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, false, false, true, true, false, false, false, false, true).ToArray();

            foreach (var start in startList)
            {
                // GESAMTERGEBNIS adds Result and FinalResult, e.g. 390.0 + 101.5 gives 491.5. The
                // pass number passes through StringUtil.First with 30.
                SingleResult singleResult = new SingleResult
                {
                    PASSNUMMER = StringUtil.First(start.PID.ToString(), 30),
                    KLASSE = Convert.ToInt32(contest.Class.Code),
                    STARTNR = start.SID,
                    VEREINNR = start.Club.VID,
                    PLATZIERUNG = start.Place,
                    WETTKAMPFERGEBNIS = start.Result,
                    FINALEERGEBNIS = start.FinalResult,
                    GESAMTERGEBNIS = start.Result + start.FinalResult,
                    NZQ = start.NZQ,
                };
                // Only the last six series are kept. With eight series, Skip(2) maps series three
                // to eight onto SERIE1 to SERIE6. With four series, SERIE1 to SERIE4 are filled
                // and SERIE5 and SERIE6 keep their default of 0.
                List<decimal> series = start.Series.Skip(Math.Max(0, start.Series.Count - 6)).ToList();
                for (int i = 0; i < 6; i++)
                {
                    // The properties are found by name, so renaming SERIE1 to SERIE6 in
                    // SingleResult would make this loop set nothing, without an error.
                    PropertyInfo propertyinfo = singleResult.GetType().GetProperty($"SERIE{i + 1}");
                    if (propertyinfo != null && i < series.Count)
                    {
                        propertyinfo.SetValue(singleResult, series[i]);
                    }
                }
                singleResultJson.SportlicheErfolge.Add(singleResult);
            }

            return singleResultJson;
        }


        /// <summary>
        /// Demo Result repräsentiert eine Beispieldatei
        /// </summary>
        public SingleResultJson GetStartsDemo()
        {
            // Fixed sample payload with two shooters; it reads neither the database nor Year or
            // the licence.
            return new SingleResultJson
            {
                IstKompletteListe = true,
                SERFOLGSTAMMDATENID = 2000000001,
                IMPORTEBENE = "041",
                DISZIPLINNR = "1.10",
                KLASSE = 10,
                JAHR = 2024,
                SportlicheErfolge = new List<SingleResult>
                {
                    new SingleResult
                    {
                        PASSNUMMER = "56406035",
                        KLASSE = 10,
                        STARTNR = 1011,
                        PLATZIERUNG = 1,
                        SERIE1 = 100.2m,
                        SERIE2 = 98.7m,
                        SERIE3 = 95.2m,
                        SERIE4 = 99.9m,
                        SERIE5 = 0.0m,
                        SERIE6 = 0.0m,
                        WETTKAMPFERGEBNIS = 394.0m,
                        FINALEERGEBNIS = 102.1m,
                        GESAMTERGEBNIS = 497.1m,
                        NZQ = false
                    },
                    new SingleResult
                    {
                        PASSNUMMER = "55409627",
                        KLASSE = 10,
                        STARTNR = 1025,
                        PLATZIERUNG = 2,
                        SERIE1 = 100.2m,
                        SERIE2 = 99.5m,
                        SERIE3 = 96.1m,
                        SERIE4 = 98.5m,
                        SERIE5 = 0.0m,
                        SERIE6 = 0.0m,
                        WETTKAMPFERGEBNIS = 394.3m,
                        FINALEERGEBNIS = 102.4m,
                        GESAMTERGEBNIS = 496.7m,
                        NZQ = false
                    }
                }
            };
        }





        /// <summary>
        /// Generiert die Mannschaftsergebnisse aus dem "Starts" Objekt nach ZMI Syntax
        /// </summary>
        /// <param name="testModus">wenn Schuetzenname
        /// und Schuetzenvorname nicht übergeben werden sollen, bzw. für Testzwecke
        /// z.B bei LIME-Version ist die Namen Übergabe nicht mehr nötig, Lizenzen können pro Schütze
        /// anhand WebLogin Passnummern  abgerufen werden.</param>
        public TeamResultJson GetTeamStarts(Contest contest, bool testModus)
        {
            // Unlike single results, the stammdaten ID and import level go on every TeamResult
            // rather than on the envelope.
            TeamResultJson teamResultJson = new TeamResultJson { IstKompletteListe = true, SPORTJAHR = this.Year, Mannschaftsergebnisse = new List<TeamResult>() };

            // Teams come ordered by result, and Mannschaftsergebnisse keeps that order.
            Team[] teamList = DB_Teams.GetTeamsOrderedByResult(contest.CON_ID, false, true, false, false, false, false).ToArray();
            foreach (var team in teamList)
            {
                // The discipline label and club name pass through StringUtil.First with 50, the
                // discipline code with 10, and the class code is parsed with Convert.ToInt32.
                TeamResult teamResult = new TeamResult
                {
                    SERFOLGSTAMMDATENID = this.GetStammdatenID(),
                    IMPORTEBENE = this.GetImportEbene(),
                    MANNSCHAFTSTARTNR = team.TID,
                    MANNSCHAFTSTSNR = team.TeamNo,
                    PLATZIERUNG = team.Place,
                    MANNSCHAFTSERGEBNIS = team.TotalResult,
                    KLASSE = Convert.ToInt32(team.Contest.Class.Code),
                    DISZIPLINNR = StringUtil.First(team.Contest.Discipline.Code, 10),
                    DISZIPLIN = StringUtil.First(team.Contest.Discipline.Label, 50),
                    VEREINNR = team.Club.VID,
                    VEREINNAME = StringUtil.First(team.Club.Label, 50),
                    MannschaftsSchuetzen = new List<TeamMember>()
                };
                foreach (var teamMember in team.Starter)
                {
                    // In test mode the literals "NAME" and "VORNAME" are sent instead of the real
                    // names; the pass number and result are sent either way.
                    TeamMember member = new TeamMember
                    {
                        PASSNUMMER = StringUtil.First(teamMember.PID.ToString(), 30),
                        NAMEN = testModus ? "NAME" : StringUtil.First(teamMember.Lastname, 50),
                        VORNAME = testModus ? "VORNAME" : StringUtil.First(teamMember.Firstname, 50),
                        EINZELERGEBNIS = teamMember.Result
                    };
                    teamResult.MannschaftsSchuetzen.Add(member);
                }
                teamResultJson.Mannschaftsergebnisse.Add(teamResult);
            }



            return teamResultJson;
        }

        /// <summary>
        /// TeamResult repräsentiert eine Beispieldatei
        /// </summary>
        public TeamResultJson GetTeamStartsDemo()
        {
            // Fixed sample team payload with one team of three members, not read from the
            // database.
            var teamResult = new TeamResultJson
            {
                IstKompletteListe = true,
                SPORTJAHR = 2024,
                Mannschaftsergebnisse = new List<TeamResult>
                {
                    new TeamResult
                    {
                        SERFOLGSTAMMDATENID = 2000000001,
                        IMPORTEBENE = "041",
                        MANNSCHAFTSTARTNR = 2000000006,
                        MANNSCHAFTSTSNR = 1,
                        PLATZIERUNG = 3,
                        MANNSCHAFTSERGEBNIS = 1090.7m,
                        KLASSE = 20,
                        DISZIPLINNR = "2.16",
                        DISZIPLIN = "Mehrschüssige Luftpistole",
                        VEREINNR = 101017,
                        VEREINNAME = "Schützenverein Musterstadt e.V.",
                        MannschaftsSchuetzen = new List<TeamMember>
                        {
                            new TeamMember
                            {
                                PASSNUMMER = "78846302 ",
                                NAMEN = "NAME1",
                                VORNAME = "VORNAME1",
                                EINZELERGEBNIS = 368.5m
                            },
                            new TeamMember
                            {
                                PASSNUMMER = "33846798",
                                NAMEN = "NAME2",
                                VORNAME = "VORNAME2",
                                EINZELERGEBNIS = 347.3m
                            },
                            new TeamMember
                            {
                                PASSNUMMER = "59217048",
                                NAMEN = "NAME3",
                                VORNAME = "VORNAME3",
                                EINZELERGEBNIS = 374.9m
                            }
                        }
                    },
                }
            };

            return teamResult;
        }
    }
}
