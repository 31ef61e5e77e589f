using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A GPS punch of an employee; FingerAreaCode stays null until the punch is put in an area.
    /// The columns after the key keep the order of the insert that lists no columns.
    /// </summary>
    [Table("FingerAreaCheckPointLogs")]
    public class FingerAreaCheckPointLog
    {
        [Key]
        public int FingerAreaCheckPointLogCode { get; set; }

        public int EmployeeCode { get; set; }

        public int DirectionType { get; set; }

        public DateTime CheckDateTime { get; set; }

        public string DeviceMacAddress { get; set; }

        public int? FingerAreaCode { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public bool IsCheckPointInPolygon { get; set; }

        public string CheckPointURL { get; set; }

        public int CreatedBy { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public int? ModifiedBy { get; set; }
    }
}
