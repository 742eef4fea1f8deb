namespace Inteliska.Core
{
    /// <summary>Who is signed in: set by the login, read where admin-only actions are offered.</summary>
    public static class UserAccess
    {
        public static string Username { get; set; }
    }
}
