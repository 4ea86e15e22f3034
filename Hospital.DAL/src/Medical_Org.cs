namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing a Medical with an OrganizationType; mapped by Medical_OrgMap.
    /// </summary>
    public class Medical_Org
    {
        public long MedicalID { get; set; }
        public long OrgID { get; set; }
    }
}
