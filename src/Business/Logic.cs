/*
 * Reads and writes users, hosts, virtual machines, cyber incidents, mailbox entries and activity
 * views through a DatabaseCFT context. Every method opens its own context in a using block, runs
 * one query or save, and disposes it, so no state carries over between calls. List queries call
 * ToList before the context closes; most write methods catch every exception and report success as
 * a Boolean, and the count methods return "0" on failure. AddHost, AddUsers, AddCyber and AddVM
 * look a row up by key, insert it when absent, and otherwise copy selected fields onto the tracked
 * row before saving. VMLocationAnalytic and VMOSAnalytic group a user's VM list in memory and
 * compute rounded percentages.
 */
using CloudForensics.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;

namespace CloudForensics.Business
{
    /// <summary>
    /// Static, with no fields, so callers need no instance and no setup order between calls.
    /// </summary>
    public static class Logic
    {
        /// <summary>
        /// Inserts unconditionally, with no lookup by USER_ID as in AddUsers; any exception from
        /// Add or SaveChanges, such as a key conflict, turns into false.
        /// </summary>
        internal static Boolean AddUser(USER user)
        {
            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    db.USERS.Add(user);
                    db.SaveChanges();

                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns an empty list when no USERS_MACHINES row has this log id.
        /// </summary>
        internal static List<USERS_MACHINES> GetMachineLog(int fk_log_id)
        {
            using (var Database = new DatabaseCFT())
            {
                // ToList runs the query while the context is still open; a deferred query returned
                // past the using block would run against a disposed context.
                return Database.USERS_MACHINES.Where(s => s.fk_log_id == fk_log_id).ToList();
            }
        }
        internal static List<V_VM_RESULTS> GetVMResult(int fk_log_id)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.V_VM_RESULTS.Where(s => s.fk_log_id == fk_log_id).ToList();
            }
        }

        internal static List<V_HOST_LIST> GetHostList(int UserID)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.V_HOST_LIST.Where(s => s.USER_ID == UserID).ToList();
            }
        }
        /// <summary>
        /// First throws when no mailbox row has this MailID, and nothing here catches it, so the
        /// exception reaches the caller.
        /// </summary>
        internal static MailBox GetMailBox(int MailID)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.MailBoxes.Where(s => s.MailID == MailID).First();
            }
        }
        /// <summary>
        /// Returns a List of V_CYBER_INCIDENTS typed as Object, so callers must cast it to use it
        /// as a list.
        /// </summary>
        internal static Object GetCyberIncidents(int UserID)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.V_CYBER_INCIDENTS.Where(s => s.USER_ID == UserID).ToList();
            }
        }
        internal static List<V_USERS> GetUsersList()
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.V_USERS.ToList();
            }
        }
        /// <summary>
        /// The projection into DropDownListItems is part of the query, so only SYSTEM and HOST_ID
        /// are read, as Text and Value.
        /// </summary>
        internal static List<DropDownListItems> GetHostDropDownList(int UserID)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.V_HOST_LIST.Where(s => s.USER_ID == UserID).Select(s => new DropDownListItems()
                {
                    Text = s.SYSTEM,
                    Value = s.HOST_ID

                }).ToList();
            }
        }
        /// <summary>
        /// Counts every HOST row, not just one user's; any exception, such as a failed connection,
        /// gives "0", the same text as an empty table.
        /// </summary>
        internal static String GetTotalHost()
        {
            try
            {
                using (var Database = new DatabaseCFT())
                {
                    int Result = Database.HOSTs.Count();
                    return Result.ToString();
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Counts every CYBER_INCIDENTS row, with the same "0" fallback as GetTotalHost.
        /// </summary>
        internal static String GetTotalIncident()
        {
            try
            {
                using (var Database = new DatabaseCFT())
                {
                    int Result = Database.CYBER_INCIDENTS.Count();
                    return Result.ToString();
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// The alerts total is the number of MailBoxes rows.
        /// </summary>
        internal static String GetTotalAlerts()
        {
            try
            {
                using (var Database = new DatabaseCFT())
                {
                    int Result = Database.MailBoxes.Count();
                    return Result.ToString();
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Counts every USERS row, with the same "0" fallback.
        /// </summary>
        internal static String GetTotalMember()
        {
            try
            {
                using (var Database = new DatabaseCFT())
                {
                    int Result = Database.USERS.Count();
                    return Result.ToString();

                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Lists the machines of one host; a machine with OS "Linux" and CPU "4" shows as
        /// "Linux(4)" with MACHINEID as the value.
        /// </summary>
        internal static List<DropDownListItems> GetVmDropDown(int host)
        {
            using (var Database = new DatabaseCFT())
            {
                return Database.MACHINES.Where(s => s.FK_HOST == host).Select(s => new DropDownListItems()
                {
                    Text = s.OS + "(" + s.CPU + ")",
                    Value = s.MACHINEID
                }).ToList();
            }
        }
        /// <summary>
        /// Runs the same V_VMS_LIST filter by USER_ID as GetVMs and GetVMsLocation.
        /// </summary>
        internal static List<V_VMS_LIST> GetVMS(int UserID)
        {
            using (var Database = new DatabaseCFT())
            {

                return Database.V_VMS_LIST.Where(s => s.USER_ID == UserID).ToList();
            }
        }


        /// <summary>
        /// Returns null when the user has no host; with no OrderBy, which host comes back when
        /// there are several is up to the database.
        /// </summary>
        internal static HOST GetFirstHostVM(int USER_ID)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.HOSTs.FirstOrDefault(s => s.FK_USER == USER_ID);
            }
        }
        internal static List<V_VMS_LIST> GetVMs(int USER_ID)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.V_VMS_LIST.Where(s => s.USER_ID == USER_ID).ToList();
            }
        }
        /// <summary>
        /// Returns the V_ACTIVITY_LOG rows for one user, empty when none.
        /// </summary>
        internal static List<V_ACTIVITY_LOG> GetVMsLog(int USER_ID)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.V_ACTIVITY_LOG.Where(s => s.USER_ID == USER_ID).ToList();
            }
        }

        internal static Boolean AddHost(HOST host)
        {
            try
            {

                using (DatabaseCFT db = new DatabaseCFT())
                {

                    // The match is on HOST_ID alone, so whether this call inserts or updates
                    // depends only on the HOST_ID the caller set.
                    HOST _host = db.HOSTs.FirstOrDefault(s => s.HOST_ID == host.HOST_ID);


                    if (_host == null)
                    {
                        // The new row is inserted with whatever HOST_ID and other values the
                        // caller filled in.
                        db.HOSTs.Add(host);
                        db.SaveChanges();
                        return true;
                    }
                    else
                    {

                        // Only these seven fields are copied onto the tracked row; FK_USER and any
                        // other column keeps its stored value.
                        _host.SYSTEM = host.SYSTEM;
                        _host.CORE = host.CORE;
                        _host.FK_COUNTRY = host.FK_COUNTRY;
                        _host.OS = host.OS;
                        _host.CPU = host.CPU;
                        _host.RAM = host.RAM;
                        _host.STORAGE = host.STORAGE;
                        // The row was loaded by this context, so SaveChanges writes only the
                        // changed fields back.
                        db.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        internal static Boolean AddUsers(USER user)
        {
            try
            {

                using (DatabaseCFT db = new DatabaseCFT())
                {

                    // Looked up by USER_ID; a USER_ID that matches no row takes the insert branch.
                    USER _user = db.USERS.FirstOrDefault(s => s.USER_ID == user.USER_ID);


                    if (_user == null)
                    {
                        db.USERS.Add(user);
                        db.SaveChanges();
                        return true;
                    }
                    else
                    {

                        // PASSWORD is not copied here, so an edit through this method keeps the
                        // stored password; ResetPassword is the method that changes it.
                        _user.USERNAME = user.USERNAME;
                        _user.FULL_NAME = user.FULL_NAME;
                        _user.GENDER = user.GENDER;
                        _user.FKCOUNTRY = user.FKCOUNTRY;
                        _user.DOB = user.DOB;
                        db.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static Boolean AddCyber(CYBER_INCIDENTS CyberIncident)
        {
            try
            {

                using (DatabaseCFT db = new DatabaseCFT())
                {

                    // Looked up by IncidentID, with the same insert-or-update split as AddHost.
                    CYBER_INCIDENTS _CyberIncident = db.CYBER_INCIDENTS.FirstOrDefault(s => s.IncidentID == CyberIncident.IncidentID);


                    if (_CyberIncident == null)
                    {
                        db.CYBER_INCIDENTS.Add(CyberIncident);
                        db.SaveChanges();
                        return true;
                    }
                    else
                    {

                        _CyberIncident.AttackType = CyberIncident.AttackType;
                        _CyberIncident.Assessment = CyberIncident.Assessment;
                        _CyberIncident.Description = CyberIncident.Description;
                        _CyberIncident.Frequency = CyberIncident.Frequency;
                        _CyberIncident.Actor = CyberIncident.Actor;
                        _CyberIncident.AttackPatternsVectors = CyberIncident.AttackPatternsVectors;
                        _CyberIncident.DetectTime = CyberIncident.DetectTime;
                        _CyberIncident.StartTime = CyberIncident.StartTime;
                        _CyberIncident.EndTime = CyberIncident.EndTime;
                        _CyberIncident.ReportTime = CyberIncident.ReportTime;

                        // Source is only overwritten when the new value is non-empty, and it is
                        // trimmed first: "  feed " is stored as "feed", while null or "" keeps the
                        // old Source. The other fields are overwritten even with null.
                        if (!string.IsNullOrEmpty(CyberIncident.Source))
                        {
                            _CyberIncident.Source = CyberIncident.Source.Trim();
                        }

                        _CyberIncident.PatchesAndFixes = CyberIncident.PatchesAndFixes;
                        _CyberIncident.Indticator = CyberIncident.Indticator;
                        _CyberIncident.vulnerability = CyberIncident.vulnerability;
                        db.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static Boolean AddVM(MACHINE vm)
        {
            try
            {

                using (DatabaseCFT db = new DatabaseCFT())
                {

                    // The next id is the largest MACHINEID plus one; casting to Int32? makes Max
                    // return null on an empty table, so the first machine gets 1, and a table
                    // whose largest id is 41 gives 42.
                    Int32 id = (db.MACHINES.Max(s => (Int32?)s.MACHINEID) ?? 0) + 1;

                    // An existing MACHINEID sends the call to the update branch, where the
                    // computed id is not used.
                    MACHINE _MACHINE = db.MACHINES.FirstOrDefault(s => s.MACHINEID == vm.MACHINEID);


                    if (_MACHINE == null)
                    {
                        // Both timestamps are set only on insert; the update branch leaves
                        // REG_DATE and LAST_UPDATE unchanged.
                        vm.REG_DATE = DateTime.Now;
                        vm.LAST_UPDATE = DateTime.Now;
                        // The computed id replaces any MACHINEID the caller set on a new machine.
                        vm.MACHINEID = id;

                        db.MACHINES.Add(vm);
                        db.SaveChanges();
                        return true;
                    }
                    else
                    {

                        // FK_HOST is copied as well, so an update can move a machine to another
                        // host.
                        _MACHINE.CORE = vm.CORE;
                        _MACHINE.OS = vm.OS;
                        _MACHINE.CPU = vm.CPU;
                        _MACHINE.RAM = vm.RAM;
                        _MACHINE.STORAGE = vm.STORAGE;
                        _MACHINE.FK_HOST = vm.FK_HOST;
                        db.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike GetMailBox(int), this overload returns every V_MAILBOX row without a filter.
        /// </summary>
        internal static List<V_MAILBOX> GetMailBox()
        {
            using (var Database = new DatabaseCFT())
            {

                return Database.V_MAILBOX.ToList();
            }
        }

        /// <summary>
        /// Each item is saved on its own, so a failing item does not stop the ones after it;
        /// nothing is returned, so callers cannot tell which items were stored.
        /// </summary>
        internal static void AddMail(List<MailBox> mailbox)
        {
            using (var Database = new DatabaseCFT())
            {

                foreach (MailBox item in mailbox)
                {
                    try
                    {

                        Database.MailBoxes.Add(item);
                        Database.SaveChanges();
                    }
                    catch (Exception)
                    {
                        // Remove on an entity still in the Added state detaches it, so the failed
                        // item is not sent again by the next item's SaveChanges.
                        Database.MailBoxes.Remove(item);
                    }
                }
            }
        }

        internal static List<VMLocationAnalytic> VMLocationAnalytic(int USER_ID)
        {
            using (var Database = new DatabaseCFT())
            {

                // Loads the user's VMs through GetVMs, and all grouping below is done in memory on
                // that list.
                List<V_VMS_LIST> Result = GetVMs(USER_ID);
                List<VMLocationAnalytic> Results = new List<VMLocationAnalytic>();
                // With no VMs there are no countries, the loop does not run and an empty list is
                // returned, so AllCount is never zero in the division.
                var countries = Result.Select(s => s.COUNTRY_ID).Distinct();

                foreach (var country in countries)
                {
                    // The counts are floats so that the division is not integer division: 3 of 8
                    // VMs gives 37.5, and 1 of 3 gives 33.33 after rounding to two places.
                    float Count = Result.Where(s => s.COUNTRY_ID == country).Count();
                    float AllCount = Result.Count();
                    // Each share is rounded on its own, so three countries with one VM each show
                    // 33.33 apiece and sum to 99.99.
                    double Percentage = Math.Round(((Count / AllCount) * 100), 2);

                    Results.Add(new VMLocationAnalytic()
                    {

                        Country = Result.Where(s => s.COUNTRY_ID == country).First().COUNTRY,
                        VMs = Result.Where(s => s.COUNTRY_ID == country).Count(),
                        Percenrage =  Percentage
                    });

                }

                // OrderByDescending is stable, so countries with equal percentages keep the order
                // in which they first appeared in the VM list.
                return Results.OrderByDescending(s => s.Percenrage).ToList();
            }
        }

        /// <summary>
        /// First throws when no user has this id; the exception is not caught here.
        /// </summary>
        internal static USER GetUser(int USER_ID)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.USERS.First(s => s.USER_ID == USER_ID);
            }
        }

        /// <summary>
        /// First throws when no incident view row has this IncidentID.
        /// </summary>
        internal static V_CYBER_INCIDENTS GetIncident(int Incident)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.V_CYBER_INCIDENTS.First(s => s.IncidentID == Incident);
            }
        }

        /// <summary>
        /// First throws when no host has this HOST_ID.
        /// </summary>
        internal static HOST GetHost(int host)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.HOSTs.First(s => s.HOST_ID == host);
            }
        }


        /// <summary>
        /// First throws when no machine has this MACHINEID.
        /// </summary>
        internal static MACHINE GetVM(int VM)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                return db.MACHINES.First(s => s.MACHINEID == VM);
            }
        }

        internal static List<HOST_USEAGE> GetUseAgeHistory(int host, int History)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                // Returns at most History rows for the host, highest USEAGE_ID first; History 0
                // gives an empty list, and a History larger than the row count returns all rows.
                return db.HOST_USEAGE.Where(s => s.FK_HOST == host).OrderByDescending(s => s.USEAGE_ID).Take(History).ToList();
            }
        }

        internal static Boolean DeleteHost(int host)
        {
            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    // First throws when the host is absent, and that case and any failure in the
                    // delete itself both end in the catch and give false.
                    db.HOSTs.Remove(db.HOSTs.First(s => s.HOST_ID == host));
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        internal static Boolean DeleteUser(int user)
        {

            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    // A missing user or any failure during the delete gives false.
                    db.USERS.Remove(db.USERS.First(s => s.USER_ID == user));
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        internal static Boolean DeleteIncident(int Incident)
        {

            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    // A missing incident or any failure during the delete gives false.
                    db.CYBER_INCIDENTS.Remove(db.CYBER_INCIDENTS.First(s => s.IncidentID == Incident));
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        internal static Boolean DeleteVm(int vm)
        {
            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    // A missing machine or any failure during the delete gives false.
                    db.MACHINES.Remove(db.MACHINES.First(s => s.MACHINEID == vm));
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        internal static List<VMOSAnalytic> VMOSAnalytic(int USER_ID)
        {
            using (var Database = new DatabaseCFT())
            {

                // Same method as VMLocationAnalytic, grouped by OS instead of country: two
                // "Windows" VMs out of five give 2 VMs and 40 percent.
                List<V_VMS_LIST> Result = GetVMs(USER_ID);
                List<VMOSAnalytic> Results = new List<VMOSAnalytic>();
                var os = Result.Select(s => s.OS).Distinct();

                foreach (var osName in os)
                {
                    float Count = Result.Where(s => s.OS == osName).Count();
                    float AllCount = Result.Count();
                    double Percentage = Math.Round(((Count / AllCount) * 100), 2);

                    Results.Add(new VMOSAnalytic()
                    {

                        OS = Result.Where(s => s.OS == osName).First().OS,
                        VMs = Result.Where(s => s.OS == osName).Count(),
                        Percenrage = Percentage
                    });

                }

                return Results.OrderByDescending(s => s.Percenrage).ToList();
            }
        }

        public static List<DropDownListItems> GetCountries()
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                // ToList loads every country before the Select, so the projection to Text COUNTRY1
                // and Value COUNTRY_ID runs in memory.
                return db.COUNTRIES.ToList().Select(s => new DropDownListItems()
                {
                    Text = s.COUNTRY1,
                    Value = s.COUNTRY_ID
                }).ToList();
            }
        }

        internal static USER Authenticate(string txtUsername, string txtPassword)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                // A row must match both the username and the password exactly; otherwise user is
                // null, and that null is passed on to SetSession.
                USER user = db.USERS.FirstOrDefault(s => s.USERNAME == txtUsername && s.PASSWORD == txtPassword);
                // Whatever SetSession returns for this user, or for null, is what the caller gets
                // back.
                return new Sessions().SetSession(user);
            }
        }

        internal static Boolean Find(string username)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                // True when at least one user has this username.
                USER user = db.USERS.FirstOrDefault(s => s.USERNAME == username);
                return user != null;
            }
        }

        internal static USER GetUser(string username)
        {
            using (var Database = new DatabaseCFT())
            {
                // Returns null when no user has this username, unlike GetUser(int), which throws.
                return Database.USERS.FirstOrDefault(s => s.USERNAME == username);
            }
        }

        internal static Boolean ResetPassword(string username, string password)
        {
            try
            {
                using (DatabaseCFT db = new DatabaseCFT())
                {
                    // When no user has this username, user is null, the next line throws, and the
                    // catch turns that into false.
                    USER user = db.USERS.FirstOrDefault(s => s.USERNAME == username);
                    // The password is stored as the value passed in.
                    user.PASSWORD = password;
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static List<V_VMS_LIST> GetVMsLocation(int USER_ID)
        {
            using (DatabaseCFT db = new DatabaseCFT())
            {
                // Runs the same query as GetVMs.
                return db.V_VMS_LIST.Where(s => s.USER_ID == USER_ID).ToList();
            }
        }
    }
}
