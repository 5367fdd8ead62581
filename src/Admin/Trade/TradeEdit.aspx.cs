/*
 * Admin page that edits an existing trade record identified by the id and type query parameters.
 * The first load sets the heading from the type, stores the id in lblid and fills the form from
 * TradeClass.FetchTypicTradeInfo. On save, the form is copied into a TradeClass carrying that id
 * and Update is called. The user is then sent back to TradeManage.aspx with the type read again
 * from the request URL.
 */
using System;
using System.ComponentModel;
using System.Data;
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
	/// TradeEdit 的摘要说明。
	/// </summary>
	public class TradeEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected System.Web.UI.WebControls.Label lblid;
		protected CuteEditor.Editor EditorContent;
		protected System.Web.UI.WebControls.Label lblPlace;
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
			if (!this.IsPostBack) 
			{   
				try
				{
					
					string type = Request.QueryString["type"].Trim();
					if(type=="0")
						lblPlace.Text = "国内贸易往来内容编辑";
					else
						lblPlace.Text = "国际贸易往来内容编辑";

					// ToString on a missing id throws. The catch turns this into an alert and the
					// form stays empty.
					string id = Request.QueryString["id"].ToString();
                    
					TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");
					// lblid keeps the id in view state so cmdSave_Click can read it on postback.
					lblid.Text = id;
					BindToPage(id);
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
		private void BindToPage(string id)
		{
			TradeClass tc = new TradeClass();
			tc.ID = Convert.ToInt32(id);
			// The first row is taken unconditionally. If no record matches, Rows[0] throws and the
			// error reaches the alert in Page_Load.
			DataRow dr = tc.FetchTypicTradeInfo("typicinfo").Rows[0];

			// ItemArray.Length is the column count, so this tests that the row has columns, not
			// that a record was found.
			if(dr.ItemArray.Length>0)
			{
				txtTitle.Text = dr["Title"].ToString().Trim() ;
				txtFrom.Text = dr["Source"].ToString().Trim() ;
				// The Time column is cast directly to DateTime, so a DBNull value throws
				// InvalidCastException.
				TxtEnterTime.Text = ((DateTime)dr["Time"]).ToString("yyyy-MM-dd") ;
				EditorContent.Text = dr["Content"].ToString() ;


			}
		}

		/// <summary>
		/// 执行保存
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if(EditorContent.Text.Trim().Equals(""))
			{
				Page.RegisterStartupScript("SetFocus","<script>alert('请输入内容');</script>");
			}
			else
			{
				TradeClass tc = new TradeClass();
				tc.ID = Convert.ToInt32(lblid.Text);
				tc.Title = txtTitle.Text;
				tc.Source = txtFrom.Text;
				tc.Time = Convert.ToDateTime(TxtEnterTime.Text);
				tc.Content = EditorContent.Text;
				tc.Update();
				// The type is taken from the query string again rather than from a label, so this
				// depends on the postback still carrying the original URL parameters.
				Response.Redirect("TradeManage.aspx?type="+Request.QueryString["type"].Trim());
			}
		}
	}
}
