/*
 * Lists products seven per page in repeater1, choosing those whose type id starts with the Type
 * query value, or with Catalog when Type is absent. It also fills the navigator repeater with a
 * breadcrumb drawn from commontype. The first request counts matching rows, derives the page
 * count, keeps index and count in ViewState and binds page 0. Pager clicks go to Page_OnClick,
 * which reads both values back, moves the index and rebinds. Each bound product row then fires
 * repeater1_ItemDataBound, which queries that product's details into a nested repeater2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FenlaBex.DataAccess;

namespace FenlaBex.ProductBag
{
	/// <summary>
	/// ProductType_e 的摘要说明。
	/// </summary>
	public class ProductType_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater navigator;
		/// <summary>
		/// Every query on this page goes through this one NewEnglish-edition link.
		/// </summary>
		private DBLink dbLink = new DBLink(DBLink.EditionIndex.NewEnglish);
        /// <summary>
        /// Rows per page; CreateSource asks for this many rows starting at offset CurrentPage *
        /// PageSize.
        /// </summary>
        private int PageSize = 7;
        protected Repeater repeater1;
        protected HtmlForm Form1;

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal. Null stays null and
        /// concatenates as empty text, so with neither Type nor Catalog the like pattern becomes
        /// '%' and matches every product.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip this block. The paging fields start at zero on every request, so
            // later requests rely on ViewState instead.
            if (!IsPostBack)
            {
                #region Paging
                CurrentPage = 0;
                this.ViewState["PageIndex"] =0;
                #endregion Paging
                RecordCount = GetRecord();
                lblRecordCount.Text = RecordCount.ToString();
                PageCount = RecordCount / PageSize;
                // Rounds up: 15 records give 2 full pages plus a remainder, so 3; 14 give exactly
                // 2; 0 give 0.
                PageCount = RecordCount % PageSize == 0 ? RecordCount / PageSize : RecordCount / PageSize + 1;
                lblPageCount.Text = PageCount.ToString();
                this.ViewState["PageCount"] = PageCount;
                LoadPrdInfoForPage();

                Navigator();
            }
            
        }
        #region Paging
        /// <summary>
        /// Counts matches by loading all rows with the same filter CreateSource uses; on failure it
        /// writes an alert and returns 0.
        /// </summary>
        private int GetRecord()
        {
            DataSet ds = new DataSet();
            string strType = SqlEscape((Request["Type"] == null) ? Request["Catalog"] : Request["Type"]);
            string str = "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + strType + "%' ";

            if (!dbLink.GetDataSet(out ds, str))
            {
                Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
                return 0;
            }
            return ds.Tables[0].Rows.Count;
        }
        #endregion Paging

        private void LoadProductInfo()
        {
            string strType = SqlEscape((Request["Type"] == null) ? Request["Catalog"] : Request["Type"]);
            string str = "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + strType + "%' ";
            DataSet ds = new DataSet();
            if (!dbLink.GetDataSet(out ds, str))
                Response.Write("<script>alert('Loading information failed, please retry later!');</script>");
            else
            {
                repeater1.DataSource = ds.Tables[0].DefaultView;
                repeater1.DataBind();
            }
        }

        private bool GetProductInfo(string sPID, out DataSet ds)
        {
            string str = "select p_id ProductID, rtrim(P_Name) ProductName, rtrim(isnull(P_Pack, '')) PPack, rtrim(isnull(p_output, '')) POutput, p_payment PPayment "
                + " from product where p_id =  '" + SqlEscape(sPID) + "' ";
            return dbLink.GetDataSet(out ds, str);
        }

        /// <summary>
        /// The parent name is the Catalog's own ct_name. The child name is the Type's name, or,
        /// without Type, the first child under the Catalog by ct_id, else the text 'Products list'.
        /// </summary>
        private void Navigator()
        {
            string str;
            string strCatalog = SqlEscape(Request["Catalog"]);
            string strType = SqlEscape(Request["Type"]);
            DataSet ds = new DataSet();

            if(strType == null)
                str = "select ct_id Catalog, rtrim(ct_name) ParentName, "
                    + " isnull((select top 1 ct_name from commontype x where x.ct_parent = '" + strCatalog + "' order by x.ct_id asc), 'Products list') ChildName "
                    + " from commontype where ct_id = '" + strCatalog + "' ";
            else
                str = "select ct_id Catalog, rtrim(ct_name) ParentName, "
                    + " (select ct_name from commontype x where x.ct_id = '" + strType + "') ChildName "
                    + " from commontype where ct_id = '" + strCatalog + "'";

            if (!dbLink.GetDataSet(out ds, str))
                Response.Write("<script>alert('Loading information failed, please retry later!');</script>");
            else
            {
                navigator.DataSource = ds.Tables[0].DefaultView;
                navigator.DataBind();
            }
        }
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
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

        /// <summary>
        /// Runs for each repeater1 item, so every listed product costs one more query; repeater2
        /// must exist in the item template.
        /// </summary>
        private void repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater repList = (Repeater)e.Item.FindControl("repeater2");
            DataRowView row = (DataRowView)e.Item.DataItem;
            string sPID = row["ProductID"].ToString();
            DataSet ds = new DataSet();
            if (!GetProductInfo(sPID, out ds))
                Response.Write("<script>alert('Loading information failed, please retry later!');</script>");
            else
            {
                repList.DataSource = ds;
                repList.DataBind();
            }
        }
        protected Label lblRecordCount;
        protected Label lblCurrentPage;
        protected Label lblPageCount;
        protected LinkButton lbnFirstPage;
        protected LinkButton lbnPrevPage;
        protected LinkButton lbnNextPage;
        protected LinkButton lbnLastPage;

        #region Paging
        private int RecordCount;
        private int PageCount;
        private int CurrentPage;
        /// <summary>
        /// Unknown command names leave the index as it is. With PageCount 3 and index 2, next stays
        /// at 2 and last gives 2; with PageCount 0, last is clamped to 0.
        /// </summary>
        public void Page_OnClick(Object sender, CommandEventArgs e)
        {
            CurrentPage = (int)this.ViewState["PageIndex"];
            PageCount = (int)this.ViewState["PageCount"];
            switch (e.CommandName)
            {
                case "first":
                    CurrentPage = 0;
                    break;
                case "last":
                    CurrentPage = Math.Max(PageCount - 1, 0);
                    break;
                case "next":
                    if (CurrentPage < PageCount - 1)
                        CurrentPage++;
                    break;
                case "prev":
                    if (CurrentPage > 0)
                        CurrentPage--;
                    break;
            }
            // Stored before rebinding so the next click starts from here.
            this.ViewState["PageIndex"] = CurrentPage;
            LoadPrdInfoForPage();
        }


        private void LoadPrdInfoForPage( )
        {
            DataSet ds = CreateSource( );
            repeater1.DataSource = ds.Tables[0].DefaultView;
            repeater1.DataBind( );

            lbnNextPage.Enabled = true;
            lbnPrevPage.Enabled = true;
            // With a single page both links end up disabled; the label shows the index plus one,
            // so index 0 displays 1.
            if (CurrentPage == PageCount - 1)
                lbnNextPage.Enabled = false;
            if (CurrentPage == 0)
                lbnPrevPage.Enabled = false;
            lblCurrentPage.Text = (CurrentPage + 1).ToString( );
        }

        /// <summary>
        /// Index 2 gives offset 14, so rows 15 to 21, ordered newest P_PublishTime first, then
        /// higher p_id. On failure an alert is written and ds is returned as GetDataSet left it.
        /// </summary>
        private DataSet CreateSource( )
        {
            int iPageFrom = CurrentPage * PageSize;
            DataSet ds = new DataSet( );
            string strType = SqlEscape((Request["Type"] == null) ? Request["Catalog"] : Request["Type"]);
            string str = "select p_id ProductID, p_img ProductImg from product where p_type_id like '" + strType + "%' order by P_PublishTime desc, p_id desc  ";
            
            if (!dbLink.GetDataSet(out ds, str, iPageFrom, PageSize))
                Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
            return ds;
        }
        #endregion Paging
    }
}
