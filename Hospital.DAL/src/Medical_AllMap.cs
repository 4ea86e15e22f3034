using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    ///  The pair is the whole key, so inserting the same pair twice fails.
    /// </summary>
    public class Medical_AllMap : EntityTypeConfiguration<Medical_All>
    {
        public Medical_AllMap()
        {
            // Primary Key
            this.HasKey(t => new { t.MedicalID, t.AllID });

            // Properties
            this.Property(t => t.MedicalID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.AllID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("Medical_All");
            this.Property(t => t.MedicalID).HasColumnName("MedicalID");
            this.Property(t => t.AllID).HasColumnName("AllID");
        }
    }
}
