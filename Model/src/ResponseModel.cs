namespace Model
{
    /// <summary>
    /// Reply of every web service call: Status and ErrCode are 0 on success, ErrMsg says why not,
    /// and Data holds the payload.
    /// </summary>
    public class ResponseModel
    {
        public int Status { get; set; }

        public int ErrCode { get; set; }

        public string ErrMsg { get; set; }

        public object Data { get; set; }
    }
}
