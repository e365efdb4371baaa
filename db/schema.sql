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

-- Users of the user center (BaseUserEntity)

CREATE TABLE BaseUser (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(255),
  UserName VARCHAR(255),
  RealName VARCHAR(255),
  QuickQuery VARCHAR(255),
  RoleId VARCHAR(255),
  SecurityLevel INT,
  UserPassword VARCHAR(255),
  LogOnCount INT,
  IsStaff INT,
  UserOnLine INT,
  IsVisible INT,
  IsAdmin INT,
  Title VARCHAR(255),
  Enabled INT,
  DeletionStateCode INT,
  Description VARCHAR(255),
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

-- 004 Ticket
-- Tables of DotNet.Business.Ticket's entities (TableName and Field* columns). Id is the key that
-- the managers match on; their inserts write Id as given (NULL unless set), so it auto-increments.
-- The audit columns (CreateOn ... ModifiedBy) are written by every manager.
CREATE TABLE Ticket (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  CompanyId INT NULL,
  Fullname VARCHAR(200) NULL,
  CategoryId INT NULL,
  Price DECIMAL(18,2) NULL,
  PrePay DECIMAL(18,2) NULL,
  Buy DECIMAL(18,2) NULL,
  ListInfo TEXT NULL,
  ViewInfo TEXT NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE TicketRule (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  ParentId INT NULL,
  CompanyId INT NULL,
  TicketId INT NULL,
  Fullname VARCHAR(200) NULL,
  `Level` INT NULL,
  AllowBuy INT NULL,
  Price DECIMAL(18,2) NULL,
  PrePay DECIMAL(18,2) NULL,
  Buy DECIMAL(18,2) NULL,
  ActiveStart DATETIME NULL,
  ActiveEnd DATETIME NULL,
  ApplyStart DATETIME NULL,
  ApplyEnd DATETIME NULL,
  DayPreNum INT NULL,
  TotalPreNum INT NULL,
  TotalBuyNum INT NULL,
  DayBuyNum INT NULL,
  FeeInfo TEXT NULL,
  Audit INT NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE OrderBill (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  BillCode VARCHAR(100) NULL,
  TicketId INT NULL,
  RuleId INT NULL,
  MemberId INT NULL,
  BillType INT NULL,
  PayState INT NULL,
  Contact VARCHAR(100) NULL,
  ContactMobile VARCHAR(50) NULL,
  TicketNum INT NULL,
  Price DECIMAL(18,2) NULL,
  BillMoney DECIMAL(18,2) NULL,
  BillDate DATETIME NULL,
  ApplyDate DATETIME NULL,
  VerifyCode VARCHAR(100) NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE Picture (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  CompanyId INT NULL,
  QuoteCode VARCHAR(100) NULL,
  Main INT NULL,
  FileExt VARCHAR(20) NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE Member (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  CompanyId INT NULL,
  Mobile VARCHAR(50) NULL,
  Name VARCHAR(100) NULL,
  Sex VARCHAR(10) NULL,
  Password VARCHAR(200) NULL,
  IDcard VARCHAR(50) NULL,
  EMail VARCHAR(200) NULL,
  LoginNum INT NULL,
  LastLoginTime DATETIME NULL,
  ValidateCode VARCHAR(50) NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE Favorite (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  UserId INT NULL,
  ModuleId INT NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE GvOrganize (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  Fullname VARCHAR(200) NULL,
  CategoryId VARCHAR(50) NULL,
  Country INT NULL,
  ProvinceId INT NULL,
  CityId INT NULL,
  AreaId INT NULL,
  Address VARCHAR(400) NULL,
  Phone VARCHAR(50) NULL,
  Fax VARCHAR(50) NULL,
  Postcode VARCHAR(20) NULL,
  EMail VARCHAR(200) NULL,
  OpenTime VARCHAR(200) NULL,
  Charges VARCHAR(100) NULL,
  ChargesPhone VARCHAR(50) NULL,
  Linkman VARCHAR(100) NULL,
  LinkmanPhone VARCHAR(50) NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE GvStaff (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  CompanyId INT NULL,
  CategoryId INT NULL,
  Duty VARCHAR(100) NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;

-- OptionInfo: 003's OptionInfoEntity names the same table with the same columns, so it is
-- created only if another section has not already made it.
CREATE TABLE IF NOT EXISTS OptionInfo (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(100) NULL,
  OptionName VARCHAR(200) NULL,
  OptionValue VARCHAR(800) NULL,
  OptionType VARCHAR(50) NULL,
  ParentId INT NULL,
  `System` VARCHAR(50) NULL,
  LevelNum INT NULL,
  LevelCount INT NULL,
  SortCode INT NULL,
  DeletionStateCode INT NULL,
  Enabled INT NULL,
  Description VARCHAR(800) NULL,
  CreateOn DATETIME NULL,
  CreateUserId VARCHAR(50) NULL,
  CreateBy VARCHAR(50) NULL,
  ModifiedOn DATETIME NULL,
  ModifiedUserId VARCHAR(50) NULL,
  ModifiedBy VARCHAR(50) NULL
) DEFAULT CHARSET=utf8mb4;
