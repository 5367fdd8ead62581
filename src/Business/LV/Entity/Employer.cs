/*
 * Maps résumé records in the JianLi table to and from the database. Each column has a property
 * whose setter also raises a matching flag. The insert, fetch, delete and status methods send a
 * property's value only when its flag is raised, and DBNull otherwise, so callers must set the
 * properties a method reads before calling it. Each method opens its own connection, closes it in
 * finally, and rethrows failures as a plain Exception carrying only the message. Reads return a
 * DataSet filled by a SqlDataAdapter; writes use ExecuteNonQuery.
 */
using System;
using System.Data.SqlClient;
using FenlaBex.DataAccess.LV;
using System.Data;

namespace FenlaBex.Business.LV.Entity
{
	public class Employer
	{
		private int jlId;
		private string jlName;
		private bool jlSex;
		private string jlNation;
		private string jlFeature;
		private string jlBirthDay;
		private string jlSchool;
		private string jlDegree;
		private string jlSubject;
		private string jlGraduTime;
		private string jlMethod;
		private string jlForeignLan;
		private string jlForeignSkill;
		private string jlSpoken;
		private string jlHome;
		private string jlTell;
		private string jlFax;
		private string jlEmail;
		private string jlPostCode;
		private string jlAddr;
		private string jlStudyPro ;
		private string jlIntroduce;
		private int jlStatic;
		private string jlDateTime;

		/// <summary>
		/// One flag per field, all false on a new instance; they separate a field never assigned
		/// from one assigned a default such as 0 or false.
		/// </summary>
		private bool isjlIdSet=false;
		private bool isjlNameSet=false;
		private bool isjlSexSet=false;
		private bool isjlNationSet=false;
		private bool isjlFeatureSet=false;
		private bool isjlBirthDaySet=false;
		private bool isjlSchoolSet=false;
		private bool isjlDegreeSet = false;
		private bool isjlSubjectSet=false;
		private bool isjlGraduTimeSet=false;
		private bool isjlMethodSet=false;
		private bool isjlForeignLanSet=false;
		private bool isjlForeignSkillSet=false;
		private bool isjlSpokenSet=false;
		private bool isjlHomeSet=false;
		private bool isjlTellSet=false;
		private bool isjlFaxSet=false;
		private bool isjlEmailSet=false;
		private bool isjlPostCodeSet=false;
		private bool isjlAddrSet=false;
		private bool isjlStudyProSet = false;
		private bool isjlIntroduceSet=false;
		private bool isjlStaticSet=false;
		private bool isjlDateTimeSet=false;



		/// <summary>
		/// The statement lists 22 columns and 22 parameters in the same order; JL_ID and JL_Static
		/// are not written by this insert.
		/// </summary>
		private const string insertJL="insert into JianLi " +
			"(JL_Name,JL_Sex,JL_Nation,JL_Feature,JL_BirthDay,JL_School,JL_Degree,JL_Subject,JL_GraduTime,JL_Method," +
			"JL_ForeignLan,JL_ForeignSkill,JL_Spoken,JL_Home,JL_Tell,JL_Fax,JL_Email,JL_PostCode,JL_Addr,JL_StudyPro,JL_Introduce,JL_Date) values " +
			"(@JL_Name,@JL_Sex,@JL_Nation,@JL_Feature,@JL_BirthDay,@JL_School,@JL_Degree,@JL_Subject,@JL_GraduTime,@JL_Method," +
			"@JL_ForeignLan,@JL_ForeignSkill,@JL_Spoken,@JL_Home,@JL_Tell,@JL_Fax,@JL_Email,@JL_PostCode,@JL_Addr,@JL_StudyPro,@JL_Introduce,@JL_Date)";

		/// <summary>
		/// distinct applies to the name and id together, so two résumés with the same name but
		/// different ids both appear.
		/// </summary>
		private const string fetchJLName="select distinct JL_Name,JL_ID from JianLi";		//定义取名字记录的SQL语句

		private const string FetchJLSql="select * from  JianLi where JL_ID=@JL_ID";			//定义根据编号取该记录的值的SQL语句

		/// <summary>
		/// Deletes by id, so a résumé sharing its name with another leaves the other in place.
		/// </summary>
		private const string deleteJLSql="delete from  JianLi where JL_ID=@JL_ID";		//定义删除记录的SQL语句			

		/// <summary>
		/// Lists newest first by JL_Date, the column that InsertEmployerMessg fills from
		/// JlDateTime.
		/// </summary>
		private const string FetchAllJLSql="select * from  JianLi order by JL_Date desc";	//定义取所有记录的SQL语句

		/// <summary>
		/// Uses the same newest-first ordering, limited to rows whose JL_Static equals the JLStatic
		/// property.
		/// </summary>
		private const string FetchAllJLSql2="select * from  JianLi where JL_Static=@JL_Static order by JL_Date desc";

		/// <summary>
		/// If JLId is unset no row is touched; if JLStatic is unset, the matching row's status
		/// becomes NULL.
		/// </summary>
		private const string updateJLStatic="update JianLi set JL_Static=@JL_Static where JL_ID=@JL_ID";

	
		public Employer()
		{

		}

         /// <summary>
         /// The id is read only by the fetch, delete and status methods; the insert never sends it.
         /// </summary>
         public int JLId
		{
			get{return jlId;}
			set{jlId=value;isjlIdSet=true;}
		}



        public string JLName
        {
            get { return jlName; }
            set 
            {
                jlName = value;
                // Without this flag the name is sent as NULL on insert.
                isjlNameSet=true;//设置此字段被复制，才能真正赋值
            }
         
        }

		/// <summary>
		/// Sent as a bool, which SqlClient maps to a bit parameter.
		/// </summary>
		public bool JLSex
		{
			get{return jlSex;}
			set{jlSex=value;isjlSexSet=true;}
		}

		public string JLNation
		{
			get{return jlNation;}
			set{jlNation=value;isjlNationSet=true;}
		}

		/// <summary>
		/// Backs the JL_Feature column and the isjlFeatureSet flag.
		/// </summary>
		public string JLFeatrue
		{
			get{return jlFeature;}
			set{jlFeature=value;isjlFeatureSet=true;}
		}

		public string JLBirthDay
		{
			get{return jlBirthDay;}
			set{jlBirthDay=value;isjlBirthDaySet=true;}
		}

		public string JLSchool
		{
			get{return jlSchool;}
			set{jlSchool=value;isjlSchoolSet=true;}
		}

		public string JLDegree
		{
			get{return jlDegree;}
			set{jlDegree=value;isjlDegreeSet=true;}
		}


		public string JLSubject
		{
			get{return jlSubject;}
			set{jlSubject=value;isjlSubjectSet=true;}
		}

		public string JLGraduTime
		{
			get{return jlGraduTime;}
			set{jlGraduTime=value;isjlGraduTimeSet=true;}
		}

		public string JLMethod
		{
			get{return jlMethod;}
			set{jlMethod=value;isjlMethodSet=true;}
		}

		public string JLForeignLan
		{
			get{return jlForeignLan;}
			set{jlForeignLan=value;isjlForeignLanSet=true;}
		}
		

		public string JLForeignSkill
		{
			get{return jlForeignSkill;}
			set{jlForeignSkill=value;isjlForeignSkillSet=true;}
		}

		public string JLSpoken
		{
			get{return jlSpoken;}
			set{jlSpoken=value;isjlSpokenSet=true;}
		}

		public string JLHome
		{
			get{return jlHome;}
			set{jlHome=value;isjlHomeSet=true;}
		}

		public string JLTell
		{
			get{return jlTell;}
			set{jlTell=value;isjlTellSet=true;}
		}

		public string JLFax
		{
			get{return jlFax;}
			set{jlFax=value;isjlFaxSet=true;}
		}

		public string JLEmail
		{
			get{return jlEmail;}
			set{jlEmail=value;isjlEmailSet=true;}
		}

		public string JLPostCode
		{
			get{return jlPostCode;}
			set{jlPostCode=value;isjlPostCodeSet=true;}
		}


		public string JLAddr
		{
			get{return jlAddr;}
			set{jlAddr=value;isjlAddrSet=true;}
		}

		public string JLStudyPro
		{
			get{return jlStudyPro;}
			set{jlStudyPro=value;isjlStudyProSet=true;}
		}

		public string JLIntroduce
		{
			get{return jlIntroduce;}
			set{jlIntroduce=value;isjlIntroduceSet=true;}
		}

        /// <summary>
        /// Not part of the insert; it serves as the filter in FetchAllJianLiDetail2 and as the new
        /// value in updateEmployerStatic.
        /// </summary>
        public int JLStatic
		{
			get{return jlStatic;}
			set{jlStatic=value;isjlStaticSet=true;}
		}

        /// <summary>
        /// Written to the JL_Date column, which the list queries sort on.
        /// </summary>
        public string JlDateTime
		{
			get{return jlDateTime;}
			set{jlDateTime=value;isjlDateTimeSet=true;}
		}

		/// <summary>
		/// Any property left unset becomes NULL in its column; for example, setting only JLName and
		/// JLSex inserts a row with those two filled and the other 20 inserted columns NULL.
		/// </summary>
		public void InsertEmployerMessg()						//插入一条简历信息
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=insertJL;

				cmd.Parameters.Add("@JL_Name",(isjlNameSet?(object)JLName:Convert.DBNull));
				cmd.Parameters.Add("@JL_Sex",(isjlSexSet?(object)JLSex:Convert.DBNull));
				cmd.Parameters.Add("@JL_Nation",(isjlNationSet?(object)JLNation:Convert.DBNull));
				cmd.Parameters.Add("@JL_Feature",(isjlFeatureSet?(object)JLFeatrue:Convert.DBNull));
				cmd.Parameters.Add("@JL_BirthDay",(isjlBirthDaySet?(object)JLBirthDay:Convert.DBNull));
				cmd.Parameters.Add("@JL_School",(isjlSchoolSet?(object)JLSchool:Convert.DBNull));
				cmd.Parameters.Add("@JL_Degree",(isjlDegreeSet?(object)JLDegree:Convert.DBNull));
				cmd.Parameters.Add("@JL_Subject",(isjlSubjectSet?(object)JLSubject:Convert.DBNull));
				cmd.Parameters.Add("@JL_GraduTime",(isjlGraduTimeSet?(object)JLGraduTime:Convert.DBNull));
				cmd.Parameters.Add("@JL_Method",(isjlMethodSet?(object)JLMethod:Convert.DBNull));
				cmd.Parameters.Add("@JL_ForeignLan",(isjlForeignLanSet?(object)JLForeignLan:Convert.DBNull));
				cmd.Parameters.Add("@JL_ForeignSkill",(isjlForeignSkillSet?(object)JLForeignSkill:Convert.DBNull));
				cmd.Parameters.Add("@JL_Spoken",(isjlSpokenSet?(object)JLSpoken:Convert.DBNull));
				cmd.Parameters.Add("@JL_Home",(isjlHomeSet?(object)JLHome:Convert.DBNull));
				cmd.Parameters.Add("@JL_Tell",(isjlTellSet?(object)JLTell:Convert.DBNull));
				cmd.Parameters.Add("@JL_Fax",(isjlFaxSet?(object)JLFax:Convert.DBNull));
				cmd.Parameters.Add("@JL_Email",(isjlEmailSet?(object)JLEmail:Convert.DBNull));
				cmd.Parameters.Add("@JL_PostCode",(isjlPostCodeSet?(object)JLPostCode:Convert.DBNull));
				cmd.Parameters.Add("@JL_Addr",(isjlAddrSet?(object)JLAddr:Convert.DBNull));
				cmd.Parameters.Add("@JL_StudyPro",(isjlStudyProSet?(object)JLStudyPro:Convert.DBNull));
				cmd.Parameters.Add("@JL_Introduce",(isjlIntroduceSet?(object)JLIntroduce:Convert.DBNull));
				cmd.Parameters.Add("@JL_Date",(isjlDateTimeSet?(object)JlDateTime:Convert.DBNull));

				cmd.ExecuteNonQuery();
			}
			catch(Exception err)
			{
				// The rethrown Exception keeps only the message, so callers cannot catch a
				// SqlException by type from this method.
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Returns only the résumé whose JL_ID equals JLId. With JLId unset
		/// it returns no rows.
		/// </summary>
		public DataSet FetchJianLi()						//得到一条简历信息
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlDataAdapter sqlda=new SqlDataAdapter();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=FetchJLSql;
				cmd.Parameters.Add("@JL_ID",(isjlIdSet?(object)JLId:Convert.DBNull));
				sqlda.SelectCommand=cmd;

				DataSet ds=new DataSet();
				// The connection is already open, so Fill leaves it open; finally closes it after
				// the DataSet is built and returned.
				sqlda.Fill(ds);
				return ds;
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Reads no properties, so it works on a freshly built instance.
		/// </summary>
		public DataSet FetchJianLiName()					//取所有简历的姓名
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlDataAdapter sqlda=new SqlDataAdapter();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=fetchJLName;
				sqlda.SelectCommand=cmd;

				DataSet ds=new DataSet();
				sqlda.Fill(ds);
				return ds;
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requires JLId. With it unset, NULL matches nothing and no row is removed.
		/// </summary>
		public void DeleteEmployer()						//删除简历
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=deleteJLSql;
				cmd.Parameters.Add("@JL_ID",(isjlIdSet?(object)JLId:Convert.DBNull));
				

				cmd.ExecuteNonQuery();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		
		/// <summary>
		/// Returns every row and column of JianLi with no filter, reading no properties.
		/// </summary>
		public DataSet FetchAllJianLiDetail()				//取所有简历
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlDataAdapter sqlda=new SqlDataAdapter();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=FetchAllJLSql;
				sqlda.SelectCommand=cmd;

				DataSet ds=new DataSet();
				sqlda.Fill(ds);
				return ds;
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Unlike FetchAllJianLiDetail, this needs JLStatic set first.
		/// </summary>
		public DataSet FetchAllJianLiDetail2()				//按状态取简历
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlDataAdapter sqlda=new SqlDataAdapter();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=FetchAllJLSql2;
				// With JLStatic unset, the filter becomes JL_Static = NULL, which no row
				// satisfies, so the returned table is empty.
				cmd.Parameters.Add("@JL_Static",(isjlStaticSet?(object)JLStatic:Convert.DBNull));
				sqlda.SelectCommand=cmd;

				DataSet ds=new DataSet();
				sqlda.Fill(ds);
				return ds;
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// EmployerManager.updateEmployerStatic sets JLId and JLStatic before calling this.
		/// </summary>
		public void updateEmployerStatic()		//更新简历状态
		{
			SqlConnection conn=CreateConn.CreateConnection();
			try
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=conn;
				cmd.CommandText=updateJLStatic;
				// SqlClient binds parameters by name, so the order of these two Add calls does not
				// matter.
				cmd.Parameters.Add("@JL_Static",(isjlStaticSet?(object)JLStatic:Convert.DBNull));
				cmd.Parameters.Add("@JL_ID",(isjlIdSet?(object)JLId:Convert.DBNull));

				cmd.ExecuteNonQuery();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				conn.Close();
			}
		}

	}
}
