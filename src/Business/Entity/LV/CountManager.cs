/*
 * A thin wrapper that builds a fresh Count for each call, so no counter value is kept between
 * calls.
 */
using FenlaBex.Business.Entity.LV;
using System.Data;

namespace FenlaBex.Business.Entity.LV
{
	public class CountManager
	{
		public CountManager()
		{
			
		}

		public void updateCountMana(int num)
		{
			Count c=new Count();
			c.CountNum=num;
			c.updateCount();
		}

		public DataSet FetchCountNumMana()
		{
			Count c=new Count();
			return c.FetchCountNum();
		
		}



	}
}
