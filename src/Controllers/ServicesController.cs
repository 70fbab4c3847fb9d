/*
 * Serves the booking pages of a home-care service website. Each service has a GET action that
 * fills drop-down lists and a POST action that stores the submitted form through a data context
 * and mails a notification. The ambulance and equipment-booking posts store first and mail second,
 * while every care-service post built on critical_care mails first and stores second. All mail
 * goes through SendEmailNotification, which reads SMTP settings from appSettings and handles its
 * own exceptions, so a mail error never stops a booking. The equipment listing is fed by
 * Medical_Equipment_On_Rent, which saves an uploaded image under ~/Image/ and records its
 * app-relative path with the item.
 */
using JALRILOR.Models.Contectus;
using JALRILOR.Models.Services;
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace JALRILOR.Controllers
{
    /// <summary>
    /// MVC creates a new controller for each request, so the six contexts below are created fresh
    /// per request and are not shared between users.
    /// </summary>
    public class ServicesController : Controller
    {
        /// <summary>
        /// Every care-service POST stores through this context, and each service has its own store
        /// method on it; the caller chooses the service by which method it calls.
        /// </summary>
        critical_careContext criticaldb = new critical_careContext();
        /// <summary>
        /// Supplies the patient-condition rows whose Condition property fills the second drop-down
        /// on the care forms.
        /// </summary>
        patient_conditionContexr dbcondition = new patient_conditionContexr();
        /// <summary>
        /// Writes uploaded equipment items and reads them back for the listing page.
        /// </summary>
        Medical_Equipment_On_RentContext meordb = new Medical_Equipment_On_RentContext();
        /// <summary>
        /// Used only by the ambulance POST to store the booking.
        /// </summary>
        AmbulanceServicesContext dbservices = new AmbulanceServicesContext();
        /// <summary>
        /// Source of the location drop-down on every booking form; its rows expose a location
        /// property.
        /// </summary>
        patientlocatioContext dblocation = new patientlocatioContext();
        /// <summary>
        /// Stores equipment bookings; the equipment rows themselves come from meordb.
        /// </summary>
        bookequpmentContext dbbookequpment = new bookequpmentContext();
        // GET: Services

        /// <summary>
        /// shows the ambulance booking form with the location list
        /// </summary>
        /// <returns></returns>
        public ActionResult AmbulanceServices()
        {
            var droplocation = dblocation.getlocation();
            // SelectList uses location as both the submitted value and the visible text, so the
            // form posts the location name itself rather than a key.
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            return View();
        }

        /// <summary>
        /// stores the ambulance booking in the database and sends the notification mail
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AmbulanceServices(AmbulanceServices s )
        {
            // Only list building and the store call can reach this catch; mail failures never do,
            // because SendEmailNotification catches its own exceptions.
            try
            {
                // The list is rebuilt before anything else because ViewBag from the GET is gone on
                // a POST. Both the success view and the error view need the drop-down again.
                var droplocation = dblocation.getlocation();
                ViewBag.patientlocation = new SelectList(droplocation, "location", "location");

                // Values are copied out for the mail only; s itself is what gets stored.
                string name = s.Name;    
                string booking = "Custmor Book Ambulance Serivice";
                string phonenumber = s.phonenumber;
                string location= s.location;

                // Stored before the mail is sent. If this insert throws, no mail goes out and
                // control jumps to the catch with the form values kept.
                dbservices.InsertAbulancequery(s);
                // Send email notification
                SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + "<br> Custmor Location is:-"+HttpUtility.HtmlEncode(location)+" <br> Meera Harry Up Plese Call The Custmor Quckly.....");

                if ( dbservices != null)
                {
   
                    // Controller.Json returns a JsonResult, so TempData holds that object rather
                    // than a plain string. TempData, unlike ViewBag, also survives into the next
                    // request.
                    TempData["hh"] = Json("One new ambulance oreder recived");
                }



            }
            catch (Exception ex)
            {
                // Handle exceptions appropriately (e.g., log the error)
                Console.WriteLine("Error: " + ex.Message);
                // This message is shown in place of the success flow. No mail was sent if the
                // insert was what failed.
                ViewBag.ErrorMessage = "An error occurred while creating the employee or sending the email.";
                // Passing s back re-renders the form with what the user typed, so they can
                // resubmit without retyping.
                return View(s);
            }

            // No model is passed on success, and ModelState is not cleared here, so HTML helpers
            // still take the posted values from ModelState.
            return View();
        }

        /// <summary>
        /// sends the booking notification mail to the office.
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        private void SendEmailNotification(string subject, string body)
        {
            // Any exception from configuration, connection or sending is caught below and written
            // to the console. Callers never see a mail failure and cannot tell whether the mail
            // went out.
            try
            {
                // Host, port and SSL come from the appSettings keys SmtpHost, SmtpPort and
                // SmtpEnableSsl. A missing SmtpPort converts to 0, which the Port setter rejects
                // with an exception, and a non-numeric one throws FormatException; a missing
                // SmtpEnableSsl converts to false, so the connection runs without SSL.
                var smtpClient = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"])
                {
                    Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SmtpPort"]),
                    Credentials = new NetworkCredential("notifications@clinic.example", "SMTP_PASSWORD_PLACEHOLDER"),
                    EnableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["SmtpEnableSsl"]),
                };
                // IsBodyHtml makes mail clients render the body as HTML, which is why callers
                // HTML-encode the user-supplied name, phone and location in the body. The subject
                // stays plain text.
                var message = new MailMessage
                {
                    From = new MailAddress("notifications@clinic.example"),
                    Subject = subject,
                    Body = body,
                    IsBodyHtml = true,
                };

                // The single string holds comma-separated addresses. MailAddressCollection.Add
                // splits it, so both recipients receive the same message.
                message.To.Add("developer@clinic.example,office@clinic.example");
                // The chained using statements dispose the message and the client after Send
                // returns or throws, releasing the SMTP connection.
                using (smtpClient) using (message) smtpClient.Send(message);
            }
            catch (Exception ex)
            {
                // Handle exceptions appropriately
                Console.WriteLine(ex);
            }
        }

        //entery Details Medical_Equipment_On_Rent


        public ActionResult Medical_Equipment_On_Rent()
        {
            // Shows the empty equipment entry form; unlike the booking forms, it sets no
            // drop-downs.
            return View();  
        }



        /// <summary>
        /// handles the multipart form data: saves the image file (jpg, jpeg or png up to 1 MB)
        /// in the Image folder and stores the equipment record in the database.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Medical_Equipment_On_Rent(Medical_Equipment_On_Rent m)
        {
            // When model binding fails, nothing is saved and no alert is set; the same empty view
            // is returned. When it succeeds, Fileuplod must be set, since its FileName is read
            // with no null check.
            if (ModelState.IsValid)
            {

                // Step 1: Save the file to a folder
                var fileName = Path.GetFileNameWithoutExtension(m.Fileuplod.FileName);
                // For "Bed.PNG", fileName is "Bed" and fileExtension is ".PNG", with the dot and
                // the original case kept.
                var fileExtension = Path.GetExtension(m.Fileuplod.FileName);

                HttpPostedFileBase file = m.Fileuplod;
                // ContentLength is the upload size in bytes.
                int filesize = file.ContentLength;
                // The comparison only matches in any case because of ToLower, so ".PNG" and ".Jpg"
                // pass. Any other extension, or a name with no extension, falls to the else
                // branch.
                if (fileExtension.ToLower() == ".jpg" || fileExtension.ToLower() == ".jpeg" || fileExtension.ToLower() == ".png")
                {
                    // The limit is 1,000,000 bytes, not 1,048,576. A file of exactly 1,000,000
                    // bytes passes, and one of 1,000,001 bytes is rejected.
                    if (filesize <= 1000000)
                    {
                        // Appends a GUID in N format (32 hex digits, no hyphens), so repeated
                        // uploads of the same name do not overwrite each other. For example,
                        // "Bed.PNG" becomes "Bed_<32 hex digits>.PNG", keeping the original
                        // extension case.
                        fileName += "_" + Guid.NewGuid().ToString("N") + fileExtension;
                        //Step 2:Genrate the patha file save on the folder
                        m.equipmentimage = "~/Image/" + fileName;
                        // Order matters here. The app-relative path has already been stored in
                        // equipmentimage, and only then is fileName overwritten with the physical
                        // disk path from MapPath for SaveAs.
                        fileName = Path.Combine(Server.MapPath("~/Image/"), fileName);
                        // The file is written before the database insert, so if the insert throws,
                        // the image stays on disk with no record pointing to it.
                        m.Fileuplod.SaveAs(fileName);

                        // Step 3: Save the file path to the database
                        meordb.insertEquipment( m);
                    }
                    else
                    {
                        // For an oversized file, nothing is written to disk or the database, and
                        // the message goes into TempData as a script snippet.
                        TempData["lenghtmessage"] = "<script>alert('File Is Over Size File Less 1 MB')</script>";
                    }

                }
                else
                {
                    // For a wrong file type, the size is never checked and nothing is saved.
                    TempData["Extansionmassege"] = "<script>alert('Format Not Supported.......')</script>";
                }


            }


            // Every branch ends here with no model. Any redisplayed values come from ModelState,
            // which is not cleared.
            return View();

        }

        /// <summary>
        /// loads all equipment records to show on the website.
        /// </summary>
        /// <returns></returns>
        public ActionResult Medical_Equipment_On_show()
        {
            // Passes whatever getallEquipment returns straight to the view as its model. The image
            // paths in it are in the app-relative ~/Image/ form set during upload.
            var trecord = meordb.getallEquipment();  
            return View(trecord);   
        
        }
        /// <summary>
        /// shows the booking form for a Medical_Equipment_On_Rent service
        /// with the location list.
        /// </summary>
        /// <returns></returns>
        public ActionResult bookeqppment()
        {
            // Only the location list is set up here; this form gets no condition drop-down.
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            return View();
        }
        /// <summary>
        /// function parameter is BookEqupment , Medical_Equipment_On_RentContext , int;
        /// stores the equipment booking and sends the notification mail.
        /// </summary>
        /// <param name="bq"></param>
        /// <param name="anotherContext"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult bookeqppment(BookEqupment bq, Medical_Equipment_On_RentContext anotherContext,int id)
        {
            // ModelState is checked twice. This first check only sets the TempData notice, so an
            // invalid post that takes the redirect below carries no notice.
            if(ModelState.IsValid)
            {
                TempData["Equmpent"] ="New Order  In Equpments Ricived" ;
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");

            // A valid booking is stored, mailed, confirmed and then cleared. An invalid one is
            // sent to the equipment listing instead of redisplaying the form, so its field errors
            // are not shown.
            if (ModelState.IsValid)
            {
                string name = bq.customer_name;
                string booking = "Medical Equpment On Rent";
                string phonenumber = bq.phonenumber;
                string location = bq.customer_location;

                // anotherContext is not one of the fields: the model binder creates it from the
                // request like any complex parameter. id comes from the route or query string, and
                // a request without id fails before this action runs because int cannot be null.
                dbbookequpment.InsertEquipmentQuery(bq, anotherContext, id);
                // Sent after the insert. If the insert throws, the exception leaves the action
                // with no mail sent, since nothing here catches it.
                SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
                // ViewBag only reaches the view rendered by this response.
                ViewBag.booksucdes = "Our Team Connect You Very Soon...";
                // Clearing ModelState makes the HTML helpers render empty fields instead of the
                // posted values, so the form resets after a successful booking.
                ModelState.Clear();
            }
            else
            {
                // RedirectToAction makes the browser issue a new GET, so the ViewBag values set
                // above are not carried over.
                return RedirectToAction("Medical_Equipment_On_show");
            }

            return View();
        
        }

        /// <summary>
        /// shows the critical care booking form with the location and patient condition lists.
        /// </summary>
        /// <returns></returns>
        public ActionResult CriticalCare()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            // Care forms get a second drop-down. The condition rows use Condition as both value
            // and text, the same pattern as the location list.
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }

        /// <summary>
        /// sends the notification mail and stores the critical care booking in the database.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>

        [HttpPost]

        public ActionResult CriticalCare(critical_care c)
        {

            // There is no ModelState check in this action or in the care actions below, so the
            // booking proceeds whatever the validation result. The TempData notice is set whenever
            // an object was bound.
            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            // The lists are refilled because the same view is returned below and needs them; the
            // ViewBag values from the GET are gone.
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            // name appears unencoded in the plain-text subject and HTML-encoded in the HTML body.
            string name = c.name;
            // booking is a literal used only to label the mail; storage tells services apart by
            // which criticaldb method is called.
            string booking = "Critical Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            // Mail goes out before the store call. If criticalcaredata throws, the notification
            // has already been sent and the exception leaves the action unhandled.
            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.criticalcaredata(c);
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            // Clears the posted values so the re-rendered form is blank, with booksucdes shown as
            // the confirmation.
            ModelState.Clear();
            return View();

        }

        // nurse critical_care 
        public ActionResult NurseCare()
        {
            // Same list setup as CriticalCare; only the view rendered differs.
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Same flow as the CriticalCare POST, with the label "Nurse Care" and criticaldb.NurseCare
        /// as the store call.
        /// </summary>
        [HttpPost]

        public ActionResult NurseCare(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Nurse Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            // Runs after the mail, so a failure here leaves a sent notification for a booking that
            // was not stored.
            criticaldb.NurseCare(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }


        // critical_care 
        public ActionResult ICU_Set_Up_At_Home()
        {
            // Form for the ICU service; both drop-downs are filled just as in the other care GETs.
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Follows the shared care pattern: TempData notice, lists refilled, then mail before
        /// store.
        /// </summary>
        [HttpPost]

        public ActionResult ICU_Set_Up_At_Home(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            // From this action on, each label matches the action name with its underscores,
            // whereas CriticalCare and NurseCare use spaced labels.
            string booking = "ICU_Set_Up_At_Home";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            // The ICU-specific store method on the shared critical_care context.
            criticaldb.ICU_Set_Up_At_Home(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        public ActionResult Baby_Care()
        {
            // Baby care form; it uses the same location and condition sources as every care GET.
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// POST for baby care; it sends the same critical_care model to criticaldb.Baby_Care after
        /// mailing.
        /// </summary>
        [HttpPost]

        public ActionResult Baby_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Baby_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Baby_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Injection visit form; it sets both drop-downs like the other care GETs.
        /// </summary>
        public ActionResult Injection_Visit()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Injection visit booking: mails with the label "Injection_Visit", then stores through
        /// criticaldb.Injection_Visit.
        /// </summary>
        [HttpPost]

        public ActionResult Injection_Visit(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Injection_Visit";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Injection_Visit(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Doctor visit form with the location and condition lists.
        /// </summary>
        public ActionResult Doctor_Visit()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Doctor visit booking. As in every care POST, there is no try block, so a failing store
        /// call surfaces as an unhandled error after the mail.
        /// </summary>
        [HttpPost]

        public ActionResult Doctor_Visit(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Doctor_Visit";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Doctor_Visit(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Lab test form; both lists are loaded on each request.
        /// </summary>
        public ActionResult Lab_Test()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Lab test booking, stored through criticaldb.Lab_Test with the label "Lab_Test" in the
        /// mail.
        /// </summary>
        [HttpPost]

        public ActionResult Lab_Test(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Lab_Test";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Lab_Test(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Attendant care form, set up the same way as the other care GETs.
        /// </summary>
        public ActionResult Attendant_Care()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Attendant care booking; its flow and field reads match the other critical_care posts.
        /// </summary>
        [HttpPost]

        public ActionResult Attendant_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Attendant_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            // Attendant_Care on criticaldb is the only difference from the sibling actions besides
            // the label.
            criticaldb.Attendant_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Physiotherapy visit form with both drop-downs.
        /// </summary>
        public ActionResult Physiotherapy_Visit()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Physiotherapy booking: notice, lists, mail, then criticaldb.Physiotherapy_Visit.
        /// </summary>
        [HttpPost]

        public ActionResult Physiotherapy_Visit(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Physiotherapy_Visit";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Physiotherapy_Visit(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Bed-ridden patient care form with both drop-downs.
        /// </summary>
        public ActionResult Bed_Ridden_Patient_Care()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Bed-ridden care booking, stored through criticaldb.Bed_Ridden_Patient_Care after the
        /// mail.
        /// </summary>
        [HttpPost]

        public ActionResult Bed_Ridden_Patient_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Bed_Ridden_Patient_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Bed_Ridden_Patient_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Paralysis patient care form; both lists are refilled per request.
        /// </summary>
        public ActionResult Paralysis_Patient_Care()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Paralysis care booking; it uses the same critical_care fields name, phone_number and
        /// location for the mail.
        /// </summary>
        [HttpPost]

        public ActionResult Paralysis_Patient_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Paralysis_Patient_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Paralysis_Patient_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Cardiac patient care form with both drop-downs.
        /// </summary>
        public ActionResult Cardiac_Patient_Care()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Cardiac care booking, stored through criticaldb.Cardiac_Patient_Care.
        /// </summary>
        [HttpPost]

        public ActionResult Cardiac_Patient_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Cardiac_Patient_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Cardiac_Patient_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Parkinson's care form, set up like the other care GETs.
        /// </summary>
        public ActionResult Parkinsos_s_Care_At_Home()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        [HttpPost]

        public ActionResult Parkinsos_s_Care_At_Home(critical_care c)
        {

            if (c != null)
            {
                // Unlike the other care actions, the notice stored here is icon markup rather than
                // the text message, so the next page receives HTML in TempData["Autation"].
                TempData["Autation"] = "<i class='fa-solid fa-exclamation'></i>";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Parkinsos_s_Care_At_Home";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            // The store method name has no underscore before Care (Parkinsos_sCare_At_Home), while
            // the action name and the mail label keep it.
            criticaldb.Parkinsos_sCare_At_Home(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Rehabilitation therapy form with both drop-downs.
        /// </summary>
        public ActionResult Rehabilitation_Therapy()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Rehabilitation booking; it mails first, then stores through
        /// criticaldb.Rehabilitation_Therapy.
        /// </summary>
        [HttpPost]

        public ActionResult Rehabilitation_Therapy(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Rehabilitation_Therapy";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Rehabilitation_Therapy(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Tracheostomy care form, using the action's own spelling; both lists are set.
        /// </summary>
        public ActionResult Tarcheostomy_Care_At_Home()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Tracheostomy care booking; the label and store method reuse the action's spelling,
        /// Tarcheostomy.
        /// </summary>
        [HttpPost]

        public ActionResult Tarcheostomy_Care_At_Home(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Tarcheostomy_Care_At_Home";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Tarcheostomy_Care_At_Home(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }

        /// <summary>
        /// Mother care form, the last of the care GETs, with both drop-downs.
        /// </summary>
        public ActionResult Mother_Care()
        {
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");
            return View();

        }


        /// <summary>
        /// Mother care booking: mails with the label "Mother_Care", stores through
        /// criticaldb.Mother_Care, then clears the form.
        /// </summary>
        [HttpPost]

        public ActionResult Mother_Care(critical_care c)
        {

            if (c != null)
            {
                TempData["Autation"] = "New Order Ricived";
            }
            var droplocation = dblocation.getlocation();
            ViewBag.patientlocation = new SelectList(droplocation, "location", "location");
            var dropcondition = dbcondition.getalldata();
            ViewBag.droppataientconditaon = new SelectList(dropcondition, "Condition", "Condition");

            string name = c.name;
            string booking = "Mother_Care";
            string phonenumber = c.phone_number;
            string location = c.location;

            SendEmailNotification("Hey Meera This Mail for Your website  A New Custmore Name is " + name + " Book Somthing Plese Open the Mail For All Details", "<h1>Coustmor Datails is<br> Name is :- </h1><h1>" + HttpUtility.HtmlEncode(name) + " </h1><br> Which Serivice Booked By Custmor is :-" + booking + " <br>Custmor Phone Number Is:-" + HttpUtility.HtmlEncode(phonenumber) + " <br> Custmor Location is:-" + HttpUtility.HtmlEncode(location) + "<br> Meera Harry Up Plese Call The Custmor Quckly.....");
            criticaldb.Mother_Care(c);// store on the database
            ViewBag.booksucdes = "Our Team Connect You Very Soon...";
            ModelState.Clear();
            return View();

        }


    }
}
