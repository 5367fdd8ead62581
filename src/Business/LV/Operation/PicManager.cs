/*
 * Wraps Pic so that each picture or description operation is one call taking plain values and an
 * edition number. Every method creates a fresh Pic, sets the needed properties and Edition, which
 * picks the database, then runs one Pic method.
 */
using System.Data;
using System.Data.SqlClient;
using FenlaBex.Business.LV.Entity;
using FenlaBex.DataAccess.LV;

namespace FenlaBex.Business.LV.Operation
{
	/// <summary>
	/// Summary description for Picture.
	/// </summary>
	public class PicManager
	{
		public PicManager()
		{}

		/// <summary>
		/// Calls InsertAllPic, storing fileName as the title and url as the URL.
		/// </summary>
		public void insertAllFicture(string url,string fileName,int edition)
		{
			Pic mypic = new Pic();
			mypic.PUrl=url;
			mypic.PTitle=fileName;
			mypic.Edition=edition;
			mypic.InsertAllPic();
		}
		
		public DataSet FetchAllPictrue(string url,int edition)		
		{
			Pic mypic = new Pic();
			mypic.PUrl=url;
			mypic.Edition=edition;
			return mypic.FetchAllPictrue();
		}

		public void DeleteOneFromAllPic(string title,int edition)
		{
			Pic mypic = new Pic();
			mypic.PTitle=title;
			mypic.Edition=edition;
			mypic.DeleteOneFromAllPic();
		}

		public void UpdateChangePic(string url,string type,int edition)
		{
			Pic mypic = new Pic();
			mypic.PicUrl=url;
			mypic.PicType=type;
			mypic.Edition=edition;
			mypic.UpdateChangePic();
		}

		public DataSet ReadPic(string type,int edition)
		{
			Pic mypic= new Pic();
			mypic.PicType=type;
			mypic.Edition=edition;
			return mypic.ReadPic();
		}

		public void updateDetail(string detail,int edition)
		{
			Pic mypic = new Pic();
			mypic.Detail=detail;
			mypic.Edition=edition;
			mypic.UpdateDetail();
		}

		/// <summary>
		/// Edition alone decides which database's description row is read.
		/// </summary>
		public DataSet ReadDetail(int edition)
		{
			Pic mypic = new Pic();
			mypic.Edition=edition;
			return mypic.ReadDetail();
		}

		/// <summary>
		/// Fixes the type to "fright", the same literal that Pic.DeleteAllRight deletes by.
		/// </summary>
		public void insertAllRight(string url,int edition)
		{
			Pic mypic = new Pic();
			mypic.PicUrl=url;
			mypic.PicType="fright";
			mypic.Edition=edition;
			mypic.InsertAllRight();
		}

		public void DeleteAllRight(int edition)
		{
			Pic mypic = new Pic();
			mypic.Edition=edition;
			mypic.DeleteAllRight();
		}

		public DataSet FetchDetails(int edition)
		{
			Pic mypic = new Pic();
			mypic.Edition=edition;
			return mypic.FetchDetails();
		}
	}
}
