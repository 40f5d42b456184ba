/*
 * Checks the name generator: first and last names come from lists picked by gender and race
 * toggles, and one toggle in each of those groups always stays on. Toggle choices carry over from
 * one command to the next.
 */
using Xunit;

public class NameGeneratorTests
{
    [Fact]
    public void GenerateNameTakesFirstAndLastNameFromTheChosenGenderAndRace()
    {
        // The default male and modern choice gives these lists; Female then Elvish later gives the
        // female elvish ones.
        Assert.Matches("Name: (John|Mark) (Smith|Jones)\n", Play.Start("GameController OpenTool 1", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Mary|Anne) (Smith|Jones)\n", Play.Run("toggle FemaleToggle", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Arwen|Galadriel) (Moonwhisper|Starbreeze)\n", Play.Run("toggle ElvishToggle", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Dis|Hilda) (Ironfist|Stonebeard)\n", Play.Run("toggle DwarvishToggle", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Gimli|Thorin) (Ironfist|Stonebeard)\n", Play.Run("toggle MaleToggle", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Grok|Thrall) (Skullsplitter|Bloodfang)\n", Play.Run("toggle OrcishToggle", "NameGenerator GenerateName"));
        Assert.Matches("Name: (Elrond|Legolas) (Moonwhisper|Starbreeze)\n", Play.Run("toggle ElvishToggle", "NameGenerator GenerateName"));
    }

    [Fact]
    public void OneGenderAndOneRaceToggleStayOn()
    {
        Play.Start("GameController OpenTool 1");

        Assert.Equal("MaleToggle: off\nFemaleToggle: on\n", Play.Run("toggle FemaleToggle"));
        // Toggling the one already on prints nothing: it stays on.
        Assert.Equal("", Play.Run("toggle FemaleToggle"));
        Assert.Equal("MaleToggle: on\nFemaleToggle: off\n", Play.Run("toggle MaleToggle"));
        Assert.Equal("", Play.Run("toggle MaleToggle"));

        // Race toggles form their own group, so Dwarvish turns Modern off and leaves the gender
        // alone.
        Assert.Equal("ModernToggle: off\nDwarvishToggle: on\n", Play.Run("toggle DwarvishToggle"));
        Assert.Equal("", Play.Run("toggle DwarvishToggle"));
        Assert.Equal("ModernToggle: on\nDwarvishToggle: off\n", Play.Run("toggle ModernToggle"));
    }
}
