/*
 * Maps Medical_Disease as a link between a MedicalID and a DiseaseTypeID. The pair is the
 * composite key, so each pairing can exist only once. Neither column is generated by the database,
 * so callers must set both values before inserting; 0 is stored as given.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    public class Medical_DiseaseMap : EntityTypeConfiguration<Medical_Disease>
    {
        public Medical_DiseaseMap()
        {
            // Primary Key
            this.HasKey(t => new { t.MedicalID, t.DiseaseTypeID });

            // Properties
            this.Property(t => t.MedicalID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseTypeID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Table & Column Mappings
            this.ToTable("Medical_Disease");
            this.Property(t => t.MedicalID).HasColumnName("MedicalID");
            this.Property(t => t.DiseaseTypeID).HasColumnName("DiseaseTypeID");
        }
    }
}
