// TEMPORARY SHELL (lead): compiles only; the settings-forms helper replaces these with one file per form and deletes this file.
using System.Windows.Forms;

namespace DentistApplication
{
    public class HospitalDetails_add_Edit : Form { }
    public class DoctorDetails_Add_Edit : Form { }
    public class Credentials_Add_Edit : Form { }
    public class FormatData : Form { }
    public class AppSettings : Form { }
    public class AboutUs : Form { }
}
