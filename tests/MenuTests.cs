/*
 * Exercises the main window's file menu through its private handlers: new, save, save as, exit,
 * window closing and EMF export. Unsaved builds a window holding one function and clears savedFlag
 * by reflection. That puts "*" in the title and makes new, exit and closing ask before work is
 * dropped. Ui.Answer records each message box and answers it with the given result.
 */
using System.IO;
using System.Windows.Forms;
using MVs2;
using Xunit;

public class MenuTests
{
    static MVMainForm Unsaved()
    {
        MVMainForm f = Ui.Main();
        Ui.Model(f).mvFctList.Add(Ui.Fct("f", "x", 0, 1));
        Ui.Set(f, "savedFlag", false);
        return f;
    }

    [Fact]
    public void NeuAsksFirstWhenUnsavedThenDropsTheModel()
    {
        MVMainForm f = Unsaved();
        Assert.Equal("MVs2*", f.Text);
        // Answering No to the question keeps the model, so the function is still there.
        Assert.Single(Ui.Answer(() => Ui.Click(f, "newToolStripMenuItem_Click"), DialogResult.No));
        Assert.Single(Ui.Model(f).mvFctList);

        // Answering Yes drops the model, and the title loses its "*".
        Assert.Contains("noch nicht gespeichert", Assert.Single(Ui.Answer(() => Ui.Click(f, "newToolStripMenuItem_Click"), DialogResult.Yes)));
        Assert.Empty(Ui.Model(f).mvFctList);
        Assert.Equal("MVs2", f.Text);
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "newToolStripMenuItem_Click")));   // saved: no question
        Ui.Close(f);
    }

    [Fact]
    public void SpeichernAndSpeichernUnterWriteTheFile()
    {
        MVMainForm f = Unsaved();
        string path = Ui.TempFile("s.mvs2");
        Ui.Set(f, "fPath", path);
        // With fPath already set, save writes straight to it without any dialog or message, and
        // the title then shows the path.
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "saveToolStripMenuItem_Click")));
        Assert.Equal("MVs2 - " + path, f.Text);
        // The written file starts with the int -1 and a version record readable by
        // MVVersionNumber, and its last four bytes hold the int 999.
        using (var r = new BinaryReader(File.OpenRead(path)))
        {
            Assert.Equal(-1, r.ReadInt32());
            var v = new MVVersionNumber();
            Assert.True(v.readFromFile(r));
            Assert.Equal("1.5.9.5", v.getVersionString());
            r.BaseStream.Seek(-4, SeekOrigin.End);
            Assert.Equal(999, r.ReadInt32());
        }

        string other = Ui.TempFile("u.mvs2");
        Ui.Set(f, "fPath", other);   // Speichern unter offers the current path in its dialog
        Ui.Set(f, "savedFlag", false);
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "saveAsToolStripMenuItem_Click")));
        // Save as with fPath pointing elsewhere writes the same model again, byte for byte equal
        // to the first file.
        Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(other));
        Assert.Equal("MVs2 - " + other, f.Text);
        Ui.Close(f);
    }

    [Fact]
    public void BeendenAndClosingAskWhenUnsaved()
    {
        MVMainForm f = Unsaved();
        // Answering No to exit keeps the window open.
        Assert.Single(Ui.Answer(() => Ui.Click(f, "exitToolStripMenuItem_Click"), DialogResult.No));
        Assert.True(f.Visible);

        var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
        // Cancel on the closing question sets e.Cancel, so the window stays open. No lets it close
        // without saving.
        Assert.Contains("Speichern?", Assert.Single(Ui.Answer(() => Ui.Call(f, "MVMainForm_FormClosing", f, e), DialogResult.Cancel)));
        Assert.True(e.Cancel);
        e = new FormClosingEventArgs(CloseReason.UserClosing, false);
        Assert.Single(Ui.Answer(() => Ui.Call(f, "MVMainForm_FormClosing", f, e), DialogResult.No));
        Assert.False(e.Cancel);
        Ui.Close(f);
    }

    [Fact]
    public void ExportWritesTheEmfFile()
    {
        MVMainForm f = Ui.Main();
        Ui.Model(f).mvFctList.Add(Ui.Fct("f", "sin(x)", -10, 10));
        string path = Ui.TempFile("plot.emf");
        Ui.Get<SaveFileDialog>(f, "saveFileDialog2").FileName = path;
        // The export takes its path from the FileName preset on saveFileDialog2 and shows no
        // message.
        Assert.Empty(Ui.Answer(() => Ui.Click(f, "exportEmfToolStripMenuItem_Click")));
        Assert.True(File.Exists(path));   // libgdiplus leaves it empty; Windows records the plot
        Ui.Close(f);
    }
}
