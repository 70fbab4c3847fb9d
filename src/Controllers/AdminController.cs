/*
 * Serves the admin area: every action needs forms authentication except those marked
 * AllowAnonymous, which are the login pages, the credential check, the mail helper and the
 * TempData endpoint. The list actions read rows through a services context or a contact-us context
 * and pass them straight to their views. A successful login POST sets the auth cookie, stores the
 * name in Session, mails a notification and then redirects. Logout clears both the cookie and that
 * Session entry.
 */
using JALRILOR.Models.Admin;
using JALRILOR.Models.Contectus;
using JALRILOR.Models.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace JALRILOR.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        /// <summary>
        /// MVC creates one controller per request, so this context lives for a single request and
        /// is shared by the service, ambulance and equipment list actions.
        /// </summary>
        critical_careContext dbcriticalcare = new critical_careContext();


        // GET: Admin
        [Authorize]
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Allservices()
        {
            List<JALRILOR.Models.Services.critical_care> critical_ = dbcriticalcare.getallservices();
            return View(critical_);
        }
        public ActionResult Abbulanceorder()
        {
            List<JALRILOR.Models.Services.AmbulanceServices> ambulanceorder = dbcriticalcare.getambulanceorderdata();
            return View(ambulanceorder);
        }

        public ActionResult Contectusquery()
        {
            // The contact-us rows come from their own context, created here, so it is only built
            // when this action runs.
            ContucatusContext contucatus = new ContucatusContext();
            List<Contectus> Contecus = contucatus.getallconectdat();
            return View(Contecus);
        }
        public ActionResult Equpmentbookdata()
        {
            List<JALRILOR.Models.Services.BookEqupment> Equipmentbook = dbcriticalcare.getbookequpmentdata();
            return View(Equipmentbook);
        }

        //LOGIN
        [AllowAnonymous]
        public ActionResult login()
        {
            return View();
        }
        [HttpPost]
        [AllowAnonymous]
        public ActionResult login(JALRILOR.Models.Admin.adminlogin c, string ReturnUrl)
        {
            // Isvalid loads every admin row and needs an exact username and password match. The
            // cookie, session entry and mail are only set up after a match.
            if (Isvalid(c))
            {
                // Passing false makes the cookie last only for the browser session, so the login
                // does not survive closing the browser.
                FormsAuthentication.SetAuthCookie(c.username, false);

                // Optionally, set a flag or variable to indicate that the user has logged in
                Session["username"] = c.username;
                // The name is HTML-encoded because the mail body is sent as HTML. Send failures
                // are caught inside SendEmailNotification, so a mail problem never blocks the
                // login.
                string uname = HttpUtility.HtmlEncode(c.username);
                SendEmailNotification("Hey Meera This Mail for Your website  A New User Login on your Admin Panal Dashbord ",
                              "<br> User Name is " + uname);
                // Redirect to the home page or any other desired page
                if (ReturnUrl != null && Url.IsLocalUrl(ReturnUrl))
                {
                    // Only local return URLs are followed, so a ReturnUrl that points at another
                    // site falls back to Index.
                    return Redirect(ReturnUrl);

                }
                else
                {

                    return RedirectToAction("Index");
                }
            }
            // Authentication failed, display an error message
            else
            {
                // The message is read by the view rendered in this same request, not after a
                // redirect.
                TempData["erroeonlogn"] = "PLEASE ENTER RIGHT USERNAME AND PASSWORD...";
                return View();
            }

        }

        [AllowAnonymous]
        public bool Isvalid(JALRILOR.Models.Admin.adminlogin c)
        {
            JALRILOR.Models.Admin.adminloginContecxt adminuser = new JALRILOR.Models.Admin.adminloginContecxt();

            // Find returns the first row whose username and password both equal the posted values,
            // using case-sensitive ordinal comparison, or null if no row matches.
            JALRILOR.Models.Admin.adminlogin login = adminuser.login().Find(model => model.username == c.username && model.password == c.password);

            if (login != null)
            {
                if (c.username == login.username && c.password == login.password)
                {
                    return true;
                }
            }
            return false;
        }
        [AllowAnonymous]
        private void SendEmailNotification(string subject, string body)
        {
            // Any exception is written to the console and swallowed, for example from a
            // non-numeric SmtpPort, a non-boolean SmtpEnableSsl or a failed send. Callers never
            // see it.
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

                // A comma-separated string passed to To.Add adds each address as a separate
                // recipient.
                mailMessage.To.Add("owner@mail.example,staff@mail.example"); // Recipient's email address

                // The using statements dispose the client and the message after the send, even
                // when Send throws.
                using (smtpClient) using (mailMessage) smtpClient.Send(mailMessage);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        [AllowAnonymous]
        public JsonResult GetTempData()
        {
            // The as cast gives null when the entry is missing or is not a string, and the JSON
            // then carries a null Equmpent.
            string message = TempData["Equmpent"] as string;
            // Reading TempData marks the entry for removal at the end of the request. Keep cancels
            // that removal.
            TempData.Keep("Equmpent"); // Keep TempData intact for subsequent requests
            // MVC refuses to return JSON to a GET request unless AllowGet is given.
            return Json(new { Equmpent = message }, JsonRequestBehavior.AllowGet);
        }

        //Logout
        public ActionResult logout()
        {
            FormsAuthentication.SignOut();
            // SignOut only removes the auth cookie, so the Session name has to be cleared
            // separately.
            Session["username"] = null;
            return RedirectToAction("Index", "Home");
        }

        public ActionResult maintnance()
        {
            return View();
        }
    }
}
