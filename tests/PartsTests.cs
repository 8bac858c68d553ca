/*
 * Checks single scene parts in GamePlay and NewGame: each test sets one flag or clicks one
 * command, steps at most a few frames, and checks what shows or hides.
 */
using UnityEngine;
using Xunit;

public class PartsTests : Game
{
	[Fact]
	public void BloodHidesOnceItsCheckIsSet()
	{
		Load("GamePlay");
		Engine.Frames(5);
		Assert.True(Find("Blood").activeSelf);
		Get<Blood>("Blood").check = true;
		Engine.Frames(1);
		Assert.False(Find("Blood").activeSelf);
	}

	[Fact]
	public void HandEffSwapsItsHands()
	{
		Load("GamePlay");
		Assert.True(Find("Hand0").activeSelf);
		Assert.False(Find("Hand1").activeSelf);
		Get<HandEff>("HandEff").check = true;
		Engine.Frames(1);
		Assert.False(Find("Hand0").activeSelf);
		Assert.True(Find("Hand1").activeSelf);
	}

	[Theory]
	[InlineData(0, "boy")]
	[InlineData(1, "girl")]
	public void PlayerSpriteShowsTheSelectedPlayer(int selected, string sprite)
	{
		Load("GamePlay");
		// Clears the sprite first, so the sprite name checked can only come from ChangeSprite
		// reading SelectedPlayer.
		Get<SpriteRenderer>("Player").sprite = null;
		PlayerPrefs.SetInt("SelectedPlayer", selected);
		Click("Player ChangeSprite");
		Assert.Contains(", sprite " + sprite + "; parts Gun0", Program.Show());
	}

	[Fact]
	public void NointernetOkClosesItsNotice()
	{
		Load("NewGame");
		Click("NoInternet SetActive true");
		Click("NoInternet OK");
		Assert.False(Find("NoInternet").activeSelf);
	}

	[Fact]
	public void ABirdLeavesOncePastTheLeftEdge()
	{
		Load("GamePlay");
		// The bird stays active 9 units left of the screen's left edge but goes at 11 units left,
		// so its cut-off lies between the two.
		float left = Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x;
		Find("Bird").transform.position = new Vector3(left - 9, 2);
		Engine.Frames(1);
		Assert.True(Find("Bird").activeSelf);
		Find("Bird").transform.position = new Vector3(left - 11, 2);
		Engine.Frames(1);
		Assert.False(Find("Bird").activeSelf);
	}
}
