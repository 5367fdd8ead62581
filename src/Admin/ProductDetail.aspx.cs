/*
 * Edits one existing product for an admin user. On first load it binds a pair of catalog and type
 * dropdowns, reads the product named by the P_ID query value and copies its fields into the form.
 * On save it can upload a new picture, then builds a Product from the form and updates it under
 * the id kept in p_id. ViewState carries two image paths across postbacks: formerImageSrc is the
 * picture shown at load, and ImageSrc is the one to save, which UploadImg1 replaces when a file is
 * posted. Whether type is visible decides whether the product's category comes from type or from
 * catalog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business;
using FenlaBex.Business.Entity;
using FenlaBex.DataAccess;

namespace FenlaBex.Admin
{
	/// <summary>
	/// ProductDetail 的摘要说明。
	/// </summary>
	public class ProductDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnReset;
		/// <summary>
		/// Second-level list; when it is hidden, the chosen catalog is itself the product's
		/// category.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList type;
		protected System.Web.UI.WebControls.DropDownList catalog;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.TextBox TextBox8;
		protected System.Web.UI.WebControls.TextBox Textbox15;
		protected System.Web.UI.WebControls.TextBox Textbox14;
		protected System.Web.UI.WebControls.TextBox TextBox9;
		protected System.Web.UI.WebControls.TextBox TextBox10;
		protected System.Web.UI.WebControls.TextBox TextBox11;
		protected System.Web.UI.WebControls.TextBox TextBox12;
		protected System.Web.UI.WebControls.TextBox TextBox13;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.TextBox txbName;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txbCertification;
		protected System.Web.UI.WebControls.TextBox txbNum;
		protected System.Web.UI.WebControls.TextBox txbPack;
		protected System.Web.UI.WebControls.TextBox txbStandard;
		protected System.Web.UI.WebControls.TextBox txbOutput;
		protected System.Web.UI.WebControls.TextBox txbQuality;
		protected System.Web.UI.WebControls.TextBox txbDelivery;
		protected System.Web.UI.WebControls.TextBox txbPayment;
		protected System.Web.UI.WebControls.TextBox txbOrigin;
		protected System.Web.UI.WebControls.CheckBox chkHotFlag;
		protected System.Web.UI.WebControls.TextBox txbDescription;
		protected System.Web.UI.WebControls.TextBox txbMaterial;
		protected System.Web.UI.WebControls.TextBox txbContent;
		protected System.Web.UI.WebControls.TextBox txbDimention;
		protected System.Web.UI.WebControls.TextBox txbWeight;
		protected System.Web.UI.WebControls.Button btnCancel;
		/// <summary>
		/// Holds the product id from the query string; its view state keeps it across postbacks so
		/// btnModify_Click can pass it to UpdateProductInfo.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox p_id;
		protected System.Web.UI.WebControls.TextBox txaDetails;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["UserRole"] == null)
			{
				// Redirect with one argument ends the response, so nothing after it runs for a
				// user without a role.
				this.Response.Redirect("LV/login.aspx");
			}

			// On postbacks the controls keep the user's edits through view state; reloading here
			// would overwrite them before the save handler reads them.
			if (!this.Page.IsPostBack)
			{
				//保存时先校验
				this.p_id.Attributes.Add("onclick","javascript: return btnModify_Click()");

				//确定取消修改
				this.btnReset.Attributes.Add("onclick","javascript:return btnReset_Click();"); 

				// InitPage must run before LoadInfo, which sets SelectedValue on the lists
				// InitPage binds.
				InitPage();
				this.p_id.Text=this.Request["P_ID"].Trim();
				LoadInfo(this.p_id.Text);
			}	
		}

		/// <summary>
		/// 根据P_ID读取数据,根据返回数据填充页面
		/// </summary>
		/// <param name="sPID"></param>
		private void LoadInfo(string sPID)
		{
			// 产品类型
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));

			// 产品操作类
			OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));

			// 如果P_ID为空
			if ( sPID == null)
			{
				return;
			}

			// 定义getProduct实例
			Product objProduct = new Product();

			// 获取产品类型信息
			objProduct = ServiceProduct.GetProductInfo(sPID);
			
			// 判断该实体类是否为空

			if (objProduct != null && objProduct.Name != "")
			{
				// TypeID can name a top-level catalog or a second-level type; its parent decides
				// which list it is shown in.
				string sCatalog = objProduct.TypeID;
				// 得到父表
				DataSet xParent = ServiceCommonType.getTypeParent(sCatalog);
				// Needs getTypeParent to return at least one row; an empty table makes Rows[0]
				// throw.
				string sParent = xParent.Tables[0].Rows[0]["CT_Parent"].ToString();
				// This is the same "10" that InitPage passes to fill catalog, so this TypeID is
				// itself a catalog entry and the type list is hidden.
				if (sParent.Equals("10"))
				{
					catalog.SelectedValue = sCatalog;
					type.Visible = false;
				}
				else
				{
					// The parent is selected and the change handler is called directly to rebind
					// type with that parent's children; only after that rebind can TypeID be
					// selected in type.
					this.catalog.SelectedValue = sParent;
					this.catalog_SelectedIndexChanged(null,null);
					this.type.SelectedValue = sCatalog;
				}

				this.txbName.Text = objProduct.Name;
                this.txbCertification.Text = objProduct.Certification;
				this.txbContent.Text = objProduct.Content;
				this.txbDelivery.Text = objProduct.DeliveryTime;
				this.txbDescription.Text = objProduct.Description;
				this.txbDimention.Text = objProduct.Dimensions;
				this.txbMaterial.Text = objProduct.Material;
				this.txbNum.Text = objProduct.Number;
				this.txbOrigin.Text = objProduct.Origin;
				this.txbOutput.Text = objProduct.Output;
				this.txbPack.Text = objProduct.Pack;
				this.txbPayment.Text = objProduct.Payment;
				this.txbQuality.Text = objProduct.Quality;
				this.txbStandard.Text = objProduct.Standard;
				this.txbWeight.Text = objProduct.Weight;
                this.txaDetails.Text = objProduct.Details;
				// Checks the box only when HotFlag's string form is exactly "True".
				this.chkHotFlag.Checked = (objProduct.HotFlag.ToString()=="True" ? true : false);
				this.Img1.Src = objProduct.Img;

				// Both keys start out equal. If no file is uploaded, the saved image stays the
				// loaded one, and formerImageSrc is the path DeleteOldImgs removes after a
				// replacement.
				this.ViewState["formerImageSrc"] = this.Img1.Src;
				this.ViewState["ImageSrc"] = this.Img1.Src;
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
			this.catalog.SelectedIndexChanged += new System.EventHandler(this.catalog_SelectedIndexChanged);
			this.btnAdd.Click += new System.EventHandler(this.btnModify_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		

		/// <summary>
		/// 上传产品图片
		/// </summary>
		/// <param name="sVirtualPath">上传路径</param>
		/// <param name="sClientPath">图片路径</param>
		/// <returns></returns>
		private bool UploadImg1(string sVirtualPath, string sClientPath)
		{
			// 如果客服端没有图片
			if ( sClientPath.Trim() == "")
			{
				// No file was chosen, so true lets the save continue with the ImageSrc already in
				// view state.
				return true;

			}
				
			bool result = true;
			
			// 图片格式名称
			string sPicExt = System.IO.Path.GetExtension( sClientPath);

			// The extension is lower-cased before the comparison, so ".GIF" is taken as ".gif".
			if (!sPicExt.ToLower().Trim().Equals(".jpg") && !sPicExt.ToLower().Trim().Equals(".gif") && !sPicExt.ToLower().Trim().Equals(".bmp") )
			{
				// Only .jpg, .gif and .bmp pass; false makes btnModify_Click return before any
				// database update.
				this.Label2.Text = "上传图片格式不对!";
				return false;
			} 
			else 
			{

				// 创建文件
				string sRandom = DataAccess.Global.GetRandom();
				// 加上图片扩展名
				sRandom += sPicExt;

				// 服务器端图片路径
				string sServerPath = sVirtualPath + sRandom;
				// 获取物理路径 
				string sPhysicalPath = Server.MapPath( sVirtualPath ) + sRandom;

				//执行保存
				try
				{
					// The new name is GetRandom's value plus the client extension, saved in the
					// folder that Server.MapPath gives for sVirtualPath; for example, sVirtualPath
					// ..\Uploads\ and a .jpg upload give ImageSrc ..\Uploads\ followed by the
					// random name and .jpg.
					this.File1.PostedFile.SaveAs( sPhysicalPath );
					// Add replaces the ImageSrc stored at load, so the relative path of the new
					// file is what btnModify_Click saves.
					this.ViewState.Add("ImageSrc", sServerPath);
				} 
				catch
				{
					// Any exception from SaveAs becomes a false result with the error message
					// below instead of propagating.
					result = false;
				}
				if ( !result ) {
					this.Label2.Text = "上传图片出错!";
				} 
				else 
				{
					this.Label2.Text = "";
				}
				return result;
			}
		}

		/// <summary>
		/// 删除上次上传上来的图片
		/// </summary>
		private void DeleteOldImgs(string formerImageSrc)
		{
			// Deletes only when a file was posted in this request and a former path exists, so
			// saving without a new picture keeps the old file.
			if ( this.File1.Value.Trim() != "" && formerImageSrc != "" )
			{
				string picPath = Server.MapPath(formerImageSrc);
				System.IO.File.Delete( picPath );
			}
		}

		/// <summary>
		/// 提交按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			// 产品类型
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));

			// 产品操作类
            OperateProduct ServiceProduct = new OperateProduct(int.Parse(Session["edition_value"].ToString()));

			// 上传产品图片
			if ( !UploadImg1("..\\Uploads\\", this.File1.Value.Trim()) )
			{
				// Stops before any database write; Label2 already holds the reason.
				return;
			}

			string sPID="";

			// 得到产品代码
			if (type.Visible)
			{
				sPID = type.SelectedValue.ToString();
			}
			else
			{
				sPID = catalog.SelectedValue.ToString();
			}

			// 定义实体类
			Product objProduct = new Product();

			// 给实体类赋值
			if (this.type.Visible)
			{
				// Matches how LoadInfo hid type for a TypeID whose parent is "10".
				objProduct.TypeID = this.type.SelectedValue.ToString();
			}
			else
			{
				objProduct.TypeID = this.catalog.SelectedValue.ToString();
			}

			objProduct.HotFlag = this.chkHotFlag.Checked?"1":"0";
			// This is the loaded image path unless UploadImg1 replaced it in this request.
			objProduct.Img = this.ViewState["ImageSrc"].ToString();
			objProduct.Name = this.txbName.Text.Trim();
			objProduct.Certification = this.txbCertification.Text.Trim();
			objProduct.Content = this.txbContent.Text.Trim();
			objProduct.DeliveryTime  = this.txbDelivery.Text.Trim();
			objProduct.Description = this.txbDescription.Text.Trim();
			objProduct.Dimensions = this.txbDimention.Text.Trim();
			objProduct.Number = this.txbNum.Text.Trim();
			objProduct.Material = this.txbMaterial.Text.Trim();
			objProduct.Origin = this.txbOrigin.Text.Trim();
			objProduct.Output = this.txbOutput.Text.Trim();
			objProduct.Pack = this.txbPack.Text.Trim();
			objProduct.Payment = this.txbPayment.Text.Trim();
			objProduct.Quality = this.txbQuality.Text.Trim();
			objProduct.Standard = this.txbStandard.Text.Trim();
			objProduct.Weight = this.txbWeight.Text.Trim();
            objProduct.Details = this.txaDetails.Text.Trim();

			
			// 更新产品信息
			if (!ServiceProduct.UpdateProductInfo(objProduct,this.p_id.Text.ToString()))
			{
				// 如果不能更新
				Response.Write("<script>alert('未能成功修改产品信息,请稍后重试!');</script>");
			}
			else
			{
				//删除原来的图片文件
				DeleteOldImgs(this.ViewState["formerImageSrc"].ToString());
				// The old file was deleted only after the update succeeded, so a failed update
				// still points at an existing file; the script then returns to ProductMain.aspx.
				Response.Write("<script>alert('已成功修改产品信息!');window.location='ProductMain.aspx';</script>");
			}
		}

		/// <summary>
		/// 取消按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Navigation is done by emitted script rather than a server redirect; nothing is
			// saved.
			Response.Write("<script>window.location='ProductMain.aspx';</script>");
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitPage()
		{
			// 产品类型
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			
			// Fills catalog with the children of "10" and selects the first entry so type can be
			// bound to that entry's children.
			this.catalog.DataSource = ServiceCommonType.getCatalogDS("10",false);
			this.catalog.DataTextField = "CT_Name";
			this.catalog.DataValueField = "CT_ID";
			this.catalog.DataBind();
			this.catalog.SelectedIndex=0;


			this.type.DataSource = ServiceCommonType.getCatalogDS(this.catalog.SelectedValue.ToString(),false);
			this.type.DataTextField = "CT_Name";
			this.type.DataValueField = "CT_ID";
			this.type.DataBind();
		}

		/// <summary>
		/// 重新查询二级类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void catalog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperateCommonType ServiceCommonType = new OperateCommonType(int.Parse(Session["edition_value"].ToString()));
			
			// Cleared first so a catalog without children leaves no stale types from the previous
			// catalog.
			this.type.Items.Clear();
			DataSet dsType = ServiceCommonType.getCatalogDS(this.catalog.SelectedValue.ToString(),false);
			// With no rows, type is hidden and btnModify_Click takes the category from catalog
			// instead.
			if (dsType.Tables[0].Rows.Count == 0)
			{
				this.type.Visible=false;
				
			}
			else
			{
				this.type.Visible=true;

				this.type.DataSource = dsType;
				this.type.DataTextField = "CT_Name";
				this.type.DataValueField = "CT_ID";
				this.type.DataBind();
				
			}
		}
	}
}
