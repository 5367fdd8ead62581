/*
 * Stores and queries rows of the Property table, each pairing a user id with an operation id and
 * keyed by Pro_Id. Callers set UserId and OperId before InsertAuth or JudgeAuthExist, or ProId
 * before DeleteAuth. Each setter also raises a flag, and any value whose flag is still false is
 * sent as DBNull. Every method opens a new connection, closes it in finally, and rethrows any
 * failure as a plain Exception holding only the original message.
 */
using System;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;

namespace FenlaBex.Business.LV.Entity
{
	public class AuthoricationClass
	{
		private string userId;
		private string operId;
		private int proId;
		private bool isUserIdSet = false;//设置isUserIdSet默认值为false
        private bool isOperIdSet = false;
		private bool isProIdSet = false;

		private const string insert="insert into Property (User_Id,Oper_Id) values(@User_Id,@Oper_Id)";
		private const string delete=" delete Property where Pro_Id=@Pro_Id";
        

		public AuthoricationClass()
		{
			
		}

        public string UserId
        {
            get { return userId; }
            set 
            { 
                userId = value;
                isUserIdSet = true;//！！一定要set isUserIdSet值
            }
         
        }

        public string OperId
        {
            get { return operId; }
            set 
            { 
                operId = value;
                isOperIdSet = true;
            }
         
        }

        public int ProId
        {
            get { return proId; }
            set 
            { 
                proId = value;
                isProIdSet = true;
            }
         
        }

		public void InsertAuth()						//插入一条权限信息
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=insert;

				cmd.Parameters.Add("@User_Id",(isUserIdSet?(object)UserId:Convert.DBNull));
				cmd.Parameters.Add("@Oper_Id",(isOperIdSet?(object)OperId:Convert.DBNull));
                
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

        public bool JudgeAuthExist()						//判断权限是否存在
        {
            SqlConnection conn = CreateConn.CreateConnection();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // A NULL parameter compares as unknown in SQL, so if either id was never set no
                // row matches and the method returns false.
                cmd.CommandText = "select Pro_Id from Property where User_Id=@User_Id and Oper_Id=@Oper_Id";

                cmd.Parameters.Add("@User_Id", (isUserIdSet ? (object)UserId : Convert.DBNull));
                cmd.Parameters.Add("@Oper_Id", (isOperIdSet ? (object)OperId : Convert.DBNull));

                SqlDataReader dr = cmd.ExecuteReader();
                //如果读到了、有权限、返回true
                if (dr.Read())
                {
                    return true;
                }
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



		public void DeleteAuth()						//删除一条权限信息
		{
			SqlConnection conn=CreateConn.CreateConnection();
			// The connection is opened before the try block; once inside it, finally closes the
			// connection whatever ExecuteNonQuery does.
			conn.Open();
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=conn;
            
			try
			{
				cmd.CommandText=delete;
                // An unset ProId sends NULL, which matches no row, so nothing is deleted.
                cmd.Parameters.Add("@Pro_Id", (isProIdSet? (object)ProId : Convert.DBNull));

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
		
	}
}
