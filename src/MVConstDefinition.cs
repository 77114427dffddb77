/*
 * Holds one named constant as a name and a double, with copying and a tagged binary form.
 * writeToFile emits each field after its int tag and closes with the end tag. readFromFile loops
 * over tags until it meets that end tag, so fields may arrive in any order and absent ones keep
 * their constructor values. Equality and hashing both ignore the value, so two constants with the
 * same name but different values count as equal.
 */
using System;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Definition einer Konstanten (Name und Wert).
    /// </summary>
    public class MVConstDefinition
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable.
        /// </summary>
        private enum MVConstDefinitionFid
        {
            FID_NAME = 1,
            FID_VALUE = 2,
            FID_END = 999
        };

        public string name;
        public double d_value;

        /// <summary>
        /// Starts with an empty name rather than null, because BinaryWriter.Write throws on a null
        /// string.
        /// </summary>
        public MVConstDefinition()
        {
            name = String.Empty;
            d_value = 0.0;
        }

        public MVConstDefinition getCopy()
        {
            MVConstDefinition copy = new MVConstDefinition();
            copyTo(copy);
            return copy;
        }

        public void copyTo(MVConstDefinition target)
        {
            target.name = name;
            target.d_value = d_value;
        }

        /// <summary>
        /// Equal by name alone: MVConstantsForm deletes with List.Remove on a definition that
        /// carries only the name.
        /// </summary>
        public override bool Equals(object obj)
        {
            MVConstDefinition other = obj as MVConstDefinition;
            return other != null && string.Equals(name, other.name);
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals, so the same name gives the same hash; a null name hashes
            // to 0.
            return name == null ? 0 : name.GetHashCode();
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVConstDefinitionFid.FID_NAME); binWriter.Write(name);
            binWriter.Write((int)MVConstDefinitionFid.FID_VALUE); binWriter.Write(d_value);
            binWriter.Write((int)MVConstDefinitionFid.FID_END);
        }

        public bool readFromFile(BinaryReader binReader)
        {
            MVConstDefinitionFid fid;
            // Any int read is cast to the enum without a check, so an unknown tag reaches the
            // default branch and ends the read with false. Fields read before that point keep
            // their new values. A stream that ends before the end tag makes ReadInt32 throw rather
            // than return false.
            while ((fid = (MVConstDefinitionFid)binReader.ReadInt32()) != MVConstDefinitionFid.FID_END)
            {
                switch (fid)
                {
                    case MVConstDefinitionFid.FID_NAME:
                        name = binReader.ReadString();
                        break;
                    case MVConstDefinitionFid.FID_VALUE:
                        d_value = binReader.ReadDouble();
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
