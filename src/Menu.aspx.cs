/*
 * Builds the admin navigation tree for a logged-in user. On the first load it requires Session
 * UserRole, then reads the user id and edition from session. It asks TreeManage.GetLeftTree for
 * the permitted menu nodes and passes them to InitTree. InitTree emits a script that builds the
 * tree and writes it on the client.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex;
using System.Data.SqlClient;

namespace FenlaBex
{
	/// <summary>
	/// Menu 的摘要说明。
	/// </summary>
	public class Menu : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblHidden;
		protected System.Web.UI.WebControls.Label lblTree;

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// 页面Load事件响应
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				// This is set before the login check, so it is written even when the user is
				// redirected.
				Session["flag"] = "User";
				if( Session["UserRole"]==null)
				{
					Response.Redirect("LV/login.aspx");
					return;
				}
					// Assumes userId and edition_value exist whenever UserRole does; a missing key
					// throws NullReferenceException here.
					string strUserId = Session["userId"].ToString();

					ArrayList mylist = new ArrayList();
					TreeManage tm=new TreeManage();
					mylist = tm.GetLeftTree(Session["edition_value"].ToString(),strUserId);
					DataBind();
					InitTree(mylist);
			}
						
		}


		private void InitTree(ArrayList list)
		{    
			string temp = " <script language='javascript'>  var   d = new dTree('d');";
			if(list != null && list.Count >0)
			{
				for(int i =0; i< list.Count;i++)
				{ 				
					TableTree tt = new TableTree();
					tt = (TableTree)list[i];
					// Backslashes are doubled before quotes are escaped, keeping the name a valid
					// single-quoted JavaScript string. Reversing the order would double the
					// backslash added for each quote.
					string name = tt.NodeName.Replace("\\", "\\\\").Replace("'", "\\'");
					temp = temp + " d.add('" + tt.OperId +"','" + tt.ParentId+"','" + name +"','"+tt.NavigateUrl +"','" + name +"','main');";
				}
			}
			else
			{
				// GetLeftTree returns null on a database error and an empty list when nothing is
				// permitted. Both cases fall back to a root node plus a no-permission child.
				temp += " d.add('1','-1','示例网站后台','javascript:void(0)','示例网站后台','main');";
				temp += " d.add('2','1','您暂无权限','javascript:void(0)','您暂无权限','main');";
			}
			// closeAll collapses every node after the tree is written. The whole script goes into
			// lblTree as raw markup.
			temp = temp + " document.write(d);d.closeAll();</script>";
			lblTree.Text = temp;
		}
		
	}
}
