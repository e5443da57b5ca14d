-- Folder backup jobs and the application-data backup (003 MelriNix).
CREATE TABLE IF NOT EXISTS Job_Type (
    ID INTEGER PRIMARY KEY,
    Job_Type_name TEXT
);
INSERT OR IGNORE INTO Job_Type (ID, Job_Type_name) VALUES (1, 'Full'), (2, 'Incremental');
CREATE TABLE IF NOT EXISTS Schedule_frequency (
    ID INTEGER PRIMARY KEY,
    Schedule_frequency_Name TEXT
);
INSERT OR IGNORE INTO Schedule_frequency (ID, Schedule_frequency_Name) VALUES (3, 'Daily');
CREATE TABLE IF NOT EXISTS Bakup_list (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Backup_name TEXT NOT NULL UNIQUE,
    Backup_path TEXT,
    Job_Type INTEGER,
    Schedule_frequency INTEGER,
    Schedule_DateTime DATETIME,
    RemoveOlderThan INTEGER,
    Backup_Format_ID INTEGER,
    Backup_Location_ID INTEGER,
    FTP_Host TEXT,
    FTP_User TEXT,
    FTP_Password TEXT,
    FTP_Path TEXT,
    Passive_Mode INTEGER,
    Last_backup_date DATETIME,
    Date1 DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Bakup_Source (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Bakup_list_ID INTEGER,
    Source_Path TEXT,
    Error_Status INTEGER,
    Date2 DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Backup_Source_Error (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Backup_Source_ID INTEGER,
    Error_Path TEXT,
    Error_msg TEXT,
    Date1 DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS FTP_Upload_List (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Backup_list_ID INTEGER,
    Bakup_Source_ID INTEGER,
    Upload_path TEXT,
    path_type_ID INTEGER
);
CREATE TABLE IF NOT EXISTS Backup_Application_Data (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Backup_name TEXT,
    Backup_path TEXT,
    Schedule_frequency INTEGER,
    Schedule_DateTime DATETIME,
    RemoveOlderThan INTEGER,
    Backup_Format_ID INTEGER,
    Backup_Location_ID INTEGER,
    FTP_Host TEXT,
    FTP_User TEXT,
    FTP_Password TEXT,
    FTP_Path TEXT,
    Passive_Mode INTEGER,
    Last_backup_date DATETIME,
    Date1 DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Reports_Track (
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS Reports_Track_Settings (
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);
