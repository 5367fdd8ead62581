-- FenlaBex stored procedures (SQL Server, T-SQL), the same in both edition databases.
-- The pages call them through DataAccess/DBLink.cs with every value as a string, by parameter
-- name. execSqlCommandPro treats 0 rows affected as failure, so NOCOUNT stays off and a call
-- that changes nothing is reported to the page as failed.

-- Admin/CommonTypeAdd.aspx: add a child type under @CT_Parent.
-- The new id is the parent id followed by a two-digit sequence number:
-- 10 -> 1001, 1002 ... and 1001 -> 100101, 100102 ... (ids are digits only).
CREATE PROCEDURE AddNewCommonType
    @CT_Parent varchar(20) = NULL,
    @CT_Name nvarchar(50) = NULL,
    @CT_Remark nvarchar(200) = NULL
AS
DECLARE @n int;
SELECT @n = ISNULL(MAX(CAST(CT_ID AS int)), CAST(@CT_Parent AS int) * 100) + 1 FROM CommonType WHERE CT_Parent = @CT_Parent;
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES (CAST(@n AS varchar(20)), @CT_Name, @CT_Remark, @CT_Parent);
GO

-- Admin/CommonTypeMain.aspx: delete a type, all its sub-types and every product filed
-- under them (with their feature rows, photos and videos).
CREATE PROCEDURE deleteTypeID
    @TypeID varchar(20) = NULL
AS
DELETE FROM Photo WHERE ProductID IN (SELECT P_ID FROM Product WHERE P_Type_ID LIKE @TypeID + '%' AND @TypeID <> '');
DELETE FROM Video WHERE ProductID IN (SELECT P_ID FROM Product WHERE P_Type_ID LIKE @TypeID + '%' AND @TypeID <> '');
DELETE FROM Product_Feature WHERE P_ID IN (SELECT P_ID FROM Product WHERE P_Type_ID LIKE @TypeID + '%' AND @TypeID <> '');
DELETE FROM Product WHERE P_Type_ID LIKE @TypeID + '%' AND @TypeID <> '';
DELETE FROM CommonType WHERE CT_ID LIKE @TypeID + '%' AND @TypeID <> '';
GO

-- Admin/ProductAdd.aspx: add a product and its feature row.
-- @PF_Dimensiions is spelt as the caller spells it. @P_HotFlag arrives as 1 or 0.
CREATE PROCEDURE addProduct
    @P_Type_ID varchar(20) = NULL,
    @P_Name nvarchar(100) = NULL,
    @P_Img nvarchar(200) = NULL,
    @P_Pack nvarchar(200) = NULL,
    @P_Output nvarchar(200) = NULL,
    @P_Deliverytime nvarchar(100) = NULL,
    @P_Payment nvarchar(100) = NULL,
    @P_Origin nvarchar(100) = NULL,
    @P_Certification nvarchar(200) = NULL,
    @P_Number nvarchar(50) = NULL,
    @P_Standard nvarchar(200) = NULL,
    @P_Quality nvarchar(200) = NULL,
    @P_HotFlag int = NULL,
    @PF_Description nvarchar(2000) = NULL,
    @PF_Material nvarchar(500) = NULL,
    @PF_Content nvarchar(2000) = NULL,
    @PF_Dimensiions nvarchar(200) = NULL,
    @PF_Weight nvarchar(100) = NULL,
    @PF_Details nvarchar(4000) = NULL,
    @P_Publisher nvarchar(50) = NULL
AS
DECLARE @id int;
BEGIN TRAN;
INSERT INTO Product (P_Type_ID, P_Name, P_Img, P_Pack, P_Output, P_DeliveryTime, P_Payment, P_Origin, P_Certification, P_Number, P_Standard, P_Quality, P_HotFlag, P_Publisher) VALUES (@P_Type_ID, @P_Name, @P_Img, @P_Pack, @P_Output, @P_Deliverytime, @P_Payment, @P_Origin, @P_Certification, @P_Number, @P_Standard, @P_Quality, CASE WHEN CAST(@P_HotFlag AS int) = 1 THEN 1 ELSE 0 END, @P_Publisher);
SET @id = SCOPE_IDENTITY();
INSERT INTO Product_Feature (P_ID, PF_Description, PF_Material, PF_Content, PF_Dimensions, PF_Weight, PF_Details) VALUES (@id, @PF_Description, @PF_Material, @PF_Content, @PF_Dimensiions, @PF_Weight, @PF_Details);
COMMIT TRAN;
GO

-- Admin/ProductMain.aspx: delete a product with its feature row, photos and video.
CREATE PROCEDURE deleteProduct
    @P_ID int = NULL
AS
DELETE FROM Photo WHERE ProductID = @P_ID;
DELETE FROM Video WHERE ProductID = @P_ID;
DELETE FROM Product_Feature WHERE P_ID = @P_ID;
DELETE FROM Product WHERE P_ID = @P_ID;
GO

-- Admin/HotProductPhoto.aspx: add a photo to product @ProductID.
CREATE PROCEDURE addPhoto
    @ProductID int = NULL,
    @Src nvarchar(200) = NULL
AS
INSERT INTO Photo (ProductID, Src) VALUES (@ProductID, @Src);
GO

-- Admin/HotProductPhoto.aspx: delete photo @P_ID (the page has already deleted the file).
CREATE PROCEDURE delPhoto
    @P_ID int = NULL,
    @ProductID int = NULL,
    @Src nvarchar(200) = NULL
AS
DELETE FROM Photo WHERE P_ID = @P_ID;
GO

-- Admin/HotProductVideo.aspx: add the video of product @P_ID.
CREATE PROCEDURE addVideo
    @P_ID int = NULL,
    @Url nvarchar(200) = NULL
AS
INSERT INTO Video (ProductID, Url) VALUES (@P_ID, @Url);
GO

-- Admin/HotProductVideo.aspx: replace the video of product @P_ID.
CREATE PROCEDURE updVideo
    @P_ID int = NULL,
    @Url nvarchar(200) = NULL
AS
UPDATE Video SET Url = @Url WHERE ProductID = @P_ID;
GO

-- Admin/HotProductVideo.aspx: delete video @V_ID.
CREATE PROCEDURE delVideo
    @V_ID int = NULL,
    @ProductID int = NULL,
    @Url nvarchar(200) = NULL
AS
DELETE FROM Video WHERE V_ID = @V_ID;
GO

-- ProductBag/ProductComment(_e).aspx: the breadcrumb of product @ProductID, one row.
-- Catalog and ParentName: the top catalog (a child of 10). Type and ChildName: the sub-type,
-- NULL when the product is filed directly under a catalog. ProductID and ProductName.
CREATE PROCEDURE GetNavigatorInfo
    @ProductID int = NULL
AS
SELECT CASE WHEN t.CT_Parent = '10' THEN t.CT_ID ELSE c.CT_ID END AS Catalog,
       CASE WHEN t.CT_Parent = '10' THEN RTRIM(t.CT_Name) ELSE RTRIM(c.CT_Name) END AS ParentName,
       CASE WHEN t.CT_Parent = '10' THEN NULL ELSE t.CT_ID END AS Type,
       CASE WHEN t.CT_Parent = '10' THEN NULL ELSE RTRIM(t.CT_Name) END AS ChildName,
       p.P_ID AS ProductID,
       RTRIM(p.P_Name) AS ProductName
FROM Product p
LEFT JOIN CommonType t ON t.CT_ID = p.P_Type_ID
LEFT JOIN CommonType c ON c.CT_ID = t.CT_Parent
WHERE p.P_ID = @ProductID;
GO
