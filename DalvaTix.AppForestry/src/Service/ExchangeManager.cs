/*
 * Reads synchronisation settings from the device record and keeps two persisted timestamps, the
 * last exchange and the reminder dismissal, stored as tick counts in the wfExchangeManager option
 * section. ShowReminder compares the hours since the last exchange with the configured period.
 * HoursLeft and AllowDismiss count the reminder period down from the dismissal time. UpdateData
 * clears the dismissal and records the current time as the last exchange.
 */
using System;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Service
{
    public class ExchangeManager
    {
        #region Public methods

        /// <summary>
        /// Возвращает единственный экземпляр ExchangeManager
        /// </summary>
        /// <returns>Единственный экземпляр ExchangeManager</returns>
        public static ExchangeManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ExchangeManager();
            }
            return _instance;
        }

        public bool HasExchangePeriodHours
        {
            get
            {
                // This is true whenever the text is neither null nor empty, even if it is not a
                // number.
                return (wfSystem.myPDA.exchange_hours != null && wfSystem.myPDA.exchange_hours != string.Empty);
            }
        }

        public int ExchangePeriodHours
        {
            get
            {
                string hours = wfSystem.myPDA.exchange_hours;
                // Any parse failure, whether null, non-numeric or outside the int range, is
                // swallowed and leaves the default of 24 hours.
                int exchangeHours = 24;
                try
                {
                    exchangeHours = int.Parse(hours);

                }
                catch { }
                return exchangeHours;
            }
        }

        public int ExchangePeriodHoursReminder
        {
            get
            {
                string hours = wfSystem.myPDA.exchange_hours_remider;
                // This uses the same 24-hour fallback as ExchangePeriodHours, but reads the
                // reminder setting.
                int exchangeHours = 24;
                try
                {
                    exchangeHours = int.Parse(hours);

                }
                catch { }
                return exchangeHours;
            }
        }

        public DateTime LastExchange
        {
            get
            {
                // A missing option reads as 0 ticks, which is DateTime.MinValue, so a device that
                // has never synchronised always gets the reminder.
                long ticks = wfSystem.ReadOption<long>(OPT_SECT, "LastExchange", 0);
                return new DateTime(ticks);
            }
            set
            {
                wfSystem.WriteOption<long>(OPT_SECT, "LastExchange", value.Ticks);
            }
        }

        public bool HasDismissedDate
        {
            get
            {
                // Zero ticks is the cleared state that UpdateData writes through
                // DateTime.MinValue.
                return DismissedDate.Ticks != 0;
            }
        }

        public DateTime DismissedDate
        {
            get
            {
                long ticks = wfSystem.ReadOption<long>(OPT_SECT, "DismissedDate", 0);
                return new DateTime(ticks);
            }
            set
            {
                wfSystem.WriteOption<long>(OPT_SECT, "DismissedDate", value.Ticks);
            }
        }

        public void UpdateData()
        {
            DismissedDate = DateTime.MinValue;
            LastExchange = DateTime.Now; 
        }

        public void StartTrackExchange()
        {
        }
    
        public bool ShowReminder()
        {
            // Example: with a period of 24 and a last exchange 30 hours ago, 30 is not below 24,
            // so the reminder shows.
            if ((DateTime.Now - LastExchange).TotalHours < ExchangePeriodHours) return false;
            return true;
        }

        public bool AllowDismiss
        {
            get
            {
                // A reminder period of zero or less makes this false even when nothing was
                // dismissed.
                return HoursLeft > 0;
            }
        }

        public int HoursLeft
        {
            get
            {
                if (HasDismissedDate)
                {
                    TimeSpan span = DateTime.Now - DismissedDate;
                    // Hours are truncated to whole numbers. With a reminder period of 24 and a
                    // dismissal 5.7 hours ago, the result is 24 − 5 = 19. From 24 elapsed hours
                    // on, the result is clamped to 0.
                    if (ExchangePeriodHoursReminder > (int)span.TotalHours)
                    {
                        return ExchangePeriodHoursReminder - (int)span.TotalHours;
                    }
                    else return 0;
                   
                }
                // Without a dismissal, the full reminder period remains.
                return ExchangePeriodHoursReminder;
            }
        }
        #endregion

        #region Members

        const string OPT_SECT = "wfExchangeManager";

        private static ExchangeManager _instance;

        private ExchangeManager()
        {
        }
        #endregion
    }
}
