using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using CifApiClient.Icsd;
using IcsdApi;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CifApiClient.Tests;

/// <summary>
/// Every test shares IcsdClient's static state, so all of them run in this one collection, against
/// one ICSD API stand-in at the address that IcsdClient.ReadConfigFile reads from App.config.
/// </summary>
[CollectionDefinition("Icsd")]
public class IcsdCollection : ICollectionFixture<IcsdApiStandIn>
{
}

public sealed class IcsdApiStandIn : IDisposable
{
    public const string LoginId = "demo";
    public const string Password = "demo-password";
    private static readonly BlockingCollection<Action> s_uiWork = new BlockingCollection<Action>();
    private readonly IcsdApiServer _server;

    public IcsdApiStandIn()
    {
        IcsdClient.ReadConfigFile();
        _server = new IcsdApiServer(new Uri(IcsdClient.IcsdApiUrl).Port, LoginId, Password);
        _server.Start();
    }

    public void Dispose()
    {
        _server.Stop();
    }

    static IcsdApiStandIn()
    {
        new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            foreach (Action work in s_uiWork.GetConsumingEnumerable())
            {
                work();
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Runs a form test on the one thread that all of them share: under Mono every continuation of
    /// an async handler is posted to the thread that first made a WindowsFormsSynchronizationContext,
    /// and PumpUntil pumps its messages there.
    /// </summary>
    public static void OnUiThread(Action test)
    {
        ExceptionDispatchInfo failure = null;
        using ManualResetEventSlim done = new ManualResetEventSlim();
        s_uiWork.Add(() =>
        {
            try
            {
                test();
            }
            catch (Exception exception)
            {
                failure = ExceptionDispatchInfo.Capture(exception);
            }
            done.Set();
        });
        done.Wait();
        failure?.Throw();
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public static void PumpUntil(Func<bool> done)
    {
        DateTime deadline = DateTime.Now.AddSeconds(60);
        while (!done())
        {
            Assert.True(DateTime.Now < deadline, "Timed out waiting for the form.");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
