using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ScreenTests
{
    /// <summary>
    /// Nine names: "ButtonItem" for index 0, then "ButtonItem1" to "ButtonItem8".
    /// </summary>
    static readonly string[] ItemButtons = Enumerable.Range(0, 9).Select(i => i == 0 ? "ButtonItem" : "ButtonItem" + i).ToArray();

    [Fact]
    public void AnItemShowsItsTextAndButtonBuyAsksTheStoreAndBackGoesToTheWorldMap()
    {
        Scene();
        var shop = Get<UIShop>("UIShop");
        // Button3 selects the item shown by ButtonItem3. Buying it asks billing for item 4, so
        // button n maps to store id n + 1.
        shop.Button3();
        Assert.Equal("This item allow you to unlock your next stage.", Get<Text>("textChiTiet").text);
        Assert.Equal(new[] { "ButtonItem3" }, ItemButtons.Where(b => Level.Find(b).activeSelf));
        Assert.Contains("Billing: item 4 unpaid", Said(shop.ButtonBuy));
        // An unpaid purchase leaves key "4" at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("4"));
        Assert.Contains("LoadLevel: World map", Said(shop.ButtonBack));
    }

    [Fact]
    public void BuyBuysTheSelectedItemAloneWhenPaidAndNothingWithNoSelection()
    {
        Scene();
        var shop = Get<UIShop>("UIShop");
        // PlayerPrefs is a static dictionary that outlives each test. The finally block therefore
        // turns paying off and resets keys 1 to 9, even when an assertion fails.
        Billing.PayInTests(true);
        try
        {
            // With nothing selected, ButtonBuy prints nothing about billing.
            Assert.DoesNotContain("Billing", Said(shop.ButtonBuy));
            shop.Button5();
            shop.ButtonBuy();
            // Button5 maps to id 6, so of keys 1 to 9 only "6" becomes 1.
            Assert.Equal(Enumerable.Range(1, 9).Select(id => id == 6 ? 1 : 0), Enumerable.Range(1, 9).Select(id => PlayerPrefs.GetInt(id.ToString())));
        }
        finally
        {
            Billing.PayInTests(false);
            Enumerable.Range(1, 9).ToList().ForEach(id => PlayerPrefs.SetInt(id.ToString(), 0));
        }
    }

    [Fact]
    public void TimeOutShowsWhenAskedAndOkClicksThenGoesToTheWorldMapAfterAMoment()
    {
        Scene();
        var popup = Get<UITimeOut>("UITimeOut");
        // After one frame, every part of the popup is hidden. Showing it also needs a frame before
        // all parts read as visible.
        Frames.Run(1);
        Assert.DoesNotContain(true, Parts("UITimeOut"));
        popup.SetActiveUITimeOut(true);
        Frames.Run(1);
        Assert.DoesNotContain(false, Parts("UITimeOut"));
        // The click sound plays at once. LoadLevel has not come after 15 frames but has come by
        // 21, so the move to the world map is delayed.
        var soon = Said(() => { popup.PressButtonOK(); Wait(0.25f); });
        Assert.Contains("Play: ClickSound", soon);
        Assert.DoesNotContain("LoadLevel", soon);
        Assert.Contains("LoadLevel: World map", Said(() => Wait(0.1f)));
    }

    [Fact]
    public void TimeOutAskedToHideStaysHidden()
    {
        Scene();
        Get<UITimeOut>("UITimeOut").SetActiveUITimeOut(false);
        // Two frames after being asked to hide, no part has come back.
        Frames.Run(2);
        Assert.DoesNotContain(true, Parts("UITimeOut"));
    }

    /// <summary>
    /// The current page is the name of the sprite on the "tut" Image.
    /// </summary>
    static string Page() => Get<Image>("tut").sprite.name;

    [Fact]
    public void HelpShowsPagesToStepThroughAndOkClosesItAndResumesPlay()
    {
        Scene();
        var tutorial = Get<UITutorial>("UITutorial");
        Frames.Run(1);
        tutorial.SetHelpTutorial(true);
        Assert.True(new[] { "PointBar", "ButtonBack", "ButtonForward" }.All(p => Level.Find(p).activeSelf));
        tutorial.SetSpriteTutorial(2);
        // A page set by SetSpriteTutorial or the back button shows only after a frame runs.
        Frames.Run(1);
        Assert.Equal("sprite2", Page());
        tutorial.UIButtonBack();
        Frames.Run(1);
        Assert.Equal("sprite1", Page());
        UIManager.Instance.pauseGame = true;
        // OK hides every tutorial part and sets pauseGame back to false.
        tutorial.UIButtonOK();
        Assert.DoesNotContain(true, Parts("UITutorial"));
        Assert.False(UIManager.Instance.pauseGame);
    }

    [Fact]
    public void TutorialModeHasNoPageBarAndTheBannerShowsUnlessNoAds()
    {
        Scene();
        var tutorial = Get<UITutorial>("UITutorial");
        Frames.Run(1);
        // The banner is hidden first, so it showing afterwards proves SetActiveTutirial showed it.
        Advertisements.Instance.HideBanner();
        tutorial.SetActiveTutirial(true);
        Assert.False(new[] { "PointBar", "ButtonBack", "ButtonForward" }.Any(p => Level.Find(p).activeSelf));
        Assert.True(PersistentSingleton<GameManager>.Instance.TutorialActive);
        Assert.True(Advertisements.Instance.BannerShowing);
        Advertisements.Instance.HideBanner();
        // With NoAds at 1 the help screen leaves the banner hidden. The key is reset to 0 before
        // asserting, since PlayerPrefs persists.
        PlayerPrefs.SetInt("NoAds", 1);
        tutorial.SetHelpTutorial(true);
        PlayerPrefs.SetInt("NoAds", 0);
        Assert.False(Advertisements.Instance.BannerShowing);
    }

    [Fact]
    public void APageOutOfRangeKeepsThePageShown()
    {
        Scene();
        var tutorial = Get<UITutorial>("UITutorial");
        tutorial.SetHelpTutorial(true);
        tutorial.SetSpriteTutorial(1);
        Frames.Run(1);
        foreach (var page in new[] { -1, 3 })
        {
            // Both -1 and 3 leave sprite1 shown, so out-of-range pages are ignored.
            tutorial.SetSpriteTutorial(page);
            Frames.Run(1);
            Assert.Equal("sprite1", Page());
        }
    }

    [Fact]
    public void BackAndForwardStopAtTheFirstAndLastPage()
    {
        Scene();
        var tutorial = Get<UITutorial>("UITutorial");
        tutorial.SetHelpTutorial(true);
        // Back on the opening page stays put, so one Forward lands on sprite1. At page 2 Forward
        // stays put, and Back then gives sprite1.
        tutorial.UIButtonBack();
        tutorial.UIButtonForward();
        Frames.Run(1);
        Assert.Equal("sprite1", Page());
        tutorial.SetSpriteTutorial(2);
        tutorial.UIButtonForward();
        tutorial.UIButtonBack();
        Frames.Run(1);
        Assert.Equal("sprite1", Page());
    }

    [Fact]
    public void OkResumesPlayAndHidesTheBannerOnlyAwayFromTheMenuAndWorldMap()
    {
        Scene();
        var tutorial = Get<UITutorial>("UITutorial");
        var hud = UIManager.Instance;
        Frames.Run(1);
        hud.ButtonPause.SetActive(false);
        hud.ButtonTutorial.SetActive(false);
        tutorial.SetActiveTutirial(true);
        hud.atWorldMap = true;
        // At the world map, OK keeps the banner showing. It also clears TutorialActive and
        // reactivates the pause and tutorial buttons hidden above.
        tutorial.UIButtonOK();
        Assert.True(Advertisements.Instance.BannerShowing);
        Assert.DoesNotContain(true, Parts("UITutorial"));
        Assert.False(PersistentSingleton<GameManager>.Instance.TutorialActive);
        Assert.True(hud.ButtonPause.activeSelf && hud.ButtonTutorial.activeSelf);
        (hud.atWorldMap, hud.atMenu) = (false, true);
        // At the menu, OK also keeps the banner showing. Only away from both does the next OK hide
        // it.
        tutorial.UIButtonOK();
        Assert.True(Advertisements.Instance.BannerShowing);
        hud.atMenu = false;
        tutorial.UIButtonOK();
        Assert.False(Advertisements.Instance.BannerShowing);
    }

    [Fact]
    public void LevelUpdateShowsWhenAskedAndOkHidesEveryPart()
    {
        Scene();
        var notice = Get<UIUpdateLevel>("UIUpdateLevel");
        Frames.Run(1);
        Assert.DoesNotContain(true, Parts("UIUpdateLevel"));
        notice.SetActiveUIUpdateLevel(true);
        // Unlike the time-out popup, showing and hiding take effect with no frame run between the
        // calls.
        Assert.DoesNotContain(false, Parts("UIUpdateLevel"));
        notice.PressButtonOK();
        Assert.DoesNotContain(true, Parts("UIUpdateLevel"));
    }
}
