/*
 * Lists recruitment postings newest first, page by page, reading from the database named by the
 * EnglishConnectionSqlServer setting. BindToPage runs on the first request and takes the page from
 * the Page query value; DdlPage_SelectChange runs the same query, paging, link setup and binding
 * with the page taken from the drop-down instead. Both finish by rebuilding DdlPage through
 * BindToDDlPage so it matches the page shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace FenlaBex.HR
{
	/// <summary>
	/// RecruitInfo_e 的摘要说明。
	/// </summary>
	public class RecruitInfo_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCount;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DropDownList DdlPage;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack) 
				BindToPage();
		}

		/// <summary>
		/// 绑定PAGE
		/// </summary>
		private void BindToPage()  
		{
			string strSelect = "";
			// Rows dated today get state 'new'; the id ordering breaks ties between equal times.
			strSelect = "select id, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,Time from Recruit order by Time desc,id desc";
			DataTable dt = DataGet(strSelect,"Items");

			
			PagedDataSource pds = new PagedDataSource();
			pds.DataSource = dt.DefaultView;
			pds.AllowPaging = true;
			pds.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);
			
			int curpage;
			if(Request.QueryString["Page"]!=null)
				curpage = Convert.ToInt32(Request.QueryString["Page"]);
			else 
				curpage = 1;

			// Keeps the page within 1..PageCount: with 12 rows and PageSize 5 there are 3 pages,
			// so Page=9 becomes 3 and Page=-1 becomes 1.
			curpage = Math.Max(1,Math.Min(curpage,pds.PageCount));
			pds.CurrentPageIndex = curpage-1;

			// Neighbour links are assigned only when such a page exists; otherwise they keep their
			// existing NavigateUrl.
			if(!pds.IsFirstPage) 
			{
				lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath +"?Page=1";  
				lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage-1);
			}
			
			if(!pds.IsLastPage) 
			{
				lnkNext.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage+1);
				lnkLast.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+pds.PageCount;
			}
			// CurrentPageIndex is zero-based, so 1 is added to print e.g. "3/3" on the last of
			// three pages.
			lblPageCount.Text = (pds.CurrentPageIndex+1) + "/" + pds.PageCount;
			lblCount.Text = pds.PageSize.ToString();
			DataList1.DataSource = pds;
			DataList1.DataBind();

			BindToDDlPage(curpage,pds.PageCount);
		}

		/// <summary>
		/// Rebuilds the drop-down with items "Page1" to "PageN" valued 1 to N and selects curpage;
		/// with no pages a single "Page0" item valued -1 is added.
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
				// FindByValue returns null for a value outside the list, so curpage must already
				// be clamped to 1..totpages.
				DdlPage.Items.FindByValue(curpage.ToString()).Selected = true;
			}
		}

		#region 数据库访问
		/// <summary>
		/// Opens a connection from the EnglishConnectionSqlServer setting, fills a DataSet table
		/// named TableName and returns it; the connection is closed in finally whether or not Fill
		/// succeeds.
		/// </summary>
		private DataTable DataGet(string Sql,string TableName) 
		{
			string tmp = System.Configuration.ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];

			SqlConnection myConnection = new SqlConnection(tmp);
			myConnection.Open();
			SqlDataAdapter myCommand = new SqlDataAdapter();
			SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = myConnection;
			myCmd.CommandText = Sql;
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
			strSelect = "select id, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,Time from Recruit  order by Time desc,id desc";
			DataTable dt = DataGet(strSelect,"Items");

			
			PagedDataSource pds = new PagedDataSource();
			pds.DataSource = dt.DefaultView;
			pds.AllowPaging = true;
			pds.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);

			// The -1 placeholder from BindToDDlPage becomes page 1 after the clamp below.
			int curpage = Convert.ToInt32(DdlPage.SelectedValue);
			
			curpage = Math.Max(1,Math.Min(curpage,pds.PageCount));
			pds.CurrentPageIndex = curpage-1;

			if(!pds.IsFirstPage) 
			{
				lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath +"?Page=1";  
				lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage-1);
			}
			
			if(!pds.IsLastPage) 
			{
				lnkNext.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+Convert.ToString(curpage+1);
				lnkLast.NavigateUrl = Request.CurrentExecutionFilePath +"?Page="+pds.PageCount;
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
