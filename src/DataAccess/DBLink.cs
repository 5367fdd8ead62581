/*
 * Holds one SqlConnection per instance, built from an app-settings connection string, and runs SQL
 * text or stored procedures over it for the classes that inherit it, returning a bool, a DataSet
 * or an open SqlDataReader. Most helpers close the connection and reopen it, so each call starts
 * from a known state. Readers are returned while the connection is still open; the caller closes
 * the reader, and CloseDB or the next helper closes the connection. The command and adapter fields
 * are replaced on every call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;

namespace FenlaBex.DataAccess
{
	/// <summary>
	/// 数据库接口
	/// </summary>
	public class DBLink
	{
		private SqlConnection cn=new SqlConnection();
		protected int iEdition=0;
		//版本序号:1为英文版
		public class EditionIndex
		{
			public const int NewEnglish=1;
		}
		//数据库连接
		private SqlCommand cm;
		private SqlDataAdapter da;
		private SqlDataReader dr;
		private DataSet ds;
		public string strError;
		//默认构造函数
		public DBLink()
		{
			cn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"]);
		}

		public DBLink(int iEdition)
		{
			this.iEdition=iEdition;
			// iEdition equal to EditionIndex.NewEnglish chooses the EnglishConnectionSqlServer
			// setting; any other value, and the parameterless constructor, use
			// ConnectionSqlServer.
			if (this.iEdition==EditionIndex.NewEnglish)
				cn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"]);
			else
				cn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"]);
		}
		/// <summary>
		///  建立数据库连接
		/// </summary>
		/// <returns></returns>
		public bool OpenDB()
		{
			bool result=true;
			try
			{
				// Opening only when not already open lets helpers call OpenDB repeatedly; any open
				// failure is rethrown.
				if (cn.State!=ConnectionState.Open)
					cn.Open();
			}
			catch(Exception ex)
			{				
				result=false;
				throw ex;
			}
			return result;
		}

		/// <summary>
		///  关闭数据库连接
		/// </summary>
		/// <returns></returns>
		public bool CloseDB()
		{
			bool result=true;
			try
			{
                if (cn.State!=ConnectionState.Closed)
					cn.Close();
			}
			catch(Exception ex)
			{				
				result=false;
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// 根据传进来的sql语句 返回DataSet数据集
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
		public DataSet GetDsBySql(string strSql)
		{
			DataSet ds=new DataSet();
			GetDataSet(out ds,strSql);
			return (ds);
		}

		/// <summary>
		///  执行SQL命令，如Insert、Update、Delete等，并不返回任何数据
		/// </summary>
		/// <param name="SqlCmdStr"></param>
		/// <returns></returns>
		public bool ExecSqlCommand(string SqlCmdStr)
		{
			bool result=true;
		
			try
			{
				cm=new SqlCommand(SqlCmdStr,cn);
				// Closing before opening resets the connection, for instance after a reader left
				// it open.
				CloseDB();
				OpenDB();
				cm.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// Errors are not rethrown here: the method returns false and the message goes to
				// strError for the caller to read.
				result=false;
				strError=ex.Message;
			}
			finally
			{
				CloseDB();
			}
			return result;
		}

		/// <summary>
		///  执行存储过程，如Insert、Update、Delete等，并不返回任何数据
		/// </summary>
		/// <param name="StorName">存储过程名</param>
		/// <param name="DBPara">存储过程中的参数名称序列</param>
		/// <param name="InPara">相应参数值序列</param>
		/// <returns>bool类型的执行结果</returns>
		public bool execSqlCommandPro(string StorName,string[] DBPara,string[] InPara)      
		{
			bool result=true;
		
			try
			{
				OpenDB();
				cm=new SqlCommand();
				cm.CommandType=CommandType.StoredProcedure;
				cm.Connection=cn;
				cm.CommandText=StorName;

				int i;
				//加入参数
				for (i=0;i<DBPara.Length;i++)
					cm.Parameters.Add(DBPara[i],InPara[i]);

				// Only a count of exactly 0 marks failure; -1, which SQL Server returns when
				// NOCOUNT is on, still counts as success.
				if (cm.ExecuteNonQuery()==0)
					result=false;
			}

			catch(Exception ex)
			{
				result=false;
				throw ex;
			}
			finally
			{
				CloseDB();
			}
			return result;
		}

		/// <summary>
		///  执行SQL查询命令，返回数据集
		/// </summary>
		public bool ReadData(out SqlDataReader dr,string SqlCmdStr)
		{
			bool result=true;
			try
			{
				CloseDB();
				OpenDB();
				cm=new SqlCommand(SqlCmdStr,cn);
				// The reader is returned on an open connection; it stays usable until it is closed
				// or another helper on this object closes the connection.
				dr=cm.ExecuteReader();
			}
			catch(Exception ex)
			{
				result=false;
				throw ex;
            }
			return result;
		}

		//执行存储过程，返回结果集
		public SqlDataReader ReadDataPro(string StorName,string[] DBPara,string[] InPara)
		{
			SqlDataReader dr;
			try
			{
				CloseDB();
				OpenDB();
				cm=new SqlCommand();
				cm.CommandType=CommandType.StoredProcedure;
				cm.CommandText=StorName;
				cm.Connection=cn;			
				//加入参数
				int i;
				for (i=0;i<DBPara.Length;i++)
					cm.Parameters.Add(DBPara[i],InPara[i]);
				dr=cm.ExecuteReader();
				return dr;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		//执行存储过程，返回结果集
		public SqlDataReader ReadDataProNoPara(string StorName,string[] DBPara,string[] InPara)
		{
			SqlDataReader dr;
			try
			{
				CloseDB();
				OpenDB();
				cm=new SqlCommand();
				cm.CommandType=CommandType.StoredProcedure;
				cm.CommandText=StorName;
				cm.Connection=cn;			
				

				// DBPara and InPara are not read; the procedure runs with no parameters.
				dr=cm.ExecuteReader();
				return dr;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		
		/// <summary>
		///  返回SQL查询命令到DataSet数据集中
		/// </summary>
		public bool GetDataSet(out DataSet dts,string SqlCmdStr)
		{
			// The out parameter always starts as a new, empty DataSet.
			dts=null;
			if (dts==null)
				dts= new DataSet();
			else
				dts.Clear();
			bool result=true;
			da=new SqlDataAdapter(SqlCmdStr,cn);
			
			try
			{
				cn.Close();
				cn.Open();
				da.Fill(dts);
			}

			catch(Exception ex)
			{
				
				result=false;				
				throw ex;
				
			}
			finally
			{
				cn.Close();
			}
			return result;
		}
		/// <summary>
		/// 获取一个DataSet 在固定条数的数据
		/// </summary>
		/// <param name="dts"></param>
		/// <param name="SqlCmdStr"></param>
		/// <param name="iStartRecord">开始的记录数</param>
		/// <param name="iRecordCount">记录的个数</param>
		/// <returns></returns>
		public bool GetDataSet(out DataSet dts,string SqlCmdStr,int iStartRecord,int iRecordCount)
		{
			dts=null;
			if (dts==null)
				dts= new DataSet();
			else
				dts.Clear();
			bool result=true;
			da=new SqlDataAdapter(SqlCmdStr,cn);
			
			try
			{
                OpenDB();
				// iStartRecord is zero-based: 20 and 10 put records 21 to 30 of the result into a
				// table named Table1.
				da.Fill(dts,iStartRecord,iRecordCount,"Table1");
			}

			catch(Exception ex)
			{
				
				result=false;				
				throw ex;
				
			}
			finally
			{
				cn.Close();
			}
			return result;
		}

			
		//执行存储过程，将结果加入到DataSet中
		public DataSet getDataSetPro(string StorName,string[] DBPara,string[] InPara)
		{
			DataSet dst=new DataSet();
			
			try
			{
				// The adapter is built on the procedure name and then switched to StoredProcedure,
				// so the name is called rather than run as text.
				da=new SqlDataAdapter(StorName,cn);
				da.SelectCommand.CommandText=StorName;
				da.SelectCommand.CommandType=CommandType.StoredProcedure;
				CloseDB();
				OpenDB();
				
				int i;
				//加入参数
				for (i=0;i<DBPara.Length;i++)
				{
					da.SelectCommand.Parameters.Add(DBPara[i],InPara[i]);
				}
				da.Fill(dst);
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				cn.Close();
			}
			return dst;
		}

		//执行存储过程，将结果加入到DataSet中
		public DataSet getDataSetProNoPara(string StorName)
		{
			DataSet dst=new DataSet();
			
			try
			{
				da=new SqlDataAdapter(StorName,cn);
				da.SelectCommand.CommandText=StorName;
				da.SelectCommand.CommandType=CommandType.StoredProcedure;
				CloseDB();
				OpenDB();
				
				
				da.Fill(dst);
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				cn.Close();
			}
			return dst;
		}

		/// <summary>
		///  执行SQL语句及事务
		/// </summary>
		/// <param name="sqlList">
		///  存放SQL语句的ARRAYLIST
		///  </param>
		/// <returns>bool</returns>
		public bool execTransaction(ArrayList sqlList)
		{
			bool result=true;
			CloseDB();
			OpenDB();
			// All statements share one transaction. Each is trimmed and run in list order, and the
			// first failure rolls back every earlier one, stores the message in strError and
			// returns false. An empty list commits nothing and returns true.
			SqlTransaction myTrans = cn.BeginTransaction();
			SqlCommand myTranCmd = new SqlCommand();
			myTranCmd.Connection=cn;
			myTranCmd.Transaction = myTrans;
			try
			{
				for(int i=0;i<sqlList.Count;i++)
				{
					myTranCmd.CommandText=sqlList[i].ToString().Trim();
					myTranCmd.ExecuteNonQuery();
				}
				myTrans.Commit();
			}
		
			catch(Exception ex)
			{
				myTrans.Rollback();
				result=false;
				strError=ex.Message;
			}
			finally
			{
				CloseDB();
			}
			return result;
		}
		
	}
}
