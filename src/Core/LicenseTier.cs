using System;
using System.Globalization;
using System.IO;

namespace Inteliska.Core
{
    /// <summary>
    /// The plan (Starter &lt; Standard &lt; Pro) and the 30-day trial. The maker's licence check can't
    /// be had here, so no licence is accepted: the plan is Starter and the trial governs.
    /// </summary>
    public static class LicenseTier
    {
        private static readonly string[] Plans = { "Starter", "Standard", "Pro" };
        private const int TrialDays = 30;
        private const string DayFormat = "yyyy-MM-dd";

        private static int IndexOf(string plan)
        {
            return Array.FindIndex(Plans, p => string.Equals(p, plan, StringComparison.OrdinalIgnoreCase));
        }

        public static string CurrentPlan
        {
            get { return Plans[0]; }
        }

        public static bool IsAtLeast(string plan)
        {
            int wanted = IndexOf(plan);
            return wanted >= 0 && IndexOf(CurrentPlan) >= wanted;
        }

        /// <summary>
        /// The trial's first day (kept by the core in its own file, written on the first run) gives
        /// the days left, which are reported to the product; the program may run while any day is left. An unreadable trial file counts as an ended trial.
        /// </summary>
        public static bool MayRun()
        {
            string file = CoreConfig.MachineFile(CoreConfig.Settings.FolderPrefix + "trial.dat");
            int daysLeft = 0;
            DateTime first;
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(CoreConfig.MachineFolder);
                File.WriteAllText(file, DateTime.Today.ToString(DayFormat, CultureInfo.InvariantCulture));
                daysLeft = TrialDays;
            }
            else if (DateTime.TryParseExact(File.ReadAllText(file).Trim(), DayFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out first))
                daysLeft = Math.Max(0, Math.Min(TrialDays, TrialDays - (DateTime.Today - first).Days));
            Action<int> report = CoreConfig.Settings.TrialDaysRemainingChanged;
            if (report != null) report(daysLeft);
            return daysLeft > 0;
        }
    }
}
