/*
 * Shows one JianLi record, chosen by the JL_ID query value, and lets the administrator delete it
 * or set its status to 0, 1 or 2. Page_Load fills the boxes through BindPanel and preselects a
 * status radio button from the JL_Static value that the list page sends. After either action the
 * popup reloads the page that opened it and then closes, so that page shows the change.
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
	/// JianLiManag 的摘要说明。
	/// </summary>
	public class JianLiManag : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtHan;
		protected System.Web.UI.WebControls.TextBox txtZhengZhi;
		protected System.Web.UI.WebControls.TextBox txtBirth;
		protected System.Web.UI.WebControls.TextBox txtSchool;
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
		protected System.Web.UI.WebControls.Button btnSure;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.RadioButton RadioButton3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlForm Form2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null)
				Response.Redirect("login.aspx");
			// Binding and preselection run only on the first request, so a status picked before
			// Button1 is posted is not reset.
			if(!this.Page.IsPostBack)
			{			
				this.BindPanel();

				//简历状态从网址中读出
				String curStatic = Request.QueryString["JL_Static"];
				
				//将简历状态标明
				if(curStatic == "0" )
				{
					this.RadioButton1.Checked = true;
				}
				else if(curStatic == "1")
				{
					this.RadioButton2.Checked = true;
				}
				else
				{
					this.RadioButton3.Checked = true;
				}

					
			}
			
			//给需要增加事件的控件添加事件
			btnSure.Attributes.Add ( "onclick" , "return confirm('确定要删除该简历吗?');" );
		}

		private void BindPanel()
		{
			//先绑定个人简历
			String sendValue = Request.QueryString["JL_ID"];
			// A missing JL_ID becomes 0 through Convert.ToInt32 on null, while non-numeric text
			// throws FormatException.
			int JL_ID = Convert.ToInt32(sendValue);
			
			EmployerManager objEmployerManager = new EmployerManager();
			// Only the first row of the first table is read; an ID with no row makes Rows[0]
			// throw.
			DataSet MySet = objEmployerManager.FetchJianLiDetail( JL_ID );

			txtName.Text= MySet.Tables[0].Rows[0]["JL_Name"].ToString();
			String curName = MySet.Tables[0].Rows[0]["JL_Name"].ToString();
			txtHan.Text = MySet.Tables[0].Rows[0]["JL_Nation"].ToString();
			// JL_Sex must read True or False; sex is shown in a label rather than an editable box.
			if(Convert.ToBoolean(MySet.Tables[0].Rows[0]["JL_Sex"].ToString()))
			{
				Label1.Text = "男";
			}
			else
			{
				Label1.Text = "女";
			}
			txtZhengZhi.Text = MySet.Tables[0].Rows[0]["JL_Feature"].ToString();
			// The birthday and the other fields show whatever text ToString gives for the stored
			// value.
			txtBirth.Text = MySet.Tables[0].Rows[0]["JL_BirthDay"].ToString();
			txtSchool.Text = MySet.Tables[0].Rows[0]["JL_School"].ToString();
			txtDegree.Text = MySet.Tables[0].Rows[0]["JL_Degree"].ToString();
			txtStudy.Text = MySet.Tables[0].Rows[0]["JL_Subject"].ToString();
			txtGraduateTime.Text = MySet.Tables[0].Rows[0]["JL_GraduTime"].ToString();
			txtMethod.Text = MySet.Tables[0].Rows[0]["JL_Method"].ToString();
			txtForeign.Text = MySet.Tables[0].Rows[0]["JL_ForeignLan"].ToString();
			txtForeignDegree.Text = MySet.Tables[0].Rows[0]["JL_ForeignSkill"].ToString();
			txtSpoken.Text = MySet.Tables[0].Rows[0]["JL_Spoken"].ToString();
			txtLaoJia.Text = MySet.Tables[0].Rows[0]["JL_Home"].ToString();
			txtTell.Text = MySet.Tables[0].Rows[0]["JL_Tell"].ToString();
			txtFax.Text = MySet.Tables[0].Rows[0]["JL_Fax"].ToString();
			txtEmail.Text = MySet.Tables[0].Rows[0]["JL_Email"].ToString();
			txtPostCode.Text = MySet.Tables[0].Rows[0]["JL_PostCode"].ToString();
			txtAddr.Text = MySet.Tables[0].Rows[0]["JL_Addr"].ToString();
			txtStudeProcess.Text = MySet.Tables[0].Rows[0]["JL_StudyPro"].ToString();
			txtIntroduce.Text = MySet.Tables[0].Rows[0]["JL_Introduce"].ToString();
			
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The ID is read again from the query string, which is still present on postback.
			String sendValue = Request.QueryString["JL_ID"];
			int JL_ID = Convert.ToInt32(sendValue);
			
			EmployerManager objEmployerManager = new EmployerManager();
			objEmployerManager.deleteEmployer(JL_ID);
			
			// Setting the opener's location to itself reloads the list page, and the popup then
			// closes.
			Response.Write("<script language=JavaScript>opener.location.href=opener.location.href;opener=null;window.close();</script>");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			String sendValue = Request.QueryString["JL_ID"];
			int JL_ID = Convert.ToInt32(sendValue);

			EmployerManager objEmployerManager = new EmployerManager();
			//对单选按钮状态的修改
			if(this.RadioButton1.Checked == true)
			{
				objEmployerManager.updateEmployerStatic(JL_ID , 0);
			}
			else if(this.RadioButton2.Checked == true)
			{
				objEmployerManager.updateEmployerStatic(JL_ID , 1);
			}
			else
			{
				objEmployerManager.updateEmployerStatic(JL_ID , 2);
			}

			// This is the same reload-and-close step as after a deletion.
			Response.Write("<script language=JavaScript>opener.location.href=opener.location.href;opener=null;window.close();</script>");

		}

	}
}
