/*
 * Keeps the global legend options: whether the legend is shown and whether a frame is drawn around
 * it. Both are on by default. They are saved and loaded as a tagged binary record that ends with
 * tag 999. The tag values are part of the file layout.
 */
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Allgemeine Einstellungen der Darstellung (Legende).
    /// </summary>
    public class MVSettings
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVSettingsFid
        {
            FID_LEGEND_VISIBLE = 1,
            FID_LEGEND_FRAME = 2,
            FID_END = 999
        };

        public bool legendVisible;
        public bool legendFrameDraw;

        public MVSettings()
        {
            legendVisible = true;
            legendFrameDraw = true;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            // With the defaults the record is 1, true, 2, true, then 999.
            binWriter.Write((int)MVSettingsFid.FID_LEGEND_VISIBLE); binWriter.Write(legendVisible);
            binWriter.Write((int)MVSettingsFid.FID_LEGEND_FRAME); binWriter.Write(legendFrameDraw);
            binWriter.Write((int)MVSettingsFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVSettingsFid fid;
            // A missing tag keeps the constructor default. An unknown tag returns false, with the
            // settings read before it already applied.
            while ((fid = (MVSettingsFid)binReader.ReadInt32()) != MVSettingsFid.FID_END)
            {
                switch (fid)
                {
                    case MVSettingsFid.FID_LEGEND_VISIBLE:
                        legendVisible = binReader.ReadBoolean();
                        break;
                    case MVSettingsFid.FID_LEGEND_FRAME:
                        legendFrameDraw = binReader.ReadBoolean();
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
