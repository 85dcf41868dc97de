/*
 * Entity Framework context over tables whose model is defined outside code, with one DbSet for
 * each table the mapping classes query. The constructor takes the connection string named
 * NAVEntities from the application configuration.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace _dorviZo.NAVISION
{
    public class NAVEntities : DbContext
    {
        /// <summary>
        /// If the configuration has no connection string with this name, creating the context
        /// throws.
        /// </summary>
        public NAVEntities()
            : base("name=NAVEntities")
        {
        }

        /// <summary>
        /// Throwing here stops EF from building a model from the classes by convention, so the
        /// context works only when its connection string supplies the model metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<C2MA2P_Contact> C2MA2P_Contact { get; set; }
        public virtual DbSet<C2MA2P_Customer> C2MA2P_Customer { get; set; }
        public virtual DbSet<C2MA2P_Customer_Discount_Group> C2MA2P_Customer_Discount_Group { get; set; }
        public virtual DbSet<C2MA2P_Job> C2MA2P_Job { get; set; }
        public virtual DbSet<C2MA2P_Payment_Method> C2MA2P_Payment_Method { get; set; }
        public virtual DbSet<C2MA2P_Payment_Terms> C2MA2P_Payment_Terms { get; set; }
        public virtual DbSet<C2MA2P_Sales_Header> C2MA2P_Sales_Header { get; set; }
        public virtual DbSet<C2MA2P_Sales_Line> C2MA2P_Sales_Line { get; set; }
        public virtual DbSet<C2MA2P_Ship_to_Address> C2MA2P_Ship_to_Address { get; set; }
        public virtual DbSet<C2MA2P_Contact_Business_Relation> C2MA2P_Contact_Business_Relation { get; set; }
        public virtual DbSet<C2MA2P_CMM_Job_Delivery_Address> C2MA2P_CMM_Job_Delivery_Address { get; set; }
        public virtual DbSet<C2MA2P_CMM_Line_Comments> C2MA2P_CMM_Line_Comments { get; set; }
        public virtual DbSet<C2MA2P_CMM_Variants> C2MA2P_CMM_Variants { get; set; }
        public virtual DbSet<C2MA2P_CMM_Technical_Data> C2MA2P_CMM_Technical_Data { get; set; }
        /// <summary>
        /// Holds header numbers with a Date and a Type, which MappingC2MA2P_Sales_Header reads to
        /// pick recently changed documents.
        /// </summary>
        public virtual DbSet<C2MA2P_MELREZO___Delete_Sales_Header> C2MA2P_MELREZO___Delete_Sales_Header { get; set; }
        public virtual DbSet<C2MA2P_MELREZO___Commentaire> C2MA2P_MELREZO___Commentaire { get; set; }
    }
}
