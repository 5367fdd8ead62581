/*
 * Shows a single recruitment entry for Edition 1. On the first request it takes id from the query
 * string, fetches that item through RecruitInfoClass, and puts the first row's Title and Content
 * into lblTitle and lblContent; postbacks leave them as they are.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.HR
{
	/// <summary>
	/// RecruitDetailInfo_e 的摘要说明。
	/// </summary>
	public class RecruitDetailInfo_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack) 
			{
				// With no id in the query the indexer yields null, so ToString raises
				// NullReferenceException.
				string id = Request.QueryString["id"].ToString();
				BindToPage(id);
			}
		}
		/// <summary>
		/// 绑定PAGE
		/// </summary>
		/// <param name="id"></param>
		private void BindToPage(string id) 
		{
			RecruitInfoClass rinfoc = new RecruitInfoClass();
			rinfoc.Edition = 1;

			rinfoc.ID = Convert.ToInt32(id);
			System.Data.DataTable dt = rinfoc.FetchTypicRecruitInfo("item");
			// Indexing Rows[0] needs the fetch to have returned a row for the id.
			System.Data.DataRow dr = dt.Rows[0];

			lblTitle.Text = dr["Title"].ToString();
			lblContent.Text = dr["Content"].ToString();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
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
