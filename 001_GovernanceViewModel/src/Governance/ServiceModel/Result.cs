using System.Collections.Generic;

namespace Governance.ServiceModel
{
    /// <summary>
    /// The messages that a service action gives back: errors, warnings, warnings that the user must
    /// override, and information.
    /// </summary>
    public class Result
    {
        public List<string> Errors { get; set; } = new List<string>();

        public List<string> Warnings { get; set; } = new List<string>();

        public List<string> WarningsRequiringOverride { get; set; } = new List<string>();

        public List<string> Information { get; set; } = new List<string>();
    }
}
