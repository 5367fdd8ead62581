/*
 * Shows one member's record in text boxes and sex radio buttons, and lets an administrator unlock
 * the boxes, save them through MebManager.UpdataMeb, discard edits, or reset the password. The
 * record is looked up by the URL-decoded sendMeb query value. Every action handler calls
 * BindToText again, so the form shows what FetchMeb returns after the action, and ChangeStatic
 * then locks the boxes again. Requests without a UserRole session value are redirected to the
 * login page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business.LV.Operation;


namespace FenlaBex.Admin.LV
{
	/// <summary>
	/// EditMeb 的摘要说明。
	/// </summary>
	public class EditMeb : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnEdit;
		protected System.Web.UI.WebControls.Button btnSure;
		protected System.Web.UI.HtmlControls.HtmlInputText Password;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton girl;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton boy;
		protected System.Web.UI.WebControls.Button btnReSet;
		protected System.Web.UI.HtmlControls.HtmlInputText txtMebName;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.TextBox realName;
		protected System.Web.UI.WebControls.TextBox companyName;
		protected System.Web.UI.WebControls.TextBox companyAddr;
		protected System.Web.UI.WebControls.TextBox postCode;
		protected System.Web.UI.WebControls.TextBox tell;
		protected System.Web.UI.WebControls.TextBox fax;
		protected System.Web.UI.WebControls.TextBox remark;
		protected System.Web.UI.WebControls.Button btnCancel;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null)
				Response.Redirect("login.aspx");
			// Binding only on the first request keeps posted-back edits from being overwritten
			// before btnSure_Click reads them.
			if(!this.Page.IsPostBack)
			{
				//从网址中读出发送值
				BindToText();
			}

			//给需要增加事件的控件添加事件
			btnReSet.Attributes.Add ( "onclick" , "return confirm('确认重置吗?')" );

		}

		/// <summary>
		/// Fills the controls from the first row of the first table that FetchMeb returns; a name
		/// with no row makes the Rows[0] access throw.
		/// </summary>
		private void BindToText()
		{
			//从网址中读出发送值
			String sendMeb=Request.QueryString["sendMeb"].ToString();
			String MebName =  Server.UrlDecode(sendMeb);

			MebManager objMebManager=new MebManager();
			DataSet MySet=objMebManager.FetchMeb( MebName );

			//赋值
			txtMebName.Value= MySet.Tables[0].Rows[0]["Meb_Name"].ToString();
			Email.Text = MySet.Tables[0].Rows[0]["Meb_Email"].ToString();
			realName.Text = MySet.Tables[0].Rows[0]["Meb_RealName"].ToString();
			companyName.Text =MySet.Tables[0].Rows[0]["Meb_Company"].ToString();
			companyAddr.Text = MySet.Tables[0].Rows[0]["Meb_CompanyAddr"].ToString();
			postCode.Text = MySet.Tables[0].Rows[0]["Meb_PostCode"].ToString();
			tell.Text =   MySet.Tables[0].Rows[0]["Meb_Tell"].ToString();
			fax.Text = MySet.Tables[0].Rows[0]["Meb_Fax"].ToString();
			remark.Text = MySet.Tables[0].Rows[0]["Meb_Remark"].ToString();


			//赋值
			if (Convert.ToBoolean (MySet.Tables[0].Rows[0]["Meb_Sex"].ToString()))
			{
				girl.Checked = false;
				boy.Checked = true;
			}
			else
			{
				boy.Checked = false;
				girl.Checked= true;
			}
		}

		/// <summary>
		/// Locks the boxes and shows btnEdit again; hiding btnSure and btnCancel is left to the
		/// callers.
		/// </summary>
		private void ChangeStatic()
		{
			this.btnEdit.Visible = true;
			Email.ReadOnly = true;
			realName.ReadOnly = true;
			Email.ReadOnly = true;
			companyName.ReadOnly = true;
			companyAddr.ReadOnly = true;
			tell.ReadOnly = true;
			postCode.ReadOnly = true;
			fax.ReadOnly = true;
			remark.ReadOnly = true;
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
			this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Unlocks the boxes that ChangeStatic locks and swaps the edit button for save and cancel;
		/// txtMebName is not among them, so the name sent to UpdataMeb is the one loaded.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			Email.ReadOnly = false;
			realName.ReadOnly = false;
			Email.ReadOnly = false;
			companyName.ReadOnly = false;
			companyAddr.ReadOnly = false;
			tell.ReadOnly = false;
			postCode.ReadOnly = false;
			fax.ReadOnly = false;
			remark.ReadOnly = false;

			btnCancel.Visible = true;
			btnSure.Visible = true;
			btnEdit.Visible = false;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Rebinding first discards whatever was typed, then the buttons return to the viewing
			// layout.
			BindToText();
			btnSure.Visible = false;
			btnCancel.Visible = false;
			ChangeStatic();

		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			String Name = txtMebName.Value;
			String MebEmail = Email.Text;
			String RealName = realName.Text;
			Boolean Sex= true;
			String CompanyName = companyName.Text;
			String CompanyAddr = companyAddr.Text;
			String PostCode = postCode.Text;
			String Tell = tell.Text;
			String Fax = fax.Text;
			String Remark = remark.Text;

			// Sex starts as true and becomes false only when boy is unchecked, matching the
			// boy-for-true mapping in BindToText.
			if(boy.Checked == false)
			{
				Sex =false;
			}
			
			MebManager objMebManager = new MebManager();
			objMebManager.UpdataMeb( Name , MebEmail , RealName , Sex , CompanyName , CompanyAddr , PostCode , Tell , Fax , Remark);

			Response.Write("<script>alert(\"修改成功！\")</script>");

			// Rebinding after the update shows the values as stored, not as typed.
			BindToText();
			btnEdit.Visible = true;
			btnSure.Visible = false;
			btnCancel.Visible = false;
			ChangeStatic();

		
		}

		private void btnReSet_Click(object sender, System.EventArgs e)
		{
			//会员名
			String Name = txtMebName.Value;
			MebManager objMebManager = new MebManager();
			// UpdataMebPwd returns the new password, which is shown in a browser alert; the script
			// added in Page_Load asks for confirmation before this postback runs.
			String NewPwd = objMebManager.UpdataMebPwd ( Name );
			Response.Write ("<script>alert(\"重置成功,新密码为" + NewPwd + "！\")</script>");
			BindToText();
		}
	}
}
