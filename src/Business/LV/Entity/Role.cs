/*
 * Maps rows of the Admin table to an object and runs each statement over its own connection.
 * Callers set the properties a method needs and then call it. Every setter also raises a matching
 * flag, and a method sends DBNull for any parameter whose flag is still false, so an unset value
 * becomes NULL in SQL instead of the C# default. Each method opens the connection from
 * CreateConn.CreateConnection, closes it in finally, and rethrows any failure as a plain Exception
 * that keeps only the message.
 */
using System;
using FenlaBex.DataAccess.LV;
using System.Data;
using System.Data.SqlClient;

namespace FenlaBex.Business.LV.Entity
{
	/// <summary>
	/// Role 的概要说明。
	/// </summary>
	public class Role
	{
		public Role()
		{
		}

		/// <summary>
		/// Parameter names in these statements must match the names added to the commands below;
		/// FetchRolesManaSql returns every user in the same Depart as the given User_Id.
		/// </summary>
		private const string insert = " insert into Admin (User_Name,User_Password,Type,Depart)values(@User_Name,@User_Password,@Type,@Depart)";
		private const string update = " update Admin set User_Name=@User_Name,User_Password=@User_Password where User_Id=@User_Id";
		private const string delete = " delete Admin where User_Id=@User_Id";
		private const string findByPrimaryKey = " select * from Admin where User_Id=@User_Id";
		private const string FetchRolesSql = "select * from  Admin";
		private const string fetchAllRoles = "Select User_Id,User_Name from Admin";
		private const string enterSql = "select User_Name from Admin where User_Password=@User_Password and User_Name=@User_Name";
		private const string fetchType = "select Type from Admin where User_Name=@User_Name";
		private const string fetchTheUserId = "select User_Id from Admin where User_Name=@User_Name";
		private const string updataRoleType = "update Admin set Type=@Type where User_Id=@User_Id";
		private const string updateUser = " update Admin set User_Name=@User_Name,User_Password=@User_Password,Type=@Type where User_Id=@User_Id";
		private const string fetchPart = "select Depart from Admin where User_Name=@User_Name";
		private const string FetchRolesManaSql = "select * from  Admin where Depart in (select Depart from Admin where User_Id=@User_Id)";
		
		private int userId;
		private string userName;
		private string userPassword;
		private int typeNum;
		private string depart;

		/// <summary>
		/// Each flag turns true on the first set and no code turns it back, so a Role object reused
		/// for two calls keeps the earlier values.
		/// </summary>
		private bool isUserIdSet = false;
		private bool isUserNameSet = false;
		private bool isUserPasswordSet = false;
		private bool isType = false;
		private bool isdepartSet = false;

		public int UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
				isUserIdSet = true;
			}
		}

		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
				isUserNameSet = true;
			}
		}

		public string UserPassword
		{
			get
			{
				return userPassword;
			}
			set
			{
				userPassword = value;
				isUserPasswordSet = true;
			}
		}

		public int Type
		{
			get
			{
				return typeNum;
			}
			set
			{
				typeNum = value;
				isType = true;
			}
		}

		public string Depart
		{
			get
			{
				return depart;
			}
			set
			{
				depart = value;
				isdepartSet = true;
			}
		}
		public void RoleInSert()
		{
			// The connection is opened inside try, so even a failed open reaches the Close in
			// finally.
			SqlConnection conn = CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=insert;
				// With Depart not set, the row is inserted with Depart NULL; the same holds for
				// the other three columns.
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull);
				command.Parameters.Add("@User_Password",isUserPasswordSet?(object)UserPassword:System.Convert.DBNull);
				command.Parameters.Add("@Type",isType?(object)Type:System.Convert.DBNull);
				command.Parameters.Add("@Depart",isdepartSet?(object)Depart:System.Convert.DBNull);
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				// Callers receive a plain Exception carrying only the message, so they cannot
				// catch SqlException by type.
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		public DataSet FetchAllRolesFunction(string TableName)
		{
			SqlConnection conn = CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlDataAdapter da=new SqlDataAdapter();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=fetchAllRoles;
				da.SelectCommand=command;
				DataSet set=new DataSet();
				// The result table is named by TableName and holds only User_Id and User_Name.
				da.Fill(set,TableName);
				
				return set;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();

			}

			
		}


		public bool judgeCorrectLog()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=enterSql;
				command.Parameters.Add("@User_Password",isUserPasswordSet?(object)UserPassword:System.Convert.DBNull);
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull); 
				SqlDataReader reader=command.ExecuteReader();
				// True when at least one row has both the name and the password; an unset name or
				// password is sent as NULL, which matches no row. The reader is not closed
				// separately; closing the connection in finally ends it.
				if(reader.Read())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		

		public DataSet FetchRoles()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				
				conn.Open();
				SqlDataAdapter da=new SqlDataAdapter();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=FetchRolesSql;
				da.SelectCommand=command;
				DataSet set=new DataSet();
				// Fill without a table name puts all Admin columns into a table called Table.
				da.Fill(set);
				return set;
				}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		public void UpdateRole(string sql)
		{			
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				// The text is executed exactly as passed; nothing is added or escaped here.
				command.CommandText=sql;
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
			
		}

		public void Delete()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=delete;
				// If UserId was never set the id is NULL, so the statement deletes no row.
				command.Parameters.Add("@User_Id",isUserIdSet?(object)userId:System.Convert.DBNull);
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		public int FetchType()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=fetchType;
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull);
				// ExecuteScalar yields null when no user has that name, and Convert.ToInt32 turns
				// null into 0; a NULL Type column would make the conversion throw instead.
				int i=Convert.ToInt32(command.ExecuteScalar());
				return i;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
	
		}

		public void UpdateRoleType()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=updataRoleType;
				// Only Type changes; name and password are left as stored.
				command.Parameters.Add("@Type",isType?(object)Type:System.Convert.DBNull);
				command.Parameters.Add("@User_Id",isUserIdSet?(object)UserId:System.Convert.DBNull);
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		public void UpdataUser()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				// Unlike RoleInSert, this statement leaves Depart unchanged.
				command.CommandText=updateUser;
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull);
				command.Parameters.Add("@User_Password",isUserPasswordSet?(object)UserPassword:System.Convert.DBNull);
				command.Parameters.Add("@Type",isType?(object)Type:System.Convert.DBNull);
				command.Parameters.Add("@User_Id",isUserIdSet?(object)UserId:System.Convert.DBNull);
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}

		public int FetchTheUserId()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=fetchTheUserId;
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull);
				// With no matching user the result is 0; with duplicate names ExecuteScalar takes
				// the first column of the first row returned.
				int i=Convert.ToInt32(command.ExecuteScalar());
				return i;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}
		public string FetchPart()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=fetchPart;
				command.Parameters.Add("@User_Name",isUserNameSet?(object)UserName:System.Convert.DBNull);
				// Convert.ToString turns a missing row into an empty string rather than null.
				string part=Convert.ToString(command.ExecuteScalar());
				return part;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}
		public DataSet FetchRolesMana()
		{
			SqlConnection conn=CreateConn.CreateConnection();
			
			try
			{
				conn.Open();
				SqlDataAdapter da=new SqlDataAdapter();
				SqlCommand command=new SqlCommand();
				command.Connection=conn;
				command.CommandText=FetchRolesManaSql;
				// The subquery picks this user's Depart, so the result holds every Admin row
				// sharing it, the user included unless that Depart is NULL; an unknown id yields
				// an empty table.
				command.Parameters.Add("@User_Id",isUserIdSet?(object)UserId:System.Convert.DBNull);
				da.SelectCommand=command;
				DataSet set=new DataSet();
				da.Fill(set);
				return set;
				}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				conn.Close();
			}
	
		}
	}
}
