/*
 * Describes the plot area of the graph: the visible x and y ranges, the origin x0, grid start and
 * spacing per axis, axis labels, linear or logarithmic scale per axis, and whether grid lines
 * show. Instances are duplicated with getCopy or copyTo and compared field by field with
 * differsFrom. They are stored through the same tag-value scheme as the other definitions, and
 * readFromFile stops at the end tag. The grid counters report how many lines the drawing loop
 * yields for the current start, spacing, maximum and scale.
 */
using System;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Koordinatensystem: Bereich, Ursprung, Skala, Gitter und Achsenbeschriftung.
    /// </summary>
    public class MVCoordSys
    {
        /// <summary>
        /// Written to the file as its int value, so the order of the members must not change.
        /// </summary>
        public enum mvCSStyle
        {
            LINEAR,
            LOGARITHM
        };

        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVCoordSysFid
        {
            FID_X0_X = 1,
            FID_X0_Y = 2,
            FID_XMIN = 3,
            FID_XMAX = 4,
            FID_YMIN = 5,
            FID_YMAX = 6,
            FID_GRID_XSTART = 7,
            FID_GRID_XDELTA = 8,
            FID_GRID_YSTART = 9,
            FID_GRID_YDELTA = 10,
            FID_LABELX = 11,
            FID_LABELY = 12,
            FID_XSTYLE = 13,
            FID_YSTYLE = 14,
            FID_GRID_LINESVISIBLE = 15,
            FID_END = 999
        };

        /// <summary>
        /// Holds two elements, the x and the y of the origin; copyTo and readFromFile write into
        /// this array and never replace it.
        /// </summary>
        public double[] x0;
        public double xmin, xmax, ymin, ymax;
        public double grid_xstart, grid_xdelta, grid_ystart, grid_ydelta;
        public string labelx, labely;
        public mvCSStyle xStyle, yStyle;
        public bool grid_LinesVisible;

        /// <summary>
        /// Defaults: both axes run from -10 to 10 on a linear scale, with a grid line every 1
        /// starting at -10 and the origin at 0,0.
        /// </summary>
        public MVCoordSys()
        {
            x0 = new double[2] { 0.0, 0.0 };
            xmin = -10.0; xmax = 10.0;
            ymin = -10.0; ymax = 10.0;
            grid_xstart = -10.0; grid_xdelta = 1.0;
            grid_ystart = -10.0; grid_ydelta = 1.0;
            labelx = "x"; labely = "y";
            xStyle = mvCSStyle.LINEAR; yStyle = mvCSStyle.LINEAR;
            grid_LinesVisible = true;
        }

        public MVCoordSys getCopy()
        {
            MVCoordSys copy = new MVCoordSys();
            copyTo(copy);
            return copy;
        }

        public void copyTo(MVCoordSys target)
        {
            // Copies the origin element by element into the target's own array, so the two objects
            // never share x0. The target's array must already hold two elements.
            target.x0[0] = x0[0]; target.x0[1] = x0[1];
            target.xmin = xmin; target.xmax = xmax;
            target.ymin = ymin; target.ymax = ymax;
            target.grid_xstart = grid_xstart; target.grid_xdelta = grid_xdelta;
            target.grid_ystart = grid_ystart; target.grid_ydelta = grid_ydelta;
            target.labelx = labelx; target.labely = labely;
            target.xStyle = xStyle; target.yStyle = yStyle;
            target.grid_LinesVisible = grid_LinesVisible;
        }

        public bool differsFrom(MVCoordSys other)
        {
            // Uses exact comparisons, so a value that differs only by rounding counts as changed.
            // A NaN field always counts as changed, because NaN never equals itself. Labels
            // compare by string content.
            return x0[0] != other.x0[0] || x0[1] != other.x0[1]
                || xmin != other.xmin || xmax != other.xmax
                || ymin != other.ymin || ymax != other.ymax
                || grid_xstart != other.grid_xstart || grid_xdelta != other.grid_xdelta
                || grid_ystart != other.grid_ystart || grid_ydelta != other.grid_ydelta
                || labelx != other.labelx || labely != other.labely
                || xStyle != other.xStyle || yStyle != other.yStyle
                || grid_LinesVisible != other.grid_LinesVisible;
        }

        public double getNrOfGrid_xLines()
        {
            return getNrOfGridLines(grid_xstart, grid_xdelta, xmax, xStyle);
        }

        public double getNrOfGrid_yLines()
        {
            return getNrOfGridLines(grid_ystart, grid_ydelta, ymax, yStyle);
        }

        /// <summary>
        /// Counts the passes of drawCoordinateSystem's grid loop from start up to max: a delta of
        /// 0 or less means no grid. A linear axis steps by delta up to max plus 0.1 delta; a log
        /// axis steps through each decade (2, 3, ..., 10, 20, ...) up to max times 1.0001, and
        /// from a start of 0 or less that loop would never reach max, so it counts 0.
        /// </summary>
        private static double getNrOfGridLines(double start, double delta, double max, mvCSStyle style)
        {
            // A delta of 0 or less yields 0 for both scales, even though the log loop below never
            // uses delta.
            if (delta <= 0) return 0;
            if (style == mvCSStyle.LOGARITHM)
            {
                // Log10 of 0 or a negative number gives no usable decade, so no lines are counted.
                if (start <= 0) return 0;
                double n = 0;
                // The step is the power of ten of v's decade. v is scaled by 1.0001 before the log
                // so that a sum landing a hair under 10 or 100 still moves on to the next decade.
                // Example: start 1, max 100 counts 1 to 9 (9 lines), then 10, 20, up to 100 (10
                // lines), so n = 19.
                for (double v = start; v <= max * 1.0001; v += Math.Pow(10, Math.Floor(Math.Log10(v * 1.0001)))) n++;
                return n;
            }
            // Example: start -10, delta 1, max 10 gives limit 10.1, and floor(20.1) + 1 = 21
            // lines. The extra 0.1 delta keeps a last line that lands on max despite rounding.
            double limit = max + 0.1 * delta;
            // Without this check, a start past the limit would give a negative count: start 12,
            // limit 10.1, delta 1 gives floor(-1.9) + 1 = -1.
            if (start > limit) return 0;
            return Math.Floor((limit - start) / delta) + 1;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVCoordSysFid.FID_X0_X); binWriter.Write(x0[0]);
            binWriter.Write((int)MVCoordSysFid.FID_X0_Y); binWriter.Write(x0[1]);
            binWriter.Write((int)MVCoordSysFid.FID_XMIN); binWriter.Write(xmin);
            binWriter.Write((int)MVCoordSysFid.FID_XMAX); binWriter.Write(xmax);
            binWriter.Write((int)MVCoordSysFid.FID_YMIN); binWriter.Write(ymin);
            binWriter.Write((int)MVCoordSysFid.FID_YMAX); binWriter.Write(ymax);
            binWriter.Write((int)MVCoordSysFid.FID_GRID_XSTART); binWriter.Write(grid_xstart);
            binWriter.Write((int)MVCoordSysFid.FID_GRID_XDELTA); binWriter.Write(grid_xdelta);
            binWriter.Write((int)MVCoordSysFid.FID_GRID_YSTART); binWriter.Write(grid_ystart);
            binWriter.Write((int)MVCoordSysFid.FID_GRID_YDELTA); binWriter.Write(grid_ydelta);
            binWriter.Write((int)MVCoordSysFid.FID_LABELX); binWriter.Write(labelx);
            binWriter.Write((int)MVCoordSysFid.FID_LABELY); binWriter.Write(labely);
            binWriter.Write((int)MVCoordSysFid.FID_XSTYLE); binWriter.Write((int)xStyle);
            binWriter.Write((int)MVCoordSysFid.FID_YSTYLE); binWriter.Write((int)yStyle);
            binWriter.Write((int)MVCoordSysFid.FID_GRID_LINESVISIBLE); binWriter.Write(grid_LinesVisible);
            binWriter.Write((int)MVCoordSysFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVCoordSysFid fid;
            // Tags may come in any order, and missing ones keep their current values. Style ints
            // are cast to mvCSStyle without a range check. An unknown tag returns false, leaving
            // earlier fields changed.
            while ((fid = (MVCoordSysFid)binReader.ReadInt32()) != MVCoordSysFid.FID_END)
            {
                switch (fid)
                {
                    case MVCoordSysFid.FID_X0_X: x0[0] = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_X0_Y: x0[1] = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_XMIN: xmin = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_XMAX: xmax = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_YMIN: ymin = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_YMAX: ymax = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_GRID_XSTART: grid_xstart = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_GRID_XDELTA: grid_xdelta = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_GRID_YSTART: grid_ystart = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_GRID_YDELTA: grid_ydelta = binReader.ReadDouble(); break;
                    case MVCoordSysFid.FID_LABELX: labelx = binReader.ReadString(); break;
                    case MVCoordSysFid.FID_LABELY: labely = binReader.ReadString(); break;
                    case MVCoordSysFid.FID_XSTYLE: xStyle = (mvCSStyle)binReader.ReadInt32(); break;
                    case MVCoordSysFid.FID_YSTYLE: yStyle = (mvCSStyle)binReader.ReadInt32(); break;
                    case MVCoordSysFid.FID_GRID_LINESVISIBLE: grid_LinesVisible = binReader.ReadBoolean(); break;
                    default: return false;
                }
            }
            return true;
        }
    }
    // ########################################################################
}
