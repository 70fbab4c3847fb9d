/*
 * Reads every row of the patientlocation table into id and location pairs, which the home
 * controller turns into the contact form's location dropdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Net.NetworkInformation;

namespace JALRILOR.Models.Contectus
{
    public class patientlocatioContext
    {
        /// <summary>
        /// This field is initialised with the context, so a missing BVLDB connection string throws
        /// when the controller creates this object.
        /// </summary>
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
        public List<patientlocation> getlocation()
        {
            List<patientlocation> patientlocation = new List<patientlocation>();
            SqlConnection con = new SqlConnection(cs);
            // The query relies on column order: the id comes first and the location name second.
            string cmdstr = @"select * from patientlocation";
            SqlCommand cmd = new SqlCommand(cmdstr, con);
            con.Open();
            // The using blocks close the reader and the connection after the loop, even if a row
            // conversion throws.
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                patientlocation location = new patientlocation();
                {
                    // A database NULL id reads as an empty string, and Convert.ToInt32 then throws
                    // FormatException, which ends the read.
                    location.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    location.location = reader.GetValue(1).ToString();
                };
                patientlocation.Add(location);
            }
            return patientlocation;
        }
    }
    public class patientlocation
    {
        public int id { get; set; }
        public string location { get; set; }
    }
}
