/*
 * Admin page that creates a trade record. On the first load, the type from the query string is
 * copied into the label lblTypeHidden. The source box is filled with the configured company name,
 * and the date box gets today's date. Later postbacks read the type from that label's view state
 * instead of the URL. On save, the editor content is checked, the form values are copied into a
 * TradeClass and Insert is called. The type is then passed back to TradeManage.aspx.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex;
using CuteEditor;

namespace FenlaBex.Admin.Trade
{
	/// <summary>
	/// TradeAdd 的摘要说明。
	/// </summary>
	public class TradeAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected CuteEditor.Editor EditorContent;
		protected System.Web.UI.WebControls.Label lblPlace;
		protected System.Web.UI.WebControls.Label lblTypeHidden;
        protected System.Web.UI.WebControls.Button cmdSave;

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null) //用户如未登录则转跳至登录页面
				Response.Redirect("../LV/login.aspx");
            // Defaults are set only on the first request, so on postbacks the controls keep what
            // the user typed.
            if (!this.IsPostBack) 
            { 
                try
                {
					// If the type parameter is missing, Trim throws and the catch below shows the
					// message as an alert, leaving the form unfilled. Type "0" selects the
					// domestic heading; any other value selects the international one.
					string type = Request.QueryString["type"].Trim();
					lblTypeHidden.Text = type;
					if(type=="0")
						lblPlace.Text = "国内贸易往来信息发布";
					else
						lblPlace.Text = "国际贸易往来信息发布";
                    BindToPage(); 
                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('" + ex.Message + "')</script>");
                }


			}			
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		private void BindToPage()
		{
			
			txtFrom.Text = ConfigurationSettings.AppSettings["CompanyName"].ToString();
			// Builds a yyyy-MM-dd string by hand. For example, month 3 and day 7 become "03" and
			// "07", and Convert.ToDateTime parses the result again on save.
			TxtEnterTime.Text = DateTime.Now.Year + "-" + Format(DateTime.Now.Month.ToString())  + "-" + Format(DateTime.Now.Day.ToString()); 
			TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");


		}

		//将小于10的数值转换成规范化格式
		private string Format(string str)
		{
			// Only one-character strings get a leading zero: "7" becomes "07", while "12" is
			// returned unchanged.
			if(str.Length==1)
				return "0"+str;
			else
				return str;
		}


		/// <summary>
		/// 执行保存
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Whitespace-only content counts as empty. The alert is registered as a startup
			// script, so it runs after the page renders and nothing is saved.
			if(EditorContent.Text.Trim().Equals(""))
			{
				Page.RegisterStartupScript("SetFocus","<script>alert('请输入内容');</script>");
			}
			else
			{
				string type = lblTypeHidden.Text;
				string title = txtTitle.Text;
				string name = txtFrom.Text;	
				string date = TxtEnterTime.Text;
				string content = EditorContent.Text;

				TradeClass tc = new TradeClass();
				// Convert.ToInt32 and Convert.ToDateTime throw on a non-numeric type or an
				// unparsable date, and this handler has no catch.
				tc.Type = Convert.ToInt32(type);
				tc.Title = title;
				tc.Source = name;
				tc.Time = Convert.ToDateTime(date);
				tc.Content = content;
				tc.Insert();
				Response.Redirect("TradeManage.aspx?type="+lblTypeHidden.Text);
			}			
		}
	}
}
