namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing a BodyType with a DiseaseType; mapped by DiseaseType_BodyTypeMap.
    /// </summary>
    public class DiseaseType_BodyType
    {
        public long BodyTypeID { get; set; }
        public long DiseaseTypeID { get; set; }
    }
}
