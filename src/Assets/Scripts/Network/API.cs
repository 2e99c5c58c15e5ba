/// <summary>
/// Builds request addresses by appending an ID or name to fixed prefixes for types, pokemon and
/// sprite images.
/// </summary>
public class API
{
    /// <summary>
    /// SearchMenuUI removes this prefix from type URLs to get the bare ID.
    /// </summary>
    public const string BASE_URL = "https://pokeapi.co/api/v2/type/";

    public static string GetTypeByID(int _id = 1) => BASE_URL + _id;
    public static string GetSpriteByID(string _id = "1") => "https://raw.githubusercontent.com/PokeAPI/sprites/master/sprites/pokemon/" + _id + ".png";
    public static string GetPokemonByName(string _name = "pikachu") => "https://pokeapi.co/api/v2/pokemon/" + _name;
}
