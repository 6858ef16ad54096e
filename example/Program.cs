using System;

namespace Example
{
    // One short example per library part: each makes its own input, runs the part's jobs and
    // prints what they compute.
    internal static class Program
    {
        private static int Main()
        {
            Run("003 CommonDefinition, 008 CTG_Entities", CommonDefinitionExample.Run);
            Run("001 DORLAFENCommand", CommandExample.Run);
            Run("006/010 cytometer configuration, 009/011 plates, 015 math", CytometerExample.Run);
            // 007 makes the database in a temporary folder as the program starts it; the parts
            // after it work on that database.
            Run("019 gates", GatesExample.Run);
            Run("007 database", DatabaseExample.Run);
            Run("005 audit trail through 007", AuditTrailExample.Run);
            Run("018 InstallerActions", InstallerActionsExample.Run);
            Run("012/013/014 user management", UserManagementExample.Run);
            return 0;
        }

        private static void Run(string part, Action example)
        {
            Console.WriteLine("== " + part);
            example();
        }
    }
}
