-- Folder sync jobs, friends and messages (003 MelriNix).
CREATE TABLE IF NOT EXISTS Sync_List (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Sourcepath TEXT,
    Destnationpath TEXT,
    SyncOption INTEGER,
    FilterFormat INTEGER,
    IsImage BOOLEAN,
    IsVideo BOOLEAN,
    IsSpreadsheet BOOLEAN,
    IsPresentation BOOLEAN,
    IsDocuments BOOLEAN,
    IsAudio BOOLEAN,
    IsWebpage BOOLEAN,
    IsOthers BOOLEAN,
    FileOtherExtention TEXT,
    DateType INTEGER,
    DateFrom DATETIME,
    DateTo DATETIME,
    IsBookmark BOOLEAN,
    IsLabel BOOLEAN,
    IsComment BOOLEAN,
    IsSubFolders BOOLEAN,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedOn DATETIME,
    LastSyncDate DATETIME
);
CREATE TABLE IF NOT EXISTS Sync_List_Error (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Sync_List_ID INTEGER,
    Error_Path TEXT,
    Error_msg TEXT,
    Date1 DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Friends_Master (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    IPAddress TEXT,
    Email TEXT
);
CREATE TABLE IF NOT EXISTS MessageType_Master (
    ID INTEGER PRIMARY KEY,
    MessageType TEXT
);
INSERT OR IGNORE INTO MessageType_Master (ID, MessageType) VALUES (1, 'Message'), (2, 'Tags'), (3, 'Files');
CREATE TABLE IF NOT EXISTS Message_Details (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    MessageType INTEGER,
    IPAddress TEXT,
    MessageContent TEXT,
    MessageDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Attachment TEXT,
    LinkID TEXT
);
CREATE TABLE IF NOT EXISTS Message_Attachment (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Message_ID INTEGER,
    Path TEXT
);
