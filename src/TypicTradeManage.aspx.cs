/*
 * Lists the trade records of one type in a paged grid and lets the user add, edit or delete them.
 * The type from the query string is stored in lblType. It drives the heading, the add link, the
 * edit URL and every rebind. Editing and paging go through grid events. Delete reads the checked
 * ids from the posted chkSel boxes, passes them to TradeClass.Delete and rebinds.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex;

namespace FenlaBex
{
	/// <summary>
	/// DomesticTrade 的摘要说明。
	/// </summary>
	public class DomesticTrade : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblInfo;
		protected System.Web.UI.WebControls.LinkButton LinkDelete;
		protected System.Web.UI.WebControls.HyperLink hylinkadd;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.DataGrid dgGrid;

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
			this.LinkDelete.Click += new System.EventHandler(this.LinkDelete_Click);
			this.dgGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgGrid_ItemCommand);
			this.dgGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgGrid_ItemDataBound);
			this.dgGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null) //用户如未登录则转跳至登录页面
				Response.Redirect("../LV/login.aspx");
			if(!this.IsPostBack)
			{
				try
				{
					string type = Request.QueryString["type"].ToString().Trim();
					if(type.Equals("0"))
						lblInfo.Text = "国内贸易管理";
					else
						lblInfo.Text = "国际贸易管理";
					lblType.Text = type;
					// If the user declines the confirm dialog, the postback is cancelled, so
					// LinkDelete_Click runs only after confirmation.
					this.LinkDelete.Attributes.Add("onclick","return confirm('确认删除吗?');");

					hylinkadd.NavigateUrl = "TradeAdd.aspx?type="+type;

					BindTodgItems(type);
				}
				catch (Exception ex)
				{
					Response.Write(ex.Message);

				}
			}
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		private void BindTodgItems(string type)
		{
			// The grid is keyed by id so DataKeys can return the record id of a clicked row.
			dgGrid.DataKeyField = "id";
			TradeClass tc = new TradeClass();
			tc.Type = Convert.ToInt32(type);
			dgGrid.DataSource = tc.FetchTypicContent("content").DefaultView;
			// Page-level DataBind binds every control on the page, not only the grid.
			this.DataBind();
		}

		/// <summary>
		/// 执行编辑
		/// </summary>
		private void dgGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName.Equals("Modify"))
			{
				// ItemIndex is the row's position within the current page, which is how DataKeys
				// is indexed.
				string strUrl = "TradeEdit.aspx?type="+lblType.Text+"&id="+dgGrid.DataKeys[e.Item.ItemIndex];
				Response.Redirect(strUrl);
			}
		}

		/// <summary>
		/// 跳页显示记录
		/// </summary>
		private void dgGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, or the grid redraws the old page.
			dgGrid.CurrentPageIndex = e.NewPageIndex;
			BindTodgItems(lblType.Text);

		}

		/// <summary>
		/// 执行删除
		/// </summary>
		private void LinkDelete_Click(object sender, System.EventArgs e)
		{
			string strID = "";
			// Checkboxes sharing the name chkSel post their checked values as one comma-separated
			// string; null means none were checked.
			strID = Request.Form["chkSel"];

			if(strID == null)
			{
				Response.Write("<script>alert('请至少选择一项');</script>");		
			}
			else
			{
				
				// When the only row on the last page is being deleted, the page index is moved
				// back before rebinding. It steps back one page only above index 2: index 5
				// becomes 4, while index 2 or lower becomes 0.
				if(dgGrid.CurrentPageIndex == dgGrid.PageCount - 1 && dgGrid.Items.Count == 1)
					if(dgGrid.CurrentPageIndex - 1 > 1)
						dgGrid.CurrentPageIndex = dgGrid.CurrentPageIndex - 1;
					else 
						dgGrid.CurrentPageIndex = 0;

				TradeClass tc = new TradeClass();
				tc.Delete(strID);
				BindTodgItems(lblType.Text);
			}
		}

		private void dgGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}
	}
}
