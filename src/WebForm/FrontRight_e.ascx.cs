/*
 * English login box that works like FrontLeft: Panel1 holds the login form and Panel2 the
 * signed-in view, chosen on each load by whether MebName is in the session. ImageButton5 checks
 * TextBox1 and TextBox2 with MebManager.judgeCorrectMebLog, stores the name and swaps panels on
 * success. LinkButton1 logs off after a browser confirm, and ImageButton6 redirects to
 * MebLogin_e.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business.LV.Operation;

namespace FenlaBex.WebForm
{
	/// <summary>
	///		FrontRight_e 的摘要说明。
	/// </summary>
	public class FrontRight_e : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.ImageButton ImageButton5;
		protected System.Web.UI.WebControls.ImageButton ImageButton6;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.Panel Panel2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// A null MebName means no one is logged in; any non-null value is shown as the member
			// name.
			if (Session["MebName"]==null)
			{
				Panel2.Visible=false;
				Panel1.Visible=true;
				
			}
			else
			{
				Panel2.Visible=true;
				Panel1.Visible=false;
				Label1.Text=Session["MebName"].ToString();
			}
			LinkButton1.Attributes.Add("onclick","return confirm('Are you sure to log off?');");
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
			this.ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton5_Click);
			this.ImageButton6.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton6_Click);
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			#region  获取登陆用户名和密码
			string LogName,LogPassword;
			LogName = this.TextBox1.Text;
			LogPassword = this.TextBox2.Text;
			#endregion				  
            MebManager mebdata = new MebManager();
            if (mebdata.judgeCorrectMebLog(LogName, LogPassword))
			{
				// Panels are swapped here too, since Page_Load already ran for this postback
				// before the click event.
				Session["MebName"]=LogName;
				Label1.Text=Session["MebName"].ToString();
				Panel2.Visible=true;
				Panel1.Visible=false;
				Response.Write("<script>alert(\"success！\")</script>");
                
			}
			else
			{
				Response.Write("<script>alert(\"username or password error！\")</script>");
			}
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			Session.Remove("MebName");
			Panel2.Visible=false;
			Panel1.Visible=true;
		}

		private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// This relative path is resolved against the requesting page's URL, not this control's
			// location.
			Response.Redirect("WebForm/MebLogin_e.aspx");
		}
	}
}
