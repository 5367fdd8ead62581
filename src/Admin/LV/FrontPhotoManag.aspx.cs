/*
 * Manages a picture library whose files live in the InstandPhoto folder of the application and
 * whose records PicManager keeps per module and per edition. The edition comes from the
 * edition_value session entry. BindAllPictrueData fills txtAllPic with titles and IDs for the
 * module chosen in ModuleList, and it runs again after uploads, deletions and module changes so
 * the list follows the store. Uploads save the file before adding its record, and deletions remove
 * the record before the file. Other handlers preview the selected picture inline in Panel3 or in a
 * popup, or move it to another module slot.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FenlaBex.Business.LV.Operation;

namespace FenlaBex.Admin.LV
{
	/// <summary>
	/// FrontPhotoManag 的摘要说明。
	/// </summary>
	public class FrontPhotoManag : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList TabList;
		protected System.Web.UI.WebControls.DropDownList ModuleList;
		protected System.Web.UI.HtmlControls.HtmlInputFile UpPhotoes;
		protected System.Web.UI.WebControls.Button AddPhoto;
		protected System.Web.UI.WebControls.ImageButton btnSee;
		protected System.Web.UI.WebControls.ImageButton btnDelete;
		protected System.Web.UI.WebControls.ListBox txtAllPic;
		protected System.Web.UI.WebControls.DropDownList Dropdownlist1;
		protected System.Web.UI.WebControls.Button btnEdit;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button btnChange;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button btnChangeRight;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Image Image5;
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.Button btnPreView;
		protected System.Web.UI.WebControls.Panel Panel2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null)
				Response.Redirect("login.aspx");
			// On postback the list keeps its items from view state, so it is rebound only on the
			// first request and after actions that change it.
			if(!this.Page.IsPostBack)
			{
				BindAllPictrueData();
				
			}

			//给需要增加事件的控件添加事件
			btnDelete.Attributes.Add ( "onclick" , "return confirm('你确定要删除所选择的图片吗?');"); 
			btnChange.Attributes.Add ( "onclick" , "return confirm('确定要替换吗?');");  

		}

		/// <summary>
		/// 绑定所有的图片目录表
		/// </summary>
		private void BindAllPictrueData()
		{
			// Clearing first keeps rebinding from adding to the old items.
			txtAllPic.Items.Clear();
			// A missing edition_value session entry makes this line throw.
			int edit_value =Convert.ToInt32(Session["edition_value"].ToString());

			PicManager objPicManager = new PicManager();
			string  moduleState = this.ModuleList.SelectedValue;
			DataSet modData=objPicManager.FetchAllPictrue( moduleState , edit_value);

			// The list shows P_Title and posts P_ID, but the other handlers read
			// SelectedItem.Text, so they use the title as the file name.
			txtAllPic.DataSource = modData;
			txtAllPic.DataTextField = "P_Title";
			txtAllPic.DataValueField = "P_ID";
			txtAllPic.DataBind();
				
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
			this.ModuleList.SelectedIndexChanged += new System.EventHandler(this.ModuleList_SelectedIndexChanged);
			this.btnSee.Click += new System.Web.UI.ImageClickEventHandler(this.btnSee_Click);
			this.btnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.btnDelete_Click);
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			this.btnChangeRight.Click += new System.EventHandler(this.btnChangeRight_Click);
			this.AddPhoto.Click += new System.EventHandler(this.AddPhoto_Click);
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnPreView.Click += new System.EventHandler(this.btnPreView_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void AddPhoto_Click(object sender, System.EventArgs e)
		{
			// An empty or absent upload gives ContentLength 0 and falls through to the
			// empty-content alert.
			if(UpPhotoes.PostedFile.ContentLength>0)
			{
				//获取图片名
				String Name = UpPhotoes.PostedFile.FileName.Substring(UpPhotoes.PostedFile.FileName.LastIndexOf("\\")+1);
				Name = Name.Substring(Name.LastIndexOf("/")+1);
				string filename=this.Server.MapPath(this.Request.ApplicationPath)+"\\InstandPhoto\\"+Name;

				//判断是否是图片
				string Stype=UpPhotoes.PostedFile.FileName.Substring(UpPhotoes.PostedFile.FileName.LastIndexOf(".")+1);
				if(Stype=="jpg" || Stype=="gif" || Stype=="bmp" || Stype=="png" || Stype=="jpeg" || Stype=="JPG" || Stype=="GIF" || Stype=="BMP" || Stype=="PNG" || Stype=="JPEG")
				{
					// A file of the same name is never overwritten; the user is asked to rename
					// instead.
					if(!System.IO.File.Exists(this.Server.MapPath(this.Request.ApplicationPath)+"\\InstandPhoto\\"+Name))
					{
						// Any exception from saving or inserting produces the same failure alert;
						// a file saved before a failed insert is left on disk.
						try
						{
							//文件上传
							this.UpPhotoes.PostedFile.SaveAs(this.Server.MapPath(this.Request.ApplicationPath)+"\\InstandPhoto\\"+Name);

							//将该图片名增加到相应的库中去
							int edit_value =Convert.ToInt32(Session["edition_value"].ToString());
						
							PicManager objPicManager = new PicManager();
							// The new record takes its module from the text of Dropdownlist1,
							// while the list binding filters by ModuleList.SelectedValue.
							string  moduleState = this.Dropdownlist1.SelectedItem.ToString();
							objPicManager.insertAllFicture( moduleState , Name , edit_value);
						
							Response.Write ("<script>alert(\"上传成功！\")</script>");
						}
						catch
						{
							Response.Write ("<script>alert(\"上传失败！\")</script>");
						}
					}
					else
					{
						Response.Write("<script>alert(\"图片库中文件名已经存在了，请更改你的文件名！\")</script>");
					}
				}
				else
				{
					Response.Write("<script language='javascript'>alert('您上传的文件格式不对!');</script>");
				}
			}
			else
			{
				Response.Write ("<script>alert(\"照片的内容不能为空！\")</script>");
			}

			// Rebinding runs on every outcome, so the list reflects the store after the attempt.
			BindAllPictrueData();
		}

		private void btnSee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(txtAllPic.SelectedIndex > -1)
			{
				string picName = txtAllPic.SelectedItem.Text;
				Panel3.Visible = true;
				// The URL climbs two folders from this page to reach the folder that uploads are
				// saved to.
				Image5.ImageUrl = "../../InstandPhoto/" + picName;

			}
			else
			{
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");
			}
		}

		private void btnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(txtAllPic.SelectedIndex > -1)
			{
				//首先从库中将该项去除
				string picName = txtAllPic.SelectedItem.Text;
				int edit_value =Convert.ToInt32(Session["edition_value"].ToString());
						
				PicManager objPicManager = new PicManager();
				// The record is removed by title before the file is checked, so it goes even when
				// no matching file exists.
				objPicManager.DeleteOneFromAllPic( picName , edit_value);
					
				//并且从文件目录下将该图片去除
				string picName2 = txtAllPic.SelectedItem.Text;
				string strUrl =this.Server.MapPath(this.Request.ApplicationPath)+"\\InstandPhoto\\"+picName2;
				
				// The file is deleted only when its resolved path lies inside the photo folder;
				// for example a title of ..\web.config resolves outside it and is left alone.
				if(IsInPhotoFolder(strUrl))
				{
					System.IO.File.Delete(strUrl);
				}
						
				BindAllPictrueData();
		
			}
			else
			{
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");

			}
		}

		/// <summary>
		/// GetFullPath collapses . and .. segments in both paths before the case-insensitive prefix
		/// test, and the base ends with a separator, so a sibling folder such as InstandPhotoOld
		/// does not match.
		/// </summary>
		private bool IsInPhotoFolder(string path)
		{
			string baseDir = System.IO.Path.GetFullPath(this.Server.MapPath(this.Request.ApplicationPath)+"\\InstandPhoto\\");
			string fullPath = System.IO.Path.GetFullPath(path);
			return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
		}

		private void btnChange_Click(object sender, System.EventArgs e)
		{
			//从库中找出选择项的图片名并从文件目下取出该文件名
			string strpicModule = ModuleList.SelectedItem.Text;
			// With no selection the name stays empty, but PicManager is then not called.
			string strpicName = txtAllPic.SelectedIndex > -1 ? txtAllPic.SelectedItem.Text : "";

			int edit_value =Convert.ToInt32(Session["edition_value"].ToString());
			if(txtAllPic.SelectedIndex > -1)
			{
			
				//开始转移文件名到相应的班上
				switch(strpicModule)
				{
					case "右侧月度推荐图片":
						string strModName = "fright";
						PicManager objPicManager = new PicManager();
						objPicManager.UpdateChangePic( strpicName , strModName , edit_value);
						break;

					case "底端产品中心图片":
						string strModName2 = "fbottom";
						PicManager objPicManager2 = new PicManager();
						objPicManager2.UpdateChangePic( strpicName , strModName2 , edit_value);
						break;
					default:
						break;
				}

				Response.Write ("<script>alert(\"替换成功！\")</script>");
		
			}
			else
			{
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");
			}
		}

		private void ModuleList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list is rebound first because it is filtered by the newly selected module.
			BindAllPictrueData();

			//根据选项的不同请屏蔽不同的选项
			if(ModuleList.SelectedItem.Text == "右侧月度推荐图片" )
			{
				Panel1.Visible = true;
				btnChangeRight.Visible = true;
				btnChange.Visible = false;
				this.btnPreView.Visible = false;
                this.Panel2.Visible = false;
			}
			else
			{
				Panel1.Visible = false;
				btnChangeRight.Visible = false;
				btnChange.Visible = true;
				this.btnPreView.Visible = true;
				this.Panel2.Visible = true;
			}
		}

		private void btnChangeRight_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ManageRight.aspx");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Hides the inline preview panel that btnSee_Click shows.
			Panel3.Visible = false;
		}

		private void btnPreView_Click(object sender, System.EventArgs e)
		{
			if(txtAllPic.SelectedIndex > -1)
			{
				string picName = txtAllPic.SelectedItem.Text;
				// Opens ViewPic.aspx in a new window, passing the selected title as sendPic.
				string URL = "<script language=JavaScript>window.open('ViewPic.aspx?sendPic=" + picName + "','newwindow','height=600,width=900,top=10, left=100,toolbar=no, menubar=no,scrollbars=yes, resizable=no, loca tion=no,status=no');</script>";
				Response.Write ( URL );
			}
			else
			{
				Response.Write("<script>alert(\"请选择你的数据项！\")</script>");
			}
		}
	}
}
