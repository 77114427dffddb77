using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MVs2;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the forms' own private handlers and answers the dialogs they open, which under Mono
/// would otherwise wait for a person.
/// </summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

    public static object Call(object o, string name, params object[] args)
    {
        try { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    public static T Get<T>(object o, string name)
    {
        FieldInfo f = o.GetType().GetField(name, Any);
        return (T)(f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o));
    }

    public static void Set(object o, string name, object value)
    {
        FieldInfo f = o.GetType().GetField(name, Any);
        if (f != null) f.SetValue(o, value); else o.GetType().GetProperty(name, Any).SetValue(o, value);
    }

    public static void Text(object form, string control, string text) { Get<Control>(form, control).Text = text; }

    public static void Click(object form, string handler) { Call(form, handler, form, EventArgs.Empty); }

    /// <summary>
    /// Runs act and returns the text of each message box it showed, answered with answer. A file
    /// dialog is accepted with its preset file name; any other modal form is closed and its title
    /// recorded.
    /// </summary>
    public static List<string> Answer(Action act, DialogResult answer = DialogResult.OK)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    seen.Add(Get<string>(f, "msgbox_text"));
                    Button b = Get<Button[]>(f, "buttons").FirstOrDefault(x => x != null && x.Text == answer.ToString());
                    if (b != null) b.PerformClick(); else f.Close();
                }
                else if (f.GetType().Name == "DialogForm") ((IButtonControl)f.AcceptButton).PerformClick();
                else if (f.Modal) { seen.Add(f.Text); f.Close(); }
            }
        };
        timer.Start();
        try { act(); }
        finally { timer.Stop(); timer.Dispose(); }
        return seen;
    }

    public static MVMainForm Main()
    {
        var f = new MVMainForm();
        f.Show();
        return f;
    }

    public static MVModel Model(MVMainForm f) { return Get<MVModel>(f, "mvModel"); }

    public static void Close(MVMainForm f) { Set(f, "savedFlag", true); f.Close(); }

    /// <summary>
    /// Draws the plot into a bitmap of the picture box's size through the form's own drawing code.
    /// </summary>
    public static Bitmap Render(MVMainForm f)
    {
        Control box = Get<PictureBox>(f, "pBoxMain");
        var bmp = new Bitmap(box.Width, box.Height);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            foreach (string step in new[] { "drawingSetup", "drawCoordinateSystem", "drawFunctions", "drawDatasets", "drawLegend" })
                Call(f, step, g);
        }
        return bmp;
    }

    public static float[] Screen(MVMainForm f, double x, double y)
    {
        var p = new float[2];
        Model(f).mvTrafo.realToScreen(new[] { x, y }, p);
        return p;
    }

    /// <summary>
    /// True when a pixel within 3 px of the world point (x, y), or of the screen point, has the
    /// colour that test accepts.
    /// </summary>
    public static bool Ink(Bitmap b, MVMainForm f, double x, double y, Func<Color, bool> test)
    {
        float[] p = Screen(f, x, y);
        return InkAt(b, p[0], p[1], test);
    }

    public static bool InkAt(Bitmap b, float x, float y, Func<Color, bool> test)
    {
        for (int i = -3; i <= 3; i++)
            for (int j = -3; j <= 3; j++)
            {
                int px = (int)x + i, py = (int)y + j;
                if (px >= 0 && py >= 0 && px < b.Width && py < b.Height && test(b.GetPixel(px, py))) return true;
            }
        return false;
    }

    public static bool Red(Color c) { return c.R > 150 && c.G < 110 && c.B < 110; }

    public static bool Black(Color c) { return c.R < 90 && c.G < 90 && c.B < 90; }

    public static string TempFile(string name, string content = null)
    {
        string path = Path.Combine(Path.GetTempPath(), "mvs2-tests-" + Guid.NewGuid().ToString("N") + "-" + name);
        if (content != null) File.WriteAllText(path, content);
        return path;
    }

    public static MVFctDefinition Fct(string name, string expr, double xmin, double xmax, string color = "Red")
    {
        var d = new MVFctDefinition { name = name, fctStr = expr, variable = "x", xmin = xmin, xmax = xmax, steps = 200 };
        d.mvPen.color = color;
        return d;
    }
}
