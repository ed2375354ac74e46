/*
 * Stand-in for the program that the installer installs. stubs/start.sh builds it into the stand-in
 * install package under the name that the completion window starts; it only says where it runs.
 */
internal static class InstalledProgram
{
    private static void Main()
    {
        System.Windows.Forms.MessageBox.Show(System.AppDomain.CurrentDomain.BaseDirectory, "Installed program (stand-in)");
    }
}
