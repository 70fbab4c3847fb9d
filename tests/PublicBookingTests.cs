/*
 * Posts the public enquiry and booking forms as a visitor would. Each booking is checked three
 * ways: the page text, the stored row found by a unique name, and a mail that contains that name.
 * The dropdown checks depend on the location and condition rows that Site's static constructor
 * inserts.
 */
using Xunit;

namespace JALRILOR.Tests
{
    public class PublicBookingTests
    {
        [Fact]
        public void Home_pages_render_in_the_layout()
        {
            var visitor = Site.Visitor();
            Assert.Contains("Home care and medical services", Site.Get(visitor, "/"));
            var about = Site.Get(visitor, "/Home/About");
            Assert.Contains("<h1>About</h1>", about);
            Assert.Contains("href=\"/Services/Medical_Equipment_On_show\"", about);
        }

        [Fact]
        public void Contact_lists_the_stored_locations_and_conditions_and_stores_the_enquiry_and_mails_it()
        {
            var visitor = Site.Visitor();
            var form = Site.Get(visitor, "/Home/Contact");
            // Matching >text</option> ties the stored location to an option's text, not to any
            // other place it might appear.
            Assert.Contains(">" + Site.Location + "</option>", form);
            Assert.Contains(">" + Site.Condition + "</option>", form);

            var name = Site.Unique("Asha");
            var page = Site.Post(visitor, "/Home/Contact", "fullname", name, "phonenumber", "9811111111", "location", Site.Location, "patientcondition", Site.Condition).Body();

            Assert.Contains("Your Enquery Send Our Team Connect You Very Soon...", page);
            var row = Assert.Single(Site.Rows("select phonenumber, location, patientcondition from Contectus where fullname = @p0", name));
            // Row values follow the order of the select columns.
            Assert.Equal(new object[] { "9811111111", Site.Location, Site.Condition }, row);
            Assert.NotNull(Site.Mail(name));
        }

        [Fact]
        public void An_incomplete_enquiry_is_neither_stored_nor_mailed()
        {
            // A unique number such as 98 followed by eight hex characters marks the row and mail
            // that must not exist.
            var phone = Site.Unique("98");
            // fullname and patientcondition are left out to make the enquiry incomplete.
            var page = Site.Post(Site.Visitor(), "/Home/Contact", "phonenumber", phone, "location", Site.Location).Body();

            Assert.DoesNotContain("Your Enquery Send", page);
            Assert.Empty(Site.Rows("select id from Contectus where phonenumber = @p0", phone));
            // Mail polls for about 10 seconds before returning null, so this check waits out its
            // full retry time.
            Assert.Null(Site.Mail(phone));
        }

        [Fact]
        public void Ambulance_booking_is_stored_and_mailed()
        {
            var visitor = Site.Visitor();
            Assert.Contains(">" + Site.Location + "</option>", Site.Get(visitor, "/Services/AmbulanceServices"));

            var name = Site.Unique("Ravi");
            // The response is not checked; only the stored row and the mail are.
            Site.Post(visitor, "/Services/AmbulanceServices", "Name", name, "phonenumber", "9822222222", "location", Site.Location);

            var row = Assert.Single(Site.Rows("select phonenumber, location from AmbulanceServices where Name = @p0", name));
            Assert.Equal(new object[] { "9822222222", Site.Location }, row);
            Assert.NotNull(Site.Mail(name));
        }

        [Fact]
        public void Each_care_service_form_stores_the_booking_with_its_service_and_mails_it()
        {
            // Each of these actions stores its booking in the critical_care table, told apart by
            // the service column.
            var services = new[] { "CriticalCare", "NurseCare", "ICU_Set_Up_At_Home", "Baby_Care", "Injection_Visit", "Doctor_Visit", "Lab_Test", "Attendant_Care", "Physiotherapy_Visit", "Bed_Ridden_Patient_Care", "Paralysis_Patient_Care", "Cardiac_Patient_Care", "Parkinsos_s_Care_At_Home", "Rehabilitation_Therapy", "Tarcheostomy_Care_At_Home", "Mother_Care" };
            var visitor = Site.Visitor();
            foreach (var service in services)
            {
                Assert.Contains(">" + Site.Condition + "</option>", Site.Get(visitor, "/Services/" + service));
                var name = Site.Unique("Meena");
                var page = Site.Post(visitor, "/Services/" + service, "name", name, "phone_number", "9833333333", "location", Site.Location, "patientcondition", Site.Condition).Body();

                Assert.Contains("Our Team Connect You Very Soon...", page);
                var row = Assert.Single(Site.Rows("select service, phone_number, location, patientcondition from critical_care where name = @p0", name));
                // CriticalCare and NurseCare are expected to be stored as Critical Care and Nurse
                // Care; every other action's name is expected unchanged.
                Assert.Equal(new object[] { service == "CriticalCare" ? "Critical Care" : service == "NurseCare" ? "Nurse Care" : service, "9833333333", Site.Location, Site.Condition }, row);
                Assert.NotNull(Site.Mail(name));
            }
        }
    }
}
