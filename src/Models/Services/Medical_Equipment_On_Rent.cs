/*
 * Stores and lists equipment offered for rent in the Medical_Equipment_On_Rent table. A listing
 * carries an uploaded file, but only the equipmentimage string reaches the database; the file is
 * never read here. getallEquipment is also the lookup that bookequpmentContext uses to find a
 * listing by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;

namespace JALRILOR.Models.Services
{
    public class Medical_Equipment_On_Rent
    {
        public int id { get; set; }
        [Required]
        public string equipmentname { get; set; }
        [Required]
        public string rentprice { get; set; }
        public string equipmentimage { get; set; }
        /// <summary>
        /// insertEquipment does not save this file. Whoever binds it must store it and put a value
        /// into equipmentimage before calling insert.
        /// </summary>
        [Required]
        public HttpPostedFileBase Fileuplod { get; set; }
    }

    public class Medical_Equipment_On_RentContext
    {
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;
        public void insertEquipment(Medical_Equipment_On_Rent m)
        {
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("insert into Medical_Equipment_On_Rent (equipmentname, rentprice, equipmentimage) values (@equipmentname, @rentprice, @equipmentimage)", con);
            cmd.Parameters.AddWithValue("@equipmentname", m.equipmentname);
            cmd.Parameters.AddWithValue("@rentprice", m.rentprice);
            // No value here is converted from null to DBNull. A null equipmentname, rentprice or
            // equipmentimage leaves its parameter without a value, and the insert fails.
            cmd.Parameters.AddWithValue("@equipmentimage", m.equipmentimage);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }

        /// <summary>
        /// Every call reads the whole table without filtering or ordering, including when the
        /// caller only needs one listing by id.
        /// </summary>
        public List<Medical_Equipment_On_Rent> getallEquipment()
        {
            List<Medical_Equipment_On_Rent> equipments = new List<Medical_Equipment_On_Rent>();
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("select id, equipmentname, rentprice, equipmentimage from Medical_Equipment_On_Rent", con);
            con.Open();
            using (con) using (SqlDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                Medical_Equipment_On_Rent equipment = new Medical_Equipment_On_Rent();
                {
                    equipment.id = Convert.ToInt32(reader.GetValue(0).ToString());
                    equipment.equipmentname = reader.GetValue(1).ToString();
                    // rentprice is text both ways: a price stored as "500" comes back as "500",
                    // with no numeric check at any point.
                    equipment.rentprice = reader.GetValue(2).ToString();
                    equipment.equipmentimage = reader.GetValue(3).ToString();
                };
                equipments.Add(equipment);
            }
            return equipments;
        }
    }
}
