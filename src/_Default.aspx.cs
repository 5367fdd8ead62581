/*
 * Loads the landing page. Without a session role it redirects to login; otherwise, on first load,
 * it stores the edition in a public field and calls DataBind so binding expressions in the markup
 * can read it.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex
{
	/// <summary>
	/// _Default 的摘要说明。
	/// </summary>
	public class _Default : System.Web.UI.Page
	{	
		/// <summary>
		/// Public so that data-binding expressions in the page markup can read it.
		/// </summary>
		public   string edition_value;
		private void Page_Load(object sender, System.EventArgs e)
		{		
			if(!this.Page.IsPostBack)
			{
				if(Session["UserRole"]==null)
				{
					Response.Redirect("LV/login.aspx");
				}
				else
				{
					// An edition in the query string takes precedence over the one saved in the
					// session.
					this.edition_value=Request.QueryString["edition"]!=null ? Request.QueryString["edition"] : Session["edition_value"].ToString();
					this.DataBind();
				}
			}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		
	}
}
