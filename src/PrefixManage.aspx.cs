/*
 * Manages news catalog categories in the DgCatalogue grid: adding, inline editing with a hidden or
 * normal state, and deleting. Each action builds a Catalog whose Edition comes from the session,
 * then rebinds the grid and reloads the menu frame two levels up. Deleting is refused while
 * NewsContent reports content in the category. When the last category goes, Delete removes the
 * Oper rows for the news content node in the edition's database. The page needs both a session
 * role and the flag session entry.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace FenlaBex
{
	/// <summary>
	/// PrefixManage 的摘要说明。
	/// </summary>
	public class PrefixManage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DgCatalogue;
		protected System.Web.UI.WebControls.TextBox txtCatName;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["UserRole"]==null)
			{
				Response.Write("<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
				Response.End();
			}
			else
			{
				if (!Page.IsPostBack)
				{

					// Pressing Enter in the name box turns the key into Tab and clicks Button1, so
					// Enter adds the category instead of submitting the form some other way.
					txtCatName.Attributes.Add("onkeydown","if(event.keyCode==13){   event.keyCode=9;   document.getElementById('Button1').click();}"); 
					// Without the flag entry the user is sent to Exist.aspx, which clears the
					// session and shows the login page.
					if (Session["flag"]!=null)
					{
						BindDgCatalogue();
					}
					else
						Response.Redirect("Exist.aspx");
				}
			}
		}

		#region 绑定列表DgCatalogue
		private void BindDgCatalogue()
		{
			Catalog sw=new Catalog();
			if(Session["edition_value"].ToString()!=null)
			{
				sw.Edition= Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			// With Id as the key field, DataKeys[ItemIndex] gives each row's catalog ID to the
			// edit, update and delete handlers.
			DgCatalogue.DataKeyField="Id";
			// FetchAllCatalogs is given the table name under which its result is then read back.
			DgCatalogue.DataSource = sw.FetchAllCatalogs("CatalogName").Tables["CatalogName"].DefaultView;
			DgCatalogue.DataBind(); 
		}
		#endregion

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DgCatalogue.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgCatalogue_CancelCommand);
			this.DgCatalogue.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgCatalogue_EditCommand);
			this.DgCatalogue.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgCatalogue_UpdateCommand);
			this.DgCatalogue.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgCatalogue_DeleteCommand);
			this.DgCatalogue.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DgCatalogue_ItemDataBound);
			this.DgCatalogue.SelectedIndexChanged += new System.EventHandler(this.DgCatalogue_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 添加

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if(txtCatName.Text=="")
			{
				Response.Write("<script>alert('类别名称不能为空')</script>");
			}
			else
			{
				Catalog cg=new Catalog();
				if(Session["edition_value"].ToString()!=null)
				{
					cg.Edition= Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				cg.Name=txtCatName.Text.Trim();
				// The duplicate check runs with the trimmed name and the session edition already
				// set on cg.
				if(cg.checkCatalogExsit())
				{
					Response.Write("<script>alert('该类别已经存在')</script>");
				}
				else
				{
					// After the insert the grid is rebound, the box is cleared and the menu frame
					// is reloaded so it shows the new category.
					cg.insert();
					BindDgCatalogue();
					txtCatName.Text="";
					RefreshLeftPage();
				}
			}
		}
		#endregion 添加
		#region 父窗口更新
		private void RefreshLeftPage()
		{
			// Assumes this page sits two frame levels below a window that has a frame named menu.
			Response.Write("<script>window.parent.parent.menu.location.reload();</script>");

		}
		#endregion
		#region 编辑
		private void DgCatalogue_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Setting EditItemIndex and rebinding renders that row with edit controls; -1 in the
			// cancel handler renders every row read-only again.
			DgCatalogue.EditItemIndex =e.Item.ItemIndex;
			BindDgCatalogue();
		}
		#endregion

		#region 取消
		private void DgCatalogue_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DgCatalogue.EditItemIndex=-1;
			BindDgCatalogue();

		}
		#endregion

		#region 修改

		private void DgCatalogue_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string id=DgCatalogue.DataKeys[e.Item.ItemIndex].ToString();
			// In edit mode, the first control of cell 0 is the TextBox holding the new name.
			string s=((TextBox)e.Item.Cells[0].Controls[0]).Text;
			if(s.Equals(""))
			{
				Page.RegisterStartupScript("RegisterStartupScrip","<script>alert('修改内容不能够为空');</script>");

			}
			else
			{
				// DdlEditState was filled and preselected by BindToState when the edit row was
				// bound.
				string state=((DropDownList)e.Item.Cells[2].FindControl("DdlEditState")).SelectedValue;
				Catalog sw =new Catalog();
				sw.Id=Convert.ToInt32(id);

				if(Session["edition_value"].ToString()!=null)
				{
					sw.Edition= Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}

				// GetOperId is called after Id and Edition are set; its string result must parse
				// as an integer.
				string oid=sw.GetOperId();
				sw.OperId=Convert.ToInt32(oid);
				sw.Name=s;
				sw.State=Convert.ToInt32(state);
				sw.Update();
				// Edit mode is left before rebinding, so the updated row appears read-only.
				DgCatalogue.EditItemIndex=-1;
				BindDgCatalogue();
				RefreshLeftPage();

			}

		}
		#endregion

		#region  数据绑定
		private void DgCatalogue_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item|| e.Item.ItemType == ListItemType.AlternatingItem)
			{
				//鼠标位置改变时候触发颜色改变事件
				e.Item.Attributes.Add("onmouseover","c=this.style.backgroundColor,this.style.backgroundColor='#6699FF'");
				e.Item.Attributes.Add("onmouseout","this.style.backgroundColor=c");

				//在删除的时候弹出一个JS确认窗口

				((LinkButton)e.Item.Cells[3].Controls[0]).Attributes.Add("onclick","return confirm('确认删除吗?');");

				//在显示状态的时候把数据库中插入的字符转为人性化的字符如-1为隐藏,0为正常

				switch(int.Parse(e.Item.Cells[4].Text.ToString()))
				{
					case -1:
						((Label)e.Item.FindControl("lblState")).Text="隐藏";
						break;
					case 0:
						((Label)e.Item.FindControl("lblState")).Text="正常";
						break;
				}
			}
			// For the edit row, the ID comes from DataKeys at EditItemIndex, and the stored state
			// is reloaded to preselect the drop-down.
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				
				((LinkButton)e.Item.Cells[3].Controls[0]).Attributes.Add("onclick","return confirm('确认删除吗?');");

				int TId= Convert.ToInt32(DgCatalogue.DataKeys[DgCatalogue.EditItemIndex].ToString());
				Catalog tp=new Catalog();
				if(Session["edition_value"].ToString()!=null)
				{
					tp.Edition= Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				tp.Id=TId;
				string state=tp.GetNewCatalogStateById();
				DropDownList ddlstate=(DropDownList)e.Item.Cells[2].FindControl("DdlEditState");
				BindToState(ddlstate,state);

			}
		}
		

		private void BindToState(DropDownList ddlstate,string state)
		{

			ddlstate.Items.Add(new ListItem("隐藏","-1"));
			ddlstate.Items.Add(new ListItem("正常","0"));
			// The state string must be exactly "-1" or "0" for FindByValue to find an item.
			ddlstate.Items.FindByValue(state).Selected=true;
		}
		#endregion

		#region 删除

		private void DgCatalogue_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string id=DgCatalogue.DataKeys[e.Item.ItemIndex].ToString();
			Catalog sw=new Catalog();
			if(Session["edition_value"].ToString()!=null)
			{
				sw.Edition= Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			sw.Id=Convert.ToInt32(id);
			NewsContent news =new NewsContent();
			news.Edition= Convert.ToInt32(Session["edition_value"].ToString());
			// A count above zero means news content still uses this category, so nothing is
			// deleted.
			int count=news.IsContentExsit(sw.Id);
			if(count>0)
			{
				Response.Write("<script>alert('该类别下有内容存在,请先清空内容再删除')</script>");
			}
			else
			{
				string oid=sw.GetOperId();
				sw.OperId=Convert.ToInt32(oid);
				if(Session["edition_value"].ToString()!=null)
				{
					sw.Edition= Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				sw.Delete();
				// The list is fetched again after deletion; if no category remains, the related
				// Oper rows are removed as well.
				if(sw.FetchAllCatalogs("CatalogName").Tables["CatalogName"].Rows.Count==0)
				{
					Delete();
				}
				DgCatalogue.EditItemIndex=-1;
				BindDgCatalogue();
				RefreshLeftPage();

			}
			
		}
		#endregion

		#region 删除事件记录
		/// <summary>
		/// 删除事件记录
		/// </summary>
		private void Delete()
		{
			string strCon="";
			int edition_value=Convert.ToInt32(Session["edition_value"].ToString());
			// Edition 0 uses ConnectionSqlServer; any other value uses EnglishConnectionSqlServer.
			if(edition_value==0)
			{
				strCon=ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			}
			else
			{
				strCon=ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
			}
			SqlConnection myConnection = new SqlConnection(strCon);
			// The connection opens before the try, so an Open failure skips the finally block;
			// once opened, the finally always closes it.
			myConnection.Open();
			SqlCommand sqlCmd = new SqlCommand();
			try
			{
				sqlCmd.Connection = myConnection;
				sqlCmd.CommandText = " delete Oper where NodeName='新闻内容管理'";
				sqlCmd.ExecuteNonQuery();
			}
			catch(Exception e1)
			{
				// The rethrown exception carries only the message, without the original type or
				// stack trace.
				throw new Exception(e1.Message);
			}
			finally
			{
				myConnection.Close();
			}
		}
		#endregion

		private void DgCatalogue_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

	
	}
}
