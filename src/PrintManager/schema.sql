-- The POS tables that PrintLib reads, with the columns its queries name
CREATE TABLE IF NOT EXISTS SessionEndDayDetail (SessionDate DATE, IsEndDay TINYINT, ProductLevelID INT);
CREATE TABLE IF NOT EXISTS ComputerName (ComputerID INT PRIMARY KEY, ComputerName VARCHAR(100));
CREATE TABLE IF NOT EXISTS TableNo (TableID INT PRIMARY KEY, TableName VARCHAR(100), Deleted TINYINT DEFAULT 0);
CREATE TABLE IF NOT EXISTS Staffs (StaffID INT PRIMARY KEY, StaffFirstName VARCHAR(100), StaffLastName VARCHAR(100));
CREATE TABLE IF NOT EXISTS ProductLevel (ProductLevelID INT PRIMARY KEY, ProductLevelName VARCHAR(100));
CREATE TABLE IF NOT EXISTS Printers (PrinterID INT PRIMARY KEY, PrinterName VARCHAR(100), Deleted TINYINT DEFAULT 0);
