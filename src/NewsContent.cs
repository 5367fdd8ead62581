/*
 * Stores and reads news rows in the Content table, running one SQL command per call on its own
 * connection. Edition 0 uses the ConnectionSqlServer app setting, and any other value uses
 * EnglishConnectionSqlServer. Callers fill the properties first; each setter also raises an
 * is...Set flag. For a flagged field that was never assigned, Insert and Update send NULL, while
 * IsHot and ID go as they stand. ID drives Update, GetCatalogIdAndName and FetchTypicContent, and
 * Catalogid drives Insert and FetchContents. Delete and IsContentExsit take their input as
 * arguments instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace FenlaBex
{
				/// <summary>
				/// NewsContent 的摘要说明。
				/// </summary>
				public class NewsContent
				{
								const string insert=@" insert into Content (Catalogid,Title,Source,Dep,Pressor,IsHot,Content,Time)values(@Catalogid,@Title,@Source,@Dep,@Pressor,@IsHot,@Content,@Time)";
								const string update=@" update Content set Title=@Title,Source=@Source,Dep=@Dep,Pressor=@Pressor,IsHot=@IsHot,Content=@Content,Time=@Time where id=@id";
								const string delete=@" delete Content where id=@id";
								const string findByPrimaryKey=@" select * from Content where id=@id";
								/// <summary>
								/// Style 120 formats a datetime as yyyy-mm-dd hh:mi:ss, and
								/// varchar(10) keeps only the yyyy-mm-dd part, so the Time column
								/// comes back as text. Rows come newest first, and id desc orders
								/// rows that tie on Time.
								/// </summary>
								const string FetchContentByCatalogid="select id,Catalogid,Title,Source,Content,ReadNumber,convert(varchar(10),time,120) as Time  from Content where Catalogid=@Catalogid order by Time desc,id desc";
								/// <summary>
								/// Joins Catalog, not the NewCatalog table that FirstPageItemManage
								/// uses, and yields one Id and Name for a news id.
								/// </summary>
								const string getCatalogNamesql="select Catalog.Id, Catalog.Name from Catalog,Content where Content.Catalogid=Catalog.Id and Content.id=@id";
								private int edition=0;
								/// <summary>
								/// Each flag becomes true on the first assignment of its property
								/// and is never reset. An object reused for a second Insert
								/// therefore keeps the earlier values and flags.
								/// </summary>
								private bool isIDSet=false;
								private bool isCatalogidSet=false;
								private bool isTitleSet=false;
								private bool isDepSet=false;
								private bool isPressorSet=false;
								private bool isSourceSet=false;
								private bool isContentSet=false;
								private bool isHotSet=false;
								private bool isTimeSet=false;
								private long id;

								private int catalogid;

								private string title;

								private string dep;

								private string pressor;

								private string source;

								private string content;

								private int ishot;
								/// <summary>
								/// An unassigned DateTime holds DateTime.MinValue, but Insert and
								/// Update send NULL instead because isTimeSet stays false.
								/// </summary>
								private DateTime time;
								/// <summary>
								/// NewsContent类的构造函数
								/// </summary>
								public NewsContent()
								{
								}

								public int Edition
								{
												get{return edition;}
												set{edition = value;}
								}
								public long ID
								{
												get{return id;}
												set{id = value;isIDSet=true;}
								}

								public int Catalogid{
												get{return catalogid;}
												set{catalogid=value;isCatalogidSet=true;}
								}
								public string Title
								{
												get{return title;}
												set{title = value;isTitleSet=true;}
								}

								public string Dep
								{
												get{return dep;}
												set{dep = value;isDepSet=true;}
								}

								public string Pressor
								{
												get{return pressor;}
												set{pressor = value;isPressorSet=true;}
								}

								public string Source
								{
												get{return source;}
												set{source = value;isSourceSet=true;}
								}

								public string Content
								{
												get{return content;}
												set{content = value;isContentSet=true;}
								}

								public int IsHot
								{
												get{return ishot;}
												set{ishot = value;isHotSet=true;}
								}

								public DateTime Time{
												get{return time;}
												set{time=value;isTimeSet=true;}
								}
								/// <summary>
								/// 插入一条新的新闻记录
								/// </summary>
								public void Insert(){
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												// Open runs before try, so a failed open reaches the
												// caller with its own exception type, and the
												// finally block does not run.
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																oCmd.CommandText=insert;
																oCmd.Connection=cn;
																// An unassigned Catalogid goes in as NULL.
																// Catalogid=@Catalogid in FetchContents or
																// IsContentExsit then never matches that row.
																oCmd.Parameters.Add("@Catalogid",isCatalogidSet?Catalogid:Convert.DBNull);
																oCmd.Parameters.Add("@Title",isTitleSet?Title:Convert.DBNull);
																// IsHot is sent as it is, with no flag check, so an
																// unassigned IsHot is stored as 0; an unassigned Dep,
																// Pressor or Content is stored as NULL.
																oCmd.Parameters.Add("@Dep",isDepSet?Dep:Convert.DBNull);
																oCmd.Parameters.Add("@Pressor",isPressorSet?Pressor:Convert.DBNull);
																oCmd.Parameters.Add("@IsHot",IsHot);
																oCmd.Parameters.Add("@Source",isSourceSet?Source:Convert.DBNull);
																// Built by hand so the body is sent as
																// SqlDbType.Text; the two-argument Add would infer
																// the type from the value instead.
																SqlParameter parameterContent = new SqlParameter();
																parameterContent.ParameterName = "@Content";
																parameterContent.SqlDbType = System.Data.SqlDbType.Text;
																parameterContent.Value = isContentSet?Content:Convert.DBNull;
																oCmd.Parameters.Add(parameterContent);
																oCmd.Parameters.Add("@Time",isTimeSet?Time:Convert.DBNull);
																oCmd.ExecuteNonQuery();
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
								/// <summary>
								/// 更新新闻记录
								/// </summary>
								public void Update(){
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																oCmd.CommandText=update;
																oCmd.Connection=cn;
																// The same fields as Insert except Catalogid; an
																// unassigned Title, Dep, Pressor, Source, Content or
																// Time overwrites the stored value with NULL.
																oCmd.Parameters.Add("@Title",isTitleSet?Title:Convert.DBNull);
																oCmd.Parameters.Add("@Dep",isDepSet?Dep:Convert.DBNull);
																oCmd.Parameters.Add("@Pressor",isPressorSet?Pressor:Convert.DBNull);
																oCmd.Parameters.Add("@IsHot",IsHot);
																oCmd.Parameters.Add("@Source",isSourceSet?Source:Convert.DBNull);
																SqlParameter parameterContent = new SqlParameter();
																parameterContent.ParameterName = "@Content";
																parameterContent.SqlDbType = System.Data.SqlDbType.Text;
																parameterContent.Value = isContentSet?Content:Convert.DBNull;
																oCmd.Parameters.Add(parameterContent);
																oCmd.Parameters.Add("@Time",isTimeSet?Time:Convert.DBNull);
																// ID is 0 when never assigned, so Update then
																// changes only a row whose id is 0, if one exists.
																oCmd.Parameters.Add("@id",ID);
																oCmd.ExecuteNonQuery();
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
								/// <summary>
								/// 根据参数sSelect的值删除一个或批量删除以逗号隔开的编号代表的新闻记录
								/// </summary>
								/// <param name="sSelect">以逗号隔开的新闻编号</param>
								public void Delete(string sSelect){
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																// Split yields one piece per comma-separated id. For
																// example, "12, 15,20" gives "12", " 15" and "20",
																// which the loop trims and binds as @id0, @id1 and
																// @id2. The text becomes delete Content where id in
																// (@id0,@id1,@id2), so only placeholder names enter
																// the SQL text.
																string[] ids=sSelect.Split(',');
																string idParams="";
																for(int i=0;i<ids.Length;i++){
																				idParams+=(i==0?"":",")+"@id"+i;
																				// Values are bound as strings, and SQL Server
																				// converts them to the id column's type. A piece
																				// that does not convert fails the whole statement,
																				// so nothing is deleted.
																				oCmd.Parameters.Add("@id"+i,ids[i].Trim());
																}
																oCmd.CommandText="delete Content where id in ("+idParams+")";
																oCmd.Connection=cn;
																oCmd.ExecuteNonQuery();
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
								/// <summary>
								/// 获得新闻所属栏目的编号和名字
								/// </summary>
								/// <returns>“编号/名字”形式的字符串</returns>
								public string GetCatalogIdAndName(){
												string strCon="";
												SqlDataReader dr=null;
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=getCatalogNamesql;
																oCmd.Parameters.Add("@id",ID);
																dr=oCmd.ExecuteReader();
																// When ID matches no row, Read returns false and the
																// next line throws, which reaches the caller as an
																// Exception with that message.
																dr.Read();
																// The query's columns are Id and Name; the reader's
																// name lookup falls back to a case-insensitive
																// match, so "id" and "name" find them.
																string pumpid=dr["id"].ToString();
																string pumpname=dr["name"].ToString();
																// For category Id 7 named Local this returns
																// "7/Local".
																return pumpid+"/"+pumpname;
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																// The reader is closed before its connection.
																dr.Close();
																cn.Close();
												}
								}
								/// <summary>
								/// 根据主键ID值返回一条新闻信息的DataTable
								/// </summary>
								/// <param name="tablename">返回的Dataset中数据表的名字</param>
								public DataTable FetchTypicContent(string tablename){
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=findByPrimaryKey;
																// ID is 0 when never assigned; select * returns
																// every Content column for the matching row.
																oCmd.Parameters.Add("@id",ID);
																myDataAdapter.SelectCommand=oCmd;
																DataSet ds=new DataSet();
																myDataAdapter.Fill(ds,tablename);
																return ds.Tables[tablename];
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}

								/// <summary>
								/// Unlike the other reads, returns the whole DataSet. Its table is
								/// named TableName and holds that Catalogid's news in the shape
								/// given by FetchContentByCatalogid.
								/// </summary>
								public DataSet FetchContents(string TableName)
								{
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=FetchContentByCatalogid;
																// Reads the Catalogid property, which is 0 when
																// never assigned.
																oCmd.Parameters.Add("@Catalogid",Catalogid);
																myDataAdapter.SelectCommand=oCmd;
																DataSet ds=new DataSet();
																myDataAdapter.Fill(ds, TableName);
																return ds;
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}

								/// <summary>
								/// 判断内容是否存在
								/// </summary>
								public int IsContentExsit(int catalogid){
												string strCon="";
												SqlDataReader dr=null;
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																// Counts the news rows of the catalogid argument,
																// not the Catalogid property, and returns the count
																// itself: 0 for a category with no news.
																oCmd.CommandText="select count(id) as number from Content where Catalogid=@Catalogid";
																oCmd.Parameters.Add("@Catalogid",catalogid);
																dr=oCmd.ExecuteReader();
																dr.Read();
																// count yields one row even when nothing matches, so
																// Read finds it. The value passes through text
																// before becoming an int.
																return Convert.ToInt32(dr["number"].ToString());
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																dr.Close();
																cn.Close();
												}
								}
				}
}
