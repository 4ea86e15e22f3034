/*
 * Integration tests that call DBService directly and then read results back either through its own
 * methods or through a MediaHDBContext opened on the AppSettings "Conn" string. xUnit builds a new
 * instance for each Fact, so the constructor and Dispose wrap every test in Cleanup. A test
 * usually calls Save to build one linked chain of five rows, then checks searches, link lookups,
 * updates, deletes or rollback against those fixed IDs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Hospital.DAL;
using Hospital.WebService;
using Xunit;

namespace Hospital.Tests
{
    /// <summary>
    /// Calls DBService's web methods against the MariaDB stand-in, with the service's own Web.config.
    /// Every row a test makes has an ID from Base up and is removed before and after each test.
    /// </summary>
    public class DBServiceTests : IDisposable
    {
        /// <summary>
        /// Cleanup deletes every row at or above this ID in the listed tables. For example, Base +
        /// 3 is 900003.
        /// </summary>
        const long Base = 900000;
        readonly DBService service = new DBService();

        /// <summary>
        /// Running Cleanup before the test removes rows that an aborted earlier run left behind.
        /// Without it, Single and Equal assertions could see extra rows.
        /// </summary>
        public DBServiceTests() { Cleanup(); }

        public void Dispose() { Cleanup(); }

        /// <summary>
        /// Opens a new context on each call. Every caller disposes it with using.
        /// </summary>
        static MediaHDBContext Db() { return new MediaHDBContext(ConfigurationManager.AppSettings["Conn"]); }

        static void Sql(string sql, params object[] args)
        {
            // ExecuteSqlCommand sends the {0} placeholders as parameters. Table and column names
            // joined into the text are not parameters.
            using (var db = Db()) db.Database.ExecuteSqlCommand(sql, args);
        }

        static void Cleanup()
        {
            // Catalogue rows go by their own ID.
            foreach (var table in new[] { "AllType", "BodyType", "DiseaseType", "Medical", "OrganizationType", "Employee", "Emp_Image" })
                Sql("DELETE FROM " + table + " WHERE ID >= {0}", Base);
            // Each entry is a table name followed by its two ID columns, separated by spaces.
            foreach (var link in new[] { "DiseaseType_All AllID DiseaseTypeID", "DiseaseType_BodyType BodyTypeID DiseaseTypeID", "Medical_All MedicalID AllID",
                                         "Medical_Body MedicalID BodyTypeID", "Medical_Disease MedicalID DiseaseTypeID", "Medical_Org MedicalID OrgID" })
            {
                var p = link.Split(' ');
                // A link row goes if either end is a test ID. For example, "Medical_Org MedicalID
                // OrgID" becomes DELETE FROM Medical_Org WHERE MedicalID >= {0} OR OrgID >= {0}.
                Sql("DELETE FROM " + p[0] + " WHERE " + p[1] + " >= {0} OR " + p[2] + " >= {0}", Base);
            }
        }

        /// <summary>
        /// Called with no IDs, this returns an empty list. The save methods treat an empty list as
        /// "leave the links as they are".
        /// </summary>
        static List<long> Ids(params long[] ids) { return ids.ToList(); }

        static Medical NewMedical(long id, string name)
        {
            // Every required string is filled so the row passes the map rules. For id 900001,
            // ICDValue is "V900001" and ICDNamePY is "py900001".
            return new Medical { ID = id, ICDName = name, ICDValue = "V" + id, ICDNamePY = "py" + id, C1 = "1", C2 = "2", C3 = "3", C4 = "4", C5 = "5" };
        }

        static OrganizationType NewOrg(long id, string name)
        {
            return new OrganizationType { ID = id, OrgID = "O" + id, OrgName = name, ParentID = 0, C1 = "1", C2 = "2", C3 = "3", C4 = "4", C5 = "5" };
        }

        /// <summary>
        /// Builds one chain of rows. The disease links to the medical, the population and body rows
        /// link to the disease, and the organization links to the medical. Each save must report
        /// success, or the test stops here.
        /// </summary>
        void Save(long medical, long disease, long all, long body, long org)
        {
            Assert.True(service.SaveMedical(NewMedical(medical, "Medical" + medical)).FunctionResult);
            Assert.True(service.SaveDiseaseType(new DiseaseType { ID = disease, Name = "Disease" + disease }, Ids(medical)).FunctionResult);
            Assert.True(service.SaveAllType(new AllType { ID = all, Name = "All" + all, Value = "Value" + all }, Ids(disease)).FunctionResult);
            Assert.True(service.SaveBodyType(new BodyType { ID = body, BodyName = "Body" + body, BodyValue = "BV" + body }, Ids(disease)).FunctionResult);
            Assert.True(service.SaveOrganizationType(NewOrg(org, "Org" + org), Ids(medical)).FunctionResult);
        }

        [Fact]
        public void SearchesEachCatalogueByKeyAndListsAllOnEmptyKey()
        {
            // The keys below drop the first letter of the saved text, such as "edical900001" for
            // "Medical900001". This shows that the searches match inside a value, not only at its
            // start.
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);

            Assert.Equal(Ids(Base + 1), service.GetMedicalByKey("edical" + (Base + 1)).Select(m => m.ID));
            // The medical search also matches the ID given as text.
            Assert.Equal(Ids(Base + 1), service.GetMedicalByKey((Base + 1).ToString()).Select(m => m.ID));
            Assert.Equal(Ids(Base + 2), service.GetDiseaseType("isease" + (Base + 2)).Select(d => d.ID));
            Assert.Equal(Ids(Base + 3), service.GetAllTypeByKey("ll" + (Base + 3)).Select(a => a.ID));
            // "V900004" occurs only inside BodyValue "BV900004", so the body search covers
            // BodyValue.
            Assert.Equal(Ids(Base + 4), service.GetBodyType("V" + (Base + 4)).Select(b => b.ID));
            Assert.Equal(Ids(Base + 5), service.GetOrganizationType("rg" + (Base + 5)).Select(o => o.ID));

            // An empty or null key lists every row. Contains is used because rows outside the test
            // range may also exist.
            Assert.Contains(service.GetMedicalByKey(""), m => m.ID == Base + 1);
            Assert.Contains(service.GetDiseaseType(null), d => d.ID == Base + 2);
            Assert.Contains(service.GetAllTypeByKey(""), a => a.ID == Base + 3);
            Assert.Contains(service.GetBodyType(""), b => b.ID == Base + 4);
            Assert.Contains(service.GetOrganizationType(""), o => o.ID == Base + 5);

            // A database error reaches the caller instead of an empty list.
            Sql("RENAME TABLE Medical TO Medical_Hidden");
            try
            {
                Assert.ThrowsAny<Exception>(() => service.GetMedicalByKey(""));
                Assert.ThrowsAny<Exception>(() => service.GetMedicalByDiseaseTypeID((Base + 2).ToString()));
            }
            finally { Sql("RENAME TABLE Medical_Hidden TO Medical"); }
        }

        [Fact]
        public void FollowsLinksBetweenCatalogues()
        {
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);

            // Link lookups take the known ID as a string and return the rows on the other side of
            // the link.
            Assert.Equal(Ids(Base + 1), service.GetMedicalByDiseaseTypeID((Base + 2).ToString()).Select(m => m.ID));
            Assert.Equal(Ids(Base + 2), service.GetDiseaseTypeByAllTypeID((Base + 3).ToString()).Select(d => d.ID));
            Assert.Equal(Ids(Base + 2), service.GetDiseaseTypeByBodyID((Base + 4).ToString()).Select(d => d.ID));
            Assert.Equal(Ids(Base + 1), service.GetMedicalByOrgID((Base + 5).ToString()).Select(m => m.ID));
            Assert.Equal(Ids(Base + 5), service.GetOrgByMedicalID((Base + 1).ToString()).Select(o => o.ID));
        }

        [Fact]
        public void FindsDiseaseTypesForBodyCodeAndPopulationValue()
        {
            // Disease +1 has both the body and the population, +2 only the body, +3 only the population.
            service.SaveDiseaseType(new DiseaseType { ID = Base + 1, Name = "Both" }, Ids());
            service.SaveDiseaseType(new DiseaseType { ID = Base + 2, Name = "BodyOnly" }, Ids());
            service.SaveDiseaseType(new DiseaseType { ID = Base + 3, Name = "AllOnly" }, Ids());
            service.SaveAllType(new AllType { ID = Base + 10, Name = "Male", Value = "M" + Base }, Ids(Base + 1, Base + 3));
            service.SaveBodyType(new BodyType { ID = Base + 20, BodyName = "Head", BodyValue = "H" }, Ids(Base + 1, Base + 2));
            // The body code searched below is the C1 column, set here by SQL after the save.
            Sql("UPDATE BodyType SET C1 = {0} WHERE ID = {1}", "HEAD" + Base, Base + 20);

            // Only disease +1 is linked to both the body whose C1 is "HEAD900000" and the
            // population whose Value is "M900000".
            Assert.Equal(Ids(Base + 1), service.GetDiseaseTypeByWhere("HEAD" + Base, "M" + Base).Select(d => d.ID));
            // No population has Value "F900000", so the result is empty even though the body
            // matches.
            Assert.Empty(service.GetDiseaseTypeByWhere("HEAD" + Base, "F" + Base));
        }

        [Fact]
        public void SavesNewRowsThenUpdatesThemAndReplacesLinksOnlyWhenGiven()
        {
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);

            // Reusing an existing ID makes SaveMedical update the row instead of inserting a
            // second one.
            var medical = NewMedical(Base + 1, "Renamed");
            medical.ICDValue = "V2";
            medical.ICDNamePY = "py2";
            medical.C5 = "c5";
            Assert.True(service.SaveMedical(medical).FunctionResult);
            var saved = service.GetMedicalByKey((Base + 1).ToString()).Single();
            Assert.Equal(new[] { "Renamed", "V2", "py2", "c5" }, new[] { saved.ICDName, saved.ICDValue, saved.ICDNamePY, saved.C5 });

            // An empty link list leaves the links as they were; a new list replaces them.
            var disease = new DiseaseType { ID = Base + 2, Name = "DiseaseRenamed" };
            // The empty list leaves the link to medical +1 in place, as the next lookups confirm.
            Assert.True(service.SaveDiseaseType(disease, Ids()).FunctionResult);
            Assert.Equal("DiseaseRenamed", service.GetDiseaseType((Base + 2).ToString()).Single().Name);
            Assert.Equal(Ids(Base + 1), service.GetMedicalByDiseaseTypeID((Base + 2).ToString()).Select(m => m.ID));
            service.SaveMedical(NewMedical(Base + 6, "Other"));
            // A non-empty list replaces the links, so only medical +6 remains linked.
            Assert.True(service.SaveDiseaseType(disease, Ids(Base + 6)).FunctionResult);
            Assert.Equal(Ids(Base + 6), service.GetMedicalByDiseaseTypeID((Base + 2).ToString()).Select(m => m.ID));

            // Disease +7 serves as the new link target for the population and body updates below.
            service.SaveDiseaseType(new DiseaseType { ID = Base + 7, Name = "Second" }, Ids());
            var all = new AllType { ID = Base + 3, Name = "AllRenamed", Value = "Value2" };
            Assert.True(service.SaveAllType(all, Ids()).FunctionResult);
            Assert.Equal("Value2", service.GetAllTypeByKey("AllRenamed").Single().Value);
            Assert.Equal(Ids(Base + 2), service.GetDiseaseTypeByAllTypeID((Base + 3).ToString()).Select(d => d.ID));
            Assert.True(service.SaveAllType(all, Ids(Base + 7)).FunctionResult);
            Assert.Equal(Ids(Base + 7), service.GetDiseaseTypeByAllTypeID((Base + 3).ToString()).Select(d => d.ID));

            // ParentID 42 checks that an update copies ParentID along with the names.
            var body = new BodyType { ID = Base + 4, BodyName = "BodyRenamed", BodyValue = "BV2", ParentID = 42 };
            Assert.True(service.SaveBodyType(body, Ids()).FunctionResult);
            var savedBody = service.GetBodyType("BodyRenamed").Single();
            Assert.Equal("BV2", savedBody.BodyValue);
            Assert.Equal(42, savedBody.ParentID);
            Assert.Equal(Ids(Base + 2), service.GetDiseaseTypeByBodyID((Base + 4).ToString()).Select(d => d.ID));
            Assert.True(service.SaveBodyType(body, Ids(Base + 7)).FunctionResult);
            Assert.Equal(Ids(Base + 7), service.GetDiseaseTypeByBodyID((Base + 4).ToString()).Select(d => d.ID));

            var org = NewOrg(Base + 5, "OrgRenamed");
            org.ParentID = 7;
            Assert.True(service.SaveOrganizationType(org, Ids()).FunctionResult);
            Assert.Equal(7, service.GetOrganizationType("OrgRenamed").Single().ParentID);
            Assert.Equal(Ids(Base + 1), service.GetMedicalByOrgID((Base + 5).ToString()).Select(m => m.ID));
            Assert.True(service.SaveOrganizationType(org, Ids(Base + 6)).FunctionResult);
            Assert.Equal(Ids(Base + 6), service.GetMedicalByOrgID((Base + 5).ToString()).Select(m => m.ID));
        }

        [Fact]
        public void DeletesCatalogueRowsWithTheirLinks()
        {
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);
            service.SaveMedical(NewMedical(Base + 6, "Other"));

            // Each delete takes a list of IDs. The checks below show that a catalogue delete also
            // removes that row's link rows.
            Assert.True(service.DeleteAllTypeByKey(Ids(Base + 3)).FunctionResult);
            Assert.True(service.DeleteBodyTypeByKey(Ids(Base + 4)).FunctionResult);
            Assert.True(service.DeleteDiseaseTypeByKey(Ids(Base + 2)).FunctionResult);
            Assert.True(service.DeleteOrgByKey(Ids(Base + 5)).FunctionResult);
            // Both medicals go in one call, including +6, which has no links.
            Assert.True(service.DeleteMedicalById(Ids(Base + 1, Base + 6)).FunctionResult);

            using (var db = Db())
            {
                // Each check covers the row table and the link table for the same side.
                Assert.False(db.AllTypes.Any(a => a.ID >= Base) || db.DiseaseType_All.Any(l => l.AllID >= Base));
                Assert.False(db.BodyTypes.Any(b => b.ID >= Base) || db.DiseaseType_BodyType.Any(l => l.BodyTypeID >= Base));
                Assert.False(db.DiseaseTypes.Any(d => d.ID >= Base) || db.Medical_Disease.Any(l => l.DiseaseTypeID >= Base));
                Assert.False(db.OrganizationTypes.Any(o => o.ID >= Base) || db.Medical_Org.Any(l => l.OrgID >= Base));
                Assert.False(db.Medicals.Any(m => m.ID >= Base));
            }
        }

        [Fact]
        public void DeletesLinkRowsOnly()
        {
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);

            // The first two calls name the disease side of their link tables and the last two the
            // medical side.
            Assert.True(service.DeleteDiseaseType_AllByKey(Ids(Base + 2)).FunctionResult);
            Assert.True(service.DeleteDiseaseType_BodyTypeByKey(Ids(Base + 2)).FunctionResult);
            Assert.True(service.DeleteMedical_DiseaseByKey(Ids(Base + 1)).FunctionResult);
            Assert.True(service.DeleteMedical_OrgByKey(Ids(Base + 1)).FunctionResult);

            Assert.Empty(service.GetDiseaseTypeByAllTypeID((Base + 3).ToString()));
            Assert.Empty(service.GetDiseaseTypeByBodyID((Base + 4).ToString()));
            Assert.Empty(service.GetMedicalByDiseaseTypeID((Base + 2).ToString()));
            Assert.Empty(service.GetOrgByMedicalID((Base + 1).ToString()));
            using (var db = Db())
            {
                // Only link rows were removed, so all five catalogue rows must still exist.
                Assert.True(db.Medicals.Any(x => x.ID == Base + 1) && db.DiseaseTypes.Any(x => x.ID == Base + 2) && db.AllTypes.Any(x => x.ID == Base + 3)
                    && db.BodyTypes.Any(x => x.ID == Base + 4) && db.OrganizationTypes.Any(x => x.ID == Base + 5));
            }
        }

        [Fact]
        public void FailedSaveRollsBackAndReportsTheError()
        {
            var org = NewOrg(Base + 5, "NoC1");
            // A null C1 is rejected on save. The result reports failure with HasError, and no row
            // is stored.
            org.C1 = null;
            var result = service.SaveOrganizationType(org, Ids());
            Assert.False(result.FunctionResult);
            Assert.True(result.HasError);
            Assert.Empty(service.GetOrganizationType("NoC1"));

            // The second link repeats the first, so the insert of the row itself is rolled back too.
            service.SaveDiseaseType(new DiseaseType { ID = Base + 2, Name = "Disease" }, Ids());
            result = service.SaveAllType(new AllType { ID = Base + 3, Name = "Twice", Value = "T" }, Ids(Base + 2, Base + 2));
            Assert.False(result.FunctionResult);
            // Exception carries non-empty error text when the save fails.
            Assert.NotEmpty(result.Exception);
            Assert.Empty(service.GetAllTypeByKey("Twice"));
            // Neither the row nor its first link survives the failed save.
            Assert.Empty(service.GetDiseaseTypeByAllTypeID((Base + 3).ToString()));
        }

        [Fact]
        public void ContextReadsEveryTableAndView()
        {
            Save(Base + 1, Base + 2, Base + 3, Base + 4, Base + 5);
            // Save never writes Medical_All or Medical_Body, so these links are inserted directly.
            Sql("INSERT INTO Medical_All (MedicalID, AllID) VALUES ({0}, {1})", Base + 1, Base + 3);
            Sql("INSERT INTO Medical_Body (MedicalID, BodyTypeID) VALUES ({0}, {1})", Base + 1, Base + 4);
            // Employee and Emp_Image get only an ID. Their other columns keep the database
            // defaults.
            Sql("INSERT INTO Employee (ID) VALUES ({0})", Base + 6);
            Sql("INSERT INTO Emp_Image (ID) VALUES ({0})", Base + 7);

            using (var db = Db())
            {
                Assert.Equal("Medical" + (Base + 1), db.Medicals.Single(x => x.ID == Base + 1).ICDName);
                Assert.Equal("Disease" + (Base + 2), db.DiseaseTypes.Single(x => x.ID == Base + 2).Name);
                Assert.Equal("Value" + (Base + 3), db.AllTypes.Single(x => x.ID == Base + 3).Value);
                Assert.Equal("BV" + (Base + 4), db.BodyTypes.Single(x => x.ID == Base + 4).BodyValue);
                Assert.Equal("O" + (Base + 5), db.OrganizationTypes.Single(x => x.ID == Base + 5).OrgID);
                // Single with ID >= Base works because exactly one test row exists in each of
                // these tables.
                Assert.Equal(Base + 6, db.Employees.Single(x => x.ID >= Base).ID);
                Assert.Equal(Base + 7, db.Emp_Image.Single(x => x.ID >= Base).ID);
                Assert.Equal(Base + 3, db.Medical_All.Single(x => x.MedicalID == Base + 1).AllID);
                Assert.Equal(Base + 4, db.Medical_Body.Single(x => x.MedicalID == Base + 1).BodyTypeID);
                Assert.Equal(Base + 2, db.Medical_Disease.Single(x => x.MedicalID == Base + 1).DiseaseTypeID);
                Assert.Equal(Base + 5, db.Medical_Org.Single(x => x.MedicalID == Base + 1).OrgID);
                Assert.Equal(Base + 2, db.DiseaseType_All.Single(x => x.AllID == Base + 3).DiseaseTypeID);
                Assert.Equal(Base + 2, db.DiseaseType_BodyType.Single(x => x.BodyTypeID == Base + 4).DiseaseTypeID);
                // The views join a disease to its linked rows. For disease 900002, vw_All_Disease
                // carries AllType_Name "All900003" through the DiseaseType_All link made in Save.
                Assert.Equal("All" + (Base + 3), db.vw_All_Disease.Single(x => x.DiseaseType_ID == Base + 2).AllType_Name);
                Assert.Equal("Body" + (Base + 4), db.vw_Body_Disease.Single(x => x.DiseaseType_ID == Base + 2).BodyType_BodyName);
                Assert.Equal("py" + (Base + 1), db.vw_Medical_Disease.Single(x => x.DiseaseType_ID == Base + 2).Medical_ICDNamePY);
            }
        }
    }
}
