using System;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
    /// <summary>
    /// Represents event data associated with cloud render job.
    /// </summary>
    public class RenderJobEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenderJobEventArgs"/> class.
        /// </summary>
        /// <param name="job">The cloud render job.</param>
        public RenderJobEventArgs(RenderJob job)
        {
            // A non-null job is a rule, so handlers can use RenderJob without checking.
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            RenderJob = job;
        }

        /// <summary>
        /// Gets the cloud render job.
        /// </summary>
        public RenderJob RenderJob { get; private set; }
    }
}
