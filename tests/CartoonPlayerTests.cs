/*
 * Plays a cartoon sequence where clicks step through pages and their dialog lines, earlier pages
 * fade out, and a click after the last page loads the scene named in _nextScene. Menu is
 * registered as a lone object so the load can be checked by name.
 */
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CartoonPlayerTests
{
    [Fact]
    public void ClicksTurnThePagesAfterTheTextAndThenLoadTheNextScene()
    {
        Setup.Engine();
        Sl.ChangeLanguage("en");
        Host.RegisterScene("Menu", () => new GameObject("Menu"));
        CartoonPlayer player = null;
        Text text = null;
        GameObject[] cartoons = new GameObject[3];
        Host.Build(() =>
        {
            player = new GameObject("Cartoons").AddComponent<CartoonPlayer>();
            for (int i = 0; i < cartoons.Length; i++)
            {
                cartoons[i] = new GameObject("Cartoon " + i);
                cartoons[i].transform.SetParent(player.transform, false);
                new GameObject("Picture").AddComponent<Animator>().transform.SetParent(cartoons[i].transform, false);
                cartoons[i].SetActive(false);
            }
            text = new GameObject("Text").AddComponent<Text>();
            Host.SetField(player, "_dialog", new GameObject("Dialog"));
            Host.SetField(player, "_dialogText", text);
            Host.SetField(player, "_dialogKey", "start dialog");
            Host.SetField(player, "_nextScene", "Menu");
        });
        // The first step shows cartoon 0; a click right after it appears leaves the index at 0,
        // and a second later the line for key "start dialog 0" is shown.
        Host.Step();
        Assert.True(cartoons[0].activeSelf);
        Host.Click();
        Host.Step();
        Assert.Equal(0, player.Index);
        Host.Run(1);
        Assert.Equal(Sl.GetValue("start dialog 0"), text.text);
        Host.Click();
        Host.Step();
        Assert.Equal(1, player.Index);
        Assert.True(cartoons[1].activeSelf);
        Host.Run(1);
        Host.Click();
        Host.Step();
        // Turning to page 2 sets Hide on page 0's picture animator; two seconds later pages 0 and
        // 1 are inactive and the line is that of key "start dialog 2".
        Assert.Equal(2, player.Index);
        Assert.True(cartoons[0].transform.GetChild(0).GetComponent<Animator>().GetBool("Hide"));
        Host.Run(2);
        Assert.False(cartoons[0].activeSelf);
        Assert.False(cartoons[1].activeSelf);
        Assert.True(cartoons[2].activeSelf);
        Assert.Equal(Sl.GetValue("start dialog 2"), text.text);
        Host.Click();
        Host.Step();
        Assert.Equal("Menu", Host.SceneName);
    }
}
