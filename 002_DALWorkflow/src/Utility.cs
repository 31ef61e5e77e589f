namespace DAL.Workflow
{
    public static class Utility
    {
        /// <summary>
        /// Codes of the overtime-type rows that hold the pay bands.
        /// </summary>
        public enum OverTime
        {
            BT_Sang = 1,
            BT_Chieu = 2,
            BT_Dem = 3,
            BT_Theo_Tuan = 4
        }
    }
}
