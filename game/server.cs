/*
 * Holds shared static settings for a remote score service: endpoint addresses for score and player
 * requests, plus game identification and a response setting.
 */
using UnityEngine;

[System.Serializable]
public class server:MonoBehaviour
{
    /// <summary>
    /// This address uses a different host and path style from the other endpoints.
    /// </summary>
    static public string urlCreateScore = "https://www.scoreoid.com/api/createScore";
    static public string urlGetScore = "https://api.scoreoid.com/v1/getScores";
    static public string urlGetBestScore = "https://api.scoreoid.com/v1/getBestScores";
    static public string urlGetPlayerRank = "https://api.scoreoid.com/v1/getPlayerRank";
    static public string urlCreatePlayer = "https://api.scoreoid.com/v1/createPlayer";
    static public string urlGetPlayer = "https://api.scoreoid.com/v1/getPlayer";
    static public string urlEditPlayer = "https://api.scoreoid.com/v1/editPlayer";
    /// <summary>
    /// Same endpoint as urlCreateScore.
    /// </summary>
    static public string url = "https://www.scoreoid.com/api/createScore";
    /// <summary>
    /// Being public static fields, any script can overwrite these at run time.
    /// </summary>
    static public string apiKey = "YOUR_API_KEY";
    static public string gameId = "YOUR_GAME_ID";
    static public string response = "xml";
}
