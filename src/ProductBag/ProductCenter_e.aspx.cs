/*
 * Builds a two-level catalog for the NewEnglish edition. On first load RepeaterMain is bound to
 * the DataSet that ct.getSubDS returns for "10". As each row binds, RepeaterMain_ItemDataBound
 * takes that row's TypeID and fills the nested RepeaterSub with a second getSubDS call. Both
 * levels read from the same ct instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business;

namespace FenlaBex.ProductBag
{
	/// <summary>
	/// ProductCenter 的摘要说明。
	/// </summary>
	public class ProductCenter_e : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Repeater RepeaterMain;
		/// <summary>
		/// Created for the NewEnglish edition, so both catalog levels come from that edition's
		/// data.
		/// </summary>
		protected FenlaBex.Business.OperateCommonType ct = new OperateCommonType(FenlaBex.DataAccess.DBLink.EditionIndex.NewEnglish);

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				InitCatalog();
			}
		}

		private void InitCatalog()
		{
			DataSet ds	= ct.getSubDS("10");
			RepeaterMain.DataSource=ds;
			RepeaterMain.DataBind();
		}
		private void RepeaterMain_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// The item template must contain a Repeater with id RepeaterSub, or sub is null and
			// binding fails.
			Repeater sub = (Repeater) e.Item.FindControl("RepeaterSub");
			DataRowView drv = (DataRowView)e.Item.DataItem;
			string TypeID	= drv["TypeID"].ToString().Trim();
			// A blank TypeID skips the second query and leaves that row's nested list empty.
			if(TypeID!="")
			{
				DataSet subds = ct.getSubDS(TypeID);
				sub.DataSource = subds;
				sub.DataBind();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Attaching the handlers before base.OnInit is what makes Page_Load and the per-row
		/// handler run.
		/// </summary>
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
			this.RepeaterMain.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.RepeaterMain_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
