/*
 * Lists Meb records in a list box and lets a logged-in user add or delete one, or open an edit
 * window for one, all through MebManager. Each change calls the business layer and then rebinds
 * the whole list from a fresh GetMeb result, so after any action the list matches the database.
 * Adding goes through the cvdExist custom validator, which rejects a name that
 * CustomerValidator.JudgeMebExist reports as already present.
 */
namespace FenlaBex.Admin.LV
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using FenlaBex.Business.LV.Operation;


	/// <summary>
	///		MebManagement 的摘要说明。
	/// </summary>
	public class MebManagement : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ListBox UserList;
		protected System.Web.UI.WebControls.ImageButton deleteBtn;
		protected System.Web.UI.WebControls.ImageButton btnEdit;
		protected System.Web.UI.WebControls.TextBox txtAddMeb;
		protected System.Web.UI.WebControls.Button btnAddMeb;
		protected System.Web.UI.WebControls.CustomValidator cvdExist;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without a UserRole in session the request goes to the login page; Response.Redirect
			// ends the response, so nothing below runs.
			if(Session["UserRole"] == null)
				Response.Redirect("login.aspx");
			if (!Page.IsPostBack)
			{				
				// Bind only on the first request; on postback the items come back from view state,
				// which keeps the user's selection for the button handlers.
				BindMebData(); 
			}

			// The confirm prompt is attached on every request, so the delete button always asks
			// before posting back.
			deleteBtn.Attributes.Add("onclick","return confirm('你确定要删除所选择的用户吗?');");  
		}//---Page_Load

		private void BindMebData()
		{
			//清除绑定过的数据
			UserList.Items.Clear();
			//实例化MebManager对象
			MebManager mebManager=new MebManager();
			
			//绑定DataSet等。			
			DataSet ds=mebManager.GetMeb();

			//将要绑定的内容指定给DataSource
			UserList.DataSource=ds;
			// Items show Meb_Name and carry Meb_ID as their value, but the handlers below pass the
			// item text, not the value, to MebManager and EditMeb.aspx.
			UserList.DataTextField="Meb_Name";
			UserList.DataValueField="Meb_ID";

			UserList.DataBind();

		}//---BindMebData

		
		#region 服务器代码
		protected override void OnInit(EventArgs e)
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
			this.btnEdit.Click += new System.Web.UI.ImageClickEventHandler(this.btnEdit_Click);
			this.deleteBtn.Click += new System.Web.UI.ImageClickEventHandler(this.deleteBtn_Click);
			this.btnAddMeb.Click += new System.EventHandler(this.btnAddMeb_Click);
			this.cvdExist.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cvdExist_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnEdit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(UserList.SelectedIndex>-1)
			{
				string sendMeb=UserList.SelectedItem.Text;
				string temp=Server.UrlEncode(sendMeb);
				// The name is URL-encoded so spaces and non-ASCII characters reach EditMeb.aspx
				// intact; the written script opens that page in a separate browser window.
				Response.Write("<script language=JavaScript>window.open('EditMeb.aspx?sendMeb="+temp+"','newwindow','height=610,width=500,  top=10, left=100,toolbar=no, menubar=no,scrollbars=yes, resizable=no, loca tion=no,status=no');</script>");
			}
			else
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");

		}

		private void deleteBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(UserList.SelectedIndex>-1)
			{
				string dString=UserList.SelectedItem.Text;
				MebManager deleteMeb=new MebManager();
				// DeleteMeb receives the displayed name, and the rebind afterwards removes the
				// entry from the list.
				deleteMeb.DeleteMeb(dString);
				BindMebData();
			}
			else
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");
        
		}

		private void btnAddMeb_Click(object sender, System.EventArgs e)
		{
			if(this.IsValid)
			{
				string mName=txtAddMeb.Text.Trim();
				// A custom validator does not run on empty text by default, so an empty or
				// all-space name passes IsValid and is caught here instead.
				if(mName=="")
					Response.Write("<script>alert(\"请输入用户名！\")</script>");
				else
				{
					MebManager meb=new MebManager();
					meb.InsertMeb(mName);
					BindMebData();
				}
			}
		}

		private void cvdExist_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string mName = args.Value;
			// args.Value is the text of the validated control; when JudgeMebExist returns true the
			// input is marked invalid and btnAddMeb_Click skips the insert.
			if(CustomerValidator.JudgeMebExist(mName))
				args.IsValid =  false ;
			else
				args.IsValid = true;
		}

	}
}
