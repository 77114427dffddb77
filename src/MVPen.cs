/*
 * Describes how a function or data series is drawn: color name, line width, dash style and curve
 * style. copyTo transfers these into another pen. writeToFile and readFromFile store them as a
 * tagged binary record in which each value follows its int tag and the end tag closes the record.
 * The enums are stored as their int values, so both the tag numbers and the member order of
 * MVCurveStyle are part of the file layout.
 */
using System.Drawing.Drawing2D;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Zeichenstil einer Funktion oder Datenreihe.
    /// </summary>
    public class MVPen
    {
        /// <summary>
        /// The order follows MVAppearanceForm's list "linear, stairs, crosses, circles", whose index
        /// is cast to this type.
        /// </summary>
        public enum MVCurveStyle
        {
            MVLINES,
            MVSTAIRS,
            MVCROSSES,
            MVCIRCLES
        };

        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVPenFid
        {
            FID_COLOR = 1,
            FID_WIDTH = 2,
            FID_DASHSTYLE = 3,
            FID_CURVESTYLE = 4,
            FID_END = 999
        };

        public string color;
        public float width;
        public DashStyle dashStyle;
        public MVCurveStyle curveStyle;

        public MVPen()
        {
            // The color is kept as a name string rather than a Color value, and it is written to
            // the file as that string.
            color = "Black";
            width = 1f;
            dashStyle = DashStyle.Solid;
            curveStyle = MVCurveStyle.MVLINES;
        }

        public void copyTo(MVPen target)
        {
            target.color = color;
            target.width = width;
            target.dashStyle = dashStyle;
            target.curveStyle = curveStyle;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            // With the defaults the record is 1, "Black", 2, 1.0f, 3, 0 (DashStyle.Solid), 4, 0
            // (MVLINES), then 999.
            binWriter.Write((int)MVPenFid.FID_COLOR); binWriter.Write(color);
            binWriter.Write((int)MVPenFid.FID_WIDTH); binWriter.Write(width);
            binWriter.Write((int)MVPenFid.FID_DASHSTYLE); binWriter.Write((int)dashStyle);
            binWriter.Write((int)MVPenFid.FID_CURVESTYLE); binWriter.Write((int)curveStyle);
            binWriter.Write((int)MVPenFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVPenFid fid;
            // Each tag selects which reader call follows: ReadString, ReadSingle or ReadInt32.
            // This matches the writer's value types, and a mismatch would misread every later
            // byte. An unknown tag stops reading and returns false, leaving the fields read so far
            // changed.
            while ((fid = (MVPenFid)binReader.ReadInt32()) != MVPenFid.FID_END)
            {
                switch (fid)
                {
                    case MVPenFid.FID_COLOR:
                        color = binReader.ReadString();
                        break;
                    case MVPenFid.FID_WIDTH:
                        width = binReader.ReadSingle();
                        break;
                    case MVPenFid.FID_DASHSTYLE:
                        dashStyle = (DashStyle)binReader.ReadInt32();
                        break;
                    case MVPenFid.FID_CURVESTYLE:
                        curveStyle = (MVCurveStyle)binReader.ReadInt32();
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
