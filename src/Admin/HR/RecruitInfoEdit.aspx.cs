/*
 * Edits one recruitment entry chosen by the id query-string value. The first request loads that
 * record's fields into the form, and saving writes them back with Update under the session's
 * edition, then returns to PressingEmployInfo.aspx. The id is kept in the lblid label between the
 * two requests.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.Admin.HR
{
	/// <summary>
	/// RecruitInfoEdit 的摘要说明。
	/// </summary>
	public class RecruitInfoEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected System.Web.UI.WebControls.Button cmdSave;
		protected System.Web.UI.WebControls.Label lblid;
		protected CuteEditor.Editor EditorContent;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				if (Session["UserRole"]==null)
					Response.Redirect("../LV/login.aspx");
				
				// A request without an id throws here, because ToString is called on the null
				// query value.
				string id=this.Request.QueryString["id"].ToString();
				//选择日期事件
				//TxtEnterTime
				this.TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");

				// The label carries the id across the post-back, since cmdSave_Click reads it
				// rather than the query string.
				lblid.Text=id;
				this.BindToPage(id);
			}
		}


	
		#region 绑定数据
		private void BindToPage(string id)
		{
			RecruitInfoClass ri=new RecruitInfoClass();  
			if (Session["edition_value"]!=null)
				ri.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			else
				Response.Redirect("../LV/login.aspx");
			
			ri.ID=Convert.ToInt32(id);
			// Takes the first row returned, so an id with no record throws before the check below.
			DataRow dr=ri.FetchTypicRecruitInfo("typicrecruitinfo").Rows[0];
			if (dr.ItemArray.Length>0)//row有内容
			{
				this.txtTitle.Text=dr["Title"].ToString().Trim();
				this.txtFrom.Text=dr["Source"].ToString().Trim(); 
				// Time is cast straight to DateTime and shown as yyyy-MM-dd, the same shape
				// AddRecruit uses for its default date.
				this.TxtEnterTime.Text=((DateTime)dr["Time"]).ToString("yyyy-MM-dd"); 
				//内容放置入editor1
				this.EditorContent.Text=dr["Content"].ToString();
			}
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
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion
		#region 提交修改
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// An empty editor only raises a client alert; nothing is updated.
			if (this.EditorContent.Text.Trim().Equals(""))
				this.Page.RegisterStartupScript("SetFocus","<script>alert('请输入内容');</script>");
			else
			{
				string strtitle=this.txtTitle.Text;   
				string strfrom=this.txtFrom.Text;    
				string strtime=this.TxtEnterTime.Text;  
				//内容暂存
				string strcontent=this.EditorContent.Text;

				RecruitInfoClass ri=new RecruitInfoClass();
				if (Session["edition_value"]!=null)
					ri.Edition=Convert.ToInt32(Session["edition_value"].ToString());
				else
					Response.Redirect("../LV/login.aspx");
				// ID is set from the label before Update so the save targets the record that was
				// loaded.
				ri.ID =Convert.ToInt64(this.lblid.Text);
				ri.Title=strtitle;
				ri.Source=strfrom;
				ri.Time=Convert.ToDateTime(strtime);
				ri.Content=strcontent;
				ri.Update();
				//显示信息列表
				Response.Redirect("PressingEmployInfo.aspx");
			}	
			
		}
		#endregion
	}
}
