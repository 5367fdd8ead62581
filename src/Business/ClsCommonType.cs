/*
 * Reads the CommonType category table for display through query helpers inherited from DBLink. One
 * method lists the categories whose CT_Parent starts with 10, each with its parent's name. Two
 * others count rows by code prefix to tell whether a category has subcategories or is used by
 * products.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace FenlaBex.Business
{
	/// <summary>
	/// 业务类 ClsCommonType:供给显示使用的两表联合查询
	/// </summary>
	public class ClsCommonType : FenlaBex.DataAccess.DBLink
	{
		#region 构造函数
		/// <summary>
		/// ClsCommonType
		/// </summary>
		public ClsCommonType() : base()
		{

		}
		public ClsCommonType(int iEdition):base(iEdition)
		{
		}
		#endregion

		/// <summary>
		/// 获取大类数据集
		/// </summary>
		/// 先期策划没有严格区分使用大类小类，一二三类，因此仍采取原来的写法
		public DataSet getCommonTypeDS()
		{
			string strSql;
			// The correlated subquery fills CT_ParentName from the row whose CT_ID equals this
			// row's CT_Parent; a NULL remark becomes '' and is cut to its first six characters.
			strSql="select a.CT_ID as CT_ID,a.CT_Name as CT_Name, left(isnull(a.CT_Remark,'') ,6) as CT_Remark, (select top 1 b.CT_Name from CommonType as b where b.CT_ID=a.CT_Parent) as CT_ParentName  from CommonType as a where a.CT_Parent like '10%' order by a.CT_ID ";
			DataSet ds=new DataSet();
			GetDataSet(out ds,strSql);
			return ds;
		}

		/// <summary>
		/// 判断指定的种类编号是否有子分类机构
		/// </summary>
		/// <param name="CT_ID">指定的种类编号</param>
		/// <returns></returns>
		public bool existSubTypeByCT_ID(string CT_ID)
		{
			bool result = false;
			string sql = "select count(*) from CommonType where CT_ID like '" + CT_ID.Trim().Replace("'","''") + "%' ";
			SqlDataReader dr;
			ReadData(out dr,sql);
			if (dr.Read())
			{
				// The LIKE prefix also matches the category itself, so a count of 1 means no
				// children; for 1001, rows 1001 and 100101 give 2 and true.
				int iFlag = int.Parse(dr[0].ToString());
				if (iFlag > 1)
					result = true;
			}
			dr.Close();
			return result;
		}

		/// <summary>
		/// 判断指定的种类编号是否已经被产品占有
		/// </summary>
		/// <param name="CT_ID">指定的种类编号</param>
		/// <returns></returns>
		public bool existProductByCT_ID(string CT_ID)
		{
			bool result = false;
			string sql = "select count(*) from Product where P_Type_ID like '" + CT_ID.Trim().Replace("'","''") + "%' ";
			SqlDataReader dr;
			ReadData(out dr,sql);
			if (dr.Read())
			{
				int iFlag = int.Parse(dr[0].ToString());
				if (iFlag > 0)
					result = true;
			}
			dr.Close();
			return result;
		}
	}
}
