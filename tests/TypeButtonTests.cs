using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TypeButtonTests
{
    [Fact]
    public void InitWiresTheActionToTheClick()
    {
        TypeButton typeButton = new GameObject().AddComponent<TypeButton>();
        typeButton.typeButton = new GameObject().AddComponent<Button>();
        int clicks = 0;

        typeButton.Init(() => clicks++);
        typeButton.typeButton.onClick.Invoke();

        Assert.Equal(1, clicks);
        Assert.NotNull(typeButton.typeButton.GetComponent<DMGRelationContent>());
    }

    [Fact]
    public void InitWithoutAButtonWiresNothing()
    {
        TypeButton typeButton = new GameObject().AddComponent<TypeButton>();

        Assert.Null(Record.Exception(() => typeButton.Init(() => { })));
    }
}
