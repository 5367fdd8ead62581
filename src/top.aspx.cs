/*
 * Sets the heading label from the editon_value query value on first load: "0" gives the
 * Chinese-edition heading, and any other value gives the English-edition one.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex
{
	/// <summary>
	/// top 的摘要说明。
	/// </summary>
	public class top : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblMessage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// A request without editon_value makes the indexer return null and ToString throw,
				// so callers must always supply it.
				string sEdition = Request.QueryString["editon_value"].ToString().Trim();
				
				if ( sEdition.Equals( "0" ) ) 
				{
					// Label text is written out as raw HTML, so the browser renders the font tag.
					lblMessage.Text = "<font face='隶书'>星海网站后台管理系统中文版</font>";
				}
				else 
				{
					lblMessage.Text= "<font face='隶书'>星海网站后台管理系统英文版</font>";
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
