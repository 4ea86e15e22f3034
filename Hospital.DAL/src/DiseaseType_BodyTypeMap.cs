using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    ///  The pair is the whole key, so inserting the same pair twice fails.
    /// </summary>
    public class DiseaseType_BodyTypeMap : EntityTypeConfiguration<DiseaseType_BodyType>
    {
        public DiseaseType_BodyTypeMap()
        {
            // Primary Key
            this.HasKey(t => new { t.BodyTypeID, t.DiseaseTypeID });

            // Properties
            this.Property(t => t.BodyTypeID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseTypeID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("DiseaseType_BodyType");
            this.Property(t => t.BodyTypeID).HasColumnName("BodyTypeID");
            this.Property(t => t.DiseaseTypeID).HasColumnName("DiseaseTypeID");
        }
    }
}
