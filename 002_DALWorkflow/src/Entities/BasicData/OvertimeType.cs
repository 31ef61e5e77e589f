using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// An overtime type with its pay band (FromTime to ToTime, both inclusive) and pay factor.
    /// </summary>
    [Table("OvertimeType")]
    public class OvertimeType
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int OvertimeTypeCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public TimeSpan? FromTime { get; set; }

        public TimeSpan? ToTime { get; set; }

        public double Factor { get; set; }

        public double? BalanceFactor { get; set; }
    }
}
