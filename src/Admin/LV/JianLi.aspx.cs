/*
 * Lists JianLi records in DataGrid1, filtered by the status chosen in DropDownList1, and after
 * binding replaces the raw sex and status columns with display text. Paging and status changes
 * rebind the grid from EmployerManager. The name, area, sex and degree buttons only hide rows on
 * the current page whose cell text differs from the entered value. The detail command opens
 * JianLiManag.aspx in a popup with the row's ID and status.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FenlaBex.Business.LV.Operation;

namespace FenlaBex.Admin.LV
{
	/// <summary>
	/// JianLi 的摘要说明。
	/// </summary>
	public class JianLi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Button btnSearchName;
		protected System.Web.UI.WebControls.TextBox txtArea;
		protected System.Web.UI.WebControls.Button btnSearchArea;
		protected System.Web.UI.WebControls.Button btnSex;
		protected System.Web.UI.WebControls.DropDownList dpSex;
		protected System.Web.UI.WebControls.TextBox txtDegree;
		protected System.Web.UI.WebControls.Button btnDegree;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["UserRole"] == null)
				Response.Redirect("login.aspx");
			// Binding only on the first request keeps the grid rows in view state, which the
			// search buttons work on.
			if(!this.Page.IsPostBack)
			{
				this.BindToDataGrid();
			}
		}

		private void BindToDataGrid()
		{
			 EmployerManager objEmployerManager = new EmployerManager();

			//对状态的情况进行分类
			switch(this.DropDownList1.SelectedItem.Text)
			{
				// The three other options pass status codes 0, 1 and 2 to FetchAllJianLiDetail2;
				// an unknown option leaves DataSource unset.
				case "全部":
					DataSet MySet = objEmployerManager.FetchAllJianLiDetail();
					DataGrid1.DataSource = MySet;
					break;
				case "未处理":
					DataSet MySet2 = objEmployerManager.FetchAllJianLiDetail2( 0 );
					DataGrid1.DataSource = MySet2;
					break;
				case "待录用":
					DataSet MySet3 = objEmployerManager.FetchAllJianLiDetail2( 1 );
					DataGrid1.DataSource = MySet3;
					break;
				case "已录用":
					DataSet MySet4 = objEmployerManager.FetchAllJianLiDetail2( 2 );
					DataGrid1.DataSource = MySet4;
					break;
				default:
					break;
			}

			//dataGrid的内容绑定
			DataGrid1.DataKeyField = "JL_ID";
			// Page.DataBind binds every control on the page, not only the grid.
			this.DataBind();

			// Rewrites only the rows of the current page, using fixed cell positions: cell 2 holds
			// the sex flag and cell 3 its display, cell 8 holds the status code and cell 9 its
			// display.
			for(int index=0;index<DataGrid1.Items.Count;index++)
			{
				//对是性别的显示
				if (Convert.ToBoolean (DataGrid1.Items[index].Cells[2].Text.ToString()))
				{
					this.DataGrid1.Items[index].Cells[3].Text = "男";
				}
				else
				{
					this.DataGrid1.Items[index].Cells[3].Text = "女";
				}

				//对是状态的显示
				switch(DataGrid1.Items[index].Cells[8].Text)
				{
					case "0":
						this.DataGrid1.Items[index].Cells[9].Text = "未处理";
						break;
					case "1":
						this.DataGrid1.Items[index].Cells[9].Text = "待录用";
						break;
					case "2":
						this.DataGrid1.Items[index].Cells[9].Text = "已录用";
						break;
					default:
						break;
				}
			}		
			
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
			this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.btnSearchName.Click += new System.EventHandler(this.btnSearchName_Click);
			this.btnSex.Click += new System.EventHandler(this.btnSex_Click);
			this.btnSearchArea.Click += new System.EventHandler(this.btnSearchArea_Click);
			this.btnDegree.Click += new System.EventHandler(this.btnDegree_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinds the grid with the current status filter.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindToDataGrid();
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName.Equals("detail"))
			{               
				// Cell 0 holds the ID and cell 8 the raw status code, which JianLiManag reads to
				// preselect its radio buttons.
				String JL_ID=e.Item.Cells[0].Text;
				String JL_Static = e.Item.Cells[8].Text.ToString();
				String URL = "<script language=JavaScript>window.open('JianLiManag.aspx?JL_ID=" + JL_ID + "&JL_Static=" + JL_Static + "','newwindow','height=610,width=650,  top=10, left=100,toolbar=no, menubar=no,scrollbars=yes, resizable=no, loca tion=no,status=no');</script>";
				Response.Write ( URL );
			}
			
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			//
			// 分页
			//
			this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindToDataGrid();
		}

		private void btnSearchName_Click(object sender, System.EventArgs e)
		{
			//根据姓名的不同屏蔽其他网格的显示
			string curName = txtName.Text;
			
			for ( int index =0; index<DataGrid1.Items.Count;index++ )
			{
				// The comparison uses the whole cell text, so partial names do not match; only
				// rows already on this page are hidden, and any rebind shows them again.
				if(DataGrid1.Items[index].Cells[1].Text == curName)
				{
					DataGrid1.Items[index].Visible = true;
				}
				else
				{
					DataGrid1.Items[index].Visible = false;
				}
			}
		}

		private void btnSearchArea_Click(object sender, System.EventArgs e)
		{
			string curArea = txtArea.Text;
			for(int index=0;index<DataGrid1.Items.Count;index++)
			{
				// Cell 5 is compared the same exact way as the name search.
				if(DataGrid1.Items[index].Cells[5].Text == curArea)
				{
					DataGrid1.Items[index].Visible = true;
				}
				else
				{
					DataGrid1.Items[index].Visible = false;
				}
			}
		}



		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.BindToDataGrid();
		}

		private void btnSex_Click(object sender, System.EventArgs e)
		{
			string curSex = dpSex.SelectedValue;
			for( int index=0;index<DataGrid1.Items.Count;index++)
			{
				// Sex is compared with cell 3, which holds the display text written during
				// binding, so dpSex values must be that same text.
				if(DataGrid1.Items[index].Cells[3].Text == curSex)
				{
					DataGrid1.Items[index].Visible = true;
				}
				else
				{
					DataGrid1.Items[index].Visible=false;
				}
			}
		}

		private void btnDegree_Click(object sender, System.EventArgs e)
		{
			string Deg = txtDegree.Text;
			for(int index=0;index<DataGrid1.Items.Count;index++)
			{
				// Cell 6 is matched as whole text against the degree entered.
				if(DataGrid1.Items[index].Cells[6].Text == Deg)
				{
					DataGrid1.Items[index].Visible = true;
				}
				else
				{
					DataGrid1.Items[index].Visible = false;
				}
			}
		}

		
	}
}
