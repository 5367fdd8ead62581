/*
 * Runs a pop-up dialog that adds a child type under the parent named in the query string.
 * Page_Load rejects requests without a session role and, on first load, shows the parent name,
 * hooks a client check onto the add button and focuses the name box. On postback, Button1_Click
 * builds an OperateCommonType for the session edition, checks the name under CT_ParentID, adds the
 * type, then closes the dialog and reloads the opener. Button2 only closes the window.
 */
namespace FenlaBex.Admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		CommonTypeAdd 的摘要说明。
	/// </summary>
    public class CommonTypeAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		/// <summary>
		/// Holds the new child type name; it is trimmed before the availability check and the
		/// insert.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox2;
		/// <summary>
		/// Text passed trimmed as the third argument of AddNewCommonType.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included; Response.End stops the page, so no
			// handler runs without a session role.
			if(Session["UserRole"]==null)
			{
				Response.Write("<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
				Response.End();
			}
			if(!IsPostBack)//首次打开
			{
				
				//获取URL参数中的本子类的父类名称
				this.TextBox1.Text=   Request["CT_ParentName"].Trim();
				//为"添加"按钮添加客户端检测
				Button1.Attributes.Add("onclick","javascript: return Button1_Click()");

				Page.RegisterStartupScript("sf","<script language = 'javascript'>document.getElementById('TextBox2').focus();</script>");
			}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Both the check and the insert use the same CT_ParentID, so the name is tested in the
		/// scope where it will be added.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//新增一个子类

			FenlaBex.Business.OperateCommonType oct=new FenlaBex.Business.OperateCommonType(int.Parse(Session["edition_value"].ToString()));

			//判断类名是否已经有同名的存在,若有，则提示用户换用别的类名
			if(!oct.IsTypeNameAvailable(Request["CT_ParentID"].Trim(),this.TextBox2.Text.Trim(),true))
			{
				// The dialog stays open with this message, so the user can change the name and
				// submit again.
				this.Label2.Text="该类名已存在，请换用别的类名后重试!";
				return;
			}

			//调用AddNewCommonType，新增一子类。

			if(!oct.AddNewCommonType(Request["CT_ParentID"].Trim(),this.TextBox2.Text.Trim(),this.TextBox3.Text.Trim()))
			{
				Response.Write("<script>alert('未能成功添加新类别，请稍后重试!');</script>");
				return;
			}
			
			// Clears a conflict message left by an earlier attempt before the window closes.
			this.Label2.Text="";

			//成功添加后关闭对话框，并重载父窗口

			Response.Write("<script language='javascript'>window.close();window.opener.location.reload();</script>");

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>self.close();</script>");
		}
	}
}
