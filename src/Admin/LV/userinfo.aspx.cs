/*
 * Lets the logged-in user change their own password. Panel1 shows the account and Panel2 the
 * change form, and the buttons swap their visibility. A change is accepted only when the old
 * password, hashed with UserMd5, equals Session["userPwd"]. RoleManager.UpdataUser then saves the
 * new hash with the current name and type, and the session value is replaced so that a later
 * change is checked against the new password.
 */
namespace FenlaBex.Admin.LV
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Security.Cryptography;
	using System.Text;
	using FenlaBex.Business.LV.Operation;

	/// <summary>
	///		userinfo 的摘要说明。
	/// </summary>
	public class userinfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtPwd;
		protected System.Web.UI.WebControls.TextBox txtSurePwd;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvPwd;
		protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.Button btnChangePwd;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.TextBox txtOldPwd;
		protected System.Web.UI.WebControls.Button btnSurePwd;
		protected System.Web.UI.WebControls.Button btnCancelPwd;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.Panel Panel1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"]==null)
				Response.Redirect("login.aspx");
			if (!Page.IsPostBack)
			{
				// Both name labels are filled only on the first request and kept by view state
				// afterwards; lblUserName also supplies the name that btnSurePwd writes back.
				this.lblUserName.Text=Session["UserRole"].ToString(); 
				this.Label1.Text = Session["UserRole"].ToString();
				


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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnChangePwd.Click += new System.EventHandler(this.btnChangePwd_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnSurePwd.Click += new System.EventHandler(this.btnSurePwd_Click);
			this.btnCancelPwd.Click += new System.EventHandler(this.btnCancelPwd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnChangePwd_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible = true;
			Panel1.Visible = false;
		}

		private void btnSurePwd_Click(object sender, System.EventArgs e)
		{
			// Type and userId come from the session and are written back unchanged with the new
			// password, so both must hold integer strings.
			string strType=Session["Type"].ToString();
			int userId=Convert.ToInt32(Session["userId"].ToString());
			// The comparison is ordinal and case-sensitive against the stored text, so the old
			// password has to go through the same UserMd5 steps to match.
			if(UserMd5(txtOldPwd.Text)==Session["userPwd"].ToString())
			{
				RoleManager roleManager=new RoleManager();
			
				string txtpwd=txtPwd.Text;
				txtpwd=UserMd5(txtpwd);
		
				roleManager.UpdataUser(userId ,lblUserName.Text,txtpwd ,Convert.ToInt32(strType));
				Response.Write("<script>alert('修改成功')</script>"); 
				// Updating the session means a second change in the same session is checked
				// against the password just saved.
				Session["userPwd"] = txtpwd;
				Panel1.Visible=true;
				Panel2.Visible=false;
			}
			else
				Response.Write("<script>alert('原密码输入有误!')</script>"); 
			
		}

		private void btnCancelPwd_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible = false;
			Panel1.Visible = true;
		}

		/// <summary>
		/// Uses the same steps as manaInfo.UserMd5, so both pages produce identical text for a
		/// password: unpadded uppercase hex of the MD5 of the UTF-8 bytes, where a byte 0x05 adds
		/// the single character "5".
		/// </summary>
		public static string UserMd5( string str)
		{
			string cl = str;     //要加密的内容：MD5       
			
			string pwd="";    //初始定义空字符串变量pwd，用来保存加密后的字符串结果            
			
			System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create ();  //定义MD5实例             
			
			byte[] s =md5.ComputeHash (System.Text.Encoding.UTF8.GetBytes (cl));  //cl内容的utf格式进行加密            
			
			for(int i=0;i<s.Length;i++)       //循环s的长度           
			{            
				pwd=pwd+s[i].ToString("X"); //将字节型变量进行格式化,并将结果赋回 变量pwd，直到循环结束,将每次结果存入pwd            
			}
			
			return pwd ;
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Leaves without saving and returns to the index page one folder up.
			Response.Redirect("../index.aspx");
		}
	}
}
