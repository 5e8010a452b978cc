namespace DataProvider
{
    /// <summary>
    /// A registered user; the e-mail, password and date are stored AES-encrypted.
    /// </summary>
    public class UserRegistrationInfo
    {
        public int Id { get; set; }
        public string User_Email { get; set; }
        public string User_Password { get; set; }
        public bool User_IsRegistred { get; set; }
        public string Date_Time { get; set; }
    }
}
