/*
 * Keeps two shared version numbers, one for the saved file format and one for the code itself.
 */
namespace MVs2
{
    // ########################################################################
    public class MVUpwardPortables
    {
        public MVUpwardPortables()
        {
        }
        public static MVVersionNumber mvVersionNumber_currentFileFormat = new MVVersionNumber(1, 5, 9, 5);
        /// <summary>
        /// The about form shows this one.
        /// </summary>
        public static MVVersionNumber mvVersionNumber_currentCode = new MVVersionNumber(1, 5, 9, 5);
    }
    // ########################################################################
}
