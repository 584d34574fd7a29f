-- The tables and seed rows of a new data file (File > New) and of the demo file.
CREATE TABLE CardTypes (CardType INTEGER PRIMARY KEY, Description TEXT);
CREATE TABLE Cards (CardCode TEXT COLLATE NOCASE PRIMARY KEY, Description_Line_1 TEXT, Description_Line_2 TEXT,
    Comment1 TEXT, Comment2 TEXT, Comment3 TEXT, Comment4 TEXT, Photo BLOB, CardType INTEGER, DateAdded DATETIME, DateModified DATETIME);
CREATE TABLE EventTypes (EventTypeId INTEGER PRIMARY KEY, Code TEXT, Description_EN TEXT, Description_PL TEXT);
CREATE TABLE EventsHistory (Date DATETIME, Time DOUBLE, EventTypeId INTEGER, ReaderId TEXT COLLATE NOCASE,
    CardCode TEXT COLLATE NOCASE, GuardOnDuty TEXT);
CREATE TABLE ReaderTypes (ModelType INTEGER PRIMARY KEY, Description TEXT);
CREATE TABLE BatteryTypes (BatteryType INTEGER PRIMARY KEY, Description TEXT);
CREATE TABLE BackLightValues (BackLightId INTEGER PRIMARY KEY, BackLightPct TEXT);
CREATE TABLE Tours (TourID INTEGER PRIMARY KEY, Description TEXT, Comment1 TEXT, Comment2 TEXT, Comment3 TEXT, Comment4 TEXT, Photo BLOB);
CREATE TABLE Readers (ModelType INTEGER, ReaderId TEXT COLLATE NOCASE PRIMARY KEY, Description TEXT, BatteryType INTEGER,
    BackLightPct INTEGER, TourId INTEGER REFERENCES Tours (TourID), Comment1 TEXT, Comment2 TEXT, Comment3 TEXT, Comment4 TEXT, MobileReader YESNO);
CREATE TABLE ToursVisits (ToursVisitId INTEGER PRIMARY KEY, TourID INTEGER REFERENCES Tours (TourID) ON DELETE CASCADE, VisitDate DATETIME,
    CardCode TEXT COLLATE NOCASE REFERENCES Cards (CardCode));
CREATE TABLE ChangeHistory (ChangeId INTEGER PRIMARY KEY, CardCode TEXT COLLATE NOCASE, DateOfChange DATETIME,
    OldDescr_1 TEXT, Old_Descr_2 TEXT, New_Descr_1 TEXT, New_Descr_2 TEXT,
    Old_Comment1 TEXT, Old_Comment2 TEXT, Old_Comment3 TEXT, Old_Comment4 TEXT,
    New_Comment1 TEXT, New_Comment2 TEXT, New_Comment3 TEXT, New_Comment4 TEXT,
    Old_Photo BLOB, New_Photo BLOB, Old_Card_Type TEXT, New_Card_Type TEXT);
CREATE TABLE TourComparisons (TourId INTEGER, Date DATETIME, TimePlanned DATETIME, CardCode TEXT COLLATE NOCASE,
    TimeActual DATETIME, GuardOnDuty TEXT, Reader TEXT, ComparisonResult TEXT);
CREATE TABLE Labels (ReaderId TEXT COLLATE NOCASE, CardCode TEXT COLLATE NOCASE, LabelId INTEGER, PRIMARY KEY (ReaderId, CardCode));
CREATE TABLE Operators (Username TEXT COLLATE NOCASE PRIMARY KEY, Password TEXT, PermissionKey TEXT);
CREATE TABLE DatabaseInfo (Key TEXT COLLATE NOCASE PRIMARY KEY, Value TEXT);
CREATE TABLE Translations (TranslId INTEGER, LangID INTEGER, TranslationLine1 TEXT, TranslationLine2 TEXT, PRIMARY KEY (TranslId, LangID));
CREATE TABLE Permissions (PermissionKey TEXT PRIMARY KEY, Description TEXT);

INSERT INTO CardTypes VALUES (1, 'Guard'), (2, 'CheckPoint'), (3, 'SystemEvent'), (4, 'SpecialCard'), (5, 'ArchiveCard'), (99, 'UnknownCard');
INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES
    ('----------', '', '', 1, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000001', 'BEGIN_LOAD', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000002', 'END_LOAD', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000003', 'EE_CLEARED', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000004', 'EVENT_CLEARED', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000005', 'TIME_SET', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000006', 'NOPOWER', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000007', 'STOP_LOAD', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000008', 'LOWBATT', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('0000000009', 'ONLINE_ON', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000A', 'ONLINE_OFF', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000B', 'MEM_FULL', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000C', 'MEM_ALMOST', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000D', 'CFG_ERROR', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000E', 'RESERVED1', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP),
    ('000000000F', 'RESERVED2', '', 3, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP);
INSERT INTO EventTypes VALUES (1, 'C', 'CODEREAD', 'CODEREAD'),
    (2, 'S', 'BEGIN_LOAD', 'BEGIN_LOAD'), (3, 'S', 'END_LOAD', 'END_LOAD'), (4, 'S', 'EE_CLEARED', 'EE_CLEARED'),
    (5, 'S', 'EVENT_CLEARED', 'EVENT_CLEARED'), (6, 'S', 'TIME_SET', 'TIME_SET'), (7, 'S', 'NOPOWER', 'NOPOWER'),
    (8, 'S', 'STOP_LOAD', 'STOP_LOAD'), (9, 'S', 'LOWBATT', 'LOWBATT'), (10, 'S', 'ONLINE_ON', 'ONLINE_ON'),
    (11, 'S', 'ONLINE_OFF', 'ONLINE_OFF'), (12, 'S', 'MEM_FULL', 'MEM_FULL'), (13, 'S', 'MEM_ALMOST', 'MEM_ALMOST'),
    (14, 'S', 'CFG_ERROR', 'CFG_ERROR'), (15, 'S', 'RESERVED1', 'RESERVED1'), (16, 'S', 'RESERVED2', 'RESERVED2'),
    (99, 'S', 'OLD_EVENT', 'OLD_EVENT'), (100, 'S', 'Unknown code read', 'Odczyt nieznanej karty');
INSERT INTO ReaderTypes VALUES (1, 'Patrol2Lcd');
INSERT INTO BatteryTypes VALUES (1, 'AA_NIMH'), (2, 'AA_ALCALINE'), (3, 'AA_OTHER');
INSERT INTO BackLightValues VALUES (0, '0%'), (1, '10%'), (2, '40%'), (3, '70%'), (4, '100%');
INSERT INTO Tours (TourID, Description) VALUES (1, 'Default');
INSERT INTO Operators VALUES ('ADMIN', NULL, 'ALL');
INSERT INTO DatabaseInfo VALUES ('encrypted', 'False');
INSERT INTO Translations VALUES (1, 1, '', ''), (2, 1, '', ''), (3, 1, '', ''), (4, 1, '', ''), (5, 1, '', ''),
    (6, 1, '', ''), (7, 1, '', ''), (8, 1, '', ''), (9, 1, '', ''), (10, 1, '', ''), (11, 1, '', ''), (12, 1, '', ''),
    (13, 1, '', ''), (14, 1, '', ''), (15, 1, '', ''), (16, 1, '', ''), (17, 1, '', ''), (18, 1, '', ''), (19, 1, '', ''), (20, 1, '', '');
