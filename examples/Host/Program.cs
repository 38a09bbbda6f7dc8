// The host's part: placeholder until the engine stand-in's player loop lands.
public static class Program
{
    public static int Main(string[] args) { return 0; }
}
