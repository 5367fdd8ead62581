/*
 * Admin page for the front-page items of the current edition. It lists the items in a grid and
 * lets an operator open one for editing, move it to another catalog and optionally replace its
 * photo. It also records which display style is active. Session["UserRole"] gates the page and its
 * save handlers, and Session["edition_value"] picks the edition: 0 selects ConnectionSqlServer and
 * Chinese labels, and any other value selects the English ones. The style list is read from
 * Items.xml beside the page, and Button1 writes it back. The item being edited is carried between
 * postbacks in lblId and lblName, which EditFirstPageItem fills and btnSave_Click reads.
 */
namespace FenlaBex.Admin
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using FenlaBex.Business ;


	/// <summary>
	///		水平滚动图片设置
	/// </summary>
	public class FirstPageItem : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button BtnUnViewEdit;
		protected System.Web.UI.WebControls.Panel PanelEdit;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.HtmlControls.HtmlInputFile UploadImage;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DropDownList DdlStyleItems;
		protected System.Web.UI.WebControls.LinkButton lPreview;
        protected System.Web.UI.WebControls.DropDownList DDlNewCata;

		/// <summary>
		/// Without a role it only registers a script that alerts, opens the login page and closes
		/// the parent window. The request still runs its event handlers, which is why btnSave_Click
		/// and Button1_Click check the role again.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{			
			if (Session["UserRole"]==null)
				this.Page.RegisterStartupScript("redirect", "<script language=javascript>window.alert('Session超时,请重新登陆');window.parent.opener=null;window.open('LV/login.aspx');window.parent.close();</script>");
			else
			{
				if (!this.IsPostBack)
				{
					this.BindToStyle();
					this.BindToPage();
					this.PanelEdit.Visible=false;
					this.lblId.Visible=false;
				}
				// Runs on every request, not only the first, so the preview link's onclick always
				// follows the current style selection.
				this.BindToDdlStyleItems();
			}
		}

		/// <summary>
		/// For edition 0 it maps the selected style to a preview page opened in a 1000×1000 window.
		/// For example, edition "0" with style "1" opens ../index_B.html. Any style other than 0, 1
		/// or 2 leaves onclick untouched. Any other edition registers a script that hides the
		/// element with id firstpage. With no edition in the session it redirects to login.
		/// </summary>
		private void BindToDdlStyleItems()
		{
            if (Session["edition_value"] != null)
            {
                int value = Convert.ToInt32(Session["edition_value"].ToString());
                if (value == 0)
                {
                    switch (this.DdlStyleItems.SelectedValue)
                    {
                        case "0":
                            this.lPreview.Attributes.Add("onclick", "window.open ('../index.html','newwindow','height=1000,width=1000,top=0,left=0,toolbar=no,menubar=no,scrollbars=yes, resizable=yes,location=no, status=no')");
                            break;
                        case "1":
                            this.lPreview.Attributes.Add("onclick", "window.open ('../index_B.html','newwindow','height=1000,width=1000,top=0,left=0,toolbar=no,menubar=no,scrollbars=yes, resizable=yes,location=no, status=no')");
                            break;
                        case "2":
                            this.lPreview.Attributes.Add("onclick", "window.open ('../index_C.html','newwindow','height=1000,width=1000,top=0,left=0,toolbar=no,menubar=no,scrollbars=yes, resizable=yes,location=no, status=no')");
                            break;
                    }
                }
                else
                {
                    this.Page.RegisterStartupScript("RegisterStartupScrip", "<script>document.getElementById('firstpage').style.display='none';</script>");
                }
            }
            else Response.Redirect("LV/login.aspx");
		}

		/// <summary>
		/// Loads Items.xml, resolved relative to this page, into a DataSet and binds its first
		/// table, showing StyleName and posting StyleValue. The file must yield at least one table
		/// or Tables[0] throws.
		/// </summary>
		private void BindToStyle()
		{
			DataSet objDs = new DataSet();
			objDs.ReadXml(Server.MapPath("Items.xml"));


			DdlStyleItems.DataSource = objDs.Tables[0].DefaultView;
			DdlStyleItems.DataTextField="StyleName";
			DdlStyleItems.DataValueField="StyleValue";
			DdlStyleItems.DataBind();			
		}

		private void BindToPage()
		{
			BindToDgGrid();
		}

		/// <summary>
		/// Fetches the items of the session edition through FirstPageItemManage. ItemId is set as
		/// the data key so that EditFirstPageItem can read the clicked row's id back by row index.
		/// </summary>
		private void BindToDgGrid()
		{
			FirstPageItemManage manage = new FirstPageItemManage();
            if (Session["edition_value"].ToString() != null)
                manage.Edition = Convert.ToInt32(Session["edition_value"].ToString());
            else Response.Redirect("LV/login.aspx");
			DataTable dt=manage.FetchItems("items");			
			dgItems.DataKeyField="ItemId";
			dgItems.DataSource=dt.DefaultView;
			dgItems.DataBind();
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
			this.DdlStyleItems.SelectedIndexChanged += new System.EventHandler(this.DdlStyleItems_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.BtnUnViewEdit.Click += new System.EventHandler(this.BtnUnViewEdit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Only the "Edit" command is handled; any other command name from the grid is ignored.
			if (e.CommandName.Equals("Edit"))			
				EditFirstPageItem(e);			
		}

		/// <summary>
		/// Opens the edit panel for the clicked row. The row's ItemId goes into lblId for
		/// btnSave_Click. The preview is served by PhotoView.aspx: key 7 in edition 1 gives
		/// "PhotoView.aspx?id=7&amp;edition=1". The item's name and current catalog id come from
		/// GetTypicItem, and the catalog list is then rebuilt with that id preselected.
		/// </summary>
		private void EditFirstPageItem(System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			this.PanelEdit.Visible = true;
			
			string DataKey=this.dgItems.DataKeys[e.Item.ItemIndex].ToString();

			this.lblId.Text=DataKey;
			this.Image1.ImageUrl = "PhotoView.aspx?id=" + DataKey + "&edition=" +Session["edition_value"];
			FirstPageItemManage manage = new FirstPageItemManage();
            if (Session["edition_value"] != null)
                manage.Edition = Convert.ToInt32(Session["edition_value"].ToString());
            else Response.Redirect("LV/login.aspx");
			manage.ItemId=Convert.ToInt32(DataKey);
			DataRow dr=manage.GetTypicItem();
			this.lblName.Text=dr["ItemName"].ToString();
			string CatalogId=dr["Catalogid"].ToString();
			BindToDdlNewCatalog(CatalogId);			
		}

		/// <summary>
		/// Binds all catalogs of the session edition, showing Name and posting Id, then adds a top
		/// entry with value 0. That entry is labelled in Chinese for edition 0 and "Hot News"
		/// otherwise.
		/// </summary>
		private void BindToDdlNewCatalog(string catalogid)
		{
            //-------------------- 快捷链接 开始添加，根据所选语言显示热点新闻和快捷下载类别 --------------------//
			Catalog catalog = new Catalog();
      
             if (Session["edition_value"].ToString() != null)
                 catalog.Edition = Convert.ToInt32(Session["edition_value"].ToString());
             else Response.Redirect("LV/login.aspx");
    
			DataTable dt=catalog.FetchAllCatalogs("catalog").Tables["catalog"];
			DDlNewCata.DataSource=dt.DefaultView;
			DDlNewCata.DataTextField="Name";
			DDlNewCata.DataValueField="Id";
			DDlNewCata.DataBind();

              if (Session["edition_value"].ToString() != null)
              {
                  int value = Convert.ToInt32(Session["edition_value"].ToString());
                  if (value == 0)
                  {
                      // The insert must follow DataBind, which replaces the list's items.
                      DDlNewCata.Items.Insert(0,new ListItem("热点新闻","0"));
                      // FindByValue returns null when no entry has this id. IndexOf then gives -1,
                      // which clears the selection instead of throwing.
                      DDlNewCata.SelectedIndex=DDlNewCata.Items.IndexOf(DDlNewCata.Items.FindByValue(catalogid));
                  }
                  else
                  {
                      DDlNewCata.Items.Insert(0,new ListItem("Hot News","0")); 
                      DDlNewCata.SelectedIndex=DDlNewCata.Items.IndexOf(DDlNewCata.Items.FindByValue(catalogid));
                  }
              }
              else Response.Redirect("LV/login.aspx");
  
            //-------------------- 快捷链接 添加结束 --------------------//
		}
		
		private void BtnUnViewEdit_Click(object sender, System.EventArgs e)
		{
			// Only hides the panel; lblId and lblName keep their values until the next edit
			// overwrites them.
			this.PanelEdit.Visible=false;
		}

		/// <summary>
		/// Saves the edited item's new catalog and, when a file was posted, its photo. The item id
		/// comes from lblId, so an edit must have been opened first. The connection string follows
		/// the edition: 0 uses ConnectionSqlServer and any other value uses
		/// EnglishConnectionSqlServer.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (Session["UserRole"]==null)
				return;
			string ItemName=this.lblName.Text;
			string ItemId=this.lblId.Text;
			string NewCatalogId=this.DDlNewCata.SelectedValue;
			HttpPostedFile imgFile=this.UploadImage.PostedFile;
			int ImgLength=imgFile.ContentLength;
			SqlConnection conn=null;
			try
			{
                string ConnectionString = "";
                if (Session["edition_value"].ToString() != null)
                {
                    int value = Convert.ToInt32(Session["edition_value"].ToString());
                        if (value == 0)
                          ConnectionString = ConfigurationSettings.AppSettings["ConnectionSqlServer"];
                        else ConnectionString = ConfigurationSettings.AppSettings["EnglishConnectionSqlServer"];
                }
                else Response.Redirect("LV/login.aspx");
				conn=new SqlConnection(ConnectionString);
				// A zero-length upload means no new image was chosen, so the else branch updates
				// only the catalog.
				if(ImgLength>0)
					//---------------------上传文件是否符合要求，否则不处理---开始-------------------------//
				{
                    // The extension is the text after the last dot, lower-cased, so "Logo.JPG"
                    // gives "jpg" and passes. A name without a dot yields the whole name, which
                    // passes only if it is literally gif, jpg or png.
                    string strImgFileName = imgFile.FileName.Substring(imgFile.FileName.LastIndexOf('.') + 1);
                    strImgFileName = strImgFileName.ToLower();
                    bool bFileFlag = false;
                    switch (strImgFileName)
                    {
                        case "gif":
                            bFileFlag = true;
                            break;
                        case "jpg":
                            bFileFlag = true;
                            break;
                        case "png":
                            bFileFlag = true;
                            break;
                        default:
                            bFileFlag = false;
                            break;
                    }
                    if (!bFileFlag)
                    {
                        Response.Write("<script>alert('上传的文件格式不对');</script>");
                        // This return leaves before any SQL runs. The finally block still runs,
                        // but conn was never opened.
                        return;
                    }


					//---------------------上传文件是否符合要求，否则不处理---结束-------------------------//
					string strSql="update FirstPageItem set Catalogid=@Catalogid,photo=@photo where ItemId=@ItemId";
					SqlCommand cmd = new SqlCommand(strSql,conn);
					cmd.Parameters.Add(new SqlParameter("@Catalogid",SqlDbType.Int));
					cmd.Parameters["@Catalogid"].Value=NewCatalogId;
					// The upload is buffered in memory at its declared ContentLength and stored
					// through an Image-typed parameter, replacing the photo column in the same
					// statement as the catalog.
					byte[] ImgContent =new byte[ImgLength];
					Stream MyStream=imgFile.InputStream;
					MyStream.Read(ImgContent,0,ImgLength);
					cmd.Parameters.Add(new SqlParameter("@photo",SqlDbType.Image));
					cmd.Parameters["@photo"].Value=ImgContent;
					cmd.Parameters.Add(new SqlParameter("@ItemId",SqlDbType.Int));
					cmd.Parameters["@ItemId"].Value=ItemId;
					conn.Open();
			 
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				else
				{
					string strSql="update FirstPageItem set Catalogid=@Catalogid where ItemId=@ItemId";
					SqlCommand cmd=new SqlCommand(strSql,conn);
					cmd.Parameters.Add(new SqlParameter("@Catalogid",SqlDbType.Int));
					cmd.Parameters["@Catalogid"].Value=NewCatalogId;
					cmd.Parameters.Add(new SqlParameter("@ItemId",SqlDbType.Int));
					cmd.Parameters["@ItemId"].Value=ItemId;
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				// Rebinding the grid shows the new catalog. Any exception from reading the upload,
				// opening the connection or executing the command ends in the catch, which shows
				// its message in a JavaScript-escaped alert.
				this.BindToPage();
				Response.Write("<script>alert('内容已成功修改')</script>");			

			}
			catch(Exception ex)
			{
				Response.Write("<script>alert('"+HttpUtility.JavaScriptStringEncode(ex.Message)+"')</script>");
			}
			finally
			{
				// Close on a connection that is already closed does nothing, so closing it again
				// after the explicit Close calls is harmless.
				if(conn!=null)
					conn.Close();
			}
		}

		/// <summary>
		/// Persists the active style. Every row of Items.xml's first table gets StyleCheck "1" when
		/// its StyleValue equals the trimmed selection, and "0" otherwise. For example, rows 0, 1,
		/// 2 with selection "1" become 0, 1, 0. The table must have a StyleCheck column, or the
		/// assignment throws.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (Session["UserRole"]==null)
				return;
			string SelectedValue=this.DdlStyleItems.SelectedValue;
			DataSet ObjDs=new DataSet();
			ObjDs.ReadXml(Server.MapPath("Items.xml"));
			foreach(DataRow dr in ObjDs.Tables[0].Rows)
			{
				if(SelectedValue.Trim().Equals(dr["StyleValue"].ToString()))
					dr["StyleCheck"]="1";
				else
					dr["StyleCheck"]="0";
			}

			// Writes the whole DataSet back over the same file that BindToStyle reads, so the
			// change shows on the next first load.
			ObjDs.WriteXml(Server.MapPath("Items.xml"));
		}

		private void DdlStyleItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only rebinds the preview link; the selection is not saved to Items.xml until Button1
			// is clicked.
			BindToDdlStyleItems();
		}
	}
}
