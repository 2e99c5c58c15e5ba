/// <summary>
/// Keeps the pokemon grid entries created for the current type page so they can be hidden and then
/// forgotten when another type opens.
/// </summary>
public class PokemonContentManager
{
    PokemonContent[] content;
    int contentSize = 0;

    /// <summary>
    /// Grows the array by one on each add, copying the old entries; contentSize equals the array
    /// length, or is zero when content is null.
    /// </summary>
    public void AddContent(PokemonContent _content)
    {
        PokemonContent[] newContent = new PokemonContent[contentSize + 1];
        for(int i = 0; i < contentSize; i++)
        {
            newContent[i] = content[i];
        }
        newContent[contentSize] = _content;
        content = newContent;

        contentSize++;
    }

    public void HideContent()
    {
        for (int i = 0; i < contentSize; i++)
        {
            content[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Drops references only and destroys nothing, so entries must be hidden before this runs.
    /// </summary>
    public void ClearContent()
    {
        for (int i = 0;i < contentSize; i++)
        {
            content[i] = null;
        }
        content = null;
        contentSize = 0;
    }
}
