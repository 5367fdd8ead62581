/*
 * Registration form whose btnSure_Click stores the validated fields, keeps the member name in
 * session under "MebName" and leaves the page. cvdExist blocks names that
 * CustomerValidator.JudgeMebExist already knows. Control names and all server logic match
 * MebLogin, so changing one page generally means making the same change in the other.
 */
namespace FenlaBex.WebForm
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using FenlaBex.Business.LV.Operation;

	/// <summary>
	/// English counterpart of MebLogin. It stores members through the same MebManager call and
	/// redirects to regOK_e.aspx.
	/// </summary>
	public class MebLogin_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvNotNull;
		protected System.Web.UI.WebControls.CustomValidator cvdExist;
		protected System.Web.UI.WebControls.TextBox txtPwd;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvPwdNotNull;
		protected System.Web.UI.WebControls.TextBox txtPwdSure;
		protected System.Web.UI.WebControls.CompareValidator cvdCompare;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator revEmail;
		protected System.Web.UI.WebControls.TextBox txtRealName;
		protected System.Web.UI.WebControls.RadioButton rbtnBoy;
		protected System.Web.UI.WebControls.RadioButton rbtnGirl;
		protected System.Web.UI.WebControls.TextBox txtCompany;
		protected System.Web.UI.WebControls.TextBox txtCompanyAddr;
		protected System.Web.UI.WebControls.TextBox txtPostCode;
		protected System.Web.UI.WebControls.RegularExpressionValidator revPostCode;
		protected System.Web.UI.WebControls.TextBox txtTell;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtFax;
		protected System.Web.UI.WebControls.TextBox txtRemark;
		protected System.Web.UI.WebControls.Button btnSure;
		protected System.Web.UI.WebControls.TextBox txtMebName;
		protected System.Web.UI.WebControls.Button btnCancel;
	
		private void Page_Load(object sender, System.EventArgs e){}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		/// <summary>
		/// For btnSure, Click is raised after page validation, so cvdExist's result is already part
		/// of IsValid when btnSure_Click runs.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cvdExist.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cvdExist_ServerValidate);
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Invalid input stores nothing; a postback from btnCancel also stores nothing, since
			// no server handler is wired to it.
			if(IsValid)
			{
				Session.Timeout =60;
				string mebName = txtMebName.Text;
				string pwd = txtPwd.Text;
				string email = txtEmail.Text;
				string realName = txtRealName.Text;
				bool sex =true;
				string company = txtCompany.Text;
				string companyAddr = txtCompanyAddr.Text;
				string postCode = txtPostCode.Text ;
				string tel = txtTell.Text;
				string fax = txtFax.Text;
				string remark = txtRemark.Text;
                 
                // The gender flag comes from rbtnBoy alone: checked gives true, and anything else
                // gives false, including when neither button is checked.
                if (rbtnBoy.Checked == false)					 
					sex =false ;

				MebManager mebManager = new MebManager();
				mebManager.InsertMebMessage(mebName, pwd, email, realName,sex,company,companyAddr,postCode,tel,fax,remark);
  
				// The name is stored unencoded under the same session key that MebLogin uses.
				Session["MebName"] = mebName;

				Session.Timeout =60;
				// Server.UrlEncode runs before the quotes are added, so "a&b" becomes
				// mebName='a%26b'; Response.Redirect(string) ends the response here.
				Response.Redirect("regOK_e.aspx?mebName='" + Server.UrlEncode(mebName) + "'");	 
			}
		}

		private void cvdExist_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// args.Value is the text of cvdExist's target control. When JudgeMebExist returns
			// true, the name counts as taken and the form is invalid.
			string name = args.Value;

			if(CustomerValidator.JudgeMebExist(name))
			{
				args.IsValid = false;
			}
			else
				args.IsValid = true;
		}
	}
}
