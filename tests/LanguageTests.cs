/*
 * Checks localization. It covers which language a fresh start picks from the system LANG and any
 * saved choice, how SlText labels follow Sl.ChangeLanguage, and how SlLanguage lookups handle
 * missing keys and format arguments. StartWith sets LANG and an invariant UI culture, runs
 * CloudSaveTests.OnNewApp on a data folder, and reads Sl.CurrentLanguage.Id through reflection on
 * what OnNewApp passes in. It restores both settings in finally, even when the start throws.
 */
using System;
using System.Globalization;
using System.IO;
using SimpleLocalization.Components;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    private static string StartWith(string folder, string lang)
    {
        string oldLang = Environment.GetEnvironmentVariable("LANG");
        CultureInfo oldCulture = CultureInfo.CurrentUICulture;
        try
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            // The invariant UI culture keeps the machine running the test from deciding the
            // language, so LANG and the folder's data decide it.
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            return CloudSaveTests.OnNewApp(folder, game =>
            {
                object language = game.GetType("SimpleLocalization.Models.Sl").GetProperty("CurrentLanguage").GetValue(null);
                return language.GetType().GetProperty("Id").GetValue(language);
            });
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", oldLang);
            CultureInfo.CurrentUICulture = oldCulture;
        }
    }

    [Fact]
    public void FirstStartTakesTheSystemLanguageThenTheSavedChoice()
    {
        string russian = Path.Combine(Setup.DataPath, "russian");
        // The russian folder gives ru whatever LANG says, the english folder gives en, and the
        // ukrainian folder with a Ukrainian LANG also gives ru.
        Assert.Equal("ru", StartWith(russian, "ru_RU.UTF-8"));
        Assert.Equal("ru", StartWith(russian, "en_US.UTF-8"));
        Assert.Equal("en", StartWith(Path.Combine(Setup.DataPath, "english"), "en_US.UTF-8"));
        Assert.Equal("ru", StartWith(Path.Combine(Setup.DataPath, "ukrainian"), "uk_UA.UTF-8"));
    }

    [Fact]
    public void ChangeLanguageRewritesLiveTexts()
    {
        Setup.Engine();
        Sl.ChangeLanguage("en");
        Text text = null;
        Host.Build(() =>
        {
            GameObject label = new GameObject("Label");
            // The label's key is set through the private field, and the live Text it drives is
            // kept for the checks that follow.
            Host.SetField(label.AddComponent<SlText>(), "_localizationKey", "PLAY");
            text = label.GetComponent<Text>();
        });
        Assert.Equal("PLAY", text.text);
        Sl.ChangeLanguage("ru");
        Assert.Equal("ИГРАТЬ", text.text);
        Sl.ChangeLanguage("en");
        Assert.Equal("PLAY", text.text);
        // Once the label is destroyed and a step has passed, later language changes leave its last
        // text alone.
        UnityEngine.Object.Destroy(text.gameObject);
        Host.Step();
        Sl.ChangeLanguage("ru");
        Assert.Equal("PLAY", text.text);
        // An unknown id leaves the current language as it was.
        Sl.ChangeLanguage("xx");
        Assert.Equal("ru", Sl.CurrentLanguage.Id);
        Sl.ChangeLanguage("en");
    }

    [Fact]
    public void MissingKeysStayAndNumbersAreFormatted()
    {
        SlLanguage language = new SlLanguage("t", "Test");
        language.SetValue("Left", "{0} left");
        Assert.Equal("3 left", language.GetValue("Left", 3));
        // A missing key comes back as written but still formatted with its arguments, and a null
        // key gives null. Sl.GetValue takes a language id first, and an unknown id returns the key
        // itself.
        Assert.Equal("No such key", language.GetValue("No such key"));
        Assert.Equal("Lost 5", language.GetValue("Lost {0}", 5));
        Assert.Null(language.GetValue(null));
        Assert.Equal("PLAY", Sl.GetValue("xx", "PLAY"));
        Assert.Equal("ИГРАТЬ", Sl.GetValue("ru", "PLAY"));
    }
}
