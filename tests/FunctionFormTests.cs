/*
 * Drives the function dialog through its named controls and private click handlers, then checks
 * what it writes back into the model's function list. Fill sets every input field. Each Add click
 * then either keeps the entry or raises exactly one message, which Ui.Answer collects. Only Ok
 * hands the entries to the caller's list, so every assert on the list comes after Ok or Cancel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MVs2;
using Xunit;

public class FunctionFormTests
{
    /// <summary>
    /// Sets all six inputs by control name, so each case starts from a full set of fields and
    /// nothing is left over from the previous case.
    /// </summary>
    static void Fill(MVFunctionForm form, string name, string expr, string variable, string xmin, string xmax, string steps)
    {
        Ui.Text(form, "comboBoxName", name);
        Ui.Text(form, "textBoxFunction", expr);
        Ui.Text(form, "textBoxVariable", variable);
        Ui.Text(form, "textBoxXmin", xmin);
        Ui.Text(form, "textBoxXmax", xmax);
        Ui.Text(form, "textBoxSteps", steps);
    }

    [Fact]
    public void AddEditAndDeleteFunctions()
    {
        var model = new MVModel();
        var form = new MVFunctionForm(null, model, model.mvFctList);
        // The name and expression carry spaces that the stored entry lacks ("f" and "sin(x)"), so
        // Add prepares the text before it keeps it.
        Fill(form, " f ", "sin( x )", "x", "-10", "10", "200");
        // An empty answer list means Add raised no message box, so the entry was accepted.
        Assert.Empty(Ui.Answer(() => Ui.Click(form, "buttonAdd_Click")));
        Fill(form, "g", "x*x", "t", "0", "2", "10");
        Assert.Empty(Ui.Answer(() => Ui.Click(form, "buttonAdd_Click")));
        Ui.Click(form, "buttonOk_Click");

        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal(new[] { "f", "g" }, model.mvFctList.ConvertAll(x => x.name));
        MVFctDefinition f = model.mvFctList[0];
        // A steps value of 200 comes from the filled field, and visible is true although no field
        // sets it.
        Assert.Equal(("sin(x)", "x", -10.0, 10.0, 200, true), (f.fctStr, f.variable, f.xmin, f.xmax, f.steps, f.visible));

        // edit the range of f (its pen stays), delete g
        f.mvPen.color = "Blue";
        // Reopening on the same list shows that the dialog loads existing entries. Pressing Add
        // while "f" is still named changes that entry's range in place and keeps its pen.
        form = new MVFunctionForm(null, model, model.mvFctList);
        Assert.Equal("sin(x)", Ui.Get<TextBox>(form, "textBoxFunction").Text);   // the first entry is shown
        Ui.Text(form, "textBoxXmin", "0");
        Ui.Click(form, "buttonAdd_Click");
        // Index 1 selects "g", the second name added, which Delete then removes.
        Ui.Get<ComboBox>(form, "comboBoxName").SelectedIndex = 1;
        Ui.Click(form, "buttonDelete_Click");
        Ui.Click(form, "buttonOk_Click");

        MVFctDefinition edited = Assert.Single(model.mvFctList);
        Assert.Equal(("f", 0.0, "Blue"), (edited.name, edited.xmin, edited.mvPen.color));
    }

    [Fact]
    public void BadFieldsAreReportedAndChangeNothing()
    {
        var model = new MVModel();
        model.mvConstList.Add(new MVConstDefinition { name = "a" });
        model.mvFctList.Add(Ui.Fct("f", "x", 0, 1));
        var form = new MVFunctionForm(null, model, model.mvFctList);

        // Each key is a fragment of the single message expected for its row. The fields are name,
        // expression, variable, xmin, xmax and steps. "pi" is refused as an internal name, "A"
        // clashes with constant "a" regardless of case, and "1a" fails number parsing.
        var cases = new Dictionary<string, string[]>
        {
            ["Keine Funktion eingegeben"] = new[] { "f", "", "x", "0", "1", "10" },
            ["x_min größer oder gleich x_max"] = new[] { "f", "x", "x", "1", "1", "10" },
            ["Schrittzahl kleiner als 1"] = new[] { "f", "x", "x", "0", "1", "0" },
            ["wird bereits intern verwendet"] = new[] { "f", "x", "pi", "0", "1", "10" },
            ["ist bereits als Konstante definiert"] = new[] { "f", "x", "A", "0", "1", "10" },
            ["- x_max"] = new[] { "f", "x", "x", "0", "1a", "10" },
        };
        foreach (var c in cases)
        {
            Fill(form, c.Value[0], c.Value[1], c.Value[2], c.Value[3], c.Value[4], c.Value[5]);
            Assert.Contains(c.Key, Assert.Single(Ui.Answer(() => Ui.Click(form, "buttonAdd_Click"))));
        }
        Ui.Click(form, "buttonOk_Click");
        // Ok is refused while the last set of fields is invalid, so DialogResult stays unset and f
        // keeps "x" over 0..1.
        Assert.NotEqual(DialogResult.OK, form.DialogResult);
        Assert.Equal(("x", 1.0), (model.mvFctList[0].fctStr, model.mvFctList[0].xmax));

        // abbrechen leaves the caller's list as it was
        form = new MVFunctionForm(null, model, model.mvFctList);
        // Delete only changes the dialog's working entries, and Cancel drops them, so the caller's
        // list keeps its one function.
        Ui.Click(form, "buttonDelete_Click");
        Ui.Click(form, "buttonCancel_Click");
        Assert.Single(model.mvFctList);
    }
}
