/*
 * Serves the hospital's reference data as ASMX web methods: conditions (Medical), combined
 * categories (AllType), disease categories, body-part categories and departments. Each call builds
 * its own MediaHDBContext from the "Conn" app setting and disposes it before returning. Lookups
 * either load a whole table or filter it by a substring key. Relation lookups run raw SQL that
 * joins a main table to a link table by an ID. Saves upsert one row by its ID and, when given
 * related IDs, replace that row's links inside one transaction, while deletes remove rows by ID
 * lists in one transaction. Lookups log and rethrow errors; saves and deletes report failure in an
 * OutResultBool instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Configuration;
using Hospital.DAL;
using Hospital.Lib;
using System.Data.Entity;
namespace Hospital.WebService
{
    /// <summary>
    /// No field holds a context, transaction or cached data, so nothing carries over between calls
    /// except configuration. Every web method stands alone and can be called in any order.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class DBService : System.Web.Services.WebService
    {
        /// <summary>
        /// Read from AppSettings on every access and never cached, so the next call picks up a
        /// changed "Conn" value. If the key is missing, null is what reaches the MediaHDBContext
        /// constructor.
        /// </summary>
        static string connstring { get { return ConfigurationManager.AppSettings["Conn"]; } }

        #region 获取基本数据的方法
        /// <summary>
        /// 获取病症库数据
        /// </summary>
        [WebMethod(Description = "获取病症库数据")]
        public List<Medical> GetMedicalByKey(string key)
        {
            List<Medical> result = new List<Medical>();
            try
            {
                // The context is disposed when this block ends, so the query must be turned into a
                // list with ToList inside it. Returning the unexecuted query would leave it to be
                // enumerated after disposal.
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // A null or empty key means no filter, and the whole Medicals table is loaded
                    // and returned, so the response grows with the table.
                    if (string.IsNullOrEmpty(key))
                        result = db.Medicals.ToList();
                    else
                    {
                        // A row matches when the key is a substring of ICDName, ICDValue,
                        // ICDNamePY or the text of its ID. For example, key "12" matches IDs 12,
                        // 112 and 120 as well as any name containing "12". The query only runs
                        // when ToList is called below.
                        var list = db.Medicals.Where(p => p.ICDName.Contains(key) || p.ICDValue.Contains(key) || p.ICDNamePY.Contains(key) || p.ID.ToString().Contains(key));
                        if (list == null)
                            result = new List<Medical>();
                        else
                            result = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is logged first. The bare
                // throw then rethrows the same exception with its original trace, so the caller
                // sees the error rather than an empty list.
                NTrace.LogError(ex.ToString());
                throw;
            }
            // Reached only on success, because every failure leaves through the rethrow above.
            return result;
        }

        /// <summary>
        /// 获取综合分类
        /// </summary>
        [WebMethod(Description = "获取综合分类")]
        public List<AllType> GetAllTypeByKey(string key)
        {
            List<AllType> result = new List<AllType>();
            try
            {
                // Same pattern as GetMedicalByKey: one context per call, and the list is built
                // before disposal.
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    if (string.IsNullOrEmpty(key))
                        result = db.AllTypes.ToList();
                    else
                    {
                        // Only Name and the text of ID are searched. A key found only in Value
                        // returns nothing.
                        var list = db.AllTypes.Where(p => p.Name.Contains(key) || p.ID.ToString().Contains(key));
                        if (list == null)
                            result = new List<AllType>();
                        else
                            result = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so a database failure never comes back as an empty list.
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 获取疾病分类
        /// </summary>
        [WebMethod(Description = "获取疾病分类")]
        public List<DiseaseType> GetDiseaseType(string key)
        {
            List<DiseaseType> result = new List<DiseaseType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // An empty or null key returns every disease category.
                    if (string.IsNullOrEmpty(key))
                        result = db.DiseaseTypes.ToList();
                    else
                    {
                        // Name and the ID text are searched. Key "3" returns every category whose
                        // ID contains the digit 3, such as 3, 13 and 30, along with any name
                        // containing "3".
                        var list = db.DiseaseTypes.Where(p => p.Name.Contains(key) || p.ID.ToString().Contains(key));
                        if (list == null)
                            result = new List<DiseaseType>();
                        else
                            result = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 获取部位分类
        /// </summary>
        [WebMethod(Description = "获取部位分类")]
        public List<BodyType> GetBodyType(string key)
        {
            List<BodyType> result = new List<BodyType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // An empty or null key returns every body part, including all ParentID levels,
                    // since no hierarchy filter is applied.
                    if (string.IsNullOrEmpty(key))
                        result = db.BodyTypes.ToList();
                    else
                    {
                        // BodyName, BodyValue and the ID text are searched. C1, the column
                        // GetDiseaseTypeByWhere matches as the body code, is not.
                        var list = db.BodyTypes.Where(p => p.BodyName.Contains(key) || p.ID.ToString().Contains(key) || p.BodyValue.Contains(key));
                        if (list == null)
                            result = new List<BodyType>();
                        else
                            result = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 获取科室分类
        /// </summary>
        [WebMethod(Description = "获取科室分类")]
        public List<OrganizationType> GetOrganizationType(string key)
        {
            List<OrganizationType> result = new List<OrganizationType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    if (string.IsNullOrEmpty(key))
                        result = db.OrganizationTypes.ToList();
                    else
                    {
                        // Unlike the other lookups, the numeric ID is not searched. OrgID is a
                        // text column here, so the key is compared with it and with OrgName only.
                        var list = db.OrganizationTypes.Where(p => p.OrgID.Contains(key) || p.OrgName.Contains(key));
                        if (list == null)
                            result = new List<OrganizationType>();
                        else
                            result = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }
        #endregion



        #region 前端录入页面需要的方法

        #region 查询方法

        /// <summary>
        /// 根据疾病分类ID查询病症
        /// </summary>
        [WebMethod(Description = "根据疾病分类ID查询病症")]
        public List<Medical> GetMedicalByDiseaseTypeID(string DiseaseTypeID)
        {
            List<Medical> result = new List<Medical>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // SqlQuery sends {0} as a database parameter, so DiseaseTypeID is not pasted
                    // into the SQL text. The WHERE tests a column of the LEFT JOINed table, so
                    // Medical rows with no link row drop out and only linked conditions are
                    // returned. There is no DISTINCT, so a condition linked twice to the same
                    // category appears twice.
                    string sql = "SELECT a.* FROM Medical a LEFT JOIN Medical_Disease b ON a.ID=b.MedicalID WHERE b.DiseaseTypeID={0}";
                    // SqlQuery is deferred and only runs at ToList below, which has to stay inside
                    // the using block. Result columns fill Medical properties by name, which is
                    // why the SQL selects a.* only.
                    var list = db.Database.SqlQuery<Medical>(sql, DiseaseTypeID);
                    if (list == null)
                        result = new List<Medical>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 根据综合分类ID查询疾病分类
        /// </summary>
        [WebMethod(Description = "根据综合分类ID查询疾病分类")]
        public List<DiseaseType> GetDiseaseTypeByAllTypeID(string AllTypeID)
        {
            List<DiseaseType> result = new List<DiseaseType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // Reads the DiseaseType_All rows that SaveAllType writes. Their AllID column
                    // holds the AllType row's ID, so callers pass that ID, not AllType.Value.
                    string sql = "SELECT a.* FROM DiseaseType a LEFT JOIN DiseaseType_All b ON a.ID=b.DiseaseTypeID WHERE b.AllID={0}";
                    var list = db.Database.SqlQuery<DiseaseType>(sql, AllTypeID);
                    if (list == null)
                        result = new List<DiseaseType>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 根据部位分类ID查询疾病分类
        /// </summary>
        [WebMethod(Description = "根据部位分类ID查询疾病分类")]
        public List<DiseaseType> GetDiseaseTypeByBodyID(string BodyID)
        {
            List<DiseaseType> result = new List<DiseaseType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // Reads the DiseaseType_BodyType rows that SaveBodyType writes. Their
                    // BodyTypeID holds the BodyType row's ID, so callers pass that ID, not a body
                    // code.
                    string sql = "SELECT a.* FROM DiseaseType a LEFT JOIN DiseaseType_BodyType b ON a.ID=b.DiseaseTypeID WHERE b.BodyTypeID={0}";
                    var list = db.Database.SqlQuery<DiseaseType>(sql, BodyID);
                    if (list == null)
                        result = new List<DiseaseType>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 根据部位，综合分类查询病症 bodyCode为部位编码，AllTypeID为男，女，幼儿编码
        /// </summary>
        [WebMethod(Description = "根据部位，综合分类查询病症 bodyCode为部位编码，AllTypeID为男，女，幼儿编码")]
        public List<DiseaseType> GetDiseaseTypeByWhere(string bodyCode, string AllTypeID)
        {
            List<DiseaseType> result = new List<DiseaseType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {

                    // Joins each disease category to its combined categories and its body parts.
                    // It keeps those whose AllType.Value equals the first argument and whose
                    // BodyType.C1 equals the second. DISTINCT removes repeats from the two joins:
                    // a category linked to two body parts with the same C1 would otherwise come
                    // back twice.
                    string sql = @"SELECT distinct a.* FROM DiseaseType  a
                                                    LEFT JOIN DiseaseType_All  b ON a.ID=b.DiseaseTypeID
                                                    LEFT JOIN DiseaseType_BodyType c ON a.ID=c.DiseaseTypeID
                                                    LEFT JOIN AllType d ON b.AllID=d.ID
                                                    LEFT JOIN BodyType e ON c.BodyTypeID=e.ID
                                                    WHERE d.Value={0} AND
                                                    e.C1={1}";
                    // Arguments follow placeholder order: AllTypeID fills {0} and bodyCode fills
                    // {1}. This is the reverse of the method's parameter order, and swapping them
                    // here would compare each code with the wrong column.
                    var list = db.Database.SqlQuery<DiseaseType>(sql, AllTypeID, bodyCode);
                    if (list == null)
                        result = new List<DiseaseType>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 根据科室ID查询病症
        /// </summary>
        [WebMethod(Description = "根据科室ID查询病症")]
        public List<Medical> GetMedicalByOrgID(string OrgID)
        {
            List<Medical> result = new List<Medical>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // Medical_Org.OrgID holds the OrganizationType row's numeric ID, as
                    // SaveOrganizationType writes it, not the OrgID text column. Callers must
                    // therefore pass that ID.
                    string sql = "SELECT a.* FROM Medical a LEFT JOIN Medical_Org b ON a.ID=b.MedicalID WHERE b.OrgID={0}";
                    var list = db.Database.SqlQuery<Medical>(sql, OrgID);
                    if (list == null)
                        result = new List<Medical>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }

        /// <summary>
        /// 根据病症ID查询挂号科室
        /// </summary>
        [WebMethod(Description = "根据病症ID查询挂号科室")]
        public List<OrganizationType> GetOrgByMedicalID(string MedicalID)
        {
            List<OrganizationType> result = new List<OrganizationType>();
            try
            {
                using (MediaHDBContext db = new MediaHDBContext(connstring))
                {
                    // The reverse of GetMedicalByOrgID: a.ID is joined to Medical_Org.OrgID, which
                    // agrees that the link stores OrganizationType.ID.
                    string sql = @"SELECT a.* FROM OrganizationType a
                            LEFT JOIN Medical_Org b ON a.ID=b.OrgID
                            WHERE b.MedicalID={0}";
                    var list = db.Database.SqlQuery<OrganizationType>(sql, MedicalID);
                    if (list == null)
                        result = new List<OrganizationType>();
                    else
                        result = list.ToList();
                }
            }
            catch (Exception ex)
            {
                NTrace.LogError(ex.ToString());
                throw;
            }
            return result;
        }
        #endregion

        #region 保存方法

        /// <summary>
        /// 保存综合分类
        /// </summary>
        [WebMethod(Description = "保存综合分类")]
        public OutResultBool SaveAllType(AllType model, List<long> modelsList)
        {
            OutResultBool result = new OutResultBool();
            // The context and transaction are created outside the try. If either constructor or
            // BeginTransaction throws, the exception leaves the method instead of becoming a
            // failure result.
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                // Every statement below runs in this transaction, so the row upsert and the link
                // rewrite either both take effect or neither does.
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Whether a row with this ID exists decides between UPDATE and INSERT. In
                        // both cases the caller supplies the ID, so a new row gets whatever ID the
                        // caller chose.
                        var query = db.AllTypes.Where(p => p.ID == model.ID);
                        var count = query.Count();
                        String sqlstr = "";
                        object[] sqlParams;
                        if (count > 0)
                        {
                            // C1 to C5 are overwritten with a single space on every update, so any
                            // values held there are lost.
                            sqlstr = "UPDATE dbo.AllType SET Name = {0},Value = {1},C1 = ' ',C2 = ' ', C3 = ' ',C4 = ' ',C5 = ' ' where ID={2}";
                            // Position in the array gives the placeholder number: Name is {0},
                            // Value {1}, ID {2}. ExecuteSqlCommand sends them as parameters.
                            sqlParams = new object[] { Convert.ToString(model.Name), Convert.ToString(model.Value), model.ID };
                        }
                        else
                        {
                            // The insert also writes single spaces into C1 to C5, so a new and an
                            // updated AllType row end up the same.
                            sqlstr = "INSERT INTO dbo.AllType(ID,Name,Value, C1,C2,C3,C4,C5)VALUES ({0},{1},{2},' ',' ',' ',' ',' ')";
                            sqlParams = new object[] { model.ID, Convert.ToString(model.Name), Convert.ToString(model.Value) };
                        }
                        db.Database.ExecuteSqlCommand(sqlstr, sqlParams);
                        // An empty list leaves existing links untouched rather than clearing them.
                        // A null list throws here, and the catch turns that into a rolled-back
                        // failure result.
                        if (modelsList.Count > 0)
                        {
                            //删除原有数据
                            string sqlstr1 = string.Format(" delete from DiseaseType_All where AllID={0} ", model.ID);
                            // Old links for this AllType are deleted before the new ones are
                            // inserted, so after commit the link set equals modelsList. Each ID is
                            // written into the SQL text as a long.
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            for (int i = 0; i < modelsList.Count; i++)
                            {
                                // One row is inserted per list entry, in list order. A repeated ID
                                // gives a repeated link row, unless a table constraint rejects it,
                                // in which case the whole save rolls back.
                                string sqlstr2 = string.Format(" insert into DiseaseType_All( AllID,DiseaseTypeID) values ( {0} , {1} ) ", model.ID, modelsList[i]);
                                db.Database.ExecuteSqlCommand(sqlstr2);
                            }
                        }

                        // The commit comes only after every statement has succeeded. Message is
                        // set only on success and Exception only on failure.
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        // Undoes everything this call did, including the upsert. Nothing is logged
                        // and nothing is rethrown, so callers must check FunctionResult; Exception
                        // holds only the message text, without a stack trace.
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 保存部位分类
        /// </summary>
        [WebMethod(Description = "保存部位分类")]
        public OutResultBool SaveBodyType(BodyType model, List<long> modelsList)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Same upsert rule as SaveAllType, keyed by the BodyType row's
                        // caller-supplied ID.
                        var query = db.BodyTypes.Where(p => p.ID == model.ID);
                        var count = query.Count();
                        String sqlstr = "";
                        object[] sqlParams;
                        if (count > 0)
                        {
                            // The UPDATE blanks C2 to C5 but leaves C1 as it is, and C1 is the
                            // body code GetDiseaseTypeByWhere filters on. Placeholders are out of
                            // order: ID is {2} and ParentID {3}, matching array positions 2 and 3.
                            sqlstr = "UPDATE dbo.BodyType SET BodyName = {0},BodyValue = {1},C2 = ' ', C3 = ' ',C4 = ' ',C5 = ' ' ,ParentID={3} where ID={2}";
                            sqlParams = new object[] { Convert.ToString(model.BodyName), Convert.ToString(model.BodyValue), model.ID, model.ParentID };
                        }
                        else
                        {
                            // The INSERT writes a single space into C1 as well as C2 to C5, so a
                            // newly inserted body part holds no body code in C1.
                            sqlstr = "INSERT INTO dbo.BodyType(ID,BodyName,BodyValue, C1,C2,C3,C4,C5,ParentID)VALUES ({0},{1},{2},' ',' ',' ',' ',' ',{3})";
                            sqlParams = new object[] { model.ID, Convert.ToString(model.BodyName), Convert.ToString(model.BodyValue), model.ParentID };
                        }
                        db.Database.ExecuteSqlCommand(sqlstr, sqlParams);
                        if (modelsList.Count > 0)
                        {
                            //删除原有数据
                            string sqlstr1 = string.Format(" delete from DiseaseType_BodyType where BodyTypeID={0} ", model.ID);
                            // Links are keyed by BodyTypeID, the body part's own ID, which
                            // GetDiseaseTypeByBodyID and GetDiseaseTypeByWhere join on.
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            for (int i = 0; i < modelsList.Count; i++)
                            {
                                // The body part ID comes first and the disease category ID second,
                                // matching the column list. A repeated entry in modelsList inserts
                                // a repeated link.
                                string sqlstr2 = string.Format(" insert into DiseaseType_BodyType( BodyTypeID,DiseaseTypeID) values ( {0} , {1} ) ", model.ID, modelsList[i]);
                                db.Database.ExecuteSqlCommand(sqlstr2);
                            }
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failure in the upsert or in any link insert rolls back the whole save,
                        // including the delete of the old links.
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 保存疾病分类
        /// </summary>
        [WebMethod(Description = "保存疾病分类")]
        public OutResultBool SaveDiseaseType(DiseaseType model, List<long> modelsList)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Same upsert rule, keyed by the disease category's caller-supplied ID.
                        var query = db.DiseaseTypes.Where(p => p.ID == model.ID);
                        var count = query.Count();
                        String sqlstr = "";
                        object[] sqlParams;
                        if (count > 0)
                        {
                            // Only Name is written, and C1 to C5 are blanked. ID is {1}.
                            sqlstr = "UPDATE dbo.DiseaseType SET Name = {0},C1 = ' ',C2 = ' ', C3 = ' ',C4 = ' ',C5 = ' ' where ID={1}";
                            sqlParams = new object[] { Convert.ToString(model.Name), model.ID };
                        }
                        else
                        {
                            sqlstr = "INSERT INTO dbo.DiseaseType(ID,Name,C1,C2,C3,C4,C5)VALUES ({0},{1},' ',' ',' ',' ',' ')";
                            sqlParams = new object[] { model.ID, Convert.ToString(model.Name) };
                        }
                        db.Database.ExecuteSqlCommand(sqlstr, sqlParams);
                        if (modelsList.Count > 0)
                        {
                            //删除原有数据
                            string sqlstr1 = string.Format(" delete from Medical_Disease where DiseaseTypeID={0} ", model.ID);
                            // This rewrites the conditions linked to the category in
                            // Medical_Disease. The category's combined-category and body-part
                            // links are not touched here; SaveAllType and SaveBodyType rewrite
                            // them from the other side.
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            for (int i = 0; i < modelsList.Count; i++)
                            {
                                // DiseaseTypeID comes first and MedicalID second.
                                // GetMedicalByDiseaseTypeID reads these rows.
                                string sqlstr2 = string.Format("insert into Medical_Disease( DiseaseTypeID,MedicalID) values ( {0} , {1} ) ", model.ID, modelsList[i]);
                                db.Database.ExecuteSqlCommand(sqlstr2);
                            }
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failed save keeps the category's previous Medical_Disease links,
                        // because their delete is rolled back too.
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 保存科室
        /// </summary>
        [WebMethod(Description = "保存科室")]
        public OutResultBool SaveOrganizationType(OrganizationType model, List<long> modelsList)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        var query = db.OrganizationTypes.Where(p => p.ID == model.ID);
                        var count = query.Count();
                        String sqlstr = "";
                        object[] sqlParams;
                        if (count > 0)
                        {
                            // Unlike the other category saves, C1 to C5 are taken from the model
                            // instead of being blanked. ID is {7} and ParentID {8}, matching array
                            // positions 7 and 8.
                            sqlstr = "UPDATE dbo.OrganizationType SET OrgID = {0},OrgName = {1},C1 = {2},C2 = {3}, C3 = {4},C4 = {5},C5 = {6} ,ParentID={8} where ID={7}";
                            // ID and ParentID are passed as they are, without Convert.ToString, so
                            // they reach the database as their own types.
                            sqlParams = new object[] { Convert.ToString(model.OrgID), Convert.ToString(model.OrgName), Convert.ToString(model.C1), Convert.ToString(model.C2), Convert.ToString(model.C3), Convert.ToString(model.C4), Convert.ToString(model.C5), model.ID, model.ParentID };
                        }
                        else
                        {
                            sqlstr = "INSERT INTO dbo.OrganizationType(ID,OrgID,OrgName, C1,C2,C3,C4,C5,ParentID)VALUES ({0},{1},{2},{3},{4},{5},{6},{7},{8})";
                            sqlParams = new object[] { model.ID, Convert.ToString(model.OrgID), Convert.ToString(model.OrgName), Convert.ToString(model.C1), Convert.ToString(model.C2), Convert.ToString(model.C3), Convert.ToString(model.C4), Convert.ToString(model.C5), model.ParentID };
                        }
                        db.Database.ExecuteSqlCommand(sqlstr, sqlParams);
                        if (modelsList.Count > 0)
                        {
                            //删除原有数据
                            string sqlstr1 = string.Format(" delete from Medical_Org where OrgID={0} ", model.ID);
                            // Medical_Org rows are matched on this row's numeric ID in their OrgID
                            // column, not on model.OrgID.
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            for (int i = 0; i < modelsList.Count; i++)
                            {
                                // Each condition ID becomes one link row. GetMedicalByOrgID and
                                // GetOrgByMedicalID both read these rows.
                                string sqlstr2 = string.Format(" insert into Medical_Org( OrgID,MedicalID) values ( {0} , {1} ) ", model.ID, modelsList[i]);
                                db.Database.ExecuteSqlCommand(sqlstr2);
                            }
                        }

                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 病症库
        /// </summary>
        [WebMethod(Description = "病症库")]
        public OutResultBool SaveMedical(Medical model)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Same upsert by caller-supplied ID, but a condition takes no link list
                        // here. Its links are written by SaveDiseaseType and SaveOrganizationType.
                        var query = db.Medicals.Where(p => p.ID == model.ID);
                        var count = query.Count();
                        String sqlstr = "";
                        object[] sqlParams;
                        if (count > 0)
                        {
                            // C1 to C5 come from the model. ID is {7} and ICDNamePY {8}, following
                            // array order.
                            sqlstr = "UPDATE dbo.Medical SET ICDName = {0},ICDValue = {1},C1 = {2},C2 = {3}, C3 = {4},C4 = {5},C5 = {6} ,ICDNamePY={8} where ID={7}";
                            sqlParams = new object[] { Convert.ToString(model.ICDName), Convert.ToString(model.ICDValue), Convert.ToString(model.C1), Convert.ToString(model.C2), Convert.ToString(model.C3), Convert.ToString(model.C4), Convert.ToString(model.C5), model.ID, Convert.ToString(model.ICDNamePY) };
                        }
                        else
                        {
                            sqlstr = "INSERT INTO dbo.Medical(ID,ICDName,ICDValue, C1,C2,C3,C4,C5,ICDNamePY)VALUES ({0},{1},{2},{3},{4},{5},{6},{7},{8})";
                            sqlParams = new object[] { model.ID, Convert.ToString(model.ICDName), Convert.ToString(model.ICDValue), Convert.ToString(model.C1), Convert.ToString(model.C2), Convert.ToString(model.C3), Convert.ToString(model.C4), Convert.ToString(model.C5), Convert.ToString(model.ICDNamePY) };
                        }
                        // A single statement, but it still runs in the transaction, so a failure
                        // is reported through the result like the other saves.
                        db.Database.ExecuteSqlCommand(sqlstr, sqlParams);
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }
                }
            }
            return result;
        }
        #endregion

        #region 删除方法

        /// <summary>
        /// 删除病症库
        /// </summary>
        [WebMethod(Description = "删除病症库")]
        public OutResultBool DeleteMedicalById(List<long> MedicalID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Each ID gets its own DELETE. IDs that match no row delete nothing and
                        // still count as success. An empty list commits an empty transaction and
                        // reports success.
                        for (int i = 0; i < MedicalID.Count; i++)
                        {
                            // Only Medical rows are removed. Their links in Medical_Disease and
                            // Medical_Org remain unless DeleteMedical_DiseaseByKey and
                            // DeleteMedical_OrgByKey are also called.
                            string sqlstr1 = string.Format(" delete from Medical where ID={0} ", MedicalID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        // A failing statement undoes the deletes already run for earlier IDs in
                        // the list, so the batch is all or nothing.
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除综合分类表
        /// </summary>
        [WebMethod(Description = "删除综合分类表")]
        public OutResultBool DeleteAllTypeByKey(List<long> allID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < allID.Count; i++)
                        {
                            // Link rows are deleted before the AllType row itself. If the link
                            // table references AllType by key, deleting the main row is then not
                            // blocked.
                            string sqlstr1 = string.Format(" delete from DiseaseType_All where AllID={0} ", allID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            // Runs once per ID, after that ID's links are gone.
                            string sqlstr2 = string.Format(" delete from AllType where ID={0} ", allID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr2);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除部位分类综合表
        /// </summary>
        [WebMethod(Description = "删除部位分类综合表")]
        public OutResultBool DeleteBodyTypeByKey(List<long> BodyID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < BodyID.Count; i++)
                        {
                            // Same order for body parts: the DiseaseType_BodyType rows for the ID
                            // first, then the BodyType row. Child body parts whose ParentID points
                            // here are not touched.
                            string sqlstr1 = string.Format(" delete from DiseaseType_BodyType where BodyTypeID={0} ", BodyID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            string sqlstr2 = string.Format(" delete from BodyType where ID={0} ", BodyID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr2);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除疾病分类综合表
        /// </summary>
        [WebMethod(Description = "删除疾病分类综合表")]
        public OutResultBool DeleteDiseaseTypeByKey(List<long> DiseaseTypeID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < DiseaseTypeID.Count; i++)
                        {
                            // Only Medical_Disease links are cleared before the category row goes.
                            // DiseaseType_All and DiseaseType_BodyType rows pointing at this
                            // category stay unless DeleteDiseaseType_AllByKey and
                            // DeleteDiseaseType_BodyTypeByKey are also called.
                            string sqlstr1 = string.Format(" delete from Medical_Disease where DiseaseTypeID={0} ", DiseaseTypeID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            string sqlstr2 = string.Format(" delete from DiseaseType where ID={0} ", DiseaseTypeID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr2);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除科室表
        /// </summary>
        [WebMethod(Description = "删除科室表")]
        public OutResultBool DeleteOrgByKey(List<long> OrgID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < OrgID.Count; i++)
                        {
                            // Medical_Org.OrgID is matched against the department's numeric ID, in
                            // line with how SaveOrganizationType writes it.
                            string sqlstr1 = string.Format(" delete from Medical_Org where OrgID={0} ", OrgID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                            // Departments whose ParentID points at a deleted row are left as they
                            // are.
                            string sqlstr2 = string.Format(" delete from OrganizationType where ID={0} ", OrgID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr2);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 删除综合与疾病分类关系表
        /// </summary>
        [WebMethod(Description = "删除综合与疾病分类关系表")]
        public OutResultBool DeleteDiseaseType_AllByKey(List<long> DiseaseTypeID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < DiseaseTypeID.Count; i++)
                        {
                            // Keyed by DiseaseTypeID, the opposite side from SaveAllType's rewrite
                            // by AllID. This removes a disease category from every combined
                            // category at once.
                            string sqlstr1 = string.Format(" delete from DiseaseType_All where DiseaseTypeID={0} ", DiseaseTypeID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除部位与疾病分类关系表
        /// </summary>
        [WebMethod(Description = "删除部位与疾病分类关系表")]
        public OutResultBool DeleteDiseaseType_BodyTypeByKey(List<long> DiseaseTypeID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < DiseaseTypeID.Count; i++)
                        {
                            // Likewise removes each given disease category from every body part,
                            // while the DiseaseType and BodyType rows stay.
                            string sqlstr1 = string.Format(" delete from DiseaseType_BodyType where DiseaseTypeID={0} ", DiseaseTypeID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除疾病分类与病症关系表
        /// </summary>
        [WebMethod(Description = "删除疾病分类与病症关系表")]
        public OutResultBool DeleteMedical_DiseaseByKey(List<long> MedicalID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < MedicalID.Count; i++)
                        {
                            // Removes each given condition from every disease category. The
                            // Medical rows themselves stay.
                            string sqlstr1 = string.Format(" delete from Medical_Disease where MedicalID={0} ", MedicalID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 删除科室表与病症关系表
        /// </summary>
        [WebMethod(Description = "删除科室表与病症关系表")]
        public OutResultBool DeleteMedical_OrgByKey(List<long> MedicalID)
        {
            OutResultBool result = new OutResultBool();
            using (MediaHDBContext db = new MediaHDBContext(connstring))
            {
                using (DbContextTransaction db_transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < MedicalID.Count; i++)
                        {
                            // Removes each given condition from every department. Used together
                            // with DeleteMedicalById, it clears a condition completely.
                            string sqlstr1 = string.Format(" delete from Medical_Org where MedicalID={0} ", MedicalID[i]);
                            db.Database.ExecuteSqlCommand(sqlstr1);
                        }
                        db_transaction.Commit();
                        result.FunctionResult = true;
                        result.Message = "删除成功！";
                    }
                    catch (Exception ex)
                    {
                        db_transaction.Rollback();
                        // Like every delete, a failure is reported only through the result and is
                        // not logged here.
                        result.FunctionResult = false;
                        result.Exception = ex.Message;
                    }

                }
            }
            return result;
        }
        #endregion


        #endregion

    }


}
