/*
 * At start, posts a form with the API key, game id and response settings from server to
 * server.urlGetPlayer. A coroutine waits for the reply, then logs the error or the body along with
 * the number of player elements parsed from it as XML.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
public class numbertest : MonoBehaviour {

    void Start()
    {
        WWWForm req = new WWWForm();

        req.AddField("api_key", server.apiKey);
        req.AddField("game_id", server.gameId);
        req.AddField("response", server.response);
        req.AddField("username", "api");

        WWW www = new WWW(server.urlGetPlayer, req);
        StartCoroutine(WaitForRequest(www));


    }

    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the parser from fetching external entities or DTDs.
            xmlDoc.XmlResolver = null;
            // LoadXml throws if the body is not well-formed XML, which ends the coroutine.
            xmlDoc.LoadXml(www.text);
            XmlNodeList playerList = xmlDoc.GetElementsByTagName("player");
            Debug.Log("hello "+playerList.Count);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }
}
