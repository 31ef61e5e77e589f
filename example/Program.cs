using System;
using System.Text;

namespace Example
{
    /// <summary>
    /// The start: composes the program and runs each job on sample records, printing what comes
    /// back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            var composition = new Composition();
            HeadersExample.Run();
            OvertimeTypesExample.Run(composition);
            OverTimeSignaturesExample.Run(composition);
            FingerAreaExample.Run(composition);
            EmployeesExample.Run(composition);
            RequestEmailsExample.Run(composition);
            VacationsExample.Run(composition);
        }
    }
}
