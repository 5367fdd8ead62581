/*
 * Lists products whose type ID starts with the requested Type, or with Catalog when Type is
 * absent, seven per page with first, previous, next and last links. On first load GetRecord counts
 * matches, Page_Load derives the page count, and both values go to ViewState. LoadPrdInfoForPage
 * then binds one page from CreateSource. Each bound row fires repeater1_ItemDataBound, which
 * queries that product's details into the nested repeater2. Page_OnClick reads the index and count
 * back from ViewState, moves the index and rebinds. Navigator fills the navigator repeater on
 * first load only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.DataAccess;

namespace FenlaBex.ProductBag
{
	/// <summary>
	/// ProductType 的摘要说明。
	/// </summary>
	public class ProductType : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater RepeaterMain;
		protected System.Web.UI.WebControls.Repeater repeater1;
		protected System.Web.UI.WebControls.Repeater repeater2;
		protected System.Web.UI.WebControls.Repeater navigator;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.LinkButton lbnPrevPage;
		protected System.Web.UI.WebControls.LinkButton lbnNextPage;
		protected System.Web.UI.WebControls.LinkButton lbnFirstPage;
		protected System.Web.UI.WebControls.LinkButton lbnLastPage;
		
		protected System.Web.UI.WebControls.Label lblRecordCount;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		
		/// <summary>
		/// These three fields are rebuilt on each request; only PageIndex and PageCount survive
		/// postbacks, through ViewState.
		/// </summary>
		private int RecordCount;
		private  int PageCount;
		private int CurrentPage;
		
		/// <summary>
		/// Default-edition DBLink shared by every query on the page.
		/// </summary>
		DBLink x = new DBLink();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				CurrentPage=0;
				ViewState["PageIndex"]	= CurrentPage;
				// PageSize is already 7 here because field initializers run before Page_Load.
				RecordCount		= GetRecord();
				lblRecordCount.Text	= RecordCount.ToString();
				PageCount		= RecordCount / PageSize;
				// Ceiling division: 15 records give 15 / 7 = 2 with remainder 1, so 3 pages; 14
				// give exactly 2; 0 give 0 pages.
				PageCount		= RecordCount % PageSize ==0 ? RecordCount / PageSize : (RecordCount / PageSize )+ 1;
				lblPageCount.Text	= PageCount.ToString();
				ViewState["PageCount"]	= PageCount;
				LoadPrdInfoForPage();
				Navigator();
			}
		}

		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private int GetRecord()
		{
			DataSet ds = new DataSet();	
			// Type takes precedence over Catalog. The LIKE pattern is a prefix match, so "10" also
			// matches "1001". With both values null, concatenating null yields the pattern '%',
			// which matches every product.
			string strCatalog = Request["Type"]==null?Request["Catalog"]:Request["Type"];
			string strSql	= "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + SqlText(strCatalog) + "%' ";
			// A failed query counts as 0 records, which makes the page count 0.
			if (!x.GetDataSet(out ds, strSql))
			{
				Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
				return 0;
			}
			else
				return ds.Tables[0].Rows.Count;
		}

		private void LoadProductInfo()
		{
			string strCatalog = Request["Type"]==null?Request["Catalog"]:Request["Type"];
			string strSql	= "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + SqlText(strCatalog) + "%' ";
			DataSet ds = new DataSet();
			if (!x.GetDataSet(out ds, strSql))
			{
				Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
				
			}
			else
			{
				repeater1.DataSource = ds.Tables[0].DefaultView;
				repeater1.DataBind();

			}
		}
		private bool GetProductInfo(string sPID, out DataSet ds)
		{
			// One row per product ID; ISNULL gives empty strings for missing pack and output
			// values.
			string strSql	= "select p_id ProductID, rtrim(P_Name) ProductName, rtrim(isnull(P_Pack, '')) PPack, " +
							   "rtrim(isnull(p_output, '')) POutput, p_payment PPayment  from product where p_id = " +  
							   " '" + SqlText(sPID) + "' ";
			return x.GetDataSet(out ds, strSql);

		}

		/// <summary>
		/// Runs once per listed product, so each page issues up to seven extra detail queries.
		/// </summary>
		private void repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			Repeater sub = (Repeater) e.Item.FindControl("repeater2");
			DataRowView drv = (DataRowView)e.Item.DataItem;

			// The ProductID column comes from the aliases in CreateSource's query.
			string strPID	= drv["ProductID"].ToString();

			DataSet ds = new DataSet();
			if (!GetProductInfo(strPID, out ds))
				Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
			else
			{
				sub.DataSource = ds;
				sub.DataBind();
			}

		}

		private void Navigator()
		{
			// The Catalog value always picks the parent row, even when Type names the child.
			string strCatalog	= Request["Catalog"];
			string strType		= Request["Type"];
			DataSet ds		= new DataSet();
			string selectsql;
			// Without Type, ChildName is the catalog's first child by ct_id, or a fixed fallback
			// text when the catalog has no children.
			if(strType==null)
				 selectsql="select ct_id Catalog, rtrim(ct_name) ParentName, " + 
					"isnull((select top 1 ct_name from commontype x where x.ct_parent = '" + SqlText(strCatalog) + "' order by x.ct_id asc), '商品列表') ChildName " + 
						" from commontype where ct_id = '" + SqlText(strCatalog) + "' ";
			else
				selectsql="select ct_id Catalog, rtrim(ct_name) ParentName, " + 
					"(select ct_name from commontype x where x.ct_id = '" + SqlText(strType) + "') ChildName " + 
					" from commontype where ct_id = '" + SqlText(strCatalog) + "'";

			if (!x.GetDataSet(out ds, selectsql))
				Response.Write("<script>alert('未能成功加载产品类别信息,请稍后重试!');</script>");
			else
			{
				navigator.DataSource=ds.Tables[0].DefaultView;
				navigator.DataBind();   	
			}
		}

		#region Navigator部分

		/// <summary>
		/// 每页显示的记录数
		/// </summary>
		private int PageSize			= 7;
		
		/// <summary>
		/// 响应翻页按钮Command事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Page_OnClick(Object sender, CommandEventArgs e)
		{
			// Both values were stored on first load, so these casts find ints on any later
			// postback.
			CurrentPage 	= (int)ViewState["PageIndex"];
			PageCount		= (int)ViewState["PageCount"];
			
			switch(e.CommandName)
			{
				case "first":
					CurrentPage 	= 0;
					break;
				case "last":
					// Math.Max keeps the index at 0 when there are no pages.
					CurrentPage		= Math.Max(PageCount - 1, 0);
					break;
				case "next":
					// Next stops at the last page: with PageCount 3, index 2 stays at 2.
					if(CurrentPage < PageCount - 1)
						CurrentPage ++;
					break;
				case "prev":
					if(CurrentPage > 0)
						CurrentPage --;
					break;
					
			}
			
			
			// Saved before rebinding so the following click starts from the new index.
			ViewState["PageIndex"]  = CurrentPage;
			
			LoadPrdInfoForPage();
		}
		
		/// <summary>
		/// 装载翻页显示信息
		/// </summary>
		private void LoadPrdInfoForPage()
		{
			DataSet ds		= CreateSource();
			repeater1.DataSource= ds.Tables[0].DefaultView;
			repeater1.DataBind();

			//首尾按钮判断
			lbnNextPage.Enabled = true;
			// Both links are re-enabled first, then disabled at the edges; with a single page,
			// index 0 disables both.
			lbnPrevPage.Enabled = true;

			if (CurrentPage == PageCount - 1)
				lbnNextPage.Enabled = false;
			if (CurrentPage == 0)
				lbnPrevPage.Enabled = false;
			
			//页码显示
			lblCurrentPage.Text	= (CurrentPage + 1).ToString();
		}
		
		/// <summary>
		/// 构造DataSet
		/// </summary>
		/// <returns></returns>
		private DataSet CreateSource()
		{
			// Zero-based offset: page index 2 starts at row 2 * 7 = 14.
			int firstRow	= CurrentPage * PageSize;
			DataSet ds		= new DataSet();
			string strCatalog = Request["Type"]==null?Request["Catalog"]:Request["Type"];
			// Sorting by publish time and then p_id gives a total order, so the pages do not
			// overlap or skip rows between requests.
			string strSql	= "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + 
							   SqlText(strCatalog) + "%' order by P_PublishTime desc, p_id desc ";
			if (!x.GetDataSet(out ds, strSql,
				firstRow, PageSize))
				Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
			// Returned even after a failed query; the caller binds whatever it holds.
			return ds;
		}


	#endregion

		#region Init默认生成
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Attaches the repeater1 row handler and Page_Load before Load is raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.repeater1.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.repeater1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
	}
}
