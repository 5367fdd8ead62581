/*
 * Form that collects a person's details and inserts them as one record through
 * EmployerManager.InsertEmployer. Page_Load attaches a client calendar() call to the focus event
 * of the birth and graduation date boxes on every request. Submitting does nothing unless the page
 * validators pass. On success the values are read straight from the text boxes, the submission
 * date is added, an alert is written and the form is cleared. Cancel only clears the fields.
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
	/// JianLiInfo 的摘要说明。
	/// </summary>
	public class JianLiInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtHan;
		protected System.Web.UI.WebControls.TextBox txtZhengZhi;
		protected System.Web.UI.WebControls.TextBox txtBirth;
		protected System.Web.UI.WebControls.TextBox txtDegree;
		protected System.Web.UI.WebControls.TextBox txtStudy;
		protected System.Web.UI.WebControls.TextBox txtGraduateTime;
		protected System.Web.UI.WebControls.TextBox txtMethod;
		protected System.Web.UI.WebControls.TextBox txtForeign;
		protected System.Web.UI.WebControls.TextBox txtForeignDegree;
		protected System.Web.UI.WebControls.TextBox txtSpoken;
		protected System.Web.UI.WebControls.TextBox txtLaoJia;
		protected System.Web.UI.WebControls.TextBox txtTell;
		protected System.Web.UI.WebControls.TextBox txtFax;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtPostCode;
		protected System.Web.UI.WebControls.TextBox txtAddr;
		protected System.Web.UI.WebControls.TextBox txtStudeProcess;
		protected System.Web.UI.WebControls.TextBox txtIntroduce;
		protected System.Web.UI.WebControls.TextBox txtSchool;
		protected System.Web.UI.WebControls.Button btnSure;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.RadioButton rbtBoy;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.RadioButton rbtnGirl;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// calendar() is a client function the page's own script must define.
			this.txtBirth.Attributes.Add("onfocus", "javascript:calendar();");
			this.txtGraduateTime.Attributes.Add("onfocus", "javascript:calendar();");
		}

		/// <summary>
		/// Empties every text box but leaves the radio buttons as they are, so the chosen sex
		/// carries over to the next entry.
		/// </summary>
		private void Clear()
		{
			txtName.Text="";
			txtHan.Text="";
			txtZhengZhi.Text="";
			txtBirth.Text="";
			txtSchool.Text="";
			txtDegree.Text="";
			txtStudy.Text="";
			txtGraduateTime.Text="";
			txtMethod.Text="";
			txtForeign.Text="";
			txtForeignDegree.Text="";
			txtSpoken.Text="";
			txtLaoJia.Text="";
			txtTell.Text="";
			txtFax.Text="";
			txtEmail.Text="";
			txtPostCode.Text="";
			txtAddr.Text="";
			txtStudeProcess.Text="";
			txtIntroduce.Text="";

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
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// IsValid reflects the validators run for this postback; when any fails nothing is
			// saved and the typed values stay for correction.
			if(IsValid)
			{
				string empName=txtName.Text;
				// True only when rbtBoy is checked, so any other state, including neither button
				// checked, gives false.
				bool empSex=true;
				if (this.rbtBoy.Checked==false)
					empSex=false;
				string empNation=txtHan.Text;
				string empPolitics=txtZhengZhi.Text;
				string empBirth=txtBirth.Text;
				string empSchool=txtSchool.Text;
				string empDegree=txtDegree.Text;
				string empStudy=txtStudy.Text;
				string empGraduated=txtGraduateTime.Text;
				string empComput=txtMethod.Text;
				string empForeign=txtForeign.Text;
				string empForeignDegree=txtForeignDegree.Text;
				string empForPublicly=txtSpoken.Text;
				string empNative=txtLaoJia.Text;
				string empTell=txtTell.Text;
				string empFax=txtFax.Text;
				string empEamil=txtEmail.Text;
				string empPostal=txtPostCode.Text;
				string empAddr=txtAddr.Text;
				string empStudePro=txtStudeProcess.Text;
				string empIntroduc=txtIntroduce.Text;

				EmployerManager manage=new EmployerManager();
				// Submission date as a short date string in the server's current culture, passed
				// as the last InsertEmployer argument.
				DateTime nowTime=DateTime.Now;
				string timenow=nowTime.ToShortDateString();
				// Arguments are positional, so their order must match InsertEmployer's parameter
				// list; the birth and graduation dates go in as typed text, not parsed.
				manage.InsertEmployer(empName,empSex,empNation,empPolitics,empBirth,empSchool,empDegree,empStudy
					,empGraduated,empComput,empForeign,empForeignDegree,empForPublicly,empNative,empTell,empFax,empEamil
					,empPostal,empAddr,empStudePro,empIntroduc,timenow);
				// The alert script is written ahead of the page output, and Clear runs afterwards
				// so the re-rendered form comes back empty.
				Response.Write("<script>alert(\"提交成功！\")</script>");
				Clear();
				
			}
		}

		/// <summary>
		/// Resets the fields without saving anything.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		   Clear();
			
		}
	}
}
