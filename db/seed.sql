-- FenlaBex rows that both edition databases need (run after schema.sql and procedures.sql,
-- before seed_cn.sql or seed_en.sql). Some of these tables are only read from the Chinese
-- database (Admin, Property, WorkerLive, Count), the rows do no harm in the English one.
-- The home pages read PictureManage, AllPicture and DisCribe from the other edition database
-- (Business/LV/Entity/Pic.cs JudgeLanguage), so those rows are the same in both.

-- Administrator: admin / admin. The password is UserMd5("admin") from Admin/LV/login.aspx.cs
-- (MD5 of the UTF-8 bytes, each byte as upper-case hex without zero padding, 31 characters).
-- User_Id 1 cannot be deleted in LV/manaInfo.aspx, Type 2 = administrator.
SET IDENTITY_INSERT Admin ON;
INSERT INTO Admin (User_Id, User_Name, User_Password, Type, Depart) VALUES (1, 'admin', '21232F297A57A5A743894AE4A801FC3', 2, N'管理部');
SET IDENTITY_INSERT Admin OFF;
GO

-- Back-office menu (Admin/Menu.aspx, a dTree). Same ids in both databases: the rights in
-- Property (Chinese database) are matched against the Oper table of the edition database.
-- Root 1 has ParentId -1, modules have ParentId 1, pages hang under their module.
-- NavigateUrl is relative to Admin/, folders get javascript:void(0).
-- 新闻中心 and 新闻内容管理 are looked up by these exact names (Catalog.cs), the news catalog
-- nodes (seed_cn.sql, seed_en.sql, and those Catalog.cs adds) hang under 新闻内容管理.
SET IDENTITY_INSERT Oper ON;
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (1, N'网站后台管理', -1, 'javascript:void(0)', 1, 1);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (2, N'新闻中心', 1, 'javascript:void(0)', 1, 2);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (3, N'新闻类别管理', 2, 'PrefixManage.aspx', 1, 3);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (4, N'新闻内容管理', 2, 'javascript:void(0)', 1, 4);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (5, N'首页模块设置', 2, 'FirstPageItem.aspx', 1, 5);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (6, N'产品中心', 1, 'javascript:void(0)', 1, 6);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (7, N'产品类别管理', 6, 'CommonTypeMain.aspx?var=10', 1, 7);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (8, N'产品信息管理', 6, 'ProductMain.aspx', 1, 8);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (9, N'添加产品', 6, 'ProductAdd.aspx', 1, 9);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (10, N'商务洽谈', 1, 'javascript:void(0)', 1, 10);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (11, N'国内贸易信息', 10, 'Trade/TradeManage.aspx?type=0', 1, 11);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (12, N'国际贸易信息', 10, 'Trade/TradeManage.aspx?type=1', 1, 12);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (13, N'国内贸易企业', 10, 'companyManag.aspx?type=0', 1, 13);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (14, N'国际贸易企业', 10, 'companyManag.aspx?type=1', 1, 14);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (15, N'人力资源', 1, 'javascript:void(0)', 1, 15);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (16, N'招聘信息管理', 15, 'HR/PressingEmployInfo.aspx', 1, 16);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (17, N'简历管理', 15, 'LV/JianLi.aspx', 1, 17);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (18, N'会员管理', 1, 'javascript:void(0)', 1, 18);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (19, N'会员信息管理', 18, 'LV/MebManagement.aspx', 1, 19);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (20, N'网站设置', 1, 'javascript:void(0)', 1, 20);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (21, N'首页图片管理', 20, 'LV/FrontPhotoManag.aspx', 1, 21);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (22, N'右侧推荐图片管理', 20, 'LV/ManageRight.aspx', 1, 22);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (23, N'员工生活', 20, 'about/LivesOfWorkers.aspx', 1, 23);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (24, N'系统管理', 1, 'javascript:void(0)', 1, 24);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (25, N'用户权限管理', 24, 'LV/manaInfo.aspx', 1, 25);
INSERT INTO Oper (Oper_Id, NodeName, ParentId, NavigateUrl, ViewState, BytheOrder) VALUES (26, N'修改密码', 24, 'LV/userinfo.aspx', 1, 26);
SET IDENTITY_INSERT Oper OFF;
GO

-- The administrator may see every module (the Oper rows with ParentId 1).
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 2);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 6);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 10);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 15);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 18);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 20);
INSERT INTO Property (User_Id, Oper_Id) VALUES (1, 24);
GO

-- Home page blocks: 1 lists hot news (Catalogid 0), 2 lists the news catalog with Id 1
-- (seed_cn.sql, seed_en.sql). photo is a 1x1 grey GIF, Admin/PhotoView.aspx streams it.
INSERT INTO FirstPageItem (ItemId, ItemName, Catalogid, photo) VALUES (1, N'首页A区', 0, 0x47494638396101000100800000DDDDDDFFFFFF2C00000000010001000002024401003B);
INSERT INTO FirstPageItem (ItemId, ItemName, Catalogid, photo) VALUES (2, N'首页B区', 1, 0x47494638396101000100800000DDDDDDFFFFFF2C00000000010001000002024401003B);
GO

-- Home page pictures, files under InstandPhoto/.
INSERT INTO PictureManage (Pic_Url, Pic_Type) VALUES ('head.jpg', 'fhead');
INSERT INTO PictureManage (Pic_Url, Pic_Type) VALUES ('bottom.jpg', 'fbottom');
INSERT INTO PictureManage (Pic_Url, Pic_Type) VALUES ('right1.jpg', 'fright');
INSERT INTO PictureManage (Pic_Url, Pic_Type) VALUES ('right2.jpg', 'fright');

-- Picture library of Admin/LV/FrontPhotoManag.aspx and ManageRight.aspx:
-- P_Title is the file name, P_Url the module it belongs to.
INSERT INTO AllPicture (P_Title, P_Url) VALUES ('right1.jpg', N'右侧月度推荐图片');
INSERT INTO AllPicture (P_Title, P_Url) VALUES ('right2.jpg', N'右侧月度推荐图片');
INSERT INTO AllPicture (P_Title, P_Url) VALUES ('bottom.jpg', N'底端产品中心图片');

-- Text beside the recommended pictures (shown on both home pages, see the note at the top).
INSERT INTO DisCribe (Detail_ID, Details) VALUES (1, N'本月推荐 / Recommended this month');
GO

-- Staff life page (about/about_i.aspx, Admin/about/LivesOfWorkers.aspx). Paths are relative
-- to Admin/about, the files are photo/worker1.jpg ... No video yet.
INSERT INTO WorkerLive (Img1, Title1, Img2, Title2, Img3, Title3, Video1) VALUES ('..\..\photo\worker1.jpg', N'员工运动会', '..\..\photo\worker2.jpg', N'新年联欢会', '..\..\photo\worker3.jpg', N'技能培训', '');

-- Visit counter.
INSERT INTO Count (count_Num) VALUES (0);

-- Product catalog root. Catalogs are its children (CT_Parent 10).
INSERT INTO CommonType (CT_ID, CT_Name, CT_Remark, CT_Parent) VALUES ('10', N'产品中心', NULL, '0');
GO
