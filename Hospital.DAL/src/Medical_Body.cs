namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing a Medical with a BodyType; mapped by Medical_BodyMap.
    /// </summary>
    public class Medical_Body
    {
        public long MedicalID { get; set; }
        public long BodyTypeID { get; set; }
    }
}
