public static class PlayerMain { public static int Main(string[] a) { return 0; } }
