/*
 * Shows the hot-flagged products in a repeater and, for one selected product, up to eight photo
 * thumbnails, its name, output and payment text, and a video. On first load LoadHotPrd queries
 * products with P_HotFlag = 1 through the shared DBLink field x and binds the list. It then picks
 * one product: the ProductID request value when present, otherwise the first listed row. That ID
 * goes to LoadPictures and LoadVideo, which each run their own query; the video URL reaches the
 * browser through a startup script that sets the src of the element with id Video1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.DataAccess;

namespace FenlaBex.ProductBag
{
	/// <summary>
	/// HotProShow 的摘要说明。
	/// </summary>
	public class HotProShow_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater rptHotPrd;
		protected System.Web.UI.WebControls.Image fullImage;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Image Image3;
		protected System.Web.UI.WebControls.Image Image4;
		protected System.Web.UI.WebControls.Image Image5;
		protected System.Web.UI.WebControls.Image Image6;
		protected System.Web.UI.WebControls.Image Image7;
		protected System.Web.UI.WebControls.Image Image8;
		protected System.Web.UI.WebControls.Label lblPName;
		protected System.Web.UI.WebControls.Label lblPImage;
		protected System.Web.UI.WebControls.Label lblPOutput;
		protected System.Web.UI.WebControls.Label lblPPayment;

		/// <summary>
		/// Bound to the NewEnglish edition; every query on this page goes through this one
		/// instance.
		/// </summary>
		DBLink x = new DBLink(DBLink.EditionIndex.NewEnglish);
		DataSet ds = new DataSet();

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs first so Page_Load is attached before the base class raises
			// Load.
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
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				LoadHotPrd();
			}
		}
		private void LoadHotPrd()
		{
			// The CASE shortens long names for display: a 20-character name becomes its first 16
			// characters plus '...', while ProductNameWhole keeps the full text. When GetDataSet
			// returns false, only an alert script is written and nothing is bound.
			if (!x.GetDataSet(out ds, "select P_ID ProductID, P_Name ProductNameWhole , case when ( len(P_Name)> 16 ) then left(P_Name,16)+'...' else  left(P_Name,16) end  ProductName from product where P_HotFlag = 1"))
				Response.Write("<script>alert('Loading information failed, please retry later!');</script>");
			else
			{
				rptHotPrd.DataSource = ds.Tables[0].DefaultView;
				rptHotPrd.DataBind();
				// The request value wins over the list; with no request value and no hot products,
				// neither pictures nor video are loaded.
				if (Request["ProductID"]!=null)
				{
					LoadPictures(Request["ProductID"]);
					LoadVideo(Request["ProductID"]);
				}
				else if (ds.Tables[0].Rows.Count > 0)
				{
					LoadPictures( ds.Tables[0].Rows[0][0].ToString() );
					LoadVideo(ds.Tables[0].Rows[0][0].ToString());
				}
			}
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside the quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null passes through as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void LoadPictures(string sPID)
		{
			// The left outer join yields one row per photo, capped at 8 by TOP, or a single row
			// with a null Src when the product has no photo.
			string strSql = " select top 8  rtrim(product.P_Output) P_Output,(product.P_Name) P_Name, rtrim(product.P_Payment) P_Payment, rtrim(photo.Src) Src  from product left outer join photo on product.p_id = photo.productid  where product.p_id = '" + SqlText(sPID) + "'";

			// This local hides the ds field, so the hot-product list bound earlier is left
			// untouched.
			DataSet ds = new DataSet();
			if (!x.GetDataSet(out ds, strSql))
				Response.Write("<script>alert('Loading information failed, please retry later!');</script>");
			else
			{
				System.Web.UI.WebControls.Image[] objImageList = new System.Web.UI.WebControls.Image[]{
					Image1,
					Image2,
					Image3,
					Image4,
					Image5,
					Image6,
					Image7,
					Image8
				};

				// TOP 8 keeps the row count within the eight Image controls, so objImageList[i]
				// never runs past the array. Example: 3 photos fill Image1 to Image3, and the
				// second loop gives Image4 to Image8 the default picture.
				int iImgCount = ds.Tables[0].Rows.Count;

				if (iImgCount > 0)
				{
					//填充ProductSmall。
					int i;
					for (i=0; i<iImgCount; i++)
						objImageList[i].ImageUrl = ds.Tables[0].Rows[i]["Src"].ToString();

					//填充ProductSmall剩余项。
					for (int j=i; j<8; j++)
						objImageList[j].ImageUrl = "..\\Images\\hotprd_picdefault.gif";

					// Every row repeats the same product columns, so the first row is enough for
					// the labels.
					lblPName.Text= ds.Tables[0].Rows[0]["P_Name"].ToString();
					lblPOutput.Text= ds.Tables[0].Rows[0]["P_Output"].ToString();
					lblPPayment.Text=  ds.Tables[0].Rows[0]["P_Payment"].ToString();
				}
			}
		}


		private void LoadVideo(string strPrtID)
		{
			// Only called with a non-null ID from LoadHotPrd; Trim removes padding before the ID
			// is quoted.
			string strSQlVideo	=	"select V_ID,Url from Video where ProductID='"+SqlText(strPrtID.Trim())+"' ";
			DataSet set				=	new DataSet();
			set	=	x.GetDsBySql(strSQlVideo);
			// An empty result leaves the video element without a script-set source.
			if(set.Tables.Count>0)
			{
				DataTable table		=	set.Tables[0];
				if(table.Rows.Count>0)
				{
					// Only the first video row is used; backslashes become forward slashes so a
					// stored path like a\b.mp4 is usable as a URL.
					string strFileName	=	table.Rows[0]["Url"].ToString().Trim();
					string strFilePath	=	strFileName.Replace("\\","/");
					string strScript					= "document.getElementById('Video1').src='"+strFilePath+"';";
					// Registered under the key "script"; a second registration with that key on
					// the same page would be ignored.
					Page.RegisterStartupScript("script","<script>"+strScript+"</script>");
				}
			}
		}

	}
}
