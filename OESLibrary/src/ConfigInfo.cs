namespace OESLibrary
{
    /// <summary>
    /// Service addresses and the database connection. The defaults point at this machine, where
    /// stubs/ApiServer listens.
    /// </summary>
    public class ConfigInfo
    {
        public static string FunctionalAPIUrl { get; set; } = "http://127.0.0.1:5080/";

        public static string FunctionalAPIUrl2 { get; set; } = "http://127.0.0.1:5080/";

        public static string CDKeyAPIUrl { get; set; } = "http://127.0.0.1:5080/";

        public static string CSAPIUrl { get; set; } = "http://127.0.0.1:5080/cs/";

        public static string CJAPIUrl1 { get; set; } = "http://127.0.0.1:5080/cj1/";

        public static string CJAPIUrl2 { get; set; } = "http://127.0.0.1:5080/cj2/";

        public static string ConnectionString { get; set; } = "Data Source=oes.db";
    }
}
