namespace ObriLin.Helpers
{
    public class Constants
    {
        /// <summary>
        /// RestUrl followed by StateUrl gives the query GetStatsModel sends.
        /// </summary>
        public const string RestUrl = "https://data.cdc.gov/resource/a3uk-kgrx.json?";
        public const string StateUrl = "state=KY&month=January";
    }
}
