/*
 * Carries an upload progress value that Store computes as a whole percentage.
 */
using UIShell.OSGi;

namespace AT.Service.StoreClient.Model
{
    public class ProgressEventArgs
    {
        public ProgressEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; set; }
    }

}
