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
