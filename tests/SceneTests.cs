using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SceneTests
{
    static readonly Scene scene = Start();

    static Scene Start()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        PokeApiServer.Start(port);
        Environment.SetEnvironmentVariable("UNITY_WEB_ROOT", "http://127.0.0.1:" + port);
        return new Scene();
    }

    static string[] Do(params string[] _commands) => _commands.Select(scene.Do).ToArray()[^1].Split('\n');

    [Fact]
    public void SearchShowsThePokemonPage()
    {
        string icon = Path.Combine(Application.persistentDataPath, "PokemonICONS", "25.png");
        File.Delete(icon);
        Assert.Contains("Type A : grass / Type B : poison", Do("return", "search bulbasaur"));
        string[] page = Do("return", "search   Pikachu ");

        Assert.Equal(new[] { "Search page", "pikachu", "Weight : 6kg", "Height : 0.4m", "ID : #25", "HP : 35", "ATK : 55", "DEF : 40", "SPE ATK : 50", "SPE DEF : 50", "SPD : 90", "Type A : electric", "Icon loaded : True" }, page[..13]);
        Assert.StartsWith("Bars : 35 ", page[13]);
        Assert.True(File.Exists(icon));
    }

    [Fact]
    public void SearchOfAnUnknownOrEmptyNameShowsTheInvalidText()
    {
        Assert.Equal(new[] { "Main menu", "Invalid Pokemon name" }, Do("return", "search missingno"));
        Assert.Equal(new[] { "Main menu", "Invalid Pokemon name" }, Do("return", "search"));
    }

    [Fact]
    public void ReturnFromTheSearchPageShowsTheMainMenu()
    {
        Assert.Equal(new[] { "Main menu" }, Do("return", "search pikachu", "return"));
        Assert.False(scene.searchMenuPanel.activeSelf);
    }

    [Fact]
    public void TypePageShowsDamageRelationsAndThePokemonOfTheType()
    {
        string[] page = Do("return", "type fire");

        Assert.Equal("Fire type Page", page[1]);
        Assert.Contains("water | DMG From : x2 | DMG To : x0.5", page);
        Assert.Contains("grass | DMG From : x0.5 | DMG To : x2", page);
        Assert.Contains("normal | DMG From : x1 | DMG To : x1", page);
        Assert.Contains("Pokemon : charmander", page);
        Assert.Contains("Pokemon : vulpix", page);
        Assert.DoesNotContain("Pokemon : charmander", Do("return", "type water"));
    }

    [Fact]
    public void TypePageWhoseRequestFailsShowsTheMainMenu()
    {
        string root = Environment.GetEnvironmentVariable("UNITY_WEB_ROOT");
        Do("return", "type fire");
        Environment.SetEnvironmentVariable("UNITY_WEB_ROOT", root + "/down");
        try
        {
            Assert.Equal("Main menu", Do("return", "type water")[0]);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_WEB_ROOT", root);
        }
    }

    [Fact]
    public void ReturnWhileTheGridLoadsStopsIt()
    {
        Do("return");
        int itemsBefore = scene.pokemonListTransform.childCount;
        scene.typeButtons[9].typeButton.onClick.Invoke();
        Do("return");
        Assert.Equal(itemsBefore, scene.pokemonListTransform.childCount);
        scene.typeButtons[9].typeButton.onClick.Invoke();
        for (int frame = 0; frame < 10 && scene.pokemonListTransform.childCount == itemsBefore; frame++)
        {
            Engine.Frame();
        }

        Assert.Equal("Main menu", Do("return")[0]);
        Assert.Equal(itemsBefore + 1, scene.pokemonListTransform.childCount);
        Assert.DoesNotContain("Pokemon : ", Do("type water"));
    }
}
