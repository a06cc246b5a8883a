/*
 * Walks the start menu: the volume slider appears only after clicking Image, the instruction pages
 * open on Page1 without a Left arrow, and StartBtn plays ClickStart and loads ChoosingMagic.
 */
using UnityEngine;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void SoundSliderInstructionPagesAndStart()
    {
        Play.Boot();
        Assert.Null(Play.Find("Slider"));
        Play.Do("click Image", "slide Slider 0.3");
        Assert.Contains("music: UnderTheMoon, volume 0.3", Example.Host.Screen());

        Play.Do("click InstructionBtn");
        Assert.NotNull(Play.Find("Page1"));
        Assert.Null(Play.Find("Left"));
        Play.Do("click Right");
        Assert.Null(Play.Find("Page1"));
        Assert.NotNull(Play.Find("Page2"));

        Play.Do("click StartBtn");
        Assert.Contains("sound: ClickStart", Example.Host.Screen());
        Assert.Equal("ChoosingMagic", Play.Scene);
    }
}
