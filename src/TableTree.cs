/*
 * Data holder for one navigation node: id, parent id, display name, target URL and other menu
 * attributes. TreeManage.GetLeftTree fills it and Menu.InitTree reads it. Each setter also sets a
 * matching private flag recording that the value was assigned.
 */
using System;
using System.Data.SqlClient;

namespace FenlaBex
{
	/// <summary>
	/// TableTree 的摘要说明。
	/// </summary>
	public class TableTree
	{
		/// <summary>
		/// Backing fields keep their defaults (0 or null) until the matching setter runs.
		/// </summary>
		private System.Int32 operId;
		private System.String catalogid;
		private System.String nodename;
		private System.Int32 parentid;
		private System.String navigateurl;
		private System.String icon;
		private System.Int32 bytheorder;
		
		public System.Int32 OperId
		{
			get { return operId; }
			set { operId = value; isOperIdSet = true; }
		}

		public System.String CatalogId
		{
			get { return catalogid; }
			set { catalogid = value; isCatalogIdSet = true; }
		}

		public System.String NodeName
		{
			get { return nodename; }
			set { nodename = value; isNodeNameSet = true; }
		}

		public System.Int32 ParentId
		{
			get { return parentid; }
			set { parentid = value; isParentIdSet = true; }
		}


		public System.String NavigateUrl
		{
			get { return navigateurl; }
			set { navigateurl=value; isNavigateUrlSet = true; }
		}


		public System.String Icon
		{
			get { return icon; }
			set { icon=value; isIconSet = true; }
		}


		public System.Int32 BytheOrder
		{
			get { return bytheorder; }
			set { bytheorder = value; isBytheOrderSet = true; }
		}


		/// <summary>
		/// Each flag becomes true on the first assignment through its property and is never reset.
		/// </summary>
		private bool isOperIdSet = false;
		private bool isCatalogIdSet = false;
		private bool isNodeNameSet = false;
		private bool isParentIdSet = false;
		private bool isNavigateUrlSet = false;
		private bool isIconSet = false;
		private bool isBytheOrderSet = false;
			



		public TableTree()
		{
		}
	}
}
