namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing an AllType with a DiseaseType; mapped by DiseaseType_AllMap.
    /// </summary>
    public class DiseaseType_All
    {
        public long AllID { get; set; }
        public long DiseaseTypeID { get; set; }
    }
}
