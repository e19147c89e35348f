// Stand-in for Unity's web requests (UnityEngine.Networking.UnityWebRequest). There is no network:
// the folder named by the environment variable GAME_SHEET_DIR stands in for the sheet server, and
// a GET is answered at once with the file named by the URL's last path segment plus ".json".
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public string url { get; private set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public DownloadHandler downloadHandler { get; private set; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string folder = Environment.GetEnvironmentVariable("GAME_SHEET_DIR");
            string name = Uri.UnescapeDataString(new Uri(url).AbsolutePath.TrimEnd('/').Split('/')[^1]);
            string file = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, name + ".json");
            if (file == null) { result = Result.ConnectionError; error = "Cannot connect to destination host"; }
            else if (!File.Exists(file)) { result = Result.ProtocolError; responseCode = 404; error = "HTTP/1.1 404 Not Found"; }
            else { result = Result.Success; responseCode = 200; downloadHandler.text = File.ReadAllText(file); }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public void Dispose() { }
    }
}
