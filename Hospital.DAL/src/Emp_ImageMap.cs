using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    /// ID is not database-generated; no other column is mapped.
    /// </summary>
    public class Emp_ImageMap : EntityTypeConfiguration<Emp_Image>
    {
        public Emp_ImageMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("Emp_Image");
            this.Property(t => t.ID).HasColumnName("ID");
        }
    }
}
