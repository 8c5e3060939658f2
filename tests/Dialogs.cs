using System;
using System.Linq;
using System.Windows.Forms;

static class Dialogs
{
    // Clicks answer()'s button on the dialog that show() opens, from a Windows Forms Timer as a user
    // would; returns the dialog's texts, or null when none opened.
    public static string Answer(Func<Form, IButtonControl> answer, Action show)
    {
        string shown = null;
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                timer.Stop();
                shown = string.Join("|", new[] { form.Text }.Concat(form.Controls.Cast<Control>().Select(control => control.Text)));
                answer(form).PerformClick();
                return;
            }
        };
        timer.Start();
        show();
        timer.Stop();
        return shown;
    }
}
