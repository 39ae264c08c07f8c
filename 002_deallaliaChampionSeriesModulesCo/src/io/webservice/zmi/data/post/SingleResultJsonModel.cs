/*
 * Payload shapes for single results. SingleResultJson is the envelope with contest-level fields,
 * and its SportlicheErfolge list holds one SingleResult per starter, as built by
 * ZmiDataFactory.GetStarts.
 */
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.webservice.zmi.data.post
{
    public class SingleResultJson
    {
        public bool IstKompletteListe { get; set; }
        public int SERFOLGSTAMMDATENID { get; set; }
        public string IMPORTEBENE { get; set; }
        public string DISZIPLINNR { get; set; }
        public int KLASSE { get; set; }
        public int JAHR { get; set; }
        public List<SingleResult> SportlicheErfolge { get; set; }
    }

    public class SingleResult
    {
        public string PASSNUMMER { get; set; }
        public int KLASSE { get; set; }
        public int STARTNR { get; set; }
        public int VEREINNR { get; set; }
        public int PLATZIERUNG { get; set; }
        /// <summary>
        /// GetStarts sets SERIE1 to SERIE6 by reflection on these exact names, filling them from
        /// the last six series; unused ones stay 0.
        /// </summary>
        public decimal SERIE1 { get; set; }
        public decimal SERIE2 { get; set; }
        public decimal SERIE3 { get; set; }
        public decimal SERIE4 { get; set; }
        public decimal SERIE5 { get; set; }
        public decimal SERIE6 { get; set; }
        public decimal WETTKAMPFERGEBNIS { get; set; }
        public decimal FINALEERGEBNIS { get; set; }
        public decimal GESAMTERGEBNIS { get; set; }
        public bool NZQ { get; set; }
    }
}
