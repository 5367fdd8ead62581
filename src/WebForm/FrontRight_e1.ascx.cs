/*
 * Same as FrontRight except that ReadPic is called with 1. Every fright picture's Pic_Url is
 * appended to SmallImgUrls after the resolved ~/InstandPhoto/ path, with an ampersand after each
 * entry, including the last.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace FenlaBex.WebForm
{
	/// <summary>
	///		FrontRight_e1 的摘要说明。
	/// </summary>
	public class FrontRight_e1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Public for use from markup; empty when ReadPic returns no rows.
		/// </summary>
		public string SmallImgUrls = "";			

		private void Page_Load(object sender, System.EventArgs e)
		{
			//读入Picture表信息
			string styleCategory="fright";
			FenlaBex.Business.LV.Operation.PicManager manager=new FenlaBex.Business.LV.Operation.PicManager();
			DataSet Headset=manager.ReadPic(styleCategory,1);
			for (int i = 0; i <Headset.Tables[0].Rows.Count; i++)
			{
				string img=Headset.Tables[0].Rows[i]["Pic_Url"].ToString();
				SmallImgUrls = SmallImgUrls+ResolveUrl("~/InstandPhoto/")+img+"&";
			}
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
