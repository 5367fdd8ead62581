/*
 * Lets a logged-in admin choose which pictures are stored under the "fright" type for the edition
 * held in Session["edition_value"], and edit that edition's detail text. On the first request it
 * fills txtRight from the stored list, txtAllPic from every picture of the type named in
 * BindAllPictrueData, and TextBox1 from the detail row. On every request it then removes from
 * txtAllPic any entry whose text already appears in txtRight. The arrow buttons move selected
 * items between the two boxes. SureBtn replaces the stored list with txtRight's texts, saves the
 * detail text and rebinds everything; the other buttons preview one image, preview all of them in
 * a popup window, or go back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FenlaBex.Business.LV.Operation;

namespace FenlaBex.Admin.LV
{
    public class ManageRight : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ImageButton upBtn;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.ListBox txtAllPic;
        protected System.Web.UI.WebControls.ListBox txtRight;
        protected System.Web.UI.WebControls.Button btnToRight;
        protected System.Web.UI.WebControls.Button btnToLeft;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnPreView;
        protected System.Web.UI.WebControls.Button SureBtn;


        /// <summary>
        /// Without Session["UserRole"], which login sets, the user is sent to login.aspx, and the
        /// redirect ends the response before any binding.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (Session["UserRole"] == null)
            {
                Response.Redirect("login.aspx");
            }
            // Binding only on the first request keeps a postback from overwriting the boxes the
            // user has just rearranged.
            if (!Page.IsPostBack)
            {
                BindRight();
                BindAllPictrueData();
                BindText();
            }

            // Runs on every request, postbacks included, and compares display texts only. txtRight
            // shows Pic_Url and txtAllPic shows P_Title, so an entry leaves txtAllPic only when
            // those two strings are equal.
            for (int intCunt = 0; intCunt < txtRight.Items.Count; intCunt++)
            {
                // Walking backwards keeps the unvisited indices valid after a removal. With A, B,
                // A on the left and A on the right: i=2 removes A, i=1 keeps B, i=0 removes A,
                // leaving B.
                for (int i = txtAllPic.Items.Count - 1; i >= 0; i--)
                    if (txtAllPic.Items[i].Text == txtRight.Items[intCunt].Text)
                        txtAllPic.Items.Remove(txtAllPic.Items[i]);
            }

            // The browser's confirm returns false on cancel, which stops the submit, so
            // SureBtn_Click runs only after the user agrees.
            SureBtn.Attributes.Add("onclick", "return confirm('确定修改吗?');");
        }

        /// <summary>
        /// 绑定所有右侧月度推荐图片
        /// </summary>
        private void BindAllPictrueData()
        {
            txtAllPic.Items.Clear();
            // Throws if edition_value is missing from the session or is not an integer; login
            // stores the trimmed selected edition there.
            int edition_value = Convert.ToInt32(Session["edition_value"].ToString());

            PicManager pic = new PicManager();
            string type = "右侧月度推荐图片";
            DataSet picDataSet = pic.FetchAllPictrue(type, edition_value);
            txtAllPic.DataSource = picDataSet;
            txtAllPic.DataTextField = "P_Title";
            // Each item keeps P_ID as its value, but saving later reads only the item text.
            txtAllPic.DataValueField = "P_ID";
            txtAllPic.DataBind();

        }

        /// <summary>
        /// 绑定右侧的数据
        /// </summary>
        private void BindRight()
        {
            txtRight.Items.Clear();
            int edition_value = Convert.ToInt32(Session["edition_value"].ToString());

            PicManager pic = new PicManager();
            string ltype = "fright";
            DataSet ldata = pic.ReadPic(ltype, edition_value);
            txtRight.DataSource = ldata;
            txtRight.DataTextField = "Pic_Url";
            // No value field is set, so each item's value falls back to its Pic_Url text.
            txtRight.DataBind();
        }

        private void BindText()
        {
            int edition_value = Convert.ToInt32(Session["edition_value"].ToString());

            PicManager pic = new PicManager();
            DataSet gdata = pic.ReadDetail(edition_value);
            // Assumes the edition has at least one detail row; with none, Rows[0] throws.
            TextBox1.Text = gdata.Tables[0].Rows[0]["Details"].ToString();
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
            this.btnToRight.Click += new System.EventHandler(this.btnToRight_Click);
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            this.upBtn.Click += new System.Web.UI.ImageClickEventHandler(this.upBtn_Click);
            this.btnPreView.Click += new System.EventHandler(this.btnPreView_Click);
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnToRight_Click(object sender, System.EventArgs e)
        {
            if (txtAllPic.SelectedItem != null)  // item 不为空
            {
                // Copying must come before removing, because RemoveSelectedItem deletes by
                // selection; in the reverse order nothing would be left to copy.
                AddItemFromSourceListBox(txtAllPic, txtRight);
                RemoveSelectedItem(txtAllPic);
            }
        }

        /// <summary>
        /// 向左移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeft_Click(object sender, System.EventArgs e)
        {
            if (txtRight.SelectedItem != null)  // item 不为空
            {
                AddItemFromSourceListBox(txtRight, txtAllPic);
                RemoveSelectedItem(txtRight);
            }
        }

        /// <summary>
        /// 移除已选中的Item
        /// </summary>
        /// <param name="listControl"></param>
        private void RemoveSelectedItem(ListBox listControl)
        {
            // After the item at SelectedIndex is removed, the next selected item becomes
            // SelectedIndex, so the loop clears every selected item and stops at -1.
            while (listControl.SelectedIndex != -1)
                listControl.Items.RemoveAt(listControl.SelectedIndex);
        }

        /// <summary>
        /// 将源LIST中已选中的Item添加到目标LIST中
        /// </summary>
        /// <param name="sourceBox"></param>
        /// <param name="targetBox"></param>
        private void AddItemFromSourceListBox(ListBox sourceBox, ListBox targetBox)
        {
            // The same ListItem objects are added to the target and stay marked selected. Contains
            // compares text and value, so an entry already in the target is not added twice.
            foreach (ListItem li in sourceBox.Items)
                if (li.Selected && !targetBox.Items.Contains(li))
                    targetBox.Items.Add(li);
        }

        private void upBtn_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (txtRight.SelectedIndex > -1)
            {
                string sendInAll = txtRight.SelectedItem.Text;
                // Treats the selected item's text as a file name under InstandPhoto and shows it
                // in Panel1.
                Image1.ImageUrl = "../../InstandPhoto/" + sendInAll;
                Panel1.Visible = true;
            }
            else
                Response.Write("<script>alert(\"请选择你的数据项！\")</script>");

        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            string details = TextBox1.Text;
            int edition_value = Convert.ToInt32(Session["edition_value"].ToString());

            PicManager picM = new PicManager();
            picM.updateDetail(details, edition_value);

            // Deleting before inserting makes the stored list exactly txtRight's items, in their
            // on-screen order, with nothing left over.
            picM.DeleteAllRight(edition_value);
            for (int intCunt = 0; intCunt < txtRight.Items.Count; intCunt++)
            {
                string sendInAll = txtRight.Items[intCunt].Text;
                picM.insertAllRight(sendInAll, edition_value);
            }
            // Page_Load has already filtered the boxes before this click handler runs, so after
            // rebinding the same filter must be repeated here.
            BindRight();
            BindAllPictrueData();
            BindText();
            for (int intCnt = 0; intCnt < txtRight.Items.Count; intCnt++)
            {
                for (int i = txtAllPic.Items.Count - 1; i >= 0; i--)
                    if (txtAllPic.Items[i].Text == txtRight.Items[intCnt].Text)
                        txtAllPic.Items.Remove(txtAllPic.Items[i]);
            }
            Response.Write("<script>alert(\"修改成功！\")</script>");
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Hides the single-image preview shown by upBtn_Click.
            Panel1.Visible = false;
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("FrontPhotoManag.aspx");
        }

        private void btnPreView_Click(object sender, System.EventArgs e)
        {
            string strA = "";
            for (int i = 0; i < txtRight.Items.Count; i++)
            {

                string strSendInAll = txtRight.Items[i].Text;
                // With items a.jpg and b.jpg, strA becomes "../../InstandPhoto/a.jpg&
                // ../../InstandPhoto/b.jpg& ", each path followed by an ampersand and a space. An
                // empty list yields an empty string.
                strA = strA + "../../InstandPhoto/" + strSendInAll + "& ";

            }
            // Encoding turns the ampersands, spaces and slashes into escapes, so the whole list
            // arrives as one sendInAll query value instead of splitting into separate parameters.
            string strList = Server.UrlEncode(strA);
            Response.Write("<script language=JavaScript>window.open('PreviewRight.aspx?sendInAll=" + strList + "','newwindow','height=700,width=900,  top=10, left=100,toolbar=no, menubar=no,scrollbars=yes, resizable=no, loca tion=no,status=no');</script>");
        }
    }
}
