/*
 * Maps vw_All_Disease rows, each pairing a disease type with an AllType entry. No single column
 * identifies a row, so every mapped column forms the key, and no value is generated by the
 * database. A change to any key value makes the row a different entity to EF.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    public class vw_All_DiseaseMap : EntityTypeConfiguration<vw_All_Disease>
    {
        /// <summary>
        /// With all five columns in the key, two rows merge in EF's identity map only if every
        /// value matches. Rows sharing DiseaseType_ID but differing in AllType_Value stay distinct.
        /// </summary>
        public vw_All_DiseaseMap()
        {
            // Primary Key
            this.HasKey(t => new { t.DiseaseType_ID, t.DiseaseType_Name, t.AllType_ID, t.AllType_Name, t.AllType_Value });

            // Properties
            this.Property(t => t.DiseaseType_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Key members cannot be null, so IsRequired on the key strings matches what the key
            // already demands.
            this.Property(t => t.DiseaseType_Name)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(t => t.AllType_ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.Property(t => t.AllType_Name)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(t => t.AllType_Value)
                .IsRequired()
                .HasMaxLength(200);

            // Table & Column Mappings
            this.ToTable("vw_All_Disease");
            this.Property(t => t.DiseaseType_ID).HasColumnName("DiseaseType_ID");
            this.Property(t => t.DiseaseType_Name).HasColumnName("DiseaseType_Name");
            this.Property(t => t.AllType_ID).HasColumnName("AllType_ID");
            this.Property(t => t.AllType_Name).HasColumnName("AllType_Name");
            this.Property(t => t.AllType_Value).HasColumnName("AllType_Value");
        }
    }
}
