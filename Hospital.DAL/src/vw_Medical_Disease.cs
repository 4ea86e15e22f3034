namespace Hospital.DAL
{
    /// <summary>
    /// Row of the read-only view vw_Medical_Disease; mapped by vw_Medical_DiseaseMap.
    /// </summary>
    public class vw_Medical_Disease
    {
        public long DiseaseType_ID { get; set; }
        public string DiseaseType_Name { get; set; }
        public long Medical_ID { get; set; }
        public string Medical_ICDName { get; set; }
        public string Medical_ICDNamePY { get; set; }
        public string Medical_ICDValue { get; set; }
    }
}
