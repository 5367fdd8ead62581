/*
 * Manages news catalogs, each stored as a NewCatalog row paired with a menu node in the Oper table
 * through OperId. Callers set Edition and the properties a method reads, then call it. Each method
 * picks a connection string from Edition, opens its own connection and closes it in finally.
 * insert and Update change both tables in one transaction, and Delete removes from both the same
 * way. insert hangs each new node under a content-management node, which GenerateAndReturn creates
 * when it is missing. Every failure is rethrown as a plain Exception that carries only the
 * original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace FenlaBex
{
	/// <summary>
	///Catalog类,用于处理新闻目录
	/// </summary>
	public class Catalog
	{
		/// <summary>
		/// The SQL texts below use named placeholders, and the methods bind them from the current
		/// property values, so values never go into the statement text.
		/// </summary>
		private const string sqlinsert	= " insert into NewCatalog (Name,OperId)values(@Name,@OperId)";
        
        private const	string	sqloperinsert	="insert into Oper(NodeName,ParentId,NavigateUrl)values(@NodeName,@ParentId,@NavigateUrl)";
        private const string sqlupdate="  update NewCatalog set Name=@Name,State=@State where Id=@Id";
        private const	string	sqloperupdate	="update Oper set NodeName=@NodeName where Oper_Id=@Oper_Id";
        private const	string	sqloperdelete	="delete Oper  where Oper_Id=@Oper_Id";
        private const string sqldelete=" delete NewCatalog where Id=@Id";
        private const string findByPrimaryKey = " select * from NewCatalog where Id=@Id";
        private const string	findByCataName		=	"select * from NewCatalog where Name=@Name";
        private const string fetchallcata="select * from NewCatalog";
		private const	string	fetchoperateid				=	"select OperId from NewCatalog where Id=@Id ";
        private const string fetchid="select * from NewCatalog where OperId=@OperId";
        private const string getCatalogid="select Id from NewCatalog where Name=@Name";
        private int		id;
        private string	name;
        private int		operid;
        private int		state;
        /// <summary>
        /// 0, the default, selects the ConnectionSqlServer app setting and any other value selects
        /// EnglishConnectionSqlServer. Every method reads this on each call, so set it before
        /// calling anything.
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
		
		public int Id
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

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}

		public int OperId
		{
			get
			{
				return	operid;
			}
			set
			{
				operid=value;
			}
		}

		public int State
		{
			set
			{
				state=value;
			}
            
			get
			{
				return state;
			}
		}
		/// <summary>
		/// insert writes this prefix into a new node's NavigateUrl and then appends the node's
		/// Oper_Id. For example, id 42 gives "TypicCataManage.aspx?OperId=42", which is the query
		/// string TypicCataManage reads on load.
		/// </summary>
		private static	string	TypicCataManage		=	"TypicCataManage.aspx?OperId=";
        /// <summary>
        /// Finds the content-management node by its fixed name. Both GetNewContentManageNodeId and
        /// GenerateAndReturn use it.
        /// </summary>
        private const string  judgecontentmanageexist="select Oper_Id from Oper where NodeName='新闻内容管理'";
            /// <summary>
            /// Returns the Oper_Id of the content-management node. When no such node exists, it
            /// calls GenerateAndReturn, which creates the node on a second connection while this
            /// reader is still open.
            /// </summary>
            public int GetNewContentManageNodeId()
        {
            string connectionString="";
            if(edition==0)
                connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
            else
                connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];

            
            SqlConnection conn		=	new SqlConnection(connectionString);
            SqlDataReader   sqlReader=null;
            SqlCommand command=null;
            try
            {
                conn.Open();
                command=new SqlCommand();
                command.Connection=conn;
                command.CommandText=judgecontentmanageexist;
                sqlReader=command.ExecuteReader();
                // If several nodes share the name, the first row read wins.
                if(sqlReader.Read()==true)  
                    return Convert.ToInt32(sqlReader["Oper_Id"].ToString());
  
                else
                    return this.GenerateAndReturn();
 
            }
            catch(Exception exp)
            {
                // Rewrapping keeps only the message, so callers cannot catch SqlException by type.
                throw new Exception(exp.Message);
            }
            finally
            {
                if(sqlReader!=null) sqlReader.Close();
                conn.Close();
            }


        }
        /// <summary>
        /// In one transaction, finds the 新闻中心 node, inserts the content-management node as its
        /// child and reads back the new node's Oper_Id. The 新闻中心 node must exist: if it is missing,
        /// ExecuteScalar returns null, the ToString call throws and the transaction is rolled back.
        /// </summary>
        public int GenerateAndReturn()
        {
            int parentnodeid;

            string connectionString	=	ConfigurationSettings.AppSettings[edition==0?"ConnectionSqlServer":"EnglishConnectionSqlServer"];
            SqlConnection conn		=	new SqlConnection(connectionString);							
            conn.Open();
            SqlTransaction trans	=	conn.BeginTransaction();
            SqlCommand command		=	new SqlCommand();
            command.Connection		=	conn;
            command.Transaction		=	trans;
            try
            {
                command.CommandText="select Oper_Id from Oper where NodeName='新闻中心'";
                parentnodeid=Convert.ToInt32(command.ExecuteScalar().ToString());
                command.ExecuteNonQuery();
                command.CommandText="insert Oper(NodeName,ParentId) values(@NodeName,@ParentId)";
                command.Parameters.Add("@NodeName","新闻内容管理");
                command.Parameters.Add("@ParentId",parentnodeid);
                command.ExecuteNonQuery();
                command.CommandText=judgecontentmanageexist;
                // The id is read back by name through judgecontentmanageexist rather than through
                // @@IDENTITY. If duplicates exist, this returns the first row's value.
                int newsid=Convert.ToInt32(command.ExecuteScalar().ToString());
                command.ExecuteNonQuery();
                trans.Commit();
                return newsid;
            }
            catch(Exception exp)
            {
                // Rolling back removes the inserted node, so a failed call leaves the Oper table
                // unchanged.
                trans.Rollback();
                throw new Exception(exp.Message);
            }
            finally
            {
                conn.Close();
            }
 



        }

        #region insert 方法
		/// <summary>
		/// Runs four steps in one transaction. It inserts an Oper node named Name with a
		/// placeholder URL, reads the node's identity, rewrites the URL to end with that id, and
		/// inserts the NewCatalog row pointing at the node. Name and Edition must be set first.
		/// </summary>
		public void insert()
		{
			string connectionString="";
            if(edition==0)
                connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
            else
                connectionString    =   ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection conn		=	new SqlConnection(connectionString);							
			conn.Open();
			SqlTransaction trans	=	conn.BeginTransaction();
			SqlCommand command		=	new SqlCommand();
			command.Connection		=	conn;
			command.Transaction		=	trans;
     
			try		
			{
				//插入到operate里	
				command.CommandText	=	sqloperinsert;
                command.Parameters.Add("@NodeName",Name);
                // The parent lookup runs on its own connection outside this transaction. A parent
                // node it has to create is therefore committed even if the later steps fail.
                int parentnodeid=this.GetNewContentManageNodeId();
                command.Parameters.Add("@ParentId",parentnodeid);
                // The bare prefix is a placeholder, because the node's id is not known until the
                // insert has run.
                command.Parameters.Add("@NavigateUrl",TypicCataManage);
				
                command.ExecuteNonQuery();

				//得到新插入的operateid
                command.CommandText = "select @@IDENTITY";
                  
                // @@IDENTITY returns the last identity value generated on this connection, which
                // here is the Oper row just inserted.
                int newid=Convert.ToInt32(command.ExecuteScalar().ToString());
                command.ExecuteNonQuery();


				//更新Operate表的
				command.CommandText		=	"update Oper set NavigateUrl=@NavigateUrl2 where Oper_Id=@Oper_Id2";
				// Parameters from the earlier steps stay in the command's collection, so this step
				// uses new names instead of adding a second @NavigateUrl. Example: newid 42 binds
				// "TypicCataManage.aspx?OperId=42".
				command.Parameters.Add("@NavigateUrl2",TypicCataManage+newid.ToString());
                command.Parameters.Add("@Oper_Id2",newid);
				
                command.ExecuteNonQuery();

              //插入新闻列表
				command.CommandText		=	sqlinsert;
				command.Parameters.Add("@Name",Name);
				// Links the catalog row to its menu node. GetCataInfo and Delete rely on this
				// link.
				command.Parameters.Add("@OperId",newid);
                
				command.ExecuteNonQuery();	
				// Nothing is committed until all four statements succeed. On an exception, closing
				// the connection in finally discards the open transaction.
				trans.Commit();
			   
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally{
				conn.Close();
			
			}
		}
     #endregion

        #region 更新方法
		/// <summary>
		/// In one transaction, renames the menu node chosen by OperId and renames the catalog row
		/// chosen by Id, setting its State. Id and OperId must both be set and should belong to the
		/// same catalog, because the code does not check that they match.
		/// </summary>
		public void Update()
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
            
			SqlConnection conn=new SqlConnection(connectionString);
			conn.Open();
			SqlTransaction trans=conn.BeginTransaction();
			SqlCommand command=new SqlCommand();
			command.Connection=conn;
			command.Transaction=trans;
            
			try
			{	//更新菜单列表
				command.CommandText=sqloperupdate;
				command.Parameters.Add("@NodeName",Name);
                command.Parameters.Add("@Oper_Id",OperId);
				command.ExecuteNonQuery();
				
				//更新新闻列表
				command.CommandText=sqlupdate;
				// The earlier @NodeName and @Oper_Id parameters are still attached, but this
				// statement refers only to @Name, @Id and @State.
				command.Parameters.Add("@Name",Name);
						
                command.Parameters.Add("@Id",Id);

				command.Parameters.Add("@State",State);
                
				command.ExecuteNonQuery();

				trans.Commit();
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally{
				conn.Close();
			}  

		}
        #endregion

        #region 删除方法
		/// <summary>
		/// In one transaction, deletes the Oper node chosen by OperId and then the NewCatalog row
		/// chosen by Id. Both properties must be set. If either key matches no row, that statement
		/// affects nothing and no error is raised.
		/// </summary>
		public void Delete()
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
            
			SqlConnection conn=new SqlConnection(connectionString);
			conn.Open();
			SqlTransaction trans=conn.BeginTransaction();
			SqlCommand command=new SqlCommand();
			command.Connection=conn;
			command.Transaction=trans;

			try
			{	//删除菜单记录
				command.CommandText=sqloperdelete;
				command.Parameters.Add("@Oper_Id",OperId);
				command.ExecuteNonQuery();
				
				//删除记录
				command.CommandText=sqldelete;
				command.Parameters.Add("@Id",Id);
               
				command.ExecuteNonQuery();

				trans.Commit();
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally{
				conn.Close();
			}  

		}
        #endregion
        #region 依Id值得到对应类型的操作Id号
		/// <summary>
		/// Returns the OperId of the catalog whose Id matches, as text. If no row matches,
		/// ExecuteScalar returns null, the ToString call throws, and the error is rethrown as a
		/// plain Exception.
		/// </summary>
		public  string GetOperId()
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
                
				//创建SqlCommand对象
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	fetchoperateid;	            
				myCommand.Parameters.Add("@Id",Id);
                return myCommand.ExecuteScalar().ToString();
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
        #region 根据OperId得到CataId/name
		/// <summary>
		/// Returns "Id/Name" for the catalog whose OperId matches, for example "7/Sports", or an
		/// empty string when there is none. TypicCataManage splits this value on '/'.
		/// </summary>
		public	string	GetCataInfo()
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection myConnection	=	new SqlConnection(connectionString);
			SqlDataReader myDataReader	=	null;
			string strInfo	=	"";

			try
			{
				myConnection.Open();
                
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	fetchid;	            
				myCommand.Parameters.Add("@OperId",OperId);

				myDataReader	=	myCommand.ExecuteReader();
				if(myDataReader.Read())
				{
					// Only the first matching row is used.
					strInfo = string.Concat(myDataReader["Id"].ToString(),"/",myDataReader["Name"].ToString());
				}
				return strInfo;
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);

			}
			finally
			{
	            if(myDataReader!=null) myDataReader.Close();
				myConnection.Close();
			}
			
		} 
        #endregion
        #region 依id值得到对应的菜单 名称
		/// <summary>
		/// Returns the Name of the catalog whose Id matches, or an empty string when there is no
		/// row.
		/// </summary>
		public string GetCatalogName()
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection myConnection	=	new SqlConnection(connectionString);
			SqlDataReader myDataReader	=	null;
			// This local hides the Name property inside the method, so the property itself is not
			// changed.
			string Name	=	"";

			try
			{
				myConnection.Open();
                
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	findByPrimaryKey;	            
				myCommand.Parameters.Add("@Id",Id);

				myDataReader	=	myCommand.ExecuteReader();
				if(myDataReader.Read())
				{
					Name=myDataReader["Name"].ToString();
				}
				return Name;
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);

			}
			finally
			{
	            if(myDataReader!=null) myDataReader.Close();
				myConnection.Close();
			}
			
		}
        
        #endregion
        #region 依Name值得到对应的菜单ID值
         
        /// <summary>
        /// Returns the Id of the first catalog whose Name matches the Name property, as text, or an
        /// empty string when there is none.
        /// </summary>
        public string GetCatalogIdByName()
        {
            string connectionString="";
            if(edition==0)
                connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
            else
                connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
            SqlConnection myConnection	=	new SqlConnection(connectionString);
            SqlDataReader myDataReader	=	null;
            string strId	=	"";

            try
            {
                myConnection.Open();
                
                SqlCommand myCommand		=	new SqlCommand();
                myCommand.Connection		=	myConnection;				
                myCommand.CommandText		=	getCatalogid;	            
                myCommand.Parameters.Add("@Name",Name);

                myDataReader	=	myCommand.ExecuteReader();
                if(myDataReader.Read())
                {
                    strId=myDataReader["Id"].ToString();
                }
                return strId;
            }
            catch(Exception exp)
            {
                throw new Exception(exp.Message);

            }
            finally
            {
                if(myDataReader!=null) myDataReader.Close();
                myConnection.Close();
            }
			
        }
        #endregion
        #region 依name值判断菜单是否存在
		/// <summary>
		/// Returns true when at least one NewCatalog row has exactly this Name, as compared by the
		/// database, and false otherwise.
		/// </summary>
		public bool checkCatalogExsit()
		{
			string connectionString="";
			SqlDataReader myDataReader=null;
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection myConnection	=	new SqlConnection(connectionString);
			SqlCommand myCommand		=	new SqlCommand();
			
			try
			{
				myConnection.Open();
				myCommand.Connection		=	myConnection;				
				myCommand.CommandText		=	findByCataName;	            
				myCommand.Parameters.Add("@Name",Name);

				myDataReader	=	myCommand.ExecuteReader();
				if(myDataReader.Read())
				{
					return true;
				}
				return false;
			}
			catch(Exception exp)
			{
				throw new Exception(exp.Message);
			}
			finally
			{
				if(myDataReader!=null) myDataReader.Close();
	            myConnection.Close();
			}
			
		} 
        #endregion
        #region 依Id得到菜单状态
		/// <summary>
		/// Returns the State of the catalog with this Id, as text. If no row matches, ExecuteScalar
		/// returns null and the ToString call throws.
		/// </summary>
		public string GetNewCatalogStateById()
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection myConnection	=	new SqlConnection(connectionString);

			try
			{ 
				myConnection.Open();
				SqlCommand myCommand		=	new SqlCommand();
				myCommand.Connection		=	myConnection;				
                myCommand.CommandText		=	"select State from NewCatalog where Id=@Id";	            
				myCommand.Parameters.Add("@Id",Id);

				return myCommand.ExecuteScalar().ToString();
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
        #region 得到所有菜单信息
		/// <summary>
		/// Loads every NewCatalog row into a new DataSet under a table named TableName. Callers
		/// then read the rows through that name.
		/// </summary>
		public DataSet FetchAllCatalogs(string TableName)
		{
			string connectionString="";
			if(edition==0)
				connectionString	=	ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			else
				connectionString	=	ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			
			SqlConnection myConnection	=	new SqlConnection(connectionString);

			try
			{
				myConnection.Open();
                
				SqlDataAdapter myDataAdapter	=	new SqlDataAdapter();
				SqlCommand myCommand			=	new SqlCommand();
				myCommand.Connection			=	myConnection;				
				myCommand.CommandText			=	fetchallcata;	            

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
	}
}
