using System.Globalization;
using UnityEngine;
using Xunit;

// Jobs 8 and 9: the hero under the hardware joystick, the on-screen pad and the block key, in the beginner stage.
public class HeroTests
{
	static PlayerController Hero { get { return Game.hero.GetComponent<PlayerController>(); } }
	static string State { get { return Hero.animator_fsm.current_state_name; } }
	static Vector3 Pos { get { return Game.hero.transform.localPosition; } }

	static bool Playing(int layer, string clip)
	{
		Animator a = Hero.animator;
		return a.GetCurrentAnimatorStateInfo(layer).IsName(a.GetLayerName(layer) + "." + clip);
	}

	[Fact]
	public void RunsJumpsDoubleJumpsAndLandsUnderTheJoystick()
	{
		Device.NewPlayerInStage();
		float x0 = Pos.x;
		Engine.SetAxis("Axis 1", 1);
		Engine.Run(10);
		Assert.Equal("move", State);
		Assert.True(Playing(0, "run"));
		Assert.True(Pos.x > x0 + 1.5f);
		Engine.SetAxis("Axis 1", 0);
		Engine.Run(15);
		Assert.Equal("ready", State);
		float x1 = Pos.x;

		Device.Press(KeyCode.JoystickButton2);
		Engine.Run(5);
		Assert.Equal("jump", State);
		Assert.True(Playing(2, "State_jump"));
		float y1 = Pos.y;
		Assert.True(y1 > 1.5f);
		Device.Press(KeyCode.JoystickButton2);
		Engine.Run(5);
		Assert.Equal("doublejump", State);
		Assert.True(Pos.y > y1 + 1f);
		Assert.True(Device.Until(() => State == "fastfall", 60));
		Assert.True(Device.Until(() => State == "land", 30));
		Assert.Equal(0f, Pos.y);
		Assert.True(Device.Until(() => State == "ready", 30));
		Assert.Equal(x1, Pos.x, 3);
		Assert.True(Camera.main.transform.position.x > x0 + 1f);
		// The forest stage's parallax layer scrolls by the camera's share of the scrollable width (40 less the 15-unit view).
		Assert.Equal(Camera.main.transform.position.x * 25 / 40, GameObject.Find("stage/background").transform.localPosition.x, 3);

		// A jump from the ground again is a first jump: the key's down edge is read once.
		Device.Press(KeyCode.JoystickButton2);
		Assert.Equal("jump", State);
		// Jumping again on the way down leaves the fall behind: the double jump does not play under the fall flag.
		Assert.True(Device.Until(() => State == "fall", 30));
		Device.Press(KeyCode.JoystickButton2);
		Assert.Equal("doublejump", State);
		Assert.False(Hero.animator.GetBool("fall"));

		// Thrown up again while lying after a throw: the first landing's getting up does not cut the second flight short.
		Assert.True(Device.Until(() => State == "ready", 120));
		Hero.animator_fsm.board.add<float>("float_speed", 10f);
		Hero.animator_fsm.board.add<float>("float_g", 20f);
		Hero.animator_fsm.board.add<float>("float_angle", 88f);
		Hero.animator_fsm.change("float");
		Assert.True(Device.Until(() => Hero.animator.GetBool("down"), 60));
		Engine.Run(15);
		Hero.animator_fsm.change("float");
		Engine.Run(20);
		Assert.Equal("float", State);
		Assert.True(Device.Until(() => State == "ready", 90));

		// On a device with a decimal comma the stick moves the hero all the same.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			Engine.SetAxis("Axis 1", 1);
			Engine.Run(10);
			Assert.Equal("move", State);
		} finally {
			CultureInfo.CurrentCulture = culture;
			Engine.SetAxis("Axis 1", 0);
		}
	}

	[Fact]
	public void SquatsAndRollsUnderTheOnScreenPad()
	{
		Device.NewPlayerInStage();
		Scenes.UsePad(PadType.Virtual);
		Device.Click("/UI Root/Container/GuidePanel/TalkPanel/NextButton");
		Engine.Tick();
		GameObject stick = GameObject.Find("/UI Root/Container/ControlPanel/stick");
		GameObject skill = GameObject.Find("/UI Root/Container/ControlPadPanel/skill");
		float x0 = Pos.x;

		Assert.True(UICamera.Press(stick, true));
		UICamera.Drag(stick, new Vector2(0, -100));
		Engine.Run(2);
		Assert.Equal("squat", State);
		Assert.True(Playing(0, "squat"));
		UICamera.Press(skill, true);
		Engine.Run(2);
		UICamera.Press(skill, false);
		Assert.Equal("roll", State);
		Assert.True(Hero.canBeAttacked() == false);
		Assert.True(Device.Until(() => State != "roll", 30));
		Assert.Equal("squat", State);
		Assert.InRange(Pos.x - x0, 2.8f, 3.6f);

		UICamera.Press(stick, false);
		Engine.Run(2);
		Assert.Equal("ready", State);

		// Rules on entering a range fire as under the joystick: down while running squats, down high up fast-falls.
		UICamera.Drag(stick, new Vector2(100, 0));
		Engine.Run(5);
		Assert.Equal("move", State);
		UICamera.Drag(stick, new Vector2(-100, -100));
		Engine.Run(2);
		Assert.Equal("squat", State);
		UICamera.Press(stick, false);
		Engine.Run(2);
		UICamera.Press(skill, true);
		Engine.Run(2);
		UICamera.Press(skill, false);
		Engine.Run(4);
		Assert.Equal("jump", State);
		UICamera.Drag(stick, new Vector2(0, -100));
		Engine.Run(2);
		Assert.Equal("fastfall", State);
	}

	[Fact]
	public void BlocksWhileThePropKeyIsHeld()
	{
		Device.NewPlayerInStage();
		Vector3 p = Pos;
		Engine.SetKey(KeyCode.JoystickButton1, true);
		Engine.Run(4);
		Assert.Equal("ready", State);
		Engine.Run(4);
		Assert.Equal("block", State);
		Assert.True(Playing(3, "block"));
		int hp = Hero.attr.CurHp;
		Hero.damage(Hero, 50);
		Assert.Equal(hp, Hero.attr.CurHp);
		Engine.Run(5);
		Assert.Equal(p, Pos);
		Engine.SetKey(KeyCode.JoystickButton1, false);
		Engine.Run(2);
		Assert.Equal("ready", State);
	}
}
