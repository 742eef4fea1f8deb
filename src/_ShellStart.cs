// TEMPORARY SHELL (lead): compiles only; the start helper replaces these with Form1.cs, Prerequisites.cs, Login.cs, DbSettings.cs and deletes this file.
using System.Windows.Forms;

namespace DentistApplication
{
    public class Form1 : Form { public static string constring; }
    public class Prerequisites : Form { }
    public class DbSettings : Form { public static void RestartApplication() { } }
}
