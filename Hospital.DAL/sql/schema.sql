-- Tables and views that MediaHDBContext maps, for MariaDB, in the database named dbo.
-- Every statement leaves what is already there, so the script can run again.

CREATE TABLE IF NOT EXISTS AllType (
    ID BIGINT NOT NULL PRIMARY KEY,
    Name VARCHAR(200) NOT NULL,
    Value VARCHAR(200) NOT NULL,
    C1 VARCHAR(100) NOT NULL,
    C2 VARCHAR(100) NOT NULL,
    C3 VARCHAR(100) NOT NULL,
    C4 VARCHAR(100) NOT NULL,
    C5 TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS BodyType (
    ID BIGINT NOT NULL PRIMARY KEY,
    BodyName VARCHAR(100) NOT NULL,
    BodyValue VARCHAR(100) NOT NULL,
    ParentID BIGINT NOT NULL,
    C1 VARCHAR(100) NOT NULL,
    C2 VARCHAR(100) NOT NULL,
    C3 VARCHAR(100) NOT NULL,
    C4 VARCHAR(100) NOT NULL,
    C5 TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS DiseaseType (
    ID BIGINT NOT NULL PRIMARY KEY,
    Name VARCHAR(200) NOT NULL,
    C1 VARCHAR(100) NOT NULL,
    C2 VARCHAR(100) NOT NULL,
    C3 VARCHAR(100) NOT NULL,
    C4 VARCHAR(100) NOT NULL,
    C5 TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS Medical (
    ID BIGINT NOT NULL PRIMARY KEY,
    ICDName VARCHAR(200) NOT NULL,
    ICDValue VARCHAR(200) NOT NULL,
    ICDNamePY VARCHAR(100) NOT NULL,
    C1 VARCHAR(100) NOT NULL,
    C2 VARCHAR(100) NOT NULL,
    C3 VARCHAR(100) NOT NULL,
    C4 VARCHAR(100) NOT NULL,
    C5 TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS OrganizationType (
    ID BIGINT NOT NULL PRIMARY KEY,
    OrgID VARCHAR(100) NOT NULL,
    OrgName VARCHAR(200) NOT NULL,
    ParentID BIGINT NOT NULL,
    C1 VARCHAR(100) NOT NULL,
    C2 VARCHAR(100) NOT NULL,
    C3 VARCHAR(100) NOT NULL,
    C4 VARCHAR(100) NOT NULL,
    C5 TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS Employee (ID BIGINT NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS Emp_Image (ID BIGINT NOT NULL PRIMARY KEY);

CREATE TABLE IF NOT EXISTS DiseaseType_All (
    AllID BIGINT NOT NULL,
    DiseaseTypeID BIGINT NOT NULL,
    PRIMARY KEY (AllID, DiseaseTypeID)
);

CREATE TABLE IF NOT EXISTS DiseaseType_BodyType (
    BodyTypeID BIGINT NOT NULL,
    DiseaseTypeID BIGINT NOT NULL,
    PRIMARY KEY (BodyTypeID, DiseaseTypeID)
);

CREATE TABLE IF NOT EXISTS Medical_All (
    MedicalID BIGINT NOT NULL,
    AllID BIGINT NOT NULL,
    PRIMARY KEY (MedicalID, AllID)
);

CREATE TABLE IF NOT EXISTS Medical_Body (
    MedicalID BIGINT NOT NULL,
    BodyTypeID BIGINT NOT NULL,
    PRIMARY KEY (MedicalID, BodyTypeID)
);

CREATE TABLE IF NOT EXISTS Medical_Disease (
    MedicalID BIGINT NOT NULL,
    DiseaseTypeID BIGINT NOT NULL,
    PRIMARY KEY (MedicalID, DiseaseTypeID)
);

CREATE TABLE IF NOT EXISTS Medical_Org (
    MedicalID BIGINT NOT NULL,
    OrgID BIGINT NOT NULL,
    PRIMARY KEY (MedicalID, OrgID)
);

CREATE OR REPLACE VIEW vw_All_Disease AS
SELECT d.ID AS DiseaseType_ID, d.Name AS DiseaseType_Name,
       a.ID AS AllType_ID, a.Name AS AllType_Name, a.Value AS AllType_Value
FROM DiseaseType_All l
JOIN DiseaseType d ON d.ID = l.DiseaseTypeID
JOIN AllType a ON a.ID = l.AllID;

CREATE OR REPLACE VIEW vw_Body_Disease AS
SELECT b.ID AS BodyType_ID, b.BodyName AS BodyType_BodyName, b.BodyValue AS BodyType_BodyValue,
       b.ParentID AS BodyType_ParentID, d.ID AS DiseaseType_ID, d.Name AS DiseaseType_Name
FROM DiseaseType_BodyType l
JOIN BodyType b ON b.ID = l.BodyTypeID
JOIN DiseaseType d ON d.ID = l.DiseaseTypeID;

CREATE OR REPLACE VIEW vw_Medical_Disease AS
SELECT d.ID AS DiseaseType_ID, d.Name AS DiseaseType_Name, m.ID AS Medical_ID,
       m.ICDName AS Medical_ICDName, m.ICDNamePY AS Medical_ICDNamePY, m.ICDValue AS Medical_ICDValue
FROM Medical_Disease l
JOIN Medical m ON m.ID = l.MedicalID
JOIN DiseaseType d ON d.ID = l.DiseaseTypeID;
