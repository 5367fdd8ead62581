/*
 * Lists recruitment entries for the session's edition in a paged DataGrid, newest time first, and
 * lets the user delete checked rows or open one for editing. BindToDgGrid is the one place that
 * reloads the grid: first load, paging and delete all end in it, so the grid shows current data at
 * the current page index. A missing UserRole or edition_value session value sends the user to
 * login.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace FenlaBex.Admin.HR
{
	/// <summary>
	/// PressingEmployInfo 的摘要说明。
	/// </summary>
	public class PressingEmployInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton LinkDelete;
		protected System.Web.UI.WebControls.HyperLink hylinkadd;
		protected System.Web.UI.WebControls.DataGrid dgGrid;

	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				if (Session["UserRole"]==null)
					Response.Redirect("../LV/login.aspx");
				this.BindToPage();	
			}
		}

		#region 根据session中的用户权限绑定数据
		private void BindToPage()
		{
			LinkDelete.Attributes.Add("onclick","return confirm('确认删除吗?');");
			this.hylinkadd.NavigateUrl="AddRecruit.aspx";
			//绑定数据
			this.BindToDgGrid();
		}

		private void BindToDgGrid()
		{
			RecruitInfoClass ri=new RecruitInfoClass();
			if (Session["edition_value"]!=null)
				ri.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			else
				Response.Redirect("../LV/login.aspx");
			// DataKeyField must be set before DataBind so dgGrid.DataKeys holds each row's id for
			// dgGrid_ItemCommand.
			dgGrid.DataKeyField="id";
			DataTable dt=ri.FetchTypicContent("recruitinfo");
			// Ties on time are broken by id descending, so same-time entries show the higher id
			// first.
			dt.DefaultView.Sort="time desc,id desc";
			dgGrid.DataSource=dt.DefaultView ;
			dgGrid.DataBind();	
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
			this.LinkDelete.Click += new System.EventHandler(this.LinkDelete_Click);
			this.dgGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgGrid_ItemCommand);
			this.dgGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgGrid_ItemDataBound);
			this.dgGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void dgGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows are touched. The third cell is cut to its first ten characters, and
			// text shorter than ten would make Substring throw.
			if(e.Item .ItemType  ==ListItemType.AlternatingItem ||e.Item .ItemType  ==ListItemType.Item )
				e.Item .Cells[2].Text =e.Item .Cells[2].Text.Substring(0,10) ;
		}

		#region 换页
		//换页
		private void dgGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.dgGrid.CurrentPageIndex=e.NewPageIndex;
			BindToDgGrid();
		}
		#endregion

		#region 删除
		//删除
		private void LinkDelete_Click(object sender, System.EventArgs e)
		{
			string strid="";
			// Checked boxes that share the name chkSel arrive as one comma-separated string, which
			// is passed as is to Delete; null means none was checked.
			strid =Request.Form["chkSel"];
			if (strid==null)
			    Response.Write("<script>alert('请至少选择一项');</script>");
			else
			{
				// When the last page holds a single row, the index steps back one page before
				// rebinding, because that page is about to become empty. The else pairs with the
				// innermost if, so index 3 becomes 2 and index 1 becomes 0.
				if (dgGrid.CurrentPageIndex==dgGrid.PageCount-1)
					if (dgGrid.Items.Count==1)
						if(dgGrid.CurrentPageIndex-1>0) 
						dgGrid.CurrentPageIndex=dgGrid.CurrentPageIndex-1;
					else 
						dgGrid.CurrentPageIndex=0;
				RecruitInfoClass ri=new RecruitInfoClass();
				if (Session["edition_value"]!=null)
					ri.Edition=Convert.ToInt32(Session["edition_value"].ToString());
				else
					Response.Redirect("../LV/login.aspx");

                ri.Delete(strid);
				this.BindToDgGrid();
			}
		}
		#endregion


		#region 命令处理
		private void dgGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//通过主键ID修改record
			if(e.CommandName.Equals("Modify"))
			{
				string sArg="RecruitInfoEdit.aspx?id="+dgGrid.DataKeys[e.Item.ItemIndex].ToString();
			
				Response.Redirect(sArg);
			}
		}
		#endregion

		
	}
}
