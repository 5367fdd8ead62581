/*
 * Stores and reads recruitment notices in the Recruit table, running one SQL command and opening
 * one connection per call. Edition chooses the connection: 0 uses the ConnectionSqlServer app
 * setting, and any other value uses EnglishConnectionSqlServer. A caller assigns the properties
 * and then calls Insert or Update. ID selects the row for Update and FetchTypicRecruitInfo, while
 * FetchTypicContent ignores ID and returns every notice. Errors inside each method's try block
 * come back as a plain Exception with the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace FenlaBex
{
				/// <summary>
				/// RecruitInfoClass 的摘要说明。
				/// </summary>
				public class RecruitInfoClass
				{
								const string insert = @" insert into Recruit (Title,Source,Content,Time)values(@Title,@Source,@Content,@Time)";
								const string update = @" update Recruit set Title=@Title,Source=@Source,Content=@Content,Time=@Time where id=@id";
								const string delete = @" delete Content where id=@id";
								/// <summary>
								/// Reads one notice by id; FetchTypicRecruitInfo binds ID to it.
								/// </summary>
								const string findByPrimaryKey = @" select * from Recruit where id=@id";
								/// <summary>
								/// Takes no parameter, so FetchTypicContent returns every notice
								/// whatever ID holds.
								/// </summary>
								const string fetchall="select * from Recruit";
								private int edition = 0;
								/// <summary>
								/// The flags only decide NULL versus value for Title, Source,
								/// Content and Time in Insert and Update.
								/// </summary>
								private bool isIDSet = false;
								private bool isTitleSet = false;
								private bool isSourceSet = false;
								private bool isContentSet = false;
								private bool isTimeSet = false;
								private long id;
								private string title;
								private string source;
								private string content;
								/// <summary>
								/// An unassigned DateTime holds DateTime.MinValue, but Insert and
								/// Update send NULL because isTimeSet stays false.
								/// </summary>
								private DateTime time;

								/// <summary>
								/// RecruitInfoClass 的构造函数
								/// </summary>
								public RecruitInfoClass()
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
								public string Title
								{
												get{return title;}
												set{title = value;isTitleSet=true;}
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

								public DateTime Time
								{
												get{return time;}
												set{time=value;isTimeSet=true;}
								}

								/// <summary>
								/// Although it takes only a table name, returns all rows and
								/// columns of Recruit under that name in a new DataSet.
								/// </summary>
								public DataTable FetchTypicContent(string tablename)
								{
												string strCon="";
												if(edition==0)
												{
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else
												{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												try
												{
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=fetchall;
																myDataAdapter.SelectCommand=oCmd;
																DataSet ds=new DataSet();
																myDataAdapter.Fill(ds,tablename);
																return ds.Tables[tablename];
												}
												catch(Exception objException)
												{
																throw new Exception(objException.Message);
												}
												finally
												{
																cn.Close();
												}
								}

								public void Insert()
								{
												string strCon="";
												if(edition==0){
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												// Open runs before try, so a failed open reaches the
												// caller with its own exception type and skips the
												// finally block.
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																oCmd.CommandText=insert;
																oCmd.Connection=cn;
																oCmd.Parameters.Add("@Title",(isTitleSet?Title:Convert.DBNull));
																oCmd.Parameters.Add("@Source",(isSourceSet?Source:Convert.DBNull));
																SqlParameter parameterContent = new SqlParameter();
																parameterContent.ParameterName = "@Content";
																parameterContent.SqlDbType = System.Data.SqlDbType.Text;
																// Content is typed as Text explicitly.
																parameterContent.Value = (isContentSet?Content:Convert.DBNull);
																oCmd.Parameters.Add(parameterContent);
																oCmd.Parameters.Add("@Time",(isTimeSet?Time:Convert.DBNull));
																oCmd.ExecuteNonQuery();
												}
												catch(Exception objException){
																throw new Exception(objException.Message);
												}
												finally{
																cn.Close();
												}
								}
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
																oCmd.Parameters.Add("@Title",(isTitleSet?Title:Convert.DBNull));
																oCmd.Parameters.Add("@Source",(isSourceSet?Source:Convert.DBNull));
																SqlParameter parameterContent = new SqlParameter();
																parameterContent.ParameterName = "@Content";
																parameterContent.SqlDbType = System.Data.SqlDbType.Text;
																parameterContent.Value = (isContentSet?Content:Convert.DBNull);
																oCmd.Parameters.Add(parameterContent);
																oCmd.Parameters.Add("@Time",(isTimeSet?Time:Convert.DBNull));
																// ID is 0 when never assigned, so the update then
																// matches only a row with id 0.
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

								public void Delete(string sSelect)
								{
												string strCon="";
												if(edition==0)
												{
																strCon = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												}
												else
												{
																strCon = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
												}
												SqlConnection cn = new SqlConnection(strCon);
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try
												{
																// For "3, 4" the loop binds @id0 to "3" and @id1 to
																// "4", trimming the spaces, and the text becomes
																// delete Recruit where id in (@id0,@id1). A null
																// sSelect fails at Split and reaches the caller as
																// an Exception with that message.
																string[] ids=sSelect.Split(',');
																string idParams="";
																for(int i=0;i<ids.Length;i++)
																{
																				idParams+=(i==0?"":",")+"@id"+i;
																				oCmd.Parameters.Add("@id"+i,ids[i].Trim());
																}
																oCmd.CommandText="delete Recruit  where id in ("+idParams+")";
																oCmd.Connection=cn;
																// One statement deletes every listed id together, so
																// a value that cannot convert to the id type deletes
																// none.
																oCmd.ExecuteNonQuery();
												}
												catch(Exception objException)
												{
																throw new Exception(objException.Message);
												}
												finally
												{
																cn.Close();
												}
								}

								public DataTable FetchTypicRecruitInfo(string tablename){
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
																// Yields the one row whose id equals ID, or none
																// when ID matches nothing.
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
				}
}
