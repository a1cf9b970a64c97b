/*
 * Holds one process-wide static string, SelectedUrl, readable and writable from anywhere.
 */
namespace ObriLin.Helpers
{
    public static class CurrentUser
    {
        public static string SelectedUrl;
    }
}
