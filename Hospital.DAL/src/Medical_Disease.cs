namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing a Medical with a DiseaseType; mapped by Medical_DiseaseMap.
    /// </summary>
    public class Medical_Disease
    {
        public long MedicalID { get; set; }
        public long DiseaseTypeID { get; set; }
    }
}
