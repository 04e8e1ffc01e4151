/*
 * Checks the title screen end to end by feeding typed commands through Run and asserting on the
 * timed output lines, the loaded scene, PlayerPrefs values and scene objects. Each test starts
 * with Run.Start, which resets the host and marks the given store products as owned. It may then
 * continue with Run.Then and keep reading the same lines list. Most timing checks subtract two At
 * results and compare to three decimals. Buy, restore and banner actions need a hold past three
 * seconds, and a shorter hold hides the countdown object without acting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void StartKeepsLocksOfModesNotBoughtAndAsksTheStore () {
		// No product is passed, so every mode except the first stays locked; only i01 gets its
		// idle animation and all three lock objects still exist.
		List<string> lines = Run.Start("wait 0.1");
		Assert.True(lines.Has("log can make payments: True"));
		Assert.True(lines.Has("i01 anim selectIcon_idle"));
		Assert.False(lines.Has("i02 anim selectIcon_idle"));
		Assert.True(GameObject.Find("iconLock1") && GameObject.Find("iconLock2") && GameObject.Find("iconLock3"));
		Run.Then("press select01\nwait 1.3");
		Assert.Equal("Pbasic", Application.loadedLevelName);
		Assert.True(GameObject.Find("Flurry"));
	}

	[Fact]
	public void Select01FlashesIconOneAndLoadsBasic () {
		List<string> lines = Run.Start("press select01\nwait 1.1");
		// The flash animation marks the press time, and the sound, analytics and icon animation
		// must share that exact timestamp.
		double pressed = lines.At("flash anim flash");
		Assert.Equal(pressed, lines.At("sound play"));
		Assert.Equal(pressed, lines.At("analytics Pbasic"));
		Assert.Equal(pressed, lines.At("i01 anim selectIcon_play"));
		Assert.Equal(GameObject.Find("i01").transform.position, GameObject.Find("flash").transform.position);
		Run.Then("wait 0.2");
		// The scene load comes 1.2 seconds after the press, so the first 1.1 second wait alone is
		// not enough and the extra 0.2 is needed to see it.
		Assert.Equal(1.2, lines.At("scene Pbasic") - pressed, 3);
	}

	[Fact]
	public void SelectOfModeNotBoughtOpensItsPopup () {
		List<string> lines = Run.Start("press select03\nwait 0.3");
		double pressed = lines.At("i03 anim selectIcon_push");
		Assert.Equal(pressed, lines.At("sound click"));
		// Each of these popup events follows the push by 0.2 seconds, the same delay before the
		// popup appears.
		foreach (string shown in new string[] { "bgmDefault audio stop", "bgmMonster audio play", "analytics pUp_Pmonster", "show but03", "show buyRoot" })
			Assert.Equal(0.2, lines.At(shown) - pressed, 3);
		// Opening the popup of a locked mode stores tempPurchase as 1 and does not load that
		// mode's scene.
		Assert.Equal(1, PlayerPrefs.GetInt("tempPurchase"));
		Assert.False(lines.Has("scene Pmonster"));
	}

	[Fact]
	public void PopupOfflineClosesAgainAndShowsTheErrorBox () {
		List<string> lines = Run.Start("network off\npress select02\nwait 0.5");
		double opened = lines.At("show but02");
		// With the network off, the popup is hidden again 0.2 seconds after it was shown, and the
		// error box and default music follow from that time on.
		Assert.Equal(0.2, lines.At("hide but02") - opened, 3);
		Assert.True(lines.Has("bgmDefault audio play", opened));
		Assert.True(lines.Has("show conError", opened));
		Run.Then("press errorClose");
		Assert.True(lines.Has("hide conError"));
	}

	[Fact]
	public void BuyThatTheStoreRefusesKeepsTheModeLocked () {
		List<string> lines = Run.Start("press select04\nwait 0.3\nhold butBuy 1");
		// After one second of holding, the countdown object has moved from y -2 up by 1.4; the
		// restore countdown in RestoreUnlocksOnlyTheOwnedModes starts at -3 and moves by 1.2
		// instead.
		Assert.Equal(-2 + 1.4f, GameObject.Find("threeSecObj").transform.position.y);
		// The two holds add up to 3.1 seconds, past the three-second threshold, so the buy goes to
		// the store, which refuses p02_hide because it was not marked bought.
		Run.Then("hold butBuy 2.1\nwait 0.1");
		double bought = lines.At("hide buyRoot");
		Assert.True(lines.Has("hide threeSecObj", bought));
		Assert.True(lines.Has("bgmDefault audio play", bought));
		Assert.True(lines.Has("sound click", bought));
		Assert.True(lines.Has("log purchase refused: p02_hide", bought));
		Assert.Equal(0, PlayerPrefs.GetInt("purchase4"));
		Assert.True(GameObject.Find("iconLock3"));
	}

	[Fact]
	public void BoughtModeUnlocksAndItsSelectLoadsIt () {
		List<string> lines = Run.Start("press select02\nwait 0.3\nhold butBuy 3.1\nwait 0.1", "p02_shape");
		// Searching from 0.1 skips any Title scene line before that time, so a match means the
		// title was loaded again after the purchase; At returns -1 when there is none, hence the
		// check for a positive time.
		double bought = lines.At("scene Title", 0.1);
		Assert.True(bought > 0);
		Assert.Equal(1, PlayerPrefs.GetInt("purchase2"));
		// Buying p02_shape for select02 removes iconLock1, so lock numbers here are one lower than
		// the select numbers.
		Assert.True(lines.Has("hide iconLock1", bought));
		Assert.True(lines.Has("i02 anim selectIcon_idle", bought));
		Run.Then("press select02\nwait 1.3");
		Assert.True(lines.Has("flash anim flash", bought));
		Assert.Equal("Pshape", Application.loadedLevelName);
	}

	[Fact]
	public void HoldUnderThreeSecondsBuysNothing () {
		// Two separate 2.5 second holds never reach three seconds in a single hold, so nothing is
		// bought even though the product is owned at the store.
		List<string> lines = Run.Start("press select02\nwait 0.3\nhold butBuy 2.5\nwait 0.1\nhold butBuy 2.5\nwait 0.1", "p02_shape");
		Assert.True(lines.Has("hide threeSecObj"));
		Assert.False(lines.Has("log *************BUY ITEM******************"));
		Assert.Equal(0, PlayerPrefs.GetInt("purchase2"));
	}

	[Fact]
	public void BuyOrRestoreOfflineShowsTheErrorBox () {
		foreach (string hold in new string[] { "butBuy", "butRestore" }) {
			// The network goes off after the popup opens, so the failure comes from the buy or
			// restore hold and not from opening the popup.
			List<string> lines = Run.Start("press select02\nwait 0.3\nnetwork off\nhold " + hold + " 3.1", "p02_shape");
			Assert.True(lines.Has("show conError"));
			Assert.True(lines.Has("hide buyRoot"));
			Assert.Equal(0, PlayerPrefs.GetInt("purchase2"));
		}
	}

	[Fact]
	public void RestoreUnlocksOnlyTheOwnedModes () {
		// First run owns nothing, so a completed restore only closes the popup and never reloads
		// the title.
		List<string> lines = Run.Start("press select02\nwait 0.3\nhold butRestore 1");
		Assert.Equal(-3 + 1.2f, GameObject.Find("threeSecObj").transform.position.y);
		Run.Then("hold butRestore 2.1");
		Assert.True(lines.Has("hide buyRoot"));
		Assert.False(lines.Has("scene Title", 0.1));

		lines = Run.Start("press select02\nwait 0.3\nhold butRestore 3.1\nwait 0.1", "p02_hide");
		// Owning p02_hide sets only purchase4 to 1 and leaves purchase2 and purchase3 at 0.
		Assert.Equal(new int[] { 0, 0, 1 }, new int[] { PlayerPrefs.GetInt("purchase2"), PlayerPrefs.GetInt("purchase3"), PlayerPrefs.GetInt("purchase4") });
		Assert.True(lines.Has("hide iconLock3", lines.At("scene Title", 0.1)));
	}

	[Fact]
	public void ClosingThePopupBringsTheDefaultMusicBack () {
		List<string> lines = Run.Start("press select02\nwait 0.3\npress pressBut");
		double closed = lines.At("hide but02");
		Assert.True(lines.Has("hide buyRoot", closed));
		Assert.True(lines.Has("bgmShape audio stop", closed));
		Assert.True(lines.Has("bgmDefault audio play", closed));
	}

	[Fact]
	public void BannerHeldOverThreeSecondsOpensTheLinks () {
		// With English set, opening the links also destroys icon7; the second run without a
		// language change keeps it.
		List<string> lines = Run.Start("language English\nhold vellerixBut 3.1");
		double opened = lines.At("show linkPU");
		Assert.True(lines.Has("show threeSecObj2"));
		Assert.Equal(opened, lines.At("analytics bannerOpen"));
		Assert.Equal(opened, lines.At("sound click"));
		Assert.Equal(opened, lines.At("destroy icon7"));
		Run.Then("press linkClose");
		Assert.True(lines.Has("hide linkPU"));

		lines = Run.Start("hold vellerixBut 3.1");
		Assert.True(lines.Has("show linkPU"));
		Assert.False(lines.Has("destroy icon7"));

		// A 2.5 second hold hides the second countdown object and leaves the link popup closed.
		lines = Run.Start("hold vellerixBut 2.5\nwait 0.1");
		Assert.True(lines.Has("hide threeSecObj2"));
		Assert.False(lines.Has("show linkPU"));
	}

	[Fact]
	public void LinkOpensItsStorePage () {
		List<string> lines = Run.Start("hold vellerixBut 3.1\npress link3\nwait 0.4");
		double pressed = lines.At("icon3 anim selectIcon_push");
		Assert.Equal(pressed, lines.At("sound click", pressed));
		Assert.Equal(pressed, lines.At("analytics linkDoko"));
		// The store page opens 0.3 seconds after the link icon is pressed, while the click sound
		// and analytics come at the press itself.
		Assert.Equal(0.3, lines.At("open https://play.google.com/store/apps/details?id=com.Solvotor.dokokana") - pressed, 3);
	}

	[Fact]
	public void EscapeQuits () {
		List<string> lines = Run.Start("wait 0.1\nkey escape 1\nwait 1");
		// Holding escape for a second must log exactly one quit line, and the host must record the
		// quit.
		Assert.Single(lines.FindAll(line => line.EndsWith(" quit")));
		Assert.True(Host.quit);
	}

	[Fact]
	public void PsgTabOpensTheWebViewAndGameTabClosesIt () {
		// The tap at 270,96 hits the tab that opens the web view; the later tap at 810,96 hits the
		// game tab, which closes the web view and restores the play button and icon idle
		// animation.
		List<string> lines = Run.Start("tap 270 96");
		Assert.True(lines.Has("hide PlayButton"));
		Assert.True(lines.Has("show PSG_active"));
		Assert.True(lines.Has("hide game_active"));
		Assert.True(lines.Has("webview show http://jp.promo-site.example/android_webview.html?utm_source=Inaiinaibaa&utm_medium=KIDS&utm_campaign=Android at 0,0 size 1080x844"));
		Run.Then("tap 810 96");
		double back = lines.At("webview close");
		Assert.True(lines.Has("show PlayButton", back));
		Assert.True(lines.Has("show game_active", back));
		Assert.True(lines.Has("hide PSG_active", back));
		Assert.True(lines.Has("i01 anim selectIcon_idle", back));
	}

	[Fact]
	public void WebViewPageAndHeightFollowLanguageAndDensity () {
		// Run.Start is not used because it calls Host.Reset, which would come after dpi is set
		// here and undo it.
		Host.Reset();
		Host.dpi = 240;
		List<string> lines = Run.Then("language English\ntap 270 96\ntap 540 960");
		// At dpi 240 the web view is 1080x1689, against 1080x844 at the default density in the
		// previous test, and English picks a different page.
		Assert.Single(lines.FindAll(line => line.Contains("webview show http://jp.promo-site.example/android_webview_localize_en.html at 0,0 size 1080x1689")));
		// The second tap at 540,960 lands while the web view is open and must not trigger the tab
		// actions again.
		Assert.Single(lines.FindAll(line => line.Contains("hide PlayButton")));
	}

	[Fact]
	public void OfflineNoticesShowForTheLanguageAndHideOnline () {
		// Offline, only the Japanese notice shows by default, and the tap on the web view tab does
		// nothing.
		List<string> lines = Run.Start("network off\nwait 0.1\ntap 270 96");
		Assert.True(lines.Has("show no_network_jp"));
		Assert.False(lines.Has("show no_network_en"));
		Assert.False(lines.Has("hide PlayButton"));

		lines = Run.Start("language English\nnetwork off\nwait 0.1\nnetwork on\nwait 0.1");
		// Going back online hides both notices from that time on.
		double online = lines.At("hide no_network_jp");
		Assert.True(lines.Has("show no_network_en"));
		Assert.True(lines.Has("hide no_network_en", online));
	}

	[Fact]
	public void LanguageSwapsSetEnglishArtAndKeepJapanese () {
		string[] english = { "titleLogo sprite titleLogo_en", "hukidashi_01 sprite hukidashi_en", "PSG_icon sprite PSG_icon_en", "PSG_nagaoshi sprite PSG_nagaoshi_en", "nagaoshi sprite nagaoshi_en",
			"background material background_en", "buyBoard texture buyBoard_en", "linkBoard material linkBoard_en", "errorBoard texture errorBoard_en" };
		List<string> lines = Run.Start("language English\nwait 0.1");
		foreach (string set in english) Assert.True(lines.Has(set), set);
		// PSG_icon must get its own English sprite and not the nagaoshi one.
		Assert.False(lines.Has("PSG_icon sprite PSG_nagaoshi_en"));

		// Without a language command none of the English assets are set, and nagaoshi gets its
		// Japanese sprite.
		lines = Run.Start("wait 0.1");
		foreach (string set in english) Assert.False(lines.Has(set), set);
		Assert.True(lines.Has("nagaoshi sprite nagaoshi_jp"));
	}
}
