/*
 * Plain entity exposed as Medicals, with a long ID, ICD name, value and ICDNamePY strings, and
 * extra columns C1 to C5.
 */
namespace Hospital.DAL
{
    public class Medical
    {
        public long ID { get; set; }
        public string ICDName { get; set; }
        public string ICDValue { get; set; }
        public string ICDNamePY { get; set; }
        public string C1 { get; set; }
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
    }
}
