-- The clean catalogue database ImageManager.clean.mdb (built from this file with sqlite3 by ImageManager.csproj;
-- read through the Access ODBC driver stand-in in stubs/AccessOdbc). Text compares case-insensitively as in Access.
CREATE TABLE WatchPaths (
    "Index" INTEGER PRIMARY KEY AUTOINCREMENT,
    path TEXT(255) COLLATE NOCASE
);
CREATE TABLE WatchFiles (
    Name TEXT(100) COLLATE NOCASE,
    CreateTime DATETIME,
    FileGuid TEXT(50) COLLATE NOCASE,
    ParentGuid TEXT(50) COLLATE NOCASE,
    SetGuid TEXT(50) COLLATE NOCASE,
    Collapsed INTEGER,
    DirectoryID INTEGER,
    LastInSpanSet BIT,
    SyncTime DATETIME,
    LastVerified DATETIME,
    MD5 TEXT(50) COLLATE NOCASE,
    VerifyStatus SMALLINT
);
PRAGMA journal_mode=WAL;
