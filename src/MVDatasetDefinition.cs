/*
 * Describes one data series read from a text file: its name, file path, separator text, column
 * count, which columns supply x and y, visibility, and a nested pen and legend. Copying and the
 * binary form follow the same tag-value pattern as the other definitions, with one difference.
 * After their tags, the pen and the legend each write and read their own block. The outer reader
 * hands the stream to them and resumes with the next tag once they return. Equality and hashing
 * use the name only.
 */
using System;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Definition einer Datenreihe aus einer Textdatei: Datei, Spalten, Stil und Legende.
    /// </summary>
    public class MVDatasetDefinition
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVDatasetDefinitionFid
        {
            FID_NAME = 1,
            FID_PATH = 2,
            FID_SEPARATOR = 3,
            FID_TOTAL_COLUMNS = 4,
            FID_X_COLUMN = 5,
            FID_Y_COLUMN = 6,
            FID_VISIBLE = 7,
            FID_PEN = 8,
            FID_LEGEND = 9,
            FID_END = 999
        };

        public string name;
        public string path;
        /// <summary>
        /// The text MVDatasetForm shows; the form never sets it but refuses an empty one.
        /// drawDatasets always splits at tab, space and semicolon.
        /// </summary>
        public string separator;
        public int total_columns;
        public int x_column;
        public int y_column;
        public bool visible;
        /// <summary>
        /// Created by the constructor; copyTo and readFromFile fill this instance in place rather
        /// than replacing it.
        /// </summary>
        public MVPen mvPen;
        public MVLegendData mvLegend;

        public MVDatasetDefinition()
        {
            name = String.Empty;
            path = String.Empty;
            separator = "Tab/ /;";
            total_columns = 0;
            x_column = 0;
            y_column = 0;
            visible = true;
            mvPen = new MVPen();
            mvLegend = new MVLegendData();
        }

        /// <summary>
        /// Pen and legend are copied too, so edits of the copy never reach the original.
        /// </summary>
        public MVDatasetDefinition getCopy()
        {
            MVDatasetDefinition copy = new MVDatasetDefinition();
            copyTo(copy);
            return copy;
        }

        public void copyTo(MVDatasetDefinition target)
        {
            target.name = name;
            target.path = path;
            target.separator = separator;
            target.total_columns = total_columns;
            target.x_column = x_column;
            target.y_column = y_column;
            target.visible = visible;
            // The nested objects are filled through their own copyTo into the target's existing
            // pen and legend. The target keeps its own instances, which must not be null.
            mvPen.copyTo(target.mvPen);
            mvLegend.copyTo(target.mvLegend);
        }

        /// <summary>
        /// Equal by name alone: MVDatasetForm deletes with List.Remove on a definition that
        /// carries only the name.
        /// </summary>
        public override bool Equals(object obj)
        {
            MVDatasetDefinition other = obj as MVDatasetDefinition;
            return other != null && string.Equals(name, other.name);
        }

        public override int GetHashCode()
        {
            // Matches Equals: the same name gives the same hash, and a null name hashes to 0.
            return name == null ? 0 : name.GetHashCode();
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVDatasetDefinitionFid.FID_NAME); binWriter.Write(name);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_PATH); binWriter.Write(path);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_SEPARATOR); binWriter.Write(separator);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_TOTAL_COLUMNS); binWriter.Write(total_columns);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_X_COLUMN); binWriter.Write(x_column);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_Y_COLUMN); binWriter.Write(y_column);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_VISIBLE); binWriter.Write(visible);
            // The tag comes first, then the pen's own block. readFromFile expects that block at
            // the same position and passes the stream to MVPen.readFromFile there.
            binWriter.Write((int)MVDatasetDefinitionFid.FID_PEN); mvPen.writeToFile(binWriter);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_LEGEND); mvLegend.writeToFile(binWriter);
            binWriter.Write((int)MVDatasetDefinitionFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVDatasetDefinitionFid fid;
            // An unknown tag, or a false from the pen or legend reader, ends the read at once with
            // false. Fields already read keep their new values, and the rest of the stream stays
            // unread. Missing tags leave constructor values in place.
            while ((fid = (MVDatasetDefinitionFid)binReader.ReadInt32()) != MVDatasetDefinitionFid.FID_END)
            {
                switch (fid)
                {
                    case MVDatasetDefinitionFid.FID_NAME:
                        name = binReader.ReadString();
                        break;
                    case MVDatasetDefinitionFid.FID_PATH:
                        path = binReader.ReadString();
                        break;
                    case MVDatasetDefinitionFid.FID_SEPARATOR:
                        separator = binReader.ReadString();
                        break;
                    case MVDatasetDefinitionFid.FID_TOTAL_COLUMNS:
                        total_columns = binReader.ReadInt32();
                        break;
                    case MVDatasetDefinitionFid.FID_X_COLUMN:
                        x_column = binReader.ReadInt32();
                        break;
                    case MVDatasetDefinitionFid.FID_Y_COLUMN:
                        y_column = binReader.ReadInt32();
                        break;
                    case MVDatasetDefinitionFid.FID_VISIBLE:
                        visible = binReader.ReadBoolean();
                        break;
                    case MVDatasetDefinitionFid.FID_PEN:
                        if (!mvPen.readFromFile(binReader)) return false;
                        break;
                    case MVDatasetDefinitionFid.FID_LEGEND:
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
