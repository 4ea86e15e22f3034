namespace Hospital.DAL
{
    /// <summary>
    /// Mapped by EmployeeMap and queried through MediaHDBContext.Employees.
    /// </summary>
    public class Employee
    {
        public long ID { get; set; }
    }
}
