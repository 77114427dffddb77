/*
 * Turns a function's expression text into a VB.NET class compiled in memory and evaluates it
 * through reflection. resetTo builds the source: it imports System.Math, adds helper functions,
 * and defines Calc with the function's variable as its parameter, each constant as a local Double,
 * and the expression as the return value. On success it stores the compiled method and an instance
 * in static fields, which Calc then uses. So Calc needs an earlier successful resetTo, and each
 * successful resetTo replaces the function for every caller.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;

using System.Text;

namespace MVs2
{
    static class MVCalculator
	{
		/// <summary>
		/// Shared state written only by a successful resetTo and read by Calc, so just one compiled
		/// function is active at a time.
		/// </summary>
		static private Assembly ass = null;
		static private Type aClass = null;
		static private MethodInfo aMethod = null;
		static private object obj = null;
        /// <summary>
        /// VB members placed inside the generated class, so expressions can call these names
        /// besides those of System.Math.
        /// </summary>
        static private string additionalFunctionsStr = @"Private Function sqr(x as Double) As Double
Return x*x
End Function
Private Function ln(x as Double) As Double
Return log(x)
End Function
Private Function sec(x as Double) As Double
Return 1/cos(x)
End Function
Private Function cosec(x as Double) As Double
Return 1/sin(x)
End Function
Private Function cot(x as Double) As Double
Return 1/tan(x)
End Function
Private Function sech(x as Double) As Double
Return 1/cosh(x)
End Function
Private Function cosech(x as Double) As Double
Return 1/sinh(x)
End Function
Private Function coth(x as Double) As Double
Return 1/tanh(x)
End Function
Private Function arsinh(x as Double) As Double
Return log(x + sqrt(x * x + 1.0))
End Function
Private Function arcosh(x as Double) As Double
Return log(x + sqrt(x * x - 1.0))
End Function
Private Function artanh(x as Double) As Double
Return log((1.0 + x) / (1.0 - x)) / 2.0
End Function
Private Function arcoth(x as Double) As Double
Return log((x + 1.0) / (x - 1.0)) / 2.0
End Function
Private Function asec(x as Double) As Double
Return acos(1.0 / x)
End Function
Private Function acosec(x as Double) As Double
Return asin(1.0 / x)
End Function
Private Function arsech(x as Double) As Double
Return arcosh(1.0 / x)
End Function
Private Function arcosech(x as Double) As Double
Return arsinh(1.0 / x)
End Function
Private Function acot(x as Double) As Double
Dim r As Double = atan(1.0 / x)
If r<0.0 Then
   Return r+pi
Else
   Return r
End If
End Function
";

        static public bool resetTo(MVFctDefinition pt, List<MVConstDefinition> mvConstList)
		{
			if(pt.fctStr.Length==0) return false;

			CompilerParameters p = new CompilerParameters(null, string.Empty , false);
			p.GenerateExecutable = false;
			p.GenerateInMemory = true;

			StringBuilder codeStr = new System.Text.StringBuilder();
			codeStr.Append("Imports System.Math\n");
			codeStr.Append("Public Class Calculate\n");
			//calculate 'special' functions
			codeStr.Append(additionalFunctionsStr);
			codeStr.Append("Public Function Calc("+pt.variable+" as Double) As Double\n");
            foreach (MVConstDefinition pConst in mvConstList)
            {
				// Each constant becomes a VB numeric literal, so the cultureProvider format must
				// produce text that VB accepts as a number.
				codeStr.Append("Dim "+pConst.name+" As Double = "+pConst.d_value.ToString(MVExpression.cultureProvider)+"\n");
			}
			// The expression text is inserted unchanged as the body's return value.
			codeStr.Append("Return "+pt.fctStr+"\n");
			codeStr.Append("End Function\n");
			codeStr.Append("End Class\n");

			VBCodeProvider provider = new VBCodeProvider();
			CompilerResults cr = provider.CompileAssemblyFromSource(p, codeStr.ToString());
			provider.Dispose();

			// On compile errors the static fields are left as they were, so Calc keeps evaluating
			// the previous function.
			if (cr.Errors.HasErrors)
			{
				return false;
			}
			ass = cr.CompiledAssembly;
			aClass = ass.GetType("Calculate");
			aMethod = aClass.GetMethod("Calc");
			obj = Activator.CreateInstance(aClass);

			return true;
		}

		/// <summary>
		/// The boxed result of the compiled Calc is converted back to double; exceptions thrown
		/// inside it arrive wrapped by reflection's Invoke.
		/// </summary>
		static public double Calc(double x)
		{
			return Convert.ToDouble(aMethod.Invoke(obj, new object[] {x}));
		}
	}
}
