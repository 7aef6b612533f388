/*
 * Runs the download window against the local API server twice. With the right login it checks
 * which cif files land in a fresh folder and that the progress bar reaches 100. With a refused
 * login it checks that the window never reports completion. Each test sets IcsdClient's static
 * settings before the form is made, then pumps messages until the close button shows or the log
 * reports failure.
 */
using CifApiClient.Forms;
using CifApiClient.Icsd;
using static CifApiClient.Tests.IcsdApiStandIn;

namespace CifApiClient.Tests;

[Collection("Icsd")]
public class IcsdDownloadFormTests
{
    [Fact]
    public void DownloadsEveryBatchSkipsTheMissingCifAndFinishes()
    {
        OnUiThread(() =>
        {
            // The folder is new for each run, so the file list checked below holds only what this
            // download wrote.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // As the welcome and login windows leave them; App.config sets 3 codes a batch.
            IcsdClient.TrySetCollectionCodeRange(1000, 1005);
            IcsdClient.IcsdCifFileDownloader.CifFolderPath = folder;
            IcsdClient.IcsdCifFileSearcher.ContentType = IcsdCifFileSearcher.ContentTypes.ExperimentalInorganic;
            IcsdClient.IcsdAuthenticator.LoginId = LoginId;
            IcsdClient.IcsdAuthenticator.Password = Password;
            using IcsdDownloadForm form = new IcsdDownloadForm();
            form.Show();

            Button closeButton = Find<Button>(form, "closeButton");
            // PumpUntil fails the test after 60 seconds if the close button never becomes visible.
            PumpUntil(() => closeButton.Visible);

            // 50002 and 50004 are of other content types; 50005 has no cif.
            string[] expected = ["50001", "50003", "50006"];
            // The names are sorted because Directory.GetFiles gives no set order. Codes 1000 to
            // 1005 at three a batch make two batches.
            Assert.Equal(expected.Select(idnum => "icsd_" + idnum + ".cif"),
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            foreach (string idnum in expected)
            {
                // Each saved file must hold the same text as its source, e.g. data/50001.cif
                // against icsd_50001.cif.
                Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", idnum + ".cif")),
                    File.ReadAllText(Path.Combine(folder, "icsd_" + idnum + ".cif")));
            }
            Assert.Equal(100, Find<ProgressBar>(form, "cifDownloadProgressBar").Value);
            closeButton.PerformClick();
            Assert.True(form.IsDisposed);
            Directory.Delete(folder, true);
        });
    }

    [Fact]
    public void ABatchThatWasNeverSearchedIsNotCountedAsFinished()
    {
        OnUiThread(() =>
        {
            IcsdClient.TrySetCollectionCodeRange(1000, 1005);
            IcsdClient.IcsdAuthenticator.LoginId = LoginId;
            IcsdClient.IcsdAuthenticator.Password = "wrong";
            using IcsdDownloadForm form = new IcsdDownloadForm();
            form.Show();

            Button closeButton = Find<Button>(form, "closeButton");
            TextBox log = Find<TextBox>(form, "downloadLogTextBox");
            // Either outcome ends the wait, so the assertions below decide the test instead of a
            // timeout.
            PumpUntil(() => closeButton.Visible || log.Text.Contains("Could not download the cif files"));

            // Every login is refused, so the search never runs and the first batch stays undone.
            Assert.False(closeButton.Visible);
            Assert.Equal(0, Find<ProgressBar>(form, "cifDownloadProgressBar").Value);
        });
    }
}
