/*
 * Lets a user edit an existing news item. The first load takes id and Operid from the query string
 * and loads the stored item into the controls. It then resolves the catalog name through the info
 * string for Operid and rewrites the date box as year-month-day. Saving writes the edited fields
 * back by id and returns to TypicCataManage.aspx for the same Operid. The item id, catalog id and
 * Operid are kept across postbacks in labels.
 */
namespace FenlaBex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using DataAccess;
	
	public class NewsEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblInfo;
		protected System.Web.UI.WebControls.Label lblHidden;
		protected System.Web.UI.WebControls.Label lblOperid;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox TxtEnterTime;
		protected System.Web.UI.WebControls.Button cmdSave;
		protected System.Web.UI.WebControls.Label lblid;
		protected CuteEditor.Editor EditorContent;
		protected System.Web.UI.WebControls.TextBox TxtDep;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.TextBox TxtPressPerson;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.DropDownList DdlHot;
		protected System.Web.UI.WebControls.Button cmdBack;



		
		#region 页面载入

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
				if(Session["UserRole"]==null)
				{
					// A missing session user only triggers the login script; no item data is
					// loaded.
					Page.RegisterStartupScript("redirect","<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");								
				}
				else
				{
					string strId=Request.QueryString["id"].ToString();
					lblid.Text=strId;                
					// BindToPage must run before the date line below, because that line reparses
					// the Time text that BindToPage put into the date box.
					BindToPage(strId);
					string strTemp=Request.QueryString["Operid"].ToString();                
					lblOperid.Text=strTemp;
					string strInfo=GetInfo(strTemp);
					string[] strlblInfo=strInfo.Split('/');
					string CatIp=strlblInfo[0];//栏目ID	
					lblHidden.Text=CatIp;
					Catalog catalog=new Catalog();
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
					lblInfo.Text=CatName+" >> 内容编辑:";
					// The stored time is parsed and rewritten in yyyy-MM-dd form, so a value
					// holding both date and time keeps only its date part.
					TxtEnterTime.Text =Convert.ToDateTime(TxtEnterTime.Text).ToString("yyyy-MM-dd");
					TxtEnterTime.Attributes.Add("onfocus","javascript:calendar();");            
					// Adds a client onclick that goes back two history entries, alongside the
					// server Click handler attached in InitializeComponent.
					cmdBack.Attributes.Add("onclick","history.go(-2);");
				}           
			}
		}
		#endregion
		#region 为编辑页赋值
		/// <summary>
		/// Loads the item by ID through FetchTypicContent and reads only the first row, so an id
		/// with no row throws at Rows[0].
		/// </summary>
		private void BindToPage(string id)
		{
			NewsContent newscontent=new NewsContent();
			if (Session["edition_value"]!=null)
			{
				newscontent.Edition=Convert.ToInt32(Session["edition_value"].ToString());
			}
			else
			{
				Response.Redirect("LV/login.aspx");
			}
			
			newscontent.ID=Convert.ToInt64(id);			
			DataTable dt=newscontent.FetchTypicContent("typiccontent");
			

			txtTitle.Text=dt.Rows[0]["Title"].ToString().Trim();
			TxtEnterTime.Text=dt.Rows[0]["Time"].ToString();
			EditorContent.Text=dt.Rows[0]["Content"].ToString();
			TxtDep.Text=dt.Rows[0]["Dep"].ToString();
			TxtPressPerson.Text=dt.Rows[0]["Pressor"].ToString();
			// Clearing first keeps a single item selected; a DropDownList with two selected items
			// fails when rendered.
			DdlHot.ClearSelection();
			// The stored IsHot value must match one of DdlHot's item values; otherwise FindByValue
			// yields null and setting Selected throws.
			DdlHot.Items.FindByValue(dt.Rows[0]["IsHot"].ToString()).Selected=true;
			
		}
		#endregion
		private string Format(string a)
		{
			if(a.Length==1)
				return "0"+a;
			return a;
		}
		/// <summary>
		/// Returns the catalog info string for an operation id; callers take the catalog id from
		/// the text before the first slash.
		/// </summary>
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
		#region Web 窗体设计器生成的代码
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
		private  void InitializeComponent()
		{        
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			// Goes back to the management page for the Operid kept in lblOperid.
			Response.Redirect("TypicCataManage.aspx?OperId="+lblOperid.Text);
		}
		#region 更新
		/// <summary>
		/// Rebuilds a NewsContent keyed by the id kept in lblid and calls Update. The redirect then
		/// ends the request, and an empty editor stops the save early with an alert.
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				if (EditorContent.Text.Trim().Equals(""))
				{			
					Page.RegisterStartupScript("SetFocus","<script>alert('请输入内容');</script>");
					return;
				}
				else
				{
					string strTitle=txtTitle.Text;
					string strSource="site";
					string strTime=TxtEnterTime.Text;
					string strContent=EditorContent.Text;
					string strDep=TxtDep.Text;
					string strPressPerson=TxtPressPerson.Text;				
					NewsContent newscontent=new NewsContent();					
                    newscontent.ID=Convert.ToInt64(lblid.Text);					
                    newscontent.Title=strTitle;
					if (Session["edition_value"]!=null)
					{
						newscontent.Edition=Convert.ToInt32(Session["edition_value"].ToString());
					}
					else
					{
						Response.Redirect("LV/login.aspx");
					}					
					newscontent.Source=strSource;
					// The date box holds yyyy-MM-dd text from the first load or from the calendar;
					// text that cannot be parsed makes this conversion throw.
					newscontent.Time=Convert.ToDateTime(strTime);
					newscontent.IsHot=Convert.ToInt32(DdlHot.SelectedValue);
					newscontent.Dep=strDep;
					newscontent.Pressor=strPressPerson;
					newscontent.Content=strContent;
					newscontent.Update();
					Response.Redirect("TypicCataManage.aspx?OperId="+lblOperid.Text);
				}								
			}		
	
		}
		#endregion		
	}
}
