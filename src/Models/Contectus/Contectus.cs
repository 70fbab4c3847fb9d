/*
 * Saves and lists contact requests in the Contectus table of the database named by the BVLDB
 * connection string. The Required attributes only take effect when MVC validates a bound model,
 * and the context itself checks nothing before it writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Configuration;

namespace JALRILOR.Models.Contectus
{
    public class Contectus
    {
        public int id { get; set; }
        [Required]
        public string fullname { get; set; }
        [Required]
        public string phonenumber { get; set; }
        [Required]
        public string location { get; set; }
        public string patientcondition { get; set; }
    }

    public class ContucatusContext
    {
        /// <summary>
        /// The connection string is read when the context is constructed. If there is no BVLDB
        /// entry, the lookup gives null and construction throws NullReferenceException.
        /// </summary>
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
        public void contectusdatainsert(Contectus c)
        {
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("insert into Contectus (fullname, phonenumber, location, patientcondition) values (@fullname, @phonenumber, @location, @patientcondition)", con);
            cmd.Parameters.AddWithValue("@fullname", c.fullname);
            cmd.Parameters.AddWithValue("@phonenumber", c.phonenumber);
            cmd.Parameters.AddWithValue("@location", c.location);
            // Only patientcondition is converted from null to DBNull. A null fullname, phonenumber
            // or location leaves its parameter without a value, and the insert fails.
            cmd.Parameters.AddWithValue("@patientcondition", (object)c.patientcondition ?? DBNull.Value);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }

        public List<Contectus> getallconectdat()
        {
            List<Contectus> queries = new List<Contectus>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("select id, fullname, phonenumber, location, patientcondition from Contectus", con);
            con.Open();
            // The using closes both the reader and the connection when the loop ends or throws.
            // The SELECT has no ORDER BY, so the list comes back in whatever order the server
            // returns the rows.
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                Contectus query = new Contectus();
                {
                    // The id goes through text on its way in: 42 becomes "42" and then 42 again.
                    query.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    query.fullname = reader.GetValue(1).ToString();
                    query.phonenumber = reader.GetValue(2).ToString();
                    query.location = reader.GetValue(3).ToString();
                    // A NULL patientcondition reads back as "", because DBNull.ToString() is
                    // empty. After reading, a missing condition can't be told apart from an empty
                    // one.
                    query.patientcondition = reader.GetValue(4).ToString();
                };
                queries.Add(query);
            }
            return queries;
        }
    }
}
