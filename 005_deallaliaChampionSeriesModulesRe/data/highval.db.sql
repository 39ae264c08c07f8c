-- Vorlage der Rekordliste (Modules.RecordList.HighValueSource): die Tabellen und Sichten, die
-- HighValDataSource und die TableAdapter lesen. HighValDataSource kopiert sie je Lizenz nach
-- HighValueFile. high_date ist Text (AddValue schreibt "dd.MM.yyyy"), final ist 0/1.
CREATE TABLE CS_HIGHSCORE (
    ID               INTEGER PRIMARY KEY AUTOINCREMENT,
    contest_rule     TEXT    NOT NULL,
    contest_name     TEXT,
    shot_count       INTEGER NOT NULL,
    start_id         INTEGER,
    start_name       TEXT,
    high_date        TEXT    NOT NULL,
    high_value       REAL    NOT NULL,
    high_final_value REAL    NOT NULL DEFAULT 0,
    high_details     TEXT,
    final            INTEGER NOT NULL DEFAULT 0,
    club_id          INTEGER,
    club_name        TEXT,
    cs_name          TEXT
);

CREATE TABLE CS_TEAM_HIGHSCORE (
    ID               INTEGER PRIMARY KEY AUTOINCREMENT,
    contest_rule     TEXT    NOT NULL,
    contest_name     TEXT,
    shot_count       INTEGER NOT NULL,
    team_id          INTEGER,
    starter_names    TEXT,
    high_date        TEXT    NOT NULL,
    high_value       REAL    NOT NULL,
    high_final_value REAL    NOT NULL DEFAULT 0,
    high_details     TEXT,
    final            INTEGER NOT NULL DEFAULT 0,
    club_id          INTEGER,
    club_name        TEXT,
    cs_name          TEXT
);

-- Der Rekord je Regel, Schusszahl und Finale: das höchste Ergebnis, bei Gleichstand das zuerst
-- eingetragene; so liefert GetRecord höchstens eine Zeile je Schlüssel.
CREATE VIEW CS_HIGHSCORE_V AS
    SELECT h.* FROM CS_HIGHSCORE h
    WHERE h.ID = (SELECT b.ID FROM CS_HIGHSCORE b
                  WHERE b.contest_rule = h.contest_rule AND b.shot_count = h.shot_count AND b.final = h.final
                  ORDER BY b.high_value DESC, b.ID LIMIT 1);

CREATE VIEW CS_TEAM_HIGHSCORE_V AS
    SELECT h.* FROM CS_TEAM_HIGHSCORE h
    WHERE h.ID = (SELECT b.ID FROM CS_TEAM_HIGHSCORE b
                  WHERE b.contest_rule = h.contest_rule AND b.shot_count = h.shot_count AND b.final = h.final
                  ORDER BY b.high_value DESC, b.ID LIMIT 1);
