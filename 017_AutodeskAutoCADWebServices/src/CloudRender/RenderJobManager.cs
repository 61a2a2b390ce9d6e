/*
 * Tracks cloud render jobs from drawing conversion through upload, rendering and status polling,
 * and reports their status changes to subscribers. StartRenderJob, run directly or on another
 * thread through BeginStartRenderJob, registers a job and converts the drawing; on success
 * OnConvertFinished uploads the converted file and requests renderings. Each Status notification
 * from a job goes through UpdateTimerStatus, so the timer polls the service only while some job is
 * Rendering, and jobs that reach Failed or Cancelled are dropped from the list. Before service
 * calls the login state is checked, and on logout active jobs are marked UserLoggedOut and
 * removed.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
    /// <summary>
    /// Manages cloud render jobs.
    /// </summary>
    public class RenderJobManager
    {
        /// <summary>
        /// Polling period in milliseconds as used by System.Timers.Timer, so rendering status is
        /// queried every 10 seconds.
        /// </summary>
        private const double StatusPullInterval = 10000;

        /// <summary>
        /// Set while a timer tick is polling; ticks that arrive meanwhile return at once instead of
        /// polling the same jobs in parallel.
        /// </summary>
        private bool mPullingInProgress = false;
        private readonly System.Timers.Timer mStatusPullTimer;
        /// <summary>
        /// Live job list, also used as the lock object; readers enumerate the snapshot returned by
        /// RenderJobs instead of this list.
        /// </summary>
        private readonly List<RenderJob> mRenderJobs;
        /// <summary>
        /// Holds StartRenderJob as a delegate so BeginStartRenderJob and EndStartRenderJob can run
        /// and finish it asynchronously through the same instance.
        /// </summary>
        private readonly Action<Document, RenderJob> mStartRenderJobAction;

        /// <summary>
        /// Created once by the static initializer; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static RenderJobManager mInstance = new RenderJobManager();
        
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static RenderJobManager Current
        {
            get
            {
                return mInstance;
            }
        }

        private RenderJobManager()
        {
            mStartRenderJobAction = StartRenderJob;
            mRenderJobs = new List<RenderJob>();

            // The timer starts disabled; UpdateTimerStatus switches it on and off, and AutoReset
            // keeps it firing at each interval while enabled.
            mStatusPullTimer = new System.Timers.Timer(StatusPullInterval);
            mStatusPullTimer.AutoReset = true;
            mStatusPullTimer.Elapsed += OnStatusPullTimerElapsed;
        }

        /// <summary>
        /// Occurs when RenderJob status has changed.
        /// </summary>
        public event RenderJobEventHandler RenderJobStatusChanged;

        /// <summary>
        /// Occurs when RenderJob is removed.
        /// </summary>
        public event RenderJobEventHandler RenderJobRemoved;

        /// <summary>
        /// Gets a read-only list of render jobs, copied under the same lock as Add and Remove.
        /// </summary>
        public ReadOnlyCollection<RenderJob> RenderJobs
        {
            get
            {
                lock (mRenderJobs)
                {
                    return new ReadOnlyCollection<RenderJob>(mRenderJobs.ToList());
                }
            }
        }

        /// <summary>
        /// Starts a render job.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="renderJob">The render job.</param>
        public void StartRenderJob(Document doc, RenderJob renderJob)
        {
            if (renderJob == null)
            {
                throw new ArgumentNullException("renderJob");
            }

            // Only a new job or one that failed earlier may be started; any other status, such as
            // Rendering, throws before the job is changed.
            if (renderJob.Status != RenderJobStatus.Created && renderJob.Status != RenderJobStatus.Failed)
            {
                throw new ArgumentException("renderJob");
            }

            try
            {
                // A failed job is reset to Created and its earlier conversion results are cleared
                // so the retry converts the drawing again; this happens before AddRenderJob
                // subscribes to the job in this call.
                if (renderJob.Status == RenderJobStatus.Failed)
                {
                    renderJob.Status = RenderJobStatus.Created;
                    renderJob.DwgFileName = null;
                    renderJob.DwgFileSize = 0;
                    renderJob.SpdLocalFilePath = null;
                }

                // Registering first means the Converting assignment below already reaches
                // OnRenderJobStatusChanged and the StatusChanged subscribers.
                AddRenderJob(renderJob);
                renderJob.Status = RenderJobStatus.Converting;

                // Declared before the constructor call so the completion lambda can capture it and
                // pass the converter to OnConvertFinished.
                DwgToSpdConverter converter = null;
                // The callback receives the conversion outcome: true continues with upload and
                // rendering, false marks the job Failed, which the status handler then removes
                // from the list.
                converter = new DwgToSpdConverter(doc, result =>
                {
                    if (result)
                    {
                        OnConvertFinished(renderJob, converter);
                    }
                    else
                    {
                        renderJob.Status = RenderJobStatus.Failed;
                    }
                });

                // A false return from Convert is treated like a failed conversion.
                if (!converter.Convert())
                {
                    renderJob.Status = RenderJobStatus.Failed;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the converter's constructor or Convert are stored on the job and
                // end it as Failed instead of reaching the caller; the argument checks above still
                // throw.
                renderJob.Exception = ex;
                renderJob.Status = RenderJobStatus.Failed;
            }
        }

        /// <summary>
        /// Begins to start a render job.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="renderJob">The render job.</param>
        public IAsyncResult BeginStartRenderJob(Document doc, RenderJob renderJob, AsyncCallback callback, object state)
        {
            // Only this path checks doc for null; StartRenderJob passes it straight to the
            // converter.
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (renderJob == null)
            {
                throw new ArgumentNullException("renderJob");
            }

            // The delegate's BeginInvoke runs StartRenderJob on a thread-pool thread; exceptions
            // it does not catch surface when EndStartRenderJob is called.
            return mStartRenderJobAction.BeginInvoke(doc, renderJob, callback, state);
        }

        /// <summary>
        /// Ends to start a render job.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        public void EndStartRenderJob(IAsyncResult asyncResult)
        {
            // EndInvoke waits for StartRenderJob to return and rethrows any exception it did not
            // catch.
            mStartRenderJobAction.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Runs from the converter's completion callback and moves the job through three stages,
        /// each with its own catch: copy the conversion results, upload the converted file, then
        /// request renderings. An exception in a stage sets Failed and stops there, except when the
        /// user turns out to be logged out, where VerifyUserLoggedIn has already marked and removed
        /// the job, so the method just returns.
        /// </summary>
        private void OnConvertFinished(RenderJob renderJob, DwgToSpdConverter converter)
        {
            try
            {
                try
                {
                    renderJob.SpdLocalFilePath = converter.SpdFilePath;
                    renderJob.DwgFileName = converter.DwgFileName;
                    renderJob.DwgFileSize = converter.GetFileSize();
                }
                catch (Exception ex)
                {
                    renderJob.Exception = ex;
                    renderJob.Status = RenderJobStatus.Failed;
                    return;
                }

                // After conversion, default the job name to the dwg file name
                var renderOnline = new RenderOnline(renderJob);
                renderJob.Name = converter.DwgFileName;

                // Upload the .spd file
                try
                {
                    // When logged out, VerifyUserLoggedIn has already set this job, still
                    // Converting, to UserLoggedOut and removed it, so returning leaves no Failed
                    // status behind.
                    if (!VerifyUserLoggedIn())
                    {
                        return;
                    }

                    renderJob.Status = RenderJobStatus.Uploading;
                    renderOnline.UploadFile();
                }
                catch (Exception ex)
                {
                    // The upload may have failed because the session ended; in that case the job
                    // stays UserLoggedOut rather than Failed.
                    if (!VerifyUserLoggedIn())
                    {
                        return;
                    }

                    renderJob.Exception = ex;
                    renderJob.Status = RenderJobStatus.Failed;
                    return;
                }

                // Start the actual rendering
                try
                {
                    if (!VerifyUserLoggedIn())
                    {
                        return;
                    }

                    var renderings = renderOnline.RenderImage();
                    // A non-empty result goes to UpdateRenderJobStatus, which normally sets
                    // Rendering and so enables the polling timer; a null or empty result fails the
                    // job.
                    if (renderings != null && renderings.Length > 0)
                    {
                        renderJob.Renderings = renderings;
                        UpdateRenderJobStatus(renderJob);
                    }
                    else
                    {
                        if (!VerifyUserLoggedIn())
                        {
                            return;
                        }

                        renderJob.Status = RenderJobStatus.Failed;
                    }
                }
                catch (Exception ex)
                {
                    if (!VerifyUserLoggedIn())
                    {
                        return;
                    }

                    renderJob.Exception = ex;
                    renderJob.Status = RenderJobStatus.Failed;
                }
            }
            finally
            {
                // Clean up the temporary working directory
                try
                {
                    // Reached on every exit path, including the early returns above.
                    converter.DeleteDirectory();
                }
                catch
                {
                    // Swallow the exception because the directory may be not deletable at this moment.
                    // It is probably because the AutoCAD hasn't finished using the files yet.
                    // We have a cleaning-up process to delete the temporary files.
                }
            }
        }

        private void AddRenderJob(RenderJob job)
        {
            // Subscribing before the job enters the list means every later Status change updates
            // the timer, raises RenderJobStatusChanged, and removes the job if it fails or is
            // cancelled.
            job.PropertyChanged += OnRenderJobStatusChanged;

            lock (mRenderJobs)
            {
                mRenderJobs.Add(job);
            }

            // Re-evaluated after each add or remove so the timer matches the current set of
            // Rendering jobs.
            UpdateTimerStatus();
        }

        private void RemoveRenderJob(RenderJob job)
        {
            // Unsubscribing first stops later status changes of a removed job from reaching this
            // manager.
            job.PropertyChanged -= OnRenderJobStatusChanged;

            lock (mRenderJobs)
            {
                mRenderJobs.Remove(job);
            }

            UpdateTimerStatus();
            // RenderJobRemoved is raised outside the lock, after the timer has been updated.
            RaiseRenderJobRemoved(job);
        }

        private void PullRenderJobStatus(RenderJob job)
        {
            try
            {
                // Where is lazy, so each rendering's status is tested as the loop reaches it;
                // renderings already Complete are not queried again.
                var pendingRenderings = job.Renderings.Where(r => r.Status != RaaSStatus.Complete);
                foreach (var rendering in pendingRenderings)
                {
                    // Check the login status before issuing any REST API call
                    if (!VerifyUserLoggedIn())
                    {
                        return;
                    }

                    // Each pending rendering is queried by its own id, one call per rendering, and
                    // only the first result is used.
                    var results = RaaSClient.QueryStatus(new[] { rendering.Id.ToString() });
                    if (results != null && results.Length > 0)
                    {
                        var status = results[0];
                        rendering.Status = status.Status;
                        rendering.Progress = status.Progress;
                        rendering.Message = status.Message;

                        // One Error or Canceled rendering already settles the job as Failed or
                        // Cancelled in UpdateRenderJobStatus, so the remaining renderings are not
                        // queried.
                        if (rendering.Status == RaaSStatus.Error ||
                            rendering.Status == RaaSStatus.Canceled)
                        {
                            break;
                        }
                    }
                }

                // A logout during the loop has already removed the job, so its status is
                // recomputed only while still logged in.
                if (VerifyUserLoggedIn())
                {
                    UpdateRenderJobStatus(job);
                }
            }
            catch
            {
                // Eat the exception for now
            }
        }

        /// <summary>
        /// Derives the job status from its renderings in a fixed precedence: any Canceled gives
        /// Cancelled, else any Error gives Failed, else all Complete gives Completed, otherwise
        /// Rendering. For example, [Complete, Error, Canceled] yields Cancelled, [Complete, Error]
        /// yields Failed, and an empty array yields Completed.
        /// </summary>
        private void UpdateRenderJobStatus(RenderJob job)
        {
            var canceledRendering = job.Renderings.FirstOrDefault(r => r.Status == RaaSStatus.Canceled);
            if (canceledRendering != null)
            {
                job.Status = RenderJobStatus.Cancelled;
                return;
            }

            var errorRendering = job.Renderings.FirstOrDefault(r => r.Status == RaaSStatus.Error);
            if (errorRendering != null)
            {
                job.Status = RenderJobStatus.Failed;
                return;
            }

            var pendingRendering = job.Renderings.FirstOrDefault(r => r.Status != RaaSStatus.Complete);
            if (pendingRendering == null)
            {
                job.Status = RenderJobStatus.Completed;
            }
            else
            {
                job.Status = RenderJobStatus.Rendering;
            }
        }

        /// <summary>
        /// Called from AddRenderJob, RemoveRenderJob and every Status notification, so it is
        /// re-evaluated whenever the set of Rendering jobs can change.
        /// </summary>
        private void UpdateTimerStatus()
        {
            // The timer runs only while some job is Rendering. RenderJobs is copied under the same
            // lock as Add and Remove.
            mStatusPullTimer.Enabled = RenderJobs.FirstOrDefault(
                    j => j.Status == RenderJobStatus.Rendering)
                != null;
        }

        /// <summary>
        /// Reacts only to Status notifications. The timer is updated and subscribers hear the new
        /// status before a Failed or Cancelled job is removed, so they see the final status first
        /// and then RenderJobRemoved.
        /// </summary>
        private void OnRenderJobStatusChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Status")
            {
                RenderJob job = sender as RenderJob;
                UpdateTimerStatus();
                RaiseRenderJobStatusChanged(job);

                if (job.Status == RenderJobStatus.Failed ||
                    job.Status == RenderJobStatus.Cancelled)
                {
                    RemoveRenderJob(job);
                }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so a tick can arrive while an
        /// earlier pull is still running.
        /// </summary>
        private void OnStatusPullTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Avoid the pull to be overlaped,
            // in case one pull was cost too much time 
            if (mPullingInProgress)
            {
                return;
            }

            mPullingInProgress = true;

            try
            {
                if (VerifyUserLoggedIn())
                {
                    // RenderJobs is a copy, because a poll can remove jobs from mRenderJobs while the
                    // loop runs.
                    foreach (RenderJob job in RenderJobs.Where(j => j.Status == RenderJobStatus.Rendering))
                    {
                        PullRenderJobStatus(job);
                    }
                }
            }
            finally
            {
                // Reset in finally so an exception during a pull does not make every later tick
                // skip.
                mPullingInProgress = false;
            }
        }

        /// <summary>
        /// Returns the login state and, when logged out, sets every Converting, Uploading or
        /// Rendering job to UserLoggedOut and removes it. Callers return right after a false result
        /// because the job they hold has already been handled here.
        /// </summary>
        private bool VerifyUserLoggedIn()
        {
            var userLoggedIn = Autodesk.AutoCAD.Internal.WSUtils.IsLoggedIn();
            if (userLoggedIn == false)
            {
                // Terminate all render jobs and all following UI render functions
                // if the user is not logged in.
                foreach (RenderJob job in RenderJobs.Where(r => r.Status == RenderJobStatus.Converting 
                    || r.Status == RenderJobStatus.Rendering 
                    || r.Status == RenderJobStatus.Uploading))
                {
                    // The status change raises RenderJobStatusChanged, but the status handler
                    // removes only Failed or Cancelled jobs, so RemoveRenderJob is called here and
                    // raises RenderJobRemoved.
                    job.Status = RenderJobStatus.UserLoggedOut;
                    RemoveRenderJob(job);
                }
            }
            return userLoggedIn;
        }

        private void RaiseRenderJobStatusChanged(RenderJob job)
        {
            // Copying the handler to a local means an unsubscribe on another thread between the
            // null check and the call cannot cause a null invocation.
            RenderJobEventHandler handler = RenderJobStatusChanged;
            if (handler != null)
            {
                handler(this, new RenderJobEventArgs(job));
            }
        }

        private void RaiseRenderJobRemoved(RenderJob job)
        {
            // Same local-copy pattern as RaiseRenderJobStatusChanged.
            RenderJobEventHandler handler = RenderJobRemoved;
            if (handler != null)
            {
                handler(this, new RenderJobEventArgs(job));
            }
        }
    }
}
