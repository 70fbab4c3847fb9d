/*
 * Reads every row of the patient_condition table into id and Condition pairs, which the home
 * controller turns into the contact form's condition dropdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace JALRILOR.Models.Contectus
{
   

    public class patient_condition
    {
        public int id { get; set; }
        public string Condition { get; set; }
    }

    public class patient_conditionContexr
    {
        /// <summary>
        /// This field is read when the context is constructed, so a missing BVLDB connection string
        /// fails at construction rather than at the first query.
        /// </summary>
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
        public List<patient_condition> getalldata()
        {
            List<patient_condition> patient_condition = new List<patient_condition>();
            SqlConnection con = new SqlConnection(cs);
            // The query relies on column order: the id comes first and the condition text second.
            string cmdstr = @"select * from patient_condition";
            SqlCommand cmd = new SqlCommand(cmdstr, con);
            con.Open();
            // The using blocks close the reader and the connection once the loop ends or a
            // conversion throws.
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                patient_condition condition = new patient_condition();
                {
                    // A database NULL id becomes an empty string, and Convert.ToInt32 then throws
                    // FormatException, which ends the read.
                    condition.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    condition.Condition = reader.GetValue(1).ToString();  
                };
                patient_condition.Add(condition);
            }
            return patient_condition;
        }
    }
}
