/*
 * Reads and writes a login counter kept in the Count table. Setting CountNum and then calling
 * updateCount writes that value to every row. FetchCountNum returns the count_Num column as a
 * DataSet. Each call opens its own connection and closes it in finally.
 */
using System;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;
using System.Data;

namespace FenlaBex.Business.Entity.LV
{
	public class Count
	{
		private int countNum;
	
		
		/// <summary>
		/// Records whether CountNum was ever assigned; until it is, updateCount sends DBNull, so
		/// the column becomes NULL rather than 0.
		/// </summary>
		private bool iscountNumSet=false;	
		
		public Count()
		{
			
		}

		public int CountNum
		{
			get{return countNum;}
			set{countNum=value;iscountNumSet=true;}
		}


		public void updateCount() //更新登陆次数
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				// The statement has no WHERE clause, so every row of Count receives the same
				// value.
				cmd.CommandText="update Count set count_Num=@count_Num";
				cmd.Parameters.Add("@count_Num",(iscountNumSet?(object)CountNum:Convert.DBNull));

				cmd.ExecuteNonQuery();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		
		public DataSet FetchCountNum()						//得到登陆次数
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlDataAdapter sqlda=new SqlDataAdapter();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText="select count_Num from Count";
				sqlda.SelectCommand=cmd;

				DataSet ds=new DataSet();
				sqlda.Fill(ds);
				return ds;
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}



	}
}
