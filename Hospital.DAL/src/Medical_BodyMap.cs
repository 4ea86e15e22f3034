using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    ///  The pair is the whole key, so inserting the same pair twice fails.
    /// </summary>
    public class Medical_BodyMap : EntityTypeConfiguration<Medical_Body>
    {
        public Medical_BodyMap()
        {
            // Primary Key
            this.HasKey(t => new { t.MedicalID, t.BodyTypeID });

            // Properties
            this.Property(t => t.MedicalID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.BodyTypeID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("Medical_Body");
            this.Property(t => t.MedicalID).HasColumnName("MedicalID");
            this.Property(t => t.BodyTypeID).HasColumnName("BodyTypeID");
        }
    }
}
