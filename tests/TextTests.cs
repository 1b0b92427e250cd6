/*
 * Tests text and input widgets, each built with SceneTest.Make, which adds a Text and sets fields
 * while the object is inactive. The test then activates it, steps frames and reads back the Text.
 * Easing tests use 1/64 s frames, so the first frame shows the value partway to its target and two
 * seconds of frames show it arrived. Input tests type through Engine.Type and check both the field
 * and the GameManager values it writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextTests : SceneTest
{
	[Fact]
	public void IntTextEasesToTheTargetAndSnapsWhileSetValueJumps()
	{
		var number = this.Make<IntText>(t => t.targetValue = 1000);

		// One 1/64 s frame must leave the number strictly between its start and 1000, which shows
		// it is moving but not done.
		Run(1 / 64f, 1 / 64f);
		Assert.InRange(int.Parse(Shown(number)), 1, 999);

		Run(2f, 1 / 64f);
		Assert.Equal("1000", Shown(number));

		// SetValue skips the easing, so the new value shows after a single frame.
		number.SetValue(5);
		Run(1 / 64f, 1 / 64f);
		Assert.Equal("5", Shown(number));
	}

	[Fact]
	public void ProgressTextEasesIntoTheLocalizedFormatAndTellsTheSnap()
	{
		var changes = new List<float>();
		var progress = this.Make<ProgressText>(p => {
			p.formatKey = "ProgressFormat";
			p.currentValue = 50;
			p.maxValue = 100;
		});

		progress.onChange.AddListener(changes.Add);

		Run(2f, 1 / 64f);
		Assert.Equal("50 of 100", Shown(progress));
		// When the easing settles, onChange has received 50 exactly once.
		Assert.Equal(new[] { 50f }, changes);

		// A current value of 150 over a max of 100 is shown as 100 of 100, and no further onChange
		// call is expected.
		progress.SetProgress(150, 100);
		Run(0.25f);

		Assert.Equal("100 of 100", Shown(progress));
		Assert.Equal(new[] { 50f }, changes);
	}

	[Fact]
	public void BigNumbersTakeTheirDigitAndAPlusOnlyAboveZero()
	{
		var number = this.Make<BigNumberText>(b => b.displayPositiveSymbol = true);
		var shown = new List<string>();

		// The double literal makes the whole array double[]. For example, 1234 becomes "+1.23K"
		// with three significant digits, while 0 gets no plus sign.
		foreach (var value in new[] { 1234, -2500, 999, 0, 3.5e12 })
		{
			number.Value = value;
			shown.Add(Shown(number));
		}

		Assert.Equal(new[] { "+1.23K", "-2.5K", "+999", "0", "+3.5T" }, shown);
	}

	[Fact]
	public void PlayerDisplaysShowTheGameValuesAndFollowThem()
	{
		this.game.score = 7;
		this.game.bestScore = 9;
		this.game.playerName = "Ann";
		this.game.coins = 100;
		this.game.timeOfStages = new[] { 12.5f };

		var score = this.Make<Score>();
		var best = this.Make<BestScore>();
		var name = this.Make<PlayerName>();
		var coins = this.Make<PlayerCoin>();
		// An IntText that shares its object with PlayerCoin also shows 100. After coins change to
		// 150, it eases there within the 0.5 s run.
		var eased = this.Make<IntText>(t => t.gameObject.AddComponent<PlayerCoin>());
		var time = this.Make<TimeOfStage>(t => t.format = "{0:F1}s");

		Run(0.25f);
		Assert.Equal(new[] { "7", "9", "Ann", "100", "100", "12.5s" }, new Component[] { score, best, name, coins, eased, time }.Select(c => Shown(c)));

		this.game.score = 8;
		this.game.coins = 150;
		Run(0.5f);

		Assert.Equal(new[] { "8", "150", "150" }, new Component[] { score, coins, eased }.Select(c => Shown(c)));
	}

	[Fact]
	public void PlayerNameInputSignsInThenStoresEndedEditsButNoEmptyOne()
	{
		var field = this.Make<InputField>(f => f.gameObject.AddComponent<PlayerNameInput>());

		// After one frame, an empty field is filled with the OS user name, and that name is stored
		// as the player name.
		Run(0.25f);
		Assert.Equal(Environment.UserName, this.game.playerName);
		Assert.Equal(Environment.UserName, field.text);

		Engine.Type(field, "Zed");
		Assert.Equal("Zed", this.game.playerName);

		// Ending an edit with empty text leaves the stored name as "Zed".
		Engine.Type(field, string.Empty);
		Assert.Equal("Zed", this.game.playerName);
	}

	[Fact]
	public void CaseInputsChangeTypedCharacters()
	{
		var lower = this.Make<InputField>(f => f.gameObject.AddComponent<LowerCaseInput>());
		var upper = this.Make<InputField>(f => f.gameObject.AddComponent<UpperCaseInput>());

		Engine.Type(lower, "AbC");
		Engine.Type(upper, "AbC");

		Assert.Equal("abc", lower.text);
		Assert.Equal("ABC", upper.text);
	}

	[Fact]
	public void SliderHandleShowsTheSliderValue()
	{
		var slider = this.Make<Slider>(s => s.value = 3.6f);
		var handle = Engine.Child(slider.transform, "Handle");

		handle.AddComponent<Text>();
		handle.AddComponent<SliderHandleText>();

		Run(0.25f);
		// A slider value of 3.6 shows as "4", a whole number.
		Assert.Equal("4", Shown(handle.transform));

		slider.value = 7;
		Run(0.25f);
		Assert.Equal("7", Shown(handle.transform));
	}

	[Fact]
	public void TabShowsItsContentsAndCannotSwitchItselfOff()
	{
		var content = Engine.Child(this.canvas.transform, "Content");
		var tab = this.Make<Toggle>(t => t.gameObject.AddComponent<TabToggle>().contents = new[] { content });

		Run(0.25f);
		Assert.False(content.activeSelf);
		Assert.True(tab.interactable);

		// Switching the tab on shows its content and makes the toggle non-interactable, so it
		// cannot be clicked off. Switching it off in code reverses both.
		tab.isOn = true;
		Assert.True(content.activeSelf);
		Assert.False(tab.interactable);

		tab.isOn = false;
		Assert.False(content.activeSelf);
		Assert.True(tab.interactable);
	}

	[Fact]
	public void TipsShowARandomLocalizedTipEachTimeShown()
	{
		var tips = this.Make<Tips>(t => t.maxTips = 3);
		var shown = new HashSet<string>();

		// Sixty hide-and-show cycles with maxTips 3 must produce exactly the three tips, one of
		// which spans two lines.
		for (int i = 0; i < 60; i++)
		{
			tips.gameObject.SetActive(false);
			tips.gameObject.SetActive(true);
			shown.Add(Shown(tips));
		}

		Assert.Equal(new[] { "Beat your best score!", "Coins buy new skins.\nWatch a video to revive.", "Tap to jump." }, shown.OrderBy(tip => tip));
		// A missing localization key comes back as the key itself.
		Assert.Equal("NoSuchKey", Localization.GetMultilineText("NoSuchKey"));
	}
}
