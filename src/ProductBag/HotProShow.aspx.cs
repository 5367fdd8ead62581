/*
 * Lists hot products and shows photos, key details and a video for one of them. On the first
 * request LoadHotPrd binds the hot list to rptHotPrd. It then picks a product: the ProductID
 * request value if one is present, otherwise the first hot product. LoadPictures and LoadVideo
 * each query by that id through the DBLink helper. Together they fill the eight image slots and
 * the name, output and payment labels, and register a startup script that points the Video1
 * element at the video URL.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace FenlaBex.ProductBag
{
    /// <summary>
    /// Summary description for HotProShow.
    /// </summary>
    public class HotProShow : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Label lblOutput;
        protected System.Web.UI.WebControls.Label lblPayment;
        protected System.Web.UI.WebControls.Label lblStandard;
        protected System.Web.UI.WebControls.Label lblCertification;
        protected System.Web.UI.WebControls.Label lblOrigin;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Repeater rptHotPrd;
        protected System.Web.UI.WebControls.Image Image4;
        protected System.Web.UI.WebControls.Image Image5;
        protected System.Web.UI.WebControls.Image Image6;
        protected System.Web.UI.WebControls.Image Image7;
        protected System.Web.UI.WebControls.Image Image8;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Image Image2;
        protected System.Web.UI.WebControls.Image Image3;
        protected System.Web.UI.WebControls.Image fullImage;
        protected System.Web.UI.WebControls.Label lblPName;
        protected System.Web.UI.WebControls.Label lblPImage;
        protected System.Web.UI.WebControls.Label lblPOutput;
        protected System.Web.UI.WebControls.Label lblPPayment;
        protected System.Web.UI.WebControls.Label lblDeliveryTime;
        /// <summary>
        /// Used by all three loaders. GetDataSet reports success as a bool and hands back the data
        /// through its out argument.
        /// </summary>
        private FenlaBex.DataAccess.DBLink dbLink = new FenlaBex.DataAccess.DBLink();
        private DataSet ds = new DataSet();

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
                LoadHotPrd();
        }

        private void LoadHotPrd()
        {
            // Each row carries the id, the full name and a display name cut to 16 characters with
            // '...' appended when longer; a 20-character name shows its first 16 characters
            // followed by '...'.
            if (dbLink.GetDataSet(out ds, "select P_ID ProductID, P_Name ProductNameWhole , case when ( len(P_Name)> 16 ) then left(P_Name,16)+'...' else  left(P_Name,16) end  ProductName from product where P_HotFlag = 1"))
            {
                this.rptHotPrd.DataSource = ds.Tables[0].DefaultView;
                this.rptHotPrd.DataBind();
                // Request[...] searches the query string, form, cookies and server variables, so a
                // ProductID from any of them selects the product shown.
                if (Request["ProductID"] != null)
                {
                    this.LoadPictures(Request["ProductID"]);
                    this.LoadVideo(Request["ProductID"]);
                }
                else if (ds.Tables[0].Rows.Count > 0)
                {
                    // Column 0 is ProductID, the first column of the hot-product query.
                    this.LoadPictures(ds.Tables[0].Rows[0][0].ToString());
                    this.LoadVideo(ds.Tables[0].Rows[0][0].ToString());
                }

            }
            else
            {
                Response.Write("<script>alert('未能成功加载热点产品信息，请稍后再试!');</script>");
            }
        }


        private void LoadPictures(string sPID)
        {
            // The left outer join returns one row per photo, at most 8, or a single row with an
            // empty Src when the product has no photos. Single quotes in sPID are doubled before
            // it is placed inside the literal.
            string sql = " select top 8  rtrim(product.P_Output) P_Output,(product.P_Name) P_Name, rtrim(product.P_Payment) P_Payment, rtrim(photo.Src) Src" + " " +
                " from product left outer join photo on product.p_id = photo.productid" + " " +
                " where product.p_id = '" + sPID.Replace("'", "''") + "'";
            DataSet ds = new DataSet();
            if (dbLink.GetDataSet(out ds, sql))
            {
                System.Web.UI.WebControls.Image[] imageCollection = new System.Web.UI.WebControls.Image[8] { Image1, Image2, Image3, Image4, Image5, Image6, Image7, Image8 };
                int iImgCount = ds.Tables[0].Rows.Count;
                // If the product id matches nothing, the images and labels keep the values they
                // already had.
                if (iImgCount > 0)
                {
                    //try - use retrieved info to display pictures
                    int i = 0;
                    // Rows fill the slots in order and the remaining slots get the default
                    // picture; with 3 photos, Image1 to Image3 show them and Image4 to Image8 show
                    // the default. The top 8 limit keeps the row count within the array.
                    for (; i < iImgCount; i++)
                        imageCollection[i].ImageUrl = ds.Tables[0].Rows[i]["Src"].ToString();
                    for (int j = i; j < 8; j++)
                        imageCollection[j].ImageUrl = "..\\Images\\hotprd_picdefault.gif";

                    // Name, output and payment repeat on every joined row, so reading row 0 is
                    // enough.
                    this.lblPName.Text = ds.Tables[0].Rows[0]["P_Name"].ToString();
                    this.lblPOutput.Text = ds.Tables[0].Rows[0]["P_Output"].ToString();
                    this.lblPPayment.Text = ds.Tables[0].Rows[0]["P_Payment"].ToString();

                }
            }
            else
            {
                Response.Write("<script>alert('未能成功加载热点产品图片信息，请稍后再试!');</script>");
            }
        }

          private void LoadVideo(string strPrtID)
          {
              string strSql = "select V_ID,Url from Video where ProductID='" + strPrtID.Trim().Replace("'", "''") + "' ";
              System.Data.DataSet ds = new DataSet();
              ds =dbLink.GetDsBySql(strSql);
              if (ds.Tables.Count > 0)
              {
                  DataTable table= ds.Tables[0];
                  if (table.Rows.Count > 0)
                  {
                      // Only the first video row is used, and backslashes in its stored path are
                      // turned into forward slashes to give URL form.
                      string strURL = table.Rows[0]["Url"].ToString().Trim();
                      string strVideoURL = strURL.Replace("\\", "/");
                      string strScript = "document.getElementById('Video1').src='" + strVideoURL + "';";
                      // The script runs after the page loads and sets the src of the element with
                      // id Video1. It is registered under the fixed key "script", so only one such
                      // script is emitted per request.
                      Page.RegisterStartupScript("script", "<script>" + strScript + "</script>");
                  }
              }
          }



        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
