CREATE TABLE Version (Version varchar(20) NOT NULL)
GO
INSERT INTO Version (Version) VALUES ('0')
GO
