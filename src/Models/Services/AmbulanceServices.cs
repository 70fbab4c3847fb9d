/*
 * Saves one ambulance request as a row of the AmbulanceServices table in the BVLDB database. Every
 * field may be null and is then stored as SQL NULL. The rows are read back by
 * critical_careContext.getambulanceorderdata.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;

namespace JALRILOR.Models.Services
{
    public class AmbulanceServices
    {
        /// <summary>
        /// The id is left out of the insert. It is only set when rows are read back.
        /// </summary>
        public int id { get; set; }
        public string Name { get; set; }
        public string phonenumber { get; set; }
        public string location { get; set; }
    }

    public class AmbulanceServicesContext
    {
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
        public void InsertAbulancequery(AmbulanceServices s)
        {
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("insert into AmbulanceServices (Name, phonenumber, location) values (@Name, @phonenumber, @location)", con);
            cmd.Parameters.AddWithValue("@Name", (object)s.Name ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@phonenumber", (object)s.phonenumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@location", (object)s.location ?? DBNull.Value);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }
    }
}
