/*
 * Holds the sprite image and name label of one entry in a type page's pokemon grid.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PokemonContent : MonoBehaviour
{
    [SerializeField]
    public RawImage pokemonRawImage;
    [SerializeField]
    public TMP_Text pokemonName;
}
