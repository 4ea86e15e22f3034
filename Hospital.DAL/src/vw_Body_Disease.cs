namespace Hospital.DAL
{
    /// <summary>
    /// Row of the read-only view vw_Body_Disease; mapped by vw_Body_DiseaseMap.
    /// </summary>
    public class vw_Body_Disease
    {
        public long BodyType_ID { get; set; }
        public string BodyType_BodyName { get; set; }
        public string BodyType_BodyValue { get; set; }
        public long BodyType_ParentID { get; set; }
        public long DiseaseType_ID { get; set; }
        public string DiseaseType_Name { get; set; }
    }
}
