/*
 * Each test but the last logs in with the right pair, runs one request through IcsdClient's
 * instances and records what it throws. It then logs out in a finally block so that later tests
 * can log in again. The expected types pin down how an empty code list, an idnum without a cif and
 * an empty folder path are reported.
 */
using CifApiClient.Icsd;
using CifApiClient.Icsd.Exceptions;

namespace CifApiClient.Tests;

/// <summary>
/// The errors that the download window rests on, through IcsdClient's instances.
/// </summary>
[Collection("Icsd")]
public class IcsdErrorPathTests
{
    /// <summary>
    /// Record.ExceptionAsync returns the thrown exception, or null when none is thrown, so Logout
    /// still runs and the caller asserts on the result.
    /// </summary>
    private static async Task<Exception> ErrorWhileLoggedIn(Func<string, Task> request)
    {
        IcsdClient.IcsdAuthenticator.LoginId = IcsdApiStandIn.LoginId;
        IcsdClient.IcsdAuthenticator.Password = IcsdApiStandIn.Password;
        await IcsdClient.IcsdAuthenticator.Login();
        try
        {
            return await Record.ExceptionAsync(() => request(IcsdClient.IcsdAuthenticator.AuthenticationToken));
        }
        finally
        {
            await IcsdClient.IcsdAuthenticator.Logout();
        }
    }

    [Fact]
    public async Task LoginAgainBeforeLogoutTakesTheNewToken()
    {
        Exception exception = await ErrorWhileLoggedIn(token => IcsdClient.IcsdAuthenticator.Login());
        Assert.Null(exception);
    }

    [Fact]
    public async Task SearchWithNoCodesIsABadRequest()
    {
        Exception exception = await ErrorWhileLoggedIn(token => IcsdClient.IcsdCifFileSearcher.getIdnums(token, []));
        Assert.IsType<IcsdBadRequestException>(exception);
    }

    [Fact]
    public async Task DownloadOfAnIdnumWithoutCifIsNotFound()
    {
        IcsdClient.IcsdCifFileDownloader.CifFolderPath = Path.GetTempPath();
        Exception exception = await ErrorWhileLoggedIn(token => IcsdClient.IcsdCifFileDownloader.Download(token, 50005));
        Assert.IsType<IcsdCifNotFoundException>(exception);
    }

    [Fact]
    public async Task DownloadWithNoFolderThrowsBeforeAnyRequest()
    {
        IcsdClient.IcsdCifFileDownloader.CifFolderPath = "";
        // Without a token any request would be refused as not authorized.
        Exception exception = await Record.ExceptionAsync(() => IcsdClient.IcsdCifFileDownloader.Download("", 50001));
        Assert.IsType<InvalidOperationException>(exception);
    }
}
