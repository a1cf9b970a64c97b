namespace ObriLin.Helpers
{
    public class Constants
    {
        /// <summary>
        /// RestUrl followed by StateUrl gives the same query GetStatsModel writes inline.
        /// </summary>
        public const string RestUrl = "https://data.cdc.gov/resource/a3uk-kgrx.json?";
        public const string StateUrl = "state=KY&month=January";
    }
}
