-- DentistDB as first installed, before the five steps of DatabaseUpdater (a new database runs all five).
-- Batches are separated by GO lines. Ids are given by the program as max + 1, so there are no identity columns.
CREATE DATABASE DentistDB
GO
USE DentistDB
GO
CREATE TABLE Patient (
    P_id INT NOT NULL PRIMARY KEY,
    P_name NVARCHAR(100) NULL,
    P_contactMob NVARCHAR(20) NULL
);
CREATE TABLE Complaint (
    C_id INT NOT NULL PRIMARY KEY,
    C_date DATE NULL,
    ChiefComplaint NVARCHAR(500) NULL,
    TotalFees DECIMAL(18, 2) NULL,
    P_id INT NULL,
    OutstandingAmt DECIMAL(18, 2) NULL,
    DoctorId INT NULL
);
CREATE TABLE Teeth (
    Id INT NOT NULL PRIMARY KEY,
    TeethNo NVARCHAR(10) NULL,
    OE NVARCHAR(500) NULL,
    DD NVARCHAR(500) NULL,
    TreatmentPlan NVARCHAR(500) NULL,
    C_id INT NULL
);
CREATE TABLE Visit (
    V_Id INT NOT NULL PRIMARY KEY,
    V_date DATE NULL,
    WorkDone NVARCHAR(500) NULL,
    Payment DECIMAL(18, 2) NULL,
    P_id INT NULL,
    C_id INT NULL,
    PaymentMode INT NULL,
    Remark NVARCHAR(500) NULL,
    BillSeriesSrNo NVARCHAR(50) NULL
);
CREATE TABLE Settings (
    SettingId INT NOT NULL PRIMARY KEY,
    Parameter NVARCHAR(100) NOT NULL,
    Value NVARCHAR(200) NULL,
    LastUpdateDateTime DATETIME NULL
);
CREATE TABLE Users (
    UId INT NOT NULL PRIMARY KEY,
    Username NVARCHAR(50) NOT NULL,
    Password NVARCHAR(100) NULL
);
CREATE TABLE HospitalDetails (
    HospitalId INT NOT NULL PRIMARY KEY,
    HospitalName NVARCHAR(200) NULL,
    Address NVARCHAR(500) NULL,
    ContactNo NVARCHAR(50) NULL,
    Logo NVARCHAR(260) NULL
);
CREATE TABLE Doctors (
    DoctorId INT NOT NULL PRIMARY KEY,
    DoctorName NVARCHAR(100) NULL,
    Qualification NVARCHAR(100) NULL,
    ContactNo NVARCHAR(50) NULL
);
GO
INSERT INTO Settings (SettingId, Parameter, Value, LastUpdateDateTime) VALUES (1, N'BillPrintSrNoSeries', N'A', N'2025-01-01 00:00:00.000');
INSERT INTO Users (UId, Username, Password) VALUES (1, N'admin', N'admin');
GO
