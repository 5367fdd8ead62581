/*
 * Lists all maintained types in DataGrid1 with paging, per-row delete confirmations and a
 * cascading delete. GetCommonTypeInfo fetches the DataSet for the session edition and binds it;
 * paging and deletion both rebind through it. While each row binds, the database is asked whether
 * the type has subtypes or products, and the answers become the delete prompt. Rows whose ID is
 * six characters long lose their edit link. The delete itself calls the deleteTypeID stored
 * procedure.
 */
namespace FenlaBex.Admin {
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		CommonTypeMain 的摘要说明。
	/// </summary>
    public class CommonTypeMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["UserRole"]==null)
			{
				Response.Write("<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
				Response.End();
			}
			if(!IsPostBack )//首次打开
			{

				//获取所维护的所有类别信息

				GetCommonTypeInfo();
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 显示所维护的所有类别的信息
		/// </summary>

		private void GetCommonTypeInfo()
		{
					
			FenlaBex.Business.OperateCommonType oct=new FenlaBex.Business.OperateCommonType(int.Parse(Session["edition_value"].ToString()));

			// The DataSet is fetched outside the try, so a failure here is not caught by the
			// fallback below.
			DataSet ds=oct.getCommonTypeDS();
		 
			try
			{
				//取得数据集合，显示一个客户端列表

				DataGrid1.DataSource=ds;
				DataGrid1.DataBind();
			}
			catch
			{
				// Binding throws when CurrentPageIndex is beyond the pages the data now fills, for
				// example after deletions. The fallback moves to the last page and binds again;
				// with PageCount 2 the index becomes 1.
				DataGrid1.CurrentPageIndex=DataGrid1.PageCount-1;
				DataGrid1.DataSource=ds;
				DataGrid1.DataBind();		
			}
	
	
	
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			//删除该条子类内容及其下的所有产品信息

			string[] pNames=new string[1];
			// Names and values are parallel arrays; element 0 of each forms the single @TypeID
			// parameter.
			pNames[0]="@TypeID";
			string[] pValues=new string[1];
			// Cell 0 holds the type ID, the same cell ItemDataBound reads for its lookups.
			pValues[0]=e.Item.Cells[0].Text.Trim();

			FenlaBex.Business.OperateCommonType oct=new FenlaBex.Business.OperateCommonType(int.Parse(Session["edition_value"].ToString()));
           
			if(oct.execSqlCommandPro("deleteTypeID",pNames,pValues)) //删除成功
			{
				GetCommonTypeInfo();//刷新页面
				// After rebinding, a client redirect reloads the whole page.
				Response.Write("<script>location.href='CommonTypeMain.aspx?var=10';</script>");
			}
			else//删除失败
			{
				Response.Write("<script>alert('删除失败！');</script>");
			}
		
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows are skipped because they have no type ID or delete
			// button.
			if(e.Item.ItemType!=ListItemType.Footer&&e.Item.ItemType!=ListItemType.Header&&e.Item.ItemType!=ListItemType.Pager)
			{

				LinkButton deleteButton;
				string cct_id=e.Item.Cells[0].Text.Trim();

				// The first control in cell 6 is the grid's delete LinkButton.
				deleteButton=(LinkButton)e.Item.Cells[6].Controls[0];

				// Each bound row makes its own OperateCommonType and two existence lookups.
				FenlaBex.Business.OperateCommonType oct=new FenlaBex.Business.OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			
				//判断是否此类下已经有其他子类，或是有公司产品，并分别提出警告
		
				string warn="";

				if(oct.existSubTypeByCT_ID(cct_id))
					warn+="该类别已存在子类，删除该类将同时删除它的所有子类。\\n";

				if(oct.existProductByCT_ID(cct_id))
					warn+="属于该类别的产品已存在，删除该类将同时删除属于该类的所有产品。\\n";

				warn+="确定要删除吗？";
				// When the user cancels the confirm, the false return stops the delete postback.
				deleteButton.Attributes.Add("onclick","return confirm('"+warn+"')");

				// A six-character ID marks a top-level type; its edit control in cell 4 is removed
				// and replaced by a white dot label so the cell is not empty.
				if(cct_id.Trim().Length==6)//大类别
				{
					//不显示"修改"链接

					e.Item.Cells[4].Controls[0].Visible=false;
					e.Item.Cells[4].Controls.Clear();
					Label lb=new Label();
					lb.Text=".";
					lb.ForeColor=System.Drawing.Color.White;
					e.Item.Cells[4].Controls.Add(lb);

				}

			}
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			
			// 定位到对应页

			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			
			//刷新页面

			GetCommonTypeInfo();
		
		}
	}
}
