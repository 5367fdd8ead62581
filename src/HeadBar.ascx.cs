/*
 * Reads Items.xml from the Admin folder on every load and takes the first row whose StyleCheck
 * column is "1". Its StyleValue goes into the public style_value field. Page.DataBind then runs,
 * so binding expressions anywhere on the page can read that value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace FenlaBex
{
	/// <summary>
	///		HeadBar 的摘要说明。
	/// </summary>
	public class HeadBar : System.Web.UI.UserControl
	{
		/// <summary>
		/// Stays empty when no row is marked, so any binding that reads it gets an empty string.
		/// </summary>
		public string style_value = "";


		private void Page_Load(object sender, System.EventArgs e)
		{
            //透过读取XML文件获取所要更改的值
            BindToStyle();
            this.Page.DataBind();
        }

		
        private void BindToStyle()
        {

            DataSet ds = new DataSet();
            ds.ReadXml(Server.MapPath("../Admin/Items.xml"));
            foreach (DataRow sRow in ds.Tables[0].Rows)
            {
                if (sRow["StyleCheck"].ToString().Equals("1"))
                {
                    style_value = sRow["StyleValue"].ToString();
                    break;
                }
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
