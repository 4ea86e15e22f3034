/*
 * Holds one organization row: a numeric key, a text OrgID, a name, a parent link and five generic
 * text columns.
 */
namespace Hospital.DAL
{
    /// <summary>
    /// Mapped by OrganizationTypeMap and queried through MediaHDBContext.OrganizationTypes.
    /// </summary>
    public class OrganizationType
    {
        public long ID { get; set; }
        public string OrgID { get; set; }
        public string OrgName { get; set; }
        /// <summary>
        /// The tests store values such as 0 and 7 here.
        /// </summary>
        public long ParentID { get; set; }
        public string C1 { get; set; }
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
    }
}
