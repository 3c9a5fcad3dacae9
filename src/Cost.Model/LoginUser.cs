namespace Cost.Model
{
    /// <summary>
    /// Plain public fields with no validation. Both stay null until set.
    /// </summary>
    public class LoginUser
    {
        public string username;
        public string password;
    }
}
