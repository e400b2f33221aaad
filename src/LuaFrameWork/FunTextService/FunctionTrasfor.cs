/*
 * Keeps the Lua function library in a local SQLite file and answers the editor's queries on it.
 * Every query or update opens its own connection through Open, which first runs the schema script.
 * Parameters are then bound by position as @p0, @p1 and so on, and rows come back as string arrays
 * with NULL turned into an empty string. Function lists share one column layout, and FunctionRows
 * turns the stored 0/1 common mark into "True"/"False" text. Importing takes two steps:
 * ExtractFromLua reads a Lua file into a Category, and SaveToDataBase writes it in one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace FunTextService
{
    /// <summary>
    /// The Lua function library: categories (one per library) and their functions in the local SQLite
    /// store Data\FunctionLibrary.db, created from Data\FunctionLibrary.sql beside it.
    /// Function rows are string[] { morphology, brief description, id, library, "True"/"False" common, category path }.
    /// </summary>
    public class FunctionTrasfor
    {
        /// <summary>
        /// Column list shared by the function queries, so every function row has the same six
        /// positions. The last column is the category path: the Chinese name when it is set and not
        /// empty, else the library name.
        /// </summary>
        private const string FuncColumns = "f.Morphology, f.BriefDes, f.FunctionID, c.Name, f.IsCommon, ifnull(nullif(c.NameZH, ''), c.Name)";
        private readonly string dbFile;
        /// <summary>
        /// Raised only by UpdateFunctionCommon; nothing in this class clears it.
        /// </summary>
        private bool isUpdateFunctionCommon;

        public FunctionTrasfor() : this(Application.StartupPath + "\\Data\\FunctionLibrary.db")
        {
        }

        public FunctionTrasfor(string dbFile)
        {
            this.dbFile = dbFile;
        }

        /// <summary>Set when a function's common mark changed; the caller resets it.</summary>
        public bool IsUpdateFunctionCommon
        {
            get { return isUpdateFunctionCommon; }
            set { isUpdateFunctionCommon = value; }
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile);
            conn.Open();
            // The schema script sits beside the database file and runs on every open, so it must
            // succeed against an existing database as well as create a new one. A missing script
            // makes File.ReadAllText throw.
            string schema = Path.Combine(Path.GetDirectoryName(dbFile), "FunctionLibrary.sql");
            using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(schema), conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        private List<string[]> Query(string sql, params object[] args)
        {
            List<string[]> rows = new List<string[]>();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Parameters are named by position, so args[0] binds to @p0 and args[1] to
                    // @p1. The SQL must use exactly these names.
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string[] row = new string[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            // NULL columns become empty strings, so callers never see null cells.
                            // Other values use their ToString text; an integer 1 becomes "1".
                            row[i] = reader.IsDBNull(i) ? string.Empty : reader.GetValue(i).ToString();
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private int Execute(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The common mark is stored as 0/1 and handed out as "True"/"False".</summary>
        private static List<string[]> FunctionRows(List<string[]> rows)
        {
            foreach (string[] row in rows)
            {
                // Index 4 is IsCommon in FuncColumns. "1" becomes "True"; anything else, including
                // an empty NULL cell, becomes "False".
                row[4] = (row[4] == "1").ToString();
            }
            return rows;
        }

        #region categories
        /// <summary>Visible categories in their order: library name → tree path.</summary>
        public Dictionary<string, string> GetAllCat()
        {
            Dictionary<string, string> cats = new Dictionary<string, string>();
            // A later row with a library name already seen overwrites the earlier path, so the
            // dictionary holds one entry per name.
            foreach (string[] row in Query("SELECT Name, ifnull(nullif(NameZH, ''), Name) FROM FunctionCategory WHERE Visible = 1 ORDER BY SortID, CategoryID"))
            {
                cats[row[0]] = row[1];
            }
            return cats;
        }

        /// <summary>All categories: { id, path, library, sort id, visible "1"/"0" }.</summary>
        public List<string[]> GetAllCatType()
        {
            return Query("SELECT CategoryID, ifnull(nullif(NameZH, ''), Name), Name, SortID, Visible FROM FunctionCategory ORDER BY SortID, CategoryID");
        }

        public void UpdateCatSortId(string catId, int sortId)
        {
            Execute("UPDATE FunctionCategory SET SortID = @p0 WHERE CategoryID = @p1", sortId, catId);
        }

        public void UpdateCatVisible(string catId, bool visible)
        {
            // Visible is stored as 1 or 0, the values GetAllCat and GetFunsByLike filter on.
            Execute("UPDATE FunctionCategory SET Visible = @p0 WHERE CategoryID = @p1", visible ? 1 : 0, catId);
        }
        #endregion

        #region functions
        /// <summary>Functions of the category path and of the paths below it.</summary>
        public List<string[]> GetAllFuncs(string category)
        {
            // A row matches when its path equals the category or starts with the category plus an
            // underscore. For "Math", the rows "Math" and "Math_Trig" match but "Mathx" does not.
            // The prefix is compared with substr and length, so an underscore in it is matched
            // literally.
            return FunctionRows(Query("SELECT " + FuncColumns + " FROM FunctionInfo f JOIN FunctionCategory c ON c.CategoryID = f.CategoryID" +
                " WHERE ifnull(nullif(c.NameZH, ''), c.Name) = @p0 OR substr(ifnull(nullif(c.NameZH, ''), c.Name), 1, length(@p1)) = @p1 ORDER BY f.FuncName",
                category, category + "_"));
        }

        /// <summary>Functions of visible categories whose prototype contains the text, within the category path when one is given.</summary>
        public List<string[]> GetFunsByLike(string like, string category)
        {
            // The search text is wrapped in % so it matches anywhere in the prototype. A null or
            // empty category turns into '', and the @p1 = '' test then drops the category filter.
            return FunctionRows(Query("SELECT " + FuncColumns + " FROM FunctionInfo f JOIN FunctionCategory c ON c.CategoryID = f.CategoryID" +
                " WHERE c.Visible = 1 AND f.Morphology LIKE @p0 AND (@p1 = '' OR ifnull(nullif(c.NameZH, ''), c.Name) = @p1) ORDER BY f.FuncName",
                "%" + like + "%", category ?? ""));
        }

        public List<string[]> GetSysCommonFuncs()
        {
            // Unlike the other lists, this one ignores the Visible flag and sorts by category sort
            // id before function name.
            return FunctionRows(Query("SELECT " + FuncColumns + " FROM FunctionInfo f JOIN FunctionCategory c ON c.CategoryID = f.CategoryID" +
                " WHERE f.IsCommon = 1 ORDER BY c.SortID, f.FuncName"));
        }

        /// <summary>Every function: { name, sample, detail XML } (the editor's keyword help).</summary>
        public List<string[]> GetAllFuncsWithSample()
        {
            return Query("SELECT FuncName, Sample, DetailDes FROM FunctionInfo ORDER BY FunctionID");
        }

        public string GetDetailById(int id)
        {
            List<string[]> rows = Query("SELECT DetailDes FROM FunctionInfo WHERE FunctionID = @p0", id);
            // An unknown id gives an empty string rather than null, as does a NULL column through
            // Query.
            return rows.Count == 0 ? string.Empty : rows[0][0];
        }

        public string GetSample(int id)
        {
            List<string[]> rows = Query("SELECT Sample FROM FunctionInfo WHERE FunctionID = @p0", id);
            return rows.Count == 0 ? string.Empty : rows[0][0];
        }

        public void UpdateFunctionCommon(int id, bool common)
        {
            Execute("UPDATE FunctionInfo SET IsCommon = @p0 WHERE FunctionID = @p1", common ? 1 : 0, id);
            // The flag is raised even when no row had that id, because the update count is not
            // checked.
            isUpdateFunctionCommon = true;
        }

        /// <summary>"1" when a library function of that name (as written after "function") exists, else "0".</summary>
        public string FunctionExist(string name)
        {
            // The name is looked up across all categories, so a match in any library returns "1".
            return Query("SELECT 1 FROM FunctionInfo WHERE FuncName = @p0", name).Count > 0 ? "1" : "0";
        }
        #endregion

        #region import
        /// <summary>Reads a Lua library: its module name (or file name) and its documented functions.</summary>
        public Category ExtractFromLua(string luaFile)
        {
            Category category = new Category();
            Tools.CategoryNew lua = Tools.ExtractFromLua(Tools.GetTxtFileContent(luaFile));
            category.Name = lua.ModuleName != "" ? lua.ModuleName : Path.GetFileNameWithoutExtension(luaFile);
            category.Text = lua.Text;
            category.RequireList.AddRange(lua.RequireList);
            foreach (Tools.FunctionText f in lua.OwnedFunctions)
            {
                // Functions marked local are skipped and never reach the category or the database.
                if (f.IsLocalFunction)
                {
                    continue;
                }
                FunctionText fun = new FunctionText();
                fun.CategoryName = category.Name;
                fun.FuncName = f.FuncName;
                fun.Morphology = f.FuncMorphology;
                fun.BriefDes = f.FuncDesc;
                fun.Sample = f.Sample;
                fun.startline = f.FuncStartLine;
                fun.endline = f.FuncEndLine;
                fun.ReturnVals.AddRange(f.ReturnVals);
                foreach (KeyValuePair<string, Tools.ParamsClass> p in f.Parms)
                {
                    ParamsClass param = new ParamsClass();
                    param.ParmsType = p.Value.ParmsType;
                    param.ParmsDesc = p.Value.ParmsDesc;
                    param.ParmsDefault = p.Value.ParmsDefault;
                    // Assigning through the indexer means a repeated parameter name keeps the last
                    // one read.
                    fun.Parameters[p.Key] = param;
                }
                category.OwnedFunctions.Add(fun);
            }
            return category;
        }

        /// <summary>
        /// Stores a library: the category is added or updated, its functions replaced (a function that
        /// stays keeps its common mark). Returns "" on success, else the error.
        /// </summary>
        public string SaveToDataBase(Category category)
        {
            try
            {
                using (SQLiteConnection conn = Open())
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    SQLiteCommand cmd = new SQLiteCommand(conn);
                    cmd.Transaction = tran;
                    // The insert is ignored when it would break a table constraint. A new row gets
                    // max(SortID) + 1, or 1 in an empty table. The UPDATE that follows applies to
                    // every row with this name and keeps the stored NameZH when @zh is empty.
                    cmd.CommandText = "INSERT OR IGNORE INTO FunctionCategory (Name, NameZH, SortID) VALUES (@name, @zh, (SELECT ifnull(max(SortID), 0) + 1 FROM FunctionCategory));" +
                        "UPDATE FunctionCategory SET NameZH = ifnull(nullif(@zh, ''), NameZH), DisplayVersion = @ver, Description = @desc, Publisher = @pub WHERE Name = @name;";
                    cmd.Parameters.AddWithValue("@name", category.Name);
                    cmd.Parameters.AddWithValue("@zh", category.NameZH ?? "");
                    cmd.Parameters.AddWithValue("@ver", category.DisplayVersion);
                    cmd.Parameters.AddWithValue("@desc", category.Description);
                    cmd.Parameters.AddWithValue("@pub", category.Publisher);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "SELECT CategoryID FROM FunctionCategory WHERE Name = @name";
                    // The id is read back by name, so it is the same whether the row was just
                    // inserted or already there. SQLite integers come back from ExecuteScalar as
                    // long, hence the cast.
                    long catId = (long)cmd.ExecuteScalar();
                    List<string> names = new List<string>();
                    foreach (FunctionText fun in category.OwnedFunctions)
                    {
                        names.Add(fun.FuncName);
                        // On the first pass this drops the category parameters; on later passes it
                        // drops the previous function's values before this function's are bound.
                        cmd.Parameters.Clear();
                        // Same insert-then-update pattern: columns the UPDATE does not set, such
                        // as IsCommon, keep their stored value when the row already existed.
                        cmd.CommandText = "INSERT OR IGNORE INTO FunctionInfo (CategoryID, FuncName) VALUES (@cat, @fname);" +
                            "UPDATE FunctionInfo SET Morphology = @morph, BriefDes = @brief, DetailDes = @detail, Sample = @sample WHERE CategoryID = @cat AND FuncName = @fname;";
                        cmd.Parameters.AddWithValue("@cat", catId);
                        cmd.Parameters.AddWithValue("@fname", fun.FuncName);
                        cmd.Parameters.AddWithValue("@morph", fun.Morphology);
                        cmd.Parameters.AddWithValue("@brief", fun.BriefDes);
                        cmd.Parameters.AddWithValue("@detail", fun.DetailDes);
                        cmd.Parameters.AddWithValue("@sample", fun.Sample);
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT FunctionID, FuncName FROM FunctionInfo WHERE CategoryID = @cat";
                    cmd.Parameters.AddWithValue("@cat", catId);
                    List<long> stale = new List<long>();
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows whose names are not in the imported list are collected first
                            // and deleted after the reader closes. The name comparison is ordinal
                            // and case-sensitive.
                            if (!names.Contains(reader.GetString(1))) stale.Add(reader.GetInt64(0));
                        }
                    }
                    cmd.CommandText = "DELETE FROM FunctionInfo WHERE FunctionID = @id";
                    foreach (long id in stale)
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.ExecuteNonQuery();
                    }
                    // Nothing is stored unless this commit is reached. An exception before it
                    // leaves the transaction uncommitted when it is disposed, and the catch
                    // returns its message.
                    tran.Commit();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion
    }
}
