-- Championship database, common part of the templates ms_, ms_h, ms_w and mse
-- (DbTemplates.ProjectPattern / ProjectTemplate). A new championship is a copy of one of them;
-- the Configurator reads these tables and views and no reachable code creates them. The schema
-- stands at DBVersion 4120 (DBUpdater.NEWEST_DB_VERSION), so DBUpdater.SetUp finds nothing to do;
-- the tables its steps 4001-4120 would add or rebuild are here in the shape those steps give them.
-- Column types follow the readers: INT where rows are cast with (int), BOOLEAN for flags,
-- DOUBLE for results and money, TEXT for dates (written as text, read with Convert.ToDateTime),
-- DATETIME where rows are cast with (DateTime) (CS_PERSONS.birth: System.Data.SQLite reads the
-- text as DateTime).
-- The key columns of the reference tables that ProjectBuilder copies into a fresh copy of the
-- template replace the row they meet (ON CONFLICT REPLACE), so copying from the standard
-- template into its own copy, or from another championship, gives one row per key.
-- Turned into the binary file by the build with Debian's sqlite3 (see the csproj).

PRAGMA foreign_keys = OFF;
BEGIN;

-- settings of the championship (DBSettings: INSERT without a column list, so exactly two columns)
CREATE TABLE CS_SETTINGS (param VARCHAR(50), val MEMO);
CREATE TABLE CS_PATHES (PROPERTY TEXT(100) PRIMARY KEY, FILE_TYPES TEXT(50), DIR MEMO);

-- classes
CREATE TABLE CS_CLASS_SETS (CLS_ID INT PRIMARY KEY ON CONFLICT REPLACE, label VARCHAR(100));
CREATE TABLE CS_CLASSES (
    CLA_ID      INT PRIMARY KEY ON CONFLICT REPLACE,
    code        VARCHAR(10),
    CLS_ID      INT,
    label       VARCHAR(100),
    print_label VARCHAR(100),
    min_date    TEXT,
    max_date    TEXT,
    sex         INT DEFAULT 0,
    injured     BOOLEAN DEFAULT False,
    selfmade    BOOLEAN DEFAULT False,
    type        INT DEFAULT 0);
CREATE TABLE CS_CLASS_SORT (CLA_ID INT, CLS_ID INT, sort1 INT, PRIMARY KEY (CLA_ID, CLS_ID) ON CONFLICT REPLACE);
CREATE TABLE CS_CLASSMAPPING (original_class TEXT(10), mapped_class TEXT(10));

-- disciplines (column order: DB_Disciplines.InsertDiscipline writes VALUES without a column list)
CREATE TABLE CS_DISCIPLINE_GROUPS (ID INT PRIMARY KEY ON CONFLICT REPLACE, CODE VARCHAR(10), DISPLAY_TEXT VARCHAR(100), STNO_SINGLE INT, STNO_TEAM INT);
CREATE TABLE CS_CONFIG_SHOTPIC_TYPE (type_id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, type_name TEXT NOT NULL);
CREATE TABLE CS_CONFIG_SHOTPIC_SYSTEMS (system_id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT UNIQUE, system_name TEXT NOT NULL);
CREATE TABLE CS_VALUATION_TYPE (valuation_type_id INT CONSTRAINT PK_VALUATION_TYPE PRIMARY KEY, valuation_type TEXT(50));
CREATE TABLE CS_VALUATION_LABEL (valuation_label_id INT CONSTRAINT PK_VALUATION_LABEL PRIMARY KEY, valuation_label TEXT(50));
CREATE TABLE CS_DISCIPLINES (
    DIS_ID              INT PRIMARY KEY ON CONFLICT REPLACE,
    code                VARCHAR(10),
    CLS_ID              INT,
    label               VARCHAR(100),
    print_label         VARCHAR(100),
    distance            VARCHAR(20),
    second_run          BOOLEAN DEFAULT False,
    vp_duration         INT,
    vp_shots            INT,
    vp_series           INT,
    vp_elect_dur        INT,
    hp_duration         INT,
    hp_shots            INT,
    hp_series           INT,
    hp_elect_dur        INT,
    entryfees_s         DOUBLE,
    entryfees_t         DOUBLE,
    selfmade            BOOLEAN DEFAULT False,
    vp_prepare_time     INT,
    vp_shot_time        INT,
    vp_elect_shot_time  INT,
    hp_prepare_time     INT,
    hp_shot_time        INT,
    hp_elect_shot_time  INT,
    second_run_duration INT,
    VALUATION_TYPE      INT,
    VALUATION_LABEL     INT,
    team_size           INT NOT NULL DEFAULT 3,
    group_id            INT,
    shotpic_type        INT NOT NULL DEFAULT 0,
    sport_type          INT DEFAULT 0);
CREATE TABLE CS_DFLT_DISC_CLS (DIS_ID INT PRIMARY KEY ON CONFLICT REPLACE, DFLT_CLS_ID INT);
CREATE TABLE CS_DISCIPLINE_RENAME (original_discipline TEXT(10), changed_discipline TEXT(10));
CREATE TABLE CS_RESULT_CRITERIA (CRITERIA_ID INT PRIMARY KEY ON CONFLICT REPLACE, CRITERIA_DESCRIPTION VARCHAR(255));
CREATE TABLE CS_DISCIPLINE_RESULT_CRITERIA (DIS_ID INT, CRITERIA_ORDER INT, CRITERIA_ID INT, PRIMARY KEY (DIS_ID, CRITERIA_ORDER) ON CONFLICT REPLACE);

-- contests (discipline x class of the discipline's class set) and their rules
-- code and CLA_Code repeat the contest and class codes for readers that take them from
-- CS_CONTESTS itself (the triggers fill them)
CREATE TABLE CS_CONTESTS (CON_ID INT PRIMARY KEY, DIS_ID INT, CLA_ID INT, changed VARCHAR(50), code VARCHAR(20), CLA_Code VARCHAR(10));
CREATE TABLE CS_RULES (CON_ID INT PRIMARY KEY, single VARCHAR(10) DEFAULT '-', team VARCHAR(10) DEFAULT '-', half BOOLEAN DEFAULT False,
    default_single VARCHAR(10) DEFAULT '-', default_team VARCHAR(10) DEFAULT '-', default_half BOOLEAN DEFAULT False, preresultAsResult BOOLEAN DEFAULT False);
CREATE TABLE CS_RULES_DEFAULT (CON_ID INT PRIMARY KEY, default_single VARCHAR(10) DEFAULT '-', default_team VARCHAR(10) DEFAULT '-', default_half BOOLEAN DEFAULT False);
CREATE TABLE CS_ENTRYFEES (CON_ID INT PRIMARY KEY, sm_single DOUBLE DEFAULT 0, sm_team DOUBLE DEFAULT 0);
CREATE TABLE CS_LIMIT (CON_ID INT PRIMARY KEY, single_limit INT DEFAULT 0, team_limit INT DEFAULT 0);
CREATE TABLE CS_FINAL_SETTINGS (CON_ID INT, StarterCount INT, ShotCount INT, preDuration INT, trialDuration INT, shotDuration INT);
CREATE TABLE CS_CONTESTMAPPING (original_contest TEXT(10), mapped_contest TEXT(10));
CREATE TABLE CS_TEAM_FORWARD_RULES (contest TEXT(10));
CREATE TABLE CS_RECORDS (rid INT, record_type INT, CON_ID INT, shot_count INT, high_value DOUBLE, high_final_value DOUBLE, final BOOLEAN, record_status INT);
CREATE TABLE CS_PRESETS (PRESET_ID INT, PRESET_DESC TEXT(200), FILENAME_SHN TEXT(10), FW_DATE TEXT);
CREATE TABLE CS_PRESET_CONTESTS (PRESET_ID INT, CONTEST_CODE TEXT(10));

-- locations and the start plan of the contests (first run, and CS_STARTPLAN2 for the second run;
-- both are copied into each other with SELECT *, so they keep the same columns)
CREATE TABLE CS_LOCATIONS (
    LID INT PRIMARY KEY ON CONFLICT REPLACE, label VARCHAR(100),
    sk1 INT, sk10 INT, sk15 INT, sk25 INT, sk30 INT, sk50 INT, sk100 INT, sk300 INT,
    address MEMO, phone TEXT(255), geo_coord TEXT(255),
    skFITAFrei INT, skFITAHalle INT, skFITAFeld INT, skWurfscheibe INT, sk10mLfd INT, sk50mLfd INT, skLichtgewehr INT, skBlasrohr INT);
CREATE TABLE CS_LOCATION_CAPACITY_TYPES (DUMMY INTEGER NOT NULL DEFAULT 0, LOC_CAPTYPE_ID TEXT NOT NULL, CAPACITY_LABEL TEXT NOT NULL, LAYOUT_DATE DATETIME, SORT_ORDER INT);
CREATE TABLE CS_STARTPLAN (CON_ID INT, LID INT, parent INT, startdate TEXT, startbegin VARCHAR(10), startbreak INT, stands INT, usedStands INT, elect BOOLEAN DEFAULT False, man_stands_txt TEXT(100));
CREATE TABLE CS_STARTPLAN2 (CON_ID INT, LID INT, parent INT, startdate TEXT, startbegin VARCHAR(10), startbreak INT, stands INT, usedStands INT, elect BOOLEAN DEFAULT False, man_stands_txt TEXT(100));

-- clubs, persons, memberships (VALUES without a column list: CS_CLUBS, CS_MEMBERSHIPS, CS_ZUSATZRE)
CREATE TABLE CS_CLUBS (VID INT PRIMARY KEY, name VARCHAR(255), location VARCHAR(255));
CREATE TABLE CS_CLUBS_PRINT_OPTIONS (VID INT PRIMARY KEY ON CONFLICT REPLACE, shortname VARCHAR(100));
CREATE TABLE CS_ADDRESSES (VID INT, name TEXT(255), firstname TEXT(255), street TEXT(255), plz TEXT(255), city TEXT(255), tel TEXT(255), fax TEXT(255), email TEXT(255),
    institute TEXT(255), blz TEXT(255), ktonr TEXT(255), owner TEXT(255), paysmanual BOOLEAN DEFAULT True, mandatref VARCHAR(100), mandatval VARCHAR(100));
CREATE TABLE CS_ADDRESSES_SAVED_BANK_DATA (
    VID        INT           PRIMARY KEY NOT NULL DEFAULT 0,
    institute  VARCHAR(255),
    blz        VARCHAR(255),
    ktonr      VARCHAR(255),
    owner      VARCHAR(255),
    paysmanual BOOLEAN       NOT NULL DEFAULT True,
    mandatref  VARCHAR(100),
    mandatval  VARCHAR(100));
CREATE TABLE CS_PERSONS (PID INT PRIMARY KEY, name VARCHAR(255), firstname VARCHAR(255), birth DATETIME, sex TINYINT, AK_birth VARCHAR(10),
    AK_declared_standard VARCHAR(10), AK_declared_benchrest VARCHAR(10), AK_declared_archery VARCHAR(10), AK_disabled_gun VARCHAR(10), AK_disabled_pistol VARCHAR(10),
    injured VARCHAR(255), changedbyuser INT DEFAULT 0, anonym BOOLEAN DEFAULT False);
CREATE TABLE CS_PERSONS_HIST (PID INT, HIST_DATE TEXT DEFAULT CURRENT_TIMESTAMP, HIST_INFO TEXT(250));
CREATE TABLE CS_MEMBERSHIPS (WKP VARCHAR(50), PID INT, VID INT, home BOOLEAN DEFAULT True, key VARCHAR(50), view VARCHAR(50), changedByUser INT DEFAULT 0);
CREATE TABLE CS_ZUSATZRE (WKP TEXT(100), WKPHOME TEXT(100), WK_ALLOWED TEXT(10));

-- sort orders of clubs, regions and dynamic lists: one column sort<SORT_NUM> per list in
-- CS_SORTING_NAMES; ProjectBuilder drops sort0..sort4 before it adds the columns of the lists it copies
CREATE TABLE CS_SORTING (VID INT, sort0 INT DEFAULT 0, sort1 INT DEFAULT 0, sort2 INT DEFAULT 0, sort3 INT DEFAULT 0, sort4 INT DEFAULT 0);
CREATE TABLE CS_SORTING_TMP (VID INT, sort0 INT DEFAULT 0, sort1 INT DEFAULT 0, sort2 INT DEFAULT 0, sort3 INT DEFAULT 0, sort4 INT DEFAULT 0);
CREATE TABLE CS_SORTING_NAMES (SORT_NUM INT, SORT_NAME TEXT(50), SORT_TYPE TEXT(10));
CREATE TABLE CS_SORTING_DYNAMIC (SORT_NUM INT, SORT_KEY VARCHAR(50), SORT_DESC VARCHAR(255), ROW_NUM INT);
CREATE TABLE CS_REGIONS (REG_NUM TEXT(10), REG_DESC TEXT(50));
CREATE TABLE CS_SORTING_REGION (REG_NUM TEXT(10), SORT0 INT DEFAULT 0);

-- starts and results
CREATE TABLE CS_STARTS (SID INT PRIMARY KEY, CON_ID INT, WKP VARCHAR(50), nzq BOOLEAN DEFAULT False, forward BOOLEAN DEFAULT False, preresult DOUBLE,
    forwardTo INT DEFAULT 0, renounce INT DEFAULT -1);
CREATE TABLE CS_NZQ (NZQ_ID varchar(5) PRIMARY KEY ON CONFLICT REPLACE, NZQ_TEXT varchar(100));
CREATE TABLE CS_START_RESULT (SID INT PRIMARY KEY, result DOUBLE, series varchar(200), disq BOOLEAN DEFAULT False, abort BOOLEAN DEFAULT False,
    equalplace INT DEFAULT 0, nzq_reason varchar(5), rulebreak BOOLEAN DEFAULT False);
CREATE TABLE CS_START_RESULT_EXTENDED (SID INT, CRITERIA_ID INT, RESULTVALUE VARCHAR(50));
CREATE TABLE CS_START_PLAN(
    SID        INTEGER       REFERENCES CS_STARTS(SID) ON DELETE CASCADE NOT NULL UNIQUE,
    manual     BOOLEAN       NOT NULL,
    reason     VARCHAR(120),
    planned    BOOLEAN       NOT NULL,
    row        INT,
    fixed      BOOLEAN NOT NULL,
    startrun   INT,
    starttime  VARCHAR(50),
    startstand VARCHAR(10),
    pinned     BOOLEAN       NOT NULL,
    STARTDAY   VARCHAR(10));
CREATE TABLE CS_START_PLAN2(
    SID        INTEGER       REFERENCES CS_STARTS(SID) ON DELETE CASCADE NOT NULL,
    manual     BOOLEAN       NOT NULL,
    reason     VARCHAR(120),
    planned    BOOLEAN       NOT NULL,
    row        INT,
    fixed      BOOLEAN NOT NULL,
    startrun   INT,
    starttime  VARCHAR(50),
    startstand VARCHAR(10),
    pinned     BOOLEAN       NOT NULL,
    STARTDAY   VARCHAR(10));
CREATE TABLE CS_START_DUMMIES (SID INT, CON_ID INT, row INT, startrun INT, starttime VARCHAR(50), startstand VARCHAR(10), pinned BOOLEAN DEFAULT False,
    STARTDAY Text(10), DUMMY_TYPE INT, INFO_TXT Text(100), nullIntValue INT);
CREATE TABLE CS_START_DUMMIES2 (SID INT, CON_ID INT, row INT, startrun INT, starttime VARCHAR(50), startstand VARCHAR(10), pinned BOOLEAN DEFAULT False,
    STARTDAY Text(10), DUMMY_TYPE INT, INFO_TXT Text(100), nullIntValue INT);
CREATE TABLE CS_START_FOULS (SID INT, fouls INT);
CREATE TABLE CS_STARTS_LIMITED (SID INT, CON_ID INT, WKP VARCHAR(50), CLA_ID INT, nzq BOOLEAN, forward BOOLEAN, preresult DOUBLE, forwardto INT, TID INT, TeamPreresult INT);
CREATE TABLE CS_STARTS_DM (contest TEXT(10), orig_sid INT);
CREATE TABLE CS_STARTS_ALTERNATIVE(
    DIS_ID      INTEGER,
    CON_ID      INTEGER,
    WKP         VARCHAR(50),
    PRERESULT   DOUBLE);
CREATE TABLE CS_SPARESTARTS (
    SID       VARCHAR (200)      PRIMARY KEY,
    CON_ID    INTEGER           REFERENCES CS_CONTESTS (CON_ID) ON DELETE CASCADE,
    WKP       VARCHAR (50),
    PRERESULT DOUBLE,
    INSERTED  BOOLEAN NOT NULL DEFAULT False);
CREATE TABLE CS_FINAL_STARTS (CON_ID INT, SID INT, SHOTS VARCHAR(255), finalresult DOUBLE, finalequalplace INT);
CREATE TABLE CS_SHOTPICS (SID INTEGER PRIMARY KEY REFERENCES CS_STARTS(SID) ON DELETE CASCADE NOT NULL, shotpicsystem REFERENCES CS_CONFIG_SHOTPIC_SYSTEMS(system_id) NOT NULL);
CREATE TABLE CS_SHOTPIC_SHOT(SID INTEGER REFERENCES CS_SHOTPICS(SID) ON DELETE CASCADE NOT NULL, shot_number INTEGER NOT NULL,shot_value DOUBLE NOT NULL,x_coordinate INTEGER NOT NULL,y_coordinate   INTEGER NOT NULL,shot_teiler DOUBLE);

-- teams
CREATE TABLE CS_TEAMS (TID INT PRIMARY KEY, CON_ID INT NOT NULL, VID INT NOT NULL, num INT, nzq BOOLEAN DEFAULT False, equalplace INT DEFAULT 0);
CREATE TABLE CS_TEAM_STARTS (TID INT NOT NULL, SID INT NOT NULL);

-- invoices, forwarding, web service log
CREATE TABLE CS_INVOICES (VID INT, invText VARCHAR(255), Anzahl INT, Betrag DOUBLE, invid INT);
CREATE TABLE CS_INVOICES_GLOBAL (invid INT PRIMARY KEY, invText VARCHAR(255), Anzahl INT, Betrag DOUBLE);
CREATE TABLE CS_INVOICE_HISTORY (invoice_number TEXT(10), club_id INT, print_date TEXT, invoice_sum DOUBLE);
CREATE TABLE CS_RTRANSM (RTM_TYPE INT, RTM_TXT TEXT(50), RTM_VAL TEXT(120), RTM_DATE TEXT);
CREATE TABLE CS_WS_PROTOCOLL (
    id           INTEGER PRIMARY KEY AUTOINCREMENT,
    sent_date    DATETIME,
    ws_code      TEXT,
    contest_code TEXT,
    sent_data    BLOB,
    result       TEXT);

-- indexes of step 4101
CREATE INDEX IDX_CS_STARTS_SID ON CS_STARTS(SID);
CREATE INDEX IDX_CS_CONTESTS_CON_ID ON CS_CONTESTS(CON_ID);

-- views
-- V_CS_CONTESTS: a contest with the codes and labels of its discipline and class; the contest
-- code is <discipline code>.<class code>.
CREATE VIEW V_CS_CONTESTS AS
SELECT c.CON_ID, c.DIS_ID, c.CLA_ID, d.CLS_ID,
       d.code || '.' || k.code AS CON_Code,
       d.code AS DIS_Code, k.code AS CLA_Code,
       d.label || ' ' || k.label AS label,
       ifnull(d.print_label, d.label) || ' ' || ifnull(k.print_label, k.label) AS print_label,
       d.label AS DIS_label, k.label AS CLA_label,
       c.changed
  FROM (CS_CONTESTS c INNER JOIN CS_DISCIPLINES d ON c.DIS_ID = d.DIS_ID)
       INNER JOIN CS_CLASSES k ON c.CLA_ID = k.CLA_ID;
-- V_CS_RULES: the rules of each contest with its defaults
CREATE VIEW V_CS_RULES AS
SELECT c.CON_ID, c.DIS_ID, c.CLA_ID, c.CON_Code AS code, c.label,
       r.single, r.team, r.half, r.default_single, r.default_team, r.default_half, r.preresultAsResult
  FROM V_CS_CONTESTS c INNER JOIN CS_RULES r ON c.CON_ID = r.CON_ID;
CREATE VIEW V_CS_TEAMS AS SELECT t.*, ts.sid FROM CS_TEAMS t LEFT JOIN CS_TEAM_STARTS ts ON t.tid=ts.tid;
CREATE VIEW V_CS_TEAM_RESULTS AS
SELECT cts.tid, count(*) AS team_starter, sum(cs.preresult) AS team_preresult, sum(csr.result) AS team_result
  FROM (CS_TEAM_STARTS cts INNER JOIN CS_START_RESULT csr ON cts.sid=csr.sid) INNER JOIN CS_STARTS cs ON cs.SID=cts.sid
 GROUP BY cts.tid;
CREATE VIEW V_CS_TEAM_STARTS AS
SELECT tm.TID, tm.CON_ID AS TEAM_WID, con.CON_Code AS con_name, con.label AS con_label, con.DIS_ID AS TEAM_DID, con.CLA_ID AS TEAM_KID,
       con.DIS_ID AS TEAM_DIS_ID, con.CLA_ID AS TEAM_CLA_ID, tm.CON_ID AS TEAM_CON_ID, con.CON_Code AS TEAM_Code, con.DIS_ID, con.CLA_ID,
       tm.num AS team_num, tm.nzq AS team_nzq, tm.equalplace AS team_equalplace,
       s.SID, s.CON_ID AS START_WID, s.CON_ID AS START_CON_ID, s.WKP AS start_WKP, s.nzq AS START_NZQ,
       s.preresult AS start_preresult, s.forward AS start_forward, s.forwardTo AS start_forwardTo,
       p.PID, p.name AS start_name, p.firstname AS start_firstname, p.name || ', ' || p.firstname AS start_fullname,
       p.birth AS start_birth, p.anonym AS start_anonym,
       tm.VID, cl.name AS club_name, cl.location AS club_location, cl.name || ' ' || tm.num AS club_fullname,
       sr.result AS start_result, sr.series AS start_series, sr.disq AS start_disq, sr.abort AS start_abort,
       sr.equalplace AS start_equalplace, sr.nzq_reason AS start_nzq_reason, sr.rulebreak AS start_rulebreak,
       d.team_size AS disc_team_size, vtr.team_starter, vtr.team_result
  FROM CS_TEAMS tm
       LEFT JOIN CS_TEAM_STARTS ts ON tm.tid = ts.tid
       LEFT JOIN CS_STARTS s ON ts.sid = s.sid
       LEFT JOIN CS_START_RESULT sr ON sr.sid = s.sid
       LEFT JOIN CS_MEMBERSHIPS m ON s.wkp = m.wkp
       LEFT JOIN CS_PERSONS p ON m.PID = p.PID
       INNER JOIN CS_CLUBS cl ON tm.VID = cl.VID
       INNER JOIN V_CS_CONTESTS con ON tm.CON_ID = con.CON_ID
       INNER JOIN CS_DISCIPLINES d ON con.DIS_ID = d.DIS_ID
       LEFT JOIN V_CS_TEAM_RESULTS vtr ON tm.tid = vtr.tid;

-- triggers: a discipline or class added later gets its contests, and each contest its rule,
-- default rule, entry fee, limit and start plan rows (the code only updates those rows).
-- Contest ids are DIS_ID * 1000 + CLA_ID.
CREATE TRIGGER TRG_CS_DISCIPLINES_INSERT AFTER INSERT ON CS_DISCIPLINES
BEGIN
    INSERT OR IGNORE INTO CS_CONTESTS (CON_ID, DIS_ID, CLA_ID, code, CLA_Code)
    SELECT NEW.DIS_ID * 1000 + k.CLA_ID, NEW.DIS_ID, k.CLA_ID, NEW.code || '.' || k.code, k.code FROM CS_CLASSES k WHERE k.CLS_ID = NEW.CLS_ID;
END;
CREATE TRIGGER TRG_CS_DISCIPLINES_CLS AFTER UPDATE OF CLS_ID ON CS_DISCIPLINES
BEGIN
    DELETE FROM CS_CONTESTS WHERE DIS_ID = NEW.DIS_ID AND CLA_ID NOT IN (SELECT CLA_ID FROM CS_CLASSES WHERE CLS_ID = NEW.CLS_ID);
    INSERT OR IGNORE INTO CS_CONTESTS (CON_ID, DIS_ID, CLA_ID, code, CLA_Code)
    SELECT NEW.DIS_ID * 1000 + k.CLA_ID, NEW.DIS_ID, k.CLA_ID, NEW.code || '.' || k.code, k.code FROM CS_CLASSES k WHERE k.CLS_ID = NEW.CLS_ID;
END;
CREATE TRIGGER TRG_CS_DISCIPLINES_DELETE AFTER DELETE ON CS_DISCIPLINES
BEGIN
    DELETE FROM CS_CONTESTS WHERE DIS_ID = OLD.DIS_ID;
END;
CREATE TRIGGER TRG_CS_CLASSES_INSERT AFTER INSERT ON CS_CLASSES
BEGIN
    INSERT OR IGNORE INTO CS_CONTESTS (CON_ID, DIS_ID, CLA_ID, code, CLA_Code)
    SELECT d.DIS_ID * 1000 + NEW.CLA_ID, d.DIS_ID, NEW.CLA_ID, d.code || '.' || NEW.code, NEW.code FROM CS_DISCIPLINES d WHERE d.CLS_ID = NEW.CLS_ID;
END;
CREATE TRIGGER TRG_CS_CONTESTS_INSERT AFTER INSERT ON CS_CONTESTS
BEGIN
    INSERT OR IGNORE INTO CS_RULES (CON_ID) VALUES (NEW.CON_ID);
    INSERT OR IGNORE INTO CS_RULES_DEFAULT (CON_ID) VALUES (NEW.CON_ID);
    INSERT OR IGNORE INTO CS_ENTRYFEES (CON_ID) VALUES (NEW.CON_ID);
    INSERT OR IGNORE INTO CS_LIMIT (CON_ID) VALUES (NEW.CON_ID);
    INSERT INTO CS_STARTPLAN (CON_ID) SELECT NEW.CON_ID WHERE NOT EXISTS (SELECT 1 FROM CS_STARTPLAN WHERE CON_ID = NEW.CON_ID);
END;
CREATE TRIGGER TRG_CS_CONTESTS_DELETE AFTER DELETE ON CS_CONTESTS
BEGIN
    DELETE FROM CS_RULES WHERE CON_ID = OLD.CON_ID;
    DELETE FROM CS_RULES_DEFAULT WHERE CON_ID = OLD.CON_ID;
    DELETE FROM CS_ENTRYFEES WHERE CON_ID = OLD.CON_ID;
    DELETE FROM CS_LIMIT WHERE CON_ID = OLD.CON_ID;
    DELETE FROM CS_STARTPLAN WHERE CON_ID = OLD.CON_ID;
    DELETE FROM CS_STARTPLAN2 WHERE CON_ID = OLD.CON_ID;
END;

-- ---------------------------------------------------------------------------------------------
-- reference data: the plainest set that lets each job run on two or more items
-- ---------------------------------------------------------------------------------------------

-- DBVersion: DBUpdater.SetUp starts here (4120 = NEWEST_DB_VERSION, no step left to run);
-- CSVersion: ChampionshipControl.OpenConfigurator parses it (four digits) before it writes its own
INSERT INTO CS_SETTINGS (param, val) VALUES ('DBVersion', '4120');
INSERT INTO CS_SETTINGS (param, val) VALUES ('CSVersion', '6111');
INSERT INTO CS_SETTINGS (param, val) VALUES ('CS_Title', '');
INSERT INTO CS_SETTINGS (param, val) VALUES ('leader', '');
INSERT INTO CS_SETTINGS (param, val) VALUES ('stNo_Single', '1');
INSERT INTO CS_SETTINGS (param, val) VALUES ('stNo_Teams', '1');
INSERT INTO CS_SETTINGS (param, val) VALUES ('MODE_DRM', '0');
INSERT INTO CS_SETTINGS (param, val) VALUES ('MODE_SPM', '0');
INSERT INTO CS_SETTINGS (param, val) VALUES ('MODE_EFM', '0');
-- ProjectBuilder only updates this one: it must be there
INSERT INTO CS_SETTINGS (param, val) VALUES ('startInfoPrintTitle', 'Meisterschaft');
-- the presentations (PresentationFrame, FinalFrame) parse these without a default: the values
-- Extras › Präsentation (ConfigDialog) starts with
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationColor', '192,255,192');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationNumPerPage', '10');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationDuration', '10');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationWK', '');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationSingle', 'True');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationTeam', 'True');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationShowClub', 'True');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationShowTeamMembers', 'True');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationShowSingleNoResult', 'False');
INSERT INTO CS_SETTINGS (param, val) VALUES ('PresentationShowTeamsNoResult', 'False');

-- CS_PATHES stays empty: DBSettings.GetPathes writes its two default rows on first read.

-- class sets and classes (CLS_ID as AbstractClassSet.Group: 0 the standard classes that the
-- master-data readers and Discipline.GetClassSet take, 1 benchrest, 2 archery; CLA_ID unique
-- over all sets; sex: 0 male, 1 female, 2 both; type: 0 standard, 1 junior, 2 senior; birth
-- dates from min_date to max_date; dates are text as DBObjects.ToSqliteDate writes them)
INSERT INTO CS_CLASS_SETS (CLS_ID, label) VALUES (0, 'Altersklassen');
INSERT INTO CS_CLASS_SETS (CLS_ID, label) VALUES (1, 'Auflage');
INSERT INTO CS_CLASS_SETS (CLS_ID, label) VALUES (2, 'Offene Klassen');
INSERT INTO CS_CLASSES (CLA_ID, code, CLS_ID, label, print_label, min_date, max_date, sex, injured, selfmade, type) VALUES
    (110, '10', 0, 'Herren',   'Herren',  '1900-01-01 00:00:00', '2005-12-31 00:00:00', 0, False, False, 0),
    (111, '11', 0, 'Damen',    'Damen',   '1900-01-01 00:00:00', '2005-12-31 00:00:00', 1, False, False, 0),
    (120, '20', 0, 'Jugend',   'Jugend',  '2006-01-01 00:00:00', '2099-12-31 00:00:00', 2, False, False, 1),
    (210, '30', 2, 'Offen',    'Offen',   '1900-01-01 00:00:00', '2099-12-31 00:00:00', 2, False, False, 0),
    (220, '40', 2, 'Senioren', 'Senioren','1900-01-01 00:00:00', '1965-12-31 00:00:00', 2, False, False, 2);
INSERT INTO CS_CLASS_SORT (CLA_ID, CLS_ID, sort1) SELECT CLA_ID, CLS_ID, CLA_ID FROM CS_CLASSES;

-- discipline groups (ids of DisciplineGroup.GroupID), start number ranges
INSERT INTO CS_DISCIPLINE_GROUPS (ID, CODE, DISPLAY_TEXT, STNO_SINGLE, STNO_TEAM) VALUES
    (1, 'G', 'Gewehr', 1, 1),
    (2, 'P', 'Pistole/Revolver', 1000, 500),
    (6, 'B', 'Bogen', 2000, 800);

INSERT INTO CS_CONFIG_SHOTPIC_TYPE (type_id, type_name) VALUES (0, '-'), (10,'Luftgewehr'),(15,'Luftpistole'),(20,'Kleinkaliber 50m'),(25,'Kleinkaliber 100m'),(30,'Zimmerstutzen');
INSERT INTO CS_CONFIG_SHOTPIC_SYSTEMS (system_id, system_name) VALUES (0, '-'), (10,'RIKA Easy Score'),(20,'DISAG RM III'),(21,'DISAG RM IV'),(100,'Häring'),(110,'Meyton'),(120,'SIUS'),(130,'DISAG OpticScore'),(140,'SportQuantum');
INSERT INTO CS_VALUATION_TYPE (valuation_type_id, valuation_type) VALUES (100, 'Ringe'), (200, 'Zehntelringe'), (300, 'Teilerwertung');
INSERT INTO CS_VALUATION_LABEL (valuation_label_id, valuation_label) VALUES (100, 'Ringe'), (200, 'Treffer'), (300, 'Teiler');

-- result criteria and the order in which the disciplines use them
INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES
    (201, 'Höchste Anzahl 10er, 9er, 8er usw.'),
    (610, 'Größte Anzahl 10er, 9er'),
    (900, 'Alter des Schützen'),
    (990, 'Manuelle Sortierung');

-- NZQ reasons (not to qualify)
INSERT INTO CS_NZQ (NZQ_ID, NZQ_TEXT) VALUES
    ('1', 'Kader, Sichtung, übergeordnete Maßnahme'),
    ('2', 'ärztliche, religiöse, berufliche Gründe'),
    ('B', 'Überspringen BM'),
    ('K', 'Überspringen KM'),
    ('N', 'Nachschießen VM'),
    ('V', 'Teilnahmeverzicht');

-- locations and their capacity types (LOC_CAPTYPE_ID names the sk<id> column; '0' is internal)
INSERT INTO CS_LOCATION_CAPACITY_TYPES (LOC_CAPTYPE_ID, CAPACITY_LABEL, SORT_ORDER) VALUES
    ('0', 'intern', 0), ('10', '10m', 1), ('25', '25m', 2), ('50', '50m', 3), ('FITAHalle', 'Bogen Halle', 4);
INSERT INTO CS_LOCATIONS (LID, label, sk10, sk15, sk25, sk30, sk50, sk100, sk300, address, phone, geo_coord,
    skFITAFrei, skFITAHalle, skFITAFeld, skWurfscheibe, sk10mLfd, sk50mLfd, skLichtgewehr, skBlasrohr) VALUES
    (0, '-', 0, 0, 0, 0, 0, 0, 0, '', '', '', 0, 0, 0, 0, 0, 0, 0, 0),
    (1, 'Schießstand Nord', 20, 0, 10, 0, 10, 0, 0, 'Am Stand 1', '', '', 0, 0, 0, 0, 0, 0, 0, 0),
    (2, 'Schießhalle Süd', 12, 0, 0, 0, 0, 0, 0, 'Hallenweg 2', '', '', 0, 8, 0, 0, 0, 0, 0, 0);

-- disciplines: two in class set 0 (rifle and pistol), one in class set 2 (bow); the triggers
-- make the contests (discipline x class), their rules, entry fees, limits and plan rows
INSERT INTO CS_DISCIPLINES VALUES
    (1, '1.10', 0, 'Luftgewehr', 'LG', '10', False, 75, 40, 4, 50, 45, 20, 2, 30, NULL, NULL, False, 15, 75, 50, 10, 45, 30, 60, 100, 100, 3, 1, 10, 0),
    (2, '2.10', 0, 'Luftpistole', 'LP', '10', False, 75, 40, 4, 50, 45, 20, 2, 30, NULL, NULL, False, 15, 75, 50, 10, 45, 30, 60, 100, 100, 3, 2, 15, 0),
    (6, '6.10', 2, 'Bogen Halle', 'BH', '18', False, 120, 60, 2, 120, 60, 30, 1, 60, NULL, NULL, False, 15, 120, 120, 10, 60, 60, 60, 100, 100, 3, 6, 0, 1);
INSERT INTO CS_DFLT_DISC_CLS (DIS_ID, DFLT_CLS_ID) SELECT DIS_ID, CLS_ID FROM CS_DISCIPLINES;
INSERT INTO CS_DISCIPLINE_RESULT_CRITERIA (DIS_ID, CRITERIA_ORDER, CRITERIA_ID) VALUES
    (1, 1, 201), (1, 2, 900), (2, 1, 201), (2, 2, 900), (6, 1, 610), (6, 2, 900);
UPDATE CS_DISCIPLINES SET entryfees_s = 8.0, entryfees_t = 15.0;
UPDATE CS_ENTRYFEES SET sm_single = 8.0, sm_team = 15.0;
UPDATE CS_RULES SET single = 'E', team = 'E', default_single = 'E', default_team = 'E';
UPDATE CS_RULES_DEFAULT SET default_single = 'E', default_team = 'E';
UPDATE CS_STARTPLAN SET LID = CASE WHEN CON_ID / 1000 = 6 THEN 2 ELSE 1 END, startdate = '2026-03-07 00:00:00', startbegin = '09:00', startbreak = 0, stands = 10, usedStands = 10, elect = False;

-- sort orders: two lists for the clubs (columns sort0, sort1), one for the regions (SORT0)
INSERT INTO CS_SORTING_NAMES (SORT_NUM, SORT_NAME, SORT_TYPE) VALUES (0, 'Vereine', 'CLUBS'), (1, 'Kreise', 'CLUBS'), (0, 'Bezirke', 'REGIONS');
INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ('01', 'Bezirk Nord'), ('02', 'Bezirk Süd');
INSERT INTO CS_SORTING_REGION (REG_NUM, SORT0) SELECT REG_NUM, 0 FROM CS_REGIONS;

-- the placeholder rows id 0 of persons and memberships; the templates hold no starts
INSERT INTO CS_PERSONS (PID, anonym) VALUES (0, False);
INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('0', 0, NULL, True);

COMMIT;
