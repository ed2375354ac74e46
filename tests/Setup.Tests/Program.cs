/*
 * Test helper, the test assembly's entry point: it runs the installer from its start in a child
 * process, for the paths that end the process. "decline" closes the welcome dialog; "start" or
 * "nostart" installs into the given folder and presses Go in the completion window with its box
 * ticked or not. It prints what it saw, and exits with 3 where the program's
 * start returned instead of ending the process.
 */
using System;
using System.Windows.Forms;

namespace App.Tests
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            ProgramRun.Echo = true;
            ProgramRun run = new ProgramRun();
            if (args[0] == "decline")
                run.On<App.Setup.WelcomeForm>(f => f.Close());
            else
                run.Accept()
                    .On<App.Categories.InstallerForm>(f =>
                    {
                        ProgramRun.Field<TextBox>(f, "tProgramPfad").Text = args[1];
                        ProgramRun.Field<Button>(f, "btnStart").PerformClick();
                    })
                    .On<App.Setup.TermsForm>(f =>
                    {
                        Console.WriteLine("notes: " + ProgramRun.Field<RichTextBox>(f, "tNutzungsbedingungen").Text);
                        ProgramRun.Field<CheckBox>(f, "chAccept").Checked = args[0] == "start";
                        ProgramRun.Field<Button>(f, "btnGo").PerformClick();
                    })
                    .Answer("OK");
            run.On<Form>(f =>
            {
                Console.WriteLine("still open: " + f.GetType().Name);
                f.Close();
            });
            try
            {
                run.Run(seconds: 30);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
            return 3;
        }
    }
}
