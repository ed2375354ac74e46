/*
 * Builds download URLs from localized string-table entries and fetches a named server file either
 * to disk or as a string. Each call uses its own WebClient that is disposed afterwards. Both
 * methods write an exception's message to debug output; DownloadFile then passes it on to the
 * caller, DownloadText returns an empty string.
 */
namespace App.Categories
{
    internal class ContentDownloader
    {
        /// <summary>
        /// These properties are recomputed on every read. httpsUri places MainDomain between two
        /// table entries.
        /// </summary>
        public static string MainDomain { get { return App.Resources.StringTable.StringEntry4(); } }
        public static string httpsUri { get { return App.Resources.StringTable.StringEntry2() + MainDomain + App.Resources.StringTable.StringEntry3(); } }
        public static string ftpUri { get { return App.Resources.StringTable.StringEntry55() + MainDomain; } }
        public static void DownloadFile(string fileName, string targetPath)
        {
            // The URL is httpsUri, then StringEntry56, then fileName exactly as passed, with no
            // encoding. DownloadText builds the same URL.
            string url = httpsUri + App.Resources.StringTable.StringEntry56() + fileName;
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                try
                {
                    client.DownloadFile(url, targetPath);
                    System.Diagnostics.Debug.Write(App.Resources.StringTable.StringEntry57());
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Debug.Write(App.Resources.StringTable.StringEntry58() + ex.Message);
                    throw;
                }
            }
        }
        public static string DownloadText(string fileName)
        {
            string url = httpsUri + App.Resources.StringTable.StringEntry56() + fileName;
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                try
                {
                    System.Diagnostics.Debug.Write(App.Resources.StringTable.StringEntry57());
                    return client.DownloadString(url);
                }
                catch (System.Exception ex)
                {
                    System.Diagnostics.Debug.Write(App.Resources.StringTable.StringEntry58() + ex.Message);
                    // Any error yields an empty string, which looks the same as a server file that
                    // really is empty.
                    return string.Empty;
                }
            }

        }
    }
}
