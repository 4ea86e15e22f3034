/*
 * Maps vw_Medical_Disease rows, each linking a Medical entry's ICD name, value and ICDNamePY to a
 * disease type. All six columns form the composite key, so identity depends on every value
 * together. ID columns are not generated by the database, and the three Medical strings and
 * DiseaseType_Name are required with length caps.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    public class vw_Medical_DiseaseMap : EntityTypeConfiguration<vw_Medical_Disease>
    {
        public vw_Medical_DiseaseMap()
        {
            // Primary Key
            this.HasKey(t => new { t.DiseaseType_ID, t.DiseaseType_Name, t.Medical_ID, t.Medical_ICDName, t.Medical_ICDNamePY, t.Medical_ICDValue });

            // Properties
            this.Property(t => t.DiseaseType_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseType_Name)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(t => t.Medical_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.Medical_ICDName)
                .IsRequired()
                .HasMaxLength(200);

            // Medical_ICDNamePY is capped at 100, while the ICD name and value allow 200. Longer
            // values fail validation if written through this mapping.
            this.Property(t => t.Medical_ICDNamePY)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.Medical_ICDValue)
                .IsRequired()
                .HasMaxLength(200);

            // Table & Column Mappings
            this.ToTable("vw_Medical_Disease");
            // Column names are repeated exactly as the property names.
            this.Property(t => t.DiseaseType_ID).HasColumnName("DiseaseType_ID");
            this.Property(t => t.DiseaseType_Name).HasColumnName("DiseaseType_Name");
            this.Property(t => t.Medical_ID).HasColumnName("Medical_ID");
            this.Property(t => t.Medical_ICDName).HasColumnName("Medical_ICDName");
            this.Property(t => t.Medical_ICDNamePY).HasColumnName("Medical_ICDNamePY");
            this.Property(t => t.Medical_ICDValue).HasColumnName("Medical_ICDValue");
        }
    }
}
