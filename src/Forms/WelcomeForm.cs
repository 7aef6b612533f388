/*
 * Fills the controls from IcsdClient's current settings and lets Browse pick a folder. On Start it
 * checks the collection codes before writing any setting back, so refused codes also leave the
 * folder, cell type and content type as they were. IsActivated turns true only after all four
 * settings are stored.
 */
using System.Text;
using CifApiClient.Icsd;

namespace CifApiClient.Forms;

/// <summary>
/// Takes the settings of the download: the folder for cif files, the range of collection codes,
/// the cell type and the content type.
/// </summary>
public partial class WelcomeForm : Form
{
    public WelcomeForm()
    {
        InitializeComponent();
        cifFolderPathTextBox.Text = IcsdClient.IcsdCifFileDownloader.CifFolderPath;
        minimumCollectionCodeTextBox.Text = IcsdClient.MinimumCollectionCode.ToString();
        maximumCollectionCodeTextBox.Text = IcsdClient.MaximumCollectionCode.ToString();
        cellTypeComboBox.DataSource = Enum.GetValues(typeof(IcsdCifFileDownloader.CellTypes));
        cellTypeComboBox.SelectedItem = IcsdClient.IcsdCifFileDownloader.CellType;
        contentTypeComboBox.DataSource = Enum.GetValues(typeof(IcsdCifFileSearcher.ContentTypes));
        contentTypeComboBox.SelectedItem = IcsdClient.IcsdCifFileSearcher.ContentType;
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
        using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        // The dialog opens at the typed path, and a cancel keeps the text unchanged.
        folderBrowserDialog.SelectedPath = cifFolderPathTextBox.Text;
        if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
        {
            cifFolderPathTextBox.Text = folderBrowserDialog.SelectedPath;
        }
    }

    /// <summary>
    /// Stores the settings and closes the window with IsActivated true; settings that are refused
    /// leave a message and keep the window open.
    /// </summary>
    private void startButton_Click(object sender, EventArgs e)
    {
        // uint.TryParse refuses empty text, signs, decimals and exponents, so "1e3" stops here
        // with the whole-numbers message.
        if (!uint.TryParse(minimumCollectionCodeTextBox.Text, out uint minCode) ||
            !uint.TryParse(maximumCollectionCodeTextBox.Text, out uint maxCode))
        {
            messageLabel.Text = "The collection codes must be whole numbers.";
            return;
        }
        // A range such as 2000 to 1999 parses but is refused here, and nothing is stored.
        if (!IcsdClient.TrySetCollectionCodeRange(minCode, maxCode))
        {
            StringBuilder messageAppender = new StringBuilder();
            messageAppender.Append("The first collection code \"");
            messageAppender.Append(minCode);
            messageAppender.Append("\" is larger than the last one \"");
            messageAppender.Append(maxCode);
            messageAppender.Append("\".");
            messageLabel.Text = messageAppender.ToString();
            return;
        }
        IcsdClient.IcsdCifFileDownloader.CifFolderPath = cifFolderPathTextBox.Text;
        // DataSource came from Enum.GetValues, so SelectedItem holds a boxed value of that enum
        // and the unboxing cast matches.
        IcsdClient.IcsdCifFileDownloader.CellType = (IcsdCifFileDownloader.CellTypes)cellTypeComboBox.SelectedItem;
        IcsdClient.IcsdCifFileSearcher.ContentType = (IcsdCifFileSearcher.ContentTypes)contentTypeComboBox.SelectedItem;
        IcsdClient.IsActivated = true;
        this.Close();
    }
}
