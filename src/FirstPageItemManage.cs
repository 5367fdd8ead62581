/*
 * Reads home-page blocks from the FirstPageItem table and their category names from SQL Server.
 * Each method picks its connection string from Edition: 0 reads the ConnectionSqlServer app
 * setting, and any other value reads EnglishConnectionSqlServer. It then opens a new
 * SqlConnection, runs one command and closes the connection in finally. GetTypicItem,
 * GetNewCatalogName and GetNewCatalogID bind ItemId as @ItemId, and ItemId is 0 if it was never
 * assigned. Any failure reaches the caller as a plain Exception carrying only the original
 * message, without the original type or stack trace.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace FenlaBex {
				/// <summary>
				/// FirstPageItemManage 的摘要说明。
				/// </summary>
				public class FirstPageItemManage {
								const string update=@" update FirstPageItem set ItemName=@ItemName,Catalogid=@Catalogid,photo=@photo where ItemId=@ItemId";
								/// <summary>
								/// Returns only ItemName and Catalogid, which become the columns of
								/// the row GetTypicItem hands back.
								/// </summary>
								const string findByPrimaryKey=@" select ItemName,Catalogid from FirstPageItem where ItemId=@ItemId";
								/// <summary>
								/// 获得首页模块的总览的sql
								/// </summary>
								const string fetchall="select ItemId,ItemName,Name from FirstPageItem,NewCatalog where FirstPageItem.Catalogid=NewCatalog.Id  Union select ItemId,ItemName,'热点新闻' as Name from FirstPageItem where FirstPageItem.Catalogid=0";
								/// <summary>
								/// 得到首页模块的版块的内容的sql语句
								/// </summary>
								const string FirstPageBlock="select top 6  Content.id,Content.Catalogid,NewCatalog.Name,Content.Title from FirstPageItem,NewCatalog,Content where FirstPageItem.Catalogid=NewCatalog.Id and NewCatalog.Id=Content.Catalogid and FirstPageItem.ItemId=@ItemId order by Time desc,Content.id desc";
								private int edition=0;
								private bool isItemIdSet=false;
								int itemId;
								private bool isCatalogidSet=false;
								/// <summary>
								/// Held as a string, unlike the int Catalogid of NewsContent.
								/// </summary>
								string catalogid;
								/// <summary>
								/// FirstPageItemManage类的构造函数
								/// </summary>
								public FirstPageItemManage() {
								}
								public int Edition{
												get{return edition;}
												set{edition=value;}
								}
								public int ItemId{
												get{return itemId;}
												set{itemId=value;isItemIdSet=true;}
								}
								public string Catalogid{
												get{return catalogid;}
												set{catalogid=value;isCatalogidSet=true;}
								}
								/// <summary>
								///获得首页模块的总览的DataTable
								/// </summary>
								/// <param name="tablename">返回的Dataset中数据表的名字</param>
								public DataTable FetchItems(string tablename) {
												// The query follows the same Edition choice as the
												// connection. Edition 0 runs fetchall, and any other
												// edition runs the same union with the English label
												// written inline.
												string strCon="";
												string strsql="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
																strsql=fetchall;
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
																strsql="select ItemId,ItemName,Name from FirstPageItem,NewCatalog where FirstPageItem.Catalogid=NewCatalog.Id  Union select ItemId,ItemName,'Hot News' as Name from FirstPageItem where FirstPageItem.Catalogid=0";
												}
												SqlConnection cn = new SqlConnection(strCon);
												try {
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=strsql;
																myDataAdapter.SelectCommand=oCmd;
																DataSet ds=new DataSet();
																// The table is named tablename in the DataSet so the
																// next line can look it up by that name.
																myDataAdapter.Fill(ds,tablename);
																return ds.Tables[tablename];
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																// The returned DataTable holds its rows in memory,
																// so closing the connection here leaves it usable.
																cn.Close();
												}
								}

								/// <summary>
								/// 根据主键ItemId值返回一个首页模块信息的DataRow
								/// </summary>
								public DataRow GetTypicItem(){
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
																myDataAdapter.SelectCommand=oCmd;
																// ItemId is 0 when never assigned, so the lookup
																// then targets ItemId 0.
																oCmd.Parameters.Add("@ItemId",ItemId);
																DataSet ds=new DataSet();
																myDataAdapter.Fill(ds);
																// A missing ItemId leaves the table empty. Rows[0]
																// then throws, and the caller gets an Exception with
																// that message, not null.
																return ds.Tables[0].Rows[0];
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
								/// <summary>
								/// 获得首页模块中的单个模块的新闻显现
								/// </summary>
								/// <param name="sql">获取新闻的sql语句</param>
								/// <param name="tablename">临时数据表的名字</param>
								/// <returns>查询后的临时的datatable</returns>
								public DataTable GetFirstPageBlock(string sql , string tablename){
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
																// The caller's text runs as given and no parameters
																// are added, so it must be complete SQL with no @
																// placeholders.
																oCmd.CommandText=sql;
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

								public string GetNewCatalogName(){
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
																// Joins to NewCatalog to turn the block's Catalogid
																// into the category Name for one ItemId.
																oCmd.CommandText="select Name from FirstPageItem,NewCatalog where FirstPageItem.Catalogid=NewCatalog.Id and FirstPageItem.ItemId=@ItemId";
																myDataAdapter.SelectCommand=oCmd;
																oCmd.Parameters.Add("@ItemId",ItemId);
																// ExecuteScalar returns null when there is no row,
																// for example a block with Catalogid 0 that has no
																// category row; the name is then empty.
																string s=Convert.ToString(oCmd.ExecuteScalar());
																return s;
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}

								public string GetNewCatalogID(){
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
																// Returns the raw Catalogid as text; for example, 0
																// becomes "0".
																oCmd.CommandText="select FirstPageItem.Catalogid from FirstPageItem  where FirstPageItem.ItemId=@ItemId";
																myDataAdapter.SelectCommand=oCmd;
																oCmd.Parameters.Add("@ItemId",ItemId);
																// Unlike GetNewCatalogName, this reads FirstPageItem
																// alone, so a block with Catalogid 0 still returns its
																// id. A missing ItemId makes ToString throw.
																string s=oCmd.ExecuteScalar().ToString();
																return s;
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
				}
}
