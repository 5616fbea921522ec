namespace Pro.ReportQH360Client.Manager
{
    public class LoginResult
    {
        public long Code { get; set; }
        public string Message { get; set; }
        public bool Result { get; set; }
    }
}
