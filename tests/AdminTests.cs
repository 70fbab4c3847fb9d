/*
 * End-to-end tests of the admin area, driven through the Site helper. Each test creates its own
 * admin account and customer names with Site.Unique instead of relying on rows left by other
 * tests. The tests check four things: admin pages send anonymous visitors to the login page with a
 * ReturnUrl; a wrong password shows the error text; a logged-in admin finds a visitor's bookings
 * on all four lists and is sent to login again after logging out; and login follows a local
 * ReturnUrl.
 */
using System;
using Xunit;

namespace JALRILOR.Tests
{
    public class AdminTests
    {
        static string Account()
        {
            var username = Site.Unique("admin");
            // The account is written straight into adminlogin with the password "right-pass",
            // which the passing tests then type into the login form.
            Site.Exec("insert into adminlogin (username, password) values (@p0, @p1)", username, "right-pass");
            return username;
        }

        [Fact]
        public void Admin_pages_ask_an_anonymous_visitor_to_log_in()
        {
            var response = Site.Visitor().GetAsync("/Admin/Allservices").Result;
            Assert.Equal("/Admin/login", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("ReturnUrl=%2fAdmin%2fAllservices", response.RequestMessage.RequestUri.Query, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void A_wrong_password_shows_the_error()
        {
            var page = Site.Post(Site.Visitor(), "/Admin/login", "username", Account(), "password", "wrong-pass").Body();
            Assert.Contains("PLEASE ENTER RIGHT USERNAME AND PASSWORD...", page);
        }

        [Fact]
        public void The_admin_logs_in_sees_every_booking_and_logs_out()
        {
            var visitor = Site.Visitor();
            var customer = Site.Unique("Sunil");
            Site.Post(visitor, "/Home/Contact", "fullname", customer, "phonenumber", "9866666666", "location", Site.Location);
            Site.Post(visitor, "/Services/AmbulanceServices", "Name", customer, "phonenumber", "9866666666", "location", Site.Location);
            Site.Post(visitor, "/Services/Lab_Test", "name", customer, "phone_number", "9866666666", "location", Site.Location);
            // EquipmentTests.Listed is given the visitor and a new equipment name, and its result
            // is appended to the booking URL as the equipment id.
            Site.Post(visitor, "/Services/bookeqppment/" + EquipmentTests.Listed(visitor, Site.Unique("Monitor")), "customer_name", customer, "phonenumber", "9866666666", "customer_location", Site.Location);

            var admin = Site.Visitor();
            var username = Account();
            var response = Site.Post(admin, "/Admin/login", "username", username, "password", "right-pass");
            Assert.Contains("Admin: " + username, response.Body());
            // Logging in is expected to leave a mail that Site.Mail can find by the username.
            Assert.NotNull(Site.Mail(username));

            foreach (var list in new[] { "Allservices", "Abbulanceorder", "Contectusquery", "Equpmentbookdata" })
                Assert.Contains(customer, Site.Get(admin, "/Admin/" + list));

            // Logout lands on the site root. Afterwards the same client is redirected to the login
            // page again for /Admin/Index, which shows the admin session has ended.
            Assert.Equal("/", admin.GetAsync("/Admin/logout").Result.RequestMessage.RequestUri.AbsolutePath);
            Assert.Equal("/Admin/login", admin.GetAsync("/Admin/Index").Result.RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public void Log_in_goes_on_to_a_local_ReturnUrl()
        {
            // The ReturnUrl is a local path, so a successful login must finish on that page rather
            // than on the admin index.
            var response = Site.Post(Site.Visitor(), "/Admin/login?ReturnUrl=%2fAdmin%2fmaintnance", "username", Account(), "password", "right-pass");
            Assert.Equal("/Admin/maintnance", response.RequestMessage.RequestUri.AbsolutePath);
        }
    }
}
