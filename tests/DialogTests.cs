/*
 * Exercises each editing dialog through its event handlers. Every dialog writes into the model
 * objects passed to its constructor only when its checks pass. The local Click helper runs a
 * handler and returns the message texts raised meanwhile, answering any question with the given
 * DialogResult. The tests assert that DialogResult becomes OK only on a valid, changed input. They
 * also check that a single rejected input gathers all of its problems into one message.
 */
using System.Windows.Forms;
using MVs2;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// Defaults to OK, so the Yes and No answers matter only where a dialog asks a question, as
    /// with the constant that shadows a function variable.
    /// </summary>
    static System.Collections.Generic.List<string> Click(Form form, string handler, DialogResult answer = DialogResult.OK)
    {
        return Ui.Answer(() => Ui.Click(form, handler), answer);
    }

    [Fact]
    public void CommentIsEditedWithItsFlag()
    {
        var comment = new MVComment { commentsText = "alt" };
        var form = new MVCommentForm(null, comment);
        // The load handler copies the stored text into the box. Without it the box would start
        // empty and the first OK would look like a change.
        Ui.Click(form, "MVFormComment_Load");
        Assert.Equal("alt", Ui.Get<TextBox>(form, "textBoxComment").Text);
        Ui.Click(form, "buttonOk_Click");
        // Pressing OK without edits leaves DialogResult unset, so callers can tell that nothing
        // needs saving.
        Assert.NotEqual(DialogResult.OK, form.DialogResult);   // nothing changed

        form = new MVCommentForm(null, comment);
        Ui.Click(form, "MVFormComment_Load");
        Ui.Text(form, "textBoxComment", "neu");
        Ui.Get<CheckBox>(form, "checkBoxShowWhenOpen").Checked = true;
        Ui.Click(form, "buttonOk_Click");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal(("neu", true), (comment.commentsText, comment.openCommentDialogAtLoad));
    }

    [Fact]
    public void ConstantsAreAddedEditedCheckedAndDeleted()
    {
        var model = new MVModel();
        model.mvFctList.Add(Ui.Fct("f", "x", 0, 1));
        MVAddConstForm Add(string name, string value)
        {
            var f = new MVAddConstForm(null, model, model.mvConstList, "");
            Ui.Text(f, "textBoxName", name);
            Ui.Text(f, "textBoxValue", value);
            return f;
        }
        // The surrounding blanks are expected to be trimmed, which is why the later name "K"
        // matches this entry.
        MVAddConstForm form = Add(" k ", "2.5");
        Assert.Empty(Click(form, "buttonOk_Click"));
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Empty(Click(Add("K", "3"), "buttonOk_Click"));   // same name ignoring case: overwritten
        MVConstDefinition k = Assert.Single(model.mvConstList);
        Assert.Equal(("K", 3.0), (k.name, k.d_value));

        // A comma decimal is rejected, so values are read with a dot whatever the locale.
        Assert.Contains("Wert nicht lesbar", Assert.Single(Click(Add("b", "1,5"), "buttonOk_Click")));
        // Names of built-in functions are refused case-insensitively, here "Sin".
        Assert.Contains("intern verwendet", Assert.Single(Click(Add("Sin", "1"), "buttonOk_Click")));
        // "X" is the variable of function f. The warning lists f on a tab-indented line, and
        // answering No leaves the list unchanged.
        Assert.Contains("\t- f", Assert.Single(Click(Add("X", "1"), "buttonOk_Click", DialogResult.No)));
        Assert.Single(model.mvConstList);
        Assert.Single(Click(Add("X", "1"), "buttonOk_Click", DialogResult.Yes));
        Assert.Equal(2, model.mvConstList.Count);

        var list = new MVConstantsForm(null, model, model.mvConstList);
        // The check button reports one summary message, both when no names clash and when the
        // constant K clashes with the function k.
        Assert.Contains("keine Probleme", Assert.Single(Click(list, "buttonCheck_Click")));
        model.mvFctList.Add(Ui.Fct("k", "x", 0, 1));
        Assert.Contains("Konstante [K] und Funktion [k]", Assert.Single(Click(list, "buttonCheck_Click")));
        // Index 0 is K, the first constant added. The deletion becomes permanent only with OK,
        // after which X alone remains.
        Ui.Get<ListBox>(list, "listBoxConstants").SelectedIndex = 0;
        Ui.Click(list, "buttonDelete_Click");
        Ui.Click(list, "buttonOk_Click");
        Assert.Equal(DialogResult.OK, list.DialogResult);
        Assert.Equal("X", Assert.Single(model.mvConstList).name);
    }

    [Fact]
    public void DatasetsAreAddedCheckedAndDeleted()
    {
        var datasets = new System.Collections.Generic.List<MVDatasetDefinition>();
        var form = new MVDatasetForm(null, datasets);
        void Fill(string name, string path, string total, string x, string y)
        {
            Ui.Text(form, "comboBoxName", name);
            Ui.Text(form, "textBoxFilename", path);
            Ui.Text(form, "textBoxColumns", total);
            Ui.Text(form, "textBoxXColumn", x);
            Ui.Text(form, "textBoxYColumn", y);
        }
        Fill("Messung 1", "/tmp/m.txt", "3", "1", "3");
        Assert.Empty(Click(form, "buttonAdd_Click"));
        Fill("Messung 2", "/tmp/n.txt", "2", "1", "2");
        Assert.Empty(Click(form, "buttonAdd_Click"));
        // This entry has three faults at once: an empty path, an x column of 3 above the 2 total
        // columns, and a y column of 0. All three are expected in one message, and nothing is
        // added.
        Fill("Messung 3", "", "2", "3", "0");
        string msg = Assert.Single(Click(form, "buttonAdd_Click"));
        Assert.Contains("Fehlender Dateiname", msg);
        Assert.Contains("Spaltenwert kleiner als 1", msg);
        Assert.Contains("x-Spaltenwert größer als Gesamtspaltenzahl", msg);
        // A non-numeric column count is rejected with its own message.
        Fill("Messung 3", "/tmp/o.txt", "zwei", "1", "2");
        Assert.Contains("gesamte Spaltenzahl", Assert.Single(Click(form, "buttonAdd_Click")));

        // Index 1 is "Messung 2", so only "Messung 1" should survive.
        Ui.Get<ComboBox>(form, "comboBoxName").SelectedIndex = 1;
        Click(form, "buttonDelete_Click");
        Ui.Click(form, "buttonOk_Click");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        MVDatasetDefinition d = Assert.Single(datasets);
        // The values not typed in come back as the dataset defaults: that separator string and
        // visible set to true.
        Assert.Equal(("Messung 1", "/tmp/m.txt", "Tab/ /;", 3, 1, 3, true), (d.name, d.path, d.separator, d.total_columns, d.x_column, d.y_column, d.visible));

        form = new MVDatasetForm(null, null);   // no list: ok still closes
        Fill("Messung 4", "/tmp/p.txt", "2", "1", "2");
        Assert.Empty(Click(form, "buttonAdd_Click"));
        Assert.Empty(Click(form, "buttonOk_Click"));
        Assert.Equal(DialogResult.OK, form.DialogResult);
    }

    [Fact]
    public void CoordinateSystemIsSetAndChecked()
    {
        var cs = new MVCoordSys();
        var form = new MVCosysForm(null, cs);
        Ui.Click(form, "buttonOk_Click");
        // An unchanged coordinate system is accepted without setting DialogResult to OK.
        Assert.NotEqual(DialogResult.OK, form.DialogResult);   // accepted unchanged

        form = new MVCosysForm(null, cs);
        Ui.Get<RadioButton>(form, "radioButtonXlog").Checked = true;
        // Switching only the x axis to log with x_min and grid start still at or below 0 raises
        // both x problems in one message. The y axis stays linear, so no y problem appears.
        string msg = Assert.Single(Click(form, "buttonOk_Click"));
        Assert.Contains("x-Achsen log-Skala und x_min kleiner oder gleich 0", msg);
        Assert.Contains("x-Achsen log-Skala und Gitter x_start kleiner oder gleich 0", msg);
        Assert.DoesNotContain("y-", msg);
        Ui.Text(form, "textBoxXmin", "1");
        Ui.Text(form, "textBoxXstart", "1");
        // A y grid step of 0.01 is expected to give too many y grid lines, and x0.x still lies
        // outside the new x range.
        Ui.Text(form, "textBoxYdelta", "0.01");
        msg = Assert.Single(Click(form, "buttonOk_Click"));
        Assert.Contains("x-Ursprung (x0.x) nicht im Bereich", msg);
        Assert.Contains("Anzahl der y-Gitterlinien", msg);
        Ui.Text(form, "textBoxX0x", "1");
        Ui.Text(form, "textBoxYdelta", "2");
        Ui.Text(form, "textBoxLabelx", "f / Hz");
        Assert.Empty(Click(form, "buttonOk_Click"));
        Assert.Equal(DialogResult.OK, form.DialogResult);
        // The accepted values are written back into the same MVCoordSys passed to the form.
        Assert.Equal((MVCoordSys.mvCSStyle.LOGARITHM, 1.0, 1.0, 2.0, "f / Hz"), (cs.xStyle, cs.xmin, cs.x0[0], cs.grid_ydelta, cs.labelx));
    }

    [Fact]
    public void DrawingStylesAreSetPerPlot()
    {
        var fcts = new System.Collections.Generic.List<MVFctDefinition> { Ui.Fct("f", "x", 0, 1, "Black") };
        var dsts = new System.Collections.Generic.List<MVDatasetDefinition> { new MVDatasetDefinition { name = "d" } };
        var form = new MVAppearanceForm(null, fcts, dsts);
        // The expected result maps color index 5 to "Red", style index 1 to DashStyle.Dash and
        // curve index 2 to MVCROSSES.
        Ui.Get<ComboBox>(form, "comboBoxColor").SelectedIndex = 5;
        Ui.Get<ComboBox>(form, "comboBoxStyle").SelectedIndex = 1;
        Ui.Get<ComboBox>(form, "comboBoxCurve").SelectedIndex = 2;
        Ui.Text(form, "textBoxWidth", "2.5");
        // With no dataset chosen, Set applies the style to the function shown in comboBoxFct.
        Assert.Empty(Click(form, "buttonSet_Click"));
        Ui.Get<ComboBox>(form, "comboBoxDataset").SelectedIndex = 0;
        // Choosing a dataset clears the function selection, so the following Set changes only the
        // dataset.
        Assert.Equal(-1, Ui.Get<ComboBox>(form, "comboBoxFct").SelectedIndex);
        Ui.Get<ComboBox>(form, "comboBoxCurve").SelectedIndex = 3;
        Ui.Text(form, "textBoxWidth", "26");
        // A width of 26 is out of range, while 0 is accepted, as the next Set shows.
        Assert.Contains("Breite nicht im gültigen Bereich", Assert.Single(Click(form, "buttonSet_Click")));
        Ui.Text(form, "textBoxWidth", "0");
        Assert.Empty(Click(form, "buttonSet_Click"));
        Ui.Click(form, "buttonOk_Click");

        Assert.Equal(DialogResult.OK, form.DialogResult);
        MVPen p = fcts[0].mvPen;
        Assert.Equal(("Red", System.Drawing.Drawing2D.DashStyle.Dash, MVPen.MVCurveStyle.MVCROSSES, 2.5f), (p.color, p.dashStyle, p.curveStyle, p.width));
        Assert.Equal((MVPen.MVCurveStyle.MVCIRCLES, 0f), (dsts[0].mvPen.curveStyle, dsts[0].mvPen.width));
    }

    [Fact]
    public void LegendEntriesAndSettings()
    {
        var fcts = new System.Collections.Generic.List<MVFctDefinition> { Ui.Fct("f", "x", 0, 1) };
        var dsts = new System.Collections.Generic.List<MVDatasetDefinition>();
        var settings = new MVSettings();
        var form = new MVLegendForm(null, fcts, dsts, settings);
        Ui.Get<CheckBox>(form, "checkBoxActive").Checked = true;
        Ui.Text(form, "textBoxText", " Gerade ");
        // A non-numeric position is reported in a message mentioning "Position", and the entry is
        // not changed.
        Ui.Text(form, "textBoxPosition", "eins");
        Assert.Contains("Position", Assert.Single(Click(form, "buttonSet_Click")));
        Ui.Text(form, "textBoxPosition", "2");
        Assert.Empty(Click(form, "buttonSet_Click"));
        Ui.Get<CheckBox>(form, "checkBoxFrame").Checked = false;
        Ui.Click(form, "buttonOk_Click");

        Assert.Equal(DialogResult.OK, form.DialogResult);
        // The text is stored trimmed, and Set writes into the function's own mvLegend object.
        Assert.Equal((true, "Gerade", 2), (fcts[0].mvLegend.active, fcts[0].mvLegend.text, fcts[0].mvLegend.position));
        // legendVisible keeps its default true. Only the frame flag was changed through the form.
        Assert.Equal((true, false), (settings.legendVisible, settings.legendFrameDraw));

        form = new MVLegendForm(null, null, null, settings);   // no lists: ok still closes
        Ui.Get<CheckBox>(form, "checkBoxFrame").Checked = true;
        // Without function and dataset lists the form still saves the settings and closes with OK.
        Assert.Empty(Click(form, "buttonOk_Click"));
        Assert.Equal((DialogResult.OK, true), (form.DialogResult, settings.legendFrameDraw));
    }

    [Fact]
    public void AboutShowsTheVersion()
    {
        // The about box is built in its constructor, so its text is available without calling a
        // load handler.
        var form = new MVAboutForm();
        Assert.Contains("Version 1.5.9.5", Ui.Get<TextBox>(form, "textBoxAbout").Text);
    }
}
