/*
 * Manages accounts in the Admin table. A DataGrid lists the accounts with paging, inline editing
 * of name and password, and deletion, and a side panel handles each account's permissions and
 * type. Only session Type 1 or 2 may use the page; Type 2 sees every account through FetchRoles,
 * and any other Type sees FetchRolesMana for its own userId. Every change goes through RoleManager
 * or AuthorizationManager and is followed by a rebind, so both grids reflect the database.
 * Passwords are stored as the hex text from UserMd5, which uses the same steps as
 * userinfo.UserMd5.
 */
namespace FenlaBex.Admin.LV
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using System.Data.SqlClient;
	using FenlaBex.Business.LV.Operation;

	/// <summary>
	///		manaInfo 的摘要说明。
	/// </summary>
	public class manaInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblHidden;
		protected System.Web.UI.WebControls.Label lblUserId;
		protected System.Web.UI.WebControls.DataGrid DgRoles;
		protected System.Web.UI.WebControls.TextBox txtRoleName;
		protected System.Web.UI.WebControls.TextBox txtPwd;
		protected System.Web.UI.WebControls.TextBox txtCPwd;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtnUnViewPaneAdd;
		protected System.Web.UI.WebControls.Panel PanelRoleAdd;
		protected System.Web.UI.WebControls.Label lblRole;
		/// <summary>
		/// Holds the User_Id of the account whose permission panel is open. It is hidden, but its
		/// Text persists in view state across postbacks, and that is how Button2, dgAuth deletion
		/// and addToManag know the target account.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblAuthUserId;
		protected System.Web.UI.WebControls.DropDownList ddlAuth;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid dgAuth;
		protected System.Web.UI.WebControls.Button BtnCancel;
		protected System.Web.UI.WebControls.Button btnAddUser;
		protected System.Web.UI.WebControls.RadioButton rdbType1;
		protected System.Web.UI.WebControls.RadioButton rbtType2;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CompareValidator cvdSure;
		protected System.Web.UI.WebControls.Button addToManag;
		protected System.Web.UI.WebControls.CustomValidator cvlUserExist;
		protected System.Web.UI.WebControls.RadioButton rbtType3;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		/// <summary>
		/// Holds the type radio buttons; it is shown only through btnChangeClass, which
		/// AuthoManager makes visible for Type 2 sessions only.
		/// </summary>
		protected Panel Panel1;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.RadioButton RadioButton3;
		protected System.Web.UI.WebControls.Button btnChangeClass;
		protected System.Web.UI.WebControls.Button btnCancelClass;
		/// <summary>
		/// Shows the type label of the selected account, copied from grid cell 5 after
		/// BindToDgRoles has replaced the type code with its text.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblClass;
		/// <summary>
		/// Permission panel opened by the authmana grid command and closed by BtnCancel or after a
		/// type change.
		/// </summary>
		protected System.Web.UI.WebControls.Panel PanelShow;
	
		#region Server 事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["UserRole"]==null)
				Response.Redirect("login.aspx");
			if (!Page.IsPostBack)
			{
				// The grid is bound on the first load only; after that each handler rebinds once
				// its change is made.
				BindToDgRoles();
			}
			// This check runs after the first bind, but Response.End stops the page before it
			// renders, so the browser receives only the written message.
			if(Session["Type"].ToString()!="1"&&Session["Type"].ToString()!="2")
			{
				Response.Write("<font color=red>您现在的帐号不是主管或管理员身份，没有权限查看此页面,请</font><a href='../index.aspx'>返回</a>");
				Page.Response.End();
			}
		
		}//---Page_Load

		
		#endregion

	    
		#region 绑定 初始化
		
		/// <summary>
		/// Picks the data source by session Type and binds with User_Id as the data key, which
		/// later handlers read back through DataKeys. Rows must have at least ten cells, because
		/// the loop reads cell 9 as the account's type code and overwrites cell 5 with its label:
		/// "1" gives 主管, "2" gives 管理员, and anything else, for example "0", gives 一般用户.
		/// </summary>
		private void BindToDgRoles()
		{	
			//实例化管理员角色管理类
			RoleManager roleManager=new RoleManager();

			if(Session["Type"].ToString()=="2") 
			{
				
				DgRoles.DataSource=roleManager.FetchRoles();
				DgRoles.DataKeyField="User_Id";
				DgRoles.DataBind();

			}
			else
			{
				// Every Type other than 2 takes this branch, so Session["userId"] must hold an
				// integer string or Convert throws.
				int userId=Convert.ToInt32(Session["userId"].ToString());
							
				DgRoles.DataSource=roleManager.FetchRolesMana(userId);
				DgRoles.DataKeyField="User_Id";
				DgRoles.DataBind();
			}

			// The loop runs after DataBind and ItemDataBound, so it changes only the rendered
			// rows, not the data source.
			for ( int i=0 ; i<DgRoles.Items.Count ; i++ )
			{
				if (DgRoles.Items[i].Cells[9].Text=="1")
					DgRoles.Items[i].Cells[5].Text="主管";
				else if(DgRoles.Items[i].Cells[9].Text=="2")
					DgRoles.Items[i].Cells[5].Text="管理员";
				else
					DgRoles.Items[i].Cells[5].Text="一般用户";
			}//---for
		}//---BindToDgRoles

		#endregion

		
		#region 数据集添加 更新 删除

		private void DgRoles_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Setting EditItemIndex and rebinding renders this row with edit controls, which
			// ItemDataBound then fills in.
			DgRoles.EditItemIndex=e.Item.ItemIndex;
			BindToDgRoles();
		}//----DgRoles_EditCommand

		private void DgRoles_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// An index of -1 takes every row out of edit mode.
			DgRoles.EditItemIndex=-1;
			BindToDgRoles();
		}//----DgRoles_CancelCommand

		private void DgRoles_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string dgUserId=DgRoles.DataKeys[e.Item.ItemIndex].ToString();
			
			string txtModifyInf;  //获取文本框中用户名
			// The new name comes from the template TextBox TxtRoleInf in cell 1, while the two
			// password boxes are the first controls of the bound columns in cells 2 and 3.
			txtModifyInf=((TextBox)(e.Item.Cells[1].FindControl("TxtRoleInf"))).Text;
			string pwd;   //获取密码
			string compwd;    //获取确认密码
			pwd=((TextBox)e.Item.Cells[2].Controls[0]).Text.Trim();
			compwd=((TextBox)e.Item.Cells[3].Controls[0]).Text.Trim();

   			// The trimmed values are compared; if they differ nothing is saved and the row stays
   			// in edit mode.
   			if(!pwd.Equals(compwd))
			{
				Response.Write("<script>alert('密码和确认密码不一致')</script>");
			}
			else
			{
				// Only the UserMd5 hex text of the password is written to the table.
				pwd=UserMd5(pwd);
				RoleManager roleManager=new RoleManager();
		
				string roleUpdate="update Admin set User_Name='{0}',User_Password='{1}' where User_Id='{2}'";
				// Single quotes are doubled so the values stay inside the quoted SQL literals, for
				// example ab'c becomes ab''c; the hash holds only hex characters and is inserted
				// as it is.
				roleUpdate=string.Format(roleUpdate,txtModifyInf.Replace("'","''"),pwd,dgUserId.Replace("'","''"));
				roleManager.UpdateRole(roleUpdate);
				// Edit mode is cleared before the rebind so the row is shown read-only again.
				DgRoles.EditItemIndex=-1;
				BindToDgRoles();
				Response.Write("<script>alert('修改成功')</script>");
			}
		}//---DgRoles_UpdateCommand

		private void DgRoles_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string dgUserId=DgRoles.DataKeys[e.Item.ItemIndex].ToString();
			// The account whose key is "1" is never deleted here; an alert is written instead.
			if(dgUserId=="1")
			{
				Response.Write("<script>alert('删除此用户,系统将无法运行!')</script>");
			}
			else
			{
				// When the only row on a page after the first is deleted, the grid steps back one
				// page, so the rebind does not land on a page that no longer exists; for example
				// page index 2 becomes 1.
				if(DgRoles.Items.Count==1&&DgRoles.CurrentPageIndex>0)
					DgRoles.CurrentPageIndex=(--DgRoles.CurrentPageIndex);
				RoleManager deleterRoleManager=new RoleManager();
				deleterRoleManager.DeleteRole(dgUserId);
				BindToDgRoles();
			}
		}//---DgRoles_DeleteCommand

		#endregion

		
		#region 绑定到dg事件
		
		/// <summary>
		/// In display rows the name in cell 0 is copied into the template label in cell 1, and both
		/// password cells are masked with asterisks, so the stored hashes never reach the page. The
		/// delete button in cell 8 gets a confirm prompt.
		/// </summary>
		private void DgRoles_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.SelectedItem)
			{

				((Label)(e.Item.Cells[1].FindControl("lblRoleInfo"))).Text=e.Item.Cells[0].Text;
				e.Item.Cells[2].Text="************";              
				e.Item.Cells[3].Text="************";
								
                ((Button)(e.Item.Cells[8].Controls[0])).Attributes.Add("onclick","return confirm('确认删除该角色吗?');");
			} 
			// For the row being edited, column 3 is made visible. The password box gets prompt
			// text and the confirm box is emptied, so saving without retyping both fails the
			// equality check in UpdateCommand. The name is copied from cell 0's editor into
			// TxtRoleInf, and the read-only label is hidden.
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				DgRoles.Columns[3].Visible=true;
				((TextBox)(e.Item.Cells[2].Controls[0])).Text="请重新输入密码";
				((TextBox)(e.Item.Cells[3].Controls[0])).Text="";
				((TextBox)(e.Item.Cells[1].FindControl("TxtRoleInf"))).Text=((TextBox)(e.Item.Cells[0].Controls[0])).Text;
				((TextBox)(e.Item.Cells[1].FindControl("TxtRoleInf"))).Visible=true;
				if(((Label)(e.Item.Cells[1].FindControl("lblRoleEditInf"))).Visible==true)
					((Label)(e.Item.Cells[1].FindControl("lblRoleEditInf"))).Visible=false;
			}// ---if
		}//---DgRoles_ItemDataBound

		/// <summary>
		/// Edit, Update, Delete and Cancel also raise ItemCommand, but they have their own
		/// handlers, so only the custom authmana command is acted on here.
		/// </summary>
		private void DgRoles_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName.Equals("authmana"))
			{
				AuthoManager(e);
			}
		}//---DgRoles_ItemCommand

		
		/// <summary>
		/// Opens the permission panel for the clicked row. It fills ddlAuth with operations, stores
		/// the row's User_Id in the hidden lblAuthUserId for later postbacks, and copies the type
		/// label from cell 5. It then binds dgAuth to the permissions the account already holds,
		/// keyed by Pro_Id. Panel1 is hidden again, and btnChangeClass is offered only to Type 2
		/// sessions.
		/// </summary>
		private void AuthoManager(System.Web.UI.WebControls.DataGridCommandEventArgs e) 
		{
			PanelShow.Visible=true;
			lblRole.Visible=true;
			lblRole.Text=e.Item.Cells[0].Text;      //取出角色

			// BintToddlAuth fills a table named after its argument, so the same name "Auth" picks
			// it back out of the DataSet.
			ddlAuth.DataSource=BintToddlAuth("Auth").Tables["Auth"].DefaultView;
			ddlAuth.DataTextField="NodeName";
			ddlAuth.DataValueField="Oper_Id";
			ddlAuth.DataBind();
					
			string userid=DgRoles.DataKeys[e.Item.ItemIndex].ToString();
			lblAuthUserId.Text=userid;
			lblAuthUserId.Visible=false;				//取出ID

			lblClass.Text=e.Item.Cells[5].Text;
			
			dgAuth.Visible=true;
			dgAuth.DataSource=BindTodgAuth(userid,"owingAuth").Tables["owingAuth"].DefaultView;
			dgAuth.DataKeyField="Pro_Id";
			dgAuth.DataBind();
			
			Panel1.Visible = false;
			if(Convert.ToInt32(Session["Type"].ToString())==2)
				btnChangeClass.Visible = true;
			else
				btnChangeClass.Visible = false;
		}
		#endregion

		
		#region 绑定数据方法
		/// <summary>
		/// Reads the Oper rows whose ParentId is 1 into a DataSet table with the given name, using
		/// the connection string from the ConnectionSqlServer app setting.
		/// </summary>
		private DataSet BintToddlAuth(string TableName)		//绑定权限下拉框
		{
			string connectionString =  System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			SqlConnection myConnection=new SqlConnection(connectionString);
			
			try
			{		
				myConnection.Open();
				string myCommandText="select Oper_Id,NodeName from Oper where ParentId=1";
				SqlDataAdapter DBAdapter=new SqlDataAdapter();
				SqlCommand myCommand=new SqlCommand();
				myCommand.Connection=myConnection;
				myCommand.CommandText=myCommandText;
				DBAdapter.SelectCommand=myCommand;
				DataSet DB=new DataSet();
				DBAdapter.Fill(DB,TableName);
				return DB;
			}
			catch(Exception e)
			{
				// Any failure is rethrown as a plain Exception that keeps only the message text;
				// finally closes the connection on both paths.
				throw new Exception(e.Message);
			}
			finally
			{
				myConnection.Close();
			}

		}//---BintToddlAuth

		private DataSet BindTodgAuth(string user_id,string TableName)
		{

			string connectionString =  System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
			SqlConnection myConnection=new SqlConnection(connectionString);
			
			try
			{		
				myConnection.Open();
				string myCommandText="select distinct Property.Pro_Id,Oper.NodeName from Oper,Property,Admin where Property.User_Id=Admin.User_Id and Property.Oper_Id=Oper.Oper_Id and Admin.User_Id=@User_Id";
				SqlDataAdapter DBAdapter=new SqlDataAdapter();
				SqlCommand myCommand=new SqlCommand();
				myCommand.Connection=myConnection;
				myCommand.CommandText=myCommandText;
				DBAdapter.SelectCommand=myCommand;
				myCommand.Parameters.Add("@User_Id",user_id);
				DataSet DB=new DataSet();
				DBAdapter.Fill(DB,TableName);
				return DB;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				myConnection.Close();
			}
		}//---BindTodgAuth
		#endregion

		
		#region md5加密
		/// <summary>
		/// Hashes the UTF-8 bytes of str with MD5 and joins each byte as uppercase hex without
		/// padding, so the result is 16 to 32 characters long: bytes 0x0A and 0xFF give "AFF", not
		/// "0AFF". Stored passwords depend on this exact text.
		/// </summary>
		private string UserMd5(string str)
		{
			string cl = str;     //要加密的内容：MD5       

			string pwd = "";    //初始定义空字符串变量pwd，用来保存加密后的字符串结果           

			System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();  //定义MD5实例           

			byte[] s = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cl));    //cl内容的utf格式进行加密           

			for (int i = 0; i < s.Length; i++)       //循环s的长度           
			{
				pwd = pwd + s[i].ToString("X");      //将字节型变量进行格式化,并将结果赋回 变量pwd，直到循环结束,将每次结果存入pwd           

			}
			return pwd;
		}//---UserMd5
		#endregion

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
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			this.DgRoles.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgRoles_ItemCommand);
			this.DgRoles.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DgRoles_PageIndexChanged);
			this.DgRoles.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgRoles_CancelCommand);
			this.DgRoles.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgRoles_EditCommand);
			this.DgRoles.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgRoles_UpdateCommand);
			this.DgRoles.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DgRoles_DeleteCommand);
			this.DgRoles.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DgRoles_ItemDataBound);
			this.cvlUserExist.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cvlUserExist_ServerValidate);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtnUnViewPaneAdd.Click += new System.EventHandler(this.BtnUnViewPaneAdd_Click);
			this.addToManag.Click += new System.EventHandler(this.addToManag_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.dgAuth.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgAuth_DeleteCommand);
			this.dgAuth.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAuth_ItemDataBound);
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			this.btnChangeClass.Click += new System.EventHandler(this.btnChangeClass_Click);
			this.btnCancelClass.Click += new System.EventHandler(this.btnCancelClass_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		#region 初始化 绑定方法
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			PanelRoleAdd.Visible=true;
		}
		/// <summary>
		/// Adds an account once every validator passes, including cvlUserExist, which rejects a
		/// name that already exists. The password is hashed first, and the class is the text of
		/// DropDownList1's selected item. The type code is 0 unless rbtType2 (1) or rbtType3 (2) is
		/// checked; if both are checked the later test wins and the code is 2.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid==true)
			{
				string roleName=txtRoleName.Text.Trim();
				string pwd=txtPwd.Text;

				RoleManager roleAdd=new RoleManager();
				
				pwd=UserMd5(pwd);
								
				string roleClass=DropDownList1.SelectedItem.Text;

				int roleType=0;
				if(this.rbtType2.Checked==true)
					roleType=1;
				if(this.rbtType3.Checked==true)
					roleType=2;

				roleAdd.RoleInSert(roleName ,pwd,roleType,roleClass);
				BindToDgRoles();
				Response.Write("<script>alert('添加成功')</script>");
				txtRoleName.Text=" ";
				PanelRoleAdd.Visible=false;
			}
		}
		private void BtnUnViewPaneAdd_Click(object sender, System.EventArgs e)
		{
			PanelRoleAdd.Visible=false;
		}
		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			PanelShow.Visible = false;
		}
		
		/// <summary>
		/// Grants the operation selected in ddlAuth to the account held in lblAuthUserId. A grant
		/// that already exists is refused with an alert; otherwise the permission grid is rebound
		/// from the database.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			
			string authId=ddlAuth.SelectedValue;
			string thisUserId=lblAuthUserId.Text;
			AuthorizationManager authorizationManager=new AuthorizationManager();
			if(authorizationManager.JudgeAuthExist(thisUserId,authId))
			{
				Response.Write("<script>alert('该权限已经存在')</script>");
			}
			else
			{
				authorizationManager.InsertAuth(thisUserId,authId);
				dgAuth.DataSource=BindTodgAuth(lblAuthUserId.Text,"owingAuth").Tables["owingAuth"].DefaultView;
				dgAuth.DataBind();	
			}
		}

		private void dgAuth_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			AuthorizationManager authorizationManager=new AuthorizationManager();
			// The row's Pro_Id key identifies the permission to remove, and the rebind uses the
			// account id kept in lblAuthUserId.
			authorizationManager.DeleteAuth(dgAuth.DataKeys[e.Item.ItemIndex].ToString());
			dgAuth.DataSource=BindTodgAuth(lblAuthUserId.Text,"owingAuth").Tables["owingAuth"].DefaultView;
			dgAuth.DataBind();
		}

		private void dgAuth_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Each data row's delete button sits in cell 1 and gets a confirm prompt.
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				((Button)(e.Item.Cells[1].Controls[0])).Attributes.Add("onclick","return confirm('确认删除吗?');");
			}

		}

		/// <summary>
		/// Sets the stored type of the selected account to 0, 1 or 2 according to RadioButton1, 2
		/// or 3, then rebinds so that cell 5 shows the new label, and closes the panel. With no
		/// button checked nothing changes; lblAuthUserId must hold an integer string.
		/// </summary>
		private void addToManag_Click(object sender, System.EventArgs e)
		{
			RoleManager roleManager=new RoleManager();
			if(RadioButton1.Checked)
			{
				roleManager.updataRoleType(Convert.ToInt32(lblAuthUserId.Text),0);
				Response.Write("<script>alert('修改成功')</script>"); 
				BindToDgRoles();
				PanelShow.Visible=false;
			}
			else if(RadioButton2.Checked)
			{
				roleManager.updataRoleType(Convert.ToInt32(lblAuthUserId.Text),1);
				Response.Write("<script>alert('修改成功')</script>"); 
				BindToDgRoles();
				PanelShow.Visible=false;
			}
			else if(RadioButton3.Checked)
			{
				roleManager.updataRoleType(Convert.ToInt32(lblAuthUserId.Text),2);
				Response.Write("<script>alert('修改成功')</script>"); 
				BindToDgRoles();
				PanelShow.Visible=false;
			}
			else
				Response.Write("<script>alert('请选择你的数据项')</script>"); 
			
		}

		
		/// <summary>
		/// When CustomerValidator.Judge returns true the name counts as taken, and Button1_Click
		/// adds nothing.
		/// </summary>
		private void cvlUserExist_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string manaName = args.Value;
			if(CustomerValidator.Judge(manaName))
				args.IsValid =  false ;
			else
				args.IsValid = true;
		}
		#endregion

		private void DgRoles_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Only the page index changes; the rebind reloads the data, and the grid shows the
			// rows of the new page.
			DgRoles.CurrentPageIndex =e.NewPageIndex; 
			BindToDgRoles();
		}

		/// <summary>
		/// Shows the type radio panel; the button itself is visible only to Type 2 sessions, as set
		/// in AuthoManager.
		/// </summary>
		private void btnChangeClass_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = true;
		}

		private void btnCancelClass_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = false;
		}

	}
}
