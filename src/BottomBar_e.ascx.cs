	/*
	 * Footer user control like BottomBar, but with eighteen anchors: the same nine link names plus
	 * A1 to A9. It also exposes the same PrePath prefix. No code here reads any of them, and
	 * Page_Load has no body.
	 */
	namespace FenlaBex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class BottomBar_e : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlAnchor linkDefault;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkAboutUs;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkNews;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkProductCenter;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkCommerce;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkHotPrd;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkHR;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkService;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkOL;
		/// <summary>
		/// A1 to A9 are filled by the page parser from controls with matching ids in the markup,
		/// the same way as the link fields above.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;
		protected System.Web.UI.HtmlControls.HtmlAnchor A2;
		protected System.Web.UI.HtmlControls.HtmlAnchor A3;
		protected System.Web.UI.HtmlControls.HtmlAnchor A4;
		protected System.Web.UI.HtmlControls.HtmlAnchor A5;
        protected System.Web.UI.HtmlControls.HtmlAnchor A6;
        protected System.Web.UI.HtmlControls.HtmlAnchor A7;
        protected System.Web.UI.HtmlControls.HtmlAnchor A8;
        protected System.Web.UI.HtmlControls.HtmlAnchor A9;
		
		//网站路径参数
		private string sPrePath = "";
		/// <summary>
		/// Stores whatever the host assigns with no checks; the default is an empty string.
		/// </summary>
		public string PrePath 
		{
			get 
			{
				return sPrePath; 
			}
			set	
			{
				sPrePath = value; 
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Subscribes Page_Load during Init so the later Load event reaches it.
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
