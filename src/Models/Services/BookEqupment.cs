/*
 * Saves an equipment booking. The customer's details come from the BookEqupment, while the
 * equipment id and name are looked up in Medical_Equipment_On_Rent through the context passed in.
 * The stored name is therefore the listing's name at the time of booking. Bookings are read back
 * by critical_careContext.getbookequpmentdata.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Configuration;

namespace JALRILOR.Models.Services
{
    public class BookEqupment
    {
        [Required]
        public string customer_name { get; set; }
        [Required]
        public string phonenumber { get; set; }
        [Required]
        public string customer_location { get; set; }
        /// <summary>
        /// These two properties of the object passed in are not used when saving. Both values come
        /// from the equipment found by id.
        /// </summary>
        public int equipmentid { get; set; }
        public string equipmentname { get; set; }
    }

    public class bookequpmentContext
    {
        private string cs = ConfigurationManager.ConnectionStrings["BVLDB"].ConnectionString;

        // stores the booking with the equipment that anotherContext finds by id
        public void InsertEquipmentQuery(BookEqupment bq, Medical_Equipment_On_RentContext anotherContext, int id)
        {
            // This loads every equipment row and searches the list in memory. If no row has the
            // id, Find returns null, and equipment.id below throws NullReferenceException before
            // anything is inserted.
            Medical_Equipment_On_Rent equipment = anotherContext.getallEquipment().Find(model => model.id == id);
            SqlConnection con = new SqlConnection(cs);
            SqlCommand cmd = new SqlCommand("insert into BookEqupment (customer_name, phonenumber, customer_location, equipmentid, equipmentname) values (@customer_name, @phonenumber, @customer_location, @equipmentid, @equipmentname)", con);
            cmd.Parameters.AddWithValue("@customer_name", bq.customer_name);
            cmd.Parameters.AddWithValue("@phonenumber", bq.phonenumber);
            cmd.Parameters.AddWithValue("@customer_location", bq.customer_location);
            cmd.Parameters.AddWithValue("@equipmentid", equipment.id);
            cmd.Parameters.AddWithValue("@equipmentname", equipment.equipmentname);
            con.Open();
            cmd.ExecuteNonQuery();
            con.Close();
        }
    }
}
