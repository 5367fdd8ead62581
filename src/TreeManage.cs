/*
 * Loads the navigation nodes a user may see, using two queries. The first reads the user's Oper_Id
 * values from Property and builds one @Oper_IdN placeholder per row. The second runs on the main
 * or English database, chosen by edition. It selects visible Oper rows, drops top-level nodes
 * (ParentId 1) whose id is not in that list, and orders the rest by BytheOrder. Each row is mapped
 * into a TableTree.
 */
using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace FenlaBex
{
	/// <summary>
	/// TreeManage 的摘要说明。
	/// </summary>
	public class TreeManage
	{

		/// <summary>
		/// Expresses the same filter with a Property subquery instead of a placeholder list;
		/// GetLeftTree builds its own command text rather than using it.
		/// </summary>
		public static readonly string GETTREES = "select * from Oper where ViewState=1 and Oper_Id not in (select Oper_Id from Oper where Oper_Id not in (select Oper_Id  from  Property where User_Id=@User_Id) and ParentId=1)order by BytheOrder asc ";
		
		public TreeManage()
		{
		}


		public ArrayList GetLeftTree(string edition,string User_id)
		{
			SqlConnection con = new SqlConnection();
			string oper = "";
			ArrayList operIds = new ArrayList();


			ArrayList list = new ArrayList();
			//根据用户Id取得权限Id
			try
			{
				con.ConnectionString = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
				con.Open();
				SqlCommand selectCommand = new SqlCommand();
				selectCommand.Connection = con;
				selectCommand.CommandText = "select Oper_Id  from  Property where User_Id=@User_Id";
				selectCommand.Parameters.Add("@User_Id",User_id);
				SqlDataReader dr = selectCommand.ExecuteReader();

				while(dr.Read())
				{
					// For three rows this yields "@Oper_Id0,@Oper_Id1,@Oper_Id2,". Each name uses
					// the list count before the Add, so names line up with the values added at the
					// same index.
					oper = oper + "@Oper_Id" + operIds.Count + ",";
					operIds.Add(dr["Oper_Id"].ToString());
				}
				dr.Close();
				selectCommand.Dispose();
			}
			catch(Exception ex)
			{
				// Rethrows with only the message, so the original exception type and stack are
				// lost; finally still closes the connection.
				throw new Exception(ex.Message);
			}
			finally
			{
				con.Close();				
				con.Dispose();
			}

			SqlConnection _con = new SqlConnection();
			//根据权限Id取得模块
			try
			{
				// Removes the trailing comma. If the user has no permissions, oper is empty and
				// Substring throws; the catch then returns null.
				oper = oper.Substring(0,oper.Length-1);
				string connRef="";

				// Edition 0 selects the main connection string and any other number selects the
				// English one. A non-numeric edition throws here, which also ends in null.
				int _edition = Convert.ToInt32(edition);
				
				if(_edition == 0)//中文版
				{
					connRef = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
				}
				else//英文版
				{
					connRef = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
				}

		
				_con.ConnectionString = connRef;

				SqlCommand selectCommand1 = new SqlCommand();
				selectCommand1.Connection = _con;
				// The IN list contains only parameter names; the permitted ids are supplied as
				// parameter values below.
				selectCommand1.CommandText = "select * from Oper where ViewState=1 and Oper_Id not in (select Oper_Id from Oper where Oper_Id not in (" + oper +") and ParentId=1)order by BytheOrder asc ";
				// @User_Id is added even though this command text does not reference it.
				selectCommand1.Parameters.Add("@User_Id",User_id);
				for(int k=0;k<operIds.Count;k++)
				{
					selectCommand1.Parameters.Add("@Oper_Id" + k, operIds[k]);
				}
				SqlDataAdapter da = new SqlDataAdapter();
				da.SelectCommand = selectCommand1;
				DataSet ds = new DataSet();
				// Fill opens and closes the connection itself when it is closed, which is why _con
				// is never opened here.
				da.Fill(ds);
	
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					TableTree tt = new TableTree();
					// Columns are read by position (0 id, 1 name, 2 parent id, 3 URL), so this
					// depends on the column order of Oper.
					tt.OperId = Convert.ToInt32(ds.Tables[0].Rows[i][0].ToString());
					tt.ParentId= Convert.ToInt32(ds.Tables[0].Rows[i][2].ToString());
					tt.NodeName = ds.Tables[0].Rows[i][1].ToString();
					tt.NavigateUrl = ds.Tables[0].Rows[i][3].ToString();
					list.Add(tt);
				}
	
			
				selectCommand1.Dispose();
			}
			catch(Exception)
			{
				// Any failure here yields null instead of an exception; Menu.InitTree treats null
				// the same as having no permissions.
				return null;
			}
			finally
			{
				_con.Close();
				_con.Dispose();
			}
   
			return list;
		}

	}

	
}
