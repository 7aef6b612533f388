/*
 * Fills WelcomeForm's controls, clicks Start and reads IcsdClient's static settings back. Good
 * input must store every setting, set IsActivated and close the window. Refused codes must leave a
 * message, keep the window open and keep the earlier range.
 */
using CifApiClient.Forms;
using CifApiClient.Icsd;
using static CifApiClient.Tests.IcsdApiStandIn;

namespace CifApiClient.Tests;

[Collection("Icsd")]
public class WelcomeFormTests
{
    [Fact]
    public void StartStoresTheSettingsAndActivates()
    {
        OnUiThread(() =>
        {
            IcsdClient.IsActivated = false;
            using WelcomeForm form = new WelcomeForm();
            form.Show();
            Find<TextBox>(form, "cifFolderPathTextBox").Text = "/tmp/cif";
            Find<TextBox>(form, "minimumCollectionCodeTextBox").Text = "1000";
            Find<TextBox>(form, "maximumCollectionCodeTextBox").Text = "1005";
            // An enum value can be selected directly because the combo boxes are bound to the
            // enum's values.
            Find<ComboBox>(form, "cellTypeComboBox").SelectedItem = IcsdCifFileDownloader.CellTypes.jmolstandardized;
            Find<ComboBox>(form, "contentTypeComboBox").SelectedItem = IcsdCifFileSearcher.ContentTypes.TheoreticalStructures;

            Find<Button>(form, "startButton").PerformClick();

            Assert.True(IcsdClient.IsActivated);
            Assert.True(form.IsDisposed);
            Assert.Equal("/tmp/cif", IcsdClient.IcsdCifFileDownloader.CifFolderPath);
            Assert.Equal(1000u, IcsdClient.MinimumCollectionCode);
            Assert.Equal(1005u, IcsdClient.MaximumCollectionCode);
            Assert.Equal(IcsdCifFileDownloader.CellTypes.jmolstandardized, IcsdClient.IcsdCifFileDownloader.CellType);
            Assert.Equal(IcsdCifFileSearcher.ContentTypes.TheoreticalStructures, IcsdClient.IcsdCifFileSearcher.ContentType);
        });
    }

    /// <summary>
    /// "1e3" fails uint.TryParse and gets the whole-numbers message, while 2000 to 1999 parses but
    /// is refused as a range.
    /// </summary>
    [Theory]
    [InlineData("2000", "1999", "larger")]
    [InlineData("1000", "1e3", "whole numbers")]
    public void RefusedCodesShowAMessageAndTheWindowStays(string first, string last, string message)
    {
        OnUiThread(() =>
        {
            IcsdClient.IsActivated = false;
            // The range is set to 1000 to 1005 beforehand, so the last two asserts show that the
            // refused input did not overwrite it.
            IcsdClient.TrySetCollectionCodeRange(1000, 1005);
            using WelcomeForm form = new WelcomeForm();
            form.Show();
            Find<TextBox>(form, "minimumCollectionCodeTextBox").Text = first;
            Find<TextBox>(form, "maximumCollectionCodeTextBox").Text = last;

            Find<Button>(form, "startButton").PerformClick();

            Assert.Contains(message, Find<Label>(form, "messageLabel").Text);
            Assert.True(form.Visible);
            Assert.False(IcsdClient.IsActivated);
            Assert.Equal(1000u, IcsdClient.MinimumCollectionCode);
            Assert.Equal(1005u, IcsdClient.MaximumCollectionCode);
        });
    }
}
