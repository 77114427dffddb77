using System;
using System.Collections.Generic;
using System.IO;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Das Dokument: Koordinatensystem, Funktionen, Konstanten, Datenreihen, Einstellungen und
    /// Kommentar.
    /// </summary>
    public class MVModel
    {
        /// <summary>
        /// Tag values are written to the file and must stay stable. Each function, constant and
        /// dataset is written as a part of its own behind its tag.
        /// </summary>
        private enum MVModelFid
        {
            FID_COORDSYS = 1,
            FID_SETTINGS = 2,
            FID_FCT = 3,
            FID_CONST = 4,
            FID_DATASET = 5,
            FID_COMMENT = 6,
            FID_END = 999
        };

        public MVCoordSys cs;
        public MVTrafo mvTrafo;
        public List<MVFctDefinition> mvFctList;
        public List<MVConstDefinition> mvConstList;
        public List<MVDatasetDefinition> mvDatasetList;
        public MVSettings mvSettings;
        public MVComment mvComment;

        public MVModel()
        {
            cs = new MVCoordSys();
            mvTrafo = new MVTrafo();
            mvFctList = new List<MVFctDefinition>();
            mvConstList = new List<MVConstDefinition>();
            mvDatasetList = new List<MVDatasetDefinition>();
            mvSettings = new MVSettings();
            mvComment = new MVComment();
        }

        public void Clear()
        {
            mvFctList.Clear();
            mvConstList.Clear();
            mvDatasetList.Clear();
            mvComment.Clear();
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVModelFid.FID_COORDSYS); cs.writeToFile(binWriter);
            binWriter.Write((int)MVModelFid.FID_SETTINGS); mvSettings.writeToFile(binWriter);
            foreach (MVFctDefinition fct in mvFctList)
            {
                binWriter.Write((int)MVModelFid.FID_FCT); fct.writeToFile(binWriter);
            }
            foreach (MVConstDefinition cst in mvConstList)
            {
                binWriter.Write((int)MVModelFid.FID_CONST); cst.writeToFile(binWriter);
            }
            foreach (MVDatasetDefinition dst in mvDatasetList)
            {
                binWriter.Write((int)MVModelFid.FID_DATASET); dst.writeToFile(binWriter);
            }
            binWriter.Write((int)MVModelFid.FID_COMMENT); mvComment.writeToFile(binWriter);
            binWriter.Write((int)MVModelFid.FID_END);
        }

        /// <summary>
        /// Appends each function, constant and dataset read to the existing lists (Datei > Laden
        /// merges into the live model), overwrites the coordinate system and the settings, and
        /// reads the comment into a new MVComment assigned to mvComment, so that Laden can extend
        /// the comment it kept aside.
        /// </summary>
        public bool readFromFile(BinaryReader binReader)
        {
            MVModelFid fid;
            while ((fid = (MVModelFid)binReader.ReadInt32()) != MVModelFid.FID_END)
            {
                switch (fid)
                {
                    case MVModelFid.FID_COORDSYS:
                        if (!cs.readFromFile(binReader)) return false;
                        break;
                    case MVModelFid.FID_SETTINGS:
                        if (!mvSettings.readFromFile(binReader)) return false;
                        break;
                    case MVModelFid.FID_FCT:
                        MVFctDefinition fct = new MVFctDefinition();
                        if (!fct.readFromFile(binReader)) return false;
                        mvFctList.Add(fct);
                        break;
                    case MVModelFid.FID_CONST:
                        MVConstDefinition cst = new MVConstDefinition();
                        if (!cst.readFromFile(binReader)) return false;
                        mvConstList.Add(cst);
                        break;
                    case MVModelFid.FID_DATASET:
                        MVDatasetDefinition dst = new MVDatasetDefinition();
                        if (!dst.readFromFile(binReader)) return false;
                        mvDatasetList.Add(dst);
                        break;
                    case MVModelFid.FID_COMMENT:
                        MVComment comment = new MVComment();
                        if (!comment.readFromFile(binReader)) return false;
                        mvComment = comment;
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Names must differ ignoring case, as in VB: constants and functions together, and the
        /// datasets among themselves. Returns false with a message naming each clash.
        /// </summary>
        public bool checkListsForNonCaseSensitiveDuplicates(out string msg)
        {
            string clashes = string.Empty;
            List<string> names = new List<string>();
            List<string> kinds = new List<string>();
            foreach (MVConstDefinition cst in mvConstList) { names.Add(cst.name); kinds.Add("Konstante"); }
            foreach (MVFctDefinition fct in mvFctList) { names.Add(fct.name); kinds.Add("Funktion"); }
            int nrOfConstsAndFcts = names.Count;
            foreach (MVDatasetDefinition dst in mvDatasetList) { names.Add(dst.name); kinds.Add("Datenreihe"); }

            for (int i = 0; i < names.Count; i++)
            {
                // Datasets are compared only with datasets, constants and functions with each other.
                for (int j = i + 1; j < (i < nrOfConstsAndFcts ? nrOfConstsAndFcts : names.Count); j++)
                {
                    if (string.Compare(names[i], names[j], StringComparison.OrdinalIgnoreCase) == 0)
                        clashes += "\t- " + kinds[i] + " [" + names[i] + "] und " + kinds[j] + " [" + names[j] + "]\r\n";
                }
            }

            msg = string.Empty;
            if (clashes.Length == 0) return true;
            msg = "Folgende Namen sind mehrfach vergeben (Groß-/Kleinschreibung wird nicht unterschieden):\r\n\r\n" + clashes;
            return false;
        }

        /// <summary>
        /// False when a function uses the constant's name as its variable, ignoring case as VB
        /// does; msg names those functions.
        /// </summary>
        public bool checkConstantInFcts(string name, out string msg)
        {
            string fcts = string.Empty;
            foreach (MVFctDefinition fct in mvFctList)
            {
                if (string.Compare(fct.variable, name, StringComparison.OrdinalIgnoreCase) == 0)
                    fcts += "\t- " + fct.name + "\r\n";
            }

            msg = string.Empty;
            if (fcts.Length == 0) return true;
            msg = "Der Name [" + name + "] wird in folgenden Funktionen als Variable verwendet:\r\n" + fcts;
            return false;
        }

        /// <summary>
        /// False when the variable is the name of a constant, ignoring case.
        /// </summary>
        public bool checkVariableInConstantList(string variable, out string msg)
        {
            msg = string.Empty;
            foreach (MVConstDefinition cst in mvConstList)
            {
                if (string.Compare(cst.name, variable, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    msg = "Die Variable [" + variable + "] ist bereits als Konstante definiert!\r\n";
                    return false;
                }
            }
            return true;
        }
    }
    // ########################################################################
}
