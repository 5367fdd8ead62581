/*
 * Turns plain id arguments into a new AuthoricationClass per call, setting the properties each
 * database method reads before invoking it.
 */
using System;
using FenlaBex.Business.LV.Entity;

namespace FenlaBex.Business.LV.Operation
{
	public class AuthorizationManager
	{
		public AuthorizationManager()
		{

		}
        public bool JudgeAuthExist(string UserId, string OperId)
        {
            AuthoricationClass ac = new AuthoricationClass();
            ac.UserId = UserId;
            ac.OperId = OperId;
            return ac.JudgeAuthExist();
        }
		
       
		public void InsertAuth(string UserId,string OperId)			//插入新权限记录
		{
			AuthoricationClass ac=new AuthoricationClass();
            ac.UserId = UserId;
			ac.OperId=OperId;
			ac.InsertAuth();
		}



		public void DeleteAuth(string ProId)			//删除权限记录
		{
			AuthoricationClass ac=new AuthoricationClass();
			// Convert.ToInt32 throws FormatException for non-numeric text and turns null into 0,
			// so a null id deletes where Pro_Id is 0.
			ac.ProId=Convert.ToInt32(ProId);
			ac.DeleteAuth();			
		}

	}

}
