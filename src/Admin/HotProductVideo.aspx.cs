/*
 * Adds, replaces or deletes the single video of one product, identified by the P_ID request value.
 * InitControl reads the product's first Video row and keeps its id and path in ViewState under
 * "ID" and "OldVideo". It shows that video through a startup script and sets btnOK's caption to
 * either the add or the update text. btnOK_Click later compares that caption to choose between the
 * addVideo and updVideo procedures. Uploads are saved in ../Video/ under a random name, and the
 * new path reaches btnOK_Click through ViewState["Video"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using FenlaBex.Business.Entity;


namespace FenlaBex.Admin
{
	/// <summary>
	/// HotPrtVideo 的摘要说明。
	/// </summary>
	public class HotPrtVideo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileVideo;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Label lblProduct;
		protected System.Web.UI.HtmlControls.HtmlImage Img;
		protected System.Web.UI.WebControls.Button btnDelete;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without a role it only registers an alert-and-close script; the handlers below
			// repeat the role check because the request continues.
			if (Session["UserRole"]==null)
				this.Page.RegisterStartupScript("redirect", "<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
			else
			{
				if (!this.IsPostBack)
				{
					InitControl();
					btnDelete.Attributes.Add("onclick","javascript:return confirm('确定删除？');");
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 初始化页面
		/// <summary>
		/// Does nothing when P_ID is absent, so ViewState then holds no "OldVideo" and
		/// btnDelete_Click returns early. When several Video rows exist, only the first is used.
		/// </summary>
		private void InitControl()
		{
			if(Request["P_ID"]!=null)
			{
			
				DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
				Business.OperateProduct objOperate=new FenlaBex.Business.OperateProduct(int.Parse(Session["edition_value"].ToString()));
				string P_ID=Request["P_ID"].Trim();
				Product objProduct=objOperate.GetProductInfo(P_ID);
				this.lblProduct.Text=objProduct.Name;
				this.Img.Src=objProduct.Img.Trim();

				string strSql="select V_ID,Url from Video where ProductID='"+P_ID.Trim().Replace("'","''")+"' ";
				bool bCheckHaveVideo=false;
				System.Data.DataSet dsData=new DataSet();
				dsData=objLink.GetDsBySql(strSql);
				if(dsData.Tables.Count>0)
				{	
					DataTable dtData=dsData.Tables[0];
					if(dtData.Rows.Count > 0)
					{
						bCheckHaveVideo=true;
						string VID=dtData.Rows[0]["V_ID"].ToString().Trim();
						this.ViewState.Add("ID",VID);
						string VurlOld=dtData.Rows[0]["Url"].ToString().Trim();
						this.ViewState.Add("OldVideo",VurlOld);
						// Backslashes in the stored path become forward slashes for the browser:
						// "..\Video\x.wmv" becomes "../Video/x.wmv", which is assigned to the src
						// of the element with id Video1.
						string TempVedio=VurlOld.Replace("\\","/");
						string strScript="document.getElementById('Video1').src='"+TempVedio+"';";
						this.Page.RegisterStartupScript("script","<script>"+strScript+"</script>"); 
							
					}
				}

				// The caption doubles as the mode flag, so changing either text here also changes
				// which branch btnOK_Click takes.
				if(bCheckHaveVideo)
					this.btnOK.Text="确定修改";
				else
					this.btnOK.Text="确定添加";

			}
		}
		#endregion

		#region 上传视频
		/// <summary>
		/// Accepts only .swf, .wmv and .rmvb, compared case-sensitively, so "clip.WMV" is rejected.
		/// An empty file field stores an empty "Video" entry and returns true, which btnOK_Click
		/// turns into a prompt to pick a file.
		/// </summary>
		private bool UploadVideo()
		{
			bool flag=true;
			string randValue=DataAccess.Global.GetRandom();
			string TempVedio=this.FileVideo.Value.Trim();
			if(TempVedio.Trim()=="")
			{
				this.ViewState.Add("Video","");
				return true;
			}
			else
			{
				string strExtion=Path.GetExtension(TempVedio);
				if(!(strExtion.Trim()==".swf" || strExtion.Trim()==".wmv" ||strExtion.Trim()==".rmvb"))
				{
					Response.Write("<script>alert('视频文件格式不对!');</script>");
					return false;
				}
				else
				{

					randValue=randValue+strExtion;

					// serverPath is the virtual path later stored by the procedures; TempVedio is
					// reused below as the physical save path under the mapped ../Video folder.
					string serverPath="..\\Video\\"+randValue;//虚拟目录
					string deleteFile="..\\Video\\";
					TempVedio=Server.MapPath(deleteFile);
					TempVedio=TempVedio+randValue;

					try
					{
						FileVideo.PostedFile.SaveAs(TempVedio);
						this.ViewState.Add("Video",serverPath);
					}
					catch  	
					{
						flag=false;
					}
					if(!flag)
						Response.Write("<script>alert('上传视频文件出错!');</script>");
					return flag;

				}				
			}
		}
		#endregion

		#region 更新或添加视频
		/// <summary>
		/// Uploads first and stops if that fails. In add mode it calls addVideo with the product id
		/// and new path. In update mode it deletes the old file and then calls updVideo. After a
		/// success, and after a failed add, the written script closes the window.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (Session["UserRole"]==null)
				return;
			DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
			Business.OperateProduct objOperate=new FenlaBex.Business.OperateProduct(int.Parse(Session["edition_value"].ToString()));
			if(!UploadVideo())
				return;
			string videoPath=this.ViewState["Video"].ToString().Trim();
			if(videoPath=="")
				Response.Write("<script>alert('请选择一个新的视频文件');</script>");
			else
			{
				string[] paraName,paraValue;
				if(this.btnOK.Text.Trim()=="确定添加")
				{
					string[] paraName1={"@P_ID","@Url"};
					paraName=paraName1;
					string[] paraValue1={Request["P_ID"].Trim(),videoPath};
					paraValue=paraValue1;
				
					if(objLink.execSqlCommandPro("addVideo",paraName,paraValue))//添加一条记录，如果成功
						Response.Write("<script>alert('添加视频成功！'); window.close();</script>"); 					
					else
						Response.Write("<script>alert('添加视频失败！'); window.close();</script>"); 			
				}
				else
				{	
					// The result of deleting the previous file does not change the flow; updVideo
					// runs either way.
					if(!deleteOldFiles(this.ViewState["OldVideo"].ToString()))
					{
					}
					
					string[] paraName2={"@P_ID","@Url"};
					paraName=paraName2;
					string[] paraValue2={Request["P_ID"].Trim(),videoPath};
					paraValue=paraValue2;
				
					if(objLink.execSqlCommandPro("updVideo",paraName,paraValue))
						Response.Write("<script>alert('更新视频成功！'); window.close();</script>"); 					
					else
						Response.Write("<script>alert('更新视频失败！'); </script>"); 			

				}
						
			}
		}
		#endregion
		
		#region 删掉文件
		/// <summary>
		/// Maps the stored virtual path to disk and deletes it, returning false on any exception. A
		/// missing file in an existing folder counts as success, because File.Delete does not throw
		/// for it.
		/// </summary>
		private bool deleteOldFiles(string strUrl)
		{
			string oldPath=Server.MapPath(strUrl);
			bool bCheck=true;
			try
			{
				File.Delete(oldPath);
			}
			catch
			{
				bCheck =false;
			}
			return bCheck;
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>window.location='ProductMain.aspx';</script>"); 
		}

		/// <summary>
		/// Needs the video found by InitControl on first load. The file is deleted first, and
		/// delVideo is called with the video id, product id and path only if that succeeded. On
		/// success the window closes.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (Session["UserRole"]==null)
				return;
			DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
			Business.OperateProduct objOperate=new FenlaBex.Business.OperateProduct(int.Parse(Session["edition_value"].ToString()));
            if(this.ViewState["OldVideo"] ==null)
                return;
            string ImageUrl=this.ViewState["OldVideo"].ToString();
            if(!deleteOldFiles(ImageUrl))
            {
                Response.Write("<script>alert('删除视频失败！');</script>"); 
            }
            else
            {
				string[] paraName,paraValue;
				string[] paraName1={"@V_ID","@ProductID","@Url"};
				paraName=paraName1;
				string[] paraValue1={this.ViewState["ID"].ToString().Trim(),Request["P_ID"].Trim(),ImageUrl};
			    paraValue=paraValue1;
												
				if(objLink.execSqlCommandPro("delVideo",paraName,paraValue))
					Response.Write("<script>alert('删除视频成功！'); window.close();</script>"); 					
				else
					Response.Write("<script>alert('删除视频失败！'); </script>"); 
            }		
		}

	}
}
