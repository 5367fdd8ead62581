/*
 * Shows one news item together with a left navigator of edition-0 catalogs. On the first request
 * Page_Load reads type and id from the query string and binds the item into the title, department,
 * person and content labels; if either value is missing or binding the item throws, the exception
 * is swallowed and type becomes "-1". BindToPage then builds the navigator, highlighting the
 * catalog whose Id equals type, or the first catalog returned when type is "-1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex
{
	/// <summary>
	/// newsContent 的摘要说明。
	/// </summary>
	public class newsContent : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblNavigator;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Label lblDep;
		protected System.Web.UI.WebControls.Label lblPerson;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack) 
			{
				string type="";
				string id = "";
				try 
				{	
					type = Request.QueryString["type"].ToString();
					id = Request.QueryString["id"].ToString();
					// BindToContent runs inside the try, so a bad id also resets type to "-1" even
					// after type was read.
					BindToContent(id);
				}
				catch(Exception) 
				{
					type = "-1";
				}

				BindToPage(type);
			}
		}

		#region 绑定PAGE
		private void BindToPage(string type) 
		{	
			BindTolblShowType(type);
			BindToLeftNavigator(type);
		}

		/// <summary>
		/// 绑定类别显示标签
		/// </summary>
		/// <param name="type">类别id</param>
		private void BindTolblShowType(string type) 
		{
		}
		#endregion

		#region 绑定左侧导航条
		/// <summary>
		/// 绑定左侧导航条
		/// </summary>
		private void BindToLeftNavigator(string type) 
		{
			string id="";
			if(type.Equals("-1")) 
			{
				Catalog catalog = new Catalog();
				catalog.Edition = 0;
				// For "-1" the first catalog row becomes the highlighted one; Rows[0] needs at
				// least one catalog to exist.
				System.Data.DataRow dr = catalog.FetchAllCatalogs("catalog").Tables["catalog"].Rows[0];
				id = dr["Id"].ToString();
			}
			else
				id = type;			


			Catalog catalogClass = new Catalog();
			catalogClass.Edition = 0;

			// The catalogs are fetched again here to build the links; with no rows lblNavigator is
			// left unchanged.
			System.Data.DataRowCollection drc = catalogClass.FetchAllCatalogs("catalog").Tables["catalog"].Rows;
			if(drc.Count>0) 
			{
				lblNavigator.Text = "<table width='88%' border='0' cellspacing='3' cellpadding='0'>";
				foreach(System.Data.DataRow dr in drc) 
				{
					lblNavigator.Text += "<tr><td align='center' class='k12'>";
					lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
					// Ids are compared as strings, so the highlight shows only when type matches
					// an Id's text exactly.
					if(dr["Id"].ToString().Equals(id))  
						lblNavigator.Text +="<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
					else 
						lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
					lblNavigator.Text += "<a href='newList.aspx?type=" + dr["Id"] + "'>" + dr["Name"].ToString() + "</a></td>";	
					lblNavigator.Text += "</tr></table></td></tr>";
				}
				
				lblNavigator.Text += "</table>";
			}
			return;
		}
		#endregion

		#region 绑定位置标签显示
		private void BindToContent(string id) 
		{
			NewsContent nContent = new NewsContent();
			nContent.ID = Convert.ToInt32(id);
			nContent.Edition = 0;
			
			// FetchTypicContent is called once to test for a row and again to read it; with no row
			// the labels keep their existing text.
			if(nContent.FetchTypicContent("newcontent").Rows.Count>0) 
			{
				System.Data.DataRow dr = nContent.FetchTypicContent("newcontent").Rows[0];
				string Dep = dr["Dep"].ToString();
				string Pressor = dr["Pressor"].ToString();
				string Title = dr["Title"].ToString().Trim();
				lblTitle.Text = Title;
				lblDep.Text = Dep;
				lblPerson.Text = Pressor;
				lblContent.Text = dr["Content"].ToString();
			}
		}
		#endregion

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
