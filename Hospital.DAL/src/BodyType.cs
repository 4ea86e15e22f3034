namespace Hospital.DAL
{
    /// <summary>
    /// Mapped by BodyTypeMap and queried through MediaHDBContext.BodyTypes. C1 holds the body code.
    /// </summary>
    public class BodyType
    {
        public long ID { get; set; }
        public string BodyName { get; set; }
        public string BodyValue { get; set; }
        public long ParentID { get; set; }
        public string C1 { get; set; }
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
    }
}
