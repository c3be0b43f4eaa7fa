/*
 * Carries one software version: title, version text, description, file address and id.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    public class SysSoftwareVersionRBO
    {
        public string Description { get; set; }

        public string FileUrl { get; set; }

        /// <summary>
        /// Forced is an int here, while UpgradeSoftwareAlertViewModel holds a bool.
        /// </summary>
        public int Forced { get; set; }

        public string Id { get; set; }

        public string Title { get; set; }

        public string Version { get; set; }
    }
}
