// Stand-in for the device's share sheet (a native sharing plug-in): prints the text it is handed.
using UnityEngine;

public static class ShareSheet
{
    public static void Share(string text) { Engine.Print("Share sheet: " + text); }
}
