/*
 * Confirmation target of MebLogin_e; like regOK, it only wires an empty Load handler and reads
 * neither the mebName query value nor the session.
 */
namespace FenlaBex.WebForm
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class regOK_e:System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e){}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
