/*
 * Builds a paged news list for one catalog, or for hot news when the catalog id is 0 or absent,
 * next to a catalog menu whose links return to newList.aspx. On the first request Page_Load reads
 * the type query value, and BindToPage uses it to set the heading, bind the paged list and build
 * the menu HTML. Paging works two ways. The first, previous, next and last links reload the page
 * with Page and type in the query string. The page drop-down posts back to DdlPage_SelectChange,
 * which reads the catalog id kept in lblHidden. Both paths query through DataGet and clamp the
 * requested page before binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.SqlClient;


namespace FenlaBex
{
	/// <summary>
	///		Summary description for newList.
	/// </summary>
	public class newList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label lblNavigator;
		protected System.Web.UI.WebControls.Label lblTyp;
		protected System.Web.UI.WebControls.Label lblHidden;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCount;
		protected System.Web.UI.WebControls.DropDownList DdlPage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				
				string type;
				try
				{
					// A missing type parameter makes ToString throw, and the catch turns that into
					// "-1". Any other string, numeric or not, is passed on unchanged.
					type=Request.QueryString["type"].ToString();
				}
				catch(Exception x)
				{
					type="-1";
				}
				BindToPage(type);
			}
		}
		

		private void BindToPage(string type)
		{
			BindTolblShowType(type); //左下方绑定数据
			BindToContent(type);     //右下方绑定数据
			BindToLeftNavigator(type);//左导航绑定


		}
		private void BindTolblShowType(string type)
		{
			// "-1" (no type given) and "0" (the hot-news link) both show the fixed hot-news
			// heading. Any other value is parsed as an integer catalog id and its name is looked
			// up.
			if(type.Equals("-1")||type.Equals("0"))
				lblTyp.Text="热点新闻";
			else
			{
				Catalog cata=new Catalog();
				cata.Id=Convert.ToInt32(type);
				string catalogname=cata.GetCatalogName();
				lblTyp.Text=catalogname;
			}
		}

		private void BindToLeftNavigator(string type)//左导航绑定
		{
			string catalogid="";
			if(type.Equals("-1"))
			{
				catalogid="0";
			}
			else
			{
				catalogid=type;
			}
			Catalog  cata=new  Catalog();
			DataRowCollection drcollect=cata.FetchAllCatalogs("catalog").Tables["catalog"].Rows;
			if(drcollect.Count>0)
			{
				lblNavigator.Text="<table width='88%' border='0' cellspacing='3' cellpadding='0'>";
				// Index -1 is a pseudo-row that writes the hot-news entry before the catalog rows,
				// so the menu has drcollect.Count + 1 entries; for example, 4 catalogs give 5
				// links.
				for(int i=-1;i<drcollect.Count;i++)
					if(i==-1)
					{
						lblNavigator.Text+="<tr><td align='center' class='k12'>";
						lblNavigator.Text+="<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
						// The current entry gets the grey #EFEEEE background and all others get
						// white. Hot news counts as current when catalogid is "0", which includes
						// a request with no type.
						if(catalogid.Equals("0"))
							lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
						else
							lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
						lblNavigator.Text+="<a href='newList.aspx?type=0'>"+"热点新闻"+"</a></td>";
						lblNavigator.Text+="</tr></table></td></tr>";
					}
					else
					{
						lblNavigator.Text+="<tr><td align='center' class='k12'>";
						lblNavigator.Text+="<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
						if(drcollect[i]["Id"].ToString().Equals(catalogid))
							lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
						else
							lblNavigator.Text+="<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
						lblNavigator.Text+="<a href='newList.aspx?type="+drcollect[i]["Id"]+"'>"+drcollect[i]["Name"].ToString()+"</a></td>";
						lblNavigator.Text+="</tr></table></td></tr>";
					}
				lblNavigator.Text+="</table>";

			}
		}

		private void BindToContent(string type)//绑定右侧datalist数据
		{
			string catalogid="";
			if(type.Equals("-1")) catalogid="0";
			else catalogid=type;
			lblHidden.Text=catalogid;
			string sql="";
			// Hot news takes every row with IsHot=1 regardless of catalog; otherwise only rows of
			// the given catalog are taken. In both queries, state is 'new' only for rows whose
			// Time falls on the server's current day, and Time is returned as its yyyy-mm-dd text,
			// with id desc ordering rows that share a Time value.
			if(catalogid.Equals("0"))
				sql="select id,Catalogid, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,convert(varchar(10),time,120) as Time from Content  where IsHot=1 order by Time desc,id desc";
			else
				sql="select id,Catalogid, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,convert(varchar(10),time,120) as Time from Content  where Catalogid=@Catalogid order by Time desc,id desc";

			DataTable dt=DataGet(sql,"Items",catalogid);
			System.Web.UI.WebControls.PagedDataSource objPds=new PagedDataSource();
			objPds.DataSource=dt.DefaultView;
			objPds.AllowPaging=true;
			objPds.PageSize=Convert.ToInt32(ConfigurationSettings.AppSettings["PageCount"]);

			int CurPage;
			if(Request.QueryString["Page"]!=null)
				CurPage=Convert.ToInt32(Request.QueryString["Page"]);
			else 
				CurPage=1;
			 
			// Clamps the requested page into 1..PageCount. With 23 rows and a page size of 10,
			// PageCount is 3, so Page=7 becomes 3 and Page=0 becomes 1. Max is applied last, so an
			// empty result still gives page 1.
			CurPage=Math.Max(1,Math.Min(CurPage,objPds.PageCount));
			objPds.CurrentPageIndex  = CurPage-1;
			if(!objPds.IsFirstPage)    //如果当前页不是首页
			{
				// Each link reloads this page without a postback, carrying both the page number
				// and the catalog id, so Page_Load rebuilds everything from the query string.
				this.lnkFirst.NavigateUrl=Request.CurrentExecutionFilePath+"?Page=1"+"&type="+lblHidden.Text;
				this.lnkPrev.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(CurPage-1)+"&type="+lblHidden.Text;
			}

			//next
			if(!objPds.IsLastPage)
			{
				this.lnkNext.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(CurPage+1)+"&type="+lblHidden.Text;
				this.lnkLast.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+objPds.PageCount+"&type="+lblHidden.Text;
			}

			lblPageCount.Text=objPds.CurrentPageIndex+1+"/"+objPds.PageCount;
			lblCount.Text=objPds.PageSize.ToString();
			DataList1.DataSource=objPds;
			DataList1.DataBind();
			BindToDDlPage(CurPage,objPds.PageCount); //绑定的时候修改关联


		}
		/// <summary>
		/// Fills the drop-down with one item per page, where both text and value use the one-based
		/// page number, and selects curpage, which callers have already clamped into 1..totpages.
		/// With no pages, a single placeholder with value "-1" is added, which DdlPage_SelectChange
		/// later clamps to page 1.
		/// </summary>
		private void BindToDDlPage(int curpage,int totpages)
		{
			DdlPage.Items.Clear();
			if(totpages<1)
			{
				ListItem li=new ListItem("第"+0+"页","-1");
				DdlPage.Items.Add(li);
			}
			else
			{
				for(int i=0;i<totpages;i++)
				{
					int tem=i+1;
					ListItem li=new ListItem("第"+tem+"页",tem.ToString());
					DdlPage.Items.Add(li);
				}
				DdlPage.Items.FindByValue(curpage.ToString()).Selected=true;
			}
		}
		/// <summary>
		/// Handles a new selection in the page drop-down on postback. It repeats the query, clamp,
		/// link and bind steps of BindToContent, but takes the catalog id from lblHidden, whose
		/// text is kept across the postback, and takes the page from the selected value instead of
		/// the query string.
		/// </summary>
		public void DdlPage_SelectChange(object sender, System.EventArgs e)
		{
			string sql="";
			string typeid=lblHidden.Text;
			if(typeid.Equals("0"))
				sql="select id,Catalogid, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,convert(varchar(10),time,120) as Time from Content  where IsHot=1 order by Time desc,id desc";
			else
				sql="select id,Catalogid, Title,case  datediff(day,getdate(),[Time]) when '0' then 'new' else '' end as state,convert(varchar(10),time,120) as Time from Content  where Catalogid=@Catalogid order by Time desc,id desc";

			DataTable dt=DataGet(sql,"Items",typeid);
			System.Web.UI.WebControls.PagedDataSource objPds=new PagedDataSource();
			objPds.DataSource=dt.DefaultView;
			objPds.AllowPaging=true;
			objPds.PageSize=Convert.ToInt32(ConfigurationSettings.AppSettings["PageCount"]);

			int CurPage=Convert.ToInt32(DdlPage.SelectedValue);
			
			CurPage=Math.Max(1,Math.Min(CurPage,objPds.PageCount));
			objPds.CurrentPageIndex  = CurPage-1;
			if(!objPds.IsFirstPage)    //如果当前页不是首页
			{
				this.lnkFirst.NavigateUrl=Request.CurrentExecutionFilePath+"?Page=1"+"&type="+lblHidden.Text;
				this.lnkPrev.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(CurPage-1)+"&type="+lblHidden.Text;
			}

			//next
			if(!objPds.IsLastPage)
			{
				this.lnkNext.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(CurPage+1)+"&type="+lblHidden.Text;
				this.lnkLast.NavigateUrl=Request.CurrentExecutionFilePath+"?Page="+objPds.PageCount+"&type="+lblHidden.Text;
			}

			lblPageCount.Text=objPds.CurrentPageIndex+1+"/"+objPds.PageCount;
			lblCount.Text=objPds.PageSize.ToString();
			DataList1.DataSource=objPds;
			DataList1.DataBind();
			BindToDDlPage(CurPage,objPds.PageCount); //绑定的时候修改关联


		}

		private System.Data.DataTable  DataGet(string Sql,string TableName,string catalogid)
		{
			string connectionString=ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			SqlConnection conntion=new SqlConnection(connectionString);
			conntion.Open();
			SqlDataAdapter da=new SqlDataAdapter();
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=conntion;
			cmd.CommandText=Sql;
			cmd.Parameters.AddWithValue("@Catalogid",(object)catalogid??DBNull.Value);
			da.SelectCommand=cmd;

			DataSet ds=new DataSet();
			// The finally closes the connection even when Fill throws; Open runs before the try
			// block.
			try
			{
				da.Fill(ds,TableName);
			}
			finally
			{
				conntion.Close();
			}
			return ds.Tables[TableName];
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
