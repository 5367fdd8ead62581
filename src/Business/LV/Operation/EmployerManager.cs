/*
 * Exposes résumé operations through plain arguments. Each method creates a new Employer, assigns
 * the properties the matching Employer method reads, then runs that method or returns its result.
 * No instance outlives a call, so nothing is shared between calls.
 */
using FenlaBex.Business.LV.Entity;
using System.Data;

namespace FenlaBex.Business.LV.Operation
{
	public class EmployerManager
	{
		public EmployerManager()
		{
		
		}

		/// <summary>
		/// Assigns all 22 properties the insert reads, so none of them falls back to DBNull; a null
		/// argument is passed on as null rather than DBNull.
		/// </summary>
		public void InsertEmployer(string Name,bool Sex,string Nation,
			string Feature,string BirthDay,string School,string Degree,string Subject,
			string GraduTime,string Method,string ForeignLan,string ForeignSkill,
			string Spoken,string Home,string Tell,string Fax,string Email,
			string PostCode,string Addr,string StudyPro,string Introduce,string dateT)
		{
			Employer em=new Employer();
			em.JLName=Name;
			em.JLSex=Sex;
			em.JLNation=Nation;
			em.JLFeatrue=Feature;
			em.JLBirthDay=BirthDay;
			em.JLSchool=School;
			em.JLDegree=Degree;
			em.JLSubject=Subject;
			em.JLGraduTime=GraduTime;
			em.JLMethod=Method;
			em.JLForeignLan=ForeignLan;
			em.JLForeignSkill=ForeignSkill;
			em.JLSpoken=Spoken;
			em.JLHome=Home;
			em.JLTell=Tell;
			em.JLFax=Fax;
			em.JLEmail=Email;
			em.JLPostCode=PostCode;
			em.JLAddr=Addr;
			em.JLStudyPro=StudyPro;
			em.JLIntroduce=Introduce;
			em.JlDateTime=dateT;

			em.InsertEmployerMessg();
		}

		public DataSet FetchJianLiName()		//取所有简历的姓名
		{
			Employer em=new Employer();
			return  em.FetchJianLiName();
		}


        public DataSet FetchJianLiDetail(int jiid)				//取一条简历
        {
            Employer em = new Employer();
            // Setting JLId here is what lets FetchJianLi filter. Without it the query would
            // match nothing.
            em.JLId = jiid;
            return em.FetchJianLi();
        }


        /// <summary>
        /// Removes the one résumé whose JL_ID is delId.
        /// </summary>
        public void deleteEmployer(int delId)		//删除简历
        {
            Employer em = new Employer();
            em.JLId = delId;

            em.DeleteEmployer();
        }


		public DataSet FetchAllJianLiDetail()				//取所有简历
		{
			Employer em=new Employer();
			return em.FetchAllJianLiDetail();
		}
		
		/// <summary>
		/// n becomes the JL_Static filter; for example, n = 1 returns only résumés whose status is
		/// 1, newest first.
		/// </summary>
		public DataSet FetchAllJianLiDetail2(int n)				//按状态取简历
		{
			Employer em=new Employer();
			em.JLStatic=n;
			return em.FetchAllJianLiDetail2();
		}

		public void updateEmployerStatic(int JL_ID,int Static)		//更新简历状态
		{
			Employer em=new Employer();
			// Both properties are set, so the update has an id to match and a status to write.
			em.JLId=JL_ID;
			em.JLStatic=Static;

			em.updateEmployerStatic();
		}
	

	}
}
