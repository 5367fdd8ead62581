/*
 * Lists products for an admin user, filtered by a catalog and an optional second-level type. It
 * shows ten rows per page in a Repeater, with paging links and a delete link on each row. Filter
 * changes, paging clicks and deletes all end in getProductInfoByType, which recounts the matching
 * rows, recomputes the page count and binds one page that CreateSource fetches. RecordCount,
 * PageCount and CurrentPage are plain fields rebuilt on each request; only PageIndex and PageCount
 * travel in ViewState, so Page_OnClick reads them back before moving. When type is hidden, the
 * catalog id is passed as the type as well.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business;
using FenlaBex.Business.Entity;
using FenlaBex.DataAccess;

namespace FenlaBex.Admin
{
	/// <summary>
	/// ProductMain 的摘要说明。
	/// </summary>
	public class ProductMain : System.Web.UI.Page
	{
        /// <summary>
        /// 设置每页显示的记录数量为10
        /// </summary>
        private int PageSize = 10;
        protected System.Web.UI.WebControls.Repeater RepeaterStar_2;
        protected System.Web.UI.WebControls.Repeater Reapter1;
        protected System.Web.UI.WebControls.DropDownList catalog;
		protected System.Web.UI.WebControls.Label lblRecordCount;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.LinkButton lbnFirstPage;
		protected System.Web.UI.WebControls.LinkButton lbnPrevPage;
		protected System.Web.UI.WebControls.LinkButton lbnNextPage;
		protected System.Web.UI.WebControls.LinkButton lbnLastPage;
        protected System.Web.UI.WebControls.DropDownList type;
        /// <summary>
        /// A new page object is built per request, so CurrentPage is 0 on any postback until
        /// Page_OnClick restores it; a filter change therefore shows the first page.
        /// </summary>
        private int RecordCount;
		private int PageCount;
		private int CurrentPage;
	
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 验证是否处于登陆状态
			if (Session["UserRole"] == null)
			{
				// Redirect with one argument ends the response, so nothing after it runs for a
				// user without a role.
				this.Response.Redirect("LV/login.aspx");
			}

			if (!this.Page.IsPostBack)
			{
                OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
            
				// 初始化控件信息
				InitPage();

				
                DataSet dsType = ServiceCommonType.getCatalogDS(this.catalog.SelectedValue.ToString(),true);
                if (dsType.Tables[0].Rows.Count == 0)
				{
					this.type.Visible=false;
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
				}
				else
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
				

				// 控制分页
				CurrentPage =0;
				ViewState["PageIndex"]= 0 ;
				RecordCount = GetRecord(catalog.SelectedValue.ToString(),type.SelectedValue.ToString());

				// 显示总记录数量
				lblRecordCount.Text = RecordCount.ToString();

				PageCount =  RecordCount / this.PageSize ; 
				// Ceiling division: 25 records give 25 / 10 + 1 = 3 pages, 20 give exactly 2, and
				// 0 give 0.
				PageCount = RecordCount % this.PageSize == 0 ? RecordCount / this.PageSize : ( RecordCount / this.PageSize ) + 1 ; 
				lblPageCount.Text = PageCount.ToString();

				ViewState["PageCount"] = PageCount;
			}
		}

		/// <summary>
		/// 获取总记录数
		/// </summary>
		private int  GetRecord(string catalog,string type)
		{
			// 产品操作类
            OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));
            DataSet xDataSet = new DataSet();

			
			// The count is taken by loading every matching row and reading the row count, so its
			// cost grows with the number of products.
			ServiceProduct.getProductDs(out xDataSet,catalog,type);

			return xDataSet.Tables[0].Rows.Count ;
		}

		// 加载产品信息数据
		private void GetProductInfo()
		{
            DataSet xDataSet = new DataSet();
			// 产品操作类
            OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));

			//获取已发布产品的信息
			ServiceProduct.getProductDs(out xDataSet, this.catalog.SelectedValue.ToString(), this.type.SelectedValue.ToString());
			
			// 加载repeat的ds
			this.Reapter1.DataSource = xDataSet;
			this.Reapter1.DataBind();
		}

		/// <summary>
		/// 执行删除
		/// </summary>
		public void delete(string strID)
		{
			// 产品操作类
            OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));

			// After a successful delete the list is rebound with the current filters; passing the
			// catalog id as type makes CreateSource match products whose type id is that catalog.
			if (!ServiceProduct.DeleteProductInfo(strID.Trim()))
			{
				Response.Write("<script>alert('删除失败！')</script>");
			}
			else 
			{
				if (!this.type.Visible)
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.catalog.SelectedValue.ToString());
				else
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
			}
		}

		///<summary>
		///执行产品删除操作
		///</summary>
		/// <summary Summary="根据产品ID进行删除">
		public void deleteProductByID(object source,System.Web.UI.WebControls.CommandEventArgs e )
		{
			string productID=e.CommandArgument.ToString().Trim();

			// 产品操作类
            OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));
		
			// Deletes through the stored command "deleteProduct", with @P_ID taken from the row's
			// command argument.
			string[] param = {"@P_ID"};

			string[] value = {e.CommandArgument.ToString()};

			if (!ServiceProduct.execSqlCommandPro("deleteProduct",param,value))
			{
				Response.Write("<script>alert('删除失败！')</script>");
			}
			else 
			{
				if (!this.type.Visible)
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.catalog.SelectedValue.ToString());
				else
					getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
			}
		}



		/// <summary>
		/// 初始界面数据
		/// </summary>
		private void InitPage()
		{
			// 产品类型
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			
			this.catalog.DataSource = ServiceCommonType.getCatalogDS("10",true);
			this.catalog.DataTextField = "CT_Name";
			this.catalog.DataValueField = "CT_ID";
			this.catalog.DataBind();
			// Index 0 fixes the catalog that the type list and the first query use.
			this.catalog.SelectedIndex=0;


			this.type.DataSource = ServiceCommonType.getCatalogDS(this.catalog.SelectedValue.ToString(),true);
			this.type.DataTextField = "CT_Name";
			this.type.DataValueField = "CT_ID";
			this.type.DataBind();

		}

		/// <summary>
		/// 根据产品类型名称,查询该类型下所有产品
		/// </summary>
		/// <param name="catalog">产品类名名称</param>
		private void getProductInfoByType(string catalog,string type)
		{
			// Recounted on every call so the page count follows deletes and filter changes.
			RecordCount = GetRecord(catalog,type);
			lblRecordCount.Text = RecordCount.ToString();
			PageCount = RecordCount % this.PageSize == 0 ? RecordCount / this.PageSize : ( RecordCount / this.PageSize ) + 1 ;
			lblPageCount.Text = PageCount.ToString();
			ViewState["PageCount"] = PageCount;
			// Saved so the next paging click starts from the page bound here.
			ViewState["PageIndex"] = CurrentPage;

            DataSet xDataSet = CreateSource(catalog,type);
			
			Reapter1.DataSource = xDataSet;
			this.Reapter1.DataBind();

			// Both links are enabled, then disabled at the edges. With one page, CurrentPage 0
			// equals PageCount - 1 and both end disabled. With no records, PageCount is 0, 0 == -1
			// fails, and only prev is disabled.
			this.lbnNextPage.Enabled=true;
			this.lbnPrevPage.Enabled=true;

			if ( this.CurrentPage == ( this.PageCount - 1 ) )
			{
				this.lbnNextPage.Enabled=false;
			}

			if ( this.CurrentPage == 0 )
			{
				this.lbnPrevPage.Enabled=false;
			}
			this.lblCurrentPage.Text = (this.CurrentPage+1).ToString();

		}

		/// <summary>
		/// 根据父目录和子目录生成sql语句
		/// </summary>
		/// <param name="catalog">父目录</param>
		/// <param name="type">子目录</param>
		/// <returns></returns>
		public DataSet CreateSource(string catalog,string type)
		{
			// Builds the listing query as text; description and content are cut to 20 characters,
			// and the hot flag is shown as 'Hot' or blank.
			string sqlString="select rtrim(product.P_ID) P_ID2, rtrim(P_Name) P_Name, rtrim(P_Publisher) P_Publisher, ";
			sqlString = sqlString + "rtrim(isnull(P_Img, '')) P_Img, left( rtrim(PF_Description),20) PF_Description ,";
			sqlString = sqlString + "rtrim(PF_Material) PF_Material,  left( rtrim(PF_Content),20) PF_Content, ";
			sqlString = sqlString + "rtrim(PF_Dimensions) PF_Dimensions ,rtrim(PF_Weight) PF_Weight ,";
			sqlString = sqlString + "case P_HotFlag when 0 then '' when 1 then 'Hot' end P_HotFlag  ";
			sqlString = sqlString + " from product left outer join Product_Feature on product.P_ID = Product_Feature.P_ID  ";
			sqlString = sqlString + "join commontype on commontype.CT_ID = product.P_Type_ID  where ";

			//父类型为全部
			if (catalog == "-1")
			{
				// Selects products whose type has a parent among the children of "10", across
				// every catalog.
				sqlString = sqlString + " commontype.CT_Parent in (select a.CT_ID from commontype as a where a.CT_Parent = '10') ";
			}
			//子类型为全部
			else if (type == "-1")
			{
				// Selects products whose type is a child of the chosen catalog; doubling single
				// quotes keeps the value inside its SQL literal.
				sqlString = sqlString + " commontype.CT_Parent = '" + catalog.Replace("'","''") + "' ";
			}
			//父子类型都是具体类型
			else
			{
				sqlString = sqlString + " commontype.CT_ID = '" + type.Replace("'","''") + "' ";
			}
			sqlString = sqlString + " order by product.P_ID desc ";


            DataSet xDataSet = new DataSet();

			// GetDataSet takes a start row and a count: CurrentPage 2 gives StartRecord 20, so
			// rows 20 to 29 of the ordered result.
			int StartRecord = this.CurrentPage * PageSize;

			// 数据库连接
			DBLink dbLink = new DBLink(int.Parse(Session["edition_value"].ToString()));

			// On failure an alert is written, and the DataSet is still returned for binding.
			if(! dbLink.GetDataSet(out xDataSet, sqlString, StartRecord, PageSize))
			{
				Response.Write("<script>alert('未能成功加载产品信息,请稍后再试!');</script>");
			}
            return xDataSet;

		}

	
		/// <summary>
		/// 分页按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Page_OnClick(Object sender, CommandEventArgs e) 
		{

			// The fields start at 0 on this postback, so the saved index and count are read back
			// before moving.
			CurrentPage = (int)ViewState["PageIndex"];
			PageCount = (int)ViewState["PageCount"];

			switch (e.CommandName)
			{
				case "first":
					CurrentPage=0;
					break;
				case "last":
					CurrentPage=PageCount -1;
					break;
				case "next":
					// next and prev only move while staying within 0 to PageCount - 1.
					if ( CurrentPage < (PageCount - 1))
						CurrentPage++;
					break;
				case "prev":
					if ( CurrentPage > 0)
						CurrentPage--;
					break;
					
			}

			
			ViewState["PageIndex"]= CurrentPage ;

			// A hidden type means the catalog id is used for both arguments, as in delete.
			getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.Visible ? this.type.SelectedValue.ToString() : this.catalog.SelectedValue.ToString());
		}

		/// <summary>
		/// 重新查询二级类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void catalog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			
			this.type.Items.Clear();
			DataSet dsType = ServiceCommonType.getCatalogDS(this.catalog.SelectedValue.ToString(),true);
			// Besides the "全部" row the catalog has no subcategories: list the products filed under it.
			if (dsType.Tables[0].Rows.Count == 1)
			{
				this.type.Visible=false;
				getProductInfoByType(this.catalog.SelectedValue.ToString(),this.catalog.SelectedValue.ToString());
			}
			else
			{
				this.type.Visible=true;

				this.type.DataSource = dsType;
				this.type.DataTextField = "CT_Name";
				this.type.DataValueField = "CT_ID";
				this.type.DataBind();
				
				// The first type is selected so the query matches what the list shows.
				this.type.SelectedIndex=0;

				getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
			}
		}

		/// <summary>
		/// 按二级类型重新查询产品
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// CurrentPage is 0 on this postback, so a new type always opens at its first page.
			getProductInfoByType(this.catalog.SelectedValue.ToString(),this.type.SelectedValue.ToString());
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
			this.catalog.SelectedIndexChanged += new System.EventHandler(this.catalog_SelectedIndexChanged);
			this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
			this.Reapter1.ItemDataBound += new RepeaterItemEventHandler(Reapter1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Reapter1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
            // Runs for each item the Repeater binds; every such item must contain a LinkButton
            // with id btnDelete, since a null from FindControl makes Attributes throw.
            LinkButton btnDelete = (LinkButton)e.Item.FindControl("btnDelete");
            // The confirm result is returned, so Cancel stops the postback that would raise the
            // delete command.
            btnDelete.Attributes.Add("OnClick", "javascript:return confirm('确定删除选中的记录？');");
		}

	
	}

	#endregion

}
