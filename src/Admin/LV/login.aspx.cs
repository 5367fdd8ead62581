/*
 * Checks an admin's name and password against the role store and, on success, fills the session
 * that the other admin pages read. UserMd5 turns the password into a hex MD5 string before
 * RoleManager compares it, so stored values must be in that same form. The chosen edition is kept
 * both in the session and in the redirect query.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Security.Cryptography;
using System.Text;
using FenlaBex.Business.LV.Operation;

namespace FenlaBex.Admin.LV
{
    public class login : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image RegisterImage;
        protected System.Web.UI.WebControls.TextBox AdminName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RFVUserName;
        protected System.Web.UI.WebControls.TextBox AdminPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RFVPassword;

        protected System.Web.UI.WebControls.Button SureBtn;
        protected System.Web.UI.WebControls.Button CancelBtn;

        protected System.Web.UI.WebControls.DropDownList DdlEdition;

        protected System.Web.UI.HtmlControls.HtmlGenericControl title;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
        }
        

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
	     string userName=AdminName.Text;
            string userPwd = AdminPassword.Text;

            userPwd = UserMd5(userPwd);
            RoleManager roleManager = new RoleManager();
            // Type and user id are looked up by user name, and only after the check passes.
            if (roleManager.judgeCorrectLog(userName, userPwd))
            {
                int type = roleManager.FetchTheType(userName);
                int userId = roleManager.FetchTheUserId(userName);
                // Session.Timeout is in minutes, so the session lasts 100 idle minutes.
                // edition_value is stored trimmed because later pages parse it with
                // Convert.ToInt32.
                Session.Timeout = 100;
                Session["Type"] = type;
                Session["UserRole"] = userName;
                Session["userId"] = userId;
                Session["userPwd"] = userPwd;
                Session["edition_value"] = DdlEdition.SelectedValue.Trim();
                Response.Redirect("../Default.aspx?edition=" + DdlEdition.SelectedValue);
            }
            else
            {
                Response.Write("<script>alert('用户名或密码错误')</script>");
            }

        }
        public static string UserMd5(string str)
        {
            string cl = str;
            string pwd = "";
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
            // Each byte is formatted with "X" and no width, so a byte under 16 gives one digit:
            // 0x0A becomes "A", not "0A". The result is therefore 16 to 32 uppercase characters
            // long.
            for (int i = 0; i < s.Length; i++)
            {
                // 将得到的字节使用十六进制类型格式，使用大写（X）则格式后的字符是大写字符 
                pwd = pwd + s[i].ToString("X");
            }
            return pwd;
        }
    }
}
