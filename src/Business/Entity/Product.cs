/*
 * Holds one product record: the main product columns and the optional feature columns that
 * OperateProduct.GetProductInfo reads from a left join and UpdateProductInfo writes back as two
 * statements. Every property is a plain get/set pair whose setter also raises a matching is...Set
 * flag. The flags let the object tell which values were assigned after construction apart from
 * those left at their defaults. All fields start null or 0, and all flags start false.
 */
namespace FenlaBex.Business.Entity
{
	/// <summary>
	/// Summary description for Product.
	/// </summary>
	public class Product
	{
        /// <summary>
        /// Product key. GetProductInfo never assigns it, so an object built there keeps 0 here and
        /// isIdSet stays false.
        /// </summary>
        private int id;
        private string typeID;
        private string name;
        private string img;
        private string pack;
        private string output;        
        private string deliveryTime;
        private string payment;
        private string origin;
        private string certification;
        private string number;        
        private string standard;
        private string quality;
        /// <summary>
        /// Kept as text. GetProductInfo fills it from the string form of P_HotFlag, and
        /// UpdateProductInfo writes it back inside quotes.
        /// </summary>
        private string hotFlag;

        /// <summary>
        /// Key of the product's feature row. It stays 0 when GetProductInfo finds no feature row,
        /// because that method assigns it only when PF_ID is not DBNull.
        /// </summary>
        private int featureId;
        /// <summary>
        /// The fields from here on come from the separate product_feature table. When the left join
        /// finds no feature row, they become empty strings, not null.
        /// </summary>
        private string description;        
        private string material;
        private string content;
        private string dimensions;
        private string weight;
        private string details;



        /// <summary>
        /// One flag per field, false until that property's setter runs. Assigning a default value
        /// (null or 0) still sets the flag, so a true flag means assigned, not non-empty.
        /// </summary>
        private bool isIdSet = false;
        private bool isTypeIDSet = false;
        private bool isNameSet = false;
        private bool isImgSet = false;         
        private bool isPackSet = false;
        private bool isOutputSet = false;            
        private bool isDeliveryTimeSet = false;
        private bool isPaymentSet = false;
        private bool isOriginSet = false;
        private bool isCertificationSet = false;
        private bool isNumberSet = false;        
        private bool isStandardSet = false;
        private bool isQualitySet = false;
        private bool isHotFlagSet = false;

        private bool isFeatureIdSet = false;
        private bool isDescriptionSet = false;             
        private bool isMaterialSet = false;
        private bool isContentSet = false;
        private bool isDimensionsSet = false;
        private bool isWeightSet = false;
        private bool isDetailsSet = false;

		/// <summary>
		/// Leaves every field at its default; callers fill the object through the property setters.
		/// </summary>
		public Product()
		{}

        #region Presentation Properties

        /// <summary>
        /// Each setter in this region stores the value and flags it as set. Each getter returns the
        /// stored value whether or not it was ever set.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; isIdSet = true; }
        }
        
        public string TypeID
        {
            get { return typeID; }
            set { typeID = value; isTypeIDSet = true; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; isNameSet = true; }
        }

        public string Img
        {
            get { return img; }
            set { img = value; isImgSet = true; }
        }

        public string Pack
        {
            get { return pack; }
            set { pack = value; isPackSet = true; }
        }

        public string Output
        {
            get { return output; }
            set { output = value; isOutputSet = true; }
        }       
        
        public string DeliveryTime
        {
            get { return deliveryTime; }
            set { deliveryTime = value; isDeliveryTimeSet = true; }
        }

        public string Payment
        {
            get { return payment; }
            set { payment = value; isPaymentSet = true; }
        }

        public string Origin
        {
            get { return origin; }
            set { origin = value; isOriginSet = true; }
        }

        public string Certification
        {
            get { return certification; }
            set { certification = value; isCertificationSet = true; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; isNumberSet = true; }
        }        

        public string Standard
        {
            get { return standard; }
            set { standard = value; isStandardSet = true; }
        }

        public string Quality
        {
            get { return quality; }
            set { quality = value; isQualitySet = true; }
        }

        public string HotFlag
        {
            get { return hotFlag; }
            set { hotFlag = value; isHotFlagSet = true; }
        }

        public int FeatureId
        {
            get { return featureId; }
            set { featureId = value; isFeatureIdSet = true; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; isDescriptionSet = true; }
        }

        public string Material
        {
            get { return material; }
            set { material = value; isMaterialSet = true; }
        }

        public string Content
        {
            get { return content; }
            set { content = value; isContentSet = true; }
        }

        public string Dimensions
        {
            get { return dimensions; }
            set { dimensions = value; isDimensionsSet = true; }
        }

        public string Weight
        {
            get { return weight; }
            set { weight = value; isWeightSet = true; }
        }

        public string Details
        {
            get { return details; }
            set { details = value; isDetailsSet = true; }
        }

        #endregion
	
  
   
   
    }
}
