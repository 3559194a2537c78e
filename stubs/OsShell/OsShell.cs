// Stand-in for the operating system's share sheet, settings app and window manager, which this machine
// does not give the program: each call prints what it was handed on stdout.
using System;

public static class OsShell
{
    public static void share(string subject, string text, string filePath, string mimeType)
    {
        Console.Out.WriteLine("OsShell.share: subject=" + subject + ", text=" + text + ", file=" + filePath + ", type=" + mimeType);
    }

    public static void openSettings(string page)
    {
        Console.Out.WriteLine("OsShell.openSettings: " + page);
    }

    public static void setWindowTitle(string title)
    {
        Console.Out.WriteLine("OsShell.setWindowTitle: " + title);
    }

    public static void showWindow(string state)
    {
        Console.Out.WriteLine("OsShell.showWindow: " + state);
    }
}
