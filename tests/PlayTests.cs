/*
 * Drives the example's host with text commands and checks the timed lines it writes, in seconds of
 * frame time and to three decimal places. The checks cover the gaps between a scene's first
 * camera01 clip, or a tap, and the sounds, shows, materials and clips that follow. They also cover
 * which voices the language picks, where material and part indexes wrap, and how the home button
 * and escape lead back to Title. Each test takes its list from basic, Run.Start or Run.Into, then
 * goes on reading it after further Run.Then commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Program.Run applies the language setting before Title loads, because Title starts with the
	/// first command that is not a setting; then select01 is pressed and 1.3 s, or 78 frames, run.
	/// </summary>
	static List<string> basic (string language) {
		return Run.Start("language " + language + "\npress select01\nwait 1.3");
	}

	[Fact]
	public void BasicIntroThenTapRevealsAndGoesOn () {
		List<string> lines = basic("Japanese");
		double intro = lines.At("Main Camera anim camera01");
		Run.Then("wait 1.0\npress pressBut\nwait 1");
		Assert.Equal(0.5, lines.At("show textInaiA") - intro, 3);
		Assert.Equal(0.5, lines.At("sound soundInai") - intro, 3);
		Assert.Equal(1.0, lines.At("show textInaiB") - intro, 3);
		Assert.Equal(1.5, lines.At("finger anim finger_appear") - intro, 3);
		// A coroutine wait ends on the first frame at or past its time, so the finger clip may
		// come up to one 1/60 s step after 1.74 s.
		Assert.InRange(lines.At("finger anim finger") - intro, 1.74, 1.74 + Host.step);
		Assert.False(lines.Has("analytics clickAll"));

		Run.Then("press pressBut\nwait 2.9");
		double tap = lines.At("analytics clickAll");
		foreach (string shown in new string[] { "analytics clickBasic", "picture material monster01", "Main Camera anim camera02", "show textBa", "sound soundBa", "sound soundEffect", "hide textInaiA", "hide textInaiB" })
			Assert.Equal(tap, lines.At(shown, tap));
		// What the tap started is undone 2.8 s later, on the same frame as the next material.
		Assert.Equal(2.8, lines.At("hide textBa", tap) - tap, 3);
		Assert.Equal(2.8, lines.At("picture material monster02") - tap, 3);
		Assert.Equal(2.8, lines.At("Main Camera anim camera01", tap) - tap, 3);
	}

	[Fact]
	public void BasicVoicesFollowTheLanguageAndMaterialsWrapAfter23 () {
		List<string> lines = basic("English");
		// Each cycle is 1.8 + 2.8 = 4.6 s and moves the material twice, once on the tap and once
		// on the reset: cycle 1 gives monster01 and monster02, and cycle 12 gives monster23 and
		// then wraps to monster00.
		for (int cycle = 0; cycle < 12; cycle++) Run.Then("wait 1.8\npress pressBut\nwait 2.8");
		Assert.True(lines.Has("sound soundPeeka"));
		Assert.True(lines.Has("sound soundBoo"));
		Assert.False(lines.Has("sound soundInai"));
		double last = lines.At("picture material monster23");
		Assert.True(last > 0);
		Assert.Equal(2.8, lines.At("picture material monster00", last) - last, 3);
	}

	[Fact]
	public void ShapeShowsEachPartWithItsSoundAndAnimatesTheBackground () {
		List<string> lines = Run.Into("select02", "p02_shape", "Japanese");
		double intro = lines.At("Main Camera anim camera01");
		// part00 stays shown in the intro while the others hide; the first tap shows part01 with
		// monster01, so part and material move together.
		Assert.True(lines.Has("hide part01") && lines.Has("hide part19"));
		Assert.False(lines.Has("hide part00"));
		Run.Then("wait 1.8\npress pressBut\nwait 2.9");
		Assert.Equal(0.5, lines.At("sound soundInai") - intro, 3);
		Assert.Equal(1.5, lines.At("finger anim finger_appear") - intro, 3);
		double tap = lines.At("show part01");
		foreach (string shown in new string[] { "picture material monster01", "PictureRoot anim bgAnimate", "Main Camera anim camera02", "sound soundBa", "sound seAudio01" })
			Assert.Equal(tap, lines.At(shown, tap));
		Assert.Equal(2.8, lines.At("hide part01", tap) - tap, 3);
		Assert.Equal(2.8, lines.At("PictureRoot anim stop", tap) - tap, 3);
		Assert.Equal(2.8, lines.At("picture material monster02", tap) - tap, 3);
	}

	[Fact]
	public void MonsterGoesWithoutPictureRootAndWrapsAfter19 () {
		List<string> lines = Run.Into("select03", "p02_monster", "English");
		// Ten cycles take the 20 materials round once: cycle 10 shows monster19 and wraps to
		// monster00 on its reset.
		for (int cycle = 0; cycle < 10; cycle++) Run.Then("wait 1.8\npress pressBut\nwait 2.8");
		Assert.True(lines.Has("sound soundBoo"));
		Assert.True(lines.Has("sound seAudio19"));
		// Host writes an exception line for each script fault, so this also shows that no script
		// threw without a PictureRoot.
		Assert.False(lines.Exists(line => line.Contains("PictureRoot") || line.Contains("exception")));
		double last = lines.At("picture material monster19");
		Assert.Equal(2.8, lines.At("picture material monster00", last) - last, 3);
	}

	[Fact]
	public void CollagePromptsAPartAndTapRevealsItsAnimal () {
		List<string> lines = Run.Into("select04", "p02_hide", "Japanese");
		Assert.True(lines.Has("show part00"));
		Run.Then("wait 1.0\npress pressBut\nwait 1.0\npress pressBut\nwait 4.0");
		double tap = lines.At("analytics clickAll");
		// Of the two presses 1.0 s apart, only one counts as a tap.
		Assert.Single(lines.FindAll(line => line.EndsWith("analytics clickAll")));
		bool inai = lines.Has("sound soundInai");
		// The animal clip set follows the intro voice: soundAnimal after soundInai, soundAnimal3_
		// otherwise.
		Assert.True(lines.Has(inai ? "sound soundAnimal01" : "sound soundAnimal3_01", tap));
		foreach (string shown in new string[] { "analytics clickCollage", "sound seAudio", "Main Camera anim camera02", "hide part00", "show part01" })
			Assert.Equal(tap, lines.At(shown, tap));
		Assert.Equal(0.5, lines.At("sound soundWow") - tap, 3);
		Assert.Equal(4.0, lines.At("show part02") - tap, 3);
	}

	[Fact]
	public void CollageVoicesFollowTheLanguageAndPartsWrapAfter19 () {
		List<string> lines = Run.Into("select04", "p02_hide", "Japanese");
		for (int cycle = 0; cycle < 10; cycle++) Run.Then("wait 1.8\npress pressBut\nwait 4.0");
		Assert.True(lines.Has("sound soundInai") && lines.Has("sound soundInai3"));
		List<string> voices = lines.FindAll(line => line.Contains("sound soundInai") || line.Contains("sound soundAnimal"));
		// Voices alternate between prompt and animal, so each even entry is a prompt whose kind
		// picks the clip set of the entry after it.
		for (int i = 0; i + 1 < voices.Count; i += 2)
			Assert.Equal(voices[i].EndsWith("soundInai3"), voices[i + 1].Contains("soundAnimal3_"));
		Assert.Equal(4.0, lines.At("show part00", lines.At("show part19")) - lines.At("show part19"), 3);

		lines = Run.Into("select04", "p02_hide", "English");
		Run.Then("wait 1.8\npress pressBut\nwait 0.1");
		Assert.True(lines.Has("sound soundPeeka"));
		Assert.True(lines.Has("sound soundEnglish01"));
	}

	[Fact]
	public void HomeHeldOverThreeSecondsGoesBackToTitleInEachScene () {
		List<string> lines = basic("Japanese");
		// hold presses butHome on each frame for round(3.1 × 60) = 186 frames, and stops early
		// once buttonHome can no longer be found.
		Run.Then("hold butHome 3.1\nwait 0.3");
		double held = lines.At("buttonHome anim butHome");
		Assert.True(lines.Has("show threeSecObj2"));
		Assert.Equal(held, lines.At("sound click", held));
		Assert.Equal(0.3, lines.At("scene Title", held) - held, 3);

		foreach (string[] mode in new string[][] { new string[] { "select02", "p02_shape" }, new string[] { "select04", "p02_hide" } }) {
			lines = Run.Into(mode[0], mode[1], "Japanese");
			Run.Then("hold butHome 3.1\nwait 0.4");
			Assert.Equal("Title", Application.loadedLevelName);
		}
	}

	[Fact]
	public void HomeHeldUnderThreeSecondsStays () {
		List<string> lines = basic("Japanese");
		// Two holds of 150 frames each, 0.1 s apart, never reach three seconds, so the countdown
		// shows and hides again and the scene stays.
		Run.Then("hold butHome 2.5\nwait 0.1\nhold butHome 2.5\nwait 1");
		Assert.True(lines.Has("hide threeSecObj2"));
		Assert.False(lines.Has("buttonHome anim butHome"));
		Assert.Equal("Pbasic", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeGoesBackToTitleOncePerPress () {
		List<string> lines = basic("Japanese");
		// Escape is held for 60 frames, then released. One scene Title line comes from Title's
		// first load and one from the escape, so a held key leaves Pbasic once and does not quit.
		Run.Then("key escape 1\nwait 0.5");
		Assert.Equal(2, lines.FindAll(line => line.EndsWith("scene Title")).Count);
		Assert.False(Host.quit);
	}
}
