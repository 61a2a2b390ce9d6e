// Stand-in for the cloud-drive service's result, property, lock and command types
// (Autodesk.DesktopConnector.API), as part 013 reads them.
using System;
using System.Collections.Generic;

namespace Autodesk.DesktopConnector.API
{
    public enum Result
    {
        Succeeded,
        Success = Succeeded,
        NotInWorkspace,
        NotFound
    }

    public class WorkspacePathToItemResult
    {
        public Result Result { get; internal set; }
        public Item Item { get; internal set; }
    }

    public class PermanentIdResult
    {
        public Result Result { get; internal set; }
        public string PermanentId { get; internal set; }
    }

    public class PermanentIdToItemResult
    {
        public Result Result { get; internal set; }
        public Item Item { get; internal set; }
    }

    public class PropertyDefinition
    {
        public string Name { get; internal set; }
    }

    public class PropertyValue
    {
        public string RelativePath { get; internal set; }
        public object Value { get; internal set; }
    }

    public class PropertyValuesResult
    {
        public IEnumerable<PropertyValue> Values { get; internal set; }
    }

    public enum LockState
    {
        NotLocked,
        LockedByMe,
        LockedByOther
    }

    public enum FeatureAvailability
    {
        Available,
        NotAvailable
    }

    public class LockStatus
    {
        public LockState State { get; internal set; }
        public string LockOwner { get; internal set; }
        public DateTime LockTime { get; internal set; }
        public FeatureAvailability CanLock { get; internal set; }
    }

    public class LockStatusResult
    {
        public IEnumerable<LockStatus> Status { get; internal set; }
    }

    public enum LockResult
    {
        LockSucceeded,
        UnlockSucceeded,
        LockedByOther,
        NotLocked
    }

    public class LockResponse
    {
        public LockResult Result { get; internal set; }
    }

    public class CommandContext
    {
        public CommandContext(ItemId parentFolderId, IEnumerable<ItemId> itemIds)
        {
            ParentFolderId = parentFolderId;
            ItemIds = new List<ItemId>(itemIds);
        }

        internal ItemId ParentFolderId { get; }
        internal List<ItemId> ItemIds { get; }
    }

    public class Command
    {
        public string Id { get; internal set; }
    }

    public class CommandResult
    {
        public bool IsSuccess { get; internal set; }
    }

    public class OperationResult
    {
        public bool IsSuccess { get; internal set; }
    }
}
