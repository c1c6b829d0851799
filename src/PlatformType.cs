/// <summary>
/// Platform the client is built for, as ClientConfig.PLATFORM names it.
/// </summary>
public enum PlatformType {
    Android,
    StandaloneWindows
}
