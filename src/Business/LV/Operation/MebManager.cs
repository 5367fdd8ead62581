/*
 * Offers each member operation as a single call that takes plain values. Every method builds a new
 * Meb, assigns only the properties its statement reads, and calls the matching Meb method. No
 * state is shared between calls, and Meb's exceptions pass straight through.
 */
using System.Data;
using FenlaBex.Business.LV.Entity;

//会员管理类(包括对DataSet的操作等)
namespace FenlaBex.Business.LV.Operation
{
	/// <summary>
	/// Summary description for MebManager.
	/// </summary>
	public class MebManager
	{
		public MebManager()
		{}

		public DataSet GetMeb()
		{
			Meb mymeb = new Meb();						
			return mymeb.FetchAllMeb();
		}

		public void DeleteMeb(string mebName)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = mebName;
			mymeb.DeleteMeb();
		}

		public void InsertMeb(string mebName)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = mebName;
			mymeb.MebInSert();
		}

		public DataSet FetchMeb(string mebName)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = mebName;
			return mymeb.FetchMeb();
		}

		/// <summary>
		/// Assigns all nine profile properties, so Meb.UpdataMeb writes the given values instead of
		/// NULL.
		/// </summary>
		public void UpdataMeb(string mebName,string mebEmailTest,string mebRealName,bool sex,string mebCompany,string mebCompanyAddr,string mebPostCode,string mebTell,string mebFax,string mebRemark)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = mebName;
			mymeb.MebEmailTest = mebEmailTest;
			mymeb.MebRealName = mebRealName;
			mymeb.MebSex = sex;
			mymeb.MebCompany = mebCompany;
			mymeb.MebCompanyAddr = mebCompanyAddr;
			mymeb.MebPostCode = mebPostCode;
			mymeb.MebTell = mebTell;
			mymeb.MebFax = mebFax;
			mymeb.MebRemark = mebRemark;
			mymeb.UpdataMeb();
		}

		/// <summary>
		/// The new password is returned only after it has been stored; if the update throws,
		/// nothing is returned.
		/// </summary>
		public string UpdataMebPwd(string mebName)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = mebName;
			//随机生成12位十六进制临时密码
			byte[] pwdBytes = new byte[6];
			new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(pwdBytes);
			// BitConverter.ToString writes bytes as hex pairs joined by hyphens; for example, 0x1F
			// and 0xA0 give "1F-A0", which becomes "1FA0" once the hyphens are removed.
			mymeb.MebPassword = System.BitConverter.ToString(pwdBytes).Replace("-", "");
			mymeb.UpdataMebPwd();
			return mymeb.MebPassword;
		}

		public void InsertMebMessage(string mebName,string mebPwd,string mebEmailTest,string mebRealName,bool sex,string mebCompany,string mebCompanyAddr,string mebPostCode,string mebTell,string mebFax,string mebRemark)
		{
			Meb mymeb = new Meb();			
		    mymeb.MebName = mebName;			
			mymeb.MebPassword = mebPwd;
			mymeb.MebEmailTest = mebEmailTest;
			mymeb.MebRealName = mebRealName;
			mymeb.MebSex = sex;
			mymeb.MebCompany = mebCompany;
			mymeb.MebCompanyAddr = mebCompanyAddr;
			mymeb.MebPostCode = mebPostCode;
			mymeb.MebTell = mebTell;
			mymeb.MebFax = mebFax;
			mymeb.MebRemark = mebRemark;
			mymeb.InsertMebMessage();
		}

		/// <summary>
		/// True only when a Member row has exactly this name and password.
		/// </summary>
		public bool judgeCorrectMebLog(string uname,string pwd)
		{
			Meb mymeb = new Meb();			
			mymeb.MebName = uname;
			mymeb.MebPassword = pwd;
			return mymeb.judgeCorrectMebLog();
		}
	}
}
