/*
 * Plays the intro scene: its button shows the PC and starts the hacker animation, the PC panels
 * fade in, and roughly three seconds later the game scene replaces the intro with zero gold.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
    [Fact]
    public void IntroButtonShowsThePcFadesItsPanelsInAndLoadsTheGameAfterThreeSeconds()
    {
        SceneManager.LoadScene("Intro");
        Engine.Frame();
        Assert.False(Shown("PC"));

        Tap("IntroButton");
        Assert.True(Shown("PC"));
        Assert.True(Shown("LoadingIcon"));
        Assert.True(Get<Animator>("IntroHacker").GetBool("Play"));
        Run(1.5);
        Assert.All(new[] { "PCPanel1", "PCPanel2", "PCPanel3" }, panel => Assert.True(Get<Image>(panel).color.a > 0.8f));
        // At 1.5 seconds the game scene must not be loaded yet; by 3.2 seconds the intro must be
        // gone.
        Assert.Null(GameObject.Find("GameManager"));

        Run(1.7);
        Assert.Null(GameObject.Find("Intro"));
        Assert.Equal("$0", TextOf("GoldText"));
    }
}
