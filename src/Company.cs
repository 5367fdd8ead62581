/*
 * Reads and writes rows of the Company table, where Type groups entries and each entry has a
 * CompName and a Time. Callers set Edition and the properties a method uses, then call it. Each
 * method picks a connection string from Edition, opens a fresh connection and closes it in
 * finally. Reads return Time as text holding only the date part. Every failure is rethrown as a
 * plain Exception carrying only the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace FenlaBex
{
	/// <summary>
	///Company类,用于处理企业信息列表 
	/// </summary>
	public class Company
	{
		private const string insertsql	= " insert into Company (Type,CompName,Time)values(@Type,@CompName,@Time)";
        
		/// <summary>
		/// Update changes only CompName and Time. Type stays as it was inserted.
		/// </summary>
		private const string updatesql=" update Company set CompName=@CompName,Time=@Time where id=@id";

        private const string deletesql=" delete Company where id=@id";
        /// <summary>
        /// Style 120 cut to varchar(10) keeps only the year-month-day part, so callers receive Time
        /// as text rather than a DateTime.
        /// </summary>
        private const string findByPrimaryKey = " select id,Type,CompName,convert(varchar(10),Time,120) as Time from Company where id=@id";
        private const string FetchAllcompany="select id,Type,CompName,convert(varchar(10),Time,120) as Time from Company where Type=@Type";
        private const string JudgeCompExistByName="select * from Company where CompName=@CompName";

        private int			id;
        private int			type;
        private string		compname;
		private DateTime	time;
        /// <summary>
        /// 0, the default, selects ConnectionSqlServer and any other value selects
        /// EnglishConnectionSqlServer.
        /// </summary>
        private int		edition=0;

		public int Edition
		{
			set
			{
				edition=value;
			}
			get
			{
				return edition;
			}
		}
		
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id=value;
			}
		}
        
		public int Type
		{
			get
			{
				return type;
			}
			set
			{
				type=value;
			}
		}
		
		public string CompName
		{
			get
			{
				return compname;
			}
			set
			{
				compname=value;
			}
		}    


		public DateTime Time
		{
			set
			{
				time=value; 
			}
            
			get
			{
				return time;
			}
		}
       
        //************插入***********

		public void insert()
		{
			// Inserts one row from Type, CompName and Time. This is a single statement, so it runs
			// without a transaction.
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			SqlConnection conn	=	new SqlConnection(connectionString);							
			conn.Open();
            
			SqlCommand command	=	new SqlCommand();
			
			try
			{
				command.CommandText		=	insertsql;									
				command.Connection		=	conn;

				command.Parameters.Add("@Type",Type);
				command.Parameters.Add("@CompName",CompName);
			
				command.Parameters.Add("@Time",Time);
              

				command.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				conn.Close();
			} 

		}
        //*************更新********************
		public void Update()
		{		
			// Updates the row whose id equals ID. If no row matches, nothing changes and no error
			// is raised.
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			SqlConnection conn	=	new SqlConnection(connectionString);							
			conn.Open();
			SqlCommand command	=	new SqlCommand();
			
			try
			{
				command.CommandText		=	updatesql;									
				command.Connection		=	conn;
				command.Parameters.Add("@id",ID);
				
				command.Parameters.Add("@CompName",CompName);
				
				command.Parameters.Add("@Time",Time);
                
				command.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				conn.Close();
			}  
		}
        //***************删除操作**********************
		public	void	Delete(string	sSelect)
		{
			// Deletes every company whose id appears in a comma-separated list. All the ids go
			// into one statement, so they are removed together or not at all.
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			SqlConnection conn	=	new SqlConnection(connectionString);							
			conn.Open();
			SqlCommand command	=	new SqlCommand();
			
			try
			{
				// For example, "3, 5" splits into "3" and " 5". Those become @id0=3 and @id1=5,
				// giving "delete Company where id in (@id0,@id1)".
				string[] ids	=	sSelect.Split(',');
				string[] paramNames	=	new string[ids.Length];
				for(int i=0;i<ids.Length;i++)
				{
					paramNames[i]	=	"@id"+i.ToString();
					// Trim allows spaces after the commas. A non-numeric or empty entry, including
					// an empty sSelect, makes Convert.ToInt32 throw before any delete runs.
					command.Parameters.Add(paramNames[i],Convert.ToInt32(ids[i].Trim()));
				}
				// Only the generated placeholder names are joined into the SQL text. The id values
				// themselves stay bound as parameters.
				command.CommandText		=	"delete Company where id in ("+string.Join(",",paramNames)+")";
				command.Connection		=	conn;
				command.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				conn.Close();
			} 
		}

        
        #region 取得返回信息列表
        
		/// <summary>
		/// Returns every company of the current Type in a new DataSet, under a table named
		/// TableName.
		/// </summary>
		public	DataSet	FetchAllCompanyResult(string	TableName)
		{

			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			//创建SqlConnection对象
			SqlConnection myConnection	=	new SqlConnection(connectionString);

			try
			{
				//打开数据库连接
				myConnection.Open();
				//创建SqlDataAdapter对象
				SqlDataAdapter myDataAdapter	=	new SqlDataAdapter();
				//创建SqlCommand对象
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	FetchAllcompany;	            
                myCommand.Parameters.Add("@Type",Type);

				myDataAdapter.SelectCommand		=	myCommand;	
				DataSet myDataSet				=	new DataSet();
				myDataAdapter.Fill(myDataSet,TableName);
                
				return myDataSet;
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				myConnection.Close();
			}
			
		} 
		#endregion
             
        #region 得到某一个特定的公司信息
        
		/// <summary>
		/// Returns the single row whose id equals ID. If no row matches, Rows[0] throws, and the
		/// error is rethrown as a plain Exception.
		/// </summary>
		public	DataRow	GetPaticularCompanyResult()
		{

			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			SqlConnection myConnection	=	new SqlConnection(connectionString);

			try
			{
				//打开数据库连接
				myConnection.Open();
				//创建SqlDataAdapter对象
				SqlDataAdapter myDataAdapter	=	new SqlDataAdapter();
				//创建SqlCommand对象
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	findByPrimaryKey;	            
                myCommand.Parameters.Add("@id",ID);

				myDataAdapter.SelectCommand		=	myCommand;	
				DataSet myDataSet				=	new DataSet();
				myDataAdapter.Fill(myDataSet);
                return myDataSet.Tables[0].Rows[0];
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				myConnection.Close();
			}
			
		} 
        #endregion
	}
}
