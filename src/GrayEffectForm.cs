using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// The dimming overlay shown under a dialog; the dialogs' close buttons hide it by its Name.
    /// </summary>
    public class GrayEffectForm : Form
    {
        public GrayEffectForm()
        {
            Name = "GrayEffectForm";
            FormBorderStyle = FormBorderStyle.None;
            BackColor = System.Drawing.Color.Black;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
        }

        /// <summary>Hides every open overlay, as a dialog's close button does.</summary>
        public static void HideAll()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }
    }
}
