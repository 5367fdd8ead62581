/*
 * Lets a user add a news item under a catalog. The first load reads Operid, gets the catalog info
 * string for it, and takes the catalog id from the text before the first slash. It shows the
 * catalog name and pre-fills the presser field with the session user and the date field with
 * today. Saving builds a NewsContent from the form, inserts it, and returns to
 * TypicCataManage.aspx for the same Operid. The catalog id and Operid are carried between requests
 * in the labels lblHidden and lblOperid.
 */
namespace FenlaBex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls; 
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using DataAccess;
	public class NewsAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.Button cmdSave;
		protected System.Web.UI.WebControls.Label lblInfo;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblHidden;
		protected System.Web.UI.WebControls.Label lblOperid;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox TxtDep;
		protected System.Web.UI.WebControls.TextBox TxtPressPerson;
		protected System.Web.UI.WebControls.DropDownList DdlHot;


		protected CuteEditor.Editor EditorContent;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{		
				if(Session["UserRole"]==null)
				{
					// With no session user, a script shows an alert and opens the login page in a
					// new window; the return below skips the rest of the setup.
					Page.RegisterStartupScript("redirect","<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");								
					return;
				}						 			
				string strTemp=Request.QueryString["Operid"].ToString();			
				lblOperid.Text=strTemp;	
				string strInfo=GetInfo(strTemp);
				// For example, an info string of 12/News gives catalog id 12 in lblHidden, which
				// cmdSave_Click later converts back to a number.
				string[] strlblInfo=strInfo.Split('/');			
				string CatIp=strlblInfo[0];//栏目ID	
				lblHidden.Text=CatIp;			
				Catalog catalog=new Catalog();
				// Response.Redirect ends the request, so without an edition the code below never
				// runs with Edition unset.
				if (Session["edition_value"]!=null)
				{
					catalog.Edition=Convert.ToInt32(Session["edition_value"].ToString());
				}
				else
				{
					Response.Redirect("LV/login.aspx");
				}
				
				catalog.Id=Convert.ToInt32(CatIp);			
				string CatName=catalog.GetCatalogName();				
				lblInfo.Text=CatName+" >> 内容添加:";				
				TxtPressPerson.Text=Session["UserRole"].ToString(); 
				// Format pads one-digit parts, so month 3 and day 5 become 03 and 05 after the
				// four-digit year.
				TxtEnterTime.Text =System.DateTime.Now.Year+"-"+Format(System.DateTime.Now.Month.ToString())+"-"+Format(System.DateTime.Now.Day.ToString());
				TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");
			}				
		}
		#region Web 窗体设计器生成的代码

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}		
		private  void InitializeComponent()
		{  			    
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		private void cmdBack_Click(object sender, System.EventArgs e)
		{
						
		}

		private string GetInfo(string Operid)
		{
			Catalog catalog=new Catalog();
			if (Session["edition_value"]!=null)
			{
				catalog.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			
			catalog.OperId=Convert.ToInt32(Operid);		
			return catalog.GetCataInfo();
		}

		/// <summary>
		/// Adds a leading zero to a one-character string; longer strings come back unchanged.
		/// </summary>
		private string Format(string a)
		{
			if(a.Length==1)
				return "0"+a;
			return a;
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				if (EditorContent.Text.Trim().Equals(""))
				{			
					Page.RegisterStartupScript("SetFocus","<script>alert('请输入内容');</script>");
				}
				else
				{
					string CatId=lblHidden.Text;
					string strTitle=txtTitle.Text;
					string strDep=TxtDep.Text.Trim();
					string strPressPerson=TxtPressPerson.Text;
					string strTime=TxtEnterTime.Text;
					string strContent=EditorContent.Text;
					
					NewsContent newscontent=new NewsContent();
					if (Session["edition_value"]!=null)
					{
						newscontent.Edition=Convert.ToInt32(Session["edition_value"].ToString());
					}
					else
					{
						Response.Redirect("LV/login.aspx");
					}
					
					newscontent.Catalogid=Convert.ToInt32(CatId);
					newscontent.Title=strTitle;
					newscontent.Dep=strDep;
					newscontent.Source="site";
					newscontent.Pressor=strPressPerson;
					newscontent.IsHot=Convert.ToInt32(DdlHot.SelectedValue);
					// Convert.ToDateTime throws if the date box holds text it cannot parse under
					// the server's culture.
					newscontent.Time=Convert.ToDateTime(strTime);
					newscontent.Content=strContent;									   
					newscontent.Insert();					
					// The redirect ends the request, so the history.go script below is written
					// only when the content was empty.
					Response.Redirect("TypicCataManage.aspx?OperId="+lblOperid.Text);
				}
				Response.Write("<script>history.go(-1);</script>");			
			}
		}			
	}
}
