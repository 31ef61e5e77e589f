/*
 * Maps a device that is registered to a user account through SecurityUserCode.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// The mobile device of a user.
    /// </summary>
    [Table("MobileDevices")]
    public class MobileDevice
    {
        [Key]
        public int MobileDeviceCode { get; set; }

        public int SecurityUserCode { get; set; }

        /// <summary>
        /// Required makes the column non-nullable in the EF Core model, so saving a null DeviceId
        /// fails.
        /// </summary>
        [Required]
        public string DeviceId { get; set; }
    }
}
