// Starts the ICSD API stand-in (IcsdApiServer) until the process is ended.
namespace IcsdApi;

internal static class Program
{
    static void Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: mono IcsdApi.exe PORT LOGINID PASSWORD");
            Environment.Exit(2);
        }
        new IcsdApiServer(int.Parse(args[0]), args[1], args[2]).Start();
        Console.WriteLine("ICSD API stand-in listening on http://127.0.0.1:" + args[0] + "/api/ws");
        Thread.Sleep(Timeout.Infinite);
    }
}
