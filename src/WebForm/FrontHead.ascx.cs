/*
 * Sets Image1 to the first picture PicManager.ReadPic returns for category fhead, passing 0 as the
 * second argument. The stored Pic_Url value is prefixed with ~/InstandPhoto/, which the Image
 * control resolves against the application root.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace FenlaBex.WebForm
{
    /// <summary>
    ///		FrontHead 的摘要说明。
    /// </summary>
    public class FrontHead : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Image Image1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            string styleCategory = "fhead";
            FenlaBex.Business.LV.Operation.PicManager manager = new FenlaBex.Business.LV.Operation.PicManager();
            DataSet Headset = manager.ReadPic(styleCategory,0);
            // Reads row 0 only, so an empty result makes this line throw and the control fails to
            // load.
            string Headpicpath = Headset.Tables[0].Rows[0]["Pic_Url"].ToString();
            this.Image1.ImageUrl = "~/InstandPhoto/" + Headpicpath;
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
