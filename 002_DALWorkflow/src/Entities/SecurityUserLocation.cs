using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A location that a user account may work for.
    /// </summary>
    [Table("SecurityUserLocation")]
    [PrimaryKey(nameof(SecurityUserCode), nameof(LocationCode))]
    public class SecurityUserLocation
    {
        public int SecurityUserCode { get; set; }

        public byte LocationCode { get; set; }
    }
}
