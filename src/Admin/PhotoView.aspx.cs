/*
 * Sends one stored photo back as the raw response body. On the first request, Page_Load reads the
 * item id and the edition from the query string. DisplayImage then chooses a connection string by
 * edition, reads the photo column of the matching FirstPageItem row and writes its bytes straight
 * out.
 */
namespace FenlaBex.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Configuration;

	public class PhotoView : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Both query values must be present: a missing id or edition makes the indexer
				// return null, and ToString throws before any database work.
				string itemid=Request.QueryString["id"].ToString();
                int edition_value=Convert.ToInt32(Request.QueryString["edition"].ToString());
				DisplayImage(edition_value,itemid);
			}
		}

		void DisplayImage(int edition_value,string id)
		{
			int iItemId=Convert.ToInt32(id);
			string strQuery;	
            string conn="";
            // Edition 0 selects the ConnectionSqlServer setting; any other value, for example 1 or
            // -1, selects EnglishConnectionSqlServer.
            if(edition_value==0)
                conn=ConfigurationSettings.AppSettings["ConnectionSqlServer"];
            else
                conn=ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];       
			SqlConnection myConnection=new SqlConnection(conn);
			strQuery="select photo from FirstPageItem where ItemId=@ItemId";
			SqlCommand myCommand=new SqlCommand(strQuery,myConnection);
			myCommand.Parameters.Add(new SqlParameter("@ItemId",SqlDbType.Int,4));
			myCommand.Parameters["@ItemId"].Value=iItemId;
			myConnection.Open();
			SqlDataReader myReader=myCommand.ExecuteReader();
			try
			{
				if(myReader.Read())
				{
					Response.BinaryWrite((byte[])myReader["photo"]);
					// Response.End stops the request by throwing, but the finally block below
					// still runs and closes the reader and connection. When no row matches,
					// nothing is written and the response body is empty.
					Response.End();
				}
			}
			finally
			{
				myReader.Close();
				myConnection.Close();
			}
	
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
