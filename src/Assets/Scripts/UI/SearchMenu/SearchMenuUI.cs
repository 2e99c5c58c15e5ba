/*
 * Runs the search screen: the search button fetches the pokemon named in the input field and, on
 * success, fills in its name, size, ID, type icons, stat bars and stat text, then loads its
 * sprite. Buttons only raise static events that this component handles, and fetched data arrives
 * through NetworkFetcher.OnPokemonInfo into currentPokemon. Since currentPokemon is cleared before
 * each search and set only by that event, a null value after the fetch means the lookup failed and
 * the invalid message is shown. The return button goes back to the main menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SearchMenuUI : MonoBehaviour
{
    [SerializeField]
    Button returnButton;
    [SerializeField]
    Button searchButton;
    [SerializeField]
    GameObject mainMenuPanel;
    [SerializeField]
    GameObject typeMenuPanel;
    [SerializeField]
    GameObject searchMenuPanel;
    [SerializeField]
    TMP_InputField searchText;
    [SerializeField]
    TMP_Text invalidText;

    PokemonInfo currentPokemon;

    [SerializeField]
    TMP_Text pokemonName;
    [SerializeField]
    TMP_Text pokemonWeight;
    [SerializeField]
    TMP_Text pokemonHeight;
    [SerializeField]
    TMP_Text pokemonID;

    [SerializeField]
    RawImage pokemonIcon;
    [SerializeField]
    Image pokemonTypeA;
    [SerializeField]
    Image pokemonTypeB;

    [SerializeField]
    CustomProgressBar healthPointBar;
    [SerializeField]
    CustomProgressBar attackBar;
    [SerializeField]
    CustomProgressBar defenceBar;
    [SerializeField]
    CustomProgressBar specialAttackBar;
    [SerializeField]
    CustomProgressBar specialDefenceBar;
    [SerializeField]
    CustomProgressBar speedBar;

    [SerializeField]
    TMP_Text statsText;

    [SerializeField]
    TypeButton[] typeButtons;

    public static event Action OnSearchReturnButtonClick;
    public static event Action OnSearchButtonClick;

    /// <summary>
    /// Handlers are attached in Awake so they are in place before Start wires the buttons and
    /// before any search runs.
    /// </summary>
    private void Awake()
    {
        OnSearchButtonClick += ShowSearchMenu;
        OnSearchReturnButtonClick += ShowMainMenu;
        NetworkFetcher.OnPokemonInfo += SetCurrentPokemon;
    }

    private void Start()
    {
        Init();
    }

    void SetCurrentPokemon(PokemonInfo _pokemon)
    {
        currentPokemon = _pokemon;
    }

    private void Init()
    {
        // The buttons only raise the static events, so every subscriber to them reacts as well.
        returnButton.onClick.AddListener(() =>
        {
            OnSearchReturnButtonClick?.Invoke();
        });
        searchButton.onClick.AddListener(() =>
        {
            OnSearchButtonClick?.Invoke();
        });
    }

    void ShowMainMenu()
    {
        Reset();
        invalidText.gameObject.SetActive(false);
        searchMenuPanel.SetActive(false);
        typeMenuPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
    }

    void ShowSearchMenu()
    {
        //récupérer le pokemon dans la recherche
        invalidText.gameObject.SetActive(false);
        // Has to run before the fetch: the null check in Search relies on currentPokemon being set
        // only by this search's event.
        Reset();
        StartCoroutine(Search());
    }

    IEnumerator Search()
    {
        // The name goes straight into the request path, so "  Pikachu " is sent as "pikachu".
        string searchKey = searchText.text.ToLower().Trim();

        // Waiting here lets SetCurrentPokemon run before the check below.
        yield return StartCoroutine(NetworkFetcher.GetPokemonInfo(searchKey));

        // The name check also rejects a response that parsed but carried no name.
        if(currentPokemon != null && !string.IsNullOrEmpty(currentPokemon.Name))
        {
            mainMenuPanel.SetActive(false);
            typeMenuPanel.SetActive(false);
            searchMenuPanel.SetActive(true);

            SetTypesIMG();
            SetStatsBarValues(currentPokemon.Stats);

            SetStatsText(currentPokemon.Stats);

            pokemonName.text = currentPokemon.Name;
            // Raw values are divided by 10, so a weight of 60 shows as "Weight : 6kg".
            pokemonWeight.text = "Weight : " + currentPokemon.Weight/10f + "kg";
            pokemonHeight.text = "Height : " + currentPokemon.Height/10f + "m";
            pokemonID.text = "ID : #" + currentPokemon.ID;

            // The ID doubles as the sprite file name, both for the download and for the copy
            // GetIcon saves.
            yield return StartCoroutine(NetworkFetcher.GetIcon(currentPokemon.ID, pokemonIcon));
        }
        else
        {
            invalidText.gameObject.SetActive(true);
        }

    }

    void Reset()
    {
        currentPokemon = null;
    }

    /// <summary>
    /// Reads positions 0 to 5 as HP, attack, defence, special attack, special defence and speed, so
    /// the array needs at least six entries in that order.
    /// </summary>
    void SetStatsText(PokemonStats[] _stats)
    {
        statsText.text = "";
        statsText.text += "HP : " + _stats[0].Base_Stat + "\n";
        statsText.text += "ATK : " + _stats[1].Base_Stat + "\n";
        statsText.text += "DEF : " + _stats[2].Base_Stat + "\n";
        statsText.text += "SPE ATK : " + _stats[3].Base_Stat + "\n";
        statsText.text += "SPE DEF : " + _stats[4].Base_Stat + "\n";
        statsText.text += "SPD : " + _stats[5].Base_Stat + "\n";
    }

    /// <summary>
    /// Turns a type URL into its bare ID: BASE_URL followed by "12/" becomes "12".
    /// </summary>
    string GetIDFromAPIString(string _baseString)
    {
        string modifiedString = _baseString.Replace(API.BASE_URL, "");
        return modifiedString.Replace("/", "");
    }

    void SetTypesIMG()
    {
        // Types needs at least one entry; a second is optional.
        string typeAID = GetIDFromAPIString(currentPokemon.Types[0].Type.URL);
        string typeBID = string.Empty;

        if(currentPokemon.Types.Length > 1)
        {
            typeBID = GetIDFromAPIString(currentPokemon.Types[1].Type.URL);

        }
        // The second type icon is shown only when the pokemon has two types.
        pokemonTypeB.gameObject.SetActive(typeBID != string.Empty);

        int convertedIDA;
        // If parsing fails convertedIDA is 0, which matches only a button whose typeIDValue is 0.
        int.TryParse(typeAID, out convertedIDA);

        // Icons take the sprite of the type button whose typeIDValue equals the ID; with no match
        // an icon keeps its previous sprite.
        for(int i = 0; i < typeButtons.Length; i++)
        {
            if(convertedIDA == typeButtons[i].typeIDValue)
            {
                pokemonTypeA.sprite = typeButtons[i].typeButton.image.sprite;
            }

            // Type B is compared as text rather than parsed.
            if(typeBID != string.Empty && typeBID == typeButtons[i].typeIDValue.ToString())
            {
                pokemonTypeB.sprite = typeButtons[i].typeButton.image.sprite;
            }
        }
    }

    /// <summary>
    /// Same stat order as SetStatsText; each bar scales against 180.
    /// </summary>
    void SetStatsBarValues(PokemonStats[] _stats)
    {
        healthPointBar.SetBarProgress(_stats[0].Base_Stat);
        attackBar.SetBarProgress(_stats[1].Base_Stat);
        defenceBar.SetBarProgress(_stats[2].Base_Stat);
        specialAttackBar.SetBarProgress(_stats[3].Base_Stat);
        specialDefenceBar.SetBarProgress(_stats[4].Base_Stat);
        speedBar.SetBarProgress(_stats[5].Base_Stat);
    }
}
