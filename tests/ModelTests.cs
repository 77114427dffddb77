/*
 * Round-trips a model through the main window's save, open and load handlers, and checks the
 * model's name rules and the checks on file headers. Filled sets a value in every part of the
 * model: the function's pen and legend, a constant, a dataset, settings, the comment and the axes.
 * Save writes that model from a throwaway window, and Open reads it into a fresh window and
 * returns the messages raised. Open replaces the model, while load merges into the current one.
 * The last test writes broken files by hand to reach each refusal.
 */
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using MVs2;
using Xunit;

public class ModelTests
{
    /// <summary>
    /// Values are chosen so that each part can be told apart after a round trip, and the first test
    /// compares the axes against a fresh call.
    /// </summary>
    static MVModel Filled()
    {
        var m = new MVModel();
        MVFctDefinition f = Ui.Fct("f", "sin(x)*a", -5, 5);
        f.mvPen.dashStyle = DashStyle.Dash;
        f.mvPen.curveStyle = MVPen.MVCurveStyle.MVCIRCLES;
        f.mvPen.width = 2.5f;
        f.mvLegend.active = true; f.mvLegend.text = "Sinus"; f.mvLegend.position = 3;
        m.mvFctList.Add(f);
        m.mvConstList.Add(new MVConstDefinition { name = "a", d_value = 2.5 });
        var d = new MVDatasetDefinition { name = "messung", path = "/tmp/m.txt", total_columns = 3, x_column = 1, y_column = 3, visible = false };
        d.mvPen.color = "Blue";
        m.mvDatasetList.Add(d);
        m.mvSettings.legendFrameDraw = false;
        m.mvComment.commentsText = "Notiz";
        m.mvComment.openCommentDialogAtLoad = true;
        m.cs.xStyle = MVCoordSys.mvCSStyle.LOGARITHM;
        m.cs.xmin = 0.1; m.cs.xmax = 1000; m.cs.grid_xstart = 0.1; m.cs.x0[0] = 1; m.cs.labely = "U / V";
        return m;
    }

    /// <summary>
    /// Swaps the window's model and path by reflection, so saving needs no file dialog.
    /// </summary>
    static string Save(MVModel m)
    {
        string path = Ui.TempFile("model.mvs2");
        MVMainForm f = Ui.Main();
        Ui.Set(f, "mvModel", m);
        Ui.Set(f, "fPath", path);
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "saveToolStripMenuItem_Click")));
        Ui.Close(f);
        return path;
    }

    /// <summary>
    /// The handler argument lets the same routine run load instead of open, and boxes receives the
    /// messages in the order they were shown.
    /// </summary>
    static MVMainForm Open(string path, out System.Collections.Generic.List<string> boxes, string handler = "openToolStripMenuItem_Click")
    {
        MVMainForm f = Ui.Main();
        Ui.Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
        boxes = Ui.Answer(() => Ui.Click(f, handler));
        return f;
    }

    [Fact]
    public void SavedModelIsOpenedWhole()
    {
        MVMainForm f = Open(Save(Filled()), out var boxes);
        MVModel m = Ui.Model(f);

        // The only message is the comment dialog, which appears because openCommentDialogAtLoad
        // was saved as true.
        Assert.Equal(new[] { "Kommentare und Notizen" }, boxes);   // the comment opens, as flagged
        Assert.Equal("MVs2 - ", f.Text.Substring(0, 7));
        MVFctDefinition fct = Assert.Single(m.mvFctList);
        Assert.Equal(("f", "sin(x)*a", "x", -5.0, 5.0, 200, true), (fct.name, fct.fctStr, fct.variable, fct.xmin, fct.xmax, fct.steps, fct.visible));
        Assert.Equal(("Red", 2.5f, DashStyle.Dash, MVPen.MVCurveStyle.MVCIRCLES), (fct.mvPen.color, fct.mvPen.width, fct.mvPen.dashStyle, fct.mvPen.curveStyle));
        Assert.Equal((true, "Sinus", 3), (fct.mvLegend.active, fct.mvLegend.text, fct.mvLegend.position));
        MVConstDefinition c = Assert.Single(m.mvConstList);
        Assert.Equal(("a", 2.5), (c.name, c.d_value));
        MVDatasetDefinition d = Assert.Single(m.mvDatasetList);
        // The separator was never set in Filled, yet it reads back as "Tab/ /;".
        Assert.Equal(("messung", "/tmp/m.txt", "Tab/ /;", 3, 1, 3, false, "Blue"), (d.name, d.path, d.separator, d.total_columns, d.x_column, d.y_column, d.visible, d.mvPen.color));
        // legendVisible was left untouched and reads back true.
        Assert.Equal((true, false), (m.mvSettings.legendVisible, m.mvSettings.legendFrameDraw));
        Assert.Equal(("Notiz", true), (m.mvComment.commentsText, m.mvComment.openCommentDialogAtLoad));
        // Comparing with a fresh Filled() covers every axis field, including the log style and x0.
        Assert.False(m.cs.differsFrom(Filled().cs));
        Ui.Close(f);
    }

    [Fact]
    public void LadenAppendsListsKeepsAxesAndJoinsComments()
    {
        MVModel other = Filled();
        // With the flag cleared, load must not open the comment dialog, so boxes stays empty.
        other.mvComment.openCommentDialogAtLoad = false;
        string path = Save(other);

        MVMainForm f = Ui.Main();
        MVModel live = Ui.Model(f);
        live.mvFctList.Add(Ui.Fct("g", "x", 0, 1));
        live.mvComment.commentsText = "Erste";
        MVComment kept = live.mvComment;
        Ui.Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
        var boxes = Ui.Answer(() => Ui.Click(f, "loadToolStripMenuItem_Click"));

        Assert.Empty(boxes);
        // Load appends the file's function after the existing "g" instead of replacing the list.
        Assert.Equal(new[] { "g", "f" }, live.mvFctList.ConvertAll(x => x.name));
        Assert.Single(live.mvConstList);
        Assert.Single(live.mvDatasetList);
        // The axes keep the live model's LINEAR style and xmax of 10, not the file's log axis.
        Assert.Equal(MVCoordSys.mvCSStyle.LINEAR, live.cs.xStyle);
        Assert.Equal(10.0, live.cs.xmax);
        // The same comment object is kept and extended, which gives "Erste", a line break and then
        // "Notiz".
        Assert.Same(kept, live.mvComment);
        Assert.Equal("Erste\r\nNotiz", live.mvComment.commentsText);
        // A load leaves the model marked as unsaved.
        Assert.EndsWith("*", f.Text);
        Ui.Close(f);
    }

    [Fact]
    public void NameChecksIgnoreCase()
    {
        var m = new MVModel();
        m.mvConstList.Add(new MVConstDefinition { name = "a" });
        m.mvFctList.Add(Ui.Fct("f", "x", 0, 1));
        m.mvDatasetList.Add(new MVDatasetDefinition { name = "a" });   // datasets are a list of their own
        // When nothing clashes, the check returns true with an empty message.
        Assert.True(m.checkListsForNonCaseSensitiveDuplicates(out string msg));
        Assert.Equal("", msg);

        // "A" clashes with constant "a" when case is ignored, and "D" clashes with "d" inside the
        // dataset list. Both pairs end up in one message.
        m.mvFctList.Add(Ui.Fct("A", "x", 0, 1));
        m.mvDatasetList.Add(new MVDatasetDefinition { name = "D" });
        m.mvDatasetList.Add(new MVDatasetDefinition { name = "d" });
        Assert.False(m.checkListsForNonCaseSensitiveDuplicates(out msg));
        Assert.Contains("Konstante [a] und Funktion [A]", msg);
        Assert.Contains("Datenreihe [D] und Datenreihe [d]", msg);
        Assert.DoesNotContain("Datenreihe [a]", msg);

        // "X" matches the x used by f when case is ignored, so the check fails and names f on a
        // tab-indented line. "t" is not used and passes.
        Assert.False(m.checkConstantInFcts("X", out msg));
        Assert.Contains("\t- f\r\n", msg);
        Assert.True(m.checkConstantInFcts("t", out msg));

        // "A" is refused because constant "a" exists.
        Assert.False(m.checkVariableInConstantList("A", out msg));
        Assert.True(m.checkVariableInConstantList("x", out msg));
    }

    [Fact]
    public void OpenRefusesOtherAppsNewerVersionsAndUnknownParts()
    {
        // Write appends the trailing 999 after every body, so each broken file ends like a saved
        // one.
        string Write(System.Action<BinaryWriter> body)
        {
            string path = Ui.TempFile("bad.mvs2");
            using (var w = new BinaryWriter(File.Create(path))) { body(w); w.Write(999); }
            return path;
        }
        // The file has the header -1 and then a record laid out like the one in RuleTests, with
        // app id 4711, which lies outside 9000..9199.
        string otherApp = Write(w => { w.Write(-1); w.Write(0); w.Write(4711); w.Write(999); });
        string newer = Write(w => { w.Write(-1); new MVVersionNumber(1, 5, 10, 0).writeToFile(w); w.Write(1); Filled().writeToFile(w); });
        // A first int of 1 instead of -1 leads to the unknown-format message.
        string unknown = Write(w => { w.Write(1); w.Write(77); w.Write(999); });

        MVMainForm f = Open(otherApp, out var boxes);
        Assert.Contains("nicht für diese Anwendung", Assert.Single(boxes));
        Ui.Close(f);
        f = Open(newer, out boxes);
        Assert.Contains("neueren, höheren Version", Assert.Single(boxes));
        Assert.Empty(Ui.Model(f).mvFctList);
        Ui.Close(f);
        f = Ui.Main();
        string mine = Ui.TempFile("mine.mvs2");
        Ui.Set(f, "fPath", mine);
        byte[] before = File.ReadAllBytes(unknown);
        Ui.Get<OpenFileDialog>(f, "openFileDialog1").FileName = unknown;
        Assert.Contains("unbekanntes Datenformat", Assert.Single(Ui.Answer(() => Ui.Click(f, "openToolStripMenuItem_Click"))));
        // After the refused open, fPath still points to mine, so save writes there and leaves the
        // bad file untouched.
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "saveToolStripMenuItem_Click")));   // Speichern keeps the current file
        Assert.Equal(before, File.ReadAllBytes(unknown));
        Assert.True(File.Exists(mine));
        Ui.Close(f);
    }
}
