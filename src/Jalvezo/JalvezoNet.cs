using System.Net;
using System.IO;

namespace Jalvezo
{
    /// <summary>
    /// Zestaw funkcji związanych z obsługą sieci
    /// </summary>
    public class JalvezoNet
    {
        /// <summary>
        /// Ściąga za pomocą zapytania HttpWebRequest stronę do odczytania
        /// </summary>
        /// <param name="Url">Url strony do ściągnięcia</param>
        /// <returns>HTML strony do sczytania</returns>
        public string DownloadWebPage(string Url)
        {
            // Nothing is caught: failed requests, including HTTP error statuses, reach the caller.
            // The body is decoded as UTF-8 unless it starts with a byte order mark, whatever
            // charset the server declares.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.UserAgent = ".NET Framework/2.0";
            request.Referer = "http://www.vendor.example/";
            WebResponse resp = request.GetResponse();
            Stream stream = resp.GetResponseStream();
            StreamReader sReader = new StreamReader(stream);
            string res = sReader.ReadToEnd();
            sReader.Close();
            stream.Close();
            resp.Close();
            return res;
        }
    }
}
