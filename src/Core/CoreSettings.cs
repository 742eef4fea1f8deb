using System;
using System.Collections.Generic;

namespace Inteliska.Core
{
    /// <summary>What the product tells the core about itself; set once by the program's start.</summary>
    public class CoreSettings
    {
        public string DatabaseName { get; set; }
        public string StandaloneConnectionName { get; set; }
        public string MultiPcConnectionName { get; set; }
        public string CredentialFileName { get; set; }
        public string SchemaScriptFileName { get; set; }
        public string FolderPrefix { get; set; }
        public string ProductName { get; set; }
        public string LicenseFileName { get; set; }
        public Func<string> PcType { get; set; }
        public Func<string> ServerPcName { get; set; }
        public Func<string> StorageLocation { get; set; }
        public List<PlanFeatureInfo> PlanFeatures { get; set; }
        public Action<string> StorageLocationChanged { get; set; }
        public Action<int> TrialDaysRemainingChanged { get; set; }
    }

    /// <summary>A feature of the product and the lowest plan that includes it.</summary>
    public class PlanFeatureInfo
    {
        public PlanFeatureInfo(string feature, string plan)
        {
            Feature = feature;
            Plan = plan;
        }

        public string Feature { get; }
        public string Plan { get; }
    }
}
