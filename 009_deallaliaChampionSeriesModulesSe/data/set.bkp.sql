-- Settings database template "set.bkp": the Settings module (and the Configurator's CS_Settings)
-- copy it to <projects>\set.<ext> when that file is missing. A Jet file in the original; here a
-- SQLite file (opened through the OleDb stand-in), made from this text by the build with sqlite3.
-- It stands at settings version 2001 (CS_STATISTICS present), the initial database the updaters
-- name ("Initialdatenbank", 002 CSSettingsUpdater); from there they bring it to the newest one
-- (2003: CS_REGIONS, CS_SETTINGS.VAL widened to 250) in one start.
CREATE TABLE CS_SETTINGS (param TEXT(50), val TEXT(50));
CREATE TABLE CS_STATISTICS (description Text(100), viewStarts YesNo, viewTeams YesNo, hideWithoutStart YesNo, filterType Integer, filter memo);
INSERT INTO CS_SETTINGS (param, val) VALUES ('CSDBVersion', '2001');
