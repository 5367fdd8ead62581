/*
 * Shows one photo to a logged-in user. The file name from the sendPic query value is appended to a
 * relative folder path and used as the image URL, and the close button sends back a script that
 * closes the browser window.
 */
namespace FenlaBex.Admin.LV
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ViewPic 的摘要说明。
	/// </summary>
	public class ViewPic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.Image Image1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack)
			{
				if(Session["UserRole"]==null)
					Response.Redirect("login.aspx");

				string recvPic=Request.QueryString["sendPic"];

				// The path is relative to this page and goes two folders up; for sendPic=a.jpg the
				// URL becomes ../../InstandPhoto/a.jpg.
				this.Image1.ImageUrl = "../../InstandPhoto/"+recvPic;
			}
		}//---Page_Load

		#region 服务器代码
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
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// The script runs when the returned page loads, so the window closes only after the
			// postback round trip finishes.
			Response.Write("<script   language=javascript> window.close();opener=null;</script>");
		}

	}
}
