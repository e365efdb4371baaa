-- MariaDB schema of the system (loaded by test.sh into a fresh database).
-- Types follow the entity properties: string -> VARCHAR(255) (TEXT for long text), int? -> INT,
-- decimal? -> DECIMAL(18,4), DateTime? -> DATETIME, bool? -> TINYINT; a key with keyIsIdentity
-- true is INT AUTO_INCREMENT.

-- The framework's own tables (user-center database)

CREATE TABLE BaseLog (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50),
  UserRealName VARCHAR(50),
  ServiceName VARCHAR(100),
  TaskName VARCHAR(200),
  MethodName VARCHAR(200),
  Parameters TEXT,
  CreateOn DATETIME
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE BaseException (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50),
  UserRealName VARCHAR(50),
  Source VARCHAR(255),
  Message TEXT,
  FormattedMessage TEXT,
  CreateOn DATETIME
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE BaseSequence (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FullName VARCHAR(100) NOT NULL UNIQUE,
  Sequence INT NOT NULL,
  Step INT NOT NULL DEFAULT 1,
  CreateOn DATETIME
) DEFAULT CHARSET=utf8mb4;

-- 003 OneCard

CREATE TABLE AreaAdmin (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(255),
  Name VARCHAR(255),
  Kindtype INT,
  Parentid VARCHAR(255),
  Description VARCHAR(255),
  Enabled INT,
  DeletionStateCode INT,
  SortCode INT,
  CreateOn DATETIME,
  CreateUserId VARCHAR(255),
  CreateBy VARCHAR(255),
  ModifiedOn DATETIME,
  ModifiedUserId VARCHAR(255),
  ModifiedBy VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;
