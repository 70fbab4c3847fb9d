/*
 * Serves the public pages and the contact form. Both Contact actions fill two dropdowns from the
 * location and patient-condition tables. The POST also validates the form, mails a summary and
 * stores it through the contact-us context. The mail helper differs from the admin one only in its
 * recipients, and it swallows failures, so a send problem never stops the form from being saved.
 */
using JALRILOR.Models.Contectus;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Net.Mail;
using System.Net;

namespace JALRILOR.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Both contexts are read on every Contact request, GET or POST, because the view needs
        /// both dropdown lists each time it renders.
        /// </summary>
        patientlocatioContext dblocation = new patientlocatioContext();
        patient_conditionContexr dbpatientcondiation = new patient_conditionContexr();
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }
        public ActionResult Contact()
        {
            List<JALRILOR.Models.Contectus.patientlocation> location = dblocation.getlocation();
            // The location text serves as both the option value and the shown text, so the form
            // posts the location name, not its id.
            ViewBag.patientlocation = new SelectList(location, "location", "location");

            List<JALRILOR.Models.Contectus.patient_condition> condition = dbpatientcondiation.getalldata();
            // The condition dropdown works the same way and posts the Condition text itself.
            ViewBag.droppataientconditaon = new SelectList(condition, "Condition", "Condition");


            return View();
        }

        private void SendEmailNotification(string subject, string body)
        {
            // Exceptions from building the client or the message, or from sending, are printed to
            // the console and dropped.
            try
            {

                // Configure your email settings
                SmtpClient smtpClient = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"])
                {
                    Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"]),
                    Credentials = new NetworkCredential("notifier@mail.example", "YOUR_SMTP_PASSWORD"),
                    EnableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["SmtpEnableSsl"]),
                };

                MailMessage mailMessage = new MailMessage
                {
                    From = new MailAddress("notifier@mail.example"), // Sender's email address
                    Subject = subject,
                    Body = body,
                    IsBodyHtml = true // Set to true if the body contains HTML content
                };

                mailMessage.To.Add("owner@mail.example,enquiries@mail.example"); // Recipient's email address

                using (smtpClient) using (mailMessage) smtpClient.Send(mailMessage);
            }
            catch (Exception e) {
                Console.WriteLine(e);
            }
        }

        [HttpPost]
        public ActionResult Contact(Contectus c)
        {
          
            ContucatusContext contu = new ContucatusContext();
            // The flag is set for any non-null model before validation runs, so it is set even
            // when the form later fails validation.
            if(c != null)
            {
                TempData["Aquery"] = "New Order Ricived";

            }

            // The dropdowns are rebuilt because the view renders again after the post, whether or
            // not the form was accepted.
            List<JALRILOR.Models.Contectus.patientlocation> location = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(location, "location", "location");

            List<JALRILOR.Models.Contectus.patient_condition> condition = dbpatientcondiation.getalldata();
            ViewBag.droppataientconditaon = new SelectList(condition, "Condition", "Condition");

            // A null model gets the error text, and both mail and storage are skipped.
            if (c == null)
            {
                ViewBag.errorquer = "Some Went to wrong Beous your Enquery not send..";
            }
            else
            {
                // Only a valid model is mailed and stored. Otherwise the view shows the validation
                // errors with the posted values.
                if (ModelState.IsValid)
                {
                    // Send email notification
                    string name = c.fullname;
                    string des = "Custmor Come To Contect Us And Rase a Query Now You Contect us ";
                    string phone = c.phonenumber;
                    string locatin = c.location;
                    // The user-supplied fields are HTML-encoded in the body because it is sent as
                    // HTML. The subject is plain text and carries the raw name.
                    SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + des + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phone) + "<br> Custmor Location is:-" + HttpUtility.HtmlEncode(locatin) + " <br> Meera Harry Up Plese Call The Custmor Quckly.....");

                    // Storage runs after the mail call, and because mail failures are swallowed,
                    // the insert still happens when sending fails.
                    contu.contectusdatainsert(c);
                    ViewBag.succes = "Your Enquery Send Our Team Connect You Very Soon...";
                    // Clearing ModelState empties the fields on the re-rendered view, so the sent
                    // enquiry is not shown again.
                    ModelState.Clear();
                }
            }

            return View();
        }
    }
}
