/*
 * Tests Toast, Countdown and CountdownTime by stepping the engine with SceneTest's Run, which
 * sends fixed 0.25 s frames. Each test then checks positions, alpha, shown text, tick sounds and
 * onFinish counts. The Toast's rise and fades are iTween tweens, and those advance only in the
 * Update of an active object. The expected values therefore depend on how many whole frames each
 * Run call sends.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionTests : SceneTest
{
	[Fact]
	public void ToastRisesFadesInStaysFadesOutAndIsReused()
	{
		Toast.Show("Hello", 1f);

		var toast = this.canvas.GetComponentsInChildren<Toast>().Single();
		var text = toast.GetComponentInChildren<Text>();

		// Run(0.5f) is two frames. By then the toast has risen to y 30 and faded fully in, and it
		// holds there for the next second.
		Run(0.5f);
		Assert.Equal("Hello", text.text);
		Assert.Equal(30f, toast.transform.localPosition.y);
		Assert.Equal(1f, text.color.a);

		Run(1f);
		Assert.Equal(1f, text.color.a);

		Run(0.5f);
		Assert.Equal(0f, text.color.a);
		Assert.Equal(0f, toast.transform.localPosition.y);
		Assert.False(toast.gameObject.activeSelf);

		// A second Show must reuse the hidden toast, so exactly one Toast stays under the canvas.
		Toast.Show("Again");

		Assert.Same(toast, this.canvas.GetComponentsInChildren<Toast>().Single());
		Assert.Equal("Again", text.text);
	}

	[Fact]
	public void CountdownTicksEachSecondPausesAndFinishesOnce()
	{
		var finished = 0;
		var countdown = this.Make<Countdown>(c => {
			c.count = 3;
			c.countSound = "tick";
		});

		countdown.onFinish.AddListener(() => finished++);

		// Run(1.25f) is five 0.25 s frames. One tick has passed, taking the count from 3 to 2 and
		// the progress to 2/3, compared to three decimals.
		Run(1.25f);
		Assert.Equal(2, countdown.count);
		Assert.Equal(2f / 3, countdown.progress, 3);

		countdown.Pause();
		Run(2f);
		Assert.Equal(2, countdown.count);

		countdown.Resume();
		// Unpaused time is now 1.25 + 2 = 3.25 s, past all three seconds. The tick sound is logged
		// three times and onFinish fires once.
		Run(2f);
		Assert.Equal(1, finished);
		Assert.Equal(0f, countdown.progress, 3);
		Assert.Equal(3, Engine.log.Count(line => line == "PlayOneShot tick 1"));

		// Further frames after the end must not call onFinish again, and the display stays at "0".
		Run(2f);
		Assert.Equal(1, finished);
		Assert.Equal("0", Shown(countdown));
	}

	[Fact]
	public void TimeCountdownFlashesUnderWarnSecondsAndFinishesInItsColour()
	{
		var finished = 0;
		var countdown = this.Make<CountdownTime>(c => c.initSeconds = 12);
		var text = countdown.GetComponent<Text>();

		countdown.onFinish.AddListener(() => finished++);
		Assert.Equal("00:12", text.text);

		Run(2f);
		Assert.Equal("00:10", text.text);

		// After 3.25 s, 12 seconds leave 00:09, and the green channel below 1 shows the flash has
		// started.
		Run(1.25f);
		Assert.Equal("00:09", text.text);
		Assert.True(text.color.g < 1);

		countdown.Pause();
		Run(3f);
		Assert.Equal("00:09", text.text);

		countdown.Resume();
		// Unpaused time reaches 3.25 + 9 = 12.25 s. The text ends at 00:00 and the colour is back
		// at full green.
		Run(9f);
		Assert.Equal("00:00", text.text);
		Assert.Equal(1, finished);
		Assert.Equal(1f, text.color.g);
	}

	[Fact]
	public void TimeCountdownStopAndRelaunchEndTheFlash()
	{
		var finished = 0;
		var countdown = this.Make<CountdownTime>(c => c.initSeconds = 12);
		var text = countdown.GetComponent<Text>();

		countdown.onFinish.AddListener(() => finished++);
		// Run(3.1f) sends 13 frames, 3.25 s, so the flash has begun. Launch then restarts from 12
		// seconds, and 1.25 s later the colour is full green again.
		Run(3.1f);
		countdown.Launch();
		Run(1.1f);
		Assert.Equal(1f, text.color.g);

		// Since the relaunch 10.25 s have passed, which leaves 1.75 s. That is shown as 00:02, and
		// onFinish has not yet fired.
		Run(9f);
		Assert.Equal("00:02", text.text);
		Assert.Equal(0, finished);

		countdown.Stop();
		Run(0.5f);
		Assert.Equal(1f, text.color.g);
	}

	[Fact]
	public void TimeCountdownShowsHoursPastAnHourAndStops()
	{
		var countdown = this.Make<CountdownTime>(c => c.initSeconds = 3725);

		// 3725 s is 1 h 2 min 5 s, so hours appear as a third field.
		Assert.Equal("01:02:05", Shown(countdown));

		countdown.Stop();
		Run(2f);

		Assert.Equal("01:02:05", Shown(countdown));
	}
}
