/// <summary>
/// Three outcomes for a cloud save: none, ignored, or loaded.
/// </summary>
public enum CloudSyncResult
{
    NoCloudSave,
    IgnoreCloudSave,
    SaveFromCloud
}
