/*
 * Tells Entity Framework how AllType maps onto the AllType table: the key, which columns are
 * required and how long they may be, and the column names. The constructor only records rules. The
 * context applies them when it builds its model, so a change here affects every query and save of
 * AllType.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Hospital.DAL
{
    /// <summary>
    /// ID is not database-generated, so each new row needs a caller-chosen ID that no other row
    /// uses.
    /// </summary>
    public class AllTypeMap : EntityTypeConfiguration<AllType>
    {
        public AllTypeMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.ID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Name and Value take up to 200 characters. IsRequired makes a null value fail
            // validation when the change is saved.
            this.Property(t => t.Name)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(t => t.Value)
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

            // C5 is required but gets no length limit, unlike C1 to C4, which are capped at 100.
            this.Property(t => t.C5)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("AllType");
            // Each column name is given explicitly, so renaming a property without changing its
            // string keeps it bound to the same column.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.Value).HasColumnName("Value");
            this.Property(t => t.C1).HasColumnName("C1");
            this.Property(t => t.C2).HasColumnName("C2");
            this.Property(t => t.C3).HasColumnName("C3");
            this.Property(t => t.C4).HasColumnName("C4");
            this.Property(t => t.C5).HasColumnName("C5");
        }
    }
}
