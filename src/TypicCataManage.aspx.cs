/*
 * Code-behind for the page that lists the news items of one catalog, opened through the OperId
 * query string that Catalog.insert writes into each menu node's URL. On first load it checks the
 * session, turns OperId into the catalog's Id and name through Catalog.GetCataInfo, and fills the
 * labels and links. It then binds the grid from NewsContent. Paging and delete postbacks rebuild
 * the grid from the catalog Id kept in lblCatalogid. Edition for both data classes comes from
 * Session["edition_value"].
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex
{
	/// <summary>
	/// TypicCataManage 的摘要说明。
	/// </summary>
	public class TypicCataManage : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.DataGrid dgGrid;
		protected System.Web.UI.WebControls.LinkButton LinkDelete;
		protected System.Web.UI.WebControls.HyperLink hylinkadd;
		protected System.Web.UI.WebControls.Label lblOperid;
		protected System.Web.UI.WebControls.Label lblCatalogid;
		protected System.Web.UI.WebControls.Label lblInfo;

	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// When UserRole is missing, the page only registers a script that alerts and
				// reopens the login page. No data is loaded.
				if(Session["UserRole"]==null)
				{
					Page.RegisterStartupScript("redirect", "<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
                
				}
				else
				{
					// OperId must be present and numeric, because GetInfo converts it to an int.
					string Operid=Request.QueryString["OperId"].ToString();
					string CataId=GetInfo(Operid);
					
					lblOperid.Text=Operid;
					// "7/Sports" gives catalog id "7" and the heading "Sports管理". The value must
					// contain a '/', or indexing [1] fails.
					string[]InfoArray=CataId.Split('/');
					lblCatalogid.Text=InfoArray[0].ToString();
					lblInfo.Text=InfoArray[1]+"管理";

					
					LinkDelete.Attributes.Add("onclick","return confirm('确认删除吗?');");
					hylinkadd.NavigateUrl="NewsAdd.aspx?Operid="+Operid;

        
					//绑定到item	
					BindTodgItems(InfoArray[0]);
				}
			}
		}

		/// <summary>
		/// Binds the grid to the news items of catalog id. The grid's "id" column becomes each
		/// row's data key, which the Modify command reads back.
		/// </summary>
		private void BindTodgItems(string id)
		{
			this.dgGrid.DataKeyField="id";
            
			NewsContent newscontent=new NewsContent();
			if(Session["edition_value"]!=null)
			{
				newscontent.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			
			newscontent.Catalogid=Convert.ToInt32(id);
			this.dgGrid.DataSource=newscontent.FetchContents("content").Tables["content"].DefaultView;
			// Page-level DataBind also binds dgGrid along with the other controls.
			this.DataBind();
		}
		private string GetInfo(string Operid)
		{
			Catalog cata=new Catalog();
			if(Session["edition_value"]!=null)
			{
				cata.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			cata.OperId=Convert.ToInt32(Operid);
            
			return cata.GetCataInfo();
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
			this.LinkDelete.Click += new System.EventHandler(this.LinkDelete_Click);
			this.dgGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgGrid_ItemCommand);
			this.dgGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgGrid_PageIndexChanged);
			this.dgGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgGrid_ItemDataBound);
			this.dgGrid.SelectedIndexChanged += new System.EventHandler(this.dgGrid_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void dgGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}

		private void dgGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
       
			if(e.CommandName.Equals("Modify"))
			{  
				// For example, Operid 15 and row key 3 redirect to "NewsEdit.aspx?Operid=15&id=3".
				string str="NewsEdit.aspx?Operid="+lblOperid.Text+"&id="+this.dgGrid.DataKeys[e.Item.ItemIndex].ToString();
				Response.Redirect(str);
			}
		}

		private void dgGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgGrid.CurrentPageIndex=e.NewPageIndex;
			// The new page index takes effect only after the grid is bound again. The catalog id
			// comes from the label saved on first load.
			BindTodgItems(lblCatalogid.Text);
		}

		private void LinkDelete_Click(object sender, System.EventArgs e)
		{
			string sSelect="";
			// Checkboxes sharing the name chkSel post their checked values joined by commas, for
			// example "3,5". A null value means none was checked.
			sSelect=Request.Form["chkSel"];
			//新闻id
			if (sSelect==null)
			{
				Response.Write("<script>alert('请至少选择一项');</script>");
				return;
			}
			// If the only row on the last page is deleted, the grid would be left on an empty
			// page, so it steps back one page. For example, index 3 becomes 2; index 1 or 0
			// becomes 0.
			if(dgGrid.CurrentPageIndex==dgGrid.PageCount-1)
			{
				if(dgGrid.Items.Count==1)
				{
					if(dgGrid.CurrentPageIndex-1>0)
					{
						dgGrid.CurrentPageIndex=dgGrid.CurrentPageIndex-1;
					}
					else
					{
						dgGrid.CurrentPageIndex=0;
					}
				}


			}
            
			NewsContent newscontent=new NewsContent();
			if(Session["edition_value"]!=null)
			{
				newscontent.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}

			newscontent.Delete(sSelect);
			BindTodgItems(lblCatalogid.Text);
		}

		private void dgGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
            
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{

				// The third column holds a 0 or non-0 flag. It shows 否 for "0" and 是 for any other
				// value.
				if(e.Item.Cells[2].Text.Trim().Equals("0" ))
				{
					e.Item.Cells[2].Text="否";
				}
				else
				{
					e.Item.Cells[2].Text="是";
				}
			}
		}

	}
}
