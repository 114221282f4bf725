/*
 * Script of the second resource. Its start, stop and command handlers print lines prefixed with
 * second for the tests to match, and its ping command raises the local ping event that the tester
 * resource registered for.
 */
using ZenveRexAPI;

public class Helper : Script
{
    private static void Say(string text) => NAPI.Util.ConsoleOutput("second: " + text);

    [ServerEvent(Event.ResourceStart)]
    public void OnStart() => Say("started");

    [ServerEvent(Event.ResourceStop)]
    public void OnStop() => Say("stopped");

    /// <summary>
    /// Multiplies by three: 21 gives 63 through the export.
    /// </summary>
    public int Twice(int value) => value * 3;

    [Command("settings")]
    public void Settings(Player player) =>
        Say($"settings {NAPI.Resource.GetSetting<int>(this, "count")} {NAPI.Resource.GetSetting<string>(this, "blank")} {NAPI.Resource.GetSetting<int>(this, "broken")} " +
            $"config {NAPI.Resource.LoadConfig(this, "config.xml").DocumentElement.FirstChild.Attributes["z"].Value}");

    [Command("ping")]
    public void Ping(Player player) => NAPI.LocalEvent.TriggerEvent("ping", 1, "two");
}
