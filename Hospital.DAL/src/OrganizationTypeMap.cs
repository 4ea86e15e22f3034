/*
 * Maps OrganizationType onto the OrganizationType table with ID as a key the caller supplies, not
 * one the database generates. OrgID, OrgName and C1 to C5 are required, and most strings have
 * length caps. EF validation checks these rules on SaveChanges, so a null or over-long value fails
 * before any SQL is sent; for example, a 201-character OrgName is rejected. ParentID gets no rules
 * here.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    public class OrganizationTypeMap : EntityTypeConfiguration<OrganizationType>
    {
        public OrganizationTypeMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // HasMaxLength sets both the validation limit and the column size EF assumes for
            // parameters.
            this.Property(t => t.OrgID)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.OrgName)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(t => t.C1)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.C2)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.C3)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.C4)
                .IsRequired()
                .HasMaxLength(100);

            // C5 is required but has no length cap, unlike C1 to C4.
            this.Property(t => t.C5)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("OrganizationType");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.OrgID).HasColumnName("OrgID");
            this.Property(t => t.OrgName).HasColumnName("OrgName");
            // ParentID follows conventions, so whether it may be null depends only on its CLR
            // type.
            this.Property(t => t.ParentID).HasColumnName("ParentID");
            this.Property(t => t.C1).HasColumnName("C1");
            this.Property(t => t.C2).HasColumnName("C2");
            this.Property(t => t.C3).HasColumnName("C3");
            this.Property(t => t.C4).HasColumnName("C4");
            this.Property(t => t.C5).HasColumnName("C5");
        }
    }
}
