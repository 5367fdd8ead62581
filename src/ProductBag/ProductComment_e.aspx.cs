/*
 * Shows one product's detail for the NewEnglish edition: picture, name and fifteen text fields
 * from product joined with Product_Feature, plus a navigator repeater. On first load
 * LoadProductInfo gets the row through GetProductInfo, and Navigator calls the stored procedure
 * GetNavigatorInfo. Both read ProductID from the request on their own. Every query opens its own
 * DBLink for the NewEnglish edition.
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
	/// ProductComment 的摘要说明。
	/// </summary>
	public class ProductComment_e : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater navigator;
		protected System.Web.UI.WebControls.Image PImg	;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblOutput;
		protected System.Web.UI.WebControls.Label lblPayment;
		protected System.Web.UI.WebControls.Label lblStandard;
		protected System.Web.UI.WebControls.Label lblCertification;
		protected System.Web.UI.WebControls.Label lblOrigin;
		protected System.Web.UI.WebControls.Label lblDeliveryTime;
		protected System.Web.UI.WebControls.Label lblPack;
		protected System.Web.UI.WebControls.Label lblQuality;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.Label lblMaterial;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Label lblDimentions;
		protected System.Web.UI.WebControls.Label lblWeight;
		protected System.Web.UI.WebControls.Label lblDetail;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Independent steps: a failed product load still lets Navigator bind.
				LoadProductInfo();	
				Navigator();
			}
		}
		private void LoadProductInfo()
		{
			string sPID = Request["ProductID"];
			DataSet ds = new DataSet();
			// On failure only an alert script is written, and no label is changed.
			if (!GetProductInfo(sPID, out ds))
				Response.Write("<script>alert('Loading infomation failed, please retry later!');</script>");
			else
			{
				// No row comes back for an unknown ID or for a product missing its Product_Feature
				// row; the page then shows empty fields.
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first row is read. Columns not wrapped in ISNULL may hold DBNull,
					// whose ToString gives an empty string.
					PImg.ImageUrl = ds.Tables[0].Rows[0]["P_Img"].ToString();
					lblName.Text = ds.Tables[0].Rows[0]["P_Name"].ToString();
					lblOutput.Text = ds.Tables[0].Rows[0]["P_Output"].ToString();
					lblPayment.Text = ds.Tables[0].Rows[0]["P_Payment"].ToString();
					lblStandard.Text = ds.Tables[0].Rows[0]["P_Standard"].ToString();
					lblCertification.Text = ds.Tables[0].Rows[0]["P_Certification"].ToString();
					lblOrigin.Text = ds.Tables[0].Rows[0]["P_Origin"].ToString();
					lblDeliveryTime.Text = ds.Tables[0].Rows[0]["P_DeliveryTime"].ToString();
					lblPack.Text = ds.Tables[0].Rows[0]["P_Pack"].ToString();
					lblQuality.Text = ds.Tables[0].Rows[0]["P_Quality"].ToString();
					lblDescription.Text = ds.Tables[0].Rows[0]["PF_Description"].ToString();
					lblMaterial.Text = ds.Tables[0].Rows[0]["PF_Material"].ToString() ;
					lblContent.Text = ds.Tables[0].Rows[0]["PF_Content"].ToString() ;
					lblDimentions.Text = ds.Tables[0].Rows[0]["PF_Dimensions"].ToString();
					lblWeight.Text = ds.Tables[0].Rows[0]["PF_Weight"].ToString();
					lblDetail.Text = ds.Tables[0].Rows[0]["PF_Details"].ToString();
				}

			}
		}

		/// <summary>
		/// Doubles single quotes so the ID cannot end its quoted literal early; null is returned
		/// unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private bool GetProductInfo(string sPID, out DataSet ds)
		{

			// The inner join drops products that have no Product_Feature row. rtrim removes
			// trailing padding, and ISNULL maps missing optional fields to '' so labels get text.
			string strSql = 
				" select rtrim(P_Img) P_Img, rtrim(P_Name) P_Name, rtrim(P_Output) P_Output, " +

				" rtrim(P_Payment) P_Payment, rtrim(P_Standard) P_Standard, " +

				" rtrim(isnull(P_Certification, '')) P_Certification, rtrim(isnull(P_Origin, '')) P_Origin, rtrim(isnull(P_DeliveryTime, '')) P_DeliveryTime, " +

				" rtrim(isnull(P_Pack, '')) P_Pack, rtrim(isnull(P_Quality, '')) P_Quality, rtrim(isnull(PF_Description, '')) PF_Description, " +

				" rtrim(isnull(PF_Material, '')) PF_Material, rtrim(isnull(PF_Content, '')) PF_Content, rtrim(isnull(PF_Dimensions, '')) PF_Dimensions, " +

				" rtrim(isnull(PF_Weight, '')) PF_Weight, rtrim(isnull(PF_Details, '')) PF_Details " +

				" from product join Product_Feature on product.p_id = Product_Feature.P_ID"+
				" where product.p_id = " +  " '" + SqlText(sPID) + "'";
			
			// The NewEnglish edition is chosen here, which is what sets this page apart from
			// ProductComment.
			DBLink x = new DBLink(DBLink.EditionIndex.NewEnglish);

			return x.GetDataSet(out ds, strSql);
		}

		private void Navigator()
		{
			string strPID	= Request["ProductID"];
			DBLink db		= new DBLink(DBLink.EditionIndex.NewEnglish);
			DataSet ds		= new DataSet();
			// Names and values are parallel arrays paired by index, so @ProductID receives strPID.
			string[] voParams = { "@ProductID" };
			string[] voValues = { strPID };
			// Bound straight from the first result table, with no failure branch.
			ds				= db.getDataSetPro("GetNavigatorInfo",voParams,voValues);
			navigator.DataSource=ds.Tables[0].DefaultView;
			navigator.DataBind();   	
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
