-- Schema of the Lua function library (Data\FunctionLibrary.db), read by FunTextService.FunctionTrasfor.
-- One category per Lua library (module); its functions come from the library's doc comments.
CREATE TABLE IF NOT EXISTS FunctionCategory (
    CategoryID     INTEGER PRIMARY KEY AUTOINCREMENT,
    Name           TEXT NOT NULL UNIQUE,   -- library name, e.g. LAPI (what require names)
    NameZH         TEXT,                   -- tree path shown to the user, levels joined by '_'
    DisplayVersion TEXT,
    Description    TEXT,
    Publisher      TEXT,
    SortID         INTEGER NOT NULL DEFAULT 0,
    Visible        INTEGER NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS FunctionInfo (
    FunctionID   INTEGER PRIMARY KEY AUTOINCREMENT,
    CategoryID   INTEGER NOT NULL REFERENCES FunctionCategory(CategoryID),
    FuncName     TEXT NOT NULL,
    Morphology   TEXT,                     -- prototype inserted into the editor
    BriefDes     TEXT,
    DetailDes    TEXT,                     -- XML detail (body/FuncMorphology/FuncDesc/Params/Returns/Sample)
    Sample       TEXT,
    IsCommon     INTEGER NOT NULL DEFAULT 0,
    UNIQUE (CategoryID, FuncName)
);
