/*
 * Welcome page of the admin area. It sends visitors without a session role to the login page and,
 * on first load, shows the role value followed by a colon and a fixed greeting.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.Admin
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblAdmin;
		protected System.Web.UI.WebControls.Label lblComment;

		private void Page_Load(object sender, System.EventArgs e)
		{			
			// Response.Redirect ends the request by default, so the Session read below never runs
			// with a null role.
			if(Session["UserRole"]==null)
				Response.Redirect("LV/login.aspx");
			if(!this.IsPostBack)
			{
				string strAdmin=Session["UserRole"].ToString();
				lblAdmin.Text=strAdmin+" :";
				lblComment.Text="您好,欢迎使用蓝湾网站管理系统。";
			}
		}

		#region Web 窗体设计器生成的代码

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
