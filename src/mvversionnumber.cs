/*
 * Represents a four-part version number tagged with an application id, and saves or loads it as
 * tagged records: an int field id, an int value and a closing end id. VersionCompare orders two
 * numbers part by part from most to least significant. isThisApplication tells whether a loaded id
 * falls in the range this program accepts. New instances always carry the current application id,
 * and only readFromFile can replace it.
 */
using System.Windows.Forms;
using System.IO;

namespace MVs2
{
    // ########################################################################
    public class MVVersionNumber
    {
        /// <summary>
        /// Ids written before each value; their numbers belong to the saved format.
        /// </summary>
        private enum MVVersionNumberFid
        {
            FID_APP_ID = 0,
            FID_MAINVERSION = 1,
            FID_SUBVERSION = 2,
            FID_BUILD = 3,
            FID_REVISION = 4,
            FID_END = 999
        };
        private int mvMainVersion;
        private int mvSubVersion;
        private int mvBuild;
        private int mvRevision;
        private int mvAppId;
        /// <summary>
        /// Accepted application ids span 9000 to 9199 inclusive, and new objects use 9000.
        /// </summary>
        private const int mvAppId_Min = 9000;
        private const int mvAppId_Max = 9199;
        private const int mvAppId_current = 9000;

        public MVVersionNumber()
        {
            mvMainVersion = 0;
            mvSubVersion = 0;
            mvBuild = 0;
            mvRevision = 0;
            mvAppId = mvAppId_current;
        }

        public MVVersionNumber(int mainVer, int subVer, int build, int revision)
        {
            mvMainVersion = mainVer;
            mvSubVersion = subVer;
            mvBuild = build;
            mvRevision = revision;
            mvAppId = mvAppId_current;
        }

        public string getVersionString()
        {
            return mvMainVersion.ToString() + "."
                + mvSubVersion.ToString() + "."
                + mvBuild.ToString() + "."
                + mvRevision.ToString();
        }

        public static int VersionCompare(MVVersionNumber first, MVVersionNumber second)
        {
            if (first.mvMainVersion != second.mvMainVersion)
            {
                if (first.mvMainVersion > second.mvMainVersion) return 4; else return -4;
            }
            if (first.mvSubVersion != second.mvSubVersion)
            {
                if (first.mvSubVersion > second.mvSubVersion) return 3; else return -3;
            }
            if (first.mvBuild != second.mvBuild)
            {
                if (first.mvBuild > second.mvBuild) return 2; else return -2;
            }
            if (first.mvRevision != second.mvRevision)
            {
                if (first.mvRevision > second.mvRevision) return 1; else return -1;
            }
            return 0;
        }

        public bool isThisApplication()
        {
            // Both bounds are inclusive, so 9199 passes and 9200 fails.
            if ((mvAppId >= mvAppId_Min) && (mvAppId <= mvAppId_Max)) return true;
            return false;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            // The application id is written first, but the reader accepts the records in any
            // order.
            binWriter.Write((int)MVVersionNumberFid.FID_APP_ID); binWriter.Write(mvAppId);
            binWriter.Write((int)MVVersionNumberFid.FID_MAINVERSION); binWriter.Write(mvMainVersion);
            binWriter.Write((int)MVVersionNumberFid.FID_SUBVERSION); binWriter.Write(mvSubVersion);
            binWriter.Write((int)MVVersionNumberFid.FID_BUILD); binWriter.Write(mvBuild);
            binWriter.Write((int)MVVersionNumberFid.FID_REVISION); binWriter.Write(mvRevision);
            binWriter.Write((int)MVVersionNumberFid.FID_END);
        }

        /// <summary>
        /// Reads until the end id, and parts missing from the stream keep their previous values, so
        /// the constructor's 9000 app id survives a stream without that record. An unknown id
        /// returns false at once, leaving earlier parts already overwritten.
        /// </summary>
        public bool readFromFile(BinaryReader binReader)
        {
            MVVersionNumberFid fid;
            while ((fid = (MVVersionNumberFid)binReader.ReadInt32()) != MVVersionNumberFid.FID_END)
            {
                switch (fid)
                {
                    case MVVersionNumberFid.FID_END:
                        break;
                    case MVVersionNumberFid.FID_APP_ID:
                        mvAppId = binReader.ReadInt32();
                        break;
                    case MVVersionNumberFid.FID_MAINVERSION:
                        mvMainVersion = binReader.ReadInt32();
                        break;
                    case MVVersionNumberFid.FID_SUBVERSION:
                        mvSubVersion = binReader.ReadInt32();
                        break;
                    case MVVersionNumberFid.FID_BUILD:
                        mvBuild = binReader.ReadInt32();
                        break;
                    case MVVersionNumberFid.FID_REVISION:
                        mvRevision = binReader.ReadInt32();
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
