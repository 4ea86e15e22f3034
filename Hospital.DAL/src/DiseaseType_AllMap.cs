using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    ///  The pair is the whole key, so inserting the same pair twice fails.
    /// </summary>
    public class DiseaseType_AllMap : EntityTypeConfiguration<DiseaseType_All>
    {
        public DiseaseType_AllMap()
        {
            // Primary Key
            this.HasKey(t => new { t.AllID, t.DiseaseTypeID });

            // Properties
            this.Property(t => t.AllID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseTypeID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("DiseaseType_All");
            this.Property(t => t.AllID).HasColumnName("AllID");
            this.Property(t => t.DiseaseTypeID).HasColumnName("DiseaseTypeID");
        }
    }
}
