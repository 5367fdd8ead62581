-- FenlaBex database schema (SQL Server, T-SQL).
-- Run with sqlcmd against each edition database (FenlaBex = Chinese, FenlaBexEn = English),
-- both get the same tables. Run order: schema.sql, procedures.sql, seed.sql, seed_cn.sql or seed_en.sql.
-- The database collation should be case-insensitive (Chinese_PRC_CI_AS): the code spells
-- table, column and parameter names in mixed case and writes Chinese literals without N.

-- Back-office users (read from the Chinese database only).
-- User_Password holds Admin/LV/login.aspx.cs UserMd5 output: upper-case hex without zero padding.
-- Type: 0 ordinary user, 1 supervisor, 2 administrator.
CREATE TABLE Admin (
    User_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    User_Name nvarchar(50) NOT NULL,
    User_Password nvarchar(50) NULL,
    Type int NOT NULL DEFAULT (0),
    Depart nvarchar(50) NULL
);

-- Rights: which top-level menu module (Oper row with ParentId 1) a user sees.
CREATE TABLE Property (
    Pro_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    User_Id int NOT NULL,
    Oper_Id int NOT NULL
);

-- Back-office menu tree. TreeManage.cs reads select * by position, so the first four
-- columns must stay Oper_Id, NodeName, ParentId, NavigateUrl in this order.
-- Catalog.cs inserts rows without ViewState, and only ViewState 1 is shown.
CREATE TABLE Oper (
    Oper_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NodeName nvarchar(50) NOT NULL,
    ParentId int NOT NULL,
    NavigateUrl nvarchar(255) NULL,
    ViewState int NOT NULL DEFAULT (1),
    BytheOrder int NOT NULL DEFAULT (0),
    Icon nvarchar(100) NULL,
    CatalogId nvarchar(50) NULL
);

-- News catalogs. OperId is the Oper node of the catalog (under the node named 新闻内容管理).
-- State: 0 shown, -1 hidden.
CREATE TABLE NewCatalog (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(50) NOT NULL,
    OperId int NULL,
    State int NOT NULL DEFAULT (0)
);

-- News articles. IsHot is an int (0 or 1), not a bit: pages compare its text with "0" and "1".
CREATE TABLE Content (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Catalogid int NOT NULL DEFAULT (0),
    Title nvarchar(200) NULL,
    Source nvarchar(50) NULL,
    Dep nvarchar(100) NULL,
    Pressor nvarchar(50) NULL,
    IsHot int NOT NULL DEFAULT (0),
    Content ntext NULL,
    Time datetime NOT NULL DEFAULT (getdate()),
    ReadNumber int NOT NULL DEFAULT (0)
);

-- The two home-page blocks (ItemId 1 and 2). Catalogid 0 means hot news,
-- any other value is a NewCatalog Id. photo is the block picture.
CREATE TABLE FirstPageItem (
    ItemId int NOT NULL PRIMARY KEY,
    ItemName nvarchar(50) NULL,
    Catalogid int NOT NULL DEFAULT (0),
    photo image NULL
);

-- Trade partner companies. Type: 0 domestic, 1 international.
CREATE TABLE Company (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Type int NOT NULL DEFAULT (0),
    CompName nvarchar(100) NULL,
    Time datetime NULL DEFAULT (getdate())
);

-- Trade notices (read from the Chinese database only). Type: 0 domestic, 1 international.
CREATE TABLE Trade (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Type int NOT NULL DEFAULT (0),
    Title nvarchar(200) NULL,
    Source nvarchar(100) NULL,
    Content ntext NULL,
    Time datetime NULL DEFAULT (getdate())
);

-- Job openings.
CREATE TABLE Recruit (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Title nvarchar(200) NULL,
    Source nvarchar(100) NULL,
    Content ntext NULL,
    Time datetime NULL DEFAULT (getdate())
);

-- Product catalog tree. Ids are prefixes of their children: root 10, catalogs 1001, 1002 ...,
-- sub-types 100101 ... (see AddNewCommonType). Text columns are nvarchar, not ntext,
-- because the code applies rtrim and left to them.
CREATE TABLE CommonType (
    CT_ID varchar(20) NOT NULL PRIMARY KEY,
    CT_Name nvarchar(50) NOT NULL,
    CT_Remark nvarchar(200) NULL,
    CT_Parent varchar(20) NOT NULL,
    CT_Img nvarchar(200) NULL,
    CT_BgdImg nvarchar(200) NULL
);

-- Products. P_Img is a path such as ..\Uploads\x.jpg (relative to Admin and ProductBag).
-- P_Size and P_Detail are written by OperateProduct.AddNewProduct only.
CREATE TABLE Product (
    P_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    P_Type_ID varchar(20) NOT NULL,
    P_Name nvarchar(100) NOT NULL,
    P_Img nvarchar(200) NULL,
    P_Pack nvarchar(200) NULL,
    P_Output nvarchar(200) NULL,
    P_DeliveryTime nvarchar(100) NULL,
    P_Payment nvarchar(100) NULL,
    P_Origin nvarchar(100) NULL,
    P_Certification nvarchar(200) NULL,
    P_Number nvarchar(50) NULL,
    P_Standard nvarchar(200) NULL,
    P_Quality nvarchar(200) NULL,
    P_HotFlag bit NOT NULL DEFAULT (0),
    P_Publisher nvarchar(50) NULL,
    P_PublishTime datetime NOT NULL DEFAULT (getdate()),
    P_Size nvarchar(200) NULL,
    P_Detail nvarchar(4000) NULL
);

-- One feature row per product (the pages join it and parse PF_ID).
CREATE TABLE Product_Feature (
    PF_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    P_ID int NOT NULL,
    PF_Description nvarchar(2000) NULL,
    PF_Material nvarchar(500) NULL,
    PF_Content nvarchar(2000) NULL,
    PF_Dimensions nvarchar(200) NULL,
    PF_Weight nvarchar(100) NULL,
    PF_Details nvarchar(4000) NULL
);

-- Product photos. P_ID is the photo id, ProductID the product. Src such as ..\photo\x.jpg.
CREATE TABLE Photo (
    P_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductID int NOT NULL,
    Src nvarchar(200) NULL
);

-- Product video, one per product. Url such as ..\Video\x.wmv.
CREATE TABLE Video (
    V_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ProductID int NOT NULL,
    Url nvarchar(200) NULL
);

-- Staff life page, a single row (the admin page updates it without a WHERE).
-- Paths are relative to Admin/about, such as ..\..\photo\x.jpg.
CREATE TABLE WorkerLive (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Img1 nvarchar(200) NULL,
    Title1 nvarchar(100) NULL,
    Img2 nvarchar(200) NULL,
    Title2 nvarchar(100) NULL,
    Img3 nvarchar(200) NULL,
    Title3 nvarchar(100) NULL,
    Video1 nvarchar(200) NULL
);

-- Site members (Chinese database only). The back office adds a member by name only,
-- so every other column is nullable and Meb_Sex defaults to 0.
CREATE TABLE Member (
    Meb_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Meb_Name nvarchar(50) NOT NULL,
    Meb_Pwd nvarchar(50) NULL,
    Meb_Email nvarchar(100) NULL,
    Meb_RealName nvarchar(50) NULL,
    Meb_Sex bit NOT NULL DEFAULT (0),
    Meb_Company nvarchar(100) NULL,
    Meb_CompanyAddr nvarchar(200) NULL,
    Meb_PostCode nvarchar(20) NULL,
    Meb_Tell nvarchar(50) NULL,
    Meb_Fax nvarchar(50) NULL,
    Meb_Remark nvarchar(500) NULL
);

-- Job applications (Chinese database only). JL_Static: 0 new, 1 shortlisted, 2 hired.
CREATE TABLE JianLi (
    JL_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JL_Name nvarchar(50) NULL,
    JL_Sex bit NOT NULL DEFAULT (0),
    JL_Nation nvarchar(50) NULL,
    JL_Feature nvarchar(50) NULL,
    JL_BirthDay nvarchar(50) NULL,
    JL_School nvarchar(100) NULL,
    JL_Degree nvarchar(50) NULL,
    JL_Subject nvarchar(100) NULL,
    JL_GraduTime nvarchar(50) NULL,
    JL_Method nvarchar(100) NULL,
    JL_ForeignLan nvarchar(50) NULL,
    JL_ForeignSkill nvarchar(50) NULL,
    JL_Spoken nvarchar(50) NULL,
    JL_Home nvarchar(100) NULL,
    JL_Tell nvarchar(50) NULL,
    JL_Fax nvarchar(50) NULL,
    JL_Email nvarchar(100) NULL,
    JL_PostCode nvarchar(20) NULL,
    JL_Addr nvarchar(200) NULL,
    JL_StudyPro nvarchar(2000) NULL,
    JL_Introduce nvarchar(2000) NULL,
    JL_Static int NOT NULL DEFAULT (0),
    JL_Date datetime NULL DEFAULT (getdate())
);

-- Picture library. P_Title is the file name under InstandPhoto, P_Url the module name
-- (右侧月度推荐图片 or 底端产品中心图片).
CREATE TABLE AllPicture (
    P_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    P_Title nvarchar(200) NULL,
    P_Url nvarchar(100) NULL
);

-- Pictures shown on the home pages: Pic_Type fhead (one row), fbottom (one row),
-- fright (any number). Pic_Url is the file name under InstandPhoto.
CREATE TABLE PictureManage (
    Pic_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Pic_Url nvarchar(200) NULL,
    Pic_Type varchar(20) NOT NULL
);

-- The home page text beside the recommended pictures, row Detail_ID 1.
CREATE TABLE DisCribe (
    Detail_ID int NOT NULL PRIMARY KEY,
    Details nvarchar(2000) NULL
);

-- Visit counter, a single row.
CREATE TABLE Count (
    count_Num int NULL
);
GO
