/*
 * Wraps an API LockStatus and exposes its state, owner, lock time and lock availability as virtual
 * properties. State returns the API's LockState, while LockState casts that same value to
 * FileLockState by its underlying number, so the two enums must keep matching numeric values. Like
 * FileItem, every property reads through to LockStatus and throws when it is null.
 */
using Autodesk.DesktopConnector.API;
using System;

namespace ZalvoTix
{
    public class FileLockStatus
    {
        public FileLockStatus()
        {
        }

        public FileLockStatus(LockStatus lockStatus)
        {
            this.LockStatus = lockStatus;
        }

        public LockStatus LockStatus { get; private set; }

        public virtual LockState State
        {
            get
            {
                return this.LockStatus.State;
            }
        }

        public virtual FileLockState LockState
        {
            get
            {
                return (FileLockState)this.LockStatus.State;
            }
        }

        public virtual string LockOwner
        {
            get
            {
                return this.LockStatus.LockOwner;
            }
        }

        public virtual DateTime LockTime
        {
            get
            {
                return this.LockStatus.LockTime;
            }
        }

        public virtual FeatureAvailability CanLock
        {
            get
            {
                return this.LockStatus.CanLock;
            }
        }
    }
}
