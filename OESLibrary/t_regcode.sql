CREATE TABLE t_regcode (
    c_codeid TEXT PRIMARY KEY,
    c_belong TEXT,
    c_days INTEGER,
    c_devicecode TEXT,
    c_regcodestr TEXT,
    c_operdate DATETIME,
    c_status INTEGER,
    c_type INTEGER
);
