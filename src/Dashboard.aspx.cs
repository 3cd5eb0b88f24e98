/*
 * Builds the signed-in user's dashboard. On the first request it binds the machine, activity and
 * analytics repeaters, fills the storage and CPU labels from the first host, records that host's
 * id in Session["DefaultHost"] and shows the totals. The public Get* methods are called from the
 * markup while it renders and return HTML fragments or comma-separated chart data. The
 * usage-history methods read Session["DefaultHost"], so they rely on Page_Load having stored it
 * earlier in the session.
 */
using CloudForensics.Business;
using CloudForensics.Model;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CloudForensics
{
    public partial class Dashboard : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillGrid();
                var host = Logic.GetFirstHostVM(new Sessions().GetUserID());
                if (host != null)
                {
                    // PadLeft(2, '0') pads single-digit values only, so "5" and "80" show as "05 /
                    // 80 GB".
                    lblStorageDetails.Text = host.STORAGE_USED.PadLeft(2, '0') + " / " + host.STORAGE.PadLeft(2, '0') + " GB";
                    lblSystemStorage.Text = host.STORAGE + "GB";
                    lblFreeStorage.Text = (host.STORAGE.ToStorage() - host.STORAGE_USED.ToStorage()).ToString() + "GB";
                    // The bar width is the used share of total storage times 100, inserted
                    // straight into the inline CSS style.
                    var totalpercentage = (host.STORAGE_USED.ToStorage() / host.STORAGE.ToStorage()) * 100;
                    ltrStorage.Text = "<div class='progress-bar bg-theme' style='width: " + totalpercentage.ToString() + "%'></div>";
                    lblSystemLastUpdate.Text = "Last updated " + host.LAST_UPDATE.TimeAgo();

                    lblCPU.Text = host.CPU;
                    lblCpuCore.Text = host.CORE ?? "";
                    lblRam.Text = host.RAM + "GB";
                    lblCPUUpdatedOn.Text = "Last updated " + host.LAST_UPDATE.TimeAgo();

                    // This id is what GetMemoryUseage, GetCPUUseage and GetCategoryUseage query
                    // with.
                    Session.Add("DefaultHost", host.HOST_ID);
                }
                else
                {
                    // Storing 0 keeps the key parseable, so the usage methods query host 0 instead
                    // of throwing on a missing value.
                    Session.Add("DefaultHost", 0);
                    lblStorageDetails.Text = ""; lblSystemStorage.Text = "";
                    lblFreeStorage.Text = "";
                    ltrStorage.Text = "<div class='progress-bar bg-theme' style='width: 0%'></div>";
                }
                lblMemebers.Text = Logic.GetTotalMember();
                lblAlerts.Text = Logic.GetTotalAlerts();
                lblHost.Text = Logic.GetTotalHost();
                lblIncident.Text = Logic.GetTotalIncident();

            }
        }

        /// <summary>
        /// Wraps the given file name from assets/img/oslogo as a background image. If obj is null,
        /// ToString throws and the fallback image div is returned.
        /// </summary>
        public string GetUrl(object obj)
        {
            try
            {
                return " <div class='bg-center bg-cover bg-no-repeat w-80px h-60px' style='background-image: url(assets/img/oslogo/" + obj.ToString() + ");'></div>";
            }
            catch (Exception)
            {
            }
            return " <div class='bg-center bg-cover bg-no-repeat w-80px h-60px' style='background-image: url(assets/img/oslogo/w7.jpd);'></div>";
        }

        protected void FillGrid()
        {
            // Clearing the counter makes GetOpacity restart from 115 when the repeaters below
            // render.
            Session.Remove("opacity");
            rptMachines.DataSource = Logic.GetVMs(new Sessions().GetUserID()).OrderByDescending(s => s.LAST_UPDATED).ToList();
            rptMachines.DataBind();

            rptActivityLog.DataSource = Logic.GetVMsLog(new Sessions().GetUserID());
            rptActivityLog.DataBind();

            rptVmAna.DataSource = Logic.VMLocationAnalytic(new Sessions().GetUserID());
            rptVmAna.DataBind();

            rptOSAna.DataSource = Logic.VMOSAnalytic(new Sessions().GetUserID());
            rptOSAna.DataBind();

        }
        /// <summary>
        /// The stored value drops by 20 before each use, so the first five calls return
        /// bg-opacity-95, 75, 55, 35 and 15.
        /// </summary>
        public string GetOpacity()
        {
            if (Session["opacity"] == null)
            {
                Session.Add("opacity", 115);
            }
            Session.Add("opacity", int.Parse(Session["opacity"].ToString()) - 20);
            return "<div class='w-6px h-6px rounded-pill me-2 bg-theme bg-opacity-" + Session["opacity"].ToString() + "'></div>";
        }

        /// <summary>
        /// Builds a JavaScript array from the OS percentages in ascending order; for example, 10,
        /// 30 and 60 become "[10,30,60];" once the trailing comma is removed. An empty list or any
        /// exception gives an empty string.
        /// </summary>
        public string GetDataOS()
        {
            try
            {
                var dataStr = "[";
                var list = Logic.VMOSAnalytic(new Sessions().GetUserID()).OrderBy(s => s.Percenrage).ToList();
                foreach (var item in list)
                {
                    dataStr += item.Percenrage.ToString() + ",";
                }

                if (list.Count < 1)
                {
                    return string.Empty;
                }
                else
                {
                    return dataStr.Remove(dataStr.Length - 1) + "];";
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Joins the MEMEORY values from the default host's usage history into a list such as
        /// "40,55,61", with no brackets. An empty list, a missing DefaultHost or any exception
        /// gives an empty string.
        /// </summary>
        public string GetMemoryUseage()
        {
            try
            {
                var dataStr = "";
                var list = Logic.GetUseAgeHistory(int.Parse(Session["DefaultHost"].ToString()), 24);
                foreach (var item in list)
                {
                    dataStr += item.MEMEORY.ToString() + ",";
                }

                if (list.Count < 1)
                {
                    return string.Empty;
                }
                else
                {
                    return dataStr.Remove(dataStr.Length - 1);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        public string GetVMsLocation()
        {
            try
            {
                var dataStr = "";
                var list = Logic.GetVMsLocation(new Sessions().GetUserID());
                foreach (var item in list)
                {
                    // Each location becomes a map marker object. The country is JavaScript-encoded
                    // because it sits inside single quotes, while the coordinates are inserted as
                    // they are.
                    dataStr += "{ latLng: [" + item.latitude + ", " + item.longitude + "], name: '" + HttpUtility.JavaScriptStringEncode(item.COUNTRY) + "' },";
                }

                if (list.Count < 1)
                {
                    return string.Empty;
                }
                else
                {
                    return dataStr.Remove(dataStr.Length - 1);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Follows the same steps as GetMemoryUseage, using the same query arguments, but collects
        /// the CPU values.
        /// </summary>
        public string GetCPUUseage()
        {
            try
            {
                var dataStr = "";
                var list = Logic.GetUseAgeHistory(int.Parse(Session["DefaultHost"].ToString()), 24);
                foreach (var item in list)
                {
                    dataStr += item.CPU.ToString() + ",";
                }

                if (list.Count < 1)
                {
                    return string.Empty;
                }
                else
                {
                    return dataStr.Remove(dataStr.Length - 1);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Quotes each usage date as a chart label. Starting from one quote and adding "','" per
        /// date, two dates give 'd1','d2',' and removing the last two characters leaves 'd1','d2'.
        /// </summary>
        public string GetCategoryUseage()
        {
            try
            {
                var dataStr = "'";
                var list = Logic.GetUseAgeHistory(int.Parse(Session["DefaultHost"].ToString()), 24);
                foreach (var item in list)
                {
                    dataStr += item.USEAGE_DATE.ToString() + "','";
                }

                if (list.Count < 1)
                {
                    return string.Empty;
                }
                else
                {
                    return dataStr.Remove(dataStr.Length - 2);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
