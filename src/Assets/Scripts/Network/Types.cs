/// <summary>
/// Target shapes for a type response: name, ID, six lists of type names grouped by multiplier and
/// direction, and the pokemon of that type. TypeMenuUI compares the relation names with its grid
/// cells.
/// </summary>
public class Types
{
    public string Name { get; set; }
    public int ID { get; set; }
    public DMG_Relatives Damage_Relations { get; set; }
    public PokemonList[] Pokemon { get; set; }
}

public class DMG_Relatives
{
    public PokemonType[] No_Damage_To { get; set; }
    public PokemonType[] No_Damage_From { get; set; }
    public PokemonType[] Half_Damage_To { get; set; }
    public PokemonType[] Half_Damage_From { get; set; }
    public PokemonType[] Double_Damage_To { get; set; }
    public PokemonType[] Double_Damage_From { get; set; }
}

public class PokemonType
{
    public string Name { get; set; }
    public string URL { get; set; }
}

public class PokemonList
{
    public string Slot { get; set; }
    public PokemonName Pokemon { get; set; }
}

public class PokemonName
{
    public string Name { get; set; }
    public string URL { get; set; }
    /// <summary>
    /// Set after parsing by TypeMenuUI.LoadTypePage from URL, then used to fetch the sprite.
    /// </summary>
    public string ID { get; set; }
}
