/*
 * Reads and writes rows of the Member table, one member at a time. A caller creates an instance,
 * assigns the properties a statement needs, then calls one public method. Each setter also raises
 * a matching flag, and every method binds a property that was never assigned as DBNull rather than
 * as its field's default. Each method opens its own connection from CreateConn.CreateConnection,
 * runs one statement from the constants below, and closes the connection in a finally block, so no
 * connection outlives a call. Failures reach the caller as a plain Exception that carries only the
 * original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;

//会员类
namespace FenlaBex.Business.LV.Entity
{
/// <summary>
/// Summary description for Meb.
/// </summary>
public class Meb
  
{
	#region === Member Class' SQL ===///
	private const string fetchAllMeb = "select * from Member";
	/// <summary>
	/// Deletes every row with the given name, so all rows that share a name go together.
	/// </summary>
	private const string deleteMeb = "delete Member where Meb_Name=@Meb_Name";
	private const string insertMeb = "insert into Member (Meb_Name) values (@Meb_Name)";
	private const string FetchMebSql = "select * from  Member where Meb_Name=@Meb_Name";
	/// <summary>
	/// Rewrites nine profile columns keyed by name. Meb_Pwd is not among them, so a password
	/// changes only through updateMebPwd.
	/// </summary>
	private const string updateMeb = "update Member set Meb_Email=@Meb_Email,Meb_RealName=@Meb_RealName,"
		+ "Meb_Sex=@Meb_Sex,Meb_Company=@Meb_Company,Meb_CompanyAddr=@Meb_CompanyAddr,Meb_PostCode=@Meb_PostCode,"
		+ "Meb_Tell=@Meb_Tell,Meb_Fax=@Meb_Fax,Meb_Remark=@Meb_Remark " + "where Meb_Name=@Meb_Name";
	private const string updateMebPwd = "update Member set Meb_Pwd=@Meb_Pwd where Meb_Name=@Meb_Name";
	private const string insertMebMessage = "insert into Member (Meb_Name,Meb_Pwd,Meb_Email,Meb_RealName,Meb_Sex,"
		+ "Meb_Company,Meb_CompanyAddr,Meb_PostCode,Meb_Tell,Meb_Fax,Meb_Remark) values (@Meb_Name,@Meb_Pwd,@Meb_Email,"
		+ "@Meb_RealName,@Meb_Sex,@Meb_Company,@Meb_CompanyAddr,@Meb_PostCode,@Meb_Tell,@Meb_Fax,@Meb_Remark)";
	/// <summary>
	/// Returns the name only when both name and password match a row, so reading any row means the
	/// pair is valid.
	/// </summary>
	private const string enterSql = "select Meb_Name from Member where Meb_Name=@Meb_Name" + " and Meb_Pwd=@Meb_Pwd";
	#endregion
	#region === Private Fields ===///
    private int mebId;
	private string mebName;
	private string mebPassword;
	private string mebEmailTest;
	private string mebRealName;
	private bool mebSex;
	private string mebCompany;
	private string mebCompanyAddr;
	private string mebPostCode;
	private string mebTell;
	private string mebFax;
	private string mebRemark;
	#endregion
	#region === Private Is[property]Set Fields ===///	
	/// <summary>
	/// Each flag records whether its setter ran. This lets the SQL methods send DBNull for a
	/// property never assigned, even though the field holds a default such as 0, false or null.
	/// </summary>
	private bool ismebIdSet = false;
	private bool ismebNameSet = false;
	private bool ismebPasswordSet = false;
	private bool ismebEmailTestSet = false;
	private bool ismebRealNameSet = false;
	/// <summary>
	/// Flag for MebSex; without it an unassigned false could not be told apart from an explicit
	/// false.
	/// </summary>
	private bool ismebSex = false;
	private bool ismebCompanySet = false;
	private bool ismebCompanyAddrSet = false;
	private bool ismebPostCodeSet = false;
	private bool isTellSet = false;
	private bool ismebFaxSet = false;
	private bool ismebRemarkSet = false;
	#endregion
	#region === Public Constructor ===///
    public Meb()
	{}	
	#endregion
	#region ===  Public Fields ===///
	public int MebId 
	{
		get { return mebId; }
		set 
		{
			mebId = value;
			ismebIdSet=true;
		}
	}
	/// <summary>
	/// Every statement in this class uses this as its key; if it is left unassigned, the key is
	/// bound as DBNull.
	/// </summary>
	public string MebName 
	{
		get { return mebName; }
		set 
		{
			mebName = value;
			ismebNameSet=true;
		}
	}
	public string MebPassword
	{
		get{return this.mebPassword;}
		set { this.mebPassword = value; ismebPasswordSet=true;}
	}
	public string MebEmailTest
	{
		get{return this.mebEmailTest;}
		set { this.mebEmailTest = value; ismebEmailTestSet=true;}
	}
	public string MebRealName
	{
		get{return this.mebRealName;}
		set { this.mebRealName = value; ismebRealNameSet=true;}
	}
	public bool  MebSex
	{
		get{return this.mebSex;}
		set { this.mebSex = value; ismebSex=true;}
	}
	public string MebCompany
	{
		get{return this.mebCompany;}
		set { this.mebCompany = value; ismebCompanySet=true;}
	}
	public string  MebCompanyAddr
	{
		get{return this.mebCompanyAddr;}
		set { this.mebCompanyAddr = value; ismebCompanyAddrSet=true;}
	}
	public string  MebPostCode
	{
		get{return this.mebPostCode;}
		set { this.mebPostCode = value; ismebPostCodeSet=true;}
	}
	public string MebTell
	{
		get{return this.mebTell;}
		set { this.mebTell = value; isTellSet=true;}
	}
	public string MebFax
	{
		get{return this.mebFax;}
		set { this.mebFax = value; ismebFaxSet=true;}
	}
	public string MebRemark
	{
		get{return this.mebRemark;}
		set { this.mebRemark = value; ismebRemarkSet=true;}
	}
	#endregion
	#region === Public Methods ===///
	/// <summary>
	/// The connection is opened before Fill, and a DataAdapter leaves an already open connection
	/// open, so the finally block is what closes it. The filled DataSet holds its rows in memory
	/// and stays usable afterwards.
	/// </summary>
	public DataSet FetchAllMeb()
	{
		SqlConnection myConnection = CreateConn.CreateConnection();
		try
		{
			myConnection.Open();
			SqlDataAdapter myDataAdapter = new SqlDataAdapter();
			SqlCommand myCommand = new SqlCommand();
			myCommand.Connection = myConnection;
			myCommand.CommandText = fetchAllMeb;
			myDataAdapter.SelectCommand = myCommand;
			DataSet myDataSet = new DataSet();
			myDataAdapter.Fill(myDataSet);
			return myDataSet;
		}
		catch (Exception myException)
		{
			// Callers see a System.Exception carrying the message text, not the SQL exception
			// type.
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			myConnection.Close();
		}
	}

	/// <summary>
	/// Needs MebName. When it is unassigned the key binds as DBNull, and under standard SQL null
	/// handling an equality test against NULL matches no row, so nothing is deleted.
	/// </summary>
	public void DeleteMeb()
	{
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText = deleteMeb ;
			sqlComm.Parameters.Add("@Meb_Name", 
					(ismebNameSet)?MebName:Convert.DBNull );  
			sqlComm.ExecuteNonQuery() ;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}
	}

	/// <summary>
	/// Adds a member row that carries only Meb_Name; every other column gets whatever the table
	/// supplies for omitted columns.
	/// </summary>
	public void MebInSert()
	{
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText =insertMeb ;
			sqlComm.Parameters.Add("@Meb_Name", 
					(ismebNameSet)?MebName:Convert.DBNull );  
			sqlComm.ExecuteNonQuery() ;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}
	}

	/// <summary>
	/// Returns a DataSet whose first table holds all columns of the rows matching MebName; no match
	/// gives an empty table, not an error.
	/// </summary>
	public DataSet FetchMeb()
	{
		SqlConnection myConnection = CreateConn.CreateConnection();
		try
		{
			myConnection.Open();
			SqlDataAdapter myDataAdapter = new SqlDataAdapter();
			SqlCommand myCommand = new SqlCommand();
			myCommand.Connection = myConnection;
			myCommand.CommandText = FetchMebSql;
			#region === Sql Arguments ===
			myCommand.Parameters.Add("@Meb_Name", 
				(ismebNameSet)?MebName:Convert.DBNull );  			
           #endregion
			myDataAdapter.SelectCommand = myCommand;
			DataSet myDataSet = new DataSet();
			myDataAdapter.Fill(myDataSet);
			return myDataSet;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			myConnection.Close();
		}
	}
	
	/// <summary>
	/// All nine profile columns are written, so a property left unassigned sets its column to NULL
	/// instead of keeping the stored value. MebManager.UpdataMeb assigns every one of them for this
	/// reason.
	/// </summary>
	public void UpdataMeb()
	{
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText =updateMeb ;
			sqlComm.Parameters.Add("@Meb_Name", 
				(ismebNameSet)?MebName:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Email", 
				(ismebEmailTestSet)?MebEmailTest:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_RealName", 
						(ismebRealNameSet)?MebRealName:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Sex", 
				(ismebSex)?(object)MebSex:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Company", 
				(ismebCompanySet)?MebCompany:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_CompanyAddr", 
				(ismebCompanyAddrSet)?MebCompanyAddr:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_PostCode", 
				(ismebPostCodeSet)?MebPostCode:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Tell", 
				(isTellSet)?MebTell:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Fax", 
				(ismebFaxSet)?MebFax:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Remark", 
				(ismebRemarkSet)?MebRemark:Convert.DBNull );
			sqlComm.ExecuteNonQuery() ;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}
	}

	/// <summary>
	/// Changes only Meb_Pwd for the rows named by MebName; both properties must be assigned or
	/// DBNull is bound in their place.
	/// </summary>
	public void UpdataMebPwd()
	{
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText =updateMebPwd ;
			sqlComm.Parameters.Add("@Meb_Name",
				(ismebNameSet)?MebName:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Pwd",
				(ismebPasswordSet)?MebPassword:Convert.DBNull );
			sqlComm.ExecuteNonQuery() ;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}
	}

	/// <summary>
	/// Inserts a complete member row in one statement; as in UpdataMeb, any property left
	/// unassigned goes in as NULL.
	/// </summary>
	public void  InsertMebMessage()
	{
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText =insertMebMessage ;
			sqlComm.Parameters.Add("@Meb_Name", 
				(ismebNameSet)?MebName:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Pwd",
				(ismebPasswordSet)?MebPassword:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Email", 
				(ismebEmailTestSet)?MebEmailTest:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_RealName",
						(ismebRealNameSet)?MebRealName:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_Sex", 
				(ismebSex)?(object)MebSex:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Company", 
				(ismebCompanySet)?MebCompany:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_CompanyAddr", 
				(ismebCompanyAddrSet)?MebCompanyAddr:Convert.DBNull );  
			sqlComm.Parameters.Add("@Meb_PostCode", 
				(ismebPostCodeSet)?MebPostCode:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Tell", 
				(isTellSet)?MebTell:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Fax",
				(ismebFaxSet)?MebFax:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Remark", 
				(ismebRemarkSet)?MebRemark:Convert.DBNull );
			sqlComm.ExecuteNonQuery() ;
		}
		catch (Exception myException)
		{
			throw new Exception(myException.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}
	}
	public bool judgeCorrectMebLog()
	{		
		SqlConnection sqlConnection = CreateConn.CreateConnection();
		try
		{
			sqlConnection.Open();
			SqlCommand sqlComm = new SqlCommand();
			sqlComm.Connection = sqlConnection ;
			sqlComm.CommandText =enterSql ;
 
			sqlComm.Parameters.Add("@Meb_Pwd",
				(ismebPasswordSet)?MebPassword:Convert.DBNull );
			sqlComm.Parameters.Add("@Meb_Name",
				(ismebNameSet)?MebName:Convert.DBNull );  

			SqlDataReader sqlReader;			
			sqlReader=sqlComm.ExecuteReader();
			if (sqlReader.Read())
			{
				// Returning inside try still runs the finally block, which closes the connection
				// after the result has been decided.
				return true;
			}
			else
			{				
				return false;
			}
		}
		catch (Exception e)
		{
			throw new Exception(e.Message);
		}
		finally
		{
			//设置关闭SqlConnection
			sqlConnection.Close();
		}	
	}
	#endregion
}

}
