/*
 * Drives the equipment rental pages over HTTP and checks the results in the database through Site.
 * Each listing is posted as a multipart form and its id is read back by its unique name, and the
 * other steps use that id to view or book the item. Each test makes its own cookie-holding
 * visitor, and GetTempData is read with that same visitor, so what it returns depends on what that
 * visitor posted before.
 */
using System;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace JALRILOR.Tests
{
    public class EquipmentTests
    {
        // a 1x1 PNG image
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        /// <summary>
        /// Returns the raw response body, so refusals that come back as an inline script alert can
        /// be matched as text; the format test sends the same image bytes under another file name,
        /// so the name alone decides the refusal it expects.
        /// </summary>
        static string Upload(HttpClient visitor, string name, string fileName, byte[] image)
        {
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(name), "equipmentname");
            form.Add(new StringContent("500 a day"), "rentprice");
            form.Add(new ByteArrayContent(image), "Fileuplod", fileName);
            return visitor.PostAsync("/Services/Medical_Equipment_On_Rent", form).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Lists equipment with the sample image and returns its new id; Single throws unless
        /// exactly one row has the name, which is why callers pass a Site.Unique name.
        /// </summary>
        public static int Listed(HttpClient visitor, string name)
        {
            Upload(visitor, name, "bed.png", Png);
            return Convert.ToInt32(Site.Rows("select id from Medical_Equipment_On_Rent where equipmentname = @p0", name).Single()[0]);
        }

        [Fact]
        public void An_uploaded_image_is_saved_and_shown_in_the_catalogue()
        {
            var visitor = Site.Visitor();
            var name = Site.Unique("Wheelchair");
            var id = Listed(visitor, name);

            var catalogue = Site.Get(visitor, "/Services/Medical_Equipment_On_show");
            Assert.Contains(name, catalogue);
            // The catalogue must link the new item to its booking page by id.
            Assert.Contains("href=\"/Services/bookeqppment/" + id + "\"", catalogue);
            var image = (string)Site.Rows("select equipmentimage from Medical_Equipment_On_Rent where id = @p0", id).Single()[0];
            // The stored path is app-relative and begins with the uploaded name's stem, bed, then
            // an underscore.
            Assert.StartsWith("~/Image/bed_", image);
            // Substring(1) drops the ~, so ~/Image/bed_x.png becomes /Image/bed_x.png, the form
            // expected in the img src and fetchable against the visitor's base address.
            Assert.Contains("src=\"" + image.Substring(1) + "\"", catalogue);
            // The served file must match the uploaded bytes exactly.
            Assert.Equal(Png, visitor.GetByteArrayAsync(image.Substring(1)).Result);
        }

        [Fact]
        public void An_image_over_1_MB_or_of_another_format_is_refused()
        {
            var visitor = Site.Visitor();
            var big = Site.Unique("Oxygen");
            // 1000001 zero bytes is one byte over 1,000,000 under a .png name, so only the size
            // can cause this refusal.
            Assert.Contains("<script>alert('File Is Over Size File Less 1 MB')</script>", Upload(visitor, big, "big.png", new byte[1000001]));
            var gif = Site.Unique("Walker");
            Assert.Contains("<script>alert('Format Not Supported.......')</script>", Upload(visitor, gif, "walker.gif", Png));
            // Neither refused upload may leave a row; one query checks both names.
            Assert.Empty(Site.Rows("select id from Medical_Equipment_On_Rent where equipmentname in (@p0, @p1)", big, gif));
        }

        [Fact]
        public void A_booking_is_stored_with_its_equipment_mailed_and_left_for_GetTempData()
        {
            var visitor = Site.Visitor();
            var equipment = Site.Unique("Bed");
            var id = Listed(visitor, equipment);
            var name = Site.Unique("Kiran");
            // HttpClient follows any redirect, so Body is the page the post ends on.
            var page = Site.Post(visitor, "/Services/bookeqppment/" + id, "customer_name", name, "phonenumber", "9844444444", "customer_location", Site.Location).Body();

            Assert.Contains("Our Team Connect You Very Soon...", page);
            var row = Assert.Single(Site.Rows("select phonenumber, customer_location, equipmentid, equipmentname from BookEqupment where customer_name = @p0", name));
            // equipmentid reads back as a long, and the array comparison checks each element with
            // its boxed type, so id is widened or 5 would not equal 5L.
            Assert.Equal(new object[] { "9844444444", Site.Location, (long)id, equipment }, row);
            Assert.NotNull(Site.Mail(name));
            // The test expects a POST and then a GET to both return the message, so reading it
            // once does not clear it for this visitor.
            Assert.Equal("{\"Equmpent\":\"New Order  In Equpments Ricived\"}", Site.Post(visitor, "/Admin/GetTempData").Body());
            Assert.Equal("{\"Equmpent\":\"New Order  In Equpments Ricived\"}", Site.Get(visitor, "/Admin/GetTempData"));
        }

        [Fact]
        public void An_incomplete_booking_goes_back_to_the_catalogue()
        {
            var visitor = Site.Visitor();
            var id = Listed(visitor, Site.Unique("Crutch"));
            // Only phonenumber is sent; customer_name and customer_location are left out.
            var response = Site.Post(visitor, "/Services/bookeqppment/" + id, "phonenumber", "9855555555");

            // RequestMessage holds the request after redirects, so its path shows where the site
            // sent the visitor.
            Assert.EndsWith("/Services/Medical_Equipment_On_show", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Empty(Site.Rows("select customer_name from BookEqupment where phonenumber = @p0", "9855555555"));
            // This visitor stored no booking, so the key comes back with null.
            Assert.Equal("{\"Equmpent\":null}", Site.Get(visitor, "/Admin/GetTempData"));
        }
    }
}
