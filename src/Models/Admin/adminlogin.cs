/*
 * Holds one admin account row. It also loads every row that the Adminlogin stored procedure
 * returns into a list, which the controller searches for a matching username and password.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace JALRILOR.Models.Admin
{
    public class adminlogin
    {
        public int id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string Logintime { get; set; }
    }

    public class adminloginContecxt
    {
        public List<adminlogin> login()
        {
            // If the BVLDB connection string is absent, the indexer returns null and reading
            // ConnectionString throws.
            var cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
            List<adminlogin> adminlogins = new List<adminlogin>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("Adminlogin", con);
            cmd.CommandType = CommandType.StoredProcedure;
            con.Open();
            // The using blocks close the reader and the connection after the last row, or when a
            // conversion throws.
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                adminlogin adminlogin = new adminlogin();
                {
                    // Columns are read by position: id, username, password, login time. A database
                    // NULL id becomes an empty string, and Convert.ToInt32 then throws
                    // FormatException.
                    adminlogin.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    adminlogin.username = reader.GetValue(1).ToString();
                    adminlogin.password = reader.GetValue(2).ToString();
                    adminlogin.Logintime = reader.GetValue(3).ToString();
                };
                adminlogins.Add(adminlogin);
            }
            return adminlogins;
        }
    }
}
