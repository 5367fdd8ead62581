/*
 * Stores and reads rows of the Trade table, each tagged with an int Type. Unlike the other data
 * classes, it has no Edition, and every method uses the ConnectionSqlServer app setting. Callers
 * assign properties before Insert or Update; a property never assigned is sent as NULL.
 * FetchTypicContent lists the rows of one Type, FetchTypicTradeInfo returns one full row by ID,
 * and Delete removes a comma-separated list of ids. Errors inside each try block come back as a
 * plain Exception carrying only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace FenlaBex
{
				/// <summary>
				/// TradeClass 的摘要说明。
				/// 138洽谈显示类
				/// </summary>
				public class TradeClass
				{
								const string insert=@" insert into Trade (Type,Title,Source,Content,Time)values(@Type,@Title,@Source,@Content,@Time)";
								const string update=@" update Trade set Title=@Title,Source=@Source,Content=@Content,Time=@Time where id=@id";
								const string delete=@" delete Trade where id=@id";
								const string findByPrimaryKey=@" select * from Trade where id=@id";
								/// <summary>
								/// Lists id, Type, Title and the date part of time (style 120, cut
								/// to yyyy-mm-dd) for one Type. With no ORDER BY, the server
								/// decides the row order.
								/// </summary>
								const string fetchall="select id, Type,Title,convert(varchar(10),time,120) as Time from Trade where type=@type";
								private bool isIDSet=false;
								private bool isTypeSet=false;
								private bool isTitleSet=false;
								private bool isSourceSet=false;
								private bool isContentSet=false;
								private bool isTimeSet=false;
								private long id;

								/// <summary>
								/// The Type value that fetchall matches and Insert writes; Update
								/// leaves it unchanged.
								/// </summary>
								private int type;
								private string title;
								private string source;
								private string content;
								private DateTime time;

								/// <summary>
								/// TradeClass类的构造函数
								/// </summary>
								public TradeClass()
								{
								}

								public long ID{
												get{return id;}
												set{id = value;isIDSet=true;}
								}
								public int Type{
												get{return type;}
												set{type=value;isTypeSet=true;}
								}

								public string Title{
												get{return title;}
												set{title=value;isTitleSet=true;}
								}

								public string Source{
												get{return source;}
												set{source=value;isSourceSet=true;}
								}

								public string Content{
												get{return content;}
												set{content=value;isContentSet=true;}
								}

								public DateTime Time{
												get{return time;}
												set{time=value;isTimeSet=true;}
								}

								public DataTable FetchTypicContent(string tablename){
												string strCon=System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
                                                SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=fetchall;
																// An unassigned Type binds NULL, and type=NULL is
																// not true for any row under SQL Server's default
																// null handling, so the result is an empty table.
																oCmd.Parameters.Add("@Type",isTypeSet?Type:Convert.DBNull);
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

								public void Insert(){
												string strCon=System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												SqlConnection cn = new SqlConnection(strCon);
												// Open runs before try, so a failed open reaches the
												// caller with its own exception type and the finally
												// block does not run.
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																oCmd.CommandText=insert;
																oCmd.Connection=cn;
																// An unassigned Type, Title, Source, Content or Time
																// is stored as NULL.
																oCmd.Parameters.Add("@Type",isTypeSet?Type:Convert.DBNull);
																oCmd.Parameters.Add("@Title",isTitleSet?Title:Convert.DBNull);
																oCmd.Parameters.Add("@Source",isSourceSet?Source:Convert.DBNull);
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
								public void Update(){
												string strCon=System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												SqlConnection cn = new SqlConnection(strCon);
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try{
																// Update never writes Type, so an entry keeps its
																// Type; an unassigned Title, Source, Content or Time
																// becomes NULL.
																oCmd.CommandText=update;
																oCmd.Connection=cn;
																oCmd.Parameters.Add("@Title",isTitleSet?Title:Convert.DBNull);
																oCmd.Parameters.Add("@Source",isSourceSet?Source:Convert.DBNull);
																SqlParameter parameterContent = new SqlParameter();
																parameterContent.ParameterName = "@Content";
																parameterContent.SqlDbType = System.Data.SqlDbType.Text;
																parameterContent.Value = isContentSet?Content:Convert.DBNull;
																oCmd.Parameters.Add(parameterContent);
																oCmd.Parameters.Add("@Time",isTimeSet?Time:Convert.DBNull);
																// ID is 0 when never assigned, so only a row with id
																// 0 would change.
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
												string strCon=System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												SqlConnection cn = new SqlConnection(strCon);
												cn.Open();
												SqlCommand oCmd=new SqlCommand();
												try
												{
																// For "5, 9" the loop binds @id0 to "5" and @id1 to
																// "9" after trimming, and the text becomes delete
																// Trade where id in (@id0,@id1). A piece that cannot
																// convert to the id type fails the statement, and
																// nothing is deleted.
																string[] ids=sSelect.Split(',');
																string idParams="";
																for(int i=0;i<ids.Length;i++)
																{
																				idParams+=(i==0?"":",")+"@id"+i;
																				oCmd.Parameters.Add("@id"+i,ids[i].Trim());
																}
																oCmd.CommandText="delete Trade  where id in ("+idParams+")";
																oCmd.Connection=cn;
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

								public DataTable FetchTypicTradeInfo(string tablename){
												string strCon=System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
												SqlConnection cn = new SqlConnection(strCon);
												try{
																cn.Open();
																SqlDataAdapter myDataAdapter = new SqlDataAdapter();
																SqlCommand oCmd=new SqlCommand();
																oCmd.Connection=cn;
																oCmd.CommandText=findByPrimaryKey;
																// Returns every Trade column for one ID, unlike
																// fetchall, which returns a summary of many rows.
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
