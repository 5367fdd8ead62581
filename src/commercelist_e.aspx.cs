/*
 * Lists companies of one trade type from the English-edition database, newest first, in pages. On
 * the first request Page_Load reads the type query value, falling back to "1" when it is absent,
 * sets the place label, saves the type in lblType, builds a two-link left navigator that
 * highlights the current type, and binds the requested page. Every paging link carries both Page
 * and type so the filter survives navigation. On a drop-down change, DdlPage_SelectChange recovers
 * the type from lblType and rebinds the chosen page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace FenlaBex
{
	/// <summary>
	/// commercelist_e 的摘要说明。
	/// </summary>
	public class commercelist_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblNavigator;
		protected System.Web.UI.WebControls.Label lblPlace;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCount;
		protected System.Web.UI.WebControls.DropDownList DdlPage;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack) 
			{
				string type = "";
				try 
				{
					// A missing type makes the indexer return null, so Trim raises an exception
					// that the catch below handles.
					type = Request.QueryString["type"].Trim();
				}
				catch(Exception err) 
				{
					// An exception whose message contains this text is taken as a missing type and
					// yields the default "1"; any other exception has its message written into an
					// alert script and the page stops binding.
					if(err.Message.IndexOf("对象引用") >= 0)
						type = "1";
					else 
					{
						Response.Write("<script>alert('" + err.Message + "')</script>");
						return;
					}
				}

				// Any value other than "0", including the default "1", is labelled as
				// international.
				if(type == "0") 
					lblPlace.Text = "National Trade";
				else
					lblPlace.Text = "Interational Trade";

				// The type is kept HTML-encoded in a label so DdlPage_SelectChange can read it
				// back with HtmlDecode on postback.
				lblType.Text = HttpUtility.HtmlEncode(type);
				BindToLeftNavigator(type);
				BindToPage(type);
			}
		}

		#region 绑定左侧导航条
		private void BindToLeftNavigator(string type) 
		{
			string gtype = type;
			
			lblNavigator.Text = "<table width='88%' border='0' cellspacing='3' cellpadding='0'>";

			// Only "1" gives the International link the #EEEEE-shaded highlight; every other
			// value, including "0" and unexpected ones, highlights the National link instead.
			if(gtype.Equals("1")) 
			{
				lblNavigator.Text += "<tr><td align='center' class='k12'>";
				lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
				lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
				lblNavigator.Text += "<a href='commercelist_e.aspx?type=1'>International Trade</a></td>";
				lblNavigator.Text += "</tr></table></td></tr>";
				lblNavigator.Text += "<tr><td align='center' class='k12'>";
				lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
				lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
				lblNavigator.Text += "<a href='commercelist_e.aspx?type=0'>National Trade</a></td>";
				lblNavigator.Text += "</tr></table></td></tr>";
			}
			else 
			{
				lblNavigator.Text += "<tr><td align='center' class='k12'>";
				lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
				lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
				lblNavigator.Text += "<a href='commercelist_e.aspx?type=1'>International Trade</a></td>";
				lblNavigator.Text += "</tr></table></td></tr>";
				lblNavigator.Text += "<tr><td align='center' class='k12'>";
				lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
				lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
				lblNavigator.Text += "<a href='commercelist_e.aspx?type=0'>National Trade</a></td>";
				lblNavigator.Text += "</tr></table></td></tr>";
			}

			lblNavigator.Text += "</table>";
			return;
		}
		#endregion

		#region 绑定PAGE
		private void BindToPage(string type)  
		{
			string strSelect = "";
			// @Type is bound as a parameter in DataGet; CONVERT style 111 renders Time as
			// yyyy/mm/dd text, so ordering uses that formatted value.
			strSelect = "select id,CompName,CONVERT(varchar(20),Time,111) as Time from Company  where Type=@Type order by Time desc,id desc";
			DataTable dt = DataGet(strSelect,"Items",type);

			
			PagedDataSource pds = new PagedDataSource();
			pds.DataSource = dt.DefaultView;
			pds.AllowPaging = true;
			pds.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);
			
			int curpage;
			// A non-numeric Page value makes Convert.ToInt32 throw FormatException.
			if(Request.QueryString["Page"]!=null)
				curpage = Convert.ToInt32(Request.QueryString["Page"]);
			else 
				curpage = 1;

			// Clamps to 1..PageCount: with 30 rows and PageSize 10, Page=5 becomes 3 and Page=0
			// becomes 1.
			curpage = Math.Max(1,Math.Min(curpage,pds.PageCount));
			pds.CurrentPageIndex = curpage-1;

			// URL-encoding the type keeps it intact in links, so from page 3 of type 0 the Prev
			// link is "?Page=2&type=0".
			string typeParam = "&type=" + HttpUtility.UrlEncode(type);
			if(!pds.IsFirstPage) 
			{
				lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath +"?Page=1" + typeParam;
				lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage-1) + typeParam;
			}
			
			if(!pds.IsLastPage) 
			{
				lnkNext.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage+1) + typeParam;
				lnkLast.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+pds.PageCount + typeParam;
			}
			// Displays the one-based current page over the total, e.g. "1/3"; lblCount shows the
			// page size.
			lblPageCount.Text = (pds.CurrentPageIndex+1) + "/" + pds.PageCount;
			lblCount.Text = pds.PageSize.ToString();
			DataList1.DataSource = pds;
			DataList1.DataBind();

			BindToDDlPage(curpage,pds.PageCount);
		}

		/// <summary>
		/// Refills DdlPage with items "Page1" to "PageN" valued 1 to N and selects curpage; with no
		/// pages it adds one "Page0" item valued -1.
		/// </summary>
		private void BindToDDlPage(int curpage,int totpages) 
		{
			DdlPage.Items.Clear();
			if(totpages<1) 
				DdlPage.Items.Add(new ListItem("Page"+0,"-1"));
			else 
			{
				for(int i=0;i<totpages;i++) 
				{
					int j = i+1;
					ListItem item = new ListItem("Page"+j,j.ToString());
					DdlPage.Items.Add(item);
				}
				// FindByValue returns null for an absent value, so curpage must lie in
				// 1..totpages, which the callers' clamping ensures.
				DdlPage.Items.FindByValue(curpage.ToString()).Selected = true;
			}
		}
		#endregion

		#region 数据库访问
		private DataTable DataGet(string Sql,string TableName,string Type) 
		{
			string tmp = System.Configuration.ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];

			SqlConnection myConnection = new SqlConnection(tmp);
			myConnection.Open();
			SqlDataAdapter myCommand = new SqlDataAdapter();
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = myConnection;
			myCmd.CommandText = Sql;
			myCmd.Parameters.Add(new SqlParameter("@Type", Type));
			myCommand.SelectCommand = myCmd;
			DataSet ds = new DataSet();
			try
			{
				myCommand.Fill(ds,TableName);
			}
			finally
			{
				myConnection.Close();
			}

			return ds.Tables[TableName];
		}


		public void DdlPage_SelectChange(object sender,System.EventArgs e) 
		{
			string strSelect = "";
			strSelect = "select id,CompName,CONVERT(varchar(20),Time,111) as Time from Company  where Type=@Type order by Time desc,id desc";
			// lblType keeps its text across postbacks through view state, so decoding it restores
			// the type Page_Load saved.
			string type = HttpUtility.HtmlDecode(lblType.Text);
			DataTable dt = DataGet(strSelect,"Items",type);

			
			PagedDataSource pds = new PagedDataSource();
			pds.DataSource = dt.DefaultView;
			pds.AllowPaging = true;
			pds.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);

			// The -1 placeholder value is lifted to page 1 by the clamp below.
			int curpage = Convert.ToInt32(DdlPage.SelectedValue);
			
			curpage = Math.Max(1,Math.Min(curpage,pds.PageCount));
			pds.CurrentPageIndex = curpage-1;

			string typeParam = "&type=" + HttpUtility.UrlEncode(type);
			if(!pds.IsFirstPage) 
			{
				lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath +"?Page=1" + typeParam;
				lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage-1) + typeParam;
			}
			
			if(!pds.IsLastPage) 
			{
				lnkNext.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage+1) + typeParam;
				lnkLast.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+pds.PageCount + typeParam;
			}
			lblPageCount.Text = (pds.CurrentPageIndex+1) + "/" + pds.PageCount;
			lblCount.Text = pds.PageSize.ToString();
			DataList1.DataSource = pds;
			DataList1.DataBind();

			BindToDDlPage(curpage,pds.PageCount);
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
