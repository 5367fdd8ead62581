/*
 * Shows one news article, looked up by the id query value, beside a catalog menu whose links lead
 * to newList_e.aspx. Page_Load binds the article first and then the menu, which highlights the
 * catalog named by the type query value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace FenlaBex
{
	/// <summary>
	///		Summary description for newsContent_e.
	/// </summary>
	public class newsContent_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblNavigator;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Label lblDep;
		protected System.Web.UI.WebControls.Label lblPerson;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				
				string type="";
				string id="";
				try
				{
					// Both query values are required. If either is missing, or BindToContent
					// throws, the catch sets type to "-1", so the article labels stay unset while
					// the menu still renders.
					type=Request.QueryString["type"].ToString();
					id=Request.QueryString["id"].ToString();
					BindToContent(id); //绑定内容
				}
				catch(Exception x)
				{
					type="-1";
				}
				BindToPage(type); //绑定页面
			}
		}
		private void BindToPage(string type)
		{
			BindTolblShowType(type); //左下方绑定数据
			BindToLeftNavigator(type);//左导航绑定
		}
		private void BindTolblShowType(string type)
		{
		}

		private void BindToLeftNavigator(string type)//左导航绑定
		{
			string catalogid="";
			Catalog  cata;
			if(type.Equals("-1"))//开始点击的新闻为热点新闻
			{
				cata=new  Catalog();
				cata.Edition=1;
				// For "-1" no catalog was named, so the first catalog row returned becomes the
				// highlighted one.
				DataRow dr=cata.FetchAllCatalogs("catalog").Tables["catalog"].Rows[0];
				catalogid=dr["Id"].ToString();
			}
			else //开始点击的新闻为栏目新闻
			{
				catalogid=type;
			}

			cata=new  Catalog();
			cata.Edition=1;
			DataRowCollection drcollect=cata.FetchAllCatalogs("catalog").Tables["catalog"].Rows;
			if(drcollect.Count>0)
			{
				lblNavigator.Text="<table width='88%' border='0' cellspacing='3' cellpadding='0'>";
				// Only real catalog rows are listed here; there is no separate hot-news entry.
				foreach(DataRow dr in drcollect)
				{
					lblNavigator.Text+="<tr><td align='center' class='k12'>";
					lblNavigator.Text+="<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
					if(dr["Id"].ToString().Equals(catalogid))
						lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
					else
						lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
					lblNavigator.Text+="<a href='newList_e.aspx?type="+dr["Id"]+"'>"+dr["Name"].ToString()+"</a></td>";
					lblNavigator.Text+="</tr></table></td></tr>";
				}
				lblNavigator.Text+="</table>";
			}
		}

		private void BindToContent(string id)//绑定右侧内容
		{
			NewsContent newsContent=new NewsContent();
            newsContent.Edition = 1;
			newsContent.ID=Convert.ToInt32(id);
			// The first FetchTypicContent call only tests whether a row exists; the second
			// supplies the row whose trimmed Title, Dep, Pressor and Content fill the labels. When
			// nothing matches, the labels are left unchanged.
			if(newsContent.FetchTypicContent("newcontent").Rows.Count>0)
			{
				DataRow dr=newsContent.FetchTypicContent("newcontent").Rows[0];
				string dep=dr["Dep"].ToString();
				string person=dr["Pressor"].ToString();
				string title=dr["Title"].ToString().Trim();
				lblTitle.Text=title;
				lblDep.Text=dep;
				lblPerson.Text=person;
				lblContent.Text=dr["Content"].ToString();
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
