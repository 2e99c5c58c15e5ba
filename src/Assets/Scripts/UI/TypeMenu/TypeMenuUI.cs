/*
 * Runs the type screen: a click on a type button switches to the type panel, fetches that type by
 * the button's typeIDValue, and fills in the capitalized name, an 18-cell damage multiplier grid
 * and a grid of the type's pokemon with sprites. Data arrives through NetworkFetcher.OnTypeInfo
 * into currentType, which is cleared before each load, so a null value after the fetch means the
 * download failed and the screen falls back to the main menu. pokemonGridCoroutine tracks the
 * running load so returning can stop it, and pokemonManager tracks created entries so the next
 * page can hide them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TypeMenuUI : MonoBehaviour
{
    [SerializeField]
    TypeButton[] typeButtons;
    [SerializeField]
    Button returnButton;
    [SerializeField]
    GameObject mainMenuPanel;
    [SerializeField]
    GameObject typeMenuPanel;
    [SerializeField]
    GameObject searchMenuPanel;

    /*Type image and type name*/
    [SerializeField]
    Image typeImage;
    [SerializeField]
    TMP_Text typeName;

    [SerializeField]
    DMGRelationContent[] content;

    /*Pokemon grid*/
    [SerializeField]
    PokemonContent basePokemonContent; //base to create the pokemon icon and name

    [SerializeField]
    Transform pokemonListTransform;


    PokemonContentManager pokemonManager = new PokemonContentManager(); // manage the pokemon content created

    Types currentType;

    /// <summary>
    /// Holds LoadTypePage first, then the GeneratePokemonGrid it starts; ShowMainMenu stops
    /// whichever is stored.
    /// </summary>
    Coroutine pokemonGridCoroutine;

    /// <summary>
    /// Uses Unity's object truth test, so an unassigned or destroyed reference fails it and Init
    /// wires nothing.
    /// </summary>
    private bool IsValid => typeButtons.Length > 0 && returnButton && mainMenuPanel && typeMenuPanel;

    public static event Action<int> OnTypeButtonClick;
    public static event Action OnReturnButtonClick;

    private void Awake()
    {
        OnTypeButtonClick += ShowTypeMenu;
        OnReturnButtonClick += ShowMainMenu;
        NetworkFetcher.OnTypeInfo += SetCurrentType;
    }

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        if(!IsValid)
        {
            return;
        }

        returnButton.onClick.AddListener(() =>
        {
            OnReturnButtonClick?.Invoke();
        });

        for(int i = 0; i < typeButtons.Length; i++)
        {
            // Copies the loop variable so each listener keeps its own index; the lambda would
            // otherwise capture the shared i and see its final value.
            int index = i;
            typeButtons[index].typeButton.onClick.AddListener(() =>
            {
                OnTypeButtonClick?.Invoke(index);
            });
        }
    }

    void SetCurrentType(Types _type)
    {
        currentType = _type;
    }

    void ShowMainMenu()
    {
        if (pokemonGridCoroutine != null)
        {
            StopCoroutine(pokemonGridCoroutine);
            pokemonGridCoroutine = null;
        }
        typeMenuPanel.SetActive(false);
        searchMenuPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
    }

    void ShowTypeMenu(int _typeIndex)
    {
        mainMenuPanel.SetActive(false);
        searchMenuPanel.SetActive(false);
        typeMenuPanel.SetActive(true);

        //reset the type page
        pokemonManager.HideContent();
        // Runs after HideContent because clearing drops the only references to the old entries
        // without destroying them.
        pokemonManager.ClearContent();
        // Cleared so the check after the fetch sees only data from this request.
        currentType = null;

        typeImage.sprite = typeButtons[_typeIndex].typeButton.image.sprite;
        pokemonGridCoroutine = StartCoroutine(LoadTypePage(_typeIndex));
    }

    IEnumerator LoadTypePage(int _typeIndex)
    {
        // The OnTypeInfo handler runs during this fetch and sets currentType on success.
        yield return StartCoroutine(NetworkFetcher.GetTypeInfo(typeButtons[_typeIndex].typeIDValue));
        if (currentType == null)
        {
            ShowMainMenu();
            yield break;
        }

        string formattedTypeName = string.Empty;
        // Upper-cases only the first character: "fire" becomes "Fire"; an empty name gives an
        // empty string.
        for (int i = 0; i < currentType.Name.Length; i++)
        {
            if (i == 0)
            {
                formattedTypeName += currentType.Name[i].ToString().ToUpperInvariant();
            }
            else
            {
                formattedTypeName += currentType.Name[i].ToString();
            }
        }
        typeName.text = formattedTypeName + " type Page";

        for(int i = 0;i < currentType.Pokemon.Length; i++)
        {
            // Removes the pokemon endpoint prefix and all slashes, so a URL ending in "25/" yields
            // "25", which names the sprite to fetch.
            string formattedID = currentType.Pokemon[i].Pokemon.URL.Replace("https://pokeapi.co/api/v2/pokemon/", "");
            formattedID = formattedID.Replace("/", "");
            currentType.Pokemon[i].Pokemon.ID = formattedID;
        }

        GenerateDMGRelationGrid();

        // Replacing the stored coroutine lets ShowMainMenu stop the grid while it is still loading
        // icons.
        pokemonGridCoroutine = StartCoroutine(GeneratePokemonGrid());
    }


    void GenerateDMGRelationGrid()
    {
        // Fills the first 18 cells of content, so the array needs at least that many.
        for (int i = 0; i < 18; i++)
        {
            /*Set default value*/
            bool isDMGFromSet = false;
            bool isDMGToSet = false;

            // Each cell's typeName is looked up in every relation list; a list checked later
            // overwrites an earlier result for the same direction.
            for (int j = 0; j < currentType.Damage_Relations.Half_Damage_To.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.Half_Damage_To[j].Name)
                {
                    content[i].InitDMGTo("0.5");
                    isDMGToSet = true;
                }
            }

            for (int j = 0; j < currentType.Damage_Relations.Half_Damage_From.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.Half_Damage_From[j].Name)
                {
                    content[i].InitDMGFrom("0.5");
                    isDMGFromSet = true;
                }
            }

            for (int j = 0; j < currentType.Damage_Relations.No_Damage_From.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.No_Damage_From[j].Name)
                {
                    content[i].InitDMGFrom("0");
                    isDMGFromSet = true;
                }
            }

            for (int j = 0; j < currentType.Damage_Relations.No_Damage_To.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.No_Damage_To[j].Name)
                {
                    content[i].InitDMGTo("0");
                    isDMGToSet = true;
                }
            }

            for (int j = 0; j < currentType.Damage_Relations.Double_Damage_From.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.Double_Damage_From[j].Name)
                {
                    content[i].InitDMGFrom("2");
                    isDMGFromSet = true;
                }
            }

            for (int j = 0; j < currentType.Damage_Relations.Double_Damage_To.Length; j++)
            {
                if (content[i].typeName == currentType.Damage_Relations.Double_Damage_To[j].Name)
                {
                    content[i].InitDMGTo("2");
                    isDMGToSet = true;
                }
            }

            // A direction that no list names falls back to x1: if Double_Damage_To names "grass",
            // the "grass" cell shows To x2 and, with no From match, From x1.
            if (!isDMGToSet)
            {
                content[i].InitDMGTo("1");
            }
            if (!isDMGFromSet)
            {
                content[i].InitDMGFrom("1");
            }

        }
    }

    IEnumerator GeneratePokemonGrid()
    {
        Debug.Log("Generate POKE GRID");
        for (int i = 0; i < currentType.Pokemon.Length; i++)
        {
            //Generate Grid
            PokemonContent pokemon = Instantiate(basePokemonContent, pokemonListTransform);
            // Registered right away so a later type page can hide it even if its icon never loads.
            pokemonManager.AddContent(pokemon);
            // Icons load one at a time, and each name is written only after its icon request ends,
            // whether it succeeded or not.
            yield return StartCoroutine(NetworkFetcher.GetIcon(currentType.Pokemon[i].Pokemon.ID, pokemon.pokemonRawImage));
            pokemon.pokemonName.text = currentType.Pokemon[i].Pokemon.Name;
        }
    }
}
