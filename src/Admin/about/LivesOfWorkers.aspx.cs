/*
 * Edits the single WorkerLive record behind the workers' life page: three captioned images and one
 * video. The first request reads the record into the caption inputs and image previews, keeps each
 * old file path in ViewState and points the embedded player at the video by startup script. On
 * submit, each upload step saves a new file under a generated name and records its path, or an
 * empty string, in ViewState. Old files are then deleted where replaced, and one UPDATE writes the
 * new or old path for every slot before the form is reloaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.Admin.about
{
	public class LivesOfWorkers : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlImage IMG1;
		protected System.Web.UI.HtmlControls.HtmlImage IMG2;
		protected System.Web.UI.HtmlControls.HtmlImage IMG3;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileImg1;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileImg2;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileImg3;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileVideo;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.HtmlControls.HtmlInputText TD1;
		protected System.Web.UI.HtmlControls.HtmlInputText TD2;
		protected System.Web.UI.HtmlControls.HtmlInputText TD3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				InitData();
		}


		private FenlaBex.DataAccess.DBLink db=new FenlaBex.DataAccess.DBLink();
		private void InitData()
		{
			// isnull returns empty strings for null columns, so each field reads as text; only the
			// first row is used.
			string sql=" select isnull(Img1,'') Img1,isnull(Title1,'') Title1,isnull(Img2,'') Img2,  isnull(Title2,'') Title2,isnull(Img3,'') Img3,isnull(Title3,'') Title3,isnull(Video1,'') Video1  from WorkerLive ";
			DataSet ds=new DataSet();
			ds=db.GetDsBySql(sql);
			if (ds.Tables.Count>0)
			{
				DataTable dt=ds.Tables[0];
				if (dt.Rows.Count>0)
				{
					DataRow r=dt.Rows[0];
					TD1.Value=r["Title1"].ToString().Trim();
					TD2.Value=r["Title2"].ToString().Trim();
					TD3.Value=r["Title3"].ToString().Trim();
					IMG1.Src=r["Img1"].ToString().Trim();
					IMG2.Src=r["Img2"].ToString().Trim();
					IMG3.Src=r["Img3"].ToString().Trim();

					// These old paths let btnOK_Click delete replaced files and keep unchanged
					// slots; they exist only after a first request that found a row.
					this.ViewState.Add("OldImg1",IMG1.Src);
					this.ViewState.Add("OldImg2",IMG2.Src);
					this.ViewState.Add("OldImg3",IMG3.Src);

					string path=dt.Rows[0]["Video1"].ToString().Trim();
					this.ViewState.Add("OldVideo",path);

					//影像产品
					string upath=path.Replace("\\","/");//地址替换 
					// Backslashes in the stored path are turned into slashes for the browser, then
					// the script sets the src of the embed named Video1 once the page loads.
					string strscript="document.embeds['Video1'].src='"+upath+"';";
					this.Page.RegisterStartupScript("script","<script>"+strscript+"</script>");
				}
			}
		}

		/// <summary>
		/// Saves FileImg1's posted file when a client path was given; an empty path stores an empty
		/// ImageSrc1 and succeeds, meaning no change. Otherwise only exact .jpg, .gif or .bmp
		/// extensions pass, so .JPG is rejected. The file is named by Global.GetRandom plus the
		/// extension and saved under the mapped folder, and ImageSrc1 gets the virtual folder plus
		/// the new name, e.g. ..\..\photo\ followed by that name. Label2 reports a bad type or a
		/// failed save and is cleared on success.
		/// </summary>
		private bool UploadImg1(string sVirtualPath,string sClientPath)
		{
			bool bRet=true;
			if (sClientPath.Trim()=="")
			{
				this.ViewState.Add("ImageSrc1",""); //新闻图片路径  
				return true;
			}
			
			string sExtName=System.IO.Path.GetExtension(sClientPath);
			if (!sExtName.Trim().Equals(".jpg") && !sExtName.Trim().Equals(".gif") && !sExtName.Trim().Equals(".bmp"))
			{
				Label2.Text="上传图片1格式不对!";
				return false;
			}
			string sFileName=FenlaBex.DataAccess.Global.GetRandom();
			sFileName+=sExtName;
			string sImageSrc=sVirtualPath+sFileName;        //收集数据库网址

			string sPhyPath=Server.MapPath(sVirtualPath)+sFileName; //真实存储地址
			
			try 
			{
				FileImg1.PostedFile.SaveAs(sPhyPath);
				this.ViewState.Add("ImageSrc1",sImageSrc); //新闻图片路径  
			}
			catch
			{
				bRet=false;
			}
			if (!bRet)
			{
				Label2.Text = "上传图片1出错!";
			}
			else
			{
				Label2.Text="";
			}
			return bRet;
		}

		/// <summary>
		/// Same steps as UploadImg1, for FileImg2, with the result in ImageSrc2.
		/// </summary>
		private bool UploadImg2(string sVirtualPath,string sClientPath)
		{
			bool bRet=true;
			if (sClientPath.Trim()=="")
			{
				this.ViewState.Add("ImageSrc2",""); //新闻图片路径  
				return true;
			}
			
			string sExtName=System.IO.Path.GetExtension(sClientPath);
			if (!sExtName.Trim().Equals(".jpg") && !sExtName.Trim().Equals(".gif") && !sExtName.Trim().Equals(".bmp"))
			{
				Label2.Text="上传图片2格式不对!";
				return false;
			}
			string sFileName=FenlaBex.DataAccess.Global.GetRandom();
			sFileName+=sExtName;
			string sImageSrc=sVirtualPath+sFileName; //收集数据库网址

			string sPhyPath=Server.MapPath(sVirtualPath)+sFileName; //真实存储地址
			
			try 
			{
				FileImg2.PostedFile.SaveAs(sPhyPath);
				this.ViewState.Add("ImageSrc2",sImageSrc); //新闻图片路径  
			}
			catch
			{
				bRet=false;
			}
			if (!bRet)
			{
				Label2.Text = "上传图片2出错!";
			}
			else
			{
				Label2.Text="";
			}
			return bRet;
		}

		/// <summary>
		/// Same steps as UploadImg1, for FileImg3, with the result in ImageSrc3.
		/// </summary>
		private bool UploadImg3(string sVirtualPath,string sClientPath)
		{
			bool bRet=true;
			if (sClientPath.Trim()=="")
			{
				this.ViewState.Add("ImageSrc3",""); //新闻图片路径  
				return true;
			}
			
			string sExtName=System.IO.Path.GetExtension(sClientPath);
			if (!sExtName.Trim().Equals(".jpg") && !sExtName.Trim().Equals(".gif") && !sExtName.Trim().Equals(".bmp"))
			{
				Label2.Text="上传图片3格式不对!";
				return false;
			}
			string sFileName=FenlaBex.DataAccess.Global.GetRandom();
			sFileName+=sExtName;
			string sImageSrc=sVirtualPath+sFileName; //收集数据库网址

			string sPhyPath=Server.MapPath(sVirtualPath)+sFileName; //真实存储地址
			
			try 
			{
				FileImg3.PostedFile.SaveAs(sPhyPath);
				this.ViewState.Add("ImageSrc3",sImageSrc); //新闻图片路径  
			}
			catch
			{
				bRet=false;
			}
			if (!bRet)
			{
				Label2.Text = "上传图片3出错!";
			}
			else
			{
				Label2.Text="";
			}
			return bRet;
		}

		/// <summary>
		/// Video counterpart of the image uploads: accepts .swf, .wmv or .rmvb, saves into the
		/// Video folder two levels up and records ..\..\Video\ plus the generated name in the Video
		/// ViewState entry. Errors are shown by alert script rather than in Label2.
		/// </summary>
		private bool UploadVideo()
		{
			bool bRet=true;  //上传成功
			string sFileName=FenlaBex.DataAccess.Global.GetRandom();
			string sClientPath=FileVideo.Value.Trim();
			if (sClientPath.Trim()=="")
			{
				this.ViewState.Add("Video",""); //视频文件路径  
				return true;
			}
			string sExtName=System.IO.Path.GetExtension(sClientPath);
			if (sExtName.Trim()!=".swf" && sExtName.Trim()!=".wmv" && sExtName.Trim()!=".rmvb")
			{
				Response.Write("<script>alert('视频文件格式不对!');</script>");
				return false;
			}
			
			sFileName+=sExtName;
			string sImageSrc="..\\..\\Video\\"+sFileName; //收集数据库网址

			sClientPath=Server.MapPath("..\\..\\Video\\");
			sClientPath+=sFileName;

			try 
			{
				FileVideo.PostedFile.SaveAs(sClientPath);//真实存储地址
				this.ViewState.Add("Video",sImageSrc); //视频文件路径  
			}
			catch
			{
				bRet=false;
			}
			if (!bRet)
			{
				Response.Write("<script>alert('上传视频文件出错!');</script>");
			}
			return bRet;
		}

		/// <summary>
		/// Maps a stored relative path to its server path and deletes the file; any exception is
		/// caught and returned as false.
		/// </summary>
		private bool deleteOldFiles(string strUrl)
		{
			//strUrl如..\..\photo\0427051451783.gif
			string strImgOld="";   //图片物理地址

			strImgOld=Server.MapPath(strUrl);
			bool bRet=true;
			try
			{
				System.IO.File.Delete(strImgOld);
			}
			catch
			{
				bRet=false;
			}
			return bRet;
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//IMG1 IMG2 IMG3
			if (!this.UploadImg1("..\\..\\photo\\",FileImg1.Value.Trim()))
				return;
			if (!this.UploadImg2("..\\..\\photo\\",FileImg2.Value.Trim()))
				return;
			if (!this.UploadImg3("..\\..\\photo\\",FileImg3.Value.Trim()))
				return;
			if (!this.UploadVideo())
				return;

			string strVideoUrl=this.ViewState["Video"].ToString().Trim();
			if (this.ViewState["Video"].ToString().Trim()!="")
			{
				// Old files are removed only for slots that received a new upload; a failed delete
				// is ignored and the update still runs.
				if (!this.deleteOldFiles(this.ViewState["OldVideo"].ToString()))
				{
				}
			}

			if (this.ViewState["ImageSrc1"].ToString().Trim()!="")
			{
				if (!this.deleteOldFiles(this.ViewState["OldImg1"].ToString()))
				{
				}
			}
			if (this.ViewState["ImageSrc2"].ToString().Trim()!="")
			{
				if (!this.deleteOldFiles(this.ViewState["OldImg2"].ToString()))
				{
				}
			}
			if (this.ViewState["ImageSrc3"].ToString().Trim()!="")
			{
				if (!this.deleteOldFiles(this.ViewState["OldImg3"].ToString()))
				{
				}
			}


			

			//修改数据库
			string Img1;
			string Img2;
			string Img3;

			string Title1=TD1.Value;
			string Title2=TD2.Value;
			string Title3=TD3.Value;

			// An empty new path means nothing was uploaded, so the old path is written back
			// unchanged.
			if (this.ViewState["ImageSrc1"].ToString().Trim()=="")//没有上传新文件
				Img1=this.ViewState["OldImg1"].ToString();//原图片路径
			else
				Img1=this.ViewState["ImageSrc1"].ToString();//新产品图片路径

			if (this.ViewState["ImageSrc2"].ToString().Trim()=="")//没有上传新文件
				Img2=this.ViewState["OldImg2"].ToString();//原图片路径
			else
				Img2=this.ViewState["ImageSrc2"].ToString();//新产品图片路径

			if (this.ViewState["ImageSrc3"].ToString().Trim()=="")//没有上传新文件
				Img3=this.ViewState["OldImg3"].ToString();//原图片路径
			else
				Img3=this.ViewState["ImageSrc3"].ToString();//新产品图片路径

			
			//影像产品路径
			string Video;
			if (this.ViewState["Video"].ToString().Trim()=="")
				Video=this.ViewState["OldVideo"].ToString();//原影像路径
			else
				Video=this.ViewState["Video"].ToString();//新影像路径

			
			// Each placeholder sits inside quotes, and its value has single quotes doubled so it
			// stays one string literal, e.g. it's becomes it''s. With no WHERE clause, every
			// WorkerLive row is set.
			string sql=" update WorkerLive set Img1='@Img1',Title1='@Title1',Img2='@Img2', Title2='@Title2',Img3='@Img3',Title3='@Title3',Video1='@Video1' ";
			sql=sql.Replace("@Img1",Img1.Replace("'","''"));
			sql=sql.Replace("@Img2",Img2.Replace("'","''"));
			sql=sql.Replace("@Img3",Img3.Replace("'","''"));

			sql=sql.Replace("@Title1",Title1.Replace("'","''"));
			sql=sql.Replace("@Title2",Title2.Replace("'","''"));
			sql=sql.Replace("@Title3",Title3.Replace("'","''"));

			sql=sql.Replace("@Video1",Video.Replace("'","''"));

			// Reloading after a successful update refreshes the previews and replaces the old
			// paths in ViewState with the ones just saved.
			if (db.ExecSqlCommand(sql))
				InitData();
			else
				Response.Write("<script>alert('提交失败！'); </script>");
		}

	}
}
