/*
 * Manages the company list for one trade type and edition: a paged grid with add, edit and delete,
 * plus add and edit panels. Every data operation builds a Company and sets Edition from Session
 * edition_value. Type comes from lblType, which holds the query-string type saved on the first
 * load. Every operation then rebinds the grid through BindToCompanys. Editing shows PanelDepEdit
 * with the record's fields and keeps its id in the hidden lblId until Button2 saves it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex;

namespace FenlaBex
{
	/// <summary>
	/// CompanyManage 的摘要说明。
	/// </summary>
	public class CompanyManage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtComName;
		protected System.Web.UI.WebControls.TextBox TxtTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DgCompany;
		protected System.Web.UI.WebControls.Panel PanelDepAdd;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label lblInfo;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.RadioButton RdViewAdd;
		protected System.Web.UI.WebControls.RadioButton RdUnViewAdd;
		protected System.Web.UI.WebControls.LinkButton LinkDelete;
		protected System.Web.UI.WebControls.TextBox TxtEditName;
		protected System.Web.UI.WebControls.TextBox TxtEdittime;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Panel PanelDepEdit;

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
			this.RdViewAdd.CheckedChanged += new System.EventHandler(this.RdViewAdd_CheckedChanged);
			this.RdUnViewAdd.CheckedChanged += new System.EventHandler(this.RdUnViewAdd_CheckedChanged);
			this.LinkDelete.Click += new System.EventHandler(this.LinkDelete_Click);
			this.DgCompany.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgCompany_ItemCommand);
			this.DgCompany.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DgCompany_PageIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack)
			{
				if(Session["UserRole"] == null) //用户如未登录则转跳至登录页面
				{
                    // On session timeout a script is registered that alerts, opens the login page
                    // in a new window and closes the parent window. No data is bound in this case.
                    Page.RegisterStartupScript("redirect", "<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
				}
				else
				{
					TxtTime.Attributes.Add("onfocus","javascript:calendar();");
					// The default date for a new company is today in yyyy-MM-dd. For example,
					// month 3 and day 7 become "03" and "07" through Format.
					TxtTime.Text = DateTime.Now.Year + "-" + Format(DateTime.Now.Month.ToString())  + "-" + Format(DateTime.Now.Day.ToString()); 
					string type = Request.QueryString["type"].ToString().Trim();
					this.LinkDelete.Attributes.Add("onclick","return confirm('确认删除吗?');");
					// lblId stays hidden and only carries the id of the company being edited
					// across postbacks.
					lblId.Visible = false;

					if(type.Equals("0"))
						lblInfo.Text = "国内贸易管理";
					else
						lblInfo.Text = "国际贸易管理";
					lblType.Text = type;
					BindToCompanys(type);
				}
			}
		}

		//将小于10的数值转换成规范化格式
		private string Format(string str)
		{
			// Only one-character strings get a leading zero: "9" becomes "09", while "10" is
			// returned as is.
			if(str.Length==1)
				return "0"+str;
			else
				return str;
		}

		//将公司信息绑定到数据网格
		private void BindToCompanys(string type)
		{
			Company com = new Company();
			//添加企业版本识别的代码
			if(Session["edition_value"]!=null)
			{
				com.Edition = Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				// Response.Redirect ends the response by throwing ThreadAbortException, so the
				// code below does not run when the edition is missing.
				Response.Redirect("LV/login.aspx");
			}
		
			com.Type = Convert.ToInt32(type);
			DgCompany.DataKeyField = "id";
			DataView dataView = com.FetchAllCompanyResult("company").Tables["company"].DefaultView;
			// Sorting newest first, with id breaking ties between equal times, fixes the order the
			// grid pages through.
			dataView.Sort = "Time desc,id desc";
			DgCompany.DataSource = dataView;
			DgCompany.DataBind();

		}

		/// <summary>
		/// 当选项单击时，将AddPanel设为可见
		/// </summary>
		private void RdViewAdd_CheckedChanged(object sender, System.EventArgs e)
		{
			
			PanelDepAdd.Visible=true;		
		}

		/// <summary>
		/// 当选项不选时，将AddPanel设为不可见
		/// </summary>
		private void RdUnViewAdd_CheckedChanged(object sender, System.EventArgs e)
		{
			PanelDepAdd.Visible=false;			
		}

		/// <summary>
		/// 执行添加
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty name is rejected; a whitespace-only name passes, unlike the
			// edit handler, which trims.
			if(txtComName.Text=="")
			{
				Response.Write("<script>alert('公司名称不能为空')</script>");
			}
			else
			{
				
				string Name = txtComName.Text;
				Company Com = new Company();

				//添加企业版本识别的代码
				if(Session["edition_value"]!=null)
				{
					Com.Edition = Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}

				Com.CompName = Name;
				// Convert.ToDateTime throws on an unparsable date, and nothing here catches it.
				Com.Time = Convert.ToDateTime(TxtTime.Text);
				Com.Type = Convert.ToInt32(lblType.Text);
				Com.insert();
				
				BindToCompanys(lblType.Text);
			
				// The name box is cleared only after the insert and rebind succeed, leaving the
				// add panel ready for another entry.
				txtComName.Text = "";

			}
		}

		/// <summary>
		/// 执行删除
		/// </summary>
		private void LinkDelete_Click(object sender, System.EventArgs e)
		{
			string strID = "";
			strID = Request.Form["chkSel"];

			if(strID == null)
			{
				Response.Write("<script>alert('请至少选择一项');</script>");		
			}
			else
			{
				
				// When the only row on the last page is being deleted, the index steps back one
				// page if it is above 0, and otherwise becomes 0. For example, 3 becomes 2. This
				// keeps the grid inside its page count after rebinding.
				if(DgCompany.CurrentPageIndex == DgCompany.PageCount - 1 && DgCompany.Items.Count == 1)
					if(DgCompany.CurrentPageIndex - 1 > 0)
						DgCompany.CurrentPageIndex = DgCompany.CurrentPageIndex - 1;
					else 
						DgCompany.CurrentPageIndex = 0;

				Company com = new Company();

				//添加企业版本识别的代码
				if(Session["edition_value"]!=null)
				{
					com.Edition = Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				com.Delete(strID);

				BindToCompanys(lblType.Text);
			}
		}

		/// <summary>
		/// 将前台显示时间的格式改变至年月日
		/// </summary>
		private void DgCompany_ItemDataBound(Object sender, DataGridItemEventArgs e)
		{
			// For display rows, the first 10 characters of the time text in cell 4 are shown in
			// lblTime, and a confirm is attached to the button in cell 3. A time text shorter than
			// 10 characters makes Substring throw.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
			{
				((Label)e.Item.Cells[1].FindControl("lblTime")).Text = e.Item.Cells[4].Text.Substring(0,10);  
				((Button)e.Item.Cells[3].Controls[0]).Attributes.Add("onclick","return confirm('确认删除吗?');");
			}
			// In edit mode, the date textbox gets the calendar hook and the first 10 characters of
			// the bound time textbox in cell 4.
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				((TextBox)e.Item.Cells[1].FindControl("txteditTime")).Attributes.Add("onfocus","javascript:calendar();");
				((TextBox)e.Item.Cells[1].FindControl("txteditTime")).Text = ((TextBox)e.Item.Cells[4].Controls[0]).Text.Substring(0,10); 
			}
		}

		/// <summary>
		/// 跳页显示
		/// </summary>
		private void DgCompany_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DgCompany.CurrentPageIndex = e.NewPageIndex;
			BindToCompanys(lblType.Text);
	
		}

		/// <summary>
		/// 显示编辑面板
		/// </summary>
		private void DgCompany_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName.Equals("Modify"))
			{
				// The data key is the company id, because BindToCompanys sets DataKeyField to id.
				string strID = DgCompany.DataKeys[e.Item.ItemIndex].ToString();
				EditCompany(strID);
			}
		}

		/// <summary>
		/// 根据ID显示公司信息
		/// </summary>
		private void EditCompany(string id)
		{
			PanelDepEdit.Visible = true;

			Company company = new Company();
			//添加企业版本识别的代码
			if(Session["edition_value"]!=null)
			{
				company.Edition = Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			company.ID = Convert.ToInt32(id);
			// The returned row is used directly, with no check that a record was found.
			DataRow dr = company.GetPaticularCompanyResult();

			TxtEditName.Text = dr["CompName"].ToString();
			// Uses the value's default string form, not the 10-character date shown in the grid;
			// Button2_Click parses it back with Convert.ToDateTime.
			TxtEdittime.Text = dr["Time"].ToString();
			lblId.Text = id;

		}

		/// <summary>
		/// 执行编辑
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			if(TxtEditName.Text.Trim() == "")
			{
				Response.Write("<script>alert('公司名称不能为空')</script>");
			}
			else
			{
				string strName = TxtEditName.Text.Trim();
				Company com = new Company();
				//添加企业版本识别的代码
				if(Session["edition_value"]!=null)
				{
					com.Edition = Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				com.CompName = strName;
				// lblId carries the id stored by EditCompany, so saving updates the record most
				// recently opened for editing.
				com.ID = Convert.ToInt32(lblId.Text);
				com.Time = Convert.ToDateTime(TxtEdittime.Text);
				// Type is not set on update; only the name, time, id and edition are passed.
				com.Update();
				BindToCompanys(lblType.Text);
				// The panel is hidden only after a successful update, so an exception above leaves
				// it open.
				PanelDepEdit.Visible = false;
				Response.Write("<script>alert('已成功修改')</script>");

			}
		}
	}
}
