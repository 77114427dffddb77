/*
 * Renders the main window into a bitmap and checks pixel colors at chosen model coordinates. This
 * covers the empty coordinate system, functions, datasets, the legend and a logarithmic x axis.
 * Each test edits the model behind a fresh main form and then renders it again. Blue and Green are
 * loose color tests, so antialiased pixels still count. The last test sets the German locale to
 * check that dataset files are read with a dot decimal.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MVs2;
using Xunit;

public class DrawTests
{
    /// <summary>
    /// The thresholds accept the dark-green and blue pens drawn over a white background, while
    /// rejecting black axes and the red default pen.
    /// </summary>
    static bool Blue(Color c) { return c.B > 150 && c.R < 110 && c.G < 110; }
    static bool Green(Color c) { return c.G > 90 && c.R < 80 && c.B < 80; }

    [Fact]
    public void StartShowsMenusAndTheCoordinateSystem()
    {
        MVMainForm f = Ui.Main();
        Assert.Equal("MVs2", f.Text);
        Assert.Equal(new[] { "Datei", "Bearbeiten", "Definitionen", "Hilfe" },
            f.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
        PictureBox box = Ui.Get<PictureBox>(f, "pBoxMain");
        Assert.Contains(box, f.Controls.Cast<Control>());
        Assert.Equal(Color.White.ToArgb(), box.BackColor.ToArgb());

        Bitmap b = Ui.Render(f);
        Assert.True(Ui.Ink(b, f, 5, 0, Ui.Black));    // x axis
        Assert.True(Ui.Ink(b, f, 0, -5, Ui.Black));   // y axis
        // The point (5.5, 5.5) is off both axes, so black there would mean a stray grid or curve.
        Assert.False(Ui.Ink(b, f, 5.5, 5.5, Ui.Black));
        Ui.Close(f);
    }

    [Fact]
    public void ClickDrawsFunctionsDatasetsAndLegendOnLinearAndLogAxes()
    {
        MVMainForm f = Ui.Main();
        MVModel m = Ui.Model(f);
        MVFctDefinition sine = Ui.Fct("f", "sin(x)", -10, 10);
        sine.mvLegend.active = true; sine.mvLegend.text = "Sinus";
        m.mvFctList.Add(sine);
        // Only x column 1 and y column 3 are used, giving the points (1,3), (2,5) and (3,7). The
        // first line splits on ';' and the next two on a blank and on a tab.
        var data = new MVDatasetDefinition { name = "d", path = Ui.TempFile("d.txt", "1;2;3\n2 4 5\n3\t6\t7\n\n9 9 9\n"), total_columns = 3, x_column = 1, y_column = 3 };
        data.mvPen.color = "Blue"; data.mvPen.curveStyle = MVPen.MVCurveStyle.MVCROSSES;
        m.mvDatasetList.Add(data);

        Bitmap b = null;
        Assert.Empty(Ui.Answer(() => b = Ui.Render(f)));
        Assert.True(Ui.Ink(b, f, Math.PI / 2, 1, Ui.Red));
        // sin(π/2) is 1, so -1 must stay free of the sine's red.
        Assert.False(Ui.Ink(b, f, Math.PI / 2, -1, Ui.Red));
        Assert.True(Ui.Ink(b, f, 2, 5, Blue) && Ui.Ink(b, f, 3, 7, Blue));
        Assert.False(Ui.Ink(b, f, 9, 9, Blue));        // the blank line ends the series
        // the legend's line sample: 10 px in from the top right corner, inside a 150 px box
        float[] corner = Ui.Screen(f, 10, 10);
        Assert.True(Ui.InkAt(b, corner[0] - 140, corner[1] + 24, Ui.Red));
        m.mvSettings.legendVisible = false;
        Assert.False(Ui.InkAt(Ui.Render(f), corner[0] - 140, corner[1] + 24, Ui.Red));

        m.cs.xStyle = MVCoordSys.mvCSStyle.LOGARITHM;
        m.cs.xmin = 0.1; m.cs.xmax = 100; m.cs.grid_xstart = 0.1; m.cs.x0[0] = 0.1;
        m.mvFctList.Add(Ui.Fct("g", "log10(x)", 1, 100, "Green"));
        b = Ui.Render(f);
        // log10(10) = 1 and log10(√10) = 0.5 confirm that the log axis places points correctly.
        Assert.True(Ui.Ink(b, f, 10, 1, Green) && Ui.Ink(b, f, Math.Sqrt(10), 0.5, Green));
        Assert.False(Ui.Ink(b, f, Math.PI / 2, 1, Ui.Red));   // x_min <= 0 is not drawn on a log axis
        Ui.Close(f);
    }

    [Fact]
    public void DatasetColumnsAndSeparators()
    {
        MVMainForm f = Ui.Main();
        MVModel m = Ui.Model(f);
        MVDatasetDefinition Add(string content, int total, int x, int y)
        {
            var d = new MVDatasetDefinition { name = "d" + m.mvDatasetList.Count, path = content == null ? "/nonexistent/d.txt" : Ui.TempFile("d.txt", content), total_columns = total, x_column = x, y_column = y };
            d.mvPen.color = "Green"; d.mvPen.curveStyle = MVPen.MVCurveStyle.MVCIRCLES;
            m.mvDatasetList.Add(d);
            return d;
        }
        // No message is expected for this skip. Only d1 and the missing file produce messages.
        Add("1 2\n3 4 5\n", 3, 1, 3);           // first line too short: the dataset is skipped
        Add("5;6 7\n", 2, 1, 2);                 // two columns: "6 7" is the last field
        // Here x is taken from column 2 and y from column 1, so "-4 4" plots at (4, -4).
        Add("-4 4\n-3 3 \n-2 2\n", 2, 2, 1);     // a trailing blank makes "3 " the last field
        Add(null, 2, 1, 2);
        Add("0.5 -0.5\n1.5 -1.5\n", 2, 1, 2);    // numbers with a dot, also on a German locale

        Bitmap b = null;
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        System.Collections.Generic.List<string> boxes;
        // The culture is restored in finally so that later tests do not run under de-DE.
        try { boxes = Ui.Answer(() => b = Ui.Render(f)); }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        Assert.Equal(2, boxes.Count);
        Assert.Contains("Datenreihe \"d1\"", boxes[0]);
        Assert.Contains("Prüfen Sie die Spaltenzahl", boxes[0]);
        Assert.Contains("nicht gefunden", boxes[1]);
        // The point (3,5) would come from the skipped first dataset, so it must stay blank.
        Assert.False(Ui.Ink(b, f, 3, 5, Green));
        Assert.True(Ui.Ink(b, f, 4, -4, Green));
        Assert.True(Ui.Ink(b, f, 3, -3, Green) && Ui.Ink(b, f, 2, -2, Green));
        Assert.True(Ui.Ink(b, f, 1.5, -1.5, Green));
        Ui.Close(f);
    }
}
