/*
 * Serves the form for adding a recruitment entry. On the first request it requires a UserRole
 * session value and fills the source box from the CompanyName app setting and the date box with
 * today's date. On save it copies the form into a RecruitInfoClass, inserts it under the session's
 * edition and returns to PressingEmployInfo.aspx.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;




namespace FenlaBex.Admin.HR
{
	/// <summary>
	/// AddRecruit 的摘要说明。
	/// </summary>
	public class AddRecruit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected CuteEditor.Editor EditorContent;
		protected System.Web.UI.WebControls.Button cmdSave;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Defaults are set only on the first request, so a post-back keeps what the user
			// typed.
			if (!this.Page.IsPostBack)
			{
				if (Session["UserRole"]==null)
					Response.Redirect("../LV/login.aspx");
				this.BindToPage();
			}
		}

		private void BindToPage()
		{
			this.txtFrom.Text=ConfigurationSettings.AppSettings["CompanyName"].ToString();
			//日期文本框赋值
			this.TxtEnterTime.Text=System.DateTime.Now.Year +"-"+this.Format(System.DateTime.Now.Month.ToString())+"-"+this.Format(System.DateTime.Now.Day.ToString());
			//选择日期事件
			//TxtEnterTime
			this.TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");

			
			
			
		}
		
		/// <summary>
		/// Left-pads a one-character number with a zero: "5" becomes "05" and "12" is returned
		/// unchanged. Used for month and day so the default date reads yyyy-MM-dd.
		/// </summary>
		private string Format(string dateTime)
		{
			if (dateTime.Length==1)
				return "0"+dateTime;
			else
				return dateTime;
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
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// An empty editor only raises a client alert; no record is saved.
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
				ri.Title=strtitle;
				ri.Source=strfrom;
				// Convert.ToDateTime parses the date box text and throws on text it cannot read.
				ri.Time=Convert.ToDateTime(strtime);
				ri.Content=strcontent;
				ri.Insert();
				Response.Redirect("PressingEmployInfo.aspx");
			}	
		
		

			// Response.Redirect ends the response, so this line runs only after the empty-content
			// alert, sending the browser back one page.
			Response.Write("<script>history.go(-1);</script>");

		}
		
	}
}
