/*
 * Maps vw_Body_Disease rows, each linking a body type, including its parent ID, to a disease type.
 * All six columns form the composite key, so EF treats a row as unique only by the full
 * combination. Identifier columns are marked as not generated by the database, and the name and
 * value strings are required and capped. For example, two rows with the same BodyType_ID but
 * different DiseaseType_ID are separate entities.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    public class vw_Body_DiseaseMap : EntityTypeConfiguration<vw_Body_Disease>
    {
        public vw_Body_DiseaseMap()
        {
            // Primary Key
            this.HasKey(t => new { t.BodyType_ID, t.BodyType_BodyName, t.BodyType_BodyValue, t.BodyType_ParentID, t.DiseaseType_ID, t.DiseaseType_Name });

            // Properties
            this.Property(t => t.BodyType_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.BodyType_BodyName)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.BodyType_BodyValue)
                .IsRequired()
                .HasMaxLength(100);

            // BodyType_ParentID is part of the key, so every row must carry a non-null parent
            // value to be materialized. A null there would break the key.
            this.Property(t => t.BodyType_ParentID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseType_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.DiseaseType_Name)
                .IsRequired()
                .HasMaxLength(200);

            // Table & Column Mappings
            this.ToTable("vw_Body_Disease");
            // Column names match the property names one to one, so renaming a column in the
            // database means changing it here.
            this.Property(t => t.BodyType_ID).HasColumnName("BodyType_ID");
            this.Property(t => t.BodyType_BodyName).HasColumnName("BodyType_BodyName");
            this.Property(t => t.BodyType_BodyValue).HasColumnName("BodyType_BodyValue");
            this.Property(t => t.BodyType_ParentID).HasColumnName("BodyType_ParentID");
            this.Property(t => t.DiseaseType_ID).HasColumnName("DiseaseType_ID");
            this.Property(t => t.DiseaseType_Name).HasColumnName("DiseaseType_Name");
        }
    }
}
