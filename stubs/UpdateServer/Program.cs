// Stand-in server (written in a later issue).
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
