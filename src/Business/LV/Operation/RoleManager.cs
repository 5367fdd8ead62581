/*
 * Passes each request to Role. Every method builds a fresh Role, sets only the properties the
 * matching Role method reads, and returns its result. No state carries from one call to the next,
 * and any property left unset is sent to the database as NULL.
 */
using System;
using FenlaBex.Business.LV.Entity;
using System.Data;

namespace FenlaBex.Business.LV.Operation
{
	/// <summary>
	/// RoleManager 的概要说明。
	/// </summary>
	public class RoleManager
	{
		public RoleManager()
		{
		}

		public void UpdateRole(string sql)
		{
			Role role=new Role();

			role.UpdateRole(sql);
		}

		public DataSet FetchAllRolesFunction(string TableName)
		{
			Role role=new Role();

			return role.FetchAllRolesFunction(TableName);
		}

		public bool judgeCorrectLog(String uname,String pwd)
		{
			Role role=new Role();
			role.UserName=uname;
			role.UserPassword=pwd;
			
			return role.judgeCorrectLog();
		}

		public int FetchTheType(string uname)
		{
			Role role=new Role();
			role.UserName=uname;
			return role.FetchType();
		}
		public string FetchThePart(string uname)
		{
			Role role=new Role();
			role.UserName=uname;
			return role.FetchPart();
		}

		public DataSet FetchRoles()
		{
			Role role=new Role();
			
			return role.FetchRoles();
		}

		public DataSet FetchRolesMana(int uid)
		{
			Role role=new Role();
			role.UserId=uid;
			return role.FetchRolesMana();
		}

		public void DeleteRole(string userid)
		{
			Role role=new Role();
			// Convert.ToInt32 throws FormatException for text such as abc and turns a null string
			// into 0, which targets the row with User_Id 0.
			role.UserId=Convert.ToInt32(userid);
			role.Delete();
		}

		public void RoleInSert(string rolename,string pwd,int type,string depart)
		{
			Role role=new Role();
			role.UserName=rolename;
			role.UserPassword=pwd;
			role.Type=type;
			role.Depart=depart;
			role.RoleInSert();
		}

		public void UpdataUser(int userid,string rolename,string pwd,int type)
		{
			Role role=new Role();
			role.UserName=rolename;
			role.UserPassword=pwd;
			role.Type=type;
			// All four values are set, so none of the update's parameters goes as NULL.
			role.UserId=userid;
			role.UpdataUser();
		}

		public int FetchTheUserId(string uname)
		{
			Role role=new Role();
			role.UserName=uname;
			return role.FetchTheUserId();
		}

		public void updataRoleType(int RoleId,int type)
		{
			Role role=new Role();
			role.UserId=RoleId;
			role.Type=type;
			role.UpdateRoleType();
		}

	}
}
