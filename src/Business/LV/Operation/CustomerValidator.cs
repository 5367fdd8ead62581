/*
 * Checks whether a name already exists, either in the Admin table by User_Name or in the Member
 * table by Meb_Name. Both static methods run a count(*) query on a new connection, close it in
 * finally, and return true when the count is above zero.
 */
using System;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;
namespace FenlaBex.Business.LV.Operation
{
	///<summary>
	///验证用户名是否存在
	/// </summary>
	public class CustomerValidator
	{
		public CustomerValidator()
		{
		}

         public static bool Judge(string userName)
        {
            SqlConnection conn = CreateConn.CreateConnection();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("select count(*) from Admin where User_Name=@User_Name");
                // A null name is sent as an empty string, so the query counts rows whose User_Name
                // is empty rather than failing on a missing value.
                cmd.Parameters.Add("@User_Name", userName ?? "");
                cmd.Connection = conn;
                // count(*) always yields one row, so ExecuteScalar returns a number here; a name
                // stored twice gives 2 and still returns true.
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count > 0)
                    return true;
                return false;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                conn.Close();
            }
        }




        public static bool JudgeMebExist(string mebName)
        {
            SqlConnection conn = CreateConn.CreateConnection();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("select count(*) from Member where Meb_Name=@Meb_Name");
                cmd.Parameters.Add("@Meb_Name", mebName ?? "");
                cmd.Connection = conn;
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count > 0)
                    return true;
                return false;
            }
            catch (Exception err)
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
