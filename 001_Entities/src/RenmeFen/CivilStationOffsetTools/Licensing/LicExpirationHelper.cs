using System;
using System.Windows.Forms;
using IDSUtils.License;

namespace RenmeFen.CivilStationOffsetTools.Licensing
{
    /// <summary>
    /// Offers to enter a new licence when the stored one is about to expire.
    /// </summary>
    public static class LicExpirationHelper
    {
        /// <summary>
        /// Days before the expiration date from which the update is offered.
        /// </summary>
        private const int DaysToOfferUpdate = 30;

        /// <summary>
        /// Reads the key's expiration date and, when it falls within the next DaysToOfferUpdate
        /// days, asks whether to enter a new licence; Yes opens the licensing dialog. A key without
        /// a date, an expired key and a key with more time left are passed over.
        /// </summary>
        public static void CheckLicenseDatesToOfferUpdate(CivilStationOffsetProperties properties, Protection protection, string licenseKey)
        {
            DateTime expires = protection.getExpirationDate(licenseKey);
            if (expires == DateTime.MinValue)
                return;

            double daysLeft = (expires - DateTime.Now).TotalDays;
            if (daysLeft < 0 || daysLeft > DaysToOfferUpdate)
                return;

            if (MessageBox.Show("The licence expires on " + expires.ToShortDateString() + ". Enter a new licence now?",
                    "Licence", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (var form = new FormLicensing(properties))
                    form.ShowDialog();
            }
        }
    }
}
