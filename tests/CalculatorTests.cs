/*
 * Drives the calculator dialog and the static MVCalculator directly. It checks results, error
 * texts and the constant-versus-variable conflict for a function expression.
 */
using System.Windows.Forms;
using MVs2;
using Xunit;

public class CalculatorTests
{
    /// <summary>
    /// Fills expression, variable name and value into a fresh calculator form and runs the
    /// calculation handler. It returns the result label and hands back any message texts raised on
    /// the way through boxes.
    /// </summary>
    static string Calc(MVModel model, string expr, string variable, string value, out System.Collections.Generic.List<string> boxes)
    {
        var form = new MVCalculatorForm(null, model, model.mvFctList);
        Ui.Text(form, "textBoxFunction", expr);
        Ui.Text(form, "textBoxVariable", variable);
        Ui.Text(form, "textBoxVariableValue", value);
        boxes = Ui.Answer(() => Ui.Click(form, "buttonDoCalculation_Click"));
        return Ui.Get<Label>(form, "labelResult").Text;
    }

    [Fact]
    public void OnlineRechnerEvaluatesWithConstants()
    {
        var model = new MVModel();
        model.mvConstList.Add(new MVConstDefinition { name = "a", d_value = 2 });

        // With a = 2 and x = 0, sqr(2) + sin(0) gives 4 + 0, shown as "4" with no message.
        Assert.Equal("4", Calc(model, "sqr(a)+sin(x)", "x", "0", out var boxes));
        Assert.Empty(boxes);
        Assert.Equal("kein Ergebnis", Calc(model, "sin(x", "x", "0", out boxes));
        Assert.Equal(new[] { "Runtime Error! - Prüfen Sie den Funktionsausdruck!" }, boxes);
        // The variable "A" collides with the constant "a" even though the case differs.
        Calc(model, "a*2", "A", "1", out boxes);
        Assert.Contains("bereits als Konstante definiert", Assert.Single(boxes));
        Assert.Equal("6", Calc(model, "a*3", " ", "", out boxes));   // no variable: a constant expression
    }

    [Fact]
    public void SpecialFunctionsOfTheCalculator()
    {
        var model = new MVModel();
        double Eval(string expr, double x)
        {
            // resetTo has to succeed before Calc, because Calc takes no expression and evaluates
            // whatever resetTo last set up.
            Assert.True(MVCalculator.resetTo(new MVFctDefinition { fctStr = expr, variable = "x" }, model.mvConstList));
            return MVCalculator.Calc(x);
        }
        Assert.Equal(3 * System.Math.PI / 4, Eval("acot(x)", -1), 12);   // the branch for negative values
        Assert.Equal(System.Math.PI / 4, Eval("acot(x)", 1), 12);
        Assert.Equal(System.Math.Log(2 + System.Math.Sqrt(5)), Eval("arsinh(x)", 2), 12);
        Assert.Equal(1 / System.Math.Cos(0.5), Eval("sec(x)", 0.5), 12);
        Assert.Equal(System.Math.Log(3), Eval("ln(x)", 3), 12);
    }
}
