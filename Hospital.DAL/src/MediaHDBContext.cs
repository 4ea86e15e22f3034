/*
 * Entity Framework 6 context that exposes the hospital database's tables and vw_ objects as
 * DbSets, opened on a connection passed in by the caller. The static constructor turns off
 * database initialization, so EF never creates or alters the schema. OnModelCreating builds the
 * model from one EntityTypeConfiguration per entity, which supplies keys, column names and length
 * limits. EF builds that model once per context type and caches it, so the maps apply to every
 * instance.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Hospital.DAL
{
    public class MediaHDBContext : DbContext
    {
        static MediaHDBContext()
        {
            // Passing null removes the initializer, so the schema must already exist. This runs
            // once per AppDomain, before the first instance is created.
            Database.SetInitializer<MediaHDBContext>(null);
        }

        /// <summary>
        /// conn goes to DbContext unchanged, so it may be either a full connection string or the
        /// name of one in configuration.
        /// </summary>
        public MediaHDBContext(string conn)
            : base(conn)
        {
        }

        public DbSet<AllType> AllTypes { get; set; }
        public DbSet<BodyType> BodyTypes { get; set; }
        public DbSet<DiseaseType> DiseaseTypes { get; set; }
        public DbSet<DiseaseType_All> DiseaseType_All { get; set; }
        public DbSet<DiseaseType_BodyType> DiseaseType_BodyType { get; set; }
        public DbSet<Emp_Image> Emp_Image { get; set; }
        public DbSet<Employee> Employees { get; set; }
        public DbSet<Medical> Medicals { get; set; }
        public DbSet<Medical_All> Medical_All { get; set; }
        public DbSet<Medical_Body> Medical_Body { get; set; }
        public DbSet<Medical_Disease> Medical_Disease { get; set; }
        public DbSet<Medical_Org> Medical_Org { get; set; }
        public DbSet<OrganizationType> OrganizationTypes { get; set; }
        /// <summary>
        /// These three sets are keyed by composite keys over all their columns, set in their maps
        /// below.
        /// </summary>
        public DbSet<vw_All_Disease> vw_All_Disease { get; set; }
        public DbSet<vw_Body_Disease> vw_Body_Disease { get; set; }
        public DbSet<vw_Medical_Disease> vw_Medical_Disease { get; set; }

        /// <summary>
        /// Each Add registers one entity's key, column names and constraints. An entity set without
        /// a map here would fall back to EF conventions.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new AllTypeMap());
            modelBuilder.Configurations.Add(new BodyTypeMap());
            modelBuilder.Configurations.Add(new DiseaseTypeMap());
            modelBuilder.Configurations.Add(new DiseaseType_AllMap());
            modelBuilder.Configurations.Add(new DiseaseType_BodyTypeMap());
            modelBuilder.Configurations.Add(new Emp_ImageMap());
            modelBuilder.Configurations.Add(new EmployeeMap());
            modelBuilder.Configurations.Add(new MedicalMap());
            modelBuilder.Configurations.Add(new Medical_AllMap());
            modelBuilder.Configurations.Add(new Medical_BodyMap());
            modelBuilder.Configurations.Add(new Medical_DiseaseMap());
            modelBuilder.Configurations.Add(new Medical_OrgMap());
            modelBuilder.Configurations.Add(new OrganizationTypeMap());
            modelBuilder.Configurations.Add(new vw_All_DiseaseMap());
            modelBuilder.Configurations.Add(new vw_Body_DiseaseMap());
            modelBuilder.Configurations.Add(new vw_Medical_DiseaseMap());
        }
    }
}
