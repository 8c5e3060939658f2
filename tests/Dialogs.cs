using System;
using System.Windows.Forms;

static class Dialogs
{
    // Answers a dialog that show() opens from a Windows Forms Timer, as a user would; returns the texts
    // it showed, or null when none opened.
    public static string Answer(bool ok, Action show)
    {
        string shown = null;
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                timer.Stop();
                shown = Texts(form);
                (ok ? form.AcceptButton : form.CancelButton).PerformClick();
                return;
            }
        };
        timer.Start();
        show();
        timer.Stop();
        return shown;
    }

    static string Texts(Control control)
    {
        string texts = control.Text;
        foreach (Control child in control.Controls)
            texts += "|" + Texts(child);
        return texts;
    }
}
