namespace ZalvoTix
{
    /// <summary>
    /// The service's lock state under this library's name; the members match the service's LockState.
    /// </summary>
    public enum FileLockState
    {
        NotLocked,
        LockedByMe,
        LockedByOther
    }
}
