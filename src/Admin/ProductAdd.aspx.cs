/*
 * Lets an admin add a product. The first load sends users without a UserRole session value to the
 * login page. It then fills the catalog list and its sub-catalog list and attaches a client-side
 * reset handler. Changing the catalog refills the sub-catalog list, which is hidden when it is
 * empty. Adding a product checks that the name is unused, saves any uploaded image under a random
 * name, and passes twenty values to the addProduct procedure. Every data object is built from the
 * edition number held in session, so that value must be set before any handler runs.
 */
namespace FenlaBex.Admin
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;

	using FenlaBex.DataAccess;
	using FenlaBex.Business;

	public class ProductAdd : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnReset;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList type;
		protected System.Web.UI.WebControls.DropDownList catalog;
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txbName;
		protected System.Web.UI.WebControls.TextBox txbStandard;
		protected System.Web.UI.WebControls.TextBox txbCertification;
		protected System.Web.UI.WebControls.TextBox txbNum;
		protected System.Web.UI.WebControls.TextBox txbPack;
		protected System.Web.UI.WebControls.TextBox txbOutput;
		protected System.Web.UI.WebControls.TextBox txbQuality;
		protected System.Web.UI.WebControls.TextBox txbDelivery;
		protected System.Web.UI.WebControls.TextBox txbPayment;
		protected System.Web.UI.WebControls.TextBox txbOrigin;
		protected System.Web.UI.WebControls.TextBox txbDescription;
		protected System.Web.UI.WebControls.TextBox txbMaterial;
		protected System.Web.UI.WebControls.TextBox txbContent;
		protected System.Web.UI.WebControls.TextBox txbDimention;
		protected System.Web.UI.WebControls.TextBox txbWeight;
		protected System.Web.UI.WebControls.CheckBox chkHotFlag;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txbDetails;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				if(Session["UserRole"]==null)
					Response.Redirect("LV/login.aspx");

				InitPage();

				btnReset.Attributes.Add("onclick","javascript:return btnReset_Click();");
			}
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
		private void InitializeComponent()
		{    
			this.catalog.SelectedIndexChanged += new System.EventHandler(this.catalog_SelectedIndexChanged);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 检测上传的图片是否有效(原),如果有效上传图片
		/// <summary>
		/// Returns true with an empty ImageSrc when no file was chosen. Returns false, with a
		/// message in Label2, when the extension is not allowed or the save fails. After a
		/// successful save it returns true and stores the file's virtual path in ViewState, where
		/// btnAdd_Click reads it.
		/// </summary>
		private bool UploadImg1(string sVirtualPath,string sClientPath)
		{
			
			OperateCommonType opCommonType=new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
	
			bool bResult=true;
			if(sClientPath.Trim()=="")
			{
				ViewState.Add("ImageSrc","");
				return bResult;
			}

			string sExt;
			sExt=System.IO.Path.GetExtension(sClientPath);
			// The extension check ignores case and surrounding spaces, so photo.JPG passes, while
			// photo.png or a file name with no extension is refused.
			if(!sExt.ToLower().Trim().Equals(".jpg") && !sExt.ToLower().Trim().Equals(".gif") && !sExt.ToLower().Trim().Equals(".bmp"))
			{
				this.Label2.Text="上传图片格式不对!";
				return false;
			}

			
			// The saved file keeps only the client's extension; its base name comes from
			// Global.GetRandom. The same name is then built twice: in virtual form for ViewState
			// and mapped to disk for the write.
			string sFileName=Global.GetRandom();
			sFileName+=sExt;
			string sVirtualFileName=sVirtualPath+sFileName;
			string sPhysicalFileName=Server.MapPath(sVirtualPath)+sFileName;


			try
			{
				File1.PostedFile.SaveAs(sPhysicalFileName);
				ViewState.Add("ImageSrc",sVirtualFileName);
			}
			catch
			{
				bResult=false;
			}
			if(!bResult) Label2.Text="上传图片出错!";

			else Label2.Text="";

			return bResult;
		}		
		#endregion

		#region 添加产品
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OperateProduct opProduct=new OperateProduct(int.Parse(Session["edition_value"].ToString()));

			DataSet ds=new DataSet();
			// Single quotes in the name are doubled so a name containing it's stays inside the SQL
			// string literal. Any matching row blocks the add.
			string sqlStr=" select * from product where P_Name = '"+txbName.Text.Trim().Replace("'","''")+"' ";
			if(!opProduct.GetDataSet(out ds,sqlStr))
				Response.Write("<script>alert('未能成功验证产品名是否可用，请稍后重试!！');</script>");
			else if(ds.Tables[0].Rows.Count>0)
				Response.Write("<script>alert('该产品名称已被使用!');</script>");
			else
			{
				//上传图片
				if(!UploadImg1("..\\Uploads\\",File1.Value.Trim()))
					return;

				string sType="";
				// The sub-catalog list is hidden when the chosen catalog has no children; in that
				// case the product is filed directly under the catalog itself.
				if(type.Visible)
					sType=type.SelectedValue.ToString();
				else
					sType=catalog.SelectedValue.ToString();

				int iHot=chkHotFlag.Checked ? 1 : 0;

				// Names here and the values filled below are matched by position, so both arrays
				// must keep the same order and the same count of twenty. Adding a field means
				// growing both, or a j++ write runs past the end of Values.
				string[] ParamS=
					{	
						"@P_Type_ID",
						"@P_Name",
						"@P_Img",
						"@P_Pack","@P_Output","@P_Deliverytime","@P_Payment","@P_Origin",
						"@P_Certification","@P_Number","@P_Standard","@P_Quality","@P_HotFlag",
						"@PF_Description","@PF_Material",
						"@PF_Content","@PF_Dimensiions","@PF_Weight","@PF_Details",
						"@P_Publisher"
					};
				string[] Values=new string[20];
				int j=0;
				
				Values[j++]=sType;
				Values[j++]=txbName.Text.Trim();
				// UploadImg1 sets ImageSrc on every path that returns true, as an empty string
				// when no file was sent, so by this point the key is present.
				Values[j++]=ViewState["ImageSrc"].ToString();
			
				Values[j++]=txbPack.Text.Trim();
				Values[j++]=txbOutput.Text.Trim();
				Values[j++]=txbDelivery.Text.Trim() ;
				Values[j++]=txbPayment.Text.Trim() ;
				Values[j++]=txbOrigin.Text.Trim() ;
				Values[j++]=txbCertification.Text.Trim();
				Values[j++]=txbNum.Text.Trim();
				Values[j++]=txbStandard.Text.Trim();
				Values[j++]=txbQuality.Text.Trim();
				Values[j++]=iHot.ToString();
				Values[j++]=txbDescription.Text.Trim();
				Values[j++]=txbMaterial.Text.Trim();
		
				Values[j++]=txbContent.Text.Trim();
				Values[j++]=txbDimention.Text.Trim();
				Values[j++]=txbWeight.Text.Trim();
				Values[j++]=txbDetails.Text.Trim();

				// The session's UserRole value is recorded as the publisher.
				Values[j++]=Session["UserRole"].ToString();

				// On success the script shows an alert and then moves the browser to
				// ProductMain.aspx. On failure the browser stays on this form.
				if(!opProduct.execSqlCommandPro("addProduct",ParamS,Values))
					Response.Write("<script>alert('未能成功添加新产品,请稍后重试!');</script>");
				else
					Response.Write("<script>alert('已成功添加新产品！');window.location='ProductMain.aspx';</script>");

			}
		}
		#endregion

		#region 栏目 及 子栏目 初始化

		/// <summary>
		/// The children of catalog "10" fill the first list, and its first entry is preselected.
		/// That entry's own children fill the sub-catalog list, which is hidden when there are
		/// none.
		/// </summary>
		private void InitPage()
		{		

			OperateCommonType opCommonType=new OperateCommonType(int.Parse(Session["edition_value"].ToString()));

			//栏目
			catalog.DataSource=opCommonType.getCatalogDS("10",false);
			catalog.DataTextField="CT_Name";
			catalog.DataValueField="CT_ID";
			catalog.DataBind();
			catalog.SelectedIndex=0;


			//子栏目
			type.DataSource=opCommonType.getCatalogDS(catalog.SelectedValue.ToString(),false);
			type.DataTextField="CT_Name";
			type.DataValueField="CT_ID";
			type.DataBind();
			type.Visible=type.Items.Count>0;
		}

		/// <summary>
		/// Items are cleared first so that a catalog without children leaves the hidden list empty,
		/// instead of still holding the previous catalog's entries.
		/// </summary>
		private void catalog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperateCommonType opCommonType=new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			type.Items.Clear();
			DataSet ds=opCommonType.getCatalogDS(catalog.SelectedValue.ToString(),false);
			if(ds.Tables[0].Rows.Count==0)
			{
				type.Visible=false;
				return;
			}
			else
				type.Visible=true;

			type.DataSource=ds;
			type.DataTextField="CT_Name";
			type.DataValueField="CT_ID";
			type.DataBind();

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The page navigates with a script rather than a server redirect, so the rest of this
			// page is still rendered after the script is written.
			Response.Write("<script>window.location='ProductMain.aspx';</script>");
		}
	}
}
