/*
 * Stores picture records and one description text in one of two databases, chosen on each call. A
 * caller assigns the properties a statement needs plus Edition, then calls one method.
 * JudgeLanguage turns Edition into a connection, the method runs one statement against AllPicture,
 * PictureManage or DisCribe, and its finally block closes the connection. As in Meb, each setter
 * raises a flag, and a property never assigned is bound as DBNull. PicManager drives this class
 * with a fresh instance for each operation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;

namespace FenlaBex.Business.LV.Entity
{
	/// <summary>
	/// Summary description for Pic.
	/// </summary>
	public class Pic
	{		
		#region === Pictrue Class' SQL ===///	
		/// <summary>
		/// Looks pictures up by exact URL and returns only their id and title.
		/// </summary>
		private const string fetchAllPictrue=" select P_ID,P_Title from AllPicture where P_Url=@P_Url";
		private const string insertAllPictrue=" insert into AllPicture (P_Title,P_Url) values(@P_Title,@P_Url)";
		private const string deleteonefromall=" delete AllPicture where P_Title=@P_Title";
		/// <summary>
		/// Keyed by type, so every PictureManage row of that type receives the new URL.
		/// </summary>
		private const string updateChangePic=" update PictureManage set Pic_Url=@Pic_Url where Pic_Type=@Pic_Type";
		private const string readPic=" select Pic_Url from PictureManage where Pic_Type=@Pic_Type";
		/// <summary>
		/// The update and both reads work only with the row whose Detail_ID is 1; if that row is
		/// absent, the update changes nothing.
		/// </summary>
		private const string updateDetail="update DisCribe set Details=@Details where Detail_ID=1";
		private const string readDetail=" select Details from DisCribe where Detail_ID=1";
		/// <summary>
		/// The literal type 'fright' matches the type that PicManager.insertAllRight assigns, so
		/// this removes every row that method adds.
		/// </summary>
		private const string deleteAllRight=" delete PictureManage where Pic_Type='fright'";
		private const string featchDetails=" select Details from DisCribe where Detail_ID=1";
		#endregion
		#region === Private Fields ===///	
	    private int pId;
		private string pUrl;
		private string pTitle;
		private int picId;
		private string picUrl;
		private string picType;
		private string detail;
		/// <summary>
		/// Selects the database in JudgeLanguage. It is an int that defaults to 0, and
		/// JudgeLanguage never checks iseditionSet, so an instance whose Edition is never assigned
		/// uses CreateConnectionEnglish.
		/// </summary>
		private int edition;
		#endregion
		#region === Private Is[property]Set Fields ===///	
		private bool ispIdSet = false;
		private bool ispUrlSet = false;
		private bool ispTitleSet = false;
		private bool ispicIdSet = false;
		private bool ispicUrlSet = false;
		private bool ispicTypeSet = false;
		private bool isdetailSet = false;
		private bool iseditionSet = false;
		#endregion
		#region === Public Constructor ===///
		public Pic()
		{}
		#endregion
		#region ===  Public Fields ===///
		public int PId
		{
			get{return pId ;} 
			set
			{
				pId=value;
				ispIdSet=true;
			}
		}
		public string PUrl
		{
			get{return pUrl ;} 
			set
			{
				pUrl=value;
				ispUrlSet=true;
			}
		}
		public string PTitle
		{
			get{return pTitle ;} 
			set
			{
				pTitle=value;
				ispTitleSet=true;
			}
		}
		public int PicId
		{
			get{return picId ;} 
			set
			{
				picId=value;
				ispicIdSet=true;
			}
		}
		public string PicUrl 
		{
			get{return picUrl;}
			set
			{
				picUrl=value;
				ispicUrlSet=true;
			}
		}
		public string PicType
		{
			get{return picType;}
			set
			{
				picType=value;
				ispicTypeSet=true;
			}
		}
        public string Detail
		{
			get{return this.detail;}
			set {this.detail = value;isdetailSet = true;}
		}
		public int Edition
		{
			get{return this.edition;}
			set {this.edition = value;iseditionSet = true;}
		}
		#endregion		
		#region === Public Methods ===///
		/// <summary>
		/// Maps Edition to a connection by comparing its text. 0 gives
		/// CreateConn.CreateConnectionEnglish; 1 and every other value (for example 2 or -1) give
		/// CreateConn.CreateConnection. The connection is returned unopened, and the calling method
		/// opens and closes it.
		/// </summary>
		public SqlConnection JudgeLanguage()
		{
			SqlConnection myconnection;
			if(Edition.ToString() == "0")
				myconnection = CreateConn.CreateConnectionEnglish();
			else if(Edition.ToString() == "1")
				myconnection = CreateConn.CreateConnection();
			else
				myconnection = CreateConn.CreateConnection();
			return myconnection;
		}
		/// <summary>
		/// Inserts one AllPicture row from PTitle and PUrl using SQL written inline; unassigned
		/// properties go in as NULL.
		/// </summary>
		public void InsertAllPicture()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = "insert into AllPicture (P_Title,P_Url) values (@P_Title,@P_Url)";
				sqlComm.Parameters.Add("@P_Title",(ispTitleSet)?PTitle:Convert.DBNull); 
				sqlComm.Parameters.Add("@P_Url",(ispUrlSet)?PUrl:Convert.DBNull);
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
                throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// With PUrl unassigned the key is NULL, so the returned table is empty.
		/// </summary>
		public DataSet FetchAllPictrue()
		{
			SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlDataAdapter sqlAdapter = new SqlDataAdapter();
				SqlCommand sqlComm = new SqlCommand();
				sqlComm.Connection = sqlConnection ;
				sqlComm.CommandText=fetchAllPictrue;
				sqlComm.Parameters.Add("@P_Url",(ispUrlSet)?PUrl:Convert.DBNull);
				sqlAdapter.SelectCommand = sqlComm;
				DataSet sqlDataSet = new DataSet();
				sqlAdapter.Fill(sqlDataSet);
				return sqlDataSet;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Runs the same insert as InsertAllPicture but through the insertAllPictrue constant; this
		/// is the method PicManager calls.
		/// </summary>
		public void InsertAllPic()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = insertAllPictrue;
				sqlComm.Parameters.Add("@P_Title",(ispTitleSet)?PTitle:Convert.DBNull); 
				sqlComm.Parameters.Add("@P_Url",(ispUrlSet)?PUrl:Convert.DBNull);
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Removes every AllPicture row with the title in PTitle, whatever its URL.
		/// </summary>
		public void DeleteOneFromAllPic()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = deleteonefromall;
				sqlComm.Parameters.Add("@P_Title",(ispTitleSet)?PTitle:Convert.DBNull); 
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Changes URLs only in existing rows; if no row has that type, nothing is added.
		/// InsertAllRight is the method here that creates PictureManage rows.
		/// </summary>
		public void UpdateChangePic()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = updateChangePic;
				sqlComm.Parameters.Add("@Pic_Url",(ispicUrlSet)?PicUrl:Convert.DBNull);
				sqlComm.Parameters.Add("@Pic_Type",(ispicTypeSet)?PicType:Convert.DBNull);
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Returns the Pic_Url values for PicType; several rows of one type come back as several
		/// rows.
		/// </summary>
		public DataSet ReadPic()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlDataAdapter sqlAdapter= new SqlDataAdapter();
				SqlCommand sqlComm = new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText=readPic;
				sqlComm.Parameters.Add("@Pic_Type",(ispicTypeSet)?PicType:Convert.DBNull);
				sqlAdapter.SelectCommand=sqlComm;
				DataSet sqlDataSet = new DataSet();
				sqlAdapter.Fill(sqlDataSet);
				return sqlDataSet;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Overwrites the Details text of row 1 with Detail, or with NULL when Detail was never
		/// assigned.
		/// </summary>
		public void UpdateDetail()
		{
			SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = updateDetail;
				sqlComm.Parameters.Add("@Details",(isdetailSet)?Detail:Convert.DBNull);
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Needs no property except Edition, which only chooses the database.
		/// </summary>
		public DataSet ReadDetail()
		{
			SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlDataAdapter sqlAdapter= new SqlDataAdapter();
				SqlCommand sqlComm = new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText= " select Details from DisCribe where Detail_ID=1";
				sqlAdapter.SelectCommand=sqlComm;
				DataSet sqlDataSet = new DataSet();
				sqlAdapter.Fill(sqlDataSet);
				return sqlDataSet;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Uses no property besides Edition; rows are chosen by the literal type in the SQL
		/// constant.
		/// </summary>
		public void DeleteAllRight()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = deleteAllRight;
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}
		/// <summary>
		/// Adds a new row rather than updating one, so calling it twice leaves two rows of the same
		/// type.
		/// </summary>
		public void InsertAllRight()
		{
            SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlCommand sqlComm= new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText = "insert into PictureManage(Pic_Url,Pic_Type) values (@Pic_Url,@Pic_Type)";
				sqlComm.Parameters.Add("@Pic_Url",(ispicUrlSet)?PicUrl:Convert.DBNull);
				sqlComm.Parameters.Add("@Pic_Type",(ispicTypeSet)?PicType:Convert.DBNull);
				sqlComm.ExecuteNonQuery() ;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}
		/// <summary>
		/// Runs the same query as ReadDetail, so both return the Details of row 1.
		/// </summary>
		public DataSet FetchDetails()
		{
			SqlConnection sqlConnection = JudgeLanguage();
			try
			{
				sqlConnection.Open();
				SqlDataAdapter sqlAdapter= new SqlDataAdapter();
				SqlCommand sqlComm = new SqlCommand();
				sqlComm.Connection=sqlConnection;
				sqlComm.CommandText= " select Details from DisCribe where Detail_ID=1";
				sqlAdapter.SelectCommand=sqlComm;
				DataSet sqlDataSet = new DataSet();
				sqlAdapter.Fill(sqlDataSet);
				return sqlDataSet;
			}
			catch(Exception exce)
			{
				throw new Exception(exce.Message);
			}
			finally
			{
				sqlConnection.Close();
			}
		}
		#endregion
	}
}
