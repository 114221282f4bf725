using System;
using ZenveRexAPI;

public class Helper : Script
{
    public int Twice(int value) => value * 2;

    /// <summary>
    /// Reads "x" as 10, anything else as the default conversion would.
    /// </summary>
    public object Convert(Type target, string argument) =>
        argument == "x" ? 10 : System.Convert.ChangeType(argument, target, System.Globalization.CultureInfo.InvariantCulture);
}
