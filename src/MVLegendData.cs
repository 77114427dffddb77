/*
 * Holds one legend entry (on flag, text, position) for a function or data series, copies it into
 * another instance and stores it as a tagged binary record. writeToFile puts an int tag before
 * each value and closes with the end tag. readFromFile consumes tags until that end tag, so the
 * two methods must stay in step on the same stream.
 */
using System;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Legendeneintrag einer Funktion oder Datenreihe.
    /// </summary>
    public class MVLegendData
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVLegendDataFid
        {
            FID_ACTIVE = 1,
            FID_TEXT = 2,
            FID_POSITION = 3,
            FID_END = 999
        };

        public bool active;
        public string text;
        public int position;

        public MVLegendData()
        {
            active = false;
            text = String.Empty;
            position = 0;
        }

        /// <summary>
        /// Assigns field by field into an existing instance. Strings are immutable, so sharing the
        /// text reference between the two objects is harmless.
        /// </summary>
        public void copyTo(MVLegendData target)
        {
            target.active = active;
            target.text = text;
            target.position = position;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            // With the defaults this writes 1, false, 2, the empty string, 3, 0, then 999.
            binWriter.Write((int)MVLegendDataFid.FID_ACTIVE); binWriter.Write(active);
            binWriter.Write((int)MVLegendDataFid.FID_TEXT); binWriter.Write(text);
            binWriter.Write((int)MVLegendDataFid.FID_POSITION); binWriter.Write(position);
            binWriter.Write((int)MVLegendDataFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVLegendDataFid fid;
            // A tag that never appears leaves its field at its current value, and tags may come in
            // any order. An unknown tag returns false at once, with the fields read before it
            // already assigned.
            while ((fid = (MVLegendDataFid)binReader.ReadInt32()) != MVLegendDataFid.FID_END)
            {
                switch (fid)
                {
                    case MVLegendDataFid.FID_ACTIVE:
                        active = binReader.ReadBoolean();
                        break;
                    case MVLegendDataFid.FID_TEXT:
                        text = binReader.ReadString();
                        break;
                    case MVLegendDataFid.FID_POSITION:
                        position = binReader.ReadInt32();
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
