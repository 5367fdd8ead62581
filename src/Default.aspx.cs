/*
 * Fills the home page on each request. PicManager supplies one bottom image, a text for Label3 and
 * a list of side images. Label1 and Label2 show the current month, and BindToStyle picks the
 * checked style from Admin/Items.xml. On the first request only, BindToBlock renders two article
 * blocks as HTML strings into lblBlockA and lblBlockB. DataBind is called last, so the public
 * fields SmallImgUrls and style_value are already filled when the page's binding expressions read
 * them.
 */
namespace FenlaBex
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using FenlaBex.Business.LV.Operation;

	public class _Default1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label lblBlockA;
		protected System.Web.UI.WebControls.Label lblBlockB;
        /// <summary>
        /// Starts null and is only appended to, and string concatenation treats null as empty. For
        /// example, rows "a.jpg" and "b.jpg" give "InstandPhoto/a.jpg&amp; InstandPhoto/b.jpg&amp;
        /// ", with "&amp; " after every entry.
        /// </summary>
        public  string  SmallImgUrls;           //定义小图片路径
		protected System.Web.UI.WebControls.Image Image2;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			string picType = "fbottom";
			PicManager pic = new PicManager();
			// Only the first row's Pic_Url is used, and Rows[0] throws on an empty table, so at
			// least one matching picture must exist for the page to load.
			DataSet picUrl = pic.ReadPic(picType, 0);
			String url = picUrl.Tables[0].Rows[0]["Pic_Url"].ToString();
			Image2.ImageUrl = "./InstandPhoto\\" + url;
			
			Label1.Text = Convert.ToString(DateTime.Now.Month);
			// DateTime.Month is always 1 to 12, so exactly one case matches; in March, Label1
			// shows "3" and Label2 shows "March".
			switch (Convert.ToInt32(DateTime.Now.Month))
			{

				case 1:
					Label2.Text = "January";
					break;
				case 2:
					Label2.Text = "February";
					break;
				case 3:
					Label2.Text = "March";
					break;
				case 4:
					Label2.Text = "April";
					break;
				case 5:
					Label2.Text = "May";
					break;
				case 6:
					Label2.Text = "June";
					break;
				case 7:
					Label2.Text = "July";
					break;
				case 8:
					Label2.Text = "August";
					break;
				case 9:
					Label2.Text = "September";
					break;
				case 10:
					Label2.Text = "October";
					break;
				case 11:
					Label2.Text = "November";
					break;
				case 12:
					Label2.Text = "December";
					break;
			}

            // Blocks are built only on the first request; a postback skips these two database
            // reads and does not rebuild the label HTML.
            if(!this.Page.IsPostBack)
            {
                BindToBlock("A", 1);
                BindToBlock("B", 2);
            }

			//绑定右边中部特效文字
			this.BindToStyle();

			string picType1 = "fright";
            // Label3 takes cell 0 of the first row, so this result also needs at least one row.
            DataSet details =pic.FetchDetails(0);
			Label3.Text = details.Tables[0].Rows[0][0].ToString();
			DataSet picUrl1 = pic.ReadPic(picType1,0);
			for (int i =0; i<picUrl1.Tables[0].Rows.Count;i++)
			{
                String url1 = picUrl1.Tables[0].Rows[i]["Pic_Url"].ToString();
                SmallImgUrls += "InstandPhoto/" + url1 + "& ";
			}
			
			//绑定数据
			this.Page.DataBind();
		}

		//由文件取得字体样式值
		public string style_value = "";
		/// <summary>
		/// Reads Admin/Items.xml into a DataSet and scans its first table in order, stopping at the
		/// first row whose StyleCheck is "1". For example, flags 0,1,1 select the second row's
		/// StyleValue; with no "1", style_value stays empty.
		/// </summary>
		private void BindToStyle()
		{
			DataSet stylechecked=new DataSet();
			//从xml文件找出check = "1",即被选中的样式
			stylechecked.ReadXml(Server.MapPath("Admin/Items.xml"));
			foreach(DataRow row in stylechecked.Tables[0].Rows)
			{
				if(row["StyleCheck"].ToString().Equals("1"))
				{
					 style_value =row["StyleValue"].ToString();
					 break;
				}
			}

		}

		//绑定AB块文章
		private void BindToBlock(string typeid,int blockid)
		{
			//将块顺序号和栏目ID绑定
			FirstPageItemManage fm = new FirstPageItemManage();
			// The block number (1 or 2) becomes ItemId before GetNewCatalogID runs. The returned
			// catalog id then decides both the heading and which query is built.
			fm.ItemId = Convert.ToInt32(blockid);
			string newid = fm.GetNewCatalogID();
			string newname  = "";
			// For catalog id "0" a fixed heading replaces GetNewCatalogName; either way the text
			// is HTML-encoded before it goes into the markup.
			if(newid.Equals("0"))//如果catalogid为0
				newname = "热点新闻";
			else
                newname= fm.GetNewCatalogName();
			newname = HttpUtility.HtmlEncode(newname);

			//取得首页模块数据
			string m_commandText="";
			// Both queries return at most six rows, newest Time first, with ties ordered by id
			// descending. Catalog "0" takes IsHot=1 rows from any catalog; otherwise rows come
			// from the catalog joined to this block's FirstPageItem.
			if(newid.Equals("0"))//如果catalogid为0
			{
                m_commandText = "select top 6  Content.id,Content.Catalogid,Content.Title " +
                                "from Content where IsHot=1 order by Time desc,Content.id desc" ;

			}
			else
			{				
                m_commandText = "select top 6  Content.id,Content.Catalogid,Content.Title " +
                                "from FirstPageItem,NewCatalog,Content where FirstPageItem.Catalogid=NewCatalog.Id " +
                                "and NewCatalog.Id=Content.Catalogid and FirstPageItem.ItemId={0} " +
                                "order by Time desc,Content.id desc";

				m_commandText = string.Format(m_commandText,fm.ItemId);
			}


			DataTable BlockData = fm.GetFirstPageBlock(m_commandText,"Block");
			
			string ret="";
			string type = typeid;
			// Both branches write the same frame of heading, list link and block photo; only the
			// inner rows differ, and an empty result gets a single placeholder row. Any typeid
			// other than "A" gets the 30-pixel title_02bg header instead of the 46-pixel
			// title_01bg one.
			if(BlockData.Rows.Count>0)
			{
				ret ="";
				ret +="<table width='437' border='0' cellspacing='0' cellpadding='0'>";
				ret +="<tr>";
				if(type.ToString().Equals("A"))
					ret +="<td width='437' height='46' align='center' valign='bottom' background='images/title_01bg.gif'>";
				else
					ret +="<td width='437' height='30' align='center' valign='bottom' background='images/title_02bg.gif'>";
                ret +="<table width='100%' border='0' cellspacing='5' cellpadding='0'>";
				ret +="<tr>";
				ret +="<td width=40>&nbsp;</td>";
				ret +="<td width='340' class='k12b'>" + newname + "</td>";
                ret += "<td align='right'><a href='new/newList.aspx?type=" + newid + "'><img src='images/title_011bg.gif' border='0'></a></td>";
				ret +="</tr>";
				ret +="</table>";
				ret +="</td>";
				ret +="</tr>";
				ret +="<tr>";
				ret +="<td align='right'>&nbsp;</td>";
				ret +="</tr>";
				ret +="<tr>";
				ret +="<td align='right'>";
				ret +="<table width='90%' border='0' cellspacing='0' cellpadding='0'>";
				ret +="<tr>";
				ret +="<td width='88'><img src='Admin/PhotoView.aspx?id=" + blockid + "&edition=0' width='88' height='89'></td>";
				ret +="<td>";
				ret +="<table width='100%' border='0' cellspacing='5' cellpadding='0'>";
				//绑定所有数据
				foreach (DataRow row in BlockData.Rows)
				{
					string title = row["Title"].ToString().Trim();
					string catalogid = row["Catalogid"].ToString().Trim();
					string id = row["id"].ToString().Trim();
					
					// Trimmed titles longer than 20 characters keep only their first 20, so a
					// 25-character title loses its last 5. Encoding happens after the cut, so an
					// entity such as &amp; is never split.
					if(title.Length>20)
						title = title.Substring(0,20);

					ret +="<tr>";
					ret +="<td class='k12b'><a href='new/newContent.aspx?type=" + catalogid + "&&id=" + id + "'>" + HttpUtility.HtmlEncode(title) + "</a></td>";
					ret +="</tr>";	
				}
				ret +="</table>";
				ret +="</td>";
				ret +="</tr>";
				ret +="</table></td></tr><tr><td>&nbsp;</td></tr></table>";
			}
			else
			{
				ret ="";
				ret +="<table width='437' border='0' cellspacing='0' cellpadding='0'>";
				ret +="<tr>";
				if(type.ToString().Equals("A"))
					ret +="<td width='437' height='46' align='center' valign='bottom' background='images/title_01bg.gif'>";
				else
					ret +="<td width='437' height='30' align='center' valign='bottom' background='images/title_02bg.gif'>";
                ret +="<table width='100%' border='0' cellspacing='5' cellpadding='0'>";
				ret +="<tr>";
				ret +="<td width=40>&nbsp;</td>";
				ret +="<td width='340' class='k12b'>" + newname + "</td>";
                ret += "<td align='right'><a href='new/newList.aspx?type=" + newid + "'><img src='images/title_011bg.gif' border='0'></a></td>";
				ret +="</tr>";
				ret +="</table>";
				ret +="</td>";
				ret +="</tr>";
				ret +="<tr>";
				ret +="<td align='right'>&nbsp;</td>";
				ret +="</tr>";
				ret +="<tr>";
				ret +="<td align='right'>";
				ret +="<table width='90%' border='0' cellspacing='0' cellpadding='0'>";
				ret +="<tr>";
				ret +="<td width='88'><img src='Admin/PhotoView.aspx?id=" + blockid + "&edition=0' width='88' height='89'></td>";
				ret +="<td>";
				ret +="<table width='100%' border='0' cellspacing='5' cellpadding='0'>";
				ret +="<tr><td class='k12b'>暂无内容</td></tr>";
				ret +="</table>";
				ret +="</td>";
				ret +="</tr>";
				ret +="</table></td></tr><tr><td>&nbsp;</td></tr></table>";
			}

			// The finished string goes to lblBlockA only for typeid "A"; every other value writes
			// lblBlockB.
			if(type.ToString().Equals("A"))
				this.lblBlockA.Text = ret;
			else
				this.lblBlockB.Text = ret;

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	
	}
}
