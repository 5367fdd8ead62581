/*
 * Shows the WorkerLive record on the public page. Captions go into table cells, image paths are
 * shortened for this page's folder, and the video path is handed to the embedded player by startup
 * script. Data is loaded only on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex.about
{
	public class about_i : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlImage IMG1;
		protected System.Web.UI.HtmlControls.HtmlImage IMG2;
		protected System.Web.UI.HtmlControls.HtmlImage IMG3;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD2;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				InitData();
		}
		
		private FenlaBex.DataAccess.DBLink db=new FenlaBex.DataAccess.DBLink();
		private void InitData()
		{
			string sql=" select isnull(Img1,'') Img1,isnull(Title1,'') Title1,isnull(Img2,'') Img2,  isnull(Title2,'') Title2,isnull(Img3,'') Img3,isnull(Title3,'') Title3,isnull(Video1,'') Video1  from WorkerLive ";
			DataSet ds=new DataSet();
			ds=db.GetDsBySql(sql);
			if (ds.Tables.Count>0)
			{
				DataTable dt=ds.Tables[0];
				if (dt.Rows.Count>0)
				{
					DataRow r=dt.Rows[0];
					TD1.InnerText=r["Title1"].ToString().Trim();
					TD2.InnerText=r["Title2"].ToString().Trim();
					TD3.InnerText=r["Title3"].ToString().Trim();

					//截取
					string Img1=r["Img1"].ToString().Trim();
					string Img2=r["Img2"].ToString().Trim();
					string Img3=r["Img3"].ToString().Trim();

					
					// Dropping the first three characters removes one ..\ from stored paths such
					// as ..\..\photo\a.gif, giving ..\photo\a.gif, since this page sits one folder
					// higher than the admin page that wrote them. Paths of three characters or
					// fewer are used as they are.
					if (Img1.Length>3)
						IMG1.Src=Img1.Substring(3);
                    else
						IMG1.Src=Img1;
					if (Img2.Length>3)
						IMG2.Src=Img2.Substring(3);
					else
						IMG2.Src=Img2;
					if (Img3.Length>3)
						IMG3.Src=Img3.Substring(3);
					else
						IMG3.Src=Img3;
					

					string path=dt.Rows[0]["Video1"].ToString().Trim();
					// The video path gets the same trim, then its backslashes become slashes for
					// the browser.
					if (path.Length>3)
					  path=path.Substring(3);
					 
					string upath=path.Replace("\\","/");//地址替换 
					string strscript="document.embeds['Video1'].src='"+upath+"';";
					this.Page.RegisterStartupScript("script","<script>"+strscript+"</script>");
				}
			}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
