/*
 * Gives the tests one place to reach the running site over HTTP, the BVLDB database and the folder
 * where the SMTP server writes mail. The site address and connection string come from the test
 * config, and the mail folder from the MAIL_DIR environment variable. The static constructor runs
 * once, before the first use of Url or a static method, and inserts the location and condition
 * that the forms list. Rows opens a new connection on each call, so no connection is shared
 * between queries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace JALRILOR.Tests
{
    // The started site, its database and its SMTP server's mail folder, as the tests reach them.
    static class Site
    {
        public static readonly string Url = ConfigurationManager.AppSettings["SiteUrl"];
        /// <summary>
        /// Constants, so other code can read them without running the static constructor; the
        /// inserted rows are matched only by this text.
        /// </summary>
        public const string Location = "Noida Sector 62", Condition = "Bed ridden";

        static Site()
        {
            Exec("insert into patientlocation (location) values (@p0)", Location);
            Exec("insert into patient_condition (Condition) values (@p0)", Condition);
        }

        public static HttpClient Visitor()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
        }

        public static string Unique(string prefix)
        {
            // The N format has no hyphens, so the suffix is eight hex digits: Unique("Bed") gives
            // something like Bed3f2a9c01.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static string Get(HttpClient client, string path)
        {
            return client.GetStringAsync(path).Result;
        }

        // posts the form fields (name, value, name, value, ...) and returns the response it ends on
        public static HttpResponseMessage Post(HttpClient client, string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            // Fields must come in name and value pairs; an odd count makes fields[i + 1] go out of
            // range.
            for (int i = 0; i < fields.Length; i += 2)
                pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(path, new FormUrlEncodedContent(pairs)).Result;
        }

        public static string Body(this HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        public static List<object[]> Rows(string sql, params object[] values)
        {
            using (var con = new SqlConnection(ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString))
            using (var cmd = new SqlCommand(sql, con))
            {
                // Values bind in order to @p0, @p1 and so on, and AddWithValue infers each SQL
                // type from the value's .NET type.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                con.Open();
                var rows = new List<object[]>();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        // GetValues fills the row in column order, with DBNull.Value for SQL
                        // nulls.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                return rows;
            }
        }

        public static void Exec(string sql, params object[] values)
        {
            // Used for inserts, which return no rows; the empty list is discarded.
            Rows(sql, values);
        }

        // the mail that the SMTP server stored with this text in it, waited for a little
        public static string Mail(string text)
        {
            var folder = Environment.GetEnvironmentVariable("MAIL_DIR");
            // 50 tries 200 ms apart wait about 10 seconds before giving up; a folder that does not
            // exist yet counts as no mail so far.
            for (int i = 0; i < 50; i++)
            {
                // Every file is read again on each try, and the first whose text contains the
                // given text is returned.
                var mail = Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).FirstOrDefault(m => m.Contains(text)) : null;
                if (mail != null)
                    return mail;
                Thread.Sleep(200);
            }
            return null;
        }
    }
}
