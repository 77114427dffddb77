/*
 * Describes one plotted function of a single variable: the expression text, the variable's name,
 * the x range, the number of steps, visibility, and a nested pen and legend. It offers copies and
 * the same tag-value binary form as the other definitions, with the pen and legend writing and
 * reading their own blocks after their tags. Unlike the constant and dataset definitions, it does
 * not override Equals, so list lookups and removals match by reference.
 */
using System;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Definition einer Funktion einer Variablen: Ausdruck, Bereich, Schrittzahl, Stil und Legende.
    /// </summary>
    public class MVFctDefinition
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVFctDefinitionFid
        {
            FID_NAME = 1,
            FID_FCTSTR = 2,
            FID_VARIABLE = 3,
            FID_XMIN = 4,
            FID_XMAX = 5,
            FID_STEPS = 6,
            FID_VISIBLE = 7,
            FID_PEN = 8,
            FID_LEGEND = 9,
            FID_END = 999
        };

        public string name;
        public string fctStr;
        public string variable;
        /// <summary>
        /// MVFunctionForm refuses xmin &gt;= xmax and steps below 1, but this class takes any
        /// values. A fresh instance holds 0 for all three.
        /// </summary>
        public double xmin;
        public double xmax;
        public int steps;
        public bool visible;
        public MVPen mvPen;
        public MVLegendData mvLegend;

        public MVFctDefinition()
        {
            name = String.Empty;
            fctStr = String.Empty;
            variable = String.Empty;
            xmin = 0.0;
            xmax = 0.0;
            steps = 0;
            visible = true;
            mvPen = new MVPen();
            mvLegend = new MVLegendData();
        }

        /// <summary>
        /// Pen and legend are copied too, so edits of the copy never reach the original.
        /// </summary>
        public MVFctDefinition getCopy()
        {
            MVFctDefinition copy = new MVFctDefinition();
            copyTo(copy);
            return copy;
        }

        /// <summary>
        /// Pen and legend are written into the target's own instances, so a caller that wants to
        /// keep the target's style must copy it out first, as MVFunctionForm does before
        /// overwriting.
        /// </summary>
        public void copyTo(MVFctDefinition target)
        {
            target.name = name;
            target.fctStr = fctStr;
            target.variable = variable;
            target.xmin = xmin;
            target.xmax = xmax;
            target.steps = steps;
            target.visible = visible;
            mvPen.copyTo(target.mvPen);
            mvLegend.copyTo(target.mvLegend);
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVFctDefinitionFid.FID_NAME); binWriter.Write(name);
            binWriter.Write((int)MVFctDefinitionFid.FID_FCTSTR); binWriter.Write(fctStr);
            binWriter.Write((int)MVFctDefinitionFid.FID_VARIABLE); binWriter.Write(variable);
            binWriter.Write((int)MVFctDefinitionFid.FID_XMIN); binWriter.Write(xmin);
            binWriter.Write((int)MVFctDefinitionFid.FID_XMAX); binWriter.Write(xmax);
            binWriter.Write((int)MVFctDefinitionFid.FID_STEPS); binWriter.Write(steps);
            binWriter.Write((int)MVFctDefinitionFid.FID_VISIBLE); binWriter.Write(visible);
            binWriter.Write((int)MVFctDefinitionFid.FID_PEN); mvPen.writeToFile(binWriter);
            binWriter.Write((int)MVFctDefinitionFid.FID_LEGEND); mvLegend.writeToFile(binWriter);
            binWriter.Write((int)MVFctDefinitionFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVFctDefinitionFid fid;
            // Same loop as the other readers: tags in any order, and missing tags keep their
            // values. It returns false on an unknown tag or a failed nested read, and throws if
            // the stream ends early.
            while ((fid = (MVFctDefinitionFid)binReader.ReadInt32()) != MVFctDefinitionFid.FID_END)
            {
                switch (fid)
                {
                    case MVFctDefinitionFid.FID_NAME:
                        name = binReader.ReadString();
                        break;
                    case MVFctDefinitionFid.FID_FCTSTR:
                        fctStr = binReader.ReadString();
                        break;
                    case MVFctDefinitionFid.FID_VARIABLE:
                        variable = binReader.ReadString();
                        break;
                    case MVFctDefinitionFid.FID_XMIN:
                        xmin = binReader.ReadDouble();
                        break;
                    case MVFctDefinitionFid.FID_XMAX:
                        xmax = binReader.ReadDouble();
                        break;
                    case MVFctDefinitionFid.FID_STEPS:
                        steps = binReader.ReadInt32();
                        break;
                    case MVFctDefinitionFid.FID_VISIBLE:
                        visible = binReader.ReadBoolean();
                        break;
                    case MVFctDefinitionFid.FID_PEN:
                        if (!mvPen.readFromFile(binReader)) return false;
                        break;
                    case MVFctDefinitionFid.FID_LEGEND:
                        if (!mvLegend.readFromFile(binReader)) return false;
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }
    }
    // ########################################################################
}
