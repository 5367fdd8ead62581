-- FenlaBex sample content of the English edition database (run after seed.sql).
-- Simple rows so that the front pages show something on first start.

-- The product catalog root from seed.sql, named in English here.
UPDATE CommonType SET CT_Name = 'Products' WHERE CT_ID = '10';
GO

-- News catalogs and their menu nodes under 新闻内容管理 (Oper 4, the node keeps its Chinese
-- name in this database too because Catalog.cs looks it up by that name). The node URL
-- carries its own Oper_Id, the way Catalog.cs writes it, and NewCatalog.OperId points back.
SET IDENTITY_INSERT Oper ON;
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (27, 'Company News', 4, 'TypicCataManage.aspx?OperId=27', 1, 0);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (28, 'Industry News', 4, 'TypicCataManage.aspx?OperId=28', 1, 0);
SET IDENTITY_INSERT Oper OFF;
GO

SET IDENTITY_INSERT NewCatalog ON;
INSERT INTO NewCatalog (Id, Name, OperId, State) VALUES (1, 'Company News', 27, 0);
INSERT INTO NewCatalog (Id, Name, OperId, State) VALUES (2, 'Industry News', 28, 0);
SET IDENTITY_INSERT NewCatalog OFF;
GO

-- Articles: two per catalog, 1 and 3 are hot news. Time takes its default (now).
SET IDENTITY_INSERT Content ON;
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (1, 1, 'Our new website is online', 'site', 'Office', 'Administrator', 1, '<p>Our company website is now online. Visit it for company news, products and job openings.</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (2, 1, 'Meet us at the spring trade fair', 'site', 'Marketing', 'Administrator', 0, '<p>We will show our new products at the spring trade fair. Customers are welcome at our stand.</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (3, 2, 'Demand for small appliances keeps growing', 'site', 'Marketing', 'Administrator', 1, '<p>Industry figures show steady growth in demand for small home appliances this year.</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (4, 2, 'Revision of the industry standard begins', 'site', 'Engineering', 'Administrator', 0, '<p>Work on revising the industry standard has begun, and our company takes part in it.</p>');
SET IDENTITY_INSERT Content OFF;
GO

-- Trade partners: 1 domestic (Type 0), 2 international (Type 1).
SET IDENTITY_INSERT Company ON;
INSERT INTO Company (id, Type, CompName) VALUES (1, 0, 'East China Trading Co., Ltd.');
INSERT INTO Company (id, Type, CompName) VALUES (2, 1, 'Global Import and Export Corp.');
SET IDENTITY_INSERT Company OFF;
GO

-- Trade notices: 1 domestic (Type 0), 2 international (Type 1).
SET IDENTITY_INSERT Trade ON;
INSERT INTO Trade (id, Type, Title, Source, Content) VALUES (1, 0, 'Distributors wanted in all regions', 'This site', '<p>We are looking for distributors in all regions. Please call us to discuss.</p>');
INSERT INTO Trade (id, Type, Title, Source, Content) VALUES (2, 1, 'Overseas agents wanted', 'This site', '<p>Our products are exported to many countries. We are looking for overseas agents.</p>');
SET IDENTITY_INSERT Trade OFF;
GO

-- Job opening.
SET IDENTITY_INSERT Recruit ON;
INSERT INTO Recruit (id, Title, Source, Content) VALUES (1, 'Sales manager', 'Human Resources', '<p>We are hiring two sales managers with a college degree, three years of sales experience and good communication skills.</p>');
SET IDENTITY_INSERT Recruit OFF;
GO

-- Product catalog 1001 with sub-type 100101 (under the root 10 from seed.sql).
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES ('1001', 'Home Appliances', 'Appliances for the home', '10');
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES ('100101', 'Kitchen Appliances', 'Small kitchen appliances', '1001');
GO

-- A hot product with its feature row, two photos and a video.
-- Paths are relative to Admin/ and ProductBag/: files src/Uploads, src/photo, src/Video.
SET IDENTITY_INSERT Product ON;
INSERT INTO Product (P_ID, P_Type_ID, P_Name, P_Img, P_Pack, P_Output, P_DeliveryTime, P_Payment, P_Origin, P_Certification, P_Number, P_Standard, P_Quality, P_HotFlag, P_Publisher) VALUES (1, '100101', 'Electric Kettle', '..\Uploads\sample_product_en.jpg', 'Carton, 12 pieces each', '50,000 pieces a month', '15 days', 'T/T', 'China', 'CE, CCC', 'KT-1701', '1.7 litres', 'One-year warranty', 1, 'admin');
SET IDENTITY_INSERT Product OFF;

SET IDENTITY_INSERT Product_Feature ON;
INSERT INTO Product_Feature (PF_ID, P_ID, PF_Description, PF_Material, PF_Content, PF_Dimensions, PF_Weight, PF_Details) VALUES (1, 1, 'Stainless steel kettle, boils fast and switches off by itself.', 'Food-grade stainless steel', 'Kettle, base, manual', '22 x 16 x 25 cm', '1.2 kg', 'Rated power 1800 W, capacity 1.7 litres, boil-dry protection.');
SET IDENTITY_INSERT Product_Feature OFF;

SET IDENTITY_INSERT Photo ON;
INSERT INTO Photo (P_ID, ProductID, Src) VALUES (1, 1, '..\photo\sample_photo_en_1.jpg');
INSERT INTO Photo (P_ID, ProductID, Src) VALUES (2, 1, '..\photo\sample_photo_en_2.jpg');
SET IDENTITY_INSERT Photo OFF;

SET IDENTITY_INSERT Video ON;
INSERT INTO Video (V_ID, ProductID, Url) VALUES (1, 1, '..\Video\sample_en.swf');
SET IDENTITY_INSERT Video OFF;
GO
