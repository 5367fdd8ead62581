/*
 * Shows a paged list of Company rows for one trade type, taken from the query string, beside a
 * two-link navigator that highlights the current type. Page_Load resolves the type, fills the
 * headline label, stores the HTML-encoded type in lblType, and then builds the navigator and the
 * first page. BindToPage and DdlPage_SelectChange both run the same parameterized query through
 * DataGet and wrap the result in a PagedDataSource. Each then clamps the requested page, sets the
 * paging links and refills DdlPage. BindToPage takes its page from the Page query value;
 * DdlPage_SelectChange takes the page from the dropdown and the type from lblType.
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
	/// Summary description for commerce.
	/// </summary>
	public class commerce : System.Web.UI.Page
	{
		/// <summary>
		/// Binds only on the first request. On postbacks the controls keep their content, and
		/// DdlPage_SelectChange rebinds the list.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
            if (!Page.IsPostBack)
            {
                string type="";
                try
                {
                    type = Request.QueryString["type"].Trim();
                }
                catch (Exception error)
                {
                    // A missing type parameter makes Trim throw on null. Matching that
                    // null-reference message text turns the missing-parameter case into type "1".
                    // Any other error is shown in a script alert, and the page stops binding.
                    if (error.Message.IndexOf("对象引用") >= 0)
                        type = "1";
                    else
                    {
                        Response.Write("<script>alert('" + error.Message + "')</script>");
                        return;
                    }
                }
                // Only "0" selects the first headline text; "1" and every other value select the
                // second.
                if (type == "0")
                    lblPlace.Text = "国内贸易";
                else
                    lblPlace.Text = "国际贸易";

                // lblType carries the type into DdlPage_SelectChange on postback. It is stored
                // HTML-encoded, and that handler decodes it again for the link URLs.
                lblType.Text = Server.HtmlEncode(type);

                BindToLeftNavigator(type);
                BindToPage(type);

            }

		}

        /// <summary>
        /// Builds two links to commercelist.aspx, for type 1 and type 0, each in its own bordered
        /// table. The current link gets the #EFEEEE background and the other gets white. Only
        /// exactly "1" highlights the type 1 link, so "0" or any other value highlights the type 0
        /// link.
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


        private void BindToPage(string type)
        {
            string sqlText = "";
            sqlText = "select id,CompName,CONVERT(varchar(20),Time,111) as Time from Company "
                + " where Type=@Type order by Time desc,id desc";

            DataTable dataTable = DataGet(sqlText, "Items", type);
            PagedDataSource pagedData = new PagedDataSource();
            pagedData.DataSource = dataTable.DefaultView;
            pagedData.AllowPaging = true;
            // Rows per page come from the PageCount app setting.
            pagedData.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);
            int pagenumber;
            if ((Request.QueryString["Page"]) != null)
            {
                pagenumber = Convert.ToInt32(Request.QueryString["Page"]);
            }
            else
            {
                pagenumber = 1;
            }

            // Clamps the page into 1..PageCount. With 3 pages, Page=7 becomes 3 and Page=0 becomes
            // 1. CurrentPageIndex is zero-based, hence the minus one.
            pagenumber = Math.Max(1, Math.Min(pagenumber, pagedData.PageCount));
            pagedData.CurrentPageIndex = pagenumber - 1;

            // Every paging link repeats the URL-encoded type so the next request lists the same
            // type. On the first page the first/previous links are left unset, and on the last
            // page the next/last links are left unset.
            string typeParam = "&type=" + HttpUtility.UrlEncode(type);
            if (!pagedData.IsFirstPage)
            {
                lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=1" + typeParam;
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(pagenumber - 1) + typeParam;
            }
            if (!pagedData.IsLastPage)
            {
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(pagenumber + 1) + typeParam;
                lnkLast.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + pagedData.PageCount + typeParam;
            }

            // Shows the current page over the total, for example 2/5. lblCount shows the page
            // size, not the number of rows.
            lblPageCount.Text = (pagedData.CurrentPageIndex + 1) + "/" + pagedData.PageCount;
            lblCount.Text = pagedData.PageSize.ToString();
            DataList1.DataSource = pagedData;
            DataList1.DataBind();
            //DdlPage
            BindToDDlPage(pagenumber, pagedData.PageCount);

        }

        /// <summary>
        /// Refills DdlPage with one item per page, with text and value numbered from 1, and selects
        /// curpage. With no pages, it adds a single placeholder item whose value is -1.
        /// </summary>
        private void BindToDDlPage(int curpage, int totpages)
        {
            DdlPage.Items.Clear();
            if (totpages < 1)
            {
                DdlPage.Items.Add(new ListItem("第" + 0 + "页", "-1"));
            }
            else
            {
                int eachpage;
                for (int i = 0; i < totpages; i++)
                {
                    eachpage = i + 1;

                    ListItem listItem = new ListItem("第" + eachpage + "页", eachpage.ToString());
                    DdlPage.Items.Add(listItem);
                }

                // FindByValue finds an item here because both callers pass a page already clamped
                // into 1..totpages.
                DdlPage.Items.FindByValue(curpage.ToString()).Selected = true;
            }
        }

        private DataTable DataGet(string Sql, string TableName, string Type)
        {
            string connectionString = System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"];
            SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();
            SqlDataAdapter myadapter = new SqlDataAdapter();
            SqlCommand mycommand = new SqlCommand();
            mycommand.Connection = conn;
            mycommand.CommandText = Sql;
            mycommand.Parameters.AddWithValue("@Type", Type);
            myadapter.SelectCommand = mycommand;
            DataSet mydataset = new DataSet();
            try
            {
                myadapter.Fill(mydataset, TableName);
            }
            finally
            {
                conn.Close();
            }

            return mydataset.Tables[TableName];



        }

        /// <summary>
        /// Rebinds the list for the page picked in DdlPage. It repeats BindToPage's query and
        /// paging steps, but reads the type back from lblType instead of the query string.
        /// </summary>
        public void DdlPage_SelectChange(object sender, System.EventArgs e)
        {
            string sqlText = "";
            sqlText = "select id,CompName,CONVERT(varchar(20),Time,111) as Time from Company "
                + " where Type=@Type order by Time desc,id desc";

            DataTable dataTable = DataGet(sqlText, "Items", lblType.Text);
            PagedDataSource pagedData = new PagedDataSource();
            pagedData.DataSource = dataTable.DefaultView;
            pagedData.AllowPaging = true;
            pagedData.PageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["PageCount"]);

            // The placeholder value -1 from an empty list clamps to page 1 on the next line.
            int pagenumber=Convert.ToInt32(DdlPage.SelectedValue);             

            pagenumber = Math.Max(1, Math.Min(pagenumber, pagedData.PageCount));
            pagedData.CurrentPageIndex = pagenumber - 1;

            // HtmlDecode undoes the encoding applied when lblType was filled, so the link carries
            // the raw type value.
            string typeParam = "&type=" + HttpUtility.UrlEncode(Server.HtmlDecode(lblType.Text));
            if (!pagedData.IsFirstPage)
            {
                lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=1" + typeParam;
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(pagenumber - 1) + typeParam;
            }
            if (!pagedData.IsLastPage)
            {
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(pagenumber + 1) + typeParam;
                lnkLast.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + pagedData.PageCount + typeParam;
            }

            lblPageCount.Text = (pagedData.CurrentPageIndex + 1) + "/" + pagedData.PageCount;
            lblCount.Text = pagedData.PageSize.ToString();
            DataList1.DataSource = pagedData;
            DataList1.DataBind();
            //DdlPage
            BindToDDlPage(pagenumber, pagedData.PageCount);

        }


        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Attaches Page_Load to Load through InitializeComponent, then continues the base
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
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.WebControls.HyperLink lnkFirst;
        protected System.Web.UI.WebControls.HyperLink lnkPrev;
        protected System.Web.UI.WebControls.HyperLink lnkNext;
        protected System.Web.UI.WebControls.HyperLink lnkLast;
        protected System.Web.UI.WebControls.Label lblPageCount;
        protected System.Web.UI.WebControls.Label lblCount;
        protected System.Web.UI.WebControls.DropDownList DdlPage;
        protected System.Web.UI.WebControls.Label lblHidden;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblPlace;
        protected System.Web.UI.WebControls.Label lblType;        
        protected System.Web.UI.WebControls.Label lblNavigator;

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
