-- The web download list and its settings (001 BrameRen).
CREATE TABLE IF NOT EXISTS Download_Type (
    ID INTEGER PRIMARY KEY,
    Download_Type_Name TEXT,
    Status INTEGER DEFAULT 1,
    Sequence INTEGER
);
INSERT OR IGNORE INTO Download_Type (ID, Download_Type_Name, Status, Sequence) VALUES
    (3, 'Download files (incl. Web Page, HTML only (*.htm;*.html))', 1, 1),
    (1, 'Download files (incl. Web Page, complete (*.htm;*.html))', 1, 2),
    (2, 'Download files (incl. Web Archive, single file (*.mht))', 1, 3),
    (4, 'Download files (incl. Text File (*.txt))', 1, 4);
CREATE TABLE IF NOT EXISTS Download_Status (
    ID INTEGER PRIMARY KEY,
    Status_Text TEXT
);
INSERT OR IGNORE INTO Download_Status (ID, Status_Text) VALUES (1, 'Pending'), (2, 'Downloaded'), (3, 'Error');
CREATE TABLE IF NOT EXISTS Download_List (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    URL TEXT,
    Title TEXT DEFAULT '',
    Description TEXT DEFAULT '',
    Download_Location TEXT,
    Downloaded_FilePath TEXT,
    Download_Type_ID INTEGER NOT NULL,
    Added_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Download_Date DATETIME,
    Archive_Date DATETIME,
    Status INTEGER NOT NULL DEFAULT 1,
    IsArchive INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Download_List_Bookmarks (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Download_List_ID INTEGER,
    Date1 DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Download_Last_Selection (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Download_Location TEXT,
    Download_Type_ID INTEGER
);
CREATE TABLE IF NOT EXISTS Google_API_Settings (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    API_KEY TEXT,
    CX TEXT,
    Created_Date DATETIME DEFAULT CURRENT_TIMESTAMP,
    Updated_Date DATETIME
);
CREATE TABLE IF NOT EXISTS Download_List_Comments (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Download_List_ID INTEGER,
    Comments TEXT,
    P_ID INTEGER,
    Status INTEGER DEFAULT 1,
    Date1 DATETIME DEFAULT CURRENT_TIMESTAMP,
    Updated_Date DATETIME
);
CREATE TABLE IF NOT EXISTS Download_List_Label_Attachments (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Label_ID INTEGER,
    Download_List_ID INTEGER,
    Date1 DATETIME DEFAULT CURRENT_TIMESTAMP,
    Status INTEGER DEFAULT 1
);
