namespace CashStar.Entity
{
    /// <summary>
    /// Represents a Brand Parameters.
    /// </summary>
    public class Brand
    {
        /// <summary>
        /// Represents the BrandId property of the Brand entity class.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public string SecurityToken { get; set; }

        public string APIKey { get; set; }

        public string EndpointUrl { get; set; }

        public string ServiceImplementationName { get; set; }

        public string MerchantCode { get; set; }

    }
}
