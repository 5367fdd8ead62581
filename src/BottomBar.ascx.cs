	/*
	 * Footer user control holding nine anchors and a path prefix exposed as PrePath; nothing in
	 * this class reads the anchors or PrePath, and its Load handler does nothing whether or not
	 * the request is a postback.
	 */
	namespace FenlaBex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class BottomBar : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlAnchor linkDefault;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkAboutUs;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkProductCenter;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkCommerce;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkHotPrd;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkHR;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkService;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkOL;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkNews;
		
		//网站路径参数
		private string sPrePath = "";
		/// <summary>
		/// Plain pass-through over sPrePath with no checks; the value stays empty until a host page
		/// or markup assigns it.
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
			if(!IsPostBack)
			{	
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page_Load is subscribed during Init, which comes before Load in the control lifecycle,
		/// so the handler is attached in time.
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
