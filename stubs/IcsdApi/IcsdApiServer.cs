// A stand-in for the ICSD web API, so that the program can be tried where the real service can't
// be reached. It serves, on 127.0.0.1, the calls the program makes (login, logout, expert search by
// collection codes and cif download) from the entries in data/index.txt and the cif files beside it.
using System.Net;
using System.Text;
using System.Web;

namespace IcsdApi;

public class IcsdApiServer
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _loginId;
    private readonly string _password;
    private readonly string _dataFolder;
    private readonly HashSet<string> _liveTokens = new HashSet<string>();
    // Each entry: idnum, collection code, content type; idnums differ from collection codes.
    private readonly List<(uint Idnum, uint CollectionCode, string ContentType)> _entries = [];

    public IcsdApiServer(int port, string loginId, string password)
    {
        _loginId = loginId;
        _password = password;
        _dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        foreach (string line in File.ReadAllLines(Path.Combine(_dataFolder, "index.txt")))
        {
            string[] fields = line.Split([' '], StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length >= 3 && !line.StartsWith("#"))
            {
                _entries.Add((uint.Parse(fields[0]), uint.Parse(fields[1]), fields[2]));
            }
        }
        _listener.Prefixes.Add("http://127.0.0.1:" + port + "/api/ws/");
    }

    public void Start()
    {
        _listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        _listener.Close();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.GetContext();
            }
            catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException)
            {
                return;
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl);
            Respond(context);
        }
    }

    private void Respond(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        string path = request.Url.AbsolutePath.Substring("/api/ws".Length);
        string token = request.Headers["ICSD-Auth-Token"] ?? "";
        var query = HttpUtility.ParseQueryString(request.Url.Query);
        int status;
        string body = "";
        if (request.HttpMethod == "POST" && path == "/auth/login")
        {
            var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
            status = 401;
            if (form["loginid"] == _loginId && form["password"] == _password)
            {
                string newToken = Guid.NewGuid().ToString("N");
                lock (_liveTokens)
                {
                    _liveTokens.Add(newToken);
                }
                response.AddHeader("ICSD-Auth-Token", newToken);
                status = 200;
            }
        }
        else if (request.HttpMethod == "GET" && path == "/auth/logout")
        {
            lock (_liveTokens)
            {
                status = _liveTokens.Remove(token) ? 200 : 401;
            }
        }
        else if (request.HttpMethod != "GET" || (path != "/search/expert" && !path.StartsWith("/cif/")))
        {
            status = 404;
        }
        else if (!IsLive(token))
        {
            status = 401;
        }
        else if (path == "/search/expert")
        {
            status = Search(query["query"], query["content type"], out body);
        }
        else
        {
            bool isIdnum = uint.TryParse(path.Substring("/cif/".Length), out uint idnum);
            string cifPath = Path.Combine(_dataFolder, idnum + ".cif");
            status = isIdnum && _entries.Exists(entry => entry.Idnum == idnum) && File.Exists(cifPath) ? 200 : 404;
            body = status == 200 ? File.ReadAllText(cifPath) : "";
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        response.StatusCode = status;
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
        response.Close();
    }

    private bool IsLive(string token)
    {
        lock (_liveTokens)
        {
            return _liveTokens.Contains(token);
        }
    }

    /// <summary>
    /// Answers "collectioncode:C1,C2,..." with the idnums of the entries of the content type whose
    /// collection code is listed; 400 when either parameter is missing, empty or malformed.
    /// </summary>
    private int Search(string queryText, string contentType, out string body)
    {
        body = "";
        const string prefix = "collectioncode:";
        if (string.IsNullOrEmpty(queryText) || !queryText.StartsWith(prefix) || string.IsNullOrEmpty(contentType))
        {
            return 400;
        }
        var codes = new HashSet<uint>();
        foreach (string code in queryText.Substring(prefix.Length).Split(','))
        {
            if (!uint.TryParse(code, out uint collectionCode))
            {
                return 400;
            }
            codes.Add(collectionCode);
        }
        if (contentType != "EXPERIMENTAL_INORGANIC" && contentType != "EXPERIMENTAL_METALORGANIC"
            && contentType != "THEORETICAL_STRUCTURES")
        {
            return 400;
        }
        var idnums = _entries.Where(entry => entry.ContentType == contentType && codes.Contains(entry.CollectionCode))
            .Select(entry => entry.Idnum);
        body = "<hits><idnums>" + string.Join(" ", idnums) + "</idnums><releaseTag>stand-in</releaseTag></hits>";
        return 200;
    }
}
