/*
 * Manages the photos of one product, identified by the P_ID request value. It shows the product's
 * name and its Photo rows in a grid. New images are uploaded into ../photo/ under a random name
 * and then recorded by the addPhoto procedure. Deleting removes the image file first and only then
 * calls delPhoto. Session["edition_value"] selects the edition given to DBLink and OperateProduct.
 * The saved upload's path passes from UploadImg1 to btnAdd_Click through ViewState["ImageSrc"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using FenlaBex.Business.Entity ;

namespace FenlaBex.Admin
{
	/// <summary>
	/// HotPrtPhoto 的摘要说明。
	/// </summary>
	public class HotPrtPhoto : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblProduct;
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileImg1;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button btnCancel;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the request by default, so InitControl is never reached
			// without a role.
			if(Session["UserRole"] ==null) //如果未登陆
				Response.Redirect("LV/login.aspx");
			if (!this.IsPostBack)
			{
				InitControl();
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
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Reloads the product name and photo grid; the add and delete handlers call it again after
		/// a successful procedure call. P_ID must be present, since Trim is called on it. Single
		/// quotes in P_ID are doubled before it is placed in the SQL literal, so a'b becomes a''b.
		/// </summary>
		private void InitControl()
		{
			DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
			Business.OperateProduct objOperate=new FenlaBex.Business.OperateProduct(int.Parse(Session["edition_value"].ToString()));
			string P_ID=Request["P_ID"].Trim();
			Product objProduct=objOperate.GetProductInfo(P_ID);
			this.lblProduct.Text=objProduct.Name;

			string strSql="select P_ID,ProductID,Src from Photo where ProductID='"+P_ID.Trim().Replace("'","''")+"' ";
			DataSet ds=objLink.GetDsBySql(strSql);
			this.DataGrid1.DataSource=ds;
			this.DataGrid1.DataBind();
		}

		/// <summary>
		/// Maps the stored virtual path to a disk path and deletes the file, returning false on any
		/// exception. File.Delete does not throw for a missing file in an existing folder, so an
		/// already-missing file counts as success.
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

		public void deletePhotoByID(object source,CommandEventArgs e)
		{
		}

		/// <summary>
		/// Only the extension of sClientPath is checked (.jpg, .gif or .bmp, in any case); the file
		/// saved is always FileImg1's posted file. The name is Global.GetRandom plus the original
		/// extension, so ViewState["ImageSrc"] becomes for example "..\photo\" + random + ".jpg".
		/// An empty path stores an empty ImageSrc and returns true. A failed save reports an error
		/// in Label2 and returns false.
		/// </summary>
		private bool UploadImg1(string sVirtualPath,string sClientPath)
		{
			bool flag=true;
			if(sClientPath.Trim()=="")
			{
				this.ViewState.Add("ImageSrc","");
				return true;
			}
			else
			{
				string strExtion=Path.GetExtension(sClientPath);
				if(!strExtion.ToLower().Trim().Equals(".jpg") && !strExtion.ToLower().Trim().Equals(".gif") && !strExtion.ToLower().Trim().Equals(".bmp"))
				{
					this.Label2.Text="上传图片格式不对!";
					return false;
				}
					//---------------------上传文件是否符合要求，否则不处理---结束-------------------------//
					//---------------------取到一个随机数--开始---------------------------//
				else
				{
					string randValue=DataAccess.Global.GetRandom();
					randValue=randValue+strExtion;
					//---------------------取到一个随机数--结束---------------------------//
					string serverPath=sVirtualPath+randValue;//虚拟目录
					string imageDeleteFile=Server.MapPath(sVirtualPath)+randValue;
					try
					{
						FileImg1.PostedFile.SaveAs(imageDeleteFile);
						this.ViewState.Add("ImageSrc",serverPath);
					}
					catch(Exception ex)	
					{
						string strerror=ex.Message;
						flag=false;
					}
					if(!flag)
						this.Label2.Text="上传图片出错!";
					else
				    this.Label2.Text = "";					
					return flag;
				}
			}
		}

		private void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			LinkButton btnDelete=(LinkButton)e.Item.FindControl("btnDelete");	
			btnDelete.Attributes.Add("OnClick","javascript:return confirm('确定删除选中的记录？');");
		}

		/// <summary>
		/// Requires a chosen file and returns early if the upload fails. Otherwise it calls
		/// addPhoto with the product id and the new path, and reloads the grid only when the
		/// procedure reports success.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
			if(this.FileImg1.Value==null||this.FileImg1.Value=="")
			{				
				this.Label2.Text="请先选择待添加图片";		
				return;
			}
			else//对小图片进行文件上传				
			{		
				if(!UploadImg1("..\\photo\\",this.FileImg1.Value.Trim()))
					return ;
				//-------------------------文件上传结束----------------------//
   				string[] paraName,paraValue;
				string[] paraName1={"@ProductID","@Src"};
				paraName=paraName1;
				string[] paraValue1={Request["P_ID"].Trim(),this.ViewState["ImageSrc"].ToString().Trim()};
			    paraValue=paraValue1;
				if(objLink.execSqlCommandPro("addPhoto",paraName,paraValue))//添加一条记录，如果成功
					InitControl();				
				else
					Response.Write("<script>alert('添加图片失败！'); </script>"); 							
			}
		}

		/// <summary>
		/// Reads the first three cells as photo id, product id and image path, so it depends on the
		/// grid's column order. The row is deleted through delPhoto only after its file was
		/// deleted. If the file delete fails, the database row is kept.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataAccess.DBLink objLink=new DataAccess.DBLink(int.Parse(Session["edition_value"].ToString()));
			System.Web.UI.WebControls.DataGridItem item=e.Item;
			string P_ID=item.Cells[0].Text.Trim();
			string ProductID=item.Cells[1].Text.Trim();
			string ImageUrl=item.Cells[2].Text.Trim();
            if(!deleteOldFiles(ImageUrl))
            {
                Response.Write("<script>alert('删除图片失败！');</script>"); 
            }
            else
            {
				string[] paraName,paraValue;
				string[] paraName1={"@P_ID","@ProductID","@Src"};
				paraName=paraName1;
				string[] paraValue1={P_ID,ProductID,ImageUrl};
			    paraValue=paraValue1;
												
				if(objLink.execSqlCommandPro("delPhoto",paraName,paraValue))
					InitControl();				
				else
					Response.Write("<script>alert('删除图片失败！'); </script>"); 
            }		
		
		}

		/// <summary>
		/// For every row that is not a header, footer or separator, it makes the fifth cell's first
		/// control confirm before posting. Cancelling the dialog then stops the delete postback.
		/// That control must be a LinkButton, or the cast throws.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType != ListItemType.Header 
				&& e.Item.ItemType != ListItemType.Footer 
				&& e.Item.ItemType != ListItemType.Separator)
			{
				LinkButton lnkbtn = (LinkButton)e.Item.Cells[4].Controls[0];
				string VarMessage = "确定要删除吗？";
				lnkbtn.Attributes.Add("onclick", "return confirm('" + VarMessage + "')");
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Navigates back to ProductMain.aspx from the browser through a written script, rather
			// than a server redirect.
			Response.Write("<script>window.location='ProductMain.aspx';</script>"); 
		}

	}
}
