namespace Hospital.DAL
{
    /// <summary>
    /// Row of the read-only view vw_All_Disease; mapped by vw_All_DiseaseMap.
    /// </summary>
    public class vw_All_Disease
    {
        public long DiseaseType_ID { get; set; }
        public string DiseaseType_Name { get; set; }
        public long AllType_ID { get; set; }
        public string AllType_Name { get; set; }
        public string AllType_Value { get; set; }
    }
}
