namespace Hospital.DAL
{
    /// <summary>
    /// Mapped by AllTypeMap and queried through MediaHDBContext.AllTypes.
    /// </summary>
    public class AllType
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string C1 { get; set; }
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
    }
}
