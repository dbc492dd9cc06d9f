/*
 * Holds one activation-code record from the t_regcode table and builds it in three ways: loading a
 * row by exact code id, searching rows by keyword, or decrypting an offline code string. Status
 * and type are read from the row text with Enum.Parse, so the stored values must be member names
 * or numbers of RegCodeStatus and RegCodeType. The owning operator is kept only as an id, and
 * Belong turns it into an Operator on each read.
 */
namespace OESLibrary
{
    using System;

    public class RegistCode
    {
        private string belong;
        private string codeid;
        private int days;
        private string devicecode;
        private DateTime operdate;
        private string regcodestr;
        private RegCodeStatus status;
        private RegCodeType type;

        public RegistCode()
        {
        }

        public RegistCode(string cid)
        {
            // Single quotes are doubled so the id stays inside the SQL literal. If no row matches,
            // every field keeps its default: null strings, zero days, DateTime.MinValue, and
            // status and type 0.
            DataSetEx queryResult = DbSQL.GetDataSetEx($"select * from t_regcode where c_codeid='{cid?.Replace("'", "''")}'");
            if (queryResult.RowCount >= 1)
            {
                this.codeid = cid;
                this.belong = $"{queryResult[0, "c_belong"]}";
                this.days = Convert.ToInt32(queryResult[0, "c_days"]);
                this.devicecode = $"{queryResult[0, "c_devicecode"]}";
                this.regcodestr = $"{queryResult[0, "c_regcodestr"]}";
                this.operdate = Convert.ToDateTime(queryResult[0, "c_operdate"]);
                this.status = (RegCodeStatus) Enum.Parse(typeof(RegCodeStatus), $"{queryResult[0, "c_status"]}");
                this.type = (RegCodeType) Enum.Parse(typeof(RegCodeType), $"{queryResult[0, "c_type"]}");
            }
        }

        public static RegistCode GetByteRegCodeByStr(string str)
        {
            // The decrypted text must hold at least four fields split by "|*|", in the order type,
            // id, days, device code. Fewer fields throw IndexOutOfRangeException. For example,
            // "2|*|A1|*|30|*|XYZ" gives type 2, id A1, 30 days and device XYZ. Belong, regcodestr,
            // operdate and status stay at their defaults.
            string[] fields = DbObject.DecryptDES(str, "<DESKEY>").Split(new string[] { "|*|" }, StringSplitOptions.None);
            return new RegistCode { type = (RegCodeType) Enum.Parse(typeof(RegCodeType), fields[0]), codeid = fields[1], days = Convert.ToInt32(fields[2]), devicecode = fields[3] };
        }

        public static RegistCode GetRegCodeByKeywordOnline(string key)
        {
            // The key is stripped of dashes and trimmed, then matched as a substring of c_codeid,
            // c_devicecode, and c_regcodestr with its dashes removed. So "AB-CD" and "ABCD" find
            // the same code string.
            object[] sqlParts = new object[] { "select * from t_regcode where c_codeid like '%", key.Replace("-", string.Empty).Trim().Replace("'", "''"), "%' or c_devicecode like '%", key.Replace("-", string.Empty).Trim().Replace("'", "''"), "%' or replace(c_regcodestr,'-','') like '%", key.Replace("-", string.Empty).Trim().Replace("'", "''"), "%'" };
            DataSetEx queryResult = DbSQL.GetDataSetEx(string.Concat(sqlParts));
            // When several rows match, only the first row returned by the database is used.
            if (queryResult.RowCount < 1)
            {
                throw new ApplicationException("没有找到此激活码！");
            }
            return new RegistCode { codeid = $"{queryResult[0, "c_codeid"]}", belong = $"{queryResult[0, "c_belong"]}", days = Convert.ToInt32(queryResult[0, "c_days"]), devicecode = $"{queryResult[0, "c_devicecode"]}", regcodestr = $"{queryResult[0, "c_regcodestr"]}", operdate = Convert.ToDateTime(queryResult[0, "c_operdate"]), status = (RegCodeStatus) Enum.Parse(typeof(RegCodeStatus), $"{queryResult[0, "c_status"]}"), type = (RegCodeType) Enum.Parse(typeof(RegCodeType), $"{queryResult[0, "c_type"]}") };
        }

        public Operator Belong
        {
            // Each read builds a new Operator from the stored id, so changes to the returned
            // object do not alter this record.
            get => 
                new Operator(this.belong);
            set
            {
                // Only the operator's id is kept; a null value throws NullReferenceException.
                this.belong = value.Operid;
            }
        }

        public string CodeID
        {
            get => 
                this.codeid;
            set
            {
                this.codeid = value;
            }
        }

        public int Days
        {
            get => 
                this.days;
            set
            {
                this.days = value;
            }
        }

        public string DeviceCode
        {
            get => 
                this.devicecode;
            set
            {
                this.devicecode = value;
            }
        }

        public DateTime OperDate
        {
            get => 
                this.operdate;
            set
            {
                this.operdate = value;
            }
        }

        public string RegCodeString
        {
            get => 
                this.regcodestr;
            set
            {
                this.regcodestr = value;
            }
        }

        public RegCodeStatus Status
        {
            get => 
                this.status;
            set
            {
                this.status = value;
            }
        }

        public RegCodeType Type
        {
            get => 
                this.type;
            set
            {
                this.type = value;
            }
        }
    }
}
