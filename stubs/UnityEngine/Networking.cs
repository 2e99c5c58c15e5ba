// Stands in for Unity's web requests: a real HTTP GET through HttpClient, sent to UNITY_WEB_ROOT where it is set.
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        static readonly HttpClient client = new HttpClient();
        string url;
        public Result result = Result.InProgress;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string _url) => new UnityWebRequest { url = _url };

        public AsyncOperation SendWebRequest()
        {
            string root = Environment.GetEnvironmentVariable("UNITY_WEB_ROOT");
            string target = string.IsNullOrEmpty(root) ? url : root.TrimEnd('/') + new Uri(url).PathAndQuery;
            try
            {
                HttpResponseMessage response = client.GetAsync(target).Result;
                downloadHandler.data = response.Content.ReadAsByteArrayAsync().Result;
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            }
            catch (AggregateException)
            {
                result = Result.ConnectionError;
            }
            return new AsyncOperation { isDone = true };
        }
    }

    public class DownloadHandler
    {
        public byte[] data = Array.Empty<byte>();

        public string text => Encoding.UTF8.GetString(data);
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string _url) => UnityWebRequest.Get(_url);
    }

    public static class DownloadHandlerTexture
    {
        public static Texture2D GetContent(UnityWebRequest _request) => new Texture2D { data = _request.downloadHandler.data };
    }
}
