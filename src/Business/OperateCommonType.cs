/*
 * Maintains the CommonType category tree on top of DBLink. It checks that a name is unique among
 * siblings, adds a category through a stored procedure, reads and updates one category, lists a
 * parent's children, and tests by code prefix whether a category has children or products. Values
 * are pasted into SQL text after EscapeSql doubles single quotes. The reader-based checks close
 * the inherited connection with CloseDB after closing the reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace FenlaBex.Business
{
	/// <summary>
	/// 系统知识库的类
	/// </summary>
	public class OperateCommonType:FenlaBex.DataAccess.DBLink 
	{
		#region 构造函数
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public OperateCommonType():base()
		{
		}
		public OperateCommonType(int iEdition):base(iEdition)
		{
		}
		#endregion

		/// <summary>
		/// Doubles every single quote, so a'b becomes a''b and stays one literal; null passes
		/// through and concatenates as nothing.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? value : value.Replace("'","''");
		}
		

		#region 判断添加或者修改的分类名称是否可行
		/// <summary>
		/// 判断添加或者修改的分类名称是否可行
		/// </summary>
		/// <param name="sParentID">按照标志可能是当前分类的父节点也可能是当前分类的编号</param>
		/// <param name="sName">输入的名称</param>
		/// <param name="bIsParentId">true代表sParentID是父节点，false代表sParentID是要修改的节点的编号</param>
		/// <returns></returns>
		public bool IsTypeNameAvailable(string sParentID , string sName , bool bIsParentId)
		{
			string sql;
			// When adding, siblings are the rows under sParentID. When renaming, the subquery
			// finds the node's parent and CT_ID <> excludes the node, so keeping its own name
			// still passes. sName is escaped inline and must not be null.
			if(bIsParentId)
			{
				sql=" select * from CommonType where CT_Parent = '" + EscapeSql(sParentID) + "'  and CT_Name = '" + sName.Replace("'","''") + "'";
			}
			else
			{
				sql=" select * from CommonType where CT_Parent = ( select a.CT_Parent from CommonType a where a.CT_ID = '" + EscapeSql(sParentID) + "')  and CT_ID <> '" + EscapeSql(sParentID) + "' and CT_Name = '" + sName.Replace("'","''") + "'";
			}
			DataSet ds=new DataSet();
			// True only when no sibling already uses the name; renaming node 1001 to X gives false
			// if any other child of 1001's parent is named X.
			if(GetDataSet(out ds,sql))
				return ds.Tables[0].Rows.Count==0;
			else
				return false;
		}
		#endregion

		#region 添加新的分类信息
		/// <summary>
		/// 添加新的分类信息
		/// </summary>
		/// <param name="sParentId">父节点编号</param>
		/// <param name="sName">名称</param>
		/// <param name="sRemark">备注信息</param>
		/// <returns></returns>
		public bool AddNewCommonType(string sParentId , string sName , string sRemark)
		{
			string[] DBPara =  new string[3]{"@CT_Parent","@CT_Name","@CT_Remark"};
			string[] InPara = new string[3]{sParentId,sName,sRemark};
			// Parameter names and values are paired by index; the result is false when the
			// procedure reports zero rows affected, and database errors propagate.
			return execSqlCommandPro("AddNewCommonType",DBPara,InPara);
		}
		#endregion
		
		#region 获取指定分类的信息
		/// <summary>
		/// 获取指定分类的信息
		/// </summary>
		/// <param name="ds">返回的DataSet</param>
		/// <param name="sTypeId">指定分类的编号</param>
		/// <returns></returns>
		public bool GetTypeInfo(out DataSet ds , string sTypeId)
		{
			// ParentName comes from a subquery and is NULL when the category has no parent row.
			string sql = " select ct_name ChildName, (select a.ct_name from commontype a where a.ct_id = commontype.ct_parent) ParentName, ct_remark Remark  from commontype where ct_id = '" + EscapeSql(sTypeId) + "'";
			return GetDataSet(out ds , sql);
		}
		#endregion

		#region 更新指定分类的信息
		/// <summary>
		/// 更新指定分类的信息
		/// </summary>
		/// <param name="sTypeId">分类编号</param>
		/// <param name="sTypeName">新的值--名称</param>
		/// <param name="sTypeRemark">新的值--备注信息</param>
		/// <returns></returns>
		public bool UpdateCommonTypeInfo(string sTypeId , string sTypeName , string sTypeRemark)
		{
			//定义要执行的语句
			string sql = " update commontype set ct_name = '" + EscapeSql(sTypeName) + "', ct_remark = '" + EscapeSql(sTypeRemark) + "'  where ct_id = '" + EscapeSql(sTypeId) + "' ";
			// ExecSqlCommand does not throw: failure returns false and leaves the message in
			// strError.
			return ExecSqlCommand(sql);
		}
		#endregion

		/// <summary>
		/// 获取商业类型的参数集合
		/// </summary>
		/// <returns>商业类型的DataSet</returns>
		public DataSet getCommonTypeDS()
		{
			string strSql;
			// Same query as ClsCommonType.getCommonTypeDS but with the full remark.
			strSql="select a.CT_ID as CT_ID,a.CT_Name as CT_Name,   isnull(a.CT_Remark,'')  CT_Remark, (select top 1 b.CT_Name from CommonType as b where b.CT_ID=a.CT_Parent) as CT_ParentName  from CommonType as a where a.CT_Parent like '10%' order by a.CT_ID";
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
				int iFlag = int.Parse(dr[0].ToString());
				// The count includes the category itself through the prefix match, so only a count
				// above 1 means a child exists.
				if (iFlag > 1)
					result = true;
			}
			dr.Close();
			// The reader is closed first, then CloseDB closes the inherited connection.
			CloseDB();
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
			CloseDB();
			return result;
		}

		/// <summary>
		/// 添加或删除移动时获取指定类的下级分类
		/// </summary>
		/// <param name="parentID">指定类的编号</param>
		/// <returns>包含下级分类信息的DataSet</returns>
		public DataSet getCatalogDS(string parentID,bool needAll)
		{
			DataSet ds=new DataSet();
			string sql="select CT_ID, CT_Name  from commontype where CT_Parent = '" + EscapeSql(parentID) + "'";
			GetDataSet(out ds,sql);
			if (needAll)
			{
				DataTable dt=ds.Tables[0];
				DataRow newRow=dt.NewRow();
				// The placeholder row is inserted at index 0, so children A and B come back as -1
				// 全部, A, B.
				newRow[0]="-1";
				newRow[1]="全部";
				dt.Rows.InsertAt(newRow,0);
				ds.Tables.Clear();
				ds.Tables.Add(dt);
			}
			return ds;

		}

		/// <summary>
		/// 根据指定的父ID获取指定类的下级分类
		/// </summary>
		/// <param name="parentID">父ID</param>
		/// <returns>DataSet</returns>
		public DataSet getSubDS(string parentID)
		{
			DataSet ds=new DataSet();
			// parentID is trimmed here, and the columns are renamed TypeID, TypeName, Remark,
			// ParentID, TypeImg and TypeBgdImg.
			string sql="select CT_ID as TypeID,CT_Name TypeName ,CT_Remark Remark ,CT_Parent ParentID, CT_Img TypeImg, CT_BgdImg TypeBgdImg from commontype where CT_Parent = '" + EscapeSql(parentID.Trim()) + "'";
			GetDataSet(out ds,sql);
			return  ds;
		}

		/// <summary>
		/// 根据指定的类编号取得其父ID
		/// </summary>
		/// <param name="CT_ID"></param>
		/// <returns></returns>
		public DataSet getTypeParent(string CT_ID)
		{
			DataSet ds=new DataSet();
			string sql="select CT_ID, CT_Name, CT_Parent from commontype where CT_ID = '" + EscapeSql(CT_ID) + "'";
			GetDataSet(out ds,sql);
			return  ds;
		}
	}

}
