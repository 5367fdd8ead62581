-- FenlaBex sample content of the Chinese edition database (run after seed.sql).
-- Simple rows so that the front pages show something on first start.

-- News catalogs and their menu nodes under 新闻内容管理 (Oper 4). The node URL carries its
-- own Oper_Id, the way Catalog.cs writes it, and NewCatalog.OperId points back to the node.
SET IDENTITY_INSERT Oper ON;
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (27, N'公司新闻', 4, 'TypicCataManage.aspx?OperId=27', 1, 0);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (28, N'行业动态', 4, 'TypicCataManage.aspx?OperId=28', 1, 0);
SET IDENTITY_INSERT Oper OFF;
GO

SET IDENTITY_INSERT NewCatalog ON;
INSERT INTO NewCatalog (Id, Name, OperId, State) VALUES (1, N'公司新闻', 27, 0);
INSERT INTO NewCatalog (Id, Name, OperId, State) VALUES (2, N'行业动态', 28, 0);
SET IDENTITY_INSERT NewCatalog OFF;
GO

-- Articles: two per catalog, 1 and 3 are hot news. Time takes its default (now).
SET IDENTITY_INSERT Content ON;
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (1, 1, N'公司网站正式开通', 'site', N'办公室', N'管理员', 1, N'<p>公司网站今天正式开通。欢迎访问，了解公司新闻、产品与招聘信息。</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (2, 1, N'公司参加春季商品交易会', 'site', N'市场部', N'管理员', 0, N'<p>公司携新产品参加春季商品交易会，欢迎新老客户光临展位洽谈。</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (3, 2, N'小家电市场需求稳步增长', 'site', N'市场部', N'管理员', 1, N'<p>据行业统计，今年小家电市场需求稳步增长，出口订单明显增加。</p>');
INSERT INTO Content (id, Catalogid, Title, Source, Dep, Pressor, IsHot, Content) VALUES (4, 2, N'行业标准修订工作启动', 'site', N'技术部', N'管理员', 0, N'<p>相关行业标准的修订工作已经启动，公司将积极参与。</p>');
SET IDENTITY_INSERT Content OFF;
GO

-- Trade partners: 1 and 3-12 domestic (Type 0, two pages of 10), 2 international (Type 1).
SET IDENTITY_INSERT Company ON;
INSERT INTO Company (id, Type, CompName) VALUES (1, 0, N'华东商贸有限公司');
INSERT INTO Company (id, Type, CompName) VALUES (2, 1, N'环球进出口贸易公司');
INSERT INTO Company (id, Type, CompName) VALUES (3, 0, N'华北物资贸易公司');
INSERT INTO Company (id, Type, CompName) VALUES (4, 0, N'华南电器销售公司');
INSERT INTO Company (id, Type, CompName) VALUES (5, 0, N'西南商贸有限公司');
INSERT INTO Company (id, Type, CompName) VALUES (6, 0, N'东北机电贸易公司');
INSERT INTO Company (id, Type, CompName) VALUES (7, 0, N'华中家电批发公司');
INSERT INTO Company (id, Type, CompName) VALUES (8, 0, N'西北工贸有限公司');
INSERT INTO Company (id, Type, CompName) VALUES (9, 0, N'江南五金贸易公司');
INSERT INTO Company (id, Type, CompName) VALUES (10, 0, N'沿海商贸有限公司');
INSERT INTO Company (id, Type, CompName) VALUES (11, 0, N'中原物产贸易公司');
INSERT INTO Company (id, Type, CompName) VALUES (12, 0, N'岭南日用品贸易公司');
SET IDENTITY_INSERT Company OFF;
GO

-- Trade notices: 1 domestic (Type 0), 2 international (Type 1).
SET IDENTITY_INSERT Trade ON;
INSERT INTO Trade (id, Type, Title, Source, Content) VALUES (1, 0, N'诚招各地区经销商', N'本站', N'<p>公司诚招各地区经销商，欢迎来电洽谈合作事宜。</p>');
INSERT INTO Trade (id, Type, Title, Source, Content) VALUES (2, 1, N'寻求海外代理合作', N'本站', N'<p>公司产品出口多个国家和地区，现寻求海外代理合作伙伴。</p>');
SET IDENTITY_INSERT Trade OFF;
GO

-- Job opening.
SET IDENTITY_INSERT Recruit ON;
INSERT INTO Recruit (id, Title, Source, Content) VALUES (1, N'招聘销售经理', N'人力资源部', N'<p>招聘销售经理两名：大专以上学历，三年以上销售工作经验，有良好的沟通能力。</p>');
SET IDENTITY_INSERT Recruit OFF;
GO

-- Product catalog 1001 with sub-type 100101 (under the root 10 from seed.sql).
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES ('1001', N'家用电器', N'家用电器产品', '10');
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES ('100101', N'厨房小家电', N'厨房用小家电', '1001');
GO

-- A hot product with its feature row, two photos and a video.
-- Paths are relative to Admin/ and ProductBag/: files src/Uploads, src/photo, src/Video.
SET IDENTITY_INSERT Product ON;
INSERT INTO Product (P_ID, P_Type_ID, P_Name, P_Img, P_Pack, P_Output, P_DeliveryTime, P_Payment, P_Origin, P_Certification, P_Number, P_Standard, P_Quality, P_HotFlag, P_Publisher) VALUES (1, '100101', N'电热水壶', '..\Uploads\sample_product_cn.jpg', N'纸箱包装，每箱12只', N'每月5万只', N'15天', N'电汇', N'中国', N'CCC认证', N'KT-1701', N'1.7升', N'一年保修', 1, 'admin');
SET IDENTITY_INSERT Product OFF;

SET IDENTITY_INSERT Product_Feature ON;
INSERT INTO Product_Feature (PF_ID, P_ID, PF_Description, PF_Material, PF_Content, PF_Dimensions, PF_Weight, PF_Details) VALUES (1, 1, N'不锈钢电热水壶，快速烧水，自动断电。', N'食品级不锈钢', N'水壶一只，底座一个，说明书一份', N'22 x 16 x 25 厘米', N'1.2 千克', N'额定功率1800瓦，容量1.7升，干烧保护。');
SET IDENTITY_INSERT Product_Feature OFF;

SET IDENTITY_INSERT Photo ON;
INSERT INTO Photo (P_ID, ProductID, Src) VALUES (1, 1, '..\photo\sample_photo_cn_1.jpg');
INSERT INTO Photo (P_ID, ProductID, Src) VALUES (2, 1, '..\photo\sample_photo_cn_2.jpg');
SET IDENTITY_INSERT Photo OFF;

SET IDENTITY_INSERT Video ON;
INSERT INTO Video (V_ID, ProductID, Url) VALUES (1, 1, '..\Video\sample_cn.swf');
SET IDENTITY_INSERT Video OFF;
GO
