/// <summary>
/// Target shapes for a pokemon response parsed by Newtonsoft.Json, whose default case-insensitive
/// matching ties properties such as Base_Stat to snake_case keys. SearchMenuUI reads Stats by
/// position and Types[].Type.URL to find type IDs.
/// </summary>
public class PokemonInfo
{
    public string Name { get; set; }
    public string ID { get; set; }
    public int Weight { get; set; }
    public int Height { get; set; }
    public PokemonStats[] Stats { get; set; }
    public PokemonTypes[] Types { get; set; }
}

public class PokemonStats
{
    public int Base_Stat { get; set; }
    public string Effort { get; set; }
    public StatName Stat { get; set; }
}

public class StatName
{
    public string Name { get; set; }
}

public class PokemonTypes
{
    public string Slot { get; set; }
    public PokemonType Type { get; set; }
}
