/*
 * A user control that renders the two-level product menu from NewEnglish edition data. Every load,
 * postbacks included, binds RepeaterProductCatalog to the DataSet that ct.getSubDS returns for
 * "10". Each bound row then fills its nested RepeaterProductType from getSubDS of that row's
 * TypeID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business;

namespace FenlaBex.ProductBag
{
	/// <summary>
	///		ProductMenu 的摘要说明。
	/// </summary>
	public class ProductMenu_e : System.Web.UI.UserControl
	{
		/// <summary>
		/// The NewEnglish edition is chosen here; otherwise the control matches ProductMenu.
		/// </summary>
		protected FenlaBex.Business.OperateCommonType ct = new OperateCommonType(FenlaBex.DataAccess.DBLink.EditionIndex.NewEnglish);
		protected System.Web.UI.WebControls.Repeater RepeaterProductCatalog;

		/// <summary>
		/// No IsPostBack check: the menu is queried and rebound on every request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			InitCatalog();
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
			this.RepeaterProductCatalog.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.RepeaterProductCatalog_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void InitCatalog()
		{
			DataSet ds	= ct.getSubDS("10");
			RepeaterProductCatalog.DataSource=ds;
			RepeaterProductCatalog.DataBind();
		}

		private void RepeaterProductCatalog_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			Repeater sub = (Repeater) e.Item.FindControl("RepeaterProductType");
			DataRowView drv = (DataRowView)e.Item.DataItem;
			string TypeID	= drv["TypeID"].ToString().Trim();
			// A blank TypeID leaves the row's nested list empty and skips the query.
			if(TypeID!="")
			{
				DataSet subds = ct.getSubDS(TypeID);
				sub.DataSource = subds;
				sub.DataBind();
			}
		}
	}
}
