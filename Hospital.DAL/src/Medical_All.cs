namespace Hospital.DAL
{
    /// <summary>
    /// Link row pairing a Medical with an AllType; mapped by Medical_AllMap.
    /// </summary>
    public class Medical_All
    {
        public long MedicalID { get; set; }
        public long AllID { get; set; }
    }
}
