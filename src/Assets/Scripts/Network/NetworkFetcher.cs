/*
 * Downloads type data, pokemon data and sprite images with UnityWebRequest, as static coroutines
 * that a MonoBehaviour has to run through StartCoroutine. Parsed JSON is not returned but raised
 * through the static OnTypeInfo and OnPokemonInfo events, so a caller yields the coroutine and
 * then reads whatever its handler stored. On a failed request only a log line is written and no
 * event fires, so listeners keep their earlier state. A sprite is applied straight to the given
 * RawImage and also written to disk as a PNG.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using UnityEngine.UI;

public class NetworkFetcher : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// Handlers run synchronously inside the coroutine, so they finish before the caller's yield
    /// resumes.
    /// </summary>
    public static event Action<Types> OnTypeInfo;
    public static event Action<PokemonInfo> OnPokemonInfo;

    public static IEnumerator GetTypeInfo(int _typeID = 1)
    {
        UnityWebRequest request = UnityWebRequest.Get(API.GetTypeByID(_typeID));
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("DL FAILED");
        }
        else
        {
            Types type = JsonConvert.DeserializeObject<Types>(request.downloadHandler.text);
            OnTypeInfo?.Invoke(type);
        }
    }

    public static IEnumerator GetIcon(string _iconID, RawImage _imageToLoad)
    {
        UnityWebRequest request = UnityWebRequestTexture.GetTexture(API.GetSpriteByID(_iconID));
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("DL FAILED");
        }
        else
        {
            Debug.Log("DL IMAGE SUCCESS !");
            Texture2D texture = DownloadHandlerTexture.GetContent(request);

            if (_imageToLoad == null)
            {
                Debug.Log("IMG NULL");
            }
            else
            {
                _imageToLoad.texture = texture;
            }

            // On each successful sprite download the PNG is written to
            // persistentDataPath/PokemonICONS/<id>.png, replacing any earlier file, even when no
            // RawImage was given; CreateDirectory does nothing if the folder exists.
            string savePath = Path.Combine(Application.persistentDataPath, "PokemonICONS", _iconID + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            File.WriteAllBytes(savePath, texture.EncodeToPNG());
        }
    }

    public static IEnumerator GetPokemonInfo(string _pokemonName)
    {
        UnityWebRequest request = UnityWebRequest.Get(API.GetPokemonByName(_pokemonName));
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("DL FAILED");
        }
        else
        {
            PokemonInfo pokemon = JsonConvert.DeserializeObject<PokemonInfo>(request.downloadHandler.text);
            OnPokemonInfo?.Invoke(pokemon);
        }
    }
}
