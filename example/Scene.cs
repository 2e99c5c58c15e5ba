// Stands in for the Unity scene and the host: builds the scene's objects in code, starts its scripts and plays a user's clicks.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    static readonly string[] typeNames = { "normal", "fighting", "flying", "poison", "ground", "rock", "bug", "ghost", "steel", "fire", "water", "grass", "electric", "psychic", "ice", "dragon", "dark", "fairy" };

    public GameObject mainMenuPanel = new GameObject("Main menu");
    public GameObject typeMenuPanel = new GameObject("Type page");
    public GameObject searchMenuPanel = new GameObject("Search page");
    public TypeButton[] typeButtons = new TypeButton[18];
    public Transform pokemonListTransform;
    TMP_InputField searchText;
    Button searchButton, typeReturnButton, searchReturnButton;
    TMP_Text invalidText, typeName, pokemonName, pokemonWeight, pokemonHeight, pokemonID, statsText;
    DMGRelationContent[] content = new DMGRelationContent[18];
    TMP_Text[] dmgFromTexts = new TMP_Text[18], dmgToTexts = new TMP_Text[18];
    RawImage pokemonIcon;
    Image pokemonTypeA, pokemonTypeB;
    GridLayoutGroup[] bars = new GridLayoutGroup[6];

    public Scene()
    {
        searchText = Add<TMP_InputField>(mainMenuPanel);
        searchButton = Add<Button>(mainMenuPanel);
        invalidText = Add<TMP_Text>(mainMenuPanel);
        invalidText.text = "Invalid Pokemon name";
        invalidText.gameObject.SetActive(false);
        typeReturnButton = Add<Button>(typeMenuPanel);
        Image typeImage = Add<Image>(typeMenuPanel);
        typeName = Add<TMP_Text>(typeMenuPanel);
        for (int i = 0; i < 18; i++)
        {
            Button button = Add<Button>(mainMenuPanel);
            button.image = button.gameObject.AddComponent<Image>();
            button.image.sprite = new Sprite { name = typeNames[i] };
            typeButtons[i] = button.gameObject.AddComponent<TypeButton>();
            typeButtons[i].typeButton = button;
            typeButtons[i].typeIDValue = i + 1;
            content[i] = Add<DMGRelationContent>(typeMenuPanel);
            content[i].typeName = typeNames[i];
            dmgFromTexts[i] = Add<TMP_Text>(content[i].gameObject);
            dmgToTexts[i] = Add<TMP_Text>(content[i].gameObject);
            Fill(content[i], new { dmgFromText = dmgFromTexts[i], dmgToText = dmgToTexts[i] });
        }
        pokemonListTransform = new GameObject("Grid").transform;
        pokemonListTransform.parent = typeMenuPanel.transform;
        PokemonContent basePokemonContent = new GameObject("Pokemon").AddComponent<PokemonContent>();
        basePokemonContent.pokemonRawImage = Add<RawImage>(basePokemonContent.gameObject);
        basePokemonContent.pokemonName = Add<TMP_Text>(basePokemonContent.gameObject);

        searchReturnButton = Add<Button>(searchMenuPanel);
        pokemonName = Add<TMP_Text>(searchMenuPanel);
        pokemonWeight = Add<TMP_Text>(searchMenuPanel);
        pokemonHeight = Add<TMP_Text>(searchMenuPanel);
        pokemonID = Add<TMP_Text>(searchMenuPanel);
        pokemonIcon = Add<RawImage>(searchMenuPanel);
        pokemonTypeA = Add<Image>(searchMenuPanel);
        pokemonTypeB = Add<Image>(searchMenuPanel);
        CustomProgressBar[] progressBars = new CustomProgressBar[6];
        for (int i = 0; i < 6; i++)
        {
            progressBars[i] = Add<CustomProgressBar>(searchMenuPanel);
            bars[i] = Add<GridLayoutGroup>(progressBars[i].gameObject);
            bars[i].GetComponent<RectTransform>().sizeDelta = new Vector2(180, 20);
            Fill(progressBars[i], new { customBar = bars[i].gameObject });
        }
        statsText = Add<TMP_Text>(searchMenuPanel);
        typeMenuPanel.SetActive(false);
        searchMenuPanel.SetActive(false);

        TypeMenuUI typeMenu = new GameObject("TypeMenuUI").AddComponent<TypeMenuUI>();
        Fill(typeMenu, new { typeButtons, returnButton = typeReturnButton, mainMenuPanel, typeMenuPanel, searchMenuPanel, typeImage, typeName, content, basePokemonContent, pokemonListTransform });
        SearchMenuUI searchMenu = new GameObject("SearchMenuUI").AddComponent<SearchMenuUI>();
        Fill(searchMenu, new { returnButton = searchReturnButton, searchButton, mainMenuPanel, typeMenuPanel, searchMenuPanel, searchText, invalidText, pokemonName, pokemonWeight, pokemonHeight, pokemonID, pokemonIcon, pokemonTypeA, pokemonTypeB, healthPointBar = progressBars[0], attackBar = progressBars[1], defenceBar = progressBars[2], specialAttackBar = progressBars[3], specialDefenceBar = progressBars[4], speedBar = progressBars[5], statsText, typeButtons });
        Engine.Start(typeMenu, searchMenu);
    }

    static T Add<T>(GameObject _parent) where T : Component, new()
    {
        GameObject gameObject = new GameObject(typeof(T).Name);
        gameObject.transform.parent = _parent.transform;
        return gameObject.AddComponent<T>();
    }

    static void Fill(object _script, object _fields)
    {
        foreach (PropertyInfo field in _fields.GetType().GetProperties())
        {
            _script.GetType().GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(_script, field.GetValue(_fields));
        }
    }

    public string Do(string _command)
    {
        string[] words = _command.Split(' ', 2);
        Button button = words[0] switch
        {
            "search" => searchButton,
            "type" => typeButtons.FirstOrDefault(typeButton => typeButton.typeButton.image.sprite.name == words[^1])?.typeButton,
            "return" => typeMenuPanel.activeSelf ? typeReturnButton : searchReturnButton,
            _ => null
        };
        if (button && button.transform.parent.gameObject.activeSelf)
        {
            if (button == searchButton)
            {
                searchText.text = words.Length > 1 ? words[1] : string.Empty;
            }
            button.onClick.Invoke();
            Engine.Run();
        }
        return Print();
    }

    public string Print()
    {
        List<string> lines = new List<string>();
        if (searchMenuPanel.activeSelf)
        {
            lines.AddRange(new[] { searchMenuPanel.name, pokemonName.text, pokemonWeight.text, pokemonHeight.text, pokemonID.text, statsText.text.TrimEnd() });
            lines.Add("Type A : " + pokemonTypeA.sprite?.name + (pokemonTypeB.gameObject.activeSelf ? " / Type B : " + pokemonTypeB.sprite?.name : ""));
            lines.Add("Icon loaded : " + (bool)pokemonIcon.texture);
            lines.Add("Bars : " + string.Join(" ", bars.Select(bar => bar.cellSize.x)) + " of 180");
        }
        else if (typeMenuPanel.activeSelf)
        {
            lines.AddRange(new[] { typeMenuPanel.name, typeName.text });
            for (int i = 0; i < 18; i++)
            {
                lines.Add(content[i].typeName + " | " + dmgFromTexts[i].text + " | " + dmgToTexts[i].text);
            }
            for (int i = 0; i < pokemonListTransform.childCount; i++)
            {
                Transform item = pokemonListTransform.GetChild(i);
                lines.Add(item.gameObject.activeSelf ? "Pokemon : " + item.GetComponent<PokemonContent>().pokemonName.text : null);
            }
        }
        else
        {
            lines.Add(mainMenuPanel.name);
            lines.Add(invalidText.gameObject.activeSelf ? invalidText.text : null);
        }
        return string.Join("\n", lines.Where(line => line != null));
    }
}
