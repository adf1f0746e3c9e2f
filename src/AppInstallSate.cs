/// <summary>
/// Where an app of the "more games" list stands: Removed once its gold is claimed.
/// </summary>
public enum AppInstallSate
{
    NotInstall,
    Installing,
    Removed
}
