namespace Hospital.DAL
{
    /// <summary>
    /// Mapped by Emp_ImageMap and queried through MediaHDBContext.Emp_Image.
    /// </summary>
    public class Emp_Image
    {
        public long ID { get; set; }
    }
}
