/*
 * Checks network access, a remote license flag, a time-limited use period and whether a newer
 * version is available. The license and version checks download an HTML page with WebClient, parse
 * it with HtmlAgilityPack and read the id attribute of the first div element. The expiry check
 * subtracts a fixed release timestamp from a time taken from an HTTP Date header, falling back to
 * the local clock. Network and parsing failures are caught and turned into a negative result:
 * false, an empty string, or no change to the controls.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using HtmlAgilityPack;

namespace SmartLock.Etc_1.License_Manage
{
    public class License_Manager
    {
        private string license_check_url;
        /// <summary>
        /// Length of the allowed use period in days, counted from GetReleaseDate; the constructor
        /// sets it to 365.
        /// </summary>
        private double use_duration_days;
        private string version_check_url;


        /// <summary>
        /// Returns true only when the probe request returns an empty body and the first address
        /// resolved for the host equals a fixed address string. Any exception, such as having no
        /// network, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is_InternetConnected()
        {
            try
            {
                WebClient webClient = new WebClient();
                string text = webClient.DownloadString("http://clients3.google.com/generate_204");
                // The probe endpoint answers with an empty body, so any text means something else
                // answered and the connection counts as unusable.
                if (text != "")
                {
                    return false;
                }

                var iPHostEntry = Dns.GetHostEntry("www.google.com");
                // AddressList[0] throws when no address comes back, and the catch below turns that
                // into false.
                if (iPHostEntry.AddressList.Count() < 0 || iPHostEntry.AddressList[0].ToString() != "142.250.204.164")
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns true only if the first div on the license page has the expected id. The loop
        /// returns on its first pass either way, so later divs are never examined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is_Allow_ProgramUse()
        {
            try
            {
                var webClient = new WebClient();
                webClient.Encoding = Encoding.UTF8;

                var input = webClient.DownloadString(license_check_url);

                var html_doc = new HtmlDocument();
                html_doc.LoadHtml(input);

                var ndiv = html_doc.DocumentNode.SelectNodes("//div");
                foreach (var div in ndiv)
                {
                    // A div without an id attribute fails here, and the catch returns false.
                    string comments = div.Attributes["id"].Value;
                    if (comments == "MacroKey_License_Basic")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Reached only when the node collection exists but holds no elements.
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Example: with use_duration_days at 365, a time 365.0 or more days after the release
        /// timestamp returns true and 364.9 days returns false. If the time lookup fails, the local
        /// clock is used instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is_Expired_OfUseDuration()
        {
            DateTime release_date = GetReleaseDate();
            DateTime time = GetInternetTime();
            if ((time - release_date).TotalDays >= use_duration_days)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Treats the id of the first div on the version page as the version text. Returns an empty
        /// string on any failure or when no div is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Get_NewVersion()
        {
            try
            {
                var webClient = new WebClient();
                webClient.Encoding = Encoding.UTF8;

                var input = webClient.DownloadString(version_check_url);

                var html_doc = new HtmlDocument();
                html_doc.LoadHtml(input);

                var ndiv = html_doc.DocumentNode.SelectNodes("//div");
                foreach (var div in ndiv)
                {
                    return div.Attributes["id"].Value;
                }

                return "";
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Turns each version into an integer by joining its first three dotted parts, then colours
        /// new_version_text red and shows output_control when new_version is greater. Example:
        /// new_version "1.0.1" gives 101 and a title ending "v1.0.0" gives 100, so 101 &gt; 100
        /// shows the update notice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Is_Update_Needed(string new_version, string main_window_title, TextBlock new_version_text,
            Label output_control)
        {
            try
            {
                // Fewer than three parts, or a non-numeric part, throws, and the empty catch
                // leaves both controls unchanged.
                string[] new_version_parts = new_version.Split('.');
                int i_version = Convert.ToInt32(
                    new_version_parts[0] + new_version_parts[1] + new_version_parts[2]);

                // The text after the first 'v' in the title is read as the version, so the title
                // must contain no earlier lowercase 'v'.
                string[] title_parts = main_window_title.Split('v');
                string[] title_version_parts = title_parts[1].Split('.');
                int i_newversion = Convert.ToInt32(
                    title_version_parts[0] + title_version_parts[1] + title_version_parts[2]);

                // 프로그램 업데이트 표시
                if (i_version > i_newversion)
                {
                    new_version_text.Foreground = new SolidColorBrush(Colors.Red);
                    output_control.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Parses the response's Date header as UTC. With AssumeUniversal, ParseExact returns it
        /// converted to local time, matching the DateTime.Now fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime GetInternetTime()
        {
            var dateTime = DateTime.MinValue;
            try
            {
                using (System.Net.WebResponse webResponse =
                    WebRequest.Create("http://nist.time.gov/actualtime.cgi").GetResponse())
                {
                    dateTime = DateTime.ParseExact(
                        webResponse.Headers["Date"],
                        "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                        CultureInfo.InvariantCulture.DateTimeFormat,
                        DateTimeStyles.AssumeUniversal);
                }
            }
            catch
            {
                // Any failure, including a missing or differently formatted header, falls back to
                // the local clock.
                dateTime = DateTime.Now;
            }

            return dateTime;
        }


        /// <summary>
        /// Fixed timestamp from which the use period is counted; it has unspecified kind and is
        /// compared against a local time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime GetReleaseDate()
        {
            return new DateTime(2020, 8, 10, 1, 10, 10);
        }


        /// <summary>
        /// Sets the two page addresses and the 365-day use period that the methods above read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public License_Manager()
        {
            license_check_url = "http://vendor-site.example";
            use_duration_days = 365.0;
            version_check_url = "http://vendor-site.example";
        }
    }
}
