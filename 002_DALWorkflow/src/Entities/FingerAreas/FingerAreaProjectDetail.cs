/*
 * Links a project to an area. The key is the pair of codes, so a project is listed at most once
 * per area.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A project of an area.
    /// </summary>
    [Table("FingerAreaProjectDetail")]
    [PrimaryKey(nameof(FingerAreaProjectsCode), nameof(FingerAreaCode))]
    public class FingerAreaProjectDetail
    {
        public int FingerAreaProjectsCode { get; set; }

        public int FingerAreaCode { get; set; }
    }
}
