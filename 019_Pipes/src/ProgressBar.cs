/*
 * Declares an internal, stateless ProgressBar class whose only member is a parameterless
 * constructor.
 */
using System.Windows.Forms;

namespace Pipes
{
    class ProgressBar
    {
        public ProgressBar() { }

    }
}
