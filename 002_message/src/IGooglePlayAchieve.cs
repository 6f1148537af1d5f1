/// <summary>
/// Reports achievement events, each as a type plus an integer parameter, and opens the Google Play
/// connection.
/// </summary>
public interface IGooglePlayAchieve
{
    void OnEvent(GooglePlayAchieveType type, int param);
    void ConnectToGoogle();
}
