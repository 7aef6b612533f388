/*
 * Downloads CIF files from the ICSD API for every collection code between the client's minimum and
 * maximum, working through consecutive batches and showing progress in a log box and a progress
 * bar. The Load handler takes each batch from GetRequestingCollectionCodes, which also moves the
 * shared counter forward. For each batch it retries up to IcsdClient.MaxRequesting times: log in,
 * search the batch's idnums once, download them one by one, then log out. Every output helper
 * rebuilds the log text from the old text plus a new line, so calls must stay on the UI thread.
 */
using System.Net.Http;
using System.Text;
using CifApiClient.Icsd;
using CifApiClient.Icsd.Exceptions;

namespace CifApiClient.Forms;

public partial class IcsdDownloadForm : Form
{
    public IcsdDownloadForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The handler is async void, so the exceptions it rethrows are not caught anywhere inside it
    /// and stop the whole run.
    /// </summary>
    private async void IcsdDownloadForm_Load(object sender, EventArgs e)
    {
        initializeProgressBar();
        uint collectionCode = IcsdClient.MinimumCollectionCode;
        while (collectionCode <= IcsdClient.MaximumCollectionCode)
        {
            List<uint> idnums = [];
            bool isIdnumsSearched = false;
            // Passing by ref moves collectionCode past this batch, so after this call it already
            // points at the first code of the next batch.
            uint[] collectionCodes = GetRequestingCollectionCodes(ref collectionCode);
            outputBeginningCollectionCodes(collectionCodes);
            // Each pass is one login session; leaving the loop without the break below means every
            // attempt failed.
            for (uint icsdAuthenticating = 0; icsdAuthenticating < IcsdClient.MaxRequesting; ++icsdAuthenticating)
            {
                try
                {
                    // If Login returns false nothing is searched or downloaded, but the finally
                    // block still runs Logout for this attempt.
                    if (await IcsdClient.IcsdAuthenticator.Login())
                    {
                        outputLoginLog();
                        // After a partial download the remaining idnums are kept, so a retry
                        // continues where it stopped instead of searching again.
                        if (idnums.Count == 0)
                        {
                            idnums = await IcsdClient.IcsdCifFileSearcher.getIdnums(
                                IcsdClient.IcsdAuthenticator.AuthenticationToken, collectionCodes
                            );
                            isIdnumsSearched = true;
                            outputIdnums(idnums);
                        }

                        // Idnums are taken from the front and removed only on success, so
                        // idnums[0] is always the one not yet downloaded.
                        while (idnums.Count > 0)
                        {
                            if (await IcsdClient.IcsdCifFileDownloader.Download(
                                    IcsdClient.IcsdAuthenticator.AuthenticationToken, idnums[0]
                                ))
                            {
                                idnums.RemoveAt(0);
                            }
                            else
                            {
                                // A failed download becomes an HttpRequestException, which the
                                // catch below logs before the next attempt retries the same idnum.
                                StringBuilder messageAppender = new StringBuilder();
                                messageAppender.Append("Could not download the idnum of \"");
                                messageAppender.Append(idnums[0]);
                                messageAppender.Append("\".");
                                throw new HttpRequestException(messageAppender.ToString());
                            }
                        }
                    }
                }
                catch (System.Net.Sockets.SocketException socketException)
                {
                    StringBuilder messageAppender = new StringBuilder();
                    messageAppender.AppendLine(downloadLogTextBox.Text);
                    messageAppender.AppendLine(socketException.Message);
                    messageAppender.AppendLine(
                        "Sleep 10 minutes since it may recover the number of available sockets.");
                    downloadLogTextBox.Text = messageAppender.ToString();
                    // The wait is awaited, so the window keeps repainting and responding; this
                    // catch does not count as success, so the batch is retried on the next pass of
                    // the attempt loop.
                    await Task.Delay(10 * 60 * 1000); // 10 minutes
                }
                catch (IcsdBadRequestException icsdBadRequestException)
                {
                    StringBuilder messageAppender = new StringBuilder();
                    messageAppender.AppendLine(icsdBadRequestException.Message);
                    messageAppender.AppendLine("This is error in this algorithm, so finalize this.");
                    // The rethrow ends the whole run, but the finally block still logs out before
                    // the exception leaves.
                    throw new IcsdBadRequestException(messageAppender.ToString());
                }
                catch (IcsdCifNotFoundException icsdCifNotFoundException)
                {
                    // The head of the list is dropped so the next attempt resumes with the
                    // following idnum instead of failing on the same one again.
                    outputExceptionLog(icsdCifNotFoundException);
                    idnums.RemoveAt(0);
                }
                catch (HttpRequestException httpRequestException)
                {
                    // The list is left as it is, so the next attempt retries the remaining idnums
                    // with a new token.
                    outputExceptionLog(httpRequestException);
                }
                finally
                {
                    // The token is read before Logout so the log shows the token that was
                    // released, whatever Logout leaves in the property.
                    string authToken = IcsdClient.IcsdAuthenticator.AuthenticationToken;
                    if (await IcsdClient.IcsdAuthenticator.Logout())
                    {
                        outputLogoutLog(authToken);
                    }
                    else
                    {
                        // A failed logout stops the run even if the batch had just finished.
                        throw new HttpRequestException("Could not logout ICSD API.");
                    }
                }

                // An empty list after the search means the whole batch is done; if the search found
                // no idnums, the batch also counts as finished.
                if (isIdnumsSearched && idnums.Count == 0)
                {
                    outputFinishingCollectionCodes();
                    updateProgressBar(collectionCode);
                    break;
                }
            }

            // Reached when every attempt ran out before the batch was both searched and emptied.
            if (!isIdnumsSearched || idnums.Count != 0)
            {
                HttpRequestException httpRequestException = new HttpRequestException(
                    "Could not download the cif files correspondling to the collection codes above."
                );
                outputExceptionLog(httpRequestException);
                throw httpRequestException;
            }
        }

        outputAllFinishLog();
        // The Close button is shown only after the last batch, so the window can be closed with it
        // only once every download is done.
        closeButton.Visible = true;
    }

    private void initializeProgressBar()
    {
        // Set the minimum and maximum values for the ProgressBar
        cifDownloadProgressBar.Minimum = 0;
        cifDownloadProgressBar.Maximum = 100;
        // Set the current value (optional, default is min)
        cifDownloadProgressBar.Value = 0;
    }

    /// <summary>
    /// collectionCode is the first code not yet done, so codes below it count as finished. Example:
    /// a range of 1 to 200 and a counter of 51 gives 100 * 50 / 200 = 25; after the last batch the
    /// counter is one past the maximum, giving 100. The cast to int truncates, so 12.9 shows as 12.
    /// </summary>
    private void updateProgressBar(uint collectionCode)
    {
        double progressPercentage = 0;
        double maximumDenominator = IcsdClient.MaximumCollectionCode - IcsdClient.MinimumCollectionCode + 1;
        double currentDenominator = collectionCode - IcsdClient.MinimumCollectionCode;
        progressPercentage = 100 * currentDenominator / maximumDenominator;
        cifDownloadProgressBar.Value = (int)progressPercentage;
    }

    /// <summary>
    /// An empty batch is rejected here, and that would happen if MaxCifDownloadingPerToken were
    /// zero.
    /// </summary>
    private void outputBeginningCollectionCodes(uint[] collectionCodes)
    {
        if (collectionCodes.Length == 0)
        {
            throw new ArgumentOutOfRangeException("Argument collection codes are empty");
        }

        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.Append("Try to download the cif files corresponding to the collection codes of \"");
        StringBuilder collectionCodeString = new StringBuilder();
        // Only the first and last codes are shown, which is enough because batches are
        // consecutive: a batch of 5, 6, 7 prints as 5-7.
        int endIndex = collectionCodes.Length - 1;
        collectionCodeString.Append(collectionCodes[0]);
        collectionCodeString.Append('-');
        collectionCodeString.Append(collectionCodes[endIndex]);
        messageAppender.Append(collectionCodeString.ToString());
        messageAppender.AppendLine("\".");
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    private void outputFinishingCollectionCodes()
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.AppendLine(
            "Finish downloading the cif files corresponding to the collection codes shown above.");
        messageAppender.AppendLine();
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    private void outputIdnums(List<uint> idnums)
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.Append("The number of valid collection codes above are ");
        // The count is of idnums the search returned, which can be lower than the number of codes
        // in the batch.
        messageAppender.Append(idnums.Count());
        messageAppender.AppendLine(".");
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    private void outputLoginLog()
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.Append("Obtain the authentication token of \"");
        messageAppender.Append(IcsdClient.IcsdAuthenticator.AuthenticationToken);
        messageAppender.AppendLine("\".");
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    private void outputLogoutLog(string authToken)
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.Append("Release the authentication token of \"");
        messageAppender.Append(authToken);
        messageAppender.AppendLine("\".");
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    private void outputAllFinishLog()
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.Append(downloadLogTextBox.Text);
        messageAppender.AppendLine("Finish all the download of cif files!");
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    /// <summary>
    /// AppendLine after the old text adds a line break of its own, so the message starts on a fresh
    /// line even when the last entry ended without one.
    /// </summary>
    private void outputExceptionLog(Exception exception)
    {
        StringBuilder messageAppender = new StringBuilder();
        messageAppender.AppendLine(downloadLogTextBox.Text);
        messageAppender.AppendLine(exception.Message);
        downloadLogTextBox.Text = messageAppender.ToString();
    }

    /// <summary>
    /// Collects consecutive codes from collectionCode until the batch reaches
    /// MaxCifDownloadingPerToken or the code passes the maximum. Example: a start of 5, a limit of
    /// 3 and a maximum of 6 return [5, 6] and leave collectionCode at 7, which ends the outer loop.
    /// </summary>
    private uint[] GetRequestingCollectionCodes(ref uint collectionCode)
    {
        List<uint> collectionCodes = [];
        while (collectionCode <= IcsdClient.MaximumCollectionCode &&
               collectionCodes.Count < IcsdClient.MaxCifDownloadingPerToken)
        {
            collectionCodes.Add(collectionCode);
            collectionCode++;
        }

        return collectionCodes.ToArray();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }
}
