/*
 * Creates SqlConnection objects from connection strings in application settings, one from the
 * ConnectionSqlServer entry and one from the EnglishConnectionSqlServer entry.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.DataAccess.LV
{
	/// <summary>
	/// CreateConn 的摘要说明。
	/// </summary>
	public class CreateConn : System.Web.UI.Page
	{
		public CreateConn()
		{
		}

		#region 连接
		public static SqlConnection CreateConnection() 
		{
			string DBConn = System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			// The connection is returned unopened, so the caller must open it and then close or
			// dispose it.
			SqlConnection m_Conn = new SqlConnection(DBConn);
			return m_Conn;
		}

		public static SqlConnection CreateConnectionEnglish() 
		{
			string DBConn = System.Configuration.ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			SqlConnection m_Conn = new SqlConnection(DBConn);
			return m_Conn;
		}
		#endregion

	}
}
