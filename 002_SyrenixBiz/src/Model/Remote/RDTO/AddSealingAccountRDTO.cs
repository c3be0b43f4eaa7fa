/*
 * Request body for a sealing account, with a SealingTime string and a description.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddSealingAccountRDTO
    {
        public string SealingTime { get; set; }
        public string Description { get; set; }
    }
}
