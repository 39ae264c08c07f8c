-- Lizenz-Datenbank (Framework.Licence.DataSource): Liste der verwendeten Lizenzen unter param 'auto_db'.
-- Der Build macht daraus mit sqlite3 die Datei data/licence.db im Programmordner.
CREATE TABLE CS_SETTINGS (
    param TEXT NOT NULL PRIMARY KEY,
    val   TEXT
);
