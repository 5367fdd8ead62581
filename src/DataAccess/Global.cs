/*
 * Builds an identifier of the form yyyyMMdd_HHmmss_N from the current local time, where N is a
 * random number plus a shared static counter.
 */
using System;

namespace FenlaBex.DataAccess
{
	/// <summary>
	/// Global 的摘要说明。
	/// </summary>
	public class Global
	{
		public static int nRandom = 100;

		public Global()
		{
		}
		
		public static string GetRandom() 
		{
			System.DateTime t = System.DateTime.Now;
			string sRandom = t.Year.ToString().PadLeft(4,'0') + t.Month.ToString().PadLeft(2,'0') 
				+ t.Day.ToString().PadLeft(2,'0') + "_" + t.Hour.ToString().PadLeft(2,'0') + t.Minute.ToString().PadLeft(2,'0')
				+ t.Second.ToString().PadLeft(2,'0');
			System.Random rnd = new System.Random();
			int nKey =rnd.Next(9999);
			nRandom++;
			// The counter wraps from 999 back to 100, and Next(9999) gives 0 to 9998, so N lies
			// between 100 and 10997.
			if(nRandom > 999) nRandom = 100;
			nKey += nRandom;
			sRandom = sRandom + "_" + nKey.ToString();
			return sRandom;
		}
	}
}
