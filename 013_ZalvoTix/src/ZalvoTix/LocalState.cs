namespace ZalvoTix
{
    /// <summary>
    /// An item's local state as GetLocalState reads it from the service's "LocalState" property.
    /// A dehydrated item is one whose content is not cached; a pinned item is one held in the cache.
    /// </summary>
    public enum LocalState
    {
        eNotApplicable,
        eStale,
        eNotCached,
        eNew,
        eModified,
        eCached,
        eError,
        eConflict,
        Dehydrated = eNotCached,
        Pinned = eCached
    }
}
