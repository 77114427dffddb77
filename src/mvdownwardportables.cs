/*
 * Declares an empty class; it holds no state and does nothing.
 */
using System.Windows.Forms;

namespace MVs2
{
    public class MVDownwardPortables
    {
        public MVDownwardPortables()
        {

        }
    } // =============================================================
}
