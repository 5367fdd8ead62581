/*
 * Shows the title and content of one trade entry, chosen by the id query value. Beside it is the
 * same two-link navigator as on the list page, highlighted by the type query value. Page_Load
 * reads both values, sets the headline label from the type, and then fills the navigator and the
 * content.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenlaBex
{
	/// <summary>
	/// Summary description for commercedetail.
	/// </summary>
	public class commercedetail : System.Web.UI.Page
	{
		/// <summary>
		/// Both type and id must be present, because a missing one makes Trim throw. The catch then
		/// shows the message in a script alert and stops before anything is bound. As on the list
		/// page, only type "0" selects the first headline text.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
            if (!Page.IsPostBack)
            {
                string Type = "";
                string Id = "";
                try
                {
                    Type = Request.QueryString["type"].Trim();
                    Id = Request.QueryString["id"].Trim();
                }
                catch (Exception error)
                {
                    Response.Write("<script>alert('"+error.Message+"')</script>");
                    return;
                }
                if (Type == "0")
                    lblPlace.Text = "国内贸易";
                else
                    lblPlace.Text = "国际贸易";

                BindToLeftNavigator(Type);
                BindToContent(Id);
            }

		}

        /// <summary>
        /// Converts id to an int, so a non-numeric id throws FormatException here. It then copies
        /// Title and Content from the first row returned by FetchTypicTradeInfo("commerceinfo").
        /// When no row comes back, both labels keep their initial text.
        /// </summary>
        private void BindToContent(string id)
        {
            TradeClass trade = new TradeClass();
            trade.ID = System.Convert.ToInt32(id);

            if (trade.FetchTypicTradeInfo("commerceinfo").Rows.Count > 0)
            {
                DataRow dr = trade.FetchTypicTradeInfo("commerceinfo").Rows[0];
                lblTitle.Text = dr["Title"].ToString();
                lblContent.Text = dr["Content"].ToString();
            }

        }

        /// <summary>
        /// Builds the same markup as the list page's navigator. Exactly "1" gives the type 1 link
        /// the #EFEEEE background; any other value gives it to the type 0 link.
        /// </summary>
        private void BindToLeftNavigator(string type)
        {
            string findString = type;

            lblNavigator.Text = "<table width='88%' border='0' cellspacing='3' cellpadding='0'>";
            if (findString.Equals("1"))
            {
                lblNavigator.Text += "<tr><td align='center' class='k12'>";
                lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
                lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
                lblNavigator.Text += "<a href='commercelist.aspx?type=1'>国际贸易</a></td>";
                lblNavigator.Text += "</tr></table></td></tr>";
                lblNavigator.Text += "<tr><td align='center' class='k12'>";
                lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
                lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
                lblNavigator.Text += "<a href='commercelist.aspx?type=0'>国内贸易</a></td>";
                lblNavigator.Text += "</tr></table></td></tr>";
            }
            else
            {
                lblNavigator.Text += "<tr><td align='center' class='k12'>";
                lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
                lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#FFFFFF' class='g12'>";
                lblNavigator.Text += "<a href='commercelist.aspx?type=1'>国际贸易</a></td>";
                lblNavigator.Text += "</tr></table></td></tr>";
                lblNavigator.Text += "<tr><td align='center' class='k12'>";
                lblNavigator.Text += "<table width='90%' border='0' cellpadding='0' cellspacing='1' bgcolor='#c7c7c7'>";
                lblNavigator.Text += "<tr><td height='22' align='center' bgcolor='#EFEEEE' class='g12'>";
                lblNavigator.Text += "<a href='commercelist.aspx?type=0'>国内贸易</a></td>";
                lblNavigator.Text += "</tr></table></td></tr>";

            }
            lblNavigator.Text += "</table>";
             
        }

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Attaches Page_Load to Load through InitializeComponent, then runs the base
        /// initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

        /// <summary>
        /// Fields bound to the server controls with the same IDs in the page markup.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblNavigator;
        protected System.Web.UI.WebControls.Label lblPlace;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label lblContent;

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
