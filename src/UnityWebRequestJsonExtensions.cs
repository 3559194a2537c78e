// Own code of the program, written from its callers (UploaderWebServer, ServerTestUI): posts
// an object as a JSON body.
using System.Text;
using UcHoloplayer.Util;
using UnityEngine.Networking;

public static class UnityWebRequestJsonExtensions
{
    public static UnityWebRequestAsyncOperation SendPostWithJson(this UnityWebRequest self, object body)
    {
        self.method = UnityWebRequest.kHttpVerbPOST;
        self.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(JsonHelper.newDefaultWriter().Write(body)));
        self.downloadHandler = new DownloadHandlerBuffer();
        self.SetRequestHeader("Content-Type", "application/json");
        return self.SendWebRequest();
    }
}
