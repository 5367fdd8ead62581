/*
 * Reads and writes product rows and their optional product_feature rows. It builds SQL text and
 * hands it to the inherited DBLink helpers GetDataSet, ExecSqlCommand and execTransaction. Most
 * string values pass through EscapeSql before they are placed inside single-quoted literals, while
 * AddNewProduct doubles quotes inline instead. Reads either return a raw DataSet or map one joined
 * row onto a Product. UpdateProductInfo turns a Product back into three statements sent in one
 * call to execTransaction.
 */
using System;
using System.Data;
using FenlaBex.DataAccess;
using System.Collections;
using FenlaBex.Business.Entity;

namespace  FenlaBex.Business
{
	/// <summary>
	/// Summary description for OperateProduct.
	/// </summary>
	public class OperateProduct : DBLink
	{
		public OperateProduct()
		{			
		}

        public OperateProduct(int iEdition)
            : base(iEdition)
        {
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside one quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. Null comes back as null, and concatenating null yields
        /// an empty string, so a null property is written as ''.
        /// </summary>
        private static string EscapeSql(string sValue)
        {
            if (sValue == null)
                return null;
            return sValue.Replace("'", "''");
        }
		
		/// <summary>
		/// Inserts one product row with no feature row. Each string argument must be non-null,
		/// because Replace is called on it directly. iHotFlag is written as a bare number rather
		/// than a quoted literal.
		/// </summary>
		public bool AddNewProduct(string sPName, string sPType, string sPNumber, string sPSize, string sPQuality, string sPDetail, string sPImageSrc, int iHotFlag)
		{
			string  sSQLString = " insert into product"				
				+ "(P_Name, P_Type_ID, P_Number, P_Size, P_Quality, P_Detail, P_Img, P_HotFlag)"
				+ " values("
				+ "'" + sPName.Replace("'", "''") + "', "
				+ "'" + sPType.Replace("'", "''") + "', "
				+ "'" + sPNumber.Replace("'", "''") + "', "
				+ "'" + sPSize.Replace("'", "''") + "', "
				+ "'" + sPQuality.Replace("'", "''") + "', "
				+ "'" + sPDetail.Replace("'", "''") + "', "
				+ "'" + sPImageSrc.Replace("'", "''") + "', "
				+ iHotFlag
				+ ") ";
			return ExecSqlCommand(sSQLString);			
		}
				
		/// <summary>
		/// Returns the product's descriptive columns under the aliases its callers read. The left
		/// join keeps the product row even when it has no feature row, and isnull turns a missing
		/// image into an empty string.
		/// </summary>
		public bool GetProductInfo(out DataSet ds, string sPID)
		{
			string sSQLString = " select rtrim(P_Name) sPName, rtrim(P_Type_ID) sPType, rtrim(isnull(P_Img, '')) sPImageSrc, "
				+ " rtrim(P_Pack) P_Pack, rtrim(P_Output) P_Output, rtrim(P_DeliveryTime) P_DeliveryTime, "
				+ " rtrim(P_Payment) P_Payment, rtrim(P_Origin) P_Origin, rtrim(P_Certification) P_Certification, "
				+ " rtrim(P_HotFlag) iHotFlag "
				+ " from product left join product_Feature on product.P_ID = product_Feature.P_ID "
				+ " where product.P_ID = '" + EscapeSql(sPID) + "'";
			return GetDataSet(out ds, sSQLString);			
		}
		
		/// <summary>
		/// Builds one of three filters. Catalog "-1" lists every type whose parent is itself a
		/// child of type '10'. Otherwise, type "-1" lists every type under the catalog, so catalog
		/// "5" gives CT_Parent = '5'. Otherwise only the exact type is listed. The inner join to
		/// commontype drops products whose type matches no row. Description and content are cut to
		/// 20 characters, and P_HotFlag 0 or 1 shows as '' or 'Hot'.
		/// </summary>
		public bool getProductDs(out DataSet ds, string catalog, string type)
		{

			string sSQLString = "select rtrim(product.P_ID) P_ID2, rtrim(P_Name) P_Name, rtrim(isnull(P_Img, '')) P_Img, "
				+ "left( rtrim(PF_Description),20) PF_Description ,rtrim(PF_Material) PF_Material, "
				+ " left( rtrim(PF_Content),20) PF_Content, rtrim(PF_Dimensions) PF_Dimensions ,rtrim(PF_Weight) PF_Weight ,case P_HotFlag when 0 then '' when 1 then 'Hot' end P_HotFlag "
				+ "  from product left outer join Product_Feature on product.P_ID = Product_Feature.P_ID "
				+ " join commontype on commontype.CT_ID = product.P_Type_ID "
				+ " where ";
			if (catalog == "-1")
			{
				sSQLString += " commontype.CT_Parent in (select a.CT_ID from commontype as a where a.CT_Parent = '10') ";
			}			
			else if (type == "-1")
			{
				sSQLString += " commontype.CT_Parent = '" + EscapeSql(catalog) + "' ";
			}
			else
			{
				sSQLString += " commontype.CT_ID = '" + EscapeSql(type) + "' ";
			}
			sSQLString += " order by product.P_ID desc ";

			return GetDataSet(out ds, sSQLString);
		}
		
		
		/// <summary>
		/// Deletes only the product row; this statement leaves any product_feature row for the same
		/// P_ID untouched.
		/// </summary>
		public bool DeleteProductInfo(string s_PID)
		{
			string sSQLString = "delete from Product where P_ID = '" + EscapeSql(s_PID) + "' ";
			return ExecSqlCommand(sSQLString);			
		}

        /// <summary>
        /// Selects every column of both tables so GetProductInfo can read the P_ and PF_ columns by
        /// name from one row.
        /// </summary>
        private const string selectString = "select * from product left join product_Feature on product.P_ID = product_Feature.P_ID ";

        /// <summary>
        /// Returns null when no product matches; otherwise returns a Product built from the first
        /// row of the join.
        /// </summary>
        public Product GetProductInfo(string sPID)
        {
            string sSQLString = selectString
                + "where product.P_ID = '" + EscapeSql(sPID) + "'";
            DataSet ds = new DataSet();
            GetDataSet(out ds, sSQLString);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            Product product =new Product();

            
                product.Name=ds.Tables[0].Rows[0]["P_Name"].ToString();
                product.TypeID = ds.Tables[0].Rows[0]["P_Type_ID"].ToString();
                product.Img= ds.Tables[0].Rows[0]["P_Img"].ToString();
                product.Pack =ds.Tables[0].Rows[0]["P_Pack"].ToString();
                product.Output = ds.Tables[0].Rows[0]["P_Output"].ToString();
                product.DeliveryTime = ds.Tables[0].Rows[0]["P_DeliveryTime"].ToString();
                product.Payment =ds.Tables[0].Rows[0]["P_Payment"].ToString();
                product.Origin = ds.Tables[0].Rows[0]["P_Origin"].ToString();
                product.Certification =ds.Tables[0].Rows[0]["P_Certification"].ToString();
                product.Number = ds.Tables[0].Rows[0]["P_Number"].ToString();
                product.Standard =ds.Tables[0].Rows[0]["P_Standard"].ToString();
                product.Quality = ds.Tables[0].Rows[0]["P_Quality"].ToString();
                product.HotFlag =ds.Tables[0].Rows[0]["P_HotFlag"].ToString();

                // PF_ID is DBNull when the product has no feature row. FeatureId then stays 0, and
                // the PF_ columns below become empty strings, because DBNull.ToString returns an
                // empty string.
                if (ds.Tables[0].Rows[0]["PF_ID"] != DBNull.Value)
                    product.FeatureId = int.Parse(ds.Tables[0].Rows[0]["PF_ID"].ToString());
                product.Description =ds.Tables[0].Rows[0]["PF_Description"].ToString();
                product.Material = ds.Tables[0].Rows[0]["PF_Material"].ToString();
                product.Description = ds.Tables[0].Rows[0]["PF_Description"].ToString();
                product.Content = ds.Tables[0].Rows[0]["PF_Content"].ToString();
                product.Dimensions = ds.Tables[0].Rows[0]["PF_Dimensions"].ToString();
                product.Weight = ds.Tables[0].Rows[0]["PF_Weight"].ToString();
                product.Details = ds.Tables[0].Rows[0]["PF_Details"].ToString();        
            return product;
        }
        

        /// <summary>
        /// Writes a Product back to both tables for the product keyed by s_PID. It sends the
        /// product update, the feature-row insert and the feature update together to
        /// execTransaction and returns that call's result.
        /// </summary>
        public bool UpdateProductInfo(Product product, string s_PID)
        {
            string sSQLString = " update product set "
                + "P_Type_ID = '" + EscapeSql(product.TypeID) + "', "
                + " P_Name = '" + EscapeSql(product.Name) + "', "
                + " P_Img = '" + EscapeSql(product.Img) + "'   , "
                + " P_Pack = '" + EscapeSql(product.Pack) + "', "
                + " P_Output = '" + EscapeSql(product.Output) + "', "
                + " P_DeliveryTime = '" + EscapeSql(product.DeliveryTime) + "'   , "
                + " P_Origin = '" + EscapeSql(product.Origin) + "', "
                + " P_Payment = '" + EscapeSql(product.Payment) + "', "
                + " P_Certification = '" + EscapeSql(product.Certification) + "'  , "
                + " P_Number = '" + EscapeSql(product.Number) + "', "
                + " P_Standard = '" + EscapeSql(product.Standard) + "', "
                + " P_Quality = '" + EscapeSql(product.Quality) + "'  , "
                + " P_HotFlag = '" + EscapeSql(product.HotFlag) + "'  "
                + " where P_ID = '" + EscapeSql(s_PID) + "' ";
            
            string sSQLString_Detail = " update product_feature set "
                + " PF_Description = '" + EscapeSql(product.Description) + "', "
                + " PF_Material = '" + EscapeSql(product.Material) + "' , "
                + " PF_Content = '" + EscapeSql(product.Content) + "', "
                + " PF_Dimensions = '" + EscapeSql(product.Dimensions) + "', "
                + " PF_Weight = '" + EscapeSql(product.Weight) + "' , "
                + " PF_Details = '" + EscapeSql(product.Details) + "'  "
                + " where P_ID = '" + EscapeSql(s_PID) + "' ";

            // Products without a feature row get an empty one first, so the feature update does not miss it.
            string sSQLString_NewFeature = " insert into product_feature (P_ID) select P_ID from product "
                + " where P_ID not in (select P_ID from product_feature) ";

            // The statements are kept in this order: the product update first, then the insert,
            // then the feature update. The insert is not limited to s_PID, so it also adds empty
            // feature rows for any other product that lacks one.
            ArrayList list = new ArrayList();
            list.Add(sSQLString);
            list.Add(sSQLString_NewFeature);
            list.Add(sSQLString_Detail);

            return execTransaction(list);                    
        }
    }
}
