namespace Models.Workflow.BasicData.Dto
{
    /// <summary>
    /// A user account as a signature shows it, with its image and its employee's names.
    /// </summary>
    public class SecurityUserDto
    {
        public string UserName { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public int? EmployeeCode { get; set; }

        /// <summary>
        /// The user's picture (base64), or null when the store has none.
        /// </summary>
        public string UserImage { get; set; }

        public SecurityUserEmployeeDto EmployeeCodeNavigation { get; set; }
    }

    public class SecurityUserEmployeeDto
    {
        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
