/*
 * Tests the conditions behind the jobs: when recipe hints or build buttons show, what building
 * uses up, how the raft times its trips, how damage clamps, when an area message repeats, where
 * the pistol works, and how language is chosen. Like JobTests, each test replays one run from the
 * start through Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Matches the area message that AreaMessageIsQueuedOnEntry expects.
    /// </summary>
    const string Rustle = "Something rustles in the grass ahead.";

    [Fact]
    public void FireShowsRecipeHintsUntilItsMaterialsAreCarried()
    {
        Play.Island("hold btnRight\nwait 0.6\nrelease btnRight");
        BonfireController fire = Play.Get<BonfireController>("firePlace");
        // Reaching the fire place with nothing carried shows the recipe hint instead of the build
        // button.
        Assert.True(fire.msgRecCampfire.activeSelf);
        Assert.False(fire.btnCreateCampfire.activeSelf);

        // Back with 2 logs and 2 coal, but no pot yet; leaving hides the build button.
        Play.Then("hold btnRight\nwait 1.4\nrelease btnRight\nhold btnLeft\nwait 1.4\nrelease btnLeft");
        Assert.True(fire.btnCreateCampfire.activeSelf);
        Assert.False(fire.msgRecCampfire.activeSelf);
        Play.Then("hold btnLeft\nwait 0.6\nrelease btnLeft");
        // The build button shows only while the castaway is at the fire place.
        Assert.False(fire.btnCreateCampfire.activeSelf);

        Play.Then("hold btnRight\nwait 0.7\nrelease btnRight\npress btnCreateCampfire\nhold btnLeft\nwait 0.6\nrelease btnLeft\nhold btnRight\nwait 0.7\nrelease btnRight");
        Inventory inv = Play.Get<Inventory>("player");
        // Building the campfire uses both logs and both coal; empty counts also hide their
        // inventory icons.
        Assert.Equal(0, inv.wood);
        Assert.Equal(0, inv.coal);
        Assert.False(inv.invWood.activeSelf);
        Assert.False(inv.invCoal.activeSelf);
        // With the campfire built and no pot carried, the pot's recipe hint is shown.
        Assert.True(fire.msgRecKotel.activeSelf);
        Assert.False(fire.btnCreateKotel.activeSelf);
    }

    [Fact]
    public void RaftNeedsTheRopeBesideFourLogs()
    {
        Play.Island("hold btnLeft\nwait 1.2");
        RaftController place = Play.Get<RaftController>("raftPlace");
        // Four logs alone are not enough: without the rope, the hint shows and the build button
        // stays hidden.
        Assert.Equal(4, Play.Get<Inventory>("player").wood);
        Assert.True(place.msgRecRaft.activeSelf);
        Assert.False(place.btnCreateRaft.activeSelf);
    }

    [Fact]
    public void RaftRestsSevenSecondsThenCarriesBack()
    {
        Play.Island(Play.BuildRaft + "hold btnLeft\nwait 0.8\nrelease btnLeft\nwait 6");
        Transform raft = GameObject.Find("raft").transform;
        // 6 s after boarding, the raft is still resting at the far shore near -17.
        Assert.InRange(raft.position.x, -17.1f, -16.9f);
        Play.Then("wait 4.5");
        // By 10.5 s it has carried the castaway back near -8.
        Assert.InRange(raft.position.x, -8.1f, -7.9f);
    }

    [Fact]
    public void DamageClampsHealsAndLosesOnlyBelowZero()
    {
        Play.Island("wait 0.1");
        PlayerController pc = Play.Player;
        pc.Damage(1);
        // Health that reaches exactly zero does not count as losing.
        Assert.Equal(0, pc.playerHealth);
        Assert.False(pc.losePanel.activeSelf);
        pc.Damage(-0.25f);
        // A negative amount heals, and the bar's fill follows health.
        Assert.Equal(0.25f, pc.barHP.fillAmount);
        pc.Damage(-2);
        // Healing stops at 1, and damage past zero clamps at 0 but now loses, because the result
        // fell below zero.
        Assert.Equal(1, pc.playerHealth);
        pc.Damage(1.5f);
        Assert.Equal(0, pc.playerHealth);
        Assert.True(pc.losePanel.activeSelf);
    }

    [Fact]
    public void AreaMessageRestsBeforeItIsQueuedAgain()
    {
        Play.Island("hold btnRight\nwait 5.7\nrelease btnRight\nhold btnLeft\nwait 0.5\nrelease btnLeft\nhold btnRight\nwait 0.5\nrelease btnRight");
        // Going out and back in within a second does not queue the message again.
        Assert.Single(Play.Messages, m => m == Rustle);
        // The pick-up messages before it keep the first one queued past the rest.
        Play.Then("hold btnLeft\nwait 0.5\nrelease btnLeft\nwait 10\nhold btnRight\nwait 0.5\nrelease btnRight");
        Assert.Equal(2, Play.Messages.Count(m => m == Rustle));
    }

    [Fact]
    public void PistolAwayFromShoreOrShipGivesTheHint()
    {
        // Pressed by the pistol, then inside the pistol zone where the ship's zone does not reach.
        Play.Island(Play.ToCrashZone + "press btnPistol\nhold btnLeft\nwait 2.5\nrelease btnLeft\npress btnPistol", SystemLanguage.Japanese);
        Assert.Contains("信号ピストルが拾われた", Play.Messages);
        // The hint is queued once for each of the two presses, in Japanese, and the pistol pickup
        // message follows the same language.
        Assert.Equal(2, Play.Messages.Count(m => m == "海岸に移動し、信号ピストルから撃ちます"));
        Assert.DoesNotContain("You win!", Play.Messages);
    }

    [Fact]
    public void MessagesFollowTheLanguage()
    {
        Play.Island("hold btnLeft\nwait 0.5", SystemLanguage.Russian);
        // The opening message and a log's pickup message both come out in Russian.
        Assert.Equal("Ох.. Я на острове!? О нет, я разбился на самолете...", Play.Messages[0]);
        Assert.Contains("Подобрано бревно", Play.Messages);
    }
}
