/*
 * Records home-care bookings in the critical_care table, where each row holds the patient's
 * details and a service label. It also reads back three booking lists: care bookings, ambulance
 * requests and equipment bookings. Each public booking method fixes one label and hands the object
 * to the private insertservice, so the service is chosen by which method is called. Every read
 * opens a connection on BVLDB, takes all rows without filtering or ordering, and turns each column
 * into text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;

namespace JALRILOR.Models.Services
{
    public class critical_care
    {
        public int id { get; set; }
        public string name { get; set; }
        public string phone_number { get; set; }
        public string location { get; set; }
        public string patientcondition { get; set; }
        /// <summary>
        /// Inserts ignore this property, because insertservice takes its label as a separate
        /// argument. It is only filled by getallservices.
        /// </summary>
        public string service { get; set; }
    }

    public class critical_careContext
    {
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;

        // stores a care booking together with the service it was booked for
        private void insertservice(critical_care c, string service)
        {
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("insert into critical_care (name, phone_number, location, patientcondition, service) values (@name, @phone_number, @location, @patientcondition, @service)", con);
            cmd.Parameters.AddWithValue("@name", (object)c.name ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@phone_number", (object)c.phone_number ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@location", (object)c.location ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@patientcondition", (object)c.patientcondition ?? DBNull.Value);
            // Every caller passes a literal, so service is never null and needs no DBNull guard.
            cmd.Parameters.AddWithValue("@service", service);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }

        /// <summary>
        /// The labels are stored exactly as written. The first two use spaces and the rest use
        /// underscores. Parkinsos_sCare_At_Home stores "Parkinsos_s_Care_At_Home", which differs
        /// from the method name. Anything that matches on service must use these exact strings.
        /// </summary>
        public void criticalcaredata(critical_care c) { insertservice(c, "Critical Care"); }
        public void NurseCare(critical_care c) { insertservice(c, "Nurse Care"); }
        public void ICU_Set_Up_At_Home(critical_care c) { insertservice(c, "ICU_Set_Up_At_Home"); }
        public void Baby_Care(critical_care c) { insertservice(c, "Baby_Care"); }
        public void Injection_Visit(critical_care c) { insertservice(c, "Injection_Visit"); }
        public void Doctor_Visit(critical_care c) { insertservice(c, "Doctor_Visit"); }
        public void Lab_Test(critical_care c) { insertservice(c, "Lab_Test"); }
        public void Attendant_Care(critical_care c) { insertservice(c, "Attendant_Care"); }
        public void Physiotherapy_Visit(critical_care c) { insertservice(c, "Physiotherapy_Visit"); }
        public void Bed_Ridden_Patient_Care(critical_care c) { insertservice(c, "Bed_Ridden_Patient_Care"); }
        public void Paralysis_Patient_Care(critical_care c) { insertservice(c, "Paralysis_Patient_Care"); }
        public void Cardiac_Patient_Care(critical_care c) { insertservice(c, "Cardiac_Patient_Care"); }
        public void Parkinsos_sCare_At_Home(critical_care c) { insertservice(c, "Parkinsos_s_Care_At_Home"); }
        public void Rehabilitation_Therapy(critical_care c) { insertservice(c, "Rehabilitation_Therapy"); }
        public void Tarcheostomy_Care_At_Home(critical_care c) { insertservice(c, "Tarcheostomy_Care_At_Home"); }
        public void Mother_Care(critical_care c) { insertservice(c, "Mother_Care"); }

        public List<critical_care> getallservices()
        {
            List<critical_care> services = new List<critical_care>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("select id, name, phone_number, location, patientcondition, service from critical_care", con);
            con.Open();
            // The using closes the reader and the connection when the loop ends, even if a row
            // fails to convert.
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                critical_care care = new critical_care();
                {
                    care.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    care.name = reader.GetValue(1).ToString();
                    care.phone_number = reader.GetValue(2).ToString();
                    care.location = reader.GetValue(3).ToString();
                    // A patientcondition saved as DBNull comes back as "", since DBNull.ToString()
                    // is empty.
                    care.patientcondition = reader.GetValue(4).ToString();
                    care.service = reader.GetValue(5).ToString();
                };
                services.Add(care);
            }
            return services;
        }

        /// <summary>
        /// Reads the rows that AmbulanceServicesContext.InsertAbulancequery writes. A Name,
        /// phonenumber or location that was stored as NULL comes back as "".
        /// </summary>
        public List<AmbulanceServices> getambulanceorderdata()
        {
            List<AmbulanceServices> orders = new List<AmbulanceServices>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("select id, Name, phonenumber, location from AmbulanceServices", con);
            con.Open();
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                AmbulanceServices order = new AmbulanceServices();
                {
                    order.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    order.Name = reader.GetValue(1).ToString();
                    order.phonenumber = reader.GetValue(2).ToString();
                    order.location = reader.GetValue(3).ToString();
                };
                orders.Add(order);
            }
            return orders;
        }

        /// <summary>
        /// Reads the bookings that bookequpmentContext writes. The select has no id column, and
        /// equipmentname is the name copied when the booking was made, not the listing's current
        /// name.
        /// </summary>
        public List<BookEqupment> getbookequpmentdata()
        {
            List<BookEqupment> bookings = new List<BookEqupment>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("select customer_name, phonenumber, customer_location, equipmentid, equipmentname from BookEqupment", con);
            con.Open();
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                BookEqupment booking = new BookEqupment();
                {
                    booking.customer_name = reader.GetValue(0).ToString();
                    booking.phonenumber = reader.GetValue(1).ToString();
                    booking.customer_location = reader.GetValue(2).ToString();
                    // The equipment id goes through text. A NULL would give "", and
                    // Convert.ToInt32("") throws FormatException.
                    booking.equipmentid = Convert.ToInt32(reader.GetValue(3).ToString());
                    booking.equipmentname = reader.GetValue(4).ToString();
                };
                bookings.Add(booking);
            }
            return bookings;
        }
    }
}
